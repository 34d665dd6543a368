using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop.Classes;

namespace Galmevo.BlastersDesktop.Forms
{
    /// <summary>
    /// Pages through the cached bulletins visible to the user, newest first, one document at a
    /// time.
    /// </summary>
    public partial class frmPagedBrowser : frmBrowserDlg
    {
        private List<BDBulletinClass> _Bulletins;
        private string _DataFolder;
        private int _Page;

        /// <summary>
        /// Archived bulletins are included, so every cached bulletin can be read again.
        /// </summary>
        public static void Execute(IWin32Window owner, bool internalUser)
        {
            BDBulletinCache cache = new BDBulletinCache(false);
            List<BDBulletinClass> bulletins = cache.GetBulletins(true, internalUser);
            if (bulletins.Count == 0)
            {
                MessageBoxEnh.Show("There are no bulletins to show");
                return;
            }
            bulletins.Sort((a, b) => b.DateCreate.CompareTo(a.DateCreate));
            using (frmPagedBrowser frm = new frmPagedBrowser())
            {
                frm._Bulletins = bulletins;
                frm._DataFolder = cache.DataFolder;
                frm.ShowPage(0);
                frm.ShowDialog(owner);
            }
        }

        public frmPagedBrowser()
        {
            InitializeComponent();
            // The page buttons go on the row of the inherited buttons, centred, wherever the
            // base form's scaling put that row.
            Control row = Controls["btnOpen"];
            int centre = ClientSize.Width / 2;
            btnPrev.Location = new System.Drawing.Point(centre - labPage.Width / 2 - 6 - btnPrev.Width, row.Top);
            labPage.Location = new System.Drawing.Point(centre - labPage.Width / 2, row.Top + (row.Height - labPage.Height) / 2);
            btnNext.Location = new System.Drawing.Point(centre + labPage.Width / 2 + 6, row.Top);
        }

        private void ShowPage(int page)
        {
            _Page = page;
            BDBulletinClass b = _Bulletins[page];
            ShowDocument(b.DateCreate, b.Subject, _DataFolder + b.BulletinFile());
            labPage.Text = string.Format("{0} of {1}", page + 1, _Bulletins.Count);
            btnPrev.Enabled = page > 0;
            btnNext.Enabled = page < _Bulletins.Count - 1;
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            ShowPage(_Page - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ShowPage(_Page + 1);
        }
    }
}
