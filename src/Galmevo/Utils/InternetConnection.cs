using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Calnoza.Utils.IO;
using Calnoza.WinForms;
using Galmevo.Utils.Forms;

namespace Galmevo.Utils
{
    /// <summary>
    /// The internet settings shared by the desktop and the licence dialog: whether the internet is used, the
    /// web service timeout and the proxy. They live in the user preferences, node "InternetSettings", and are read
    /// from there on every use, so a change made anywhere is seen at once; SaveSettings writes the store.
    /// </summary>
    public class InternetConnection
    {
        public const string SETTINGS_NODE = "InternetSettings";
        public const int DEFAULT_TIMEOUT_MS = 30000;

        private static readonly InternetConnection _Instance = new InternetConnection();
        private readonly ProxyCredentials _ProxyCredentials = new ProxyCredentials();
        private int _TimeoutMilliSecs = -1;

        public static InternetConnection Instance { get { return _Instance; } }

        private InternetConnection() { }

        /// <summary>
        /// On first use the internet is on; the value is written so that readers of the node see it too.
        /// </summary>
        public IPreferenceNode InternetSettings
        {
            get
            {
                IPreferenceNode node = AppUtils.UserData.NavigatePath(SETTINGS_NODE);
                if (node.asString("UseInternet", null) == null)
                {
                    node.SetValue("UseInternet", true);
                }
                return node;
            }
        }

        public bool UseInternet
        {
            get { return InternetSettings.asBool("UseInternet"); }
            set { InternetSettings.SetValue("UseInternet", value); }
        }

        /// <summary>
        /// Held for this run only, starting from the program's "Timeout" setting; a caller may raise it for long
        /// transfers without the change being kept.
        /// </summary>
        public int TimeoutMilliSecs
        {
            get
            {
                if (_TimeoutMilliSecs < 0 && !int.TryParse(Galmevo.BlastersDesktop.Properties.Settings.Default.Timeout, out _TimeoutMilliSecs))
                {
                    _TimeoutMilliSecs = DEFAULT_TIMEOUT_MS;
                }
                return _TimeoutMilliSecs;
            }
            set { _TimeoutMilliSecs = value; }
        }

        public ProxyCredentials ProxyCredentials { get { return _ProxyCredentials; } }

        public static void SaveSettings()
        {
            PreferenceMgr.UpdateStore();
        }

        public static void SetProxy(WebRequest request)
        {
            request.Proxy = Instance.ProxyCredentials.GetProxy();
            request.Timeout = Instance.TimeoutMilliSecs;
        }

        public static void SetProxy(WebClient client)
        {
            client.Proxy = Instance.ProxyCredentials.GetProxy();
        }

        public static void SetProxy(HttpWebClientProtocol service)
        {
            service.Proxy = Instance.ProxyCredentials.GetProxy();
        }

        public static string LogProxy(IWebProxy proxy)
        {
            if (proxy == null)
            {
                return "none (direct connection)";
            }
            WebProxy webProxy = proxy as WebProxy;
            if (webProxy != null)
            {
                NetworkCredential credential = webProxy.Credentials as NetworkCredential;
                return string.Format("{0}, user {1}", webProxy.Address == null ? "none (direct connection)" : webProxy.Address.ToString(),
                    credential == null || credential.UserName == "" ? "(default credentials)" : credential.UserName);
            }
            return "system proxy settings (" + proxy.GetType().Name + ")";
        }

        /// <summary>
        /// Points a web service proxy at the service on the given server ("host[:port][/path]") and applies the proxy.
        /// </summary>
        public static void SetConnection(HttpWebClientProtocol service, string serverAddress, string serviceLocation, bool useHttps)
        {
            service.Url = (useHttps ? "https://" : "http://") + serverAddress.TrimEnd('/') + "/" + serviceLocation;
            SetProxy(service);
        }

        /// <summary>
        /// True for a failure to reach or talk to the server (web, SOAP, socket or timeout, also as an inner
        /// exception), with a message for the user; false for anything else, with the exception's own message.
        /// </summary>
        public static bool CheckServiceException(Exception ex, out string message)
        {
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                WebException web = e as WebException;
                if (web != null)
                {
                    switch (web.Status)
                    {
                        case WebExceptionStatus.Timeout:
                            message = "The server did not answer in time";
                            break;
                        case WebExceptionStatus.NameResolutionFailure:
                            message = "The server could not be found";
                            break;
                        case WebExceptionStatus.ProxyNameResolutionFailure:
                            message = "The proxy server could not be found, please check the proxy settings";
                            break;
                        case WebExceptionStatus.ConnectFailure:
                            message = "Unable to connect to the server";
                            break;
                        case WebExceptionStatus.ProtocolError:
                            message = "The server reported an error";
                            break;
                        default:
                            message = "Unable to communicate with the server";
                            break;
                    }
                    message += ": " + web.Message;
                    return true;
                }
                if (e is SoapException)
                {
                    message = "The server reported an error: " + e.Message;
                    return true;
                }
                if (e is SocketException)
                {
                    message = "Unable to connect to the server: " + e.Message;
                    return true;
                }
                if (e is TimeoutException)
                {
                    message = "The server did not answer in time: " + e.Message;
                    return true;
                }
            }
            message = ex.Message;
            return false;
        }
    }

    /// <summary>
    /// How the program reaches the internet: the system proxy settings, a direct connection, or a given proxy
    /// server, with an optional user name and password (kept encrypted for the current user). The values live in
    /// InternetConnection's settings node.
    /// </summary>
    public class ProxyCredentials
    {
        public enum ProxyMode { System, Direct, Manual }

        private static IPreferenceNode Node { get { return InternetConnection.Instance.InternetSettings; } }

        public ProxyMode Mode
        {
            get
            {
                ProxyMode mode;
                return Enum.TryParse(Node.asString("ProxyMode", ""), out mode) ? mode : ProxyMode.System;
            }
            set { Node.SetValue("ProxyMode", value.ToString()); }
        }

        public string Address
        {
            get { return Node.asString("ProxyAddress", ""); }
            set { Node.SetValue("ProxyAddress", value); }
        }

        public string UserName
        {
            get { return Node.asString("ProxyUser", ""); }
            set { Node.SetValue("ProxyUser", value); }
        }

        public string Password
        {
            get
            {
                try
                {
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Node.asString("ProxyPassword", "")), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception)
                {
                    // none stored, or stored by another user
                    return "";
                }
            }
            set { Node.SetValue("ProxyPassword", value == "" ? "" : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser))); }
        }

        /// <summary>
        /// The proxy for a request: null for a direct connection. Without a user name the proxy gets the
        /// user's default (Windows) credentials.
        /// </summary>
        public IWebProxy GetProxy()
        {
            IWebProxy proxy;
            switch (Mode)
            {
                case ProxyMode.Direct:
                    return null;
                case ProxyMode.Manual:
                    proxy = new WebProxy(Address.Contains("://") ? Address : "http://" + Address, true);
                    break;
                default:
                    proxy = WebRequest.GetSystemWebProxy();
                    break;
            }
            proxy.Credentials = UserName == "" ? CredentialCache.DefaultCredentials : new NetworkCredential(UserName, Password);
            return proxy;
        }

        public string ProxyShortDescription()
        {
            switch (Mode)
            {
                case ProxyMode.Direct:
                    return "no proxy";
                case ProxyMode.Manual:
                    return Address + (UserName == "" ? "" : " (" + UserName + ")");
                default:
                    return "system proxy" + (UserName == "" ? "" : " (" + UserName + ")");
            }
        }

        public string ProxyLongDescription()
        {
            string user = UserName == "" ? "with your Windows sign-in" : "signing in as " + UserName;
            switch (Mode)
            {
                case ProxyMode.Direct:
                    return "Connects directly, without a proxy server";
                case ProxyMode.Manual:
                    return "Connects through the proxy server " + Address + ", " + user;
                default:
                    return "Connects with the system proxy settings, " + user;
            }
        }

        /// <summary>
        /// Lets the user change the proxy settings; they take effect at once, and the caller saves them.
        /// </summary>
        public void EditProxyCredentials()
        {
            frmProxyCredentials.Execute(Form.ActiveForm, this);
        }

        public override string ToString()
        {
            return "Proxy " + Mode + " " + ProxyShortDescription();
        }
    }
}
