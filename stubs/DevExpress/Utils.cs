// Stand-in for DevExpress (DevExpress.Utils, .Utils.Drawing, .LookAndFeel), written from the callers in this
// program: appearances, text options, tooltips and a plain WinForms button painter. No skins.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        readonly AppearanceObject owner;
        HorzAlignment h; VertAlignment v; WordWrap w;
        internal TextOptions(AppearanceObject owner) { this.owner = owner; }
        public HorzAlignment HAlignment { get => h; set { h = value; owner.OnChanged(); } }
        public VertAlignment VAlignment { get => v; set { v = value; owner.OnChanged(); } }
        public WordWrap WordWrap { get => w; set { w = value; owner.OnChanged(); } }
    }

    /// <summary>Font, colours and text layout of a control or grid cell.</summary>
    public class AppearanceObject
    {
        Font font; Color foreColor, backColor;
        internal event EventHandler Changed;

        public AppearanceObject() { TextOptions = new TextOptions(this); }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }
        internal bool HasFont => font != null;
        /// <summary>
        /// Setting Font, ForeColor or BackColor here leaves Options.UseFont, UseForeColor and
        /// UseBackColor as they were; in DevExpress these setters switch the matching Use flag on.
        /// </summary>
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal AppearanceObject Clone()
        {
            var a = new AppearanceObject { font = font, foreColor = foreColor, backColor = backColor };
            a.TextOptions.HAlignment = TextOptions.HAlignment;
            a.TextOptions.VAlignment = TextOptions.VAlignment;
            a.TextOptions.WordWrap = TextOptions.WordWrap;
            return a;
        }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            using (var b = new SolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor))
                cache.Graphics.FillRectangle(b, bounds);
        }

        public TextOptions GetTextOptions() => TextOptions;

        public StringFormat GetStringFormat(TextOptions options)
        {
            var f = new StringFormat();
            f.Alignment = Align(options.HAlignment == HorzAlignment.Center ? 1 : options.HAlignment == HorzAlignment.Far ? 2 : 0);
            f.LineAlignment = Align(options.VAlignment == VertAlignment.Top ? 0 : options.VAlignment == VertAlignment.Bottom ? 2 : 1);
            if (options.WordWrap != WordWrap.Wrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            f.Trimming = StringTrimming.EllipsisCharacter;
            return f;
        }

        static StringAlignment Align(int i) => i == 1 ? StringAlignment.Center : i == 2 ? StringAlignment.Far : StringAlignment.Near;
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; }
        public string Text { get; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    /// <summary>Asks its owner, as the mouse moves, which object is under it and shows that object's text in a ToolTip.</summary>
    public class ToolTipController : Component
    {
        ToolTip tip;
        object shown;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Called by a control that uses this controller when the mouse moves over it.</summary>
        public void ProcessMouseMove(Control control, Point position)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, e);
            object o = e.Info?.Object;
            if (Equals(o, shown)) return;
            shown = o;
            if (tip == null) tip = new ToolTip();
            if (o == null) tip.Hide(control);
            else tip.Show(e.Info.Text, control, position.X + 16, position.Y + 16);
        }

        /// <summary>Called by the control when the mouse leaves it.</summary>
        public void ProcessMouseLeave(Control control)
        {
            shown = null;
            tip?.Hide(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip?.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Wraps the Graphics that a paint event draws on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }

    public class ObjectInfoArgs
    {
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; set; }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    /// <summary>Draws a push button with the plain WinForms look.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            if (r.Width < 2 || r.Height < 2) return;
            ControlPaint.DrawButton(e.Cache.Graphics, r, e.State == ObjectState.Pressed ? ButtonState.Pushed : ButtonState.Normal);
            if (e.State == ObjectState.Hot)
                e.Cache.Graphics.DrawRectangle(SystemPens.Highlight, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
        }

        public virtual void DrawCaption(ObjectInfoArgs e, string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            if (e.State == ObjectState.Pressed) bounds.Offset(1, 1);
            e.Cache.Graphics.DrawString(text, font, brush, bounds, format);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>Look-and-feel settings; skins are not drawn, the name is only kept.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public UserLookAndFeel ActiveLookAndFeel => this;
        /// <summary>
        /// Always Style3D, whatever SkinName holds; in DevExpress the active style follows the
        /// look-and-feel settings and is Skin when a skin is in use.
        /// </summary>
        public ActiveLookAndFeelStyle ActiveStyle => ActiveLookAndFeelStyle.Style3D;
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class BaseLookAndFeelPainters
    {
        public ObjectPainter Button { get; } = new ObjectPainter();
    }

    public static class LookAndFeelPainterHelper
    {
        static readonly BaseLookAndFeelPainters painters = new BaseLookAndFeelPainters();
        /// <summary>
        /// The style argument is ignored and one shared set of painters is returned; in DevExpress
        /// each style has its own painters.
        /// </summary>
        public static BaseLookAndFeelPainters GetPainter(ActiveLookAndFeelStyle style) => painters;
    }
}
