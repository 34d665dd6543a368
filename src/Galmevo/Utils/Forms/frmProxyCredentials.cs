using System;
using System.Windows.Forms;

namespace Galmevo.Utils.Forms
{
    /// <summary>
    /// A dialog to choose how the internet is reached: system proxy settings, direct, or a given proxy server,
    /// with an optional user name and password.
    /// </summary>
    public partial class frmProxyCredentials : Form
    {
        /// <summary>
        /// Shows the dialog for the settings; OK writes them back. Returns true on OK.
        /// </summary>
        public static bool Execute(IWin32Window owner, ProxyCredentials proxy)
        {
            using (frmProxyCredentials dlg = new frmProxyCredentials())
            {
                dlg.radioSystem.Checked = proxy.Mode == ProxyCredentials.ProxyMode.System;
                dlg.radioDirect.Checked = proxy.Mode == ProxyCredentials.ProxyMode.Direct;
                dlg.radioManual.Checked = proxy.Mode == ProxyCredentials.ProxyMode.Manual;
                dlg.txtAddress.Text = proxy.Address;
                dlg.txtUser.Text = proxy.UserName;
                dlg.txtPassword.Text = proxy.Password;
                dlg.UpdateEnableState();
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                proxy.Mode = dlg.radioDirect.Checked ? ProxyCredentials.ProxyMode.Direct
                    : dlg.radioManual.Checked ? ProxyCredentials.ProxyMode.Manual : ProxyCredentials.ProxyMode.System;
                proxy.Address = dlg.txtAddress.Text.Trim();
                proxy.UserName = dlg.txtUser.Text.Trim();
                proxy.Password = dlg.txtPassword.Text;
                return true;
            }
        }

        public frmProxyCredentials()
        {
            InitializeComponent();
        }

        private void UpdateEnableState()
        {
            txtAddress.Enabled = radioManual.Checked;
            txtUser.Enabled = txtPassword.Enabled = !radioDirect.Checked;
            // A proxy server of our own choosing needs its address.
            btnOK.Enabled = !radioManual.Checked || txtAddress.Text.Trim() != "";
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            UpdateEnableState();
        }
    }
}
