/*
 * Runs the start of the tray application against the ServerTests.StandIn fixture. The constructor
 * points ServerAddress at the fixture and sets the user's email and region before each test. The
 * first test opens the main window, hides it to the tray, reopens it and closes the program,
 * watching ThreadExit to see when the application ends. The second test changes the server's
 * configuration and posts a bulletin, then expects one alert of each kind from the next alert
 * pass.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Calnoza.WinForms;
using Galmevo.BlastersDesktop;
using Galmevo.BlastersDesktop.Classes;
using Galmevo.Utils;
using Xunit;
using static BlastersDesktop.Tests.Ui;

namespace BlastersDesktop.Tests
{
    /// <summary>
    /// The start as Main runs it after the profile is valid: the tray application's first alert pass, then the main
    /// window, against the server stand-in.
    /// </summary>
    public class StartTests : IClassFixture<ServerTests.StandIn>
    {
        private readonly ServerTests.StandIn _StandIn;

        public StartTests(ServerTests.StandIn standIn)
        {
            _StandIn = standIn;
            AppUtils.MachineData.NavigatePath(WebServiceConnector.SETTINGS_NODE).SetValue("ServerAddress", standIn.Address);
            UserProfile.Email = "user@example.com";
            UserProfile.RegionCode = "vt00000000024193";
        }

        [Fact]
        public void MainWindowOpensConnectedAndHidesToTheTrayOrCloses()
        {
            using (var tray = new BDTrayApp())
            {
                bool ended = false;
                // ThreadExit marks the application's end; hiding to the tray must not raise it,
                // but closing must.
                tray.ThreadExit += (s, e) => ended = true;
                tray.Start();
                // Handles pending messages so that the main window opened by Start is created and
                // shown.
                Application.DoEvents();
                frmMainForm main = tray.MainWindow;
                Assert.Equal("Galmevo Blaster's Desktop", main.Text);
                Assert.StartsWith("Click here for \"", main.Controls.Find("labBulletinClick", true).Single().Text);
                Assert.Same(main, AppUtils.MainForm);

                // Hiding disposes the window and clears MainWindow, while the tray keeps running.
                ClickMenu(main, "Hide in task tray");
                Assert.True(main.IsDisposed);
                Assert.Null(tray.MainWindow);
                Assert.False(ended);

                // Reopening builds a new window rather than bringing back the disposed one.
                tray.OpenMainForm(1);
                Application.DoEvents();
                Assert.NotSame(main, tray.MainWindow);
                ClickMenu(tray.MainWindow, "Close Blaster's Desktop");
                Assert.True(ended);
            }
        }

        [Fact]
        public void AlertPassTurnsNewSoftwareAndBulletinsIntoAlerts()
        {
            using (var tray = new BDTrayApp())
            {
                // The first pass records how many alerts already exist.
                tray.CheckForAlerts();
                int before = tray.LastAlerts.Count;
                string config = System.IO.Path.Combine(_StandIn.Data, "config.xml");
                // A release date in the server's configuration is set to one minute from now, so
                // the next pass reports it as new software.
                System.IO.File.WriteAllText(config, System.IO.File.ReadAllText(config).Replace("2026-11-02T00:00:00", DateTime.Now.AddMinutes(1).ToString("s")));
                var bulletin = new BDBulletinClass { Subject = "Site visit", FileID = Guid.NewGuid().ToString(), FileType = ".txt", Regions = new[] { "WORLD" }, IsPublished = true, DateExpiry = DateTime.Now.AddDays(7) };
                // The bulletin is posted for this machine and the user's email, with a short text
                // as its document.
                BDServiceConnector.WebService.SetMessage(Environment.MachineName, UserProfile.Email, bulletin.ToMessageChunk(), Encoding.UTF8.GetBytes("Visit on Monday"));

                tray.CheckForAlerts();
                // Takes the alerts added by the second pass from the front of the list and sorts
                // them by type before comparing.
                Assert.Equal(new[] { BDAlertType.NewSoftware, BDAlertType.NewMessage }, tray.LastAlerts.Take(tray.LastAlerts.Count - before).Select(a => a.AlertType).OrderBy(t => t).ToArray());
                Assert.Contains("Blast Planner", tray.LastAlerts.First(a => a.AlertType == BDAlertType.NewSoftware).Title);
            }
        }
    }
}
