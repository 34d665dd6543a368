using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Galmevo.Utils;
using Calnoza.WinForms;

namespace Galmevo.BlastersDesktop.Forms
{
    /// <summary>
    /// The "Install software" tab: the software installed on this machine, with an Upgrade button
    /// where a newer version is out, and the software this user may install, with an Install
    /// button. Both buttons start BDSoftware.Install; the lists are refreshed when it finishes.
    /// </summary>
    public partial class ucInstallMgr : DevExpress.XtraEditors.XtraUserControl, IucTranslationCheck
    {
        /// <summary>
        /// This backs gridAvailable. It is replaced, then rebound, after each change.
        /// </summary>
        private List<BDSoftware> _Available;
        private bool _TransCheck = false;

        public BDConfiguration Config { get; set; }
        public BDProtection Protection { get; set; }

        /// <summary>
        /// int.MinValue means "no row". Set 1 is the Upgrade button of gridInstalled, set 2 the
        /// Install button of gridAvailable.
        /// </summary>
        int pressedRowHandle = int.MinValue;
        int highlightedRowHandle = int.MinValue;
        int pressedRowHandle2 = int.MinValue;
        int highlightedRowHandle2 = int.MinValue;
        EditorButton button;

        public ucInstallMgr()
        {
            InitializeComponent();
        }

        public void Initialize()
        {
            // Config and Protection are set only at run time, and after ShowTranslationView no
            // data is loaded.
            if (this.DesignMode || _TransCheck) return;

            UpdateConfig();
        }

        public void UpdateConfig()
        {
            // With no valid Config, both panels are hidden and Protection is not touched.
            if (Config == null || !Config.Valid)
            {
                labServerError.Visible = true;
                panelInstalled.Visible = false;
                panelAvailable.Visible = false;
            }
            else
            {
                labServerError.Visible = false;
                panelInstalled.Visible = true;
                panelAvailable.Visible = true;

                foreach (BDSoftware sw in Config.Softwares)
                {
                    sw.InstallFinished -= Software_InstallFinished;
                    sw.InstallFinished += Software_InstallFinished;
                }
                gridInstalled.DataSource = Config.InstalledSoftwares;
                gridInstalled.RefreshDataSource();
                UpdateAvailable();
            }
        }

        /// <summary>
        /// External users (no valid desktop licence) see only software covered by one of their keys,
        /// or open to all in their region.
        /// </summary>
        public void UpdateAvailable()
        {
            if (Config == null || !Config.Valid || _TransCheck) return;

            _Available = Config.GetAvailableSoftware(!Protection.BDValid(), UserProfile.RegionCode, Protection);
            gridAvailable.DataSource = _Available;
            gridAvailable.RefreshDataSource();
        }

        /// <summary>
        /// Raised when an install window closes. The install window registers only new installs,
        /// so the disk is searched again for upgraded versions.
        /// </summary>
        private void Software_InstallFinished(object sender, EventArgs e)
        {
            Config.UpdateInstalled();
            gridInstalled.RefreshDataSource();
            UpdateAvailable();
        }

        private void Install(BDSoftware sw)
        {
            AppUtils.LogInfo(string.Format("Install of {0} requested", sw.Name));
            // Install returns false while this product's install window is already open.
            if (!sw.Install(Config, Protection))
            {
                MessageBoxEnh.Show(string.Format("{0} is already being installed", sw.Name));
            }
        }

        #region Button cells

        protected EditorButton Button
        {
            get
            {
                if (button == null)
                    button = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close);
                return button;
            }
        }

        private void DrawButton(GraphicsCache cache, Rectangle bounds, ActiveLookAndFeelStyle lookAndFeel, AppearanceObject appearance, ObjectState state, String Caption)
        {
            var info = new EditorButtonObjectInfoArgs(cache, Button, appearance);
            info.Bounds = bounds;
            BaseLookAndFeelPainters painters = LookAndFeelPainterHelper.GetPainter(lookAndFeel);
            info.State = state;
            painters.Button.DrawObject(info);
            StringFormat format = appearance.GetStringFormat(appearance.GetTextOptions());
            painters.Button.DrawCaption(info, Caption, appearance.Font, SystemBrushes.ControlText, info.Bounds, format);
        }

        private static ObjectState GetObjectState(int rowHandle, int pressed, int highlighted)
        {
            if (rowHandle == pressed) return ObjectState.Pressed;
            if (rowHandle == highlighted) return ObjectState.Hot;
            return ObjectState.Normal;
        }

        private static bool IsMouseOverButton(GridView view, GridColumn column, int rowHandle, Point point)
        {
            GridViewInfo info = view.GetViewInfo() as GridViewInfo;
            return info.GetGridCellInfo(rowHandle, column).Bounds.Contains(point);
        }

        /// <summary>
        /// Index 3 is gridColumn4; only installs with an upgrade get a button.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            int i = gridView1.GetDataSourceRowIndex(e.RowHandle);
            if (e.Column.AbsoluteIndex == 3 && i > -1 && i < Config.InstalledSoftwares.Count)
            {
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                if (Config.InstalledSoftwares[i].Upgradable)
                {
                    DrawButton(e.Cache, e.Bounds, gridInstalled.LookAndFeel.ActiveLookAndFeel.ActiveStyle, e.Appearance, GetObjectState(e.RowHandle, pressedRowHandle, highlightedRowHandle), "Upgrade");
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Index 3 is gridColumn8. Every available product gets an Install button.
        /// </summary>
        private void gridView2_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 3)
            {
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                DrawButton(e.Cache, e.Bounds, gridAvailable.LookAndFeel.ActiveLookAndFeel.ActiveStyle, e.Appearance, GetObjectState(e.RowHandle, pressedRowHandle2, highlightedRowHandle2), "Install");
                e.Handled = true;
            }
        }

        public int PressedRowHandle
        {
            get { return pressedRowHandle; }
            set
            {
                // The old handle is cleared before its cell is invalidated, so the repaint draws it
                // in the normal state.
                int prev = pressedRowHandle;
                pressedRowHandle = value;
                gridView1.InvalidateRowCell(prev, gridColumn4);
                gridView1.InvalidateRowCell(pressedRowHandle, gridColumn4);
            }
        }

        public int HighlightedRowHandle
        {
            get { return highlightedRowHandle; }
            set
            {
                if (highlightedRowHandle == value) return;
                int prev = highlightedRowHandle;
                highlightedRowHandle = value;
                // When hover moves, any pressed state is dropped.
                PressedRowHandle = int.MinValue;
                gridView1.InvalidateRowCell(prev, gridColumn4);
                gridView1.InvalidateRowCell(highlightedRowHandle, gridColumn4);
            }
        }

        public int PressedRowHandle2
        {
            get { return pressedRowHandle2; }
            set
            {
                int prev = pressedRowHandle2;
                pressedRowHandle2 = value;
                gridView2.InvalidateRowCell(prev, gridColumn8);
                gridView2.InvalidateRowCell(pressedRowHandle2, gridColumn8);
            }
        }

        public int HighlightedRowHandle2
        {
            get { return highlightedRowHandle2; }
            set
            {
                if (highlightedRowHandle2 == value) return;
                int prev = highlightedRowHandle2;
                highlightedRowHandle2 = value;
                PressedRowHandle2 = int.MinValue;
                gridView2.InvalidateRowCell(prev, gridColumn8);
                gridView2.InvalidateRowCell(highlightedRowHandle2, gridColumn8);
            }
        }

        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            int i = info.InRowCell ? gridView1.GetDataSourceRowIndex(info.RowHandle) : -1;
            if (info.InRowCell && info.Column.AbsoluteIndex == 3 && i > -1 && Config.InstalledSoftwares[i].Upgradable
                && IsMouseOverButton(view, gridColumn4, info.RowHandle, e.Location))
                HighlightedRowHandle = info.RowHandle;
            else
                HighlightedRowHandle = int.MinValue;
        }

        private void gridView2_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            if (info.InRowCell && info.Column.AbsoluteIndex == 3 && IsMouseOverButton(view, gridColumn8, info.RowHandle, e.Location))
                HighlightedRowHandle2 = info.RowHandle;
            else
                HighlightedRowHandle2 = int.MinValue;
        }

        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (HighlightedRowHandle != int.MinValue)
                PressedRowHandle = HighlightedRowHandle;
        }

        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            if (HighlightedRowHandle2 != int.MinValue)
                PressedRowHandle2 = HighlightedRowHandle2;
        }

        /// <summary>
        /// A press counts when the button is released over the same button.
        /// </summary>
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            int row = PressedRowHandle;
            if (row == int.MinValue) return;
            PressedRowHandle = int.MinValue;
            if (IsMouseOverButton(gridView1, gridColumn4, row, e.Location))
            {
                BDInstalledSoftware sw = Config.InstalledSoftwares[gridView1.GetDataSourceRowIndex(row)];
                if (sw.Upgradable)
                    Install(sw.Software);
            }
        }

        private void gridView2_MouseUp(object sender, MouseEventArgs e)
        {
            int row = PressedRowHandle2;
            if (row == int.MinValue) return;
            PressedRowHandle2 = int.MinValue;
            if (IsMouseOverButton(gridView2, gridColumn8, row, e.Location))
                Install(_Available[gridView2.GetDataSourceRowIndex(row)]);
        }

        #endregion

        public int GetNumTranslationViews()
        {
            return 1;
        }

        public void ShowTranslationView(int view)
        {
            // Nothing in this class resets this flag, so later Initialize calls do nothing.
            _TransCheck = true;
        }
    }
}
