namespace Galmevo.BlastersDesktop.Classes {
  using System;
  using System.Windows.Forms;
  using Calnoza.WinForms;

  using Galmevo.BlastersDesktop.Forms;
  using Galmevo.BlastersDesktop.BMSDesktop;
  using Galmevo.Utils;

  [Serializable]
  public class RemoteException : Exception {
    public RemoteException() : base() { } // Default Constructor 
    public RemoteException(string message) : base(message) { } // Constructor with a string messages
  }

  /////////////////////////////////////////////////////////////////////
  //
  //  Singleton class for connecting to BMS Service
  //  - Options for connecting are held in the application
  //      Application specific configuration file
  //  - Whenever a service is required, it is required through this class
  //
  //  20140521 V1.7
  //  20140612 V1.8 refactored, moved update UI to UpdateUser.cs
  //
  /////////////////////////////////////////////////////////////////////
  public class BDServiceConnector : IModuleAppSettings {
    public const string OPTION_PAGE_WSC = "BDServiceConnector";

    public const string SERVICE_LOCATION = "BMSDesktop/DesktopService.asmx";
    public const string BD_SERVER = "DesktopServer";

    /// <summary>
    /// Replaced in the constructor, which also sets the timeout; this initializer only adds a
    /// wasted instance.
    /// </summary>
    private DesktopService _WebService = new DesktopService();

    ////////  SINGLETON stuff  //////////////
    public static DesktopService WebService {
      get {
        Instance.CheckServiceParameters();
        return Instance._WebService;
      }
    }

    // This solution provides transparent and thread-safe lazy initialization, 
    // using nested class. Such solution friendly works the CLR, 
    // that initializes all static (including nested classes) fields upon any static field or first instance construction. 
    // One point you need do not be confused: ExampleClass.Instance causes instantiation of 
    // ExampleClass and its enclosed classes Nested and Nested.ExampleClass. 
    // The cost is a bit convoluted code, but I like this solution due to its transparency.

    private class Nested {
      /// <summary>
      /// The nested class's static constructor runs on first use of Instance, giving lazy,
      /// thread-safe creation by the CLR.
      /// </summary>
      internal static readonly BDServiceConnector BDServiceConnector;
      static Nested() {
        BDServiceConnector = new BDServiceConnector();
      }
    }

    public static BDServiceConnector Instance { get { return Nested.BDServiceConnector; } }
    protected BDServiceConnector() {
      _WebService = new DesktopService();
      _WebService.Timeout = InternetConnection.Instance.TimeoutMilliSecs;
    }

    ////////  END OF SINGLETON stuff  //////////////

    public static void Initialize(bool ConsoleApp) {
      // for Console App, this will return doing nothing - the Console App will change the settings itself
      if (!ConsoleApp) {
        // The console app skips this and never offers the settings page.
        AppSettingsMgr.RegisterModule(Instance);
      }
    }

    public static void SaveSettings() {
      // this is no longer required
    }

    #region IModuleAppSettings Members

    public IModuleAppSettingsPage CreateSettingsPage(string name) {
      if (name == OPTION_PAGE_WSC) {
        return new ucBDServiceConnector();
      }
      return null;
    }

    public ModuleAppSettingsItem[] GetSettingPageNames() {
      // ModuleAppSettingsItem is assigned through an array element field, which requires it to be
      // a struct; one page is exposed.
      ModuleAppSettingsItem[] result = new ModuleAppSettingsItem[1];
      result[0].PageName = OPTION_PAGE_WSC;
      result[0].DataContainer = null;
      return result;
    }

    #endregion

    private void CheckServiceParameters() {
      // called when a service function is to be used
      String address = WebServiceConnector.Instance.ServerAddress;
      if (string.IsNullOrEmpty(address)) {
        throw new Exception("Service parameters have not been set");
      }
      InternetConnection.SetConnection(_WebService, address, SERVICE_LOCATION, WebServiceConnector.Instance.UseHttps);
    }

    public static bool TestConnection(out string result) {
      // returns true if services are OK
      try {
        // because this runs on the status strip only, there is no point writing any reference to failures.
        AppUtils.ShowConnectionStatus(ServerConnectionStatus.Trying);
        result = WebService.TestConnection(System.Environment.MachineName, System.Environment.UserName);
        AppUtils.ShowConnectionStatus(ServerConnectionStatus.OK);
        AppUtils.ShowStatusMessage("");
        return true;
      } catch (Exception e) {
        // Non-service exceptions are rethrown with their stack intact; service failures are shown
        // on the status strip and return false.
        if (!InternetConnection.CheckServiceException(e, out result)) {
          // if it is not an http exception, re-throw it
          throw;
        }
        // App will always report the error
        AppUtils.ShowConnectionStatus(ServerConnectionStatus.Failed);
        AppUtils.ShowStatusMessage(result);
        return false;
      }
    }

  }
}
