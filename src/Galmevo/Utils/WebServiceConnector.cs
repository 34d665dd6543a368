using System;
using System.IO;
using System.Net;
using Calnoza.Utils.IO;
using Calnoza.WinForms;

namespace Galmevo.Utils
{
    public enum WebServiceConnectorTestResult { Success, CantAccessServer, ServerError, MissingMemberInResponse, CantAccessWeb }

    /// <summary>
    /// The BMS server the desktop and licence web services are reached on: its address ("host[:port][/path]",
    /// by default the program's "DesktopServer" setting) and whether https is used. Kept in the machine
    /// preferences, node "WebServiceConnector".
    /// </summary>
    public class WebServiceConnector
    {
        public const string SETTINGS_NODE = "WebServiceConnector";
        public const string LICENCE_LOCATION = "BMSLicence/LicenceService.asmx";

        private static readonly WebServiceConnector _Instance = new WebServiceConnector();

        public static WebServiceConnector Instance { get { return _Instance; } }

        private WebServiceConnector() { }

        private static IPreferenceNode Settings
        {
            get { return AppUtils.MachineData.NavigatePath(SETTINGS_NODE); }
        }

        public string ServerAddress
        {
            get { return Settings.asString("ServerAddress", Galmevo.BlastersDesktop.Properties.Settings.Default.DesktopServer); }
            set { Settings.SetValue("ServerAddress", value); }
        }

        public bool UseHttps
        {
            get { return Settings.asBool("UseHttps", false); }
        }

        /// <summary>
        /// The licence web service on the server, with the proxy and timeout of InternetConnection.
        /// </summary>
        public static LicenceService WebService
        {
            get
            {
                LicenceService service = new LicenceService();
                InternetConnection.SetConnection(service, Instance.ServerAddress, LICENCE_LOCATION, Instance.UseHttps);
                service.Timeout = InternetConnection.Instance.TimeoutMilliSecs;
                return service;
            }
        }

        public static void SaveSettings()
        {
            Settings.SetValue("ServerAddress", Instance.ServerAddress);
            Settings.SetValue("UseHttps", Instance.UseHttps);
            PreferenceMgr.UpdateStore();
        }

        /// <summary>
        /// Asks the licence service for its description page, which names its operations, as the user's
        /// internet settings allow.
        /// </summary>
        public WebServiceConnectorTestResult TestConnectionEx()
        {
            if (!InternetConnection.Instance.UseInternet)
            {
                return WebServiceConnectorTestResult.CantAccessWeb;
            }
            try
            {
                LicenceService service = WebService;
                WebRequest request = WebRequest.Create(service.Url);
                request.Proxy = service.Proxy;
                request.Timeout = service.Timeout;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd().Contains("PerformActivation") ? WebServiceConnectorTestResult.Success : WebServiceConnectorTestResult.MissingMemberInResponse;
                }
            }
            catch (WebException ex)
            {
                AppUtils.LogDebug("WebServiceConnector.TestConnectionEx() " + ex.Message);
                switch (ex.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        return ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotFound ? WebServiceConnectorTestResult.CantAccessServer : WebServiceConnectorTestResult.ServerError;
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        return WebServiceConnectorTestResult.CantAccessWeb;
                    default:
                        return WebServiceConnectorTestResult.CantAccessServer;
                }
            }
            catch (UriFormatException ex)
            {
                AppUtils.LogDebug("WebServiceConnector.TestConnectionEx() " + ex.Message);
                return WebServiceConnectorTestResult.CantAccessServer;
            }
        }
    }
}
