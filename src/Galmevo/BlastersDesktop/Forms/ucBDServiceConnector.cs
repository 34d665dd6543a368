using System;
using System.Windows.Forms;
using Calnoza.WinForms;
using Calnoza;
using Calnoza.Utils.IO;
using Calnoza.Utils;
using Calnoza.WinForms.XtraEditors;
using DevExpress.XtraEditors;
using Galmevo.BlastersDesktop.BMSDesktop;
using Galmevo.BlastersDesktop.Properties;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.Utils;

namespace Galmevo.BlastersDesktop.Forms
{
    public partial class ucBDServiceConnector
        : XtraUserControl, IModuleAppSettingsPage, IucTranslationCheck
    {
        //
        //  Constructors
        //

        #region Constructors

        public ucBDServiceConnector()
        {
            this.InitializeComponent();

            // The form is filled once, at construction, from the shared InternetConnection
            // settings, so a page kept open does not see changes made elsewhere.
            this.SetControlValues(InternetConnection.Instance.InternetSettings);
        }

        #endregion


        //
        //  Layout functions
        //

        #region Layout

        /// <summary>
        /// Get settings from the appSettings structure and place them in the controls
        /// </summary>
        /// <param name="node">The preference node as contained on disk</param>

        private void SetControlValues(IPreferenceNode node)
        {
            this.checkUseInternet.Checked = node.asBool("UseInternet");
            this.editServerAddress.Text = WebServiceConnector.Instance.ServerAddress;
            this.labelProxySettings.Text = InternetConnection.Instance.ProxyCredentials.ProxyLongDescription();
            // The test button follows the check box; the CheckedChanged handler keeps the same
            // rule afterwards.
            this.btnTestConnection.Enabled = this.checkUseInternet.Checked;
        }

        /// <summary>
        /// Get settings from the various controls on the form
        /// </summary>

        private void GetControlValues()
        {
            InternetConnection.Instance.UseInternet = this.checkUseInternet.Checked;
            WebServiceConnector.Instance.ServerAddress = this.editServerAddress.Text;
            WebServiceConnector.SaveSettings();
        }
        #endregion

        #region IAppSettingsPage Members

        /// <summary>
        /// Get the string that is to used for this preferences page
        /// </summary>
        /// <returns>The name of the page</returns>

        public string GetSettingsCaption()
        {
            return strResources.stBDServiceConnector;
        }

        /// <summary>
        /// Set values before closing
        /// </summary>

        public bool AcceptChanges(ref bool restartRequired)
        {
            this.GetControlValues();
            // Always reports success; restartRequired is left untouched.
            return true;
        }

        public void SetDataContainer(object dataContainer)
        {
        }
        #endregion

        //
        //  Events
        //

        #region Event handlers

        /// <summary>
        /// Change the login settings for any connection that is made via a proxy server
        /// </summary>

        private void btnChangeProxy_Click(object sender, System.EventArgs e)
        {
            // Proxy changes are saved as soon as the dialog closes, independent of AcceptChanges,
            // so cancelling the settings page does not undo them.
            InternetConnection.Instance.ProxyCredentials.EditProxyCredentials();
            this.labelProxySettings.Text = InternetConnection.Instance.ProxyCredentials.ProxyLongDescription();
            InternetConnection.SaveSettings();
        }

        /// <summary>
        /// Test the connection to the BMS server
        /// </summary>

        private void btnTestConnection_Click(object sender, System.EventArgs e)
        {
            // The check box state is pushed into the shared settings before testing, so the test
            // runs with the unsaved choice and that choice stays in effect even if the page is
            // later cancelled.
            InternetConnection.Instance.UseInternet = this.checkUseInternet.Checked;
            string strDetail;

            if (BDServiceConnector.TestConnection(out strDetail))
            {
                // Success shows the information icon; on failure the detail text from
                // TestConnection is shown with the warning icon instead of the success message.
                MessageBoxEnh.Show(strResources.stSuccessConnTest, strResources.stInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEnh.Show(strDetail, strResources.stInformation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Enable or disable controls associated with the ability to connect via the internet
        /// </summary>

        private void checkUseInternet_CheckedChanged(object sender, EventArgs e)
        {
            this.btnTestConnection.Enabled = this.checkUseInternet.Checked;
        }
        #endregion

        #region IucTranslationCheck Members

        public int GetNumTranslationViews()
        {
            return 1;
        }

        public void ShowTranslationView(int view)
        {
        }

        #endregion

        #region ISettingsPage Members

        public bool ProgramOnly()
        {
            return true;
        }

        public void CopyFromProgramSettings()
        {
        }

        #endregion
    }
}
