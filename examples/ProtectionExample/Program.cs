using System;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.Utils.Forms;

namespace ProtectionExample
{
    /// <summary>
    /// What a Galmevo program does with the licence dialog at its start: it names its product, the
    /// product IDs its keys may carry and its trial, checks the licence (the dialog opens when the
    /// program may not run, and closing it then ends the program), then shows the licence status
    /// as its Help menu does.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            AppUtils.Initialize("Galmevo", "ProtectionExample");
            using (frmProtectionDlg dlg = new frmProtectionDlg())
            {
                dlg.ProductID = "EXAMPLE";
                dlg.SearchIDs = new[] { "EXAMPLE", "EXAMPLEP" };
                dlg.TrialProductID = "EXAMPLET";
                dlg.TrialPeriod = 30;
                if (!dlg.CheckProtection())
                    return;
                dlg.ShowStatus();
            }
        }
    }
}
