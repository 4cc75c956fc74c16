/*
 * Drives the App_Launcher form and its built executable end to end, checking what the user sees
 * and what is kept in the saved user settings. Each test first writes the "apps2" list and the
 * "keep" flag through Saved. It then opens a fresh form, works its controls by name through Ui,
 * and compares the rows and the saved list afterwards. Entries are caret-separated strings: a
 * name, a location and optional arguments stored with a leading space, so "B^b^ -x" shows as the
 * row "B". The last test runs the executable as its own process with its own XDG_DATA_HOME and
 * edits that process's user.config directly.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using LauncherForm = App_Launcher.QuickLaunch;

namespace Launchers.Tests
{
    public class AppLauncherTests
    {
        static AppLauncherTests()
        {
            // Mono keeps user.config under XDG_DATA_HOME: this run gets a folder of its own, so the
            // user's saved games are neither read nor changed.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Ui.TempDir());
        }

        /// <summary>
        /// The settings class is reached by reflection from the form's assembly, using its full
        /// type name and its static Default property.
        /// </summary>
        static ApplicationSettingsBase Settings => (ApplicationSettingsBase)typeof(LauncherForm).Assembly
            .GetType("App_Launcher.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// The saved "apps2" list is copied into an array so assertions can compare it with plain
        /// string arrays.
        /// </summary>
        static string[] Apps => ((StringCollection)Settings["apps2"]).Cast<string>().ToArray();

        /// <summary>
        /// Replaces the saved list and the keep flag and saves them, so a form opened afterwards
        /// starts from exactly these entries. Called with no apps, it saves an empty list.
        /// </summary>
        static void Saved(bool keep, params string[] apps)
        {
            var list = new StringCollection();
            list.AddRange(apps);
            Settings["apps2"] = list;
            Settings["keep"] = keep;
            Settings.Save();
        }

        /// <summary>
        /// Shows the form and pumps pending messages, so its start-up work has run before the test
        /// reads any rows.
        /// </summary>
        static LauncherForm Open()
        {
            var form = new LauncherForm();
            Ui.Show(form);
            return form;
        }

        static ListView List(Form form) => Ui.Find<ListView>(form, "ItemView");

        /// <summary>
        /// Row captions have trailing spaces trimmed, so padding in a row's text does not affect
        /// the comparisons.
        /// </summary>
        static string[] Rows(Form form) => List(form).Items.Cast<ListViewItem>().Select(row => row.Text.TrimEnd()).ToArray();

        /// <summary>
        /// Switches to the second tab and pumps messages, so the change is handled before the next
        /// step touches its controls.
        /// </summary>
        static void Editor(Form form)
        {
            Ui.Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
            Application.DoEvents();
        }

        /// <summary>
        /// The selection is cleared first so that exactly one row is selected, and the selection
        /// handling sees only the requested entry.
        /// </summary>
        static void Select(Form form, int row)
        {
            List(form).SelectedItems.Clear();
            List(form).Items[row].Selected = true;
        }

        /// <summary>
        /// Fills in the name, location and arguments and clicks button1, the same path a user takes
        /// to add an entry.
        /// </summary>
        static void Add(Form form, string name, string location, string args)
        {
            Ui.Find<TextBox>(form, "txtName").Text = name;
            Ui.Find<TextBox>(form, "txtLoc").Text = location;
            Ui.Find<TextBox>(form, "txtArgs").Text = args;
            Ui.Find<Button>(form, "button1").PerformClick();
        }

        [Fact]
        public void StartListsSavedGamesInColouredRowsAndSeedsAnEmptyListWithTheLauncher()
        {
            // Three rows are expected, coloured green, pink and blue in that order. The middle
            // entry has three parts but shows only its name.
            Saved(true, "A^a", "B^b^ -x", "C^c");
            using (var form = Open())
            {
                Assert.Equal(new[] { "A", "B", "C" }, Rows(form));
                Assert.Equal(new[] { Color.LightGreen, Color.LightPink, Color.LightBlue },
                    List(form).Items.Cast<ListViewItem>().Select(row => row.BackColor));
            }

            // An empty saved list is expected to be replaced by one two-part entry named
            // QuickLaunch that points at the running executable.
            Saved(true);
            using (var form = Open())
            {
                Assert.Equal(new[] { "QuickLaunch" }, Rows(form));
                Assert.Equal(new[] { "QuickLaunch^" + Application.ExecutablePath }, Apps);
            }
        }

        [Fact]
        public void AddGameSavesANewNameOnlyAndRefusesCarets()
        {
            Saved(true, "Old^old");
            using (var form = Open())
            {
                Editor(form);
                Add(form, "Game", "/games/game", "-x");
                // The arguments "-x" are stored as a third part with a leading space, giving
                // "Game^/games/game^ -x".
                Assert.Equal(new[] { "Old^old", "Game^/games/game^ -x" }, Apps);
                Assert.Equal(new[] { "Old", "Game" }, Rows(form));

                // "GAME" differs from the existing "Game" only in case. It is called outside
                // Answer, so the test expects no box to open and nothing to change.
                Add(form, "GAME", "/games/other", "");
                // A caret in the location would clash with the separator. This add is expected to
                // show a box captioned "Error" and to leave both the list and the rows as they
                // were.
                Assert.Equal("Error", Ui.Answer("OK", () => Add(form, "New", "/games/a^b", "")));
                Assert.Equal(new[] { "Old^old", "Game^/games/game^ -x" }, Apps);
                Assert.Equal(new[] { "Old", "Game" }, Rows(form));
            }
        }

        [Fact]
        public void BrowseFillsLocationFromTheFileDialog()
        {
            var file = Path.Combine(Ui.TempDir(), "game.exe");
            File.WriteAllText(file, "");
            Saved(true, "A^a");
            using (var form = Open())
            {
                Editor(form);
                // Clicks button5. The fill callback then types the file path into the topmost
                // ComboBox of the modal dialog before Open is pressed, and that path must then
                // appear in txtLoc.
                Ui.Answer("Open", Ui.Find<Button>(form, "button5").PerformClick,
                    dialog => dialog.Controls.Cast<Control>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file);
                Assert.Equal(file, Ui.Find<TextBox>(form, "txtLoc").Text);
            }
        }

        [Fact]
        public void SelectingARowStartsThatEntryAndAFailedStartShowsTheErrorBox()
        {
            var dir = Ui.TempDir();
            string game = Path.Combine(dir, "game"), game2 = Path.Combine(dir, "game2");
            // Each working entry runs touch on its own path, so the file that gets created shows
            // which entry started. Row 2 points at a program that does not exist.
            Saved(true, "Game 2^" + Ui.Touch + "^ " + game2, "Game^" + Ui.Touch + "^ " + game, "Broken^/no/such/program");
            using (var form = Open())
            {
                // The row "Game 2" also starts with the later name "Game"; only "Game 2" is started.
                Select(form, 0);
                Ui.WaitFor(() => File.Exists(game2));
                Assert.False(File.Exists(game));

                // The failed start is expected to open a box with an empty caption, which is
                // answered with OK, and the form must stay visible afterwards.
                Assert.Equal("", Ui.Answer("OK", () => Select(form, 2)));
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void RemoveDeletesTheSelectedRowAndIsEnabledOnlyWhileARowIsSelected()
        {
            // "B2" comes before "B", whose name is a prefix of it, so the removal must delete row
            // 1 exactly and keep "B".
            Saved(true, "A^a", "B2^b2", "B^b");
            using (var form = Open())
            {
                Editor(form);
                var remove = Ui.Find<Button>(form, "button2");
                Assert.False(remove.Enabled);
                Select(form, 1);
                Assert.True(remove.Enabled);
                List(form).SelectedItems.Clear();
                Assert.False(remove.Enabled);

                Select(form, 1);
                remove.PerformClick();
                Assert.Equal(new[] { "A^a", "B^b" }, Apps);
                Assert.Equal(new[] { "A", "B" }, Rows(form));
                // After the removal no row is selected, so the button is expected to be disabled
                // again.
                Assert.False(remove.Enabled);
            }
        }

        [Fact]
        public void ClearAllEmptiesTheListOnlyAfterOk()
        {
            Saved(true, "A^a", "B^b");
            using (var form = Open())
            {
                Editor(form);
                var clear = Ui.Find<Button>(form, "button3");
                // Cancel on the "Warning" box must leave both the rows and the two saved entries
                // unchanged.
                Assert.Equal("Warning", Ui.Answer("Cancel", clear.PerformClick));
                Assert.Equal(new[] { "A", "B" }, Rows(form));
                Assert.Equal(2, Apps.Length);

                Ui.Answer("OK", clear.PerformClick);
                Assert.Empty(Rows(form));
                Assert.Empty(Apps);
            }
        }

        [Fact]
        public void KeepWindowIsSavedAndShownCheckedOnTheNextStart()
        {
            Saved(false, "A^a");
            using (var form = Open())
            {
                Editor(form);
                // Ticking the box is expected to save the flag at once, because the form is
                // disposed straight after without any other action.
                Ui.Find<CheckBox>(form, "checkBox1").Checked = true;
            }

            // Reload reads the stored settings again instead of the in-memory values, which shows
            // that the flag was persisted.
            Settings.Reload();
            Assert.True((bool)Settings["keep"]);
            using (var form = Open())
            {
                Assert.True(Ui.Find<CheckBox>(form, "checkBox1").Checked);
            }
        }

        [Fact]
        public void TheEditorTabMakesTheTabStrip115HighAndTheLauncherTab63()
        {
            Saved(true, "A^a");
            using (var form = Open())
            {
                var tabs = Ui.Find<TabControl>(form, "tabControl1");
                tabs.SelectedIndex = 1;
                Assert.Equal(115, tabs.Height);
                tabs.SelectedIndex = 0;
                Assert.Equal(63, tabs.Height);
            }
        }

        // The built program beside the tests (xunit runs a shadow copy of the assembly, without its .config).
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Launcher.exe");

        /// <summary>
        /// UseShellExecute must be false for EnvironmentVariables to reach the child process, which
        /// gets its own XDG_DATA_HOME.
        /// </summary>
        static Process Run(string xdg, string args)
        {
            var start = new ProcessStartInfo(Exe, args) { UseShellExecute = false };
            start.EnvironmentVariables["XDG_DATA_HOME"] = xdg;
            return Process.Start(start);
        }

        [Fact]
        public void LaunchSwitchStartsTheMatchingEntryAndExitsWithoutTheWindow()
        {
            var xdg = Ui.TempDir();
            // The seed entry as it appears in user.config, serialized as an XML string element.
            var seed = "<string>QuickLaunch^" + Exe + "</string>";
            string config = null;

            // A first plain start seeds the list with the two-part entry of the launcher itself.
            using (var first = Run(xdg, ""))
            {
                // Polls until a user.config appears anywhere under the folder and contains the
                // seed, because the test does not fix the subfolder path.
                Ui.WaitFor(() => (config = Directory.GetFiles(xdg, "user.config", SearchOption.AllDirectories).FirstOrDefault()) != null
                    && File.ReadAllText(config).Contains(seed));
                // The first instance stays open with its window, so it is killed once the seed is
                // written. The config is edited only after it has exited.
                first.Kill();
                first.WaitForExit();
            }

            // "Game2" is a two-part entry, a script with no args; "Game2" also starts with the later name "Game".
            string script = Path.Combine(xdg, "game2"), marker = script + ".ran", wrong = Path.Combine(xdg, "game");
            // The script touches a file named after itself plus ".ran", for example .../game2.ran,
            // to mark that it ran.
            File.WriteAllText(script, "#!/bin/sh\ntouch \"$0.ran\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            // Both new entries are inserted right after the seed: "Game2" with two parts, then
            // "Game", which would touch the wrong file.
            File.WriteAllText(config, File.ReadAllText(config).Replace(seed, seed + "<string>Game2^" + script + "</string><string>Game^" + Ui.Touch + "^ " + wrong + "</string>"));

            // A name that matches no entry is expected to exit with code 0 and run nothing.
            using (var none = Run(xdg, "--launch=Nothing"))
            {
                Assert.True(none.WaitForExit(30000));
                Assert.Equal(0, none.ExitCode);
            }
            Assert.False(File.Exists(marker));

            using (var launch = Run(xdg, "--launch=Game2"))
            {
                Assert.True(launch.WaitForExit(30000));
                // A match is expected to exit with code 1 without a window. The script then
                // creates its marker, while the "Game" entry stays unrun.
                Assert.Equal(1, launch.ExitCode);
            }
            Ui.WaitFor(() => File.Exists(marker));
            Assert.False(File.Exists(wrong));
        }
    }
}
