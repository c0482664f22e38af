/*
 * Checks the two start-up checks, each with its setting on and off. The update check runs against
 * a local VersionPage acting as web proxy. The registry scan looks for installed client folders.
 */
using System.Diagnostics;
using AppShell;
using Microsoft.Win32;
using StringTables;
using Xunit;

namespace GarsaRa.Tests
{
    public class StartChecksTests
    {
        [Fact]
        public void MainWindow_SaysAnotherVersionIsPublished_OnlyWhenCheckIsOn()
        {
            using (VersionPage page = new VersionPage("99.0.0.0"))
            {
                Ui.Fresh();
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Pump waits up to about five seconds; with CheckUpdates turned off by Fresh,
                    // no request should arrive in that time.
                    Ui.Pump(() => page.Requests > 0);
                    Assert.Equal(0, page.Requests);
                }

                Ui.Fresh().CheckUpdates = true;
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Waits until the continuation started in MainForm_Load has filled the update
                    // label.
                    Ui.Pump(() => Ui.Status(form, StringTable.GetString46()) != string.Empty);
                    Assert.Equal(StringTable.GetString28(), Ui.Status(form, StringTable.GetString46()));
                }
            }
        }

        [Fact]
        public void UpdateCheck_OwnVersionOrNoAnswer_IsNoUpdate()
        {
            string own = FileVersionInfo.GetVersionInfo(typeof(MainForm).Assembly.Location).FileVersion;
            using (new VersionPage(own))
                Assert.False(UpdateChecker.IsUpdateAvailable());
            using (new VersionPage(null))
                Assert.False(UpdateChecker.IsUpdateAvailable());
        }

        [Fact]
        public void FinsqlDetection_NamesTheNewestClientFolder_UnlessDisabled()
        {
            const string nav9 = @"C:\NAV\90\RoleTailored Client\";
            const string nav7 = @"C:\NAV\70\RoleTailored Client\";
            // Adds two value names in the local-machine key, one per client folder; the scanner
            // picks the newer one and drops the trailing backslash.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(StringTable.GetString152()))
            {
                key.SetValue(nav9, string.Empty);
                key.SetValue(nav7, string.Empty);
                try
                {
                    VersionScanner scanner = new VersionScanner();
                    Assert.Equal(9, scanner.MajorVersion);
                    Assert.Equal(@"C:\NAV\90\RoleTailored Client", scanner.ValueName);

                    Ui.Fresh();
                    using (MainForm form = new MainForm())
                    {
                        form.Show();
                        // MainForm_Load writes the found version and folder into the status label.
                        Assert.Equal(string.Format(StringTable.GetString30(), 9, scanner.ValueName), Ui.Status(form, StringTable.GetString45()));
                    }
                    Ui.Fresh().DisableFinsqlDetection = true;
                    using (MainForm form = new MainForm())
                    {
                        form.Show();
                        Assert.Equal(string.Empty, Ui.Status(form, StringTable.GetString45()));
                    }
                }
                finally
                {
                    // Removed in finally so that later tests and the check below see no clients.
                    key.DeleteValue(nav9);
                    key.DeleteValue(nav7);
                }
            }

            VersionScanner none = new VersionScanner();
            // With no values, the scanner reports version 0 and an empty name, which MainForm_Load
            // skips.
            Assert.Equal(0, none.MajorVersion);
            Assert.Equal(string.Empty, none.ValueName);
        }
    }
}
