/*
 * Checks FrmMain's group and item buttons, along with the Settings class that reads and writes
 * Settings.xml in the working directory. The constructor moves into a fresh temporary folder and
 * Dispose restores the previous one, so each test sees only the Settings.xml it writes itself.
 * SaveGroups builds a three-group file whose items switch to groups 0, 2, -1 and 9. The tests
 * click the buttons in ctlLayout and read each button's Tag to tell which groups or items are
 * shown.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuickLaunch;
using Xunit;

namespace Launchers.Tests
{
    /// <summary>Each test runs FrmMain in a working directory of its own, where Settings.xml is read.</summary>
    public class QuickLaunchTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can return the process to the directory it had before the test.
        /// </summary>
        readonly string previous = Directory.GetCurrentDirectory();
        readonly string dir = Ui.TempDir();

        public QuickLaunchTests()
        {
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
        }

        static Item NewItem(string tooltip, string application, string arguments, int group)
        {
            return new Item { Tooltip = tooltip, Application = application, Arguments = arguments, Group = group };
        }

        /// <summary>Group 1 holds items that switch to group 0 (after a start), 2, -1 and 9; group 2 one item.</summary>
        void SaveGroups(string marker = null)
        {
            // Groups are added in order, so their indexes are 0 for Overview, 1 for Tools and 2
            // for Games, and the items' Group numbers refer to those indexes.
            var settings = new Settings();
            settings.Groups.Add(new Group { Tooltip = "Overview" });
            settings.Groups.Add(new Group { Tooltip = "Tools", Items =
            {
                NewItem("back", Ui.Touch, marker, 0), NewItem("to games", null, null, 2),
                NewItem("stay", null, null, -1), NewItem("out of range", null, null, 9),
            } });
            settings.Groups.Add(new Group { Tooltip = "Games", Items = { NewItem("game", null, null, -1) } });
            Settings.Save(settings);
        }

        static FrmMain Open()
        {
            var form = new FrmMain();
            Ui.Show(form);
            return form;
        }

        static Button[] Buttons(Form form) => Ui.Find<FlowLayoutPanel>(form, "ctlLayout").Controls.Cast<Button>().ToArray();

        /// <summary>
        /// A group button's Tag holds its Group and an item button's Tag holds its Item. The
        /// tooltips are joined with commas, for example "Overview,Tools,Games".
        /// </summary>
        static string Tooltips(Form form) => string.Join(",", Buttons(form).Select(b => b.Tag is Group ? ((Group)b.Tag).Tooltip : ((Item)b.Tag).Tooltip));

        static string Status(Form form) => Ui.Find<StatusStrip>(form, "ctlStatus").Items["lblStatus"].Text;

        /// <summary>
        /// Calls the protected OnMouseEnter or OnMouseLeave by reflection, in place of real mouse
        /// movement.
        /// </summary>
        static void Raise(Control control, string handler)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void StartShowsOneButtonPerGroupOfTheShippedSettingsWithItsIconAndNothingWithoutSettings()
        {
            using (var form = Open())
            {
                // With no Settings.xml in the fresh folder, no buttons are expected.
                Assert.Empty(Buttons(form));
            }

            // The Settings.xml that ships beside the code, with an icon file added to its first group.
            var shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "src", "QuickLaunch", "Settings.xml");
            // The Icon element is inserted before the "Programs" tooltip, so only that group's
            // button should get an image.
            File.WriteAllText("Settings.xml", File.ReadAllText(shipped).Replace("<Tooltip>Programs</Tooltip>", "<Icon>icon.png</Icon><Tooltip>Programs</Tooltip>"));
            using (var icon = new Bitmap(16, 16)) icon.Save("icon.png", ImageFormat.Png);
            using (var form = Open())
            {
                var buttons = Buttons(form);
                Assert.Equal("Programs,Favourites", Tooltips(form));
                // Every group button is expected to be 75 by 75.
                Assert.All(buttons, b => Assert.Equal(new Size(75, 75), b.Size));
                Assert.NotNull(buttons[0].Image);
                Assert.Null(buttons[1].Image);
            }
        }

        [Fact]
        public void ClickingAGroupShowsItsItems()
        {
            SaveGroups();
            using (var form = Open())
            {
                // Button 2 is the Games group, and its single item then replaces the group
                // buttons.
                Buttons(form)[2].PerformClick();
                Assert.Equal("game", Tooltips(form));
            }
        }

        [Fact]
        public void ClickingAnItemStartsItsApplicationThenSwitchesToItsGroup()
        {
            var marker = Path.Combine(dir, "launched");
            SaveGroups(marker);
            using (var form = Open())
            {
                const string tools = "back,to games,stay,out of range";
                Buttons(form)[1].PerformClick();
                // Within Tools, clicking "stay" (group -1) and then "out of range" (group 9)
                // leaves the items on screen. Clicking "back" (group 0) starts touch with the
                // marker path and brings the group buttons back.
                Buttons(form)[2].PerformClick();
                Assert.Equal(tools, Tooltips(form));
                Buttons(form)[3].PerformClick();
                Assert.Equal(tools, Tooltips(form));

                Buttons(form)[0].PerformClick();
                Ui.WaitFor(() => File.Exists(marker));
                Assert.Equal("Overview,Tools,Games", Tooltips(form));

                // Opens Tools again, then its second item "to games" switches to the Games items.
                Buttons(form)[1].PerformClick();
                Buttons(form)[1].PerformClick();
                Assert.Equal("game", Tooltips(form));
            }
        }

        [Fact]
        public void HoveringAButtonShowsItsTooltipInTheStatusBarUntilTheMouseLeaves()
        {
            SaveGroups();
            using (var form = Open())
            {
                Raise(Buttons(form)[1], "OnMouseEnter");
                // The status label is expected to show the hovered button's tooltip and to be
                // emptied when the mouse leaves.
                Assert.Equal("Tools", Status(form));
                Raise(Buttons(form)[1], "OnMouseLeave");
                Assert.Equal("", Status(form));
            }
        }

        [Fact]
        public void ClosingMinimizesTheWindowAndClosingItMinimizedClosesIt()
        {
            using (var form = Open())
            {
                // The first Close is expected to leave the form undisposed and minimize it.
                // WaitFor pumps messages because the window state may change only once queued
                // messages have run.
                form.Close();
                Assert.False(form.IsDisposed);
                Ui.WaitFor(() => { Application.DoEvents(); return form.WindowState == FormWindowState.Minimized; });

                // Closing the form while it is minimized is expected to dispose it.
                form.Close();
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void SaveWritesWhatLoadReadsBackNullIsNotSavedAndABrokenFileLoadsAsNull()
        {
            SaveGroups("marker");
            var loaded = Settings.Load();
            // The item counts 0, 4 and 1 match the groups that SaveGroups wrote, and the first
            // Tools item comes back field for field.
            Assert.Equal(new[] { 0, 4, 1 }, loaded.Groups.Select(g => g.Items.Count));
            var back = loaded.Groups[1].Items[0];
            Assert.Equal(new object[] { "back", Ui.Touch, "marker", 0 }, new object[] { back.Tooltip, back.Application, back.Arguments, back.Group });

            File.Delete("Settings.xml");
            // Saving null is expected to write no file.
            Settings.Save(null);
            Assert.False(File.Exists("Settings.xml"));

            // Truncated XML is expected to load as null rather than throw.
            File.WriteAllText("Settings.xml", "<Settings><Groups>");
            Assert.Null(Settings.Load());
        }
    }
}
