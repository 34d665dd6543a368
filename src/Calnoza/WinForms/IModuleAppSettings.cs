namespace Calnoza.WinForms
{
  // A module that offers pages to the options dialog (AppSettingsMgr.RegisterModule).
  public interface IModuleAppSettings
  {
    ModuleAppSettingsItem[] GetSettingPageNames();
    IModuleAppSettingsPage CreateSettingsPage(string name);
  }
}
