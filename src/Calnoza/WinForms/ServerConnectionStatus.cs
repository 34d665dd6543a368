namespace Calnoza.WinForms
{
  // The first five are the states a main form shows as images, in that order.
  public enum ServerConnectionStatus
  {
    NotConnected,
    Connected,
    SendingData,
    GoodResponse,
    CommunicationError,
    Connecting,
    NoConnect,
    Ready,
    Trying,
    OK,
    Failed,
    BusyConnecting,
    Error,
    Processing,
    Alive,
  }
}
