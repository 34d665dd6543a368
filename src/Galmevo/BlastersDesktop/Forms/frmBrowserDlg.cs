using System;
using Calnoza.Utils;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calnoza.WinForms;

namespace Galmevo.BlastersDesktop.Forms
{
    /// <summary>
    /// Shows one bulletin document (.txt, .htm, .html, .mht or .pdf) with its date and subject.
    /// Documents are shown as text, which works everywhere; a PDF, and anything the user wants to
    /// see with its layout, is opened through the desktop.
    /// </summary>
    public partial class frmBrowserDlg : DevExpress.XtraEditors.XtraForm, IFormTranslationCheck
    {
        private UserInterfacePrefsMgr _UIPrefs;
        private string _FileName;

        public static void Execute(IWin32Window owner, DateTime date, string subject, string fileName)
        {
            using (frmBrowserDlg frm = new frmBrowserDlg())
            {
                frm.ShowDocument(date, subject, fileName);
                frm.ShowDialog(owner);
            }
        }

        public frmBrowserDlg()
        {
            InitializeComponent();
            _UIPrefs = new UserInterfacePrefsMgr(this);
            _UIPrefs.RememberForm(true);
        }

        /// <summary>
        /// Replaces the document on show; frmPagedBrowser calls it for each page.
        /// </summary>
        protected void ShowDocument(DateTime date, string subject, string fileName)
        {
            labDate.Text = date.ToLocalTime().ToString("d");
            labSubject.Text = subject;
            _FileName = fileName;
            btnOpen.Enabled = true;
            if (!File.Exists(_FileName))
            {
                txtDocument.Text = "The bulletin document could not be found.";
                btnOpen.Enabled = false;
                return;
            }
            switch (Path.GetExtension(_FileName).ToLower())
            {
                case ".txt":
                    txtDocument.Text = File.ReadAllText(_FileName);
                    break;
                case ".htm":
                case ".html":
                    txtDocument.Text = HtmlToText(File.ReadAllText(_FileName));
                    break;
                case ".mht":
                    txtDocument.Text = MhtToText(File.ReadAllText(_FileName, Encoding.GetEncoding("iso-8859-1")));
                    break;
                default:
                    txtDocument.Text = "This document is shown in its own viewer.";
                    OpenDocument();
                    break;
            }
        }

        private void OpenDocument()
        {
            try
            {
                CalnozaUtils.OpenDocument(_FileName);
            }
            catch (Exception ex)
            {
                AppUtils.LogError(string.Format("Unable to open {0}: {1}", _FileName, ex.Message));
                MessageBoxEnh.Show("There is no program on this computer to open " + Path.GetFileName(_FileName));
            }
        }

        private static string HtmlToText(string html)
        {
            string s = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<(br|/p|/div|/tr|/h\d|li|/table)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
            return Regex.Replace(s, @"(\r\n *){3,}", "\r\n\r\n").Trim();
        }

        /// <summary>
        /// A web archive is a MIME message; the first HTML or plain-text part is the page.
        /// </summary>
        private static string MhtToText(string mht)
        {
            Match b = Regex.Match(mht, "boundary=\"?([^\";\\r\\n]+)", RegexOptions.IgnoreCase);
            string[] parts = b.Success ? mht.Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None) : new[] { mht };
            foreach (string part in parts)
            {
                int body = part.IndexOf("\r\n\r\n");
                int skip = 4;
                if (body < 0) { body = part.IndexOf("\n\n"); skip = 2; }
                if (body < 0) continue;
                string headers = part.Substring(0, body);
                Match type = Regex.Match(headers, @"Content-Type:\s*text/(html|plain)", RegexOptions.IgnoreCase);
                if (!type.Success) continue;
                string text = part.Substring(body + skip);
                Match cs = Regex.Match(headers, "charset=\"?([\\w-]+)", RegexOptions.IgnoreCase);
                Encoding enc = Encoding.UTF8;
                try { if (cs.Success) enc = Encoding.GetEncoding(cs.Groups[1].Value); } catch (ArgumentException) { }
                if (Regex.IsMatch(headers, @"Content-Transfer-Encoding:\s*base64", RegexOptions.IgnoreCase))
                    text = enc.GetString(Convert.FromBase64String(Regex.Replace(text, @"\s", "")));
                else if (Regex.IsMatch(headers, @"Content-Transfer-Encoding:\s*quoted-printable", RegexOptions.IgnoreCase))
                {
                    text = Regex.Replace(text, "=\r?\n", "");
                    var bytes = new System.Collections.Generic.List<byte>();
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                        {
                            bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                            i += 2;
                        }
                        else
                            bytes.Add((byte)text[i]);
                    }
                    text = enc.GetString(bytes.ToArray());
                }
                return type.Groups[1].Value.ToLower() == "html" ? HtmlToText(text) : text.Trim();
            }
            return "";
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenDocument();
        }

        private void frmBrowserDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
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
