using Calnoza.WinForms;

namespace Galmevo.BlastersDesktop.Forms
{
    /// <summary>
    /// Small modeless popup shown while the main form does blocking work on the UI thread, so each
    /// change is painted at once.
    /// </summary>
    public partial class frmPopupProgress : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
    {
        public frmPopupProgress()
        {
            InitializeComponent();
        }

        public void SetStatus(string status)
        {
            labStatus.Text = status;
            Refresh();
        }

        /// <summary>
        /// Percent, 0 to 100.
        /// </summary>
        public void SetProgress(int percent)
        {
            progressBar1.Position = percent;
            Refresh();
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
