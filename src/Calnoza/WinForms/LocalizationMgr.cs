using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Calnoza.WinForms
{
  // Applies the user interface language chosen in the options dialog (AppSettingsMgr.Language).
  public static class LocalizationMgr
  {
    private static CultureInfo SelectedCulture
    {
      get { return AppSettingsMgr.Language == "" ? CultureInfo.InstalledUICulture : new CultureInfo(AppSettingsMgr.Language); }
    }

    public static string CurrentCultureDisplayName
    {
      get { return SelectedCulture.DisplayName; }
    }

    // For this thread and the threads started from now on.
    public static void SetLanguage()
    {
      CultureInfo culture = SelectedCulture;
      Thread.CurrentThread.CurrentUICulture = culture;
      CultureInfo.DefaultThreadCurrentUICulture = culture;
    }

    // Applies the resources again to every control inside control, by control name.
    public static void RefreshControlResources(ComponentResourceManager resources, Control control)
    {
      foreach (Control child in control.Controls)
      {
        resources.ApplyResources(child, child.Name);
        RefreshControlResources(resources, child);
      }
    }
  }
}
