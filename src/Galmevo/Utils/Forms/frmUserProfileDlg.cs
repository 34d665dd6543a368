using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Calnoza.WinForms;
using Calnoza;
using Galmevo.Utils.Properties;

namespace Galmevo.Utils.Forms
{
    /// <summary>
    /// A dialog to enter the user profile items
    /// </summary>
    public partial class frmUserProfileDlg : XtraForm, IFormTranslationCheck
    {
        private UserInterfacePrefsMgr m_uiPrefsMgr;         // user interface preferences manager
        private UserProfileData m_user;                     // the user profile
        private bool m_validateOnOpen;                      // flag to validate view when shown

        /// <summary>
        /// Execute the user profile dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="user">The passed in user profile.</param>
        /// <param name="validate">Flag to validate the user profile when the dialog is shown.
        /// If the user profile is not valid then the check fails and form just shows normally.
        /// </param>
        /// <returns><c>true</c> if we have written a new user profile, <c>false</c> if not</returns>
        /// <remarks>
        /// Since the preferred behaviour is for all dialogs to be modeless it is desirable to put this
        /// code here. And so call this method rather than show the dialog 
        /// </remarks>
        public static bool Execute(IWin32Window owner, UserProfileData user, bool validate)
        {
            using (var dlg = new frmUserProfileDlg()) {         // using since this is a dialog
                dlg.m_user = user;                              // local reference so we can update it
                dlg.m_validateOnOpen = validate;                // set it up now so we can use it in Dlg Load
                if (validate)                                   // if validating then new show in Task bar
                    dlg.ShowInTaskbar = true;                   // since we never get notified about validate state
                if(dlg.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK) {     // show the dialog modally
                    return true;                                // we updated so return true
                }
            }
            return false;
        }


        /// <summary>
        /// Construct the dialog
        /// </summary>
        public frmUserProfileDlg() {
            InitializeComponent();
            m_uiPrefsMgr = new UserInterfacePrefsMgr(this);     // construct a user interface manager for this form                     
        }

        private void frmUserProfileDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
                return;

            if (!ValidateProfile(true)) {                   // if an invalid profile
                e.Cancel = true;                            // abort the close
                lblValidate.Visible = true;                 // enable the validate label
                return;
            }                                               // ...if this remains showing we will not update the user profile 
            else {
                m_user.FirstName = txtFirstName.Text.Trim();
                m_user.LastName = txtLastName.Text.Trim();
                m_user.Email = txtEmail.Text.Trim();
                m_user.Organisation = txtOrganisation.Text.Trim();
                if(comboLocation.SelectedItem != null)
                    m_user.RegionCode = (comboLocation.SelectedItem as ListItemHelper<string>).Payload;
            }
            m_uiPrefsMgr.Save();                            // save the user interface preferences
        }

        private void frmUserProfileDlg_Load(object sender, EventArgs e) {
            if(m_user == null)
                return;                                     // do nothing if we arent passed a user profile
            m_uiPrefsMgr.RememberForm(UIPrefsFormResize.NoResizeNoRemember);    // enable remembering of all my UI Preferences                                    
            UserRegions.PopulateList(comboLocation.Properties.Items);
            comboLocation.Properties.Sorted = true;
            comboLocation.Properties.Sorted = false;
            comboLocation.Properties.Items.Insert(0, new ListItemHelper<string>("", "")); // add a none entry

            txtFirstName.Text = m_user.FirstName;
            txtLastName.Text = m_user.LastName;
            txtEmail.Text = m_user.Email;
            txtOrganisation.Text = m_user.Organisation;
            comboLocation.SelectedIndex = ListItemHelper<string>.FindInList(comboLocation.Properties.Items, m_user.RegionCode);

            if (m_validateOnOpen) {                         // if validating the dialog
                if(ValidateProfile(false))                  // check the profile is valid
                    DialogResult = DialogResult.OK;         // and close the Dlg if it is
                else
                    lblValidate.Visible = true;             // if not valid make the validate label visible
            }

            Text += " - " + System.Windows.Forms.Application.ProductName;
        }

        #region IFormTranslationCheck implementation
        public int GetNumTranslationViews() {
            return 1;                                       // only one view
        }

        public void ShowTranslationView(   int view) {
            Show();                                         // the only view is the default view which is what Show gives us
        }

        void IFormTranslationCheck.Hide() {
            Hide();
        }

        void IFormTranslationCheck.Close() {
            Close();
        }

        System.Drawing.Point IFormTranslationCheck.Location {
            get {
                return Location;
            }

            set {
                Location = value;
            }
        }

        #endregion
        #region Validation
        /// <summary>
        /// Validate the user profile fields
        /// </summary>
        /// <param name="showError">if true show an error in the dialog.</param>        
        /// <returns><c>true</c> if valid, otherwise <c>false</c></returns>
        /// <remarks>The email validator was copied from 
        /// http://www.codeproject.com/Articles/22777/Email-Address-Validation </remarks>
        private bool ValidateProfile(bool showError) {
            lblValidate.Visible = false;
            if (txtFirstName.Text.Trim() == "") {           // if no first name
                if (showError)
                    txtFirstName.Focus();
                lblValidate.Text = StrResources.kcFirstNameRequired;
                return false;
            }
            else if (txtLastName.Text.Trim() == "") {       // if no surname
                if (showError)
                    txtLastName.Focus();
                lblValidate.Text = StrResources.kcSurnameRequired;
                return false;
            }
            else if (txtOrganisation.Text.Trim() == "") {   // if no organisation
                if (showError)
                    txtOrganisation.Focus();
                lblValidate.Text = StrResources.kcOrganisationRequired;
                return false;
            }
            else if (txtEmail.Text.Trim() == "") {         // if no email
                if (showError)
                    txtEmail.Focus();
                lblValidate.Text = StrResources.kcEmailRequired;
                return false;
            }                                               // validate the email

            var emailValidate = new Regex("^[a-zA-Z][\\w\\.-]*[a-zA-Z0-9]@" + // start with letter to get the ID till @ followed by a letter or digit
                "[a-zA-Z0-9][\\w\\.-]*[a-zA-Z0-9]\\.[a-zA-Z][a-zA-Z\\.]*[a-zA-Z]$");
                                                // start with a letter to get the domain name till . followed by at least 2 letters to finish
            if (!emailValidate.IsMatch(txtEmail.Text.Trim())) {    // incorrectly formatted
                if (showError)
                    txtEmail.Focus();
                lblValidate.Text = StrResources.kcInvalidEmail;
                return false;
            }
            else if (comboLocation.SelectedIndex < 1) {    // no valid location selected
                if (showError)
                    comboLocation.Focus();
                lblValidate.Text = StrResources.kcLocationRequired;
                return false;
            }
            return true;                                    // if we got here the user profile is valid
        }

        private void delayEdit_EditValueChanged(object sender, EventArgs e) {
            ValidateProfile(false);                         // validate the user profile when an edit control changed
        }
        #endregion
    }
}
