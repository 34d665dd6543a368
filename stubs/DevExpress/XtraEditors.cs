// Stand-in for DevExpress (DevExpress.XtraEditors and its .Repository, .Controls, .Drawing, .ViewInfo,
// .DXErrorProvider namespaces), written from the callers in this program. Each editor is the plain
// System.Windows.Forms control that does the same work; `Properties` objects pass their settings on to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Only the check box, combo box and progress bar Properties objects hold their owning control
    /// and pass settings on to it. The other Properties objects only keep the values they are
    /// given.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class XtraForm : Form { }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButtonImageOptions
    {
        readonly Button owner;
        ImageLocation location;
        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }
        public Image Image { get => owner.Image; set => owner.Image = value; }
        public ImageLocation Location
        {
            get => location;
            set
            {
                location = value;
                // Only MiddleCenter and MiddleRight change the alignment. Every top and bottom
                // location puts the image at the middle left, whereas DevExpress places it at that
                // edge.
                if (value == ImageLocation.MiddleCenter) owner.ImageAlign = ContentAlignment.MiddleCenter;
                else if (value == ImageLocation.MiddleRight) owner.ImageAlign = ContentAlignment.MiddleRight;
                else owner.ImageAlign = ContentAlignment.MiddleLeft;
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
        public SimpleButtonImageOptions ImageOptions { get; }
    }

    /// <summary>A Label whose Appearance sets font, colour and alignment. Like the DevExpress label it sizes
    /// itself to its text unless AutoSizeMode is None/Vertical.</summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; ApplyAppearance(); }
        }

        void ApplyAppearance()
        {
            if (Appearance.HasFont) Font = Appearance.Font;
            if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
            if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
            TextOptions t = Appearance.TextOptions;
            int h = t.HAlignment == HorzAlignment.Center ? 1 : t.HAlignment == HorzAlignment.Far ? 2 : 0;
            int v = t.VAlignment == VertAlignment.Top ? 0 : t.VAlignment == VertAlignment.Bottom ? 2 : 1;
            TextAlign = (ContentAlignment)(1 << (h + 4 * v));
            // Text options only matter in a box of fixed size, so a label that sets them keeps its designer size.
            bool fixedBox = t.HAlignment != HorzAlignment.Default || t.VAlignment != VertAlignment.Default || t.WordWrap != WordWrap.Default;
            AutoSize = autoSizeMode == LabelAutoSizeMode.Horizontal || (autoSizeMode == LabelAutoSizeMode.Default && !fixedBox);
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(); }
        public RepositoryItemTextEdit Properties { get; }
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; }
    }

    /// <summary>A ComboBox; EditValue is the selected item object, Properties.Items its item list.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }
        public RepositoryItemComboBox Properties { get; }
        /// <summary>
        /// EditValue is the selected item, so a value that is not in Properties.Items is not kept,
        /// and text typed in Standard style is not returned. DevExpress keeps and shows any
        /// EditValue.
        /// </summary>
        public object EditValue { get => SelectedItem; set => SelectedItem = value; }
        public event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }
        public RepositoryItemProgressBar Properties { get; }
        public int Position { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
    }

    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        /// <summary>
        /// ReadOnly is only stored, and the owning editor stays editable, unlike DevExpress, where
        /// this setting makes the editor read-only.
        /// </summary>
        public bool ReadOnly { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }
    public class RepositoryItemPictureEdit : RepositoryItem { }
    public class RepositoryItemMemoEdit : RepositoryItem { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        readonly CheckBox owner;
        internal RepositoryItemCheckEdit(CheckBox owner) { this.owner = owner; }
        public string Caption { get => owner.Text; set => owner.Text = value; }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        readonly ComboBox owner;
        TextEditStyles style;
        internal RepositoryItemComboBox(ComboBox owner) { this.owner = owner; }
        /// <summary>
        /// Buttons are only listed here; the ComboBox draws its own single drop-down arrow instead
        /// of these buttons.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public ComboBox.ObjectCollection Items => owner.Items;
        public bool Sorted { get => owner.Sorted; set => owner.Sorted = value; }
        public TextEditStyles TextEditStyle
        {
            get => style;
            set { style = value; owner.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        readonly ProgressBar owner;
        internal RepositoryItemProgressBar(ProgressBar owner) { this.owner = owner; }
        public int Maximum { get => owner.Maximum; set => owner.Maximum = value; }
        /// <summary>
        /// PercentView is only stored, so no percentage text is drawn on the bar, unlike in
        /// DevExpress.
        /// </summary>
        public bool PercentView { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Separator, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class EditorButtonObjectInfoArgs : ObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(GraphicsCache cache, EditorButton button, AppearanceObject appearance) : base(cache)
        {
            Button = button;
            Appearance = appearance;
        }
        public EditorButton Button { get; }
        public AppearanceObject Appearance { get; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Only imported by the callers; DevExpress keeps editor view data here.</summary>
    public class BaseEditViewInfo { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Only imported by the callers.</summary>
    public enum ErrorType { None, Default, Information, Warning, Critical }
}
