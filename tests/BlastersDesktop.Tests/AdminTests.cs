using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calnoza.WinForms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Galmevo.BlastersDesktop;
using Galmevo.BlastersDesktop.BMSDesktop;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;
using Galmevo.Utils.Forms;
using Xunit;
using static BlastersDesktop.Tests.Ui;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// Bulletin administration (frmBMMessageAdmin, opened directly: its menu is offered to administrators only), the
    /// profile edit and the server connection settings page, against the server stand-in.
    /// </summary>
    public class AdminTests : IClassFixture<ServerTests.StandIn>
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly ServerTests.StandIn _StandIn;
        // Answers to what the admin dialog opens: the file for its file dialog, the bulletin editor's edits.
        private string _File;
        private Action<Form> _Editor;
        private string _Viewed;

        public AdminTests(ServerTests.StandIn standIn)
        {
            _StandIn = standIn;
            AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE).SetValue("ServerAddress", standIn.Address);
            UserProfile.Email = "admin@example.com";
            UserProfile.FirstName = "Ann";
            UserProfile.LastName = "Admin";
            UserProfile.Organisation = "Quarry Ltd";
            UserProfile.RegionCode = "vt00000000024193";
        }

        private static object Field(object o, Type type, string name)
        {
            return type.GetField(name, Private).GetValue(o);
        }

        private static MessageChunk OnServer(Func<MessageChunk, bool> which)
        {
            BDServiceConnector.WebService.GetMessageList(Environment.MachineName, UserProfile.Email, new DateTime(1900, 1, 1), out MessageChunk[] msgs);
            return msgs.Single(which);
        }

        private static MessageChunk OnServer(int key)
        {
            return OnServer(m => m.pkey == key);
        }

        // The grid row of a bulletin, -1 when it is not listed.
        private static int Row(frmBMMessageAdmin admin, int key)
        {
            var grid = Find<GridControl>(admin, "gridControl1");
            int column = grid.Columns.Cast<DataGridViewColumn>().First(c => ((GridColumn)c.Tag).FieldName == "PrimaryKey").Index;
            return grid.Rows.Cast<DataGridViewRow>().Where(r => (int)r.Cells[column].Value == key).Select(r => r.Index).DefaultIfEmpty(-1).First();
        }

        private static void Click(frmBMMessageAdmin admin, string button, int key = -1)
        {
            if (key >= 0)
                ((GridView)Find<GridControl>(admin, "gridControl1").MainView).FocusedRowHandle = Row(admin, key);
            Find<Button>(admin, button).PerformClick();
        }

        // The text colour the grid gives a bulletin's cells.
        private static Color Colour(frmBMMessageAdmin admin, int key)
        {
            var args = new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject { ForeColor = Color.Black }, Row(admin, key), null);
            typeof(frmBMMessageAdmin).GetMethod("gridView1_CustomDrawCell", Private).Invoke(admin, new object[] { null, args });
            return args.Appearance.ForeColor;
        }

        /// <summary>
        /// Opens the admin dialog and runs the steps on it, one a timer tick, then closes it. Meanwhile the boxes and
        /// dialogs a step opens are answered: Yes to a confirmation, OK to a notice, _File to the file dialog, _Editor
        /// then OK to the bulletin editor; the viewer's text goes to _Viewed. Two timers, as Mono ticks no timer again
        /// while its tick waits in a modal dialog.
        /// </summary>
        private void Admin(params Action<frmBMMessageAdmin>[] steps)
        {
            int next = 0;
            bool busy = false;
            Exception error = null;
            using (var timer = new Timer { Interval = 100 })
            using (var other = new Timer { Interval = 100 })
            {
                EventHandler tick = (s, e) =>
                {
                    Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                    var admin = open.OfType<frmBMMessageAdmin>().SingleOrDefault();
                    if (admin == null)
                        return;
                    Form top = open.Last();
                    if (error != null)
                    {
                        top.Close();  // after a failed step the open dialogs close one a tick, the admin dialog last
                        return;
                    }
                    try
                    {
                        if (top.GetType().Name == "MessageBoxForm")
                            ((Button[])Field(top, top.GetType(), "buttons")).First(b => b?.Text == "Yes" || b?.Text == "OK").PerformClick();
                        else if (top.GetType().Name == "DialogForm")
                        {
                            var dialog = Field(admin, admin.GetType(), "openFileDialog1");
                            ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = _File;
                            // Posted, so that a box the file dialog opens in turn is answered by a later tick.
                            var openSave = (Button)Field(dialog, typeof(FileDialog), "openSaveButton");
                            top.BeginInvoke((Action)openSave.PerformClick);
                        }
                        else if (top is frmBDNewMessage)
                        {
                            _Editor(top);
                            Find<Button>(top, "btnOK").PerformClick();
                        }
                        else if (top is frmBrowserDlg)
                        {
                            _Viewed = Find<Control>(top, "txtDocument").Text;
                            top.Close();
                        }
                        // (the dialog's Load ends with binding the grid)
                        else if (top == admin && !busy && Find<GridControl>(admin, "gridControl1").DataSource != null)
                        {
                            busy = true;
                            if (next < steps.Length)
                                steps[next++](admin);
                            else
                                Click(admin, "btnClose");
                            busy = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                };
                timer.Tick += tick;
                other.Tick += tick;
                timer.Start();
                other.Start();
                bool closed = frmBMMessageAdmin.Execute(null);
                if (error != null)
                    throw new Exception("Step " + next + " failed", error);
                Assert.True(closed);
            }
        }

        // New (the file, then the editor) creates the bulletin on the server with its document; Edit sends the edits
        // and a new document. Edit of a bulletin the server no longer has shows the failure and caches no document.
        [Fact]
        public void NewBulletinWithItsDocumentIsCreatedThenEdited()
        {
            string first = Path.Combine(_StandIn.Data, "visit.txt"), second = Path.Combine(_StandIn.Data, "moved.txt");
            File.WriteAllText(first, "Site visit on Monday");
            File.WriteAllText(second, "Site visit moved to Tuesday");
            var cache = new BDBulletinCache(true);
            var gone = new BDBulletinClass { PrimaryKey = 999, Subject = "Gone", FileID = Guid.NewGuid().ToString(), FileType = ".txt", Regions = new[] { "WORLD" }, DateExpiry = DateTime.Now.AddDays(7) };
            cache.AddMessage(gone);
            cache.WriteCache();
            int key = -1;
            Admin(a =>
            {
                _File = first;
                _Editor = f =>
                {
                    Assert.True(Find<Control>(f, "btnView").Enabled);  // the chosen file can be viewed
                    Find<Control>(f, "txtSubject").Text = "Site visit";
                };
                Click(a, "btnNew");
            }, a =>
            {
                key = OnServer(m => m.subject == "Site visit").pkey;
                Assert.NotEqual(-1, Row(a, key));
                _Editor = f => { Find<Control>(f, "txtSubject").Text = "Site visit moved"; Find<Control>(f, "txtAttachment").Text = second; };
                Click(a, "btnEdit", key);
            }, a =>
            {
                _Editor = f => throw new InvalidOperationException("the editor opened");
                Click(a, "btnEdit", gone.PrimaryKey);
            });
            Assert.False(File.Exists(cache.DataFolder + gone.BulletinFile()));
            MessageChunk m = OnServer(key);
            Assert.Equal(new object[] { "Site visit moved", "Ann Admin", ".txt", "WORLD" }, new object[] { m.subject, m.originator, m.fileType, m.regions.Single() });
            BDServiceConnector.WebService.GetMessage(Environment.MachineName, UserProfile.Email, key, out m, out byte[] content);
            Assert.Equal("Site visit moved to Tuesday", System.Text.Encoding.UTF8.GetString(content));
        }

        // Publish, Delete (red, listed only with "Show deleted"), Undelete and Expire (grey, listed only with "Show
        // expired") reach the server and the list.
        [Fact]
        public void BulletinIsPublishedDeletedUndeletedAndExpired()
        {
            Admin(a => Click(a, "btnPublish", 3),
                a =>
                {
                    Assert.True(OnServer(3).publish);
                    Click(a, "btnDelete", 1);
                },
                a =>
                {
                    Assert.True(OnServer(1).deleted);
                    Assert.Equal(-1, Row(a, 1));
                    Find<CheckBox>(a, "chkShowDeleted").Checked = true;
                    Assert.Equal(Color.Red, Colour(a, 1));
                    Assert.Equal(Color.Black, Colour(a, 3));
                    Click(a, "btnUnDelete", 1);
                },
                a =>
                {
                    Assert.False(OnServer(1).deleted);
                    Click(a, "btnExpire", 1);
                },
                a =>
                {
                    Assert.True(OnServer(1).dateExpiry < DateTime.UtcNow.Date);
                    Assert.Equal(-1, Row(a, 1));
                    Find<CheckBox>(a, "chkShowExpired").Checked = true;
                    Assert.Equal(Color.DarkGray, Colour(a, 1));
                    Find<CheckBox>(a, "chkShowDeleted").Checked = false;
                    Find<CheckBox>(a, "chkShowExpired").Checked = false;
                });
        }

        // Refresh lists the bulletins added on the server since the last sync.
        [Fact]
        public void RefreshListsBulletinsAddedElsewhere()
        {
            Admin(a =>
            {
                var m = new BDBulletinClass { Subject = "From another desk", FileID = Guid.NewGuid().ToString(), FileType = ".txt", Regions = new[] { "WORLD" } };
                int key = BDServiceConnector.WebService.SetMessage(Environment.MachineName, UserProfile.Email, m.ToMessageChunk(), new byte[1]);
                Assert.Equal(-1, Row(a, key));
                Click(a, "btnRefresh");
                Assert.NotEqual(-1, Row(a, key));
            });
        }

        // Show... fetches the bulletin's document from the server into the viewer.
        [Fact]
        public void BulletinContentIsShown()
        {
            Admin(a => Click(a, "btnShowContent", 3));
            Assert.Equal(File.ReadAllText(Path.Combine(_StandIn.Data, "documents", "3.dat")), _Viewed);
        }

        // Edit > Profile: the edited profile goes to the server; a new region renews the bulletins for it.
        [Fact]
        public void ProfileEditReachesTheServerAndRenewsTheBulletins()
        {
            using (var tray = new BDTrayApp())
            using (var timer = new Timer { Interval = 100 })
            {
                tray.Start();
                Application.DoEvents();
                Assert.DoesNotContain(new BDBulletinCache(false).Messages, b => b.PrimaryKey == 2);
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<frmUserProfileDlg>().FirstOrDefault();
                    if (dlg == null) return;
                    timer.Stop();
                    Find<Control>(dlg, "txtOrganisation").Text = "Blast Co";
                    var combo = Find<DevExpress.XtraEditors.ComboBoxEdit>(dlg, "comboLocation");
                    combo.SelectedIndex = ListItemHelper<string>.FindInList(combo.Properties.Items, "vt00000000024253");
                    Find<Button>(dlg, "btnOK").PerformClick();
                };
                timer.Start();
                ClickMenu(tray.MainWindow, "Profile..");
                tray.MainWindow.Close();
            }
            string profile = File.ReadAllText(Path.Combine(_StandIn.Data, "profiles", "admin@example.com.xml"));
            Assert.Contains("<organisation>Blast Co</organisation>", profile);
            Assert.Contains("<regionCode>vt00000000024253</regionCode>", profile);
            Assert.Contains(new BDBulletinCache(false).Messages, b => b.PrimaryKey == 2);
        }

        // Program settings, server connection page: OK stores the "Use the Internet" choice.
        [Fact]
        public void ConnectionPageStoresTheUseInternetChoice()
        {
            var page = (ucBDServiceConnector)BDServiceConnector.Instance.CreateSettingsPage(BDServiceConnector.OPTION_PAGE_WSC);
            Find<CheckBox>(page, "checkUseInternet").Checked = false;
            bool restart = false;
            Assert.True(page.AcceptChanges(ref restart));
            AppUtils.Initialize("Galmevo", "BlastersDesktop");
            try
            {
                Assert.False(InternetConnection.Instance.UseInternet);
            }
            finally
            {
                InternetConnection.Instance.UseInternet = true;
                WebServiceConnector.SaveSettings();
            }
        }
    }
}
