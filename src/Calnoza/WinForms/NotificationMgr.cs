using System;

namespace Calnoza.WinForms
{
  // Broadcasts messages to whoever subscribed to Notification.
  public static class NotificationMgr
  {
    public static event Action<NotificationMessage> Notification;

    public static void PostNotification(NotificationMessage message)
    {
      Notification?.Invoke(message);
    }
  }
}
