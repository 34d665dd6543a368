namespace Galmevo.BlastersDesktop.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal strResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Galmevo.BlastersDesktop.Properties.strResources", typeof(strResources).Assembly);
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
        
        internal static string stAreYouSure {
            get {
                return ResourceManager.GetString("stAreYouSure", resourceCulture);
            }
        }
        internal static string stConfirmation {
            get {
                return ResourceManager.GetString("stConfirmation", resourceCulture);
            }
        }
        internal static string stUnableToFindMessage {
            get {
                return ResourceManager.GetString("stUnableToFindMessage", resourceCulture);
            }
        }
        internal static string stBDServiceConnector {
            get {
                return ResourceManager.GetString("stBDServiceConnector", resourceCulture);
            }
        }
        internal static string stSuccessConnTest {
            get {
                return ResourceManager.GetString("stSuccessConnTest", resourceCulture);
            }
        }
        internal static string stInformation {
            get {
                return ResourceManager.GetString("stInformation", resourceCulture);
            }
        }
        internal static string stReRunAsAdmin {
            get {
                return ResourceManager.GetString("stReRunAsAdmin", resourceCulture);
            }
        }
        internal static string stRestartMissing {
            get {
                return ResourceManager.GetString("stRestartMissing", resourceCulture);
            }
        }
    }
}
