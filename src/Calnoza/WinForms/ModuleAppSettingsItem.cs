namespace Calnoza.WinForms
{
  // A page a module offers: its name for CreateSettingsPage and the data handed to the page.
  public struct ModuleAppSettingsItem
  {
    public string PageName;
    public object DataContainer;
  }
}
