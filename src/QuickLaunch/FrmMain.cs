/*
 * Main window that turns the loaded settings into pages of buttons in a flow panel. On load it
 * shows one button per group, and clicking a group replaces those with buttons for that group's
 * items. Clicking an item may start a process and jump to another page. Each button keeps its
 * Group or Item in Tag, which the click and hover handlers read, and every page change first
 * disposes the previous buttons and their images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QuickLaunch
{
    public class FrmMain : Form
    {
        /// <summary>
        /// Starts as an empty instance so the field has a value before Load replaces it with the
        /// file's contents.
        /// </summary>
        Settings _settings = new Settings();

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            _settings = Settings.Load();

            ShowGroups();
        }

        /// <summary>
        /// A close on a normal or maximized window is cancelled and turned into a minimize; a close
        /// while already minimized goes through, which is how the form actually closes.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(WindowState==FormWindowState.Minimized)
            {
                return;
            }

            e.Cancel = true;

            WindowState = FormWindowState.Minimized;
        }

        private void OnShowGroup(object sender, EventArgs e)
        {
            var button = sender as Button;

            ShowGroup(button.Tag as Group);
        }

        /// <summary>
        /// Starting a process and jumping to a page are independent, so an item may do either,
        /// both, or nothing visible.
        /// </summary>
        private void OnLaunch(object sender, EventArgs e)
        {
            var button = sender as Button;

            var item = button.Tag as Item;

            if(!string.IsNullOrEmpty(item.Application))
            {
                if(string.IsNullOrEmpty(item.Arguments))
                {
                    System.Diagnostics.Process.Start(item.Application);
                }
                else
                {
                    System.Diagnostics.Process.Start(item.Application, item.Arguments);
                }
            }

            if(item.Group>=0)
            {
                ShowGroup(item.Group);
            }
        }

        private void OnButtonMouseLeave(object sender, EventArgs e)
        {
            lblStatus.Text = "";
        }

        /// <summary>
        /// Tag is the Group or Item that GetButton was given, so hovering shows that object's
        /// Tooltip.
        /// </summary>
        private void OnButtonMouseEnter(object sender, EventArgs e)
        {
            var button = sender as Button;

            if(button.Tag is Group)
            {
                lblStatus.Text = (button.Tag as Group).Tooltip;
            }

            if (button.Tag is Item)
            {
                lblStatus.Text = (button.Tag as Item).Tooltip;
            }
        }

        private void ShowGroups()
        {
            DisposeButtons();

            ctlLayout.Controls.Clear();

            foreach(var group in _settings.Groups)
            {
                var button = GetButton(group.Icon, group);

                button.Click += OnShowGroup;

                ctlLayout.Controls.Add(button);
            }
        }

        /// <summary>
        /// Item Group values are read as indexes here: 0 returns to the page of all groups, 1 to
        /// Count-1 opens that group, and -1 or any out-of-range value is ignored, so Groups[0]
        /// itself can't be opened this way.
        /// </summary>
        private void ShowGroup(int index)
        {
            if(index<0 || index>=_settings.Groups.Count)
            {
                return;
            }

            if(index==0)
            {
                ShowGroups();

                return;
            }

            ShowGroup(_settings.Groups[index]);
        }

        private void ShowGroup(Group group)
        {
            DisposeButtons();

            ctlLayout.Controls.Clear();

            foreach (var item in group.Items)
            {
                var button = GetButton(item.Icon, item);

                button.Click += OnLaunch;

                ctlLayout.Controls.Add(button);
            }
        }

        /// <summary>
        /// Releases the shown buttons and the images loaded for them before the layout is cleared.
        /// </summary>
        private void DisposeButtons()
        {
            // The ToList snapshot is needed because disposing a control removes it from
            // ctlLayout.Controls, which would change the collection while it is being enumerated.
            foreach(Control control in ctlLayout.Controls.Cast<Control>().ToList())
            {
                control.Dispose();

                (control as Button)?.Image?.Dispose();
            }
        }

        private Image LoadImage(string file)
        {
            if(string.IsNullOrEmpty(file))
            {
                return null;
            }

            // Icon paths resolve against the current working directory, as the settings file does,
            // so they depend on the folder the process was started from.
            var path = Path.Combine(Directory.GetCurrentDirectory(), file);

            if(!File.Exists(path))
            {
                return null;
            }

            // Image.FromFile keeps the file open until the image is disposed, which DisposeButtons
            // does when the page changes.
            return Image.FromFile(path);
        }

        /// <summary>
        /// Builds a fixed 75x75 button with no text, showing the icon only if it loaded.
        /// </summary>
        private Button GetButton(string icon, object tag)
        {
            var button = new Button();

            button.Size = new Size(75, 75);

            button.Tag = tag;

            var image = LoadImage(icon);

            if(image!=null)
            {
                button.Image = image;
            }

            button.MouseEnter += OnButtonMouseEnter;

            button.MouseLeave += OnButtonMouseLeave;

            return button;
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.ctlLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.ctlStatus = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ctlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlLayout
            // 
            this.ctlLayout.AutoScroll = true;
            this.ctlLayout.BackColor = System.Drawing.SystemColors.Control;
            this.ctlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlLayout.Location = new System.Drawing.Point(0, 0);
            this.ctlLayout.Name = "ctlLayout";
            this.ctlLayout.Size = new System.Drawing.Size(284, 262);
            this.ctlLayout.TabIndex = 0;
            // 
            // ctlStatus
            // 
            this.ctlStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.ctlStatus.Location = new System.Drawing.Point(0, 240);
            this.ctlStatus.Name = "ctlStatus";
            this.ctlStatus.Size = new System.Drawing.Size(284, 22);
            this.ctlStatus.TabIndex = 1;
            this.ctlStatus.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 17);
            this.lblStatus.Text = "Status";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.ctlStatus);
            this.Controls.Add(this.ctlLayout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Launch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ctlStatus.ResumeLayout(false);
            this.ctlStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.FlowLayoutPanel ctlLayout;
        private System.Windows.Forms.StatusStrip ctlStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;

        #endregion
    }
}
