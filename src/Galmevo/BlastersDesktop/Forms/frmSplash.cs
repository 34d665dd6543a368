using System;
using System.Windows.Forms;
using Calnoza.WinForms;

namespace Galmevo.BlastersDesktop.Forms
{
    /// <summary>
    /// Shown while the program starts and as the About box. Only the About box can be closed by
    /// the user, with a click or a key.
    /// </summary>
    public partial class frmSplash : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
    {
        private bool _AllowMouseKeyToClose;

        public bool AllowMouseKeyToClose
        {
            set { _AllowMouseKeyToClose = value; }
        }

        public frmSplash()
        {
            InitializeComponent();
            pictureBox1.Image = Galmevo.BlastersDesktop.Properties.Resources.BlastersDesktopMainIcon48x48.ToBitmap();
            labVersion.Text = "Version " + Application.ProductVersion;
            // Every child forwards its clicks, so a click anywhere on the box counts.
            foreach (Control c in Controls)
            {
                c.Click += frmSplash_Click;
            }
        }

        private void frmSplash_Click(object sender, EventArgs e)
        {
            if (_AllowMouseKeyToClose)
                Close();
        }

        private void frmSplash_KeyDown(object sender, KeyEventArgs e)
        {
            if (_AllowMouseKeyToClose)
                Close();
        }

        public int GetNumTranslationViews()
        {
            return 1;
        }

        public void ShowTranslationView(int view)
        {
            Show();
        }
    }
}
