using System;
using System.Collections.Generic;

namespace Calnoza.Utils.IO
{
  // Usage telemetry, as ApplicationInsightsLogger sends it.
  public interface IApplicationInsightsLogger
  {
    string Key { get; set; }
    string Application { get; set; }
    string Version { get; set; }
    string Region { get; set; }
    string Language { get; set; }
    string CategoryName { get; set; }
    bool IsEnabled { get; set; }
    bool HasValidConnection { get; set; }
    void TrackEvent(string message);
    void TrackEvent(string category, string message);
    void TrackPageView(string message);
    void TrackPageView(string category, string message);
    void Flush();
    void SendException(Exception ex, IDictionary<string, string> properties);
    void SendException(string category, Exception ex, IDictionary<string, string> properties);
  }
}
