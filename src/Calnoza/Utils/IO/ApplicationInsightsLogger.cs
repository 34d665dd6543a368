using System;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.WindowsServer;
using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
using System.Collections.Generic;
using Microsoft.ApplicationInsights.Channel;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Calnoza.Utils.IO
{
    public class ApplicationInsightsLogger : IApplicationInsightsLogger
    {
        ActionTimer _timer;
        TelemetryClient _telemetryClient;
        private const string APPLICATION_PROPERTY = "Application";
        private const string REGION_PROPERTY = "Region";
        private const string CATEGORY_NAME_PROPERTY = "CategoryName";
        private const string LANGUAGE_NAME_PROPERTY = "Language";

        
        public ApplicationInsightsLogger(string AppInsightsKey, string userId, string applicationName, string applicationVersion)
        {
            SetupInsights(AppInsightsKey, userId, applicationName, applicationVersion);
            if (HasValidConnection  && _telemetryClient != null)
            {
                _timer = new ActionTimer(TimeSpan.FromMinutes(1), _telemetryClient.Flush);
            }            
        }       

        void SetupInsights(string key, string userId, string applicationName, string applicationVersion)
        {
            try
            {
                var channel = new ServerTelemetryChannel();

                // Set configuration for telemetry channel *before* calling Initialize, as this will allow the TelemetryChannel
                // to pick up the configuration when it is initialized.
                channel.StorageFolder = System.IO.Path.GetTempPath();   // The folder should be accessible to the application
                channel.DeveloperMode = false;

                // Specify a maximum telemetry buffer capacity.
                channel.MaxTelemetryBufferCapacity = 2;

                // Specify a maximum transmission storage capacity.
                channel.MaxTransmissionStorageCapacity = 1000;

                // Specify a maximum transmission buffer capacity.
                channel.MaxTransmissionBufferCapacity = 10000; // 10k

                channel.Initialize(TelemetryConfiguration.Active);

                TelemetryConfiguration.Active.TelemetryChannel = channel;

                TelemetryConfiguration.Active.InstrumentationKey = key;
                _telemetryClient = new TelemetryClient(TelemetryConfiguration.Active);

                _telemetryClient.Context.User.Id = userId;
                
                _telemetryClient.Context.Session.Id = Guid.NewGuid().ToString();

                _telemetryClient.Context.Device.OperatingSystem = Environment.OSVersion.ToString();

                _telemetryClient.Context.Component.Version = applicationVersion;           

                Application = applicationName;
                Region = GetRegion();
                HasValidConnection = true;
            }
            catch (Exception)
            {
                HasValidConnection = false;
            }
        }

        private string GetRegion()
        {
            try
            {
                return new RegionInfo(Thread.CurrentThread.CurrentCulture.LCID).EnglishName;
            }
            catch { } //Do nothing
            return string.Empty;
        }

        public string Key
        {
            get
            {
                return TelemetryConfiguration.Active?.InstrumentationKey;
            }

            set
            {
                if (TelemetryConfiguration.Active != null)
                {
                    TelemetryConfiguration.Active.InstrumentationKey = value;
                }
            }
        }

        public string Application
        {
            get
            {
                return GetCustomProperty(APPLICATION_PROPERTY);
            }

            set
            {
                SetCustomProperty(APPLICATION_PROPERTY, value);
            }
        }

        public string Version
        {
            get
            {
                return _telemetryClient?.Context?.Component?.Version;
            }

            set
            {
                if (_telemetryClient?.Context?.Component != null)
                {
                    _telemetryClient.Context.Component.Version = value;
                }
            }
        }

        public string Region
        {
            get
            {
                return GetCustomProperty(REGION_PROPERTY);
            }

            set
            {
                SetCustomProperty(REGION_PROPERTY, value);
            }
        }

        public string Language
        {
            get
            {
                return GetCustomProperty(LANGUAGE_NAME_PROPERTY);
            }

            set
            {
                SetCustomProperty(LANGUAGE_NAME_PROPERTY, value);
            }
        }

        public string CategoryName
        {
            get
            {
                return GetCustomProperty(CATEGORY_NAME_PROPERTY);
            }

            set
            {
                SetCustomProperty(CATEGORY_NAME_PROPERTY, value);
            }
        }

        private string GetCustomProperty(string name)
        {
            string value;
            if (_telemetryClient?.Context != null && _telemetryClient.Context.Properties.TryGetValue(name, out value) && value != null)
            {
                return value;
            }            
            return "";
        }

        private void SetCustomProperty(string name, string value)
        {
            if ( _telemetryClient?.Context == null)
            {
                return;
            }

            if (_telemetryClient.Context.Properties.ContainsKey(name))
            {
                _telemetryClient.Context.Properties[name] = value;
            }
            else
            {
                _telemetryClient.Context.Properties.Add(name, value);
            }
        }

        public void TrackEvent(String message)
        {
            TrackEvent(null, message);
        }

        public void TrackEvent(String category, String message)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }

            if ( !HasValidConnection || !IsEnabled)
            {
                return;
            }

            try
            {
                CategoryName = category;
                _telemetryClient.TrackEvent(message, null, null);
                CategoryName = null;
                _telemetryClient.Flush();
            }
            catch(Exception)
            {
            }
         }

        public void TrackPageView(String message)
        {
            TrackPageView(null, message);
        }

        public void TrackPageView(String category, String message)
        {
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }

            if ( !HasValidConnection || !IsEnabled)
            {
                return;
            }

            try
            {
                CategoryName = category;
                _telemetryClient.TrackPageView(message);
                CategoryName = null;
                _telemetryClient.Flush();
            }
            catch
            {
            }
        }

        public void Flush()
        {
            try
            {
                _telemetryClient.Flush();
            }
            catch
            {
            }
        }


        public bool IsEnabled { get; set; }

        public bool HasValidConnection { get; set; }

        public void SendException(Exception ex, IDictionary<String, String> properties)
        {
            SendException(null, ex, properties);
        }

        public void SendException(string category, Exception ex, IDictionary<string, string> properties)
        {
            if ( ex == null)
            {
                throw new ArgumentNullException("exception");
            }

            if (!HasValidConnection || !IsEnabled)
            {
                return;
            }

            CategoryName = category;
            _telemetryClient.TrackException(ex, properties, null);
            CategoryName = null;
        }
    }
}
