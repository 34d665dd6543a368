/*
 * Lets the user manage product keys in two DevExpress grids: installed keys in gridKeys, bound to
 * Protection.ProductKeys, and downloadable keys in gridAvailKeys, bound to _AvailKeys. The last
 * columns of each grid are painted as buttons, and each grid has its own hot and pressed row
 * handles. MouseMove sets the hot row, MouseDown turns it into the pressed row, CustomDrawCell
 * paints both states, and MouseUp sends the pressed row to OnButtonClick, OnButtonClick3 or
 * OnButtonClick2. Actions on a few listed product IDs set _NeedsUpdate through CheckForUpdate(id).
 * A later CheckForUpdate() then posts one WMUSER_UPDATECONFIG to the main form and clears the
 * flag, so the two calls are used as a pair. Config and Protection must be assigned before
 * Initialize or any button handler runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Galmevo.Utils;
using Calnoza.WinForms;

namespace Galmevo.BlastersDesktop.Forms
{
    public partial class ucProductKeyMgr : DevExpress.XtraEditors.XtraUserControl, IucTranslationCheck
    {
        /// <summary>
        /// Win32 PostMessage queues a message for the main form's window and returns without
        /// waiting for it to be handled; used only to tell the main form to reload configuration or
        /// available software.
        /// </summary>
        [DllImport("User32.dll")]
        public extern static int PostMessage(
            IntPtr hWnd, // handle to destination window
            int Msg, // message
            int wParam, // first message parameter
            int lParam // second message parameter
        );

        /// <summary>
        /// Backing list for gridAvailKeys; gridView2 row handles are mapped into it by data source
        /// index, and it is rebuilt from Protection.GetAvailableKeys after every download or
        /// delete.
        /// </summary>
        private List<BDProductKey> _AvailKeys;
        /// <summary>
        /// Set by ShowTranslationView; once true, Initialize returns before anything is loaded.
        /// </summary>
        private bool _TransCheck = false;
        /// <summary>
        /// Raised by CheckForUpdate(productID) and consumed and cleared by CheckForUpdate().
        /// </summary>
        private bool _NeedsUpdate = false;

        /// <summary>
        /// Assigned by the owner; UpdateConfig checks Config for null and validity, but the click
        /// and draw handlers dereference both without checks.
        /// </summary>
        public BDConfiguration Config { get; set; }
        public BDProtection Protection { get; set; }

        /// <summary>
        /// Hot and pressed row handles of the painted buttons, where int.MinValue means no row; the
        /// plain pair serves gridView1 and the pair ending in 2 serves gridView2.
        /// </summary>
        int pressedRowHandle = int.MinValue;
        int highlightedRowHandle = int.MinValue;
        int pressedRowHandle2 = int.MinValue;
        int highlightedRowHandle2 = int.MinValue;
        /// <summary>
        /// Cached by the Button property and shared by every painted button cell.
        /// </summary>
        EditorButton button;

        public ucProductKeyMgr()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Skipped in the designer and in translation-check mode, because UpdateConfig reads Config
        /// and Protection and fills the grids.
        /// </summary>
        public void Initialize()
        {
            if (this.DesignMode || _TransCheck) return;

            UpdateConfig();

        }

        /// <summary>
        /// With a null or invalid Config only the error label is shown and all three panels are
        /// hidden; otherwise the panels are shown and the keys are loaded.
        /// </summary>
        public void UpdateConfig()
        {
            if (Config == null || !Config.Valid)
            {
                labServerError.Visible = true;
                panelAddKey.Visible = false;
                panelDownload.Visible = false;
                panelKeys.Visible = false;
            }
            else
            {
                labServerError.Visible = false;

                panelAddKey.Visible = true;

                panelDownload.Visible = true;

                panelKeys.Visible = true;

                // The download panel is first made visible and then hidden again here when
                // Protection.BDValid() is false, so only a valid protection state lists
                // downloadable keys.
                if (Protection.BDValid())
                {
                    _AvailKeys = Protection.GetAvailableKeys(Config);
                    gridAvailKeys.DataSource = _AvailKeys;
                    panelDownload.Visible = true;
                }
                else
                {
                    panelDownload.Visible = false;
                }

                // Key names are refreshed before binding so that the Software column shows them;
                // RefreshDataSource makes the grid re-read the list even when this same list
                // object was already bound.
                Protection.UpdateKeyNames(Config);
                gridKeys.DataSource = Protection.ProductKeys;
                gridKeys.RefreshDataSource();
            }
        }



        /// <summary>
        /// Left empty; loading happens in Initialize, which the owner calls after assigning Config
        /// and Protection.
        /// </summary>
        private void ucProductKeyMgr_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Paints the two unbound button columns of gridView1: absolute index 4 is gridColumn8 and
        /// index 5 is gridColumn10, in the order they were added to the view. The row handle is
        /// mapped to a data source index and checked against ProductKeys.Count, so rows with no
        /// data index (-1) keep default drawing. e.Handled stops the grid from drawing its own
        /// content over the button.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            int i = gridView1.GetDataSourceRowIndex(e.RowHandle);

            // Column 4 shows "Release" for an Activated key and "Activate" for any other status.
            if (e.Column.AbsoluteIndex == 4 && i > -1 && i < Protection.ProductKeys.Count)
            {
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                if (Protection.ProductKeys[i].GetStatus() == BDProductInstallKeyStatus.Activated)
                {
                    DrawButton(e.Cache, e.Bounds, gridKeys.LookAndFeel.ActiveLookAndFeel.ActiveStyle, e.Appearance, GetObjectState(e.RowHandle), "Release");
                }
                else
                {
                    DrawButton(e.Cache, e.Bounds, gridKeys.LookAndFeel.ActiveLookAndFeel.ActiveStyle, e.Appearance, GetObjectState(e.RowHandle), "Activate");
                }
                e.Handled = true;
            }

            // Column 5 shows "Delete" only for an Inactive key; for other keys the cell is filled
            // with its background and left blank. Both columns take their state from the same row
            // handle, so hovering either button shows both buttons of that row as hot.
            if (e.Column.AbsoluteIndex == 5 && i > -1 && i < Protection.ProductKeys.Count)
            {
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                if (Protection.ProductKeys[i].GetStatus() == BDProductInstallKeyStatus.Inactive)
                {
                    DrawButton(e.Cache, e.Bounds, gridKeys.LookAndFeel.ActiveLookAndFeel.ActiveStyle, e.Appearance, GetObjectState(e.RowHandle), "Delete");
                }
                e.Handled = true;
            }


        }


        /// <summary>
        /// One EditorButton serves as the model for every painted button; only its frame is drawn
        /// through it, and the text comes from DrawButton's caption argument.
        /// </summary>
        protected EditorButton Button
        {
            get
            {
                if (button == null)
                    button = new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close);
                return button;
            }
        }

        /// <summary>
        /// Pressed takes precedence over hot when a row is both, for example when the button is
        /// held down while still under the pointer.
        /// </summary>
        protected ObjectState GetObjectState(int rowHandle)
        {
            if (rowHandle == pressedRowHandle) return ObjectState.Pressed;
            if (rowHandle == HighlightedRowHandle) return ObjectState.Hot;
            return ObjectState.Normal;
        }

        /// <summary>
        /// Draws the skin button frame for the given state with the active look-and-feel painter.
        /// It then draws the caption in a box 2 pixels shorter, for example 96x28 inside a 96x30
        /// cell, using the appearance font and the column's centre alignment.
        /// </summary>
        private void DrawButton(GraphicsCache cache, Rectangle bounds, ActiveLookAndFeelStyle lookAndFeel, AppearanceObject appearance, ObjectState state, String Caption)
        {
            var info = new EditorButtonObjectInfoArgs(cache, Button, appearance);
            info.Bounds = bounds;
            BaseLookAndFeelPainters painters = LookAndFeelPainterHelper.GetPainter(lookAndFeel);
            info.State = state;
            painters.Button.DrawObject(info);
            info.Bounds = new Rectangle(info.Bounds.Left, info.Bounds.Top, info.Bounds.Width, info.Bounds.Height - 2);
            StringFormat format = appearance.GetStringFormat(appearance.GetTextOptions());
            painters.Button.DrawCaption(info, Caption, appearance.Font, SystemBrushes.ControlText, info.Bounds, format);
        }





        /// <summary>
        /// No equality check, so assigning the same row repaints it again. Both button cells of the
        /// old row are invalidated before those of the new row, so the old row loses its pressed
        /// look.
        /// </summary>
        public int PressedRowHandle
        {
            get { return pressedRowHandle; }
            set
            {
                if (this.pressedRowHandle != int.MinValue)
                {
                    int prevPressedRowHandle = this.pressedRowHandle;
                    this.pressedRowHandle = int.MinValue;
                    gridView1.InvalidateRowCell(prevPressedRowHandle, gridView1.Columns[4]);
                    gridView1.InvalidateRowCell(prevPressedRowHandle, gridView1.Columns[5]);
                }
                pressedRowHandle = value;
                gridView1.InvalidateRowCell(pressedRowHandle, gridView1.Columns[4]);
                gridView1.InvalidateRowCell(pressedRowHandle, gridView1.Columns[5]);
            }
        }

        /// <summary>
        /// When the pointer enters a button from no button, any pressed row is cleared. A press
        /// made before the pointer left the buttons is therefore dropped once it comes back, and
        /// the next MouseUp then does nothing.
        /// </summary>
        public int HighlightedRowHandle
        {
            get { return highlightedRowHandle; }
            set
            {
                if (highlightedRowHandle == value) return;

                if (highlightedRowHandle != int.MinValue)
                {
                    int oldHighlightedRowHandle = this.highlightedRowHandle;
                    this.highlightedRowHandle = int.MinValue;
                    gridView1.InvalidateRowCell(oldHighlightedRowHandle, gridView1.Columns[4]);
                    gridView1.InvalidateRowCell(oldHighlightedRowHandle, gridView1.Columns[5]);
                    // The pointer may have gone straight to another row's button.
                    highlightedRowHandle = value;
                }
                else
                {
                    highlightedRowHandle = value;
                    this.PressedRowHandle = int.MinValue;
                }
                gridView1.InvalidateRowCell(highlightedRowHandle, gridView1.Columns[4]);
                gridView1.InvalidateRowCell(highlightedRowHandle, gridView1.Columns[5]);
            }
        }

        /// <summary>
        /// A press is recorded only while MouseMove has marked a row as hot, that is while the
        /// pointer is over a button cell.
        /// </summary>
        private void gridView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (HighlightedRowHandle != int.MinValue)
                PressedRowHandle = HighlightedRowHandle;
        }

        /// <summary>
        /// If the pointer is released inside the Activate/Release cell of the pressed row,
        /// OnButtonClick runs. Otherwise OnButtonClick3 runs, which acts only when that row's key
        /// is Inactive. The pressed state is cleared afterwards in both cases.
        /// </summary>
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (PressedRowHandle != int.MinValue)
            {
                if (IsMouseOverButton(PressedRowHandle, e.Location))
                    OnButtonClick(PressedRowHandle);
                else
                {
                    OnButtonClick3(PressedRowHandle);
                }


                PressedRowHandle = int.MinValue;
            }
        }


        /// <summary>
        /// Hit test against the whole gridColumn8 cell of the row, taken from the current view
        /// info; the painted button fills the full cell bounds, so the two areas match.
        /// </summary>
        private bool IsMouseOverButton(int rowHandle, Point point)
        {
            GridViewInfo view = gridView1.GetViewInfo() as GridViewInfo;
            GridCellInfo cellInfo = view.GetGridCellInfo(rowHandle, gridColumn8);

            return cellInfo.Bounds.Contains(point);
        }

        /// <summary>
        /// Same hit test as IsMouseOverButton, but for the gridColumn10 (Delete) cell.
        /// </summary>
        private bool IsMouseOverButton3(int rowHandle, Point point)
        {
            GridViewInfo view = gridView1.GetViewInfo() as GridViewInfo;
            GridCellInfo cellInfo = view.GetGridCellInfo(rowHandle, gridColumn10);

            return cellInfo.Bounds.Contains(point);
        }

        /// <summary>
        /// Counterpart of PressedRowHandle for gridView2, which has one button column, at absolute
        /// index 3.
        /// </summary>
        public int PressedRowHandle2
        {
            get { return pressedRowHandle2; }
            set
            {
                if (this.pressedRowHandle2 != int.MinValue)
                {
                    int prevPressedRowHandle = this.pressedRowHandle2;
                    this.pressedRowHandle2 = int.MinValue;
                    gridView2.InvalidateRowCell(prevPressedRowHandle, gridView2.Columns[3]);
                }
                pressedRowHandle2 = value;
                gridView2.InvalidateRowCell(pressedRowHandle2, gridView2.Columns[3]);
            }
        }

        /// <summary>
        /// Counterpart of HighlightedRowHandle for gridView2: entering a button from no button
        /// clears PressedRowHandle2 in the same way.
        /// </summary>
        public int HighlightedRowHandle2
        {
            get { return highlightedRowHandle2; }
            set
            {
                if (highlightedRowHandle2 == value) return;

                if (highlightedRowHandle2 != int.MinValue)
                {
                    int oldHighlightedRowHandle = this.highlightedRowHandle2;
                    this.highlightedRowHandle2 = int.MinValue;
                    gridView2.InvalidateRowCell(oldHighlightedRowHandle, gridView2.Columns[3]);
                    highlightedRowHandle2 = value;
                }
                else
                {
                    highlightedRowHandle2 = value;
                    this.PressedRowHandle2 = int.MinValue;
                }
                gridView2.InvalidateRowCell(highlightedRowHandle2, gridView2.Columns[3]);
            }
        }

        /// <summary>
        /// Hit test against the gridColumn5 cell of the row in gridView2.
        /// </summary>
        private bool IsMouseOverButton2(int rowHandle, Point point)
        {
            GridViewInfo view = gridView2.GetViewInfo() as GridViewInfo;
            GridCellInfo cellInfo = view.GetGridCellInfo(rowHandle, gridColumn5);

            return cellInfo.Bounds.Contains(point);
        }


        /// <summary>
        /// Hold the last hit info computed by the two MouseMove handlers; they are read only within
        /// those handlers.
        /// </summary>
        GridHitInfo info;
        GridHitInfo info2;

        /// <summary>
        /// InRowCell guarantees a non-null Column before its index is read. A row becomes hot when
        /// the pointer is inside either button column of that row; anywhere else the hot row is
        /// cleared.
        /// </summary>
        private void gridView1_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            info = view.CalcHitInfo(e.X, e.Y);

            if (info.InRowCell && (info.Column.AbsoluteIndex == 4 || info.Column.AbsoluteIndex == 5)
                && (IsMouseOverButton(info.RowHandle, new Point(e.X, e.Y)) || IsMouseOverButton3(info.RowHandle, new Point(e.X, e.Y))))
            {
                HighlightedRowHandle = info.RowHandle;
            }
            else
            {
                HighlightedRowHandle = int.MinValue;
            }
        }

        /// <summary>
        /// Same tracking for gridView2, limited to its single button column at index 3.
        /// </summary>
        private void gridView2_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            info2 = view.CalcHitInfo(e.X, e.Y);

            if (info2.InRowCell && info2.Column.AbsoluteIndex == 3 && IsMouseOverButton2(info2.RowHandle, new Point(e.X, e.Y)))
            {
                HighlightedRowHandle2 = info2.RowHandle;
            }
            else
            {
                HighlightedRowHandle2 = int.MinValue;
            }


        }

        /// <summary>
        /// Unlike gridView1, the release position is not checked: a recorded press runs
        /// OnButtonClick2 for the pressed row wherever the button is released.
        /// </summary>
        private void gridView2_MouseUp(object sender, MouseEventArgs e)
        {
            if (PressedRowHandle2 != int.MinValue)
            {
                OnButtonClick2(PressedRowHandle2);
                PressedRowHandle2 = int.MinValue;
            }
        }

        /// <summary>
        /// Records a press only while the pointer is over a gridView2 button.
        /// </summary>
        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            if (HighlightedRowHandle2 != int.MinValue)
                PressedRowHandle2 = HighlightedRowHandle2;
        }

        /// <summary>
        /// Every row gets an "Activate" button in column 3; unlike gridView1 there is no data index
        /// check and no status condition.
        /// </summary>
        private void gridView2_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.AbsoluteIndex == 3)
            {
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                DrawButton(e.Cache, e.Bounds, gridAvailKeys.LookAndFeel.ActiveLookAndFeel.ActiveStyle, e.Appearance, GetObjectState2(e.RowHandle), "Activate");

                e.Handled = true;
            }
        }

        /// <summary>
        /// Same precedence as GetObjectState, applied to the gridView2 handles.
        /// </summary>
        protected ObjectState GetObjectState2(int rowHandle)
        {
            if (rowHandle == pressedRowHandle2) return ObjectState.Pressed;
            if (rowHandle == HighlightedRowHandle2) return ObjectState.Hot;
            return ObjectState.Normal;
        }

        /// <summary>
        /// An Activated key is released. Any other key is activated only if Config.GetKey knows its
        /// ProductID; otherwise res is set to 1 and the internal-error message is shown. The grid
        /// is refreshed and the update check runs whatever the result. Then res selects a message,
        /// and 0 or any unlisted code shows none; for example Activate returning 7 reports that the
        /// key is active on another machine.
        /// </summary>
        protected virtual void OnButtonClick(int RowHandle)
        {
            int res = 0;
            if (RowHandle != int.MinValue)
            {
                if (Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].GetStatus() == BDProductInstallKeyStatus.Activated) //Release
                {
                    res = Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].Release(this.Protection);
                }
                else if (Config.GetKey(Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].ProductID) != null) //Activate
                {
                    res = Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].Activate(Protection);
                }
                else
                {
                    res = 1;
                }

                gridKeys.RefreshDataSource();
                CheckForUpdate(Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].ProductID);
                CheckForUpdate();


                switch (res)
                {
                    case 1:
                        MessageBoxEnh.Show("Internal error please contact support and reference to error log");
                        break;
                    case 2:
                        MessageBoxEnh.Show("Unknown product key type. This key is likely obsolete.");
                        break;
                    case 3:
                        MessageBoxEnh.Show("This key has already been activated on this machine");
                        break;
                    case 4:
                        MessageBoxEnh.Show("Invalid product key. Please check your key and re-enter");
                        break;
                    case 5:
                        MessageBoxEnh.Show("Server error the activation request is invalid");
                        break;
                    case 6:
                        MessageBoxEnh.Show("There is a significant difference between the server date and your machine date");
                        break;
                    case 7:
                        MessageBoxEnh.Show("This key is already activated on another machine.  To be able to activte it here you will need to 'Release' it on the other machine.");
                        break;
                    case 8:
                        MessageBoxEnh.Show("Server error");
                        break;
                    case 9:
                        MessageBoxEnh.Show("This key is a single use key and has been already used once");
                        break;
                    case 10:
                        MessageBoxEnh.Show("Communication error with server");
                        break;
                    case 11:
                        MessageBoxEnh.Show("Unknown error please check the application log for further information");
                        break;
                    case 12:
                        MessageBoxEnh.Show("The activation has failed");
                        break;
                    case 13:
                        MessageBoxEnh.Show("The entered product is not supported by the Blaster's desktop or is a beta only key for use with the beta version of the desktop");
                        break;
                    case 14:
                        MessageBoxEnh.Show("The entered key is only available to Galmevo registered users");
                        break;
                    case 15:
                        MessageBoxEnh.Show("You could not be authenticated via the Galmevo internal network to activate this software");
                        break;

                }
            }
        }


        /// <summary>
        /// Reached from MouseUp whenever the release is outside the Activate/Release cell; it acts
        /// only on Inactive keys, and only after the user confirms. On a successful delete the
        /// available list is rebuilt and rebound. gridKeys is refreshed in every case, even when
        /// nothing was deleted.
        /// </summary>
        protected virtual void OnButtonClick3(int RowHandle)
        {
            if (RowHandle != int.MinValue && Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].GetStatus() == BDProductInstallKeyStatus.Inactive)
            {
                if (MessageBoxEnh.Show("Are you sure you wish to delete?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;

                string id = Protection.ProductKeys[gridView1.GetDataSourceRowIndex(RowHandle)].ProductID;
                if (Protection.DeleteKey(id))
                {
                    _AvailKeys = Protection.GetAvailableKeys(Config);
                    gridAvailKeys.DataSource = _AvailKeys;
                    AppUtils.ShowStatusMessage("Product key " + id + " deleted");
                }
                else
                {
                    AppUtils.ShowStatusMessage("Problem deleting key " + id + " deleted");
                }

            }
            gridKeys.RefreshDataSource();
        }

        /// <summary>
        /// Downloads the available key under its own Name. On success the product ID is flagged
        /// (after a range check on the row index), the available list is rebuilt and rebound, and
        /// the config update is posted if needed. A false result shows a single generic failure
        /// message.
        /// </summary>
        protected virtual void OnButtonClick2(int RowHandle)
        {
            if (RowHandle != int.MinValue && _AvailKeys[gridView2.GetDataSourceRowIndex(RowHandle)].Download(this.Protection, _AvailKeys[gridView2.GetDataSourceRowIndex(RowHandle)].Name))
            {
                if (gridView2.GetDataSourceRowIndex(RowHandle) >= 0 && gridView2.GetDataSourceRowIndex(RowHandle) < _AvailKeys.Count)
                    CheckForUpdate(_AvailKeys[gridView2.GetDataSourceRowIndex(RowHandle)].ID);

                _AvailKeys = Protection.GetAvailableKeys(Config);
                gridAvailKeys.DataSource = _AvailKeys;
                gridKeys.RefreshDataSource();
                CheckForUpdate();
            }
            else
            {
                MessageBoxEnh.Show("Unable to download and activate key at this time");
            }
        }


        /// <summary>
        /// Tries to activate every Inactive key in list order; the result codes are ignored and no
        /// message is shown. Each activated product ID is flagged, and one combined config post
        /// follows. The finally block restores the cursor even if an activation throws.
        /// </summary>
        private void btnActivateAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                foreach (var pk in this.Protection.ProductKeys)
                {
                    if (pk.GetStatus() == BDProductInstallKeyStatus.Inactive)
                    {
                        pk.Activate(this.Protection);
                        CheckForUpdate(pk.ProductID);
                    }
                }
                gridKeys.RefreshDataSource();
                CheckForUpdate();

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// After confirmation, releases Activated keys in list order. The loop stops at the first
        /// Release returning 9 and shows one message, leaving the remaining keys activated; any
        /// other return code is ignored.
        /// </summary>
        private void btnReleaseAll_Click(object sender, EventArgs e)
        {
            if (MessageBoxEnh.Show("Are you sure you wish to release all activations?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            bool bMessageSent = false;
            foreach (var pk in this.Protection.ProductKeys)
            {
                if (pk.GetStatus() == BDProductInstallKeyStatus.Activated && pk.Release(this.Protection) == 9)
                {
                    bMessageSent = true;
                    break;
                }
            }
            if (bMessageSent)
                MessageBoxEnh.Show("Unable to contact server to release keys");

            gridKeys.RefreshDataSource();
        }

        /// <summary>
        /// AddKey gets the trimmed text and reports failure through res, which selects the message
        /// below. Codes 2 to 14 carry the same texts as in OnButtonClick, while 1 and 15 differ.
        /// </summary>
        private void btnAddKey_Click(object sender, EventArgs e)
        {
            int res = 0;
            if (!Protection.AddKey(editNewKey.Text.Trim(), this.Config, out res))
            {
                switch (res)
                {
                    case 1:
                        MessageBoxEnh.Show("You must enter a product key in the box provided");
                        break;
                    case 2:
                        MessageBoxEnh.Show("Unknown product key type. This key is likely obsolete.");
                        break;
                    case 3:
                        MessageBoxEnh.Show("This key has already been activated on this machine");
                        break;
                    case 4:
                        MessageBoxEnh.Show("Invalid product key. Please check your key and re-enter");
                        break;
                    case 5:
                        MessageBoxEnh.Show("Server error the activation request is invalid");
                        break;
                    case 6:
                        MessageBoxEnh.Show("There is a significant difference between the server date and your machine date");
                        break;
                    case 7:
                        MessageBoxEnh.Show("This key is already activated on another machine.  To be able to activte it here you will need to 'Release' it on the other machine.");
                        break;
                    case 8:
                        MessageBoxEnh.Show("Server error");
                        break;
                    case 9:
                        MessageBoxEnh.Show("This key is a single use key and has been already used once");
                        break;
                    case 10:
                        MessageBoxEnh.Show("Communication error with server");
                        break;
                    case 11:
                        MessageBoxEnh.Show("Unknown error please check the application log for further information");
                        break;
                    case 12:
                        MessageBoxEnh.Show("The activation has failed");
                        break;
                    case 13:
                        MessageBoxEnh.Show("The entered product is not supported by the Blaster's desktop or is a beta only key for use with the beta version of the desktop");
                        break;
                    case 14:
                        MessageBoxEnh.Show("The entered key is only available to Galmevo registered users");
                        break;
                        case 15:
                        MessageBoxEnh.Show("The entered key has expired");
                        break;

                }
            }
            else
            {
                // The product ID is taken as the text before the first '-', so "XYZ-1111-2222"
                // gives "XYZ"; text without a dash is used whole.
                string[] parts = editNewKey.Text.Trim().Split('-');
                CheckForUpdate(parts[0]);
                CheckForUpdate();
                editNewKey.Text = "";
                gridKeys.RefreshDataSource();
                // WMUSER_UPDATEAVAILABLESOFT is posted to the main form after every successful add,
                // whatever the product.
                PostMessage(AppUtils.MainForm.Handle, frmMainForm.WMUSER_UPDATEAVAILABLESOFT, 0, 0);
            }
        }

        /// <summary>
        /// After confirmation, downloads the available keys in order and stops silently at the
        /// first failure, keeping the keys already downloaded. _AvailKeys is replaced only after
        /// the loop, so the loop runs over the list as it was when it started.
        /// </summary>
        private void btnDownloadAll_Click(object sender, EventArgs e)
        {

            if (MessageBoxEnh.Show("Are you sure you wish to download and activate all available keys?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            foreach (var ak in _AvailKeys)
            {
                if (!ak.Download(this.Protection, ak.Name))
                    break;
                CheckForUpdate(ak.ID);
            }
            _AvailKeys = Protection.GetAvailableKeys(Config);
            gridAvailKeys.DataSource = _AvailKeys;
            gridKeys.RefreshDataSource();
            CheckForUpdate();
        }

        /// <summary>
        /// Exposes a single translation view for IucTranslationCheck.
        /// </summary>
        public int GetNumTranslationViews()
        {
            return 1;
        }

        /// <summary>
        /// The view index is ignored; the call only switches the control into translation-check
        /// mode so that Initialize loads nothing.
        /// </summary>
        public void ShowTranslationView(int view)

        {
            _TransCheck = true;
        }

        /// <summary>
        /// Copies the ProductKey of the focused row, not the value shown in the Key column; the
        /// interpolated string turns a null key into an empty string.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle != int.MinValue)
            {
                Clipboard.SetText($"{Protection.ProductKeys[gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle)].ProductKey}");
            }
        }

        /// <summary>
        /// Only these three product IDs raise the flag, compared exactly and case-sensitively, and
        /// this overload never clears it.
        /// </summary>
        private void CheckForUpdate(String productID)
        {
            if (productID == "BLTDSK" || productID == "BLTDSKB" || productID == "BLTDSKA")
            {
                _NeedsUpdate = true;
            }
        }

        /// <summary>
        /// Sends at most one post for a whole batch and then clears the flag: for example, Activate
        /// all over five keys, two of them with listed IDs, posts WMUSER_UPDATECONFIG once.
        /// </summary>
        private void CheckForUpdate()
        {
            if (_NeedsUpdate)
            {
                PostMessage(AppUtils.MainForm.Handle, frmMainForm.WMUSER_UPDATECONFIG, 0, 0);
            }

            _NeedsUpdate = false;
        }

        /// <summary>
        /// Empty handler wired by the designer.
        /// </summary>
        private void gridKeys_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler wired by the designer.
        /// </summary>
        private void gridKeys_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Supplies the tooltip for the Key column (absolute index 2): the product key and its
        /// status text, followed for any non-Inactive key by a licence date line built from its
        /// activation key and request. Other cells get no tooltip.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            ToolTipControlInfo info = null;

            GridView view = gridKeys.GetViewAt(e.ControlMousePosition) as GridView;

            if (view == null)
                return;

            GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);

            if (hi.InRowCell && hi.Column.AbsoluteIndex == 2)
            {
                // The identity object joins the hit-test name and the row handle, so each row of
                // the Key column counts as a separate tooltip target and the text is rebuilt when
                // the pointer moves to another row.
                object o = hi.HitTest.ToString() + hi.RowHandle.ToString();
                var key = Protection.ProductKeys[gridView1.GetDataSourceRowIndex(hi.RowHandle)];

                string text = string.Format("{0} {1}", key.ProductKey, key.StatusStr);
                if (key.Status != BDProductInstallKeyStatus.Inactive)
                {
                    text += "\r\n" + key.ActivationKey.LicenceDate(key.ActivationRequest);
                }

                info = new ToolTipControlInfo(o, text);
            }

            if (info != null)
            {
                e.Info = info;
            }
        }
    }
}
