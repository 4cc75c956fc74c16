/*
 * Keeps a list of launchable programs in the user-scoped apps2 setting, each entry a
 * caret-separated string "name^location" or "name^location^ args". The form builds its list view
 * from those entries, and selecting a row on the Launcher tab starts that program. The Editor tab
 * adds, removes or clears entries and toggles the keep setting. Every edit assigns the setting,
 * saves, reloads, then clears and rebuilds the list view from the stored entries. Program.Main
 * checks for a "--launch=" argument before the form is ever created.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App_Launcher
{
    public partial class QuickLaunch : Form
    {
        public QuickLaunch()
        {
            // InitializeComponent must run first because loadassets uses ItemView and checkBox1,
            // which it creates.
            InitializeComponent();
            loadassets();


            StringCollection apps = Properties.Settings.Default.apps2;

            if (apps == null)
            {
                apps = new StringCollection();
            }
            // On an empty list, an entry for this executable is seeded so the list has at least
            // one row; loadassets already drew the empty list, so the rows are rebuilt after
            // saving.
            if (apps.Count == 0)
            {
                // Splits into name "QuickLaunch", the executable path as location, and no args.
                apps.Add("QuickLaunch^" + Application.ExecutablePath);
                Properties.Settings.Default.apps2 = apps;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
                ItemView.Items.Clear();
                AddItemsToListView(ItemView);
            }
        }

        private void loadassets()
        {

            ItemView.Columns.Add("Games", -2, HorizontalAlignment.Left);
            AddItemsToListView(ItemView);
            // The column is created with width -2 (size to header), then widened to the list's
            // full client width.
            ItemView.Columns[0].Width = ItemView.ClientSize.Width;
            // When keep is true, this raises CheckedChanged, which saves the same value back.
            checkBox1.Checked = Properties.Settings.Default.keep;
        }





        /// <summary>
        /// Appends rows without clearing, so every caller clears ItemView.Items first.
        /// </summary>
        private void AddItemsToListView(ListView listView)
        {
            Color[] colors = { Color.LightBlue, Color.LightGreen, Color.LightPink };
            StringCollection apps = Properties.Settings.Default.apps2;
            int id = 0;

            if(apps == null)
            {
                apps = new StringCollection();
            }

            foreach (var text in apps)
            {
                id++;
                // Names are padded with trailing spaces for display. Lookups elsewhere compare the
                // row text and the stored name without trailing spaces, so the padding does not
                // stop a match.
                ListViewItem entry = new ListViewItem(this.SplitAtCaret(text).Item1 + "                                                                                                                                                       ");
                // id is incremented before use, so the first row gets colors[1] (LightGreen), then
                // LightPink, LightBlue, repeating every three rows.
                entry.BackColor = colors[id % colors.Length];
                listView.Items.Add(entry);
            }
        }
        /// <summary>
        /// This also fires when the selection is cleared. In that case Remove is disabled again.
        /// </summary>
        private void ItemView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ItemView.SelectedItems.Count > 0)
            {
                button2.Enabled = true;
                // Launching happens only on the Launcher tab; on the Editor tab a selection only
                // enables Remove.
                if (tabControl1.SelectedIndex == 0)
                {
                    StringCollection apps = Properties.Settings.Default.apps2;
                    if (apps == null)
                    {
                        apps = new StringCollection();
                    }
                    // The ("0","0","0") tuple marks no match; if several entries share a name, the
                    // loop keeps the last one.
                    var appt = Tuple.Create("0", "0", "0");
                    string selectedText = ItemView.SelectedItems[0].Text;



                    foreach (string app in apps)
                    {
                        var items = this.SplitAtCaret(app);
                        // The row "Game 2   …" matches only the entry named "Game 2", not "Game".
                        if (selectedText.TrimEnd() == items.Item1.TrimEnd())
                        {
                            appt = items;
                        }
                    }
                    if (appt.Equals(Tuple.Create("0", "0", "0")))
                    {

                        return;
                    }
                    string applocation = appt.Item2;
                    string appargs = appt.Item3;

                    try
                    {
                        // With keep false, the process ends right after a successful start; if
                        // starting throws, the error is shown and the form stays open.
                        Process.Start(applocation, appargs);
                        if (!Properties.Settings.Default.keep)
                        {
                            Environment.Exit(1);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show($"Error launching application: {ex.Message}");

                    }
                }
            }
            else
            {
                button2.Enabled = false;

            }
        }
        /// <summary>
        /// Names are compared case-insensitively on the part before any caret, so adding "game"
        /// when "Game" exists returns without saving, and callers still refresh the list.
        /// </summary>
        private void AddApp(string name, string location, string args)
        {
            StringCollection apps = Properties.Settings.Default.apps2;

            if (apps == null)
            {
                apps = new StringCollection();
            }
            foreach (var app in apps)
            {
                if (SplitAtCaret(app).Item1.ToLower() == SplitAtCaret(name).Item1.ToLower())
                {
                    return;
                }
            }
            // Args, when given, are stored after "^ ", so Item3 of a split entry begins with a space.
            apps.Add(name + "^" + location + ((args != null && args != "") ? "^ " + args : ""));
            // Assigning back is needed when apps was a fresh collection; Save persists it and
            // Reload re-reads the stored values.
            Properties.Settings.Default.apps2 = apps;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }
        /// <summary>
        /// "A^B" gives ("A","B",""), "A^B^ -x" gives ("A","B"," -x"), and text with no caret or
        /// more than two carets keeps only the first part as the name.
        /// </summary>
        private Tuple<string, string, string> SplitAtCaret(string text)
        {
            string[] parts = text.Split('^');
            if (parts.Length == 2)
            {
                return Tuple.Create(parts[0], parts[1], string.Empty);
            }
            else if (parts.Length == 3)
            {
                return Tuple.Create(parts[0], parts[1], parts[2]);
            }

            return Tuple.Create(parts[0], string.Empty, string.Empty);
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // The caret is the field separator, so a caret inside any field would shift the parts
            // when the entry is split.
            if (txtName.Text.Contains('^') || txtLoc.Text.Contains('^') || txtArgs.Text.Contains('^'))
            {
                MessageBox.Show("Unfortunatly the name, location, or args of your app cannot contain any carots (^)\nsorry ;(", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AddApp(txtName.Text, txtLoc.Text, txtArgs.Text);
            ItemView.Items.Clear();
            AddItemsToListView(ItemView);
            // The rebuilt list has no selection, so Remove is disabled to match.
            button2.Enabled = false;
        }



        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tab control is docked to the bottom, so growing it to 115 for the Editor panel
            // shrinks the filled list view above it.
            if (tabControl1.SelectedIndex == 1)
            {
                tabControl1.Height = 115;
            }
            else if (tabControl1.SelectedIndex == 0)
            {
                tabControl1.Height = 63;
            }
        }





        private void button2_Click(object sender, EventArgs e)
        {
            if (ItemView.SelectedItems.Count > 0)
            {
                StringCollection apps = Properties.Settings.Default.apps2;

                if (apps == null)
                {
                    apps = new StringCollection();
                }
                string appt = "";

                foreach (string app in apps)
                {
                    // The last entry whose name matches the row text, ignoring trailing spaces, is
                    // chosen.
                    if (ItemView.SelectedItems[0].Text.TrimEnd() == this.SplitAtCaret(app).Item1.TrimEnd())
                    {
                        appt = app;
                    }
                }
                if (appt != "")
                {
                    // StringCollection.Remove removes the first occurrence of that exact string.
                    apps.Remove(appt);
                }
                Properties.Settings.Default.apps2 = apps;
                Properties.Settings.Default.Save();
                Properties.Settings.Default.Reload();
                ItemView.Items.Clear();
                AddItemsToListView(ItemView);
                button2.Enabled = false;
            }

        }




        private void button5_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            if (f.ShowDialog() != DialogResult.OK) return;
            // Only the location is filled in; the name and args fields are left as they were.
            txtLoc.Text = f.FileName;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            DialogResult resultOK = MessageBox.Show("This will PERMANENTLY delete all of your saved game information. This doesn't delete the actual games if you're stupid and need clarification.\npress OK to confirm", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            // Only the reset depends on OK; on Cancel the unchanged list is still saved, reloaded
            // and redrawn.
            if (resultOK == DialogResult.OK) Properties.Settings.Default.apps2 = new StringCollection();
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
            ItemView.Items.Clear();
            AddItemsToListView(ItemView);
            button2.Enabled = false;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once, so the next launch from the list reads the new keep value.
            Properties.Settings.Default.keep = checkBox1.Checked;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }

    }
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Arguments not starting with "--launch=" are skipped, and if none matches, the form
            // opens as usual.
            if (args.Length > 0)
            {
                foreach (var arg in args)
                {
                    // "--launch=" picks the entry with exactly that name. The form is
                    // never shown on this path: the process exits after the start attempt, whether
                    // it succeeds or fails.
                    if (arg.StartsWith("--launch="))
                    {
                        string launchName = arg.Substring("--launch=".Length);
                        StringCollection apps = Properties.Settings.Default.apps2;
                        if (apps == null)
                        {
                            apps = new StringCollection();
                        }
                        var appt = Tuple.Create("0", "0", "0");

                        foreach (string app in apps)
                        {
                            string[] items = app.Split('^');
                            // The match is exact and case-sensitive on the first caret part,
                            // unlike the trimmed comparison used by the form.
                            if (launchName == items[0])
                            {
                                // An entry with more than two carets still uses only the third
                                // part as args.
                                appt = Tuple.Create(items[0], items[1], items.Length > 2 ? items[2] : string.Empty);
                            }
                        }
                        if (appt.Equals(Tuple.Create("0", "0", "0")))
                        {

                            // With no matching entry Main returns here, so the form is not shown
                            // and the process ends.
                            return;
                        }
                        string applocation = appt.Item2;
                        string appargs = appt.Item3;

                        try
                        {
                            Process.Start(applocation, appargs);
                            Environment.Exit(1);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show($"Error launching application: {ex.Message}");
                            Environment.Exit(1);
                        }


                    }
                }
            }



            // These must run before the first window is created, and Run blocks until the form
            // closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new QuickLaunch());
        }
    }

}
