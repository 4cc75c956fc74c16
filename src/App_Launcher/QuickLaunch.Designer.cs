using System;
using System.Windows.Forms;

namespace App_Launcher
{
    partial class QuickLaunch
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage launcher;
        private System.Windows.Forms.TabPage edit;
        private System.Windows.Forms.ListView ItemView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLoc;
        private System.Windows.Forms.TextBox txtName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickLaunch));
            tabControl1 = new TabControl();
            launcher = new TabPage();
            label1 = new Label();
            edit = new TabPage();
            checkBox1 = new CheckBox();
            button3 = new Button();
            button2 = new Button();
            panel1 = new Panel();
            button5 = new Button();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            txtArgs = new TextBox();
            button1 = new Button();
            txtLoc = new TextBox();
            txtName = new TextBox();
            ItemView = new ListView();
            tabControl1.SuspendLayout();
            launcher.SuspendLayout();
            edit.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Alignment = TabAlignment.Bottom;
            tabControl1.Controls.Add(launcher);
            tabControl1.Controls.Add(edit);
            tabControl1.Dock = DockStyle.Bottom;
            tabControl1.Location = new System.Drawing.Point(0, 200);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(403, 63);
            tabControl1.TabIndex = 0;
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            // 
            // launcher
            // 
            launcher.Controls.Add(label1);
            launcher.Location = new System.Drawing.Point(4, 4);
            launcher.Name = "launcher";
            launcher.Padding = new Padding(3);
            launcher.Size = new System.Drawing.Size(395, 37);
            launcher.TabIndex = 0;
            launcher.Text = "Launcher";
            launcher.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Fill;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(389, 31);
            label1.TabIndex = 0;
            label1.Text = "Click to launch is enabled\r\nClick any label to launch that game";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // edit
            // 
            edit.Controls.Add(checkBox1);
            edit.Controls.Add(button3);
            edit.Controls.Add(button2);
            edit.Controls.Add(panel1);
            edit.Location = new System.Drawing.Point(4, 4);
            edit.Name = "edit";
            edit.Padding = new Padding(3);
            edit.Size = new System.Drawing.Size(395, 89);
            edit.TabIndex = 1;
            edit.Text = "Editor";
            edit.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(302, 64);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(93, 17);
            checkBox1.TabIndex = 6;
            checkBox1.Text = "Keep Window";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            // 
            // button3
            // 
            button3.Location = new System.Drawing.Point(306, 33);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(81, 23);
            button3.TabIndex = 5;
            button3.Text = "Clear All";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button3_Click);
            // 
            // button2
            // 
            button2.Enabled = false;
            button2.Location = new System.Drawing.Point(306, 7);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(81, 23);
            button2.TabIndex = 4;
            button2.Text = "Remove";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(button5);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(txtArgs);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(txtLoc);
            panel1.Controls.Add(txtName);
            panel1.Location = new System.Drawing.Point(6, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(293, 80);
            panel1.TabIndex = 3;
            // 
            // button5
            // 
            button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            button5.Location = new System.Drawing.Point(263, 33);
            button5.Name = "button5";
            button5.Size = new System.Drawing.Size(21, 19);
            button5.TabIndex = 7;
            button5.Text = "..";
            button5.UseVisualStyleBackColor = true;
            button5.Click += new EventHandler(button5_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(133, 7);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(44, 15);
            label4.TabIndex = 6;
            label4.Text = "Name:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(3, 60);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(89, 15);
            label3.TabIndex = 5;
            label3.Text = "args (optional):";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(3, 33);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(57, 15);
            label2.TabIndex = 4;
            label2.Text = "Location:";
            // 
            // txtArgs
            // 
            txtArgs.Location = new System.Drawing.Point(95, 55);
            txtArgs.Name = "txtArgs";
            txtArgs.Size = new System.Drawing.Size(189, 20);
            txtArgs.TabIndex = 3;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(3, 3);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(124, 23);
            button1.TabIndex = 0;
            button1.Text = "Add Game";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // txtLoc
            // 
            txtLoc.Location = new System.Drawing.Point(63, 32);
            txtLoc.Name = "txtLoc";
            txtLoc.Size = new System.Drawing.Size(194, 20);
            txtLoc.TabIndex = 2;
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(183, 6);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(101, 20);
            txtName.TabIndex = 1;
            txtName.Text = "name";
            // 
            // ItemView
            // 
            ItemView.Dock = DockStyle.Fill;
            ItemView.HideSelection = false;
            ItemView.Location = new System.Drawing.Point(0, 0);
            ItemView.Name = "ItemView";
            ItemView.Size = new System.Drawing.Size(403, 200);
            ItemView.TabIndex = 0;
            ItemView.UseCompatibleStateImageBehavior = false;
            ItemView.View = View.Details;
            ItemView.SelectedIndexChanged += new EventHandler(ItemView_SelectedIndexChanged);
            // 
            // QuickLaunch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(403, 263);
            Controls.Add(ItemView);
            Controls.Add(tabControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            Name = "QuickLaunch";
            Text = "QuickLaunch";
            tabControl1.ResumeLayout(false);
            launcher.ResumeLayout(false);
            edit.ResumeLayout(false);
            edit.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Button button1;
        private Panel panel1;
        private Label label3;
        private Label label2;
        private Button button3;
        private Button button2;
        private Button button5;
        private Label label4;
        private TextBox txtArgs;
        private CheckBox checkBox1;
    }

}
