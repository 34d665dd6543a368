/*
 * Hosts a message list box and a "No Messages" label, and keeps its form preferences through a
 * manager created in the constructor and saved on closing. Its one translation view simply shows
 * the form.
 */
using System.Windows.Forms;
using Calnoza.WinForms;


namespace Galmevo.BlastersDesktop.Forms
{
    public partial class frmMessageListDlg : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
    {
        private UserInterfacePrefsMgr _UIPrefs;

        public frmMessageListDlg()
        {
            InitializeComponent();

            _UIPrefs = new UserInterfacePrefsMgr(this);
            _UIPrefs.RememberForm(true);
        }

        public int GetNumTranslationViews()
        {
            return 1;
        }

        public void ShowTranslationView(int view)
        {
            Show();
        }

        private void frmMessageListDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs from the FormClosing handler wired in InitializeComponent, so preferences are
            // saved each time the dialog closes.
            _UIPrefs.Save();
        }
    }
}
