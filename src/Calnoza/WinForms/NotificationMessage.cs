namespace Calnoza.WinForms
{
  // Base of the messages NotificationMgr broadcasts.
  public class NotificationMessage
  {
  }
}
