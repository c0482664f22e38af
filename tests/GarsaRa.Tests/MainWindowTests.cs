/*
 * Drives the main window and its two dialogs through Ui. The tests check that stored placement and
 * font are applied at start and written back at close, and that the settings dialog edits and
 * saves values and refuses bad size input. They also check that the about dialog shows its fields
 * and that the info line's close box hides it across restarts. Each test starts from Ui.Fresh, and
 * results are checked through Settings.Load, which reads what was saved rather than the shared
 * in-memory object.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppShell;
using StringTables;
using Xunit;

namespace GarsaRa.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindow_RestoresPlacementAndFont_AndStoresPlacementAtClose()
        {
            // Fresh returns the shared Program.Context() object, so these values reach the form
            // without being saved first.
            Settings settings = Ui.Fresh();
            settings.WindowPosition = new Rectangle(40, 30, 600, 450);
            settings.WindowTreeWidth = 180;
            settings.FontName = Ui.FontName;
            settings.FontPoints = 12;

            using (MainForm form = new MainForm())
            {
                form.Show();
                SplitContainer split = Ui.Find<SplitContainer>(form, StringTable.GetString39());
                // Applied by MainForm_Load, which Show triggers.
                Assert.Equal(new Rectangle(40, 30, 600, 450), form.Bounds);
                Assert.Equal(180, split.SplitterDistance);
                Assert.Equal(12, Ui.Find<TreeView>(form, StringTable.GetString40()).Font.SizeInPoints);
                Assert.Equal(Ui.FontName, Ui.Find<TextBox>(form, StringTable.GetString43()).Font.Name);

                form.Bounds = new Rectangle(70, 60, 700, 500);
                split.SplitterDistance = 250;
                // Close runs FormClosing, which stores the new bounds and splitter width and saves
                // them.
                form.Close();
            }

            Settings stored = Settings.Load();
            Assert.Equal(new Rectangle(70, 60, 700, 500), stored.WindowPosition);
            Assert.Equal(250, stored.WindowTreeWidth);
            Assert.False(stored.WindowMaximized);
        }

        [Fact]
        public void SettingsDialog_FromMenu_ShowsSettings_OkWritesThem_AndMainWindowTakesTheFont()
        {
            Settings settings = Ui.Fresh();
            settings.FontName = Ui.FontName;
            settings.FontPoints = 10;

            using (MainForm form = new MainForm())
            {
                form.Show();
                // The item name is the settings menu item's designer name; WhileModal returns only
                // once the dialog has closed.
                Ui.WhileModal<SettingsForm>(form, StringTable.GetString36(), dialog =>
                {
                    TextBox size = Ui.Find<TextBox>(dialog, StringTable.GetString9());
                    Assert.Equal("10", size.Text);
                    Assert.Equal(Ui.FontName, Ui.Find<Label>(dialog, StringTable.GetString16()).Text);
                    Assert.False(Ui.Find<CheckBox>(dialog, StringTable.GetString18()).Checked);
                    size.Text = "14";
                    Ui.Find<CheckBox>(dialog, StringTable.GetString20()).Checked = true;
                    // OK saves the edited size and the ticked box; the box found by GetString20 is
                    // the one stored as DisableFinsqlDetection.
                    Ui.Find<Button>(dialog, StringTable.GetString5()).PerformClick();
                });
                // MainForm applies the font again after the dialog returns.
                Assert.Equal(14, Ui.Find<TreeView>(form, StringTable.GetString40()).Font.SizeInPoints);
            }

            Settings stored = Settings.Load();
            Assert.Equal(14, stored.FontPoints);
            Assert.True(stored.DisableFinsqlDetection);
        }

        [Fact]
        public void SettingsDialog_SizeBoxTakesDigitsOnly_AndOkIgnoresASizeThatIsNoNumber()
        {
            Ui.Fresh().FontPoints = 11;

            using (SettingsForm dialog = new SettingsForm())
            {
                dialog.Show();
                TextBox size = Ui.Find<TextBox>(dialog, StringTable.GetString9());
                // Letters are refused, while digits and backspace pass.
                Assert.True(Ui.Refuses(size, 'a'));
                Assert.False(Ui.Refuses(size, '7'));
                Assert.False(Ui.Refuses(size, '\b'));
                size.Text = string.Empty;
                // With the size box empty, OK keeps the font size already in the settings, so the
                // saved file holds 11.
                Ui.Find<Button>(dialog, StringTable.GetString5()).PerformClick();
            }

            Assert.Equal(11, Settings.Load().FontPoints);
        }

        [Fact]
        public void SettingsFile_WithoutFontOrSize_LoadsTheDefaults()
        {
            Ui.Fresh();
            // A blank font name and zero points stand for missing values.
            new Settings { FontName = " ", FontPoints = 0 }.Save();

            Settings loaded = Settings.Load();
            // Load replaces them with the default font name and 9 points.
            Assert.Equal(StringTable.GetString1(), loaded.FontName);
            Assert.Equal(9, loaded.FontPoints);
        }

        [Fact]
        public void AboutDialog_FromMenu_ShowsVersionCompanyAndLogo_AndCloses()
        {
            Ui.Fresh();
            string version = FileVersionInfo.GetVersionInfo(typeof(MainForm).Assembly.Location).FileVersion;

            using (MainForm form = new MainForm())
            {
                form.Show();
                Ui.WhileModal<AboutForm>(form, StringTable.GetString37(), about =>
                {
                    Assert.Equal("(version " + version + ")", Ui.Find<Label>(about, StringTable.GetString142()).Text);
                    Assert.Equal("GDT IT Consult GmbH", Ui.Find<Label>(about, StringTable.GetString22()).Text);
                    // The logo is checked by its pixel size only.
                    Assert.Equal(new Size(311, 52), Ui.Find<PictureBox>(about, StringTable.GetString145()).Image.Size);
                    Ui.Find<Button>(about, StringTable.GetString141()).PerformClick();
                });
                // The close button ends the modal dialog, leaving no AboutForm open.
                Assert.Empty(Application.OpenForms.OfType<AboutForm>());
            }
        }

        [Fact]
        public void PlusInfo_CloseBox_HidesTheLineForGood()
        {
            Ui.Fresh();

            using (MainForm form = new MainForm())
            {
                form.Show();
                ExpanderPanel info = Ui.Find<ExpanderPanel>(form, StringTable.GetString38());
                Assert.True(info.Visible);
                // Another window uncovers part of the line, then the user clicks its close box.
                info.Update();
                info.Invalidate(new Rectangle(300, 8, 80, 15));
                info.Update();
                int height = TextRenderer.MeasureText(info.Text, info.Font).Height;
                // The click lands one pixel inside a square at the right edge, as wide as one text
                // line and half a line down, where the close box is expected.
                Ui.Click(info, new Point(info.ClientSize.Width - height + 1, height >> 1));
                Assert.False(info.Visible);
            }
            // HidePlusInfo saved the flag, so the next form's constructor hides the line.
            Assert.True(Settings.Load().HideBridavanPlusInfo);

            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.False(Ui.Find<ExpanderPanel>(form, StringTable.GetString38()).Visible);
            }
        }
    }
}
