using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop;
using Galmevo.BlastersDesktop.Forms;
using Galmevo.Utils;
using Galmevo.Utils.Forms;
using Xunit;

namespace BlastersDesktop.Tests
{
    // Resources under hidden names, the forms' .resx files and the shell32 stand-in, through the program's code.
    public class ResourcesTests
    {
        [Fact]
        public void RegionListIsFilledWithCodesAndTheirNamesFromTheResources()
        {
            IList list = new ArrayList { "stale" };
            UserRegions.PopulateList(list);
            Assert.Equal(186, list.Count);
            var first = (ListItemHelper<string>)list[0];
            Assert.Equal("vt00000000024253", first.Payload);
            Assert.Equal("zv", first.Text);
            // Each region has a name of its own.
            Assert.Equal(list.Count, list.Cast<ListItemHelper<string>>().Select(i => i.Text).Distinct().Count());
        }

        [Fact]
        public void ProfileIsWrittenToTheCommonDataFolderAndReadBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "bd-profile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string saved = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            try
            {
                var data = new UserProfileData { FirstName = "Ann", LastName = "Lee", Email = "ann.lee@example.com", Organisation = "Quarry Ltd", RegionCode = "vt00000000024253" };
                Assert.True(data.Save());
                Assert.True(File.Exists(Path.Combine(folder, "vt00000000022717")));

                var read = new UserProfileData();
                MethodInfo load = typeof(UserProfileData).GetMethod("Load", BindingFlags.Instance | BindingFlags.NonPublic);
                load.Invoke(read, null);
                Assert.Equal(new[] { "Ann", "Lee", "ann.lee@example.com", "Quarry Ltd", "vt00000000024253" },
                             new[] { read.FirstName, read.LastName, read.Email, read.Organisation, read.RegionCode });

                // A damaged file reads as no profile.
                File.WriteAllText(Path.Combine(folder, "vt00000000022717"), "<profile><first");
                var damaged = new UserProfileData();
                load.Invoke(damaged, null);
                Assert.Equal("", damaged.FirstName);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", saved);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FormsWithResourceFilesAreBuiltFromThem()
        {
            using (new TempAppData())
            using (var main = new frmMainForm())
            using (var protection = new frmProtectionDlg())
            using (var connector = new ucBDServiceConnector())
            using (var profile = new frmUserProfileDlg())
            {
                profile.Show();
                Control ok = profile.Controls["btnOK"], first = profile.Controls["txtFirstName"];
                Assert.Equal("OK", ok.Text);
                Assert.True(ok.Bottom <= profile.ClientSize.Height && first.Top > profile.Controls["lblEnterProfile"].Bottom);
                Assert.NotNull(main.Icon);
                Control tabs = protection.Controls["nk"];
                Assert.Equal(DockStyle.Fill, tabs.Dock);
                Assert.Equal("Status", tabs.Controls["nr"].Text);
                Assert.Equal("Refresh", tabs.Controls["nr"].Controls["qo"].Text);
                Assert.Equal("Test connection", connector.Controls["btnTestConnection"].Text);
            }
        }
    }
}
