using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.BlastersDesktop.Forms;
using Xunit;

namespace BlastersDesktop.Tests
{
    public class FormsTests
    {
        [Fact]
        public void BulletinEditorWritesTheEditsIntoTheBulletin()
        {
            using (var data = new TempAppData())
            {
                var regions = new BDRegionTree();
                regions.AddRegion(1, "WORLD", "World", 0);
                regions.AddRegion(2, "EUR", "Europe", 1);
                regions.AddRegion(3, "GB", "United Kingdom", 2);
                regions.PrepareLinks();
                var msg = new BDBulletinClass { Subject = "Old", Regions = new[] { "WORLD" }, FileID = "f1", FileType = ".txt" };
                string folder = data.Root + Path.DirectorySeparatorChar;
                File.WriteAllText(folder + "f1.txt", "Bulletin text");
                string attachment = "";

                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var frm = Application.OpenForms.OfType<frmBDNewMessage>().FirstOrDefault();
                    if (frm == null) return;
                    timer.Stop();
                    Func<string, Control> find = name => frm.Controls.Find(name, true)[0];
                    find("txtSubject").Text = "Blasting paused";
                    var list = (CheckedListBox)find("lbxRegions");
                    list.SetItemChecked(0, false);
                    list.SetItemChecked(2, true);
                    ((DateTimePicker)find("dateExpiry")).Value = new DateTime(2027, 1, 31);
                    ((ComboBox)find("cmbImportance")).SelectedIndex = 0;
                    ((ComboBox)find("cmbVisibility")).SelectedIndex = 1;
                    ((CheckBox)find("chkPublish")).Checked = true;
                    ((Button)find("btnOK")).PerformClick();
                };
                timer.Start();
                Assert.True(frmBDNewMessage.Execute(null, regions, folder, msg, false, ref attachment));

                Assert.Equal("Blasting paused", msg.Subject);
                Assert.Equal(new[] { "GB" }, msg.Regions);
                Assert.Equal(new DateTime(2027, 1, 31), msg.DateExpiry);
                Assert.Equal(0, msg.Importance);
                Assert.Equal(1, msg.IsInternal);
                Assert.True(msg.IsPublished);
                // No new document chosen: nothing to upload.
                Assert.Equal("", attachment);
            }
        }
    }
}
