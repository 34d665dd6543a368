namespace Galmevo.Utils.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class BINLResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal BINLResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Galmevo.Utils.Properties.BINLResources", typeof(BINLResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string alu { get { return ResourceManager.GetString("alu", resourceCulture); } }
        internal static string apr { get { return ResourceManager.GetString("apr", resourceCulture); } }
        internal static string ass { get { return ResourceManager.GetString("ass", resourceCulture); } }
        internal static string alD { get { return ResourceManager.GetString("alD", resourceCulture); } }
        internal static string alI { get { return ResourceManager.GetString("alI", resourceCulture); } }
        internal static string alb { get { return ResourceManager.GetString("alb", resourceCulture); } }
        internal static string aix { get { return ResourceManager.GetString("aix", resourceCulture); } }
        internal static string aiw { get { return ResourceManager.GetString("aiw", resourceCulture); } }
        internal static string air { get { return ResourceManager.GetString("air", resourceCulture); } }
        internal static string ais { get { return ResourceManager.GetString("ais", resourceCulture); } }
    }
}
