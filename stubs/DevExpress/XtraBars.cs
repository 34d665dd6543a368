// Stand-in for DevExpress (DevExpress.XtraBars), written from the callers in this program. The BarManager
// turns its Bars (links to items) into a MenuStrip / StatusStrip / ToolStrip inside the matching BarDockControl;
// each item keeps its strip entries up to date when Caption, Glyph, Enabled, Visibility or Checked change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Strips are built a single time, in EndInit, unlike DevExpress, which keeps its bars in step
    /// with the manager. Bars or links added afterwards get no strip entries. A second EndInit adds
    /// a second strip to each dock control.
    /// </summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarStaticItemSize { None, Content, Spring }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public string Name { get; set; }
        public Guid Guid { get; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        /// <summary>
        /// DockCol, DockRow and the OptionsBar settings are never read by this stub. Each bar's
        /// strip fills its whole dock control, so two bars docked on the same side overlap, where
        /// DevExpress lays them out in rows and columns.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    public class BarItemImageOptions
    {
        readonly BarItem owner;
        Image image;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get => image; set { image = value; owner.UpdateLinks(); } }
        /// <summary>
        /// DisabledImage is only stored here, so a disabled link keeps showing Image, whereas
        /// DevExpress draws this image for a disabled item.
        /// </summary>
        public Image DisabledImage { get; set; }
    }

    public abstract class BarItem : Component
    {
        readonly List<ToolStripItem> links = new List<ToolStripItem>();
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;

        protected BarItem() { ImageOptions = new BarItemImageOptions(this); }

        public string Name { get; set; } = "";
        public int Id { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemImageOptions ImageOptions { get; }
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public string Caption { get => caption; set { caption = value ?? ""; UpdateLinks(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateLinks(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateLinks(); } }

        public event ItemClickEventHandler ItemClick;

        protected virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        /// <summary>Makes the strip entry for one link; a group start gets a separator before it.</summary>
        internal IEnumerable<ToolStripItem> CreateLink(bool inMenu, bool beginGroup)
        {
            ToolStripItem t = CreateStripItem(inMenu);
            t.Click += (s, e) => OnClick();
            if (beginGroup) t.Tag = new ToolStripSeparator();
            links.Add(t);
            UpdateLink(t);
            if (beginGroup) yield return (ToolStripItem)t.Tag;
            yield return t;
        }

        protected virtual ToolStripItem CreateStripItem(bool inMenu) =>
            inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripStatusLabel();

        internal void UpdateLinks() { foreach (ToolStripItem t in links) UpdateLink(t); }

        protected virtual void UpdateLink(ToolStripItem t)
        {
            bool visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            t.Text = caption;
            t.Image = ImageOptions.Image;
            t.Enabled = enabled;
            t.Available = visible;
            if (t.Tag is ToolStripSeparator sep) sep.Available = visible;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        /// <summary>Raised before the submenu opens.</summary>
        public event EventHandler Popup;

        protected override ToolStripItem CreateStripItem(bool inMenu)
        {
            var menu = new ToolStripMenuItem();
            foreach (LinkPersistInfo l in LinksPersistInfo)
                foreach (ToolStripItem t in l.Item.CreateLink(true, l.BeginGroup))
                    menu.DropDownItems.Add(t);
            menu.DropDownOpening += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            return menu;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateLinks();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        protected override void UpdateLink(ToolStripItem t)
        {
            base.UpdateLink(t);
            if (t is ToolStripMenuItem m) m.Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public Size Size { get; set; }
        public int Width { get; set; }

        protected override ToolStripItem CreateStripItem(bool inMenu)
        {
            if (inMenu) return new ToolStripLabel();
            var label = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft, Spring = AutoSize == BarStaticItemSize.Spring };
            if (AutoSize == BarStaticItemSize.None) { label.AutoSize = false; label.Width = Width; }
            return label;
        }
    }

    /// <summary>The place at a form edge that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }

        /// <summary>
        /// AllowCustomization is only stored, so no runtime customization menu appears, unlike in
        /// DevExpress.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();

        public void BeginInit() { }

        /// <summary>Builds the strips of all bars once the designer has set everything.</summary>
        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                // A bar with DockStyle None, which floats in DevExpress, and a Standalone bar both
                // go to the top dock control here.
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                    : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                BarDockControl host = DockControls.Find(d => d.Dock == side);
                if (host == null) continue;
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Dock = DockStyle.Fill;
                foreach (LinkPersistInfo l in bar.LinksPersistInfo)
                    foreach (ToolStripItem t in l.Item.CreateLink(bar == MainMenu, l.BeginGroup))
                        strip.Items.Add(t);
                host.Controls.Add(strip);
                if (side == DockStyle.Top || side == DockStyle.Bottom) host.Height = strip.PreferredSize.Height;
                if (bar == MainMenu && Form is Form f) f.MainMenuStrip = (MenuStrip)strip;
            }
        }
    }
}
