using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;

namespace Galmevo.BlastersDesktop.Forms
{
    /// <summary>
    /// Bulletin editor of the bulletin administration: subject, regions, expiry, importance,
    /// visibility, publish state and the document attached.
    /// </summary>
    public partial class frmBDNewMessage : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
    {
        private BDBulletinClass _Message;
        private string _DataFolder;
        /// <summary>
        /// Region codes in the order of lbxRegions.
        /// </summary>
        private List<string> _RegionCodes = new List<string>();
        private UserInterfacePrefsMgr _UIPrefs;

        /// <summary>
        /// Edits msg in place and returns true on OK. On entry attachmentName is the file picked for
        /// a new bulletin, or "" when editing; on exit it is the file to upload, "" for none. The
        /// current document is dataFolder + msg.BulletinFile(). With viewOnly nothing can be changed.
        /// </summary>
        public static bool Execute(IWin32Window owner, BDRegionTree regions, string dataFolder, BDBulletinClass msg, bool viewOnly, ref string attachmentName)
        {
            using (frmBDNewMessage frm = new frmBDNewMessage())
            {
                frm._Message = msg;
                frm._DataFolder = dataFolder;
                frm.txtSubject.Text = msg.Subject;
                foreach (BDRegionRecord r in regions.Regions)
                {
                    frm._RegionCodes.Add(r.RegionCode);
                    frm.lbxRegions.Items.Add(new string(' ', 4 * Math.Max(0, r.Depth)) + r.RegionName,
                        Array.IndexOf(msg.Regions, r.RegionCode) > -1);
                }
                frm.dateExpiry.Value = msg.DateExpiry.Date < frm.dateExpiry.MaxDate ? msg.DateExpiry.Date : frm.dateExpiry.MaxDate;
                // Importance and visibility codes are the list positions.
                frm.cmbImportance.SelectedIndex = Math.Min(Math.Max(msg.Importance, 0), 2);
                frm.cmbVisibility.SelectedIndex = Math.Min(Math.Max(msg.IsInternal, 0), 2);
                frm.chkPublish.Checked = msg.IsPublished;
                frm.txtAttachment.Text = attachmentName;
                frm.btnView.Enabled = File.Exists(attachmentName) || File.Exists(dataFolder + msg.BulletinFile());
                frm.btnOK.Enabled = !viewOnly;

                if (frm.ShowDialog(owner) != DialogResult.OK)
                    return false;

                msg.Subject = frm.txtSubject.Text.Trim();
                List<string> codes = new List<string>();
                foreach (int i in frm.lbxRegions.CheckedIndices)
                    codes.Add(frm._RegionCodes[i]);
                msg.Regions = codes.ToArray();
                msg.DateExpiry = frm.dateExpiry.Value.Date;
                msg.Importance = frm.cmbImportance.SelectedIndex;
                msg.IsInternal = frm.cmbVisibility.SelectedIndex;
                msg.IsPublished = frm.chkPublish.Checked;
                attachmentName = frm.txtAttachment.Text;
                return true;
            }
        }

        public frmBDNewMessage()
        {
            InitializeComponent();
            // The same texts as BDBulletinClass.strImportance and strIsInternal, in code order.
            foreach (string s in new[] { "High", "Normal", "Low" })
                cmbImportance.Properties.Items.Add(s);
            foreach (string s in new[] { "All users", "Registered users", "Non registered users" })
                cmbVisibility.Properties.Items.Add(s);
            _UIPrefs = new UserInterfacePrefsMgr(this);
            _UIPrefs.RememberForm(true);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (txtAttachment.Text != "")
                openFileDialog1.FileName = txtAttachment.Text;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                txtAttachment.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// Shows the new attachment if one is chosen, otherwise the current document.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            string file = File.Exists(txtAttachment.Text) ? txtAttachment.Text : _DataFolder + _Message.BulletinFile();
            frmBrowserDlg.Execute(this, _Message.DateCreate, txtSubject.Text, file);
        }

        private void txtAttachment_EditValueChanged(object sender, EventArgs e)
        {
            btnView.Enabled = File.Exists(txtAttachment.Text) || File.Exists(_DataFolder + _Message.BulletinFile());
        }

        /// <summary>
        /// OK needs a subject, a region and a document: a new bulletin must have its attachment.
        /// </summary>
        private void frmBDNewMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                string error = null;
                if (txtSubject.Text.Trim() == "")
                    error = "Please enter a subject";
                else if (lbxRegions.CheckedIndices.Count == 0)
                    error = "Please choose at least one region";
                else if (txtAttachment.Text != "" ? !File.Exists(txtAttachment.Text) : !File.Exists(_DataFolder + _Message.BulletinFile()))
                    error = "Please choose the bulletin file";
                if (error != null)
                {
                    MessageBoxEnh.Show(error);
                    e.Cancel = true;
                    return;
                }
            }
            _UIPrefs.Save();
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
