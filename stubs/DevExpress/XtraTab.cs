// Stand-in for DevExpress (DevExpress.XtraTab), written from the callers in this program:
// the tab control is a System.Windows.Forms.TabControl that reports page changes with the new page.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pending, current;

        DefaultBoolean showTabHeader = DefaultBoolean.Default;

        public bool UseDisabledStatePainter { get; set; } = true;

        /// <summary>False hides the page headers (the pages are then chosen in code only).</summary>
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                bool hide = value == DefaultBoolean.False;
                Appearance = hide ? TabAppearance.FlatButtons : TabAppearance.Normal;
                SizeMode = hide ? TabSizeMode.Fixed : TabSizeMode.Normal;
                ItemSize = hide ? new Size(0, 1) : Size.Empty;
            }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>A page set before it is added to TabPages is selected once it is added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set
            {
                if (value != null && TabPages.Contains(value)) { pending = null; SelectedTab = value; RaisePageChanged(); }
                else pending = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get => SelectedIndex;
            set { SelectedIndex = value; RaisePageChanged(); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// A page chosen while there is no handle (a dialog shown again) is shown once the handle is made
        /// again; Mono's TabControl then leaves the page shown before visible too, so it is hidden here.
        /// </summary>
        protected override void CreateHandle()
        {
            base.CreateHandle();
            foreach (TabPage page in TabPages) if (page != SelectedTab) page.Hide();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (pending != null && e.Control == pending) SelectedTabPage = pending;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RaisePageChanged();
        }

        void RaisePageChanged()
        {
            XtraTabPage page = SelectedTabPage, prev = current;
            if (page == prev) return;
            current = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }
    }
}
