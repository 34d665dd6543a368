namespace Calnoza.WinForms
{
  // Posted after the options dialog has changed the preferences.
  public class NotifyPreferencesUpdated : NotificationMessage
  {
  }
}
