/*
 * Reads the authorization servers, update server and web service timeout from the application
 * settings into a single shared AppConfig instance. The static properties all read that instance,
 * and it is built from the Nested class's static field, so the settings are read once per process.
 * A missing or empty setting falls back to an empty string, or to 30000 for the timeout.
 */
namespace Galmevo.BlastersDesktop.Classes
{
    /// <summary>
    /// Summary description for AppConfig.
    /// </summary>
    public class AppConfig
    {
        private string _AuthorizationServer;
        private string _AuthorizationServer2;
        private string _UpdateServer;
        private int _WebServiceTimeout;

        public static string AuthorizationServer
        {
            get { return Instance._AuthorizationServer; }
        }

        public static string AuthorizationServer2
        {
            get { return Instance._AuthorizationServer2; }
        }

        public static string UpdateServer
        {
            get { return Instance._UpdateServer; }
        }

        public static int WebServiceTimeout
        {
            get { return Instance._WebServiceTimeout; }
        }

        public static AppConfig Instance { get { return Nested.AppConfig; } }

        private static string GetConfigString(string name, string defaultValue)
        {
            // The "as string" cast gives null for a setting that is not a string, and that null
            // falls back to the default just like an empty value.
            string config = Properties.Settings.Default[name] as string;
            if (string.IsNullOrEmpty(config))
                return defaultValue;
            return config;
        }

        /// <summary>
        /// Example: "45000" gives 45000, while "abc", "" or a missing value gives the default.
        /// </summary>
        private static int GetConfigInt(string name, int defaultValue)
        {
            string config = Properties.Settings.Default[name] as string;
            if (string.IsNullOrEmpty(config))
                return defaultValue;
            int result;
            if (int.TryParse(config, out result))
                return result;
            return defaultValue;
        }

        #region AppConfig Members

        private AppConfig()
        {
            _AuthorizationServer = GetConfigString("AuthServer", "");
            _AuthorizationServer2 = GetConfigString("AuthServer2", "");
            _UpdateServer = GetConfigString("UpdateServer", "");
            // The default is in milliseconds, so 30 * 1000 = 30000.
            _WebServiceTimeout = GetConfigInt("Timeout", 30 * 1000); // 30 sec
        }
        #endregion

        private class Nested
        {
            /// <summary>
            /// The one instance, created by the private constructor when this field is initialised.
            /// </summary>
            static internal readonly AppConfig AppConfig = new AppConfig();
        }
    }
}
