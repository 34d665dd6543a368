/*
 * Preferences page with four alert check boxes, loaded from the "General" node of the machine
 * preferences when the control is built. The values are written back to that node, and the store
 * is updated, only when AcceptChanges is called. The other interface members return fixed values
 * or do nothing.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Calnoza.WinForms;
using Calnoza.Utils.IO;
using Calnoza.WinForms.XtraEditors;

namespace Galmevo.BlastersDesktop.Forms {
    /// <summary>
    /// Summary description for ucBDPrefs.
    /// </summary>

    public partial class ucBDPrefs : XtraUserControl, IModuleAppSettingsPage, IucTranslationCheck {
        //
        //  Constructors
        //

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>

        public ucBDPrefs() {
            // Must run before SetControlValues, because it creates the check boxes that method
            // sets.
            InitializeComponent();

            this.SetControlValues(AppUtils.MachineData.NavigatePath("General"));
        }
        #endregion

        //
        //  Private functions
        //

        #region Layout

        private void SetControlValues(IPreferenceNode node) {
            // These key names must match the ones GetControlValues writes, or saved choices will
            // not load back.
            this.chkAlertBulletins.Checked = node.asBool("ShowBulletinAlerts", true);
            this.chkAlertNewSoftware.Checked = node.asBool("ShowNewSoftwareAlerts", true);
            this.chkAlertUpgrades.Checked = node.asBool("ShowUpgradeAlerts", true);
            // The popup check box is hidden in the designer, but its value is still loaded here
            // and saved later.
            this.chkPopupBulletins.Checked = node.asBool("ShowPopupBulletins", true);
        }

        private void GetControlValues() {
            // Navigates to the same "General" node the constructor read from.
            var node = AppUtils.MachineData.NavigatePath("General");
            node.SetValue("ShowBulletinAlerts", this.chkAlertBulletins.Checked);
            node.SetValue("ShowNewSoftwareAlerts", this.chkAlertNewSoftware.Checked);
            node.SetValue("ShowUpgradeAlerts", this.chkAlertUpgrades.Checked);
            node.SetValue("ShowPopupBulletins", this.chkPopupBulletins.Checked);

            // Called once after all four values are set, so the store is updated a single time per
            // accept.
            PreferenceMgr.UpdateStore();
        }
        #endregion

        #region IAppSettingsPage Members

        /// <summary>
        /// Get the string that is to used for this preferences page
        /// </summary>

        public string GetSettingsCaption() {
            // A fixed caption, whereas the service connector page takes its caption from the
            // string resources.
            return "General";
        }

        /// <summary>
        /// Set values before closing
        /// </summary>

        public bool AcceptChanges(ref bool restartRequired) {
            // Always reports success and never sets restartRequired.
            this.GetControlValues();
            return true;
        }

        public void SetDataContainer(object dataContainer) {
        }
        #endregion

        #region ISettingsPage Members

        public bool ProgramOnly() {
            return true;
        }

        public void CopyFromProgramSettings() {
        }
        #endregion

        #region IucTranslationCheck Members

        public int GetNumTranslationViews() {
            return 1;
        }

        public void ShowTranslationView(int view) {
        }

        #endregion
    }
}
