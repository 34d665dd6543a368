using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Calnoza.WinForms
{
  // The options dialog: one tab per page of the registered modules, and the user interface language.
  public static class AppSettingsMgr
  {
    private static readonly List<IModuleAppSettings> _Modules = new List<IModuleAppSettings>();

    public static void RegisterModule(IModuleAppSettings module)
    {
      _Modules.Add(module);
    }

    // Culture name of the chosen language, "" for the system's; kept in the user preferences.
    public static string Language
    {
      get { return AppUtils.UserData.asString("General/Language", ""); }
    }

    // OK asks every page to accept its changes; a page that refuses keeps the dialog open on it.
    public static DialogResult EditSettings()
    {
      using (Form dialog = new Form())
      {
        TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        List<IModuleAppSettingsPage> pages = new List<IModuleAppSettingsPage>();
        foreach (IModuleAppSettings module in _Modules)
        {
          foreach (ModuleAppSettingsItem item in module.GetSettingPageNames())
          {
            IModuleAppSettingsPage page = module.CreateSettingsPage(item.PageName);
            if (page == null)
            {
              continue;
            }
            page.SetDataContainer(item.DataContainer);
            TabPage tab = new TabPage(page.GetSettingsCaption());
            Control control = (Control)page;
            control.Dock = DockStyle.Fill;
            tab.Controls.Add(control);
            tabs.TabPages.Add(tab);
            pages.Add(page);
          }
        }

        ComboBox language = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220, Left = 80, Top = 10 };
        language.Items.Add(new ListItemHelper<string>("(" + CultureInfo.InstalledUICulture.DisplayName + ")", ""));
        foreach (string name in AvailableLanguages())
        {
          language.Items.Add(new ListItemHelper<string>(new CultureInfo(name).DisplayName, name));
        }
        language.SelectedIndex = Math.Max(0, ListItemHelper<string>.FindInList(language.Items, Language));

        Button ok = new Button { Text = "OK", Top = 9, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Top = 9, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 42 };
        bottom.Controls.AddRange(new Control[] { new Label { Text = "Language:", Left = 8, Top = 13, Width = 70 }, language, ok, cancel });
        dialog.Controls.Add(tabs);
        dialog.Controls.Add(bottom);
        dialog.Text = "Options";
        dialog.ClientSize = new System.Drawing.Size(560, 420);
        dialog.StartPosition = FormStartPosition.CenterParent;
        dialog.MinimizeBox = false;
        dialog.MaximizeBox = false;
        dialog.ShowInTaskbar = false;
        dialog.AcceptButton = ok;
        dialog.CancelButton = cancel;
        cancel.Left = bottom.Width - cancel.Width - 8;
        ok.Left = cancel.Left - ok.Width - 6;

        ok.Click += (sender, e) =>
        {
          bool restartRequired = false;
          for (int i = 0; i < pages.Count; i++)
          {
            if (!pages[i].AcceptChanges(ref restartRequired))
            {
              tabs.SelectedIndex = i;
              return;
            }
          }
          AppUtils.UserData.SetValue("General/Language", ((ListItemHelper<string>)language.SelectedItem).Payload);
          AppUtils.SavePreferences();
          if (restartRequired)
          {
            MessageBoxEnh.Show("Some changes take effect when " + AppUtils.ApplicationName + " is started again.");
          }
          dialog.DialogResult = DialogResult.OK;
        };
        return dialog.ShowDialog(AppUtils.MainForm);
      }
    }

    // The cultures the program has satellite resources for, in sub-folders beside it.
    private static IEnumerable<string> AvailableLanguages()
    {
      string resources = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name + ".resources.dll";
      foreach (string folder in Directory.GetDirectories(AppDomain.CurrentDomain.BaseDirectory))
      {
        if (File.Exists(Path.Combine(folder, resources)))
        {
          yield return Path.GetFileName(folder);
        }
      }
    }
  }
}
