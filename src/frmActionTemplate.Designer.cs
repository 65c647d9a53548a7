namespace SSMSFather
{
    partial class frmActionTemplate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActionTemplate));
            panel1 = new System.Windows.Forms.Panel();
            panel3 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            panel4 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panel5 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            panel6 = new System.Windows.Forms.Panel();
            panelProgress = new System.Windows.Forms.Panel();
            linkLabelCancel = new System.Windows.Forms.LinkLabel();
            progressBar = new System.Windows.Forms.ProgressBar();
            panel7 = new System.Windows.Forms.Panel();
            labelConnUserName = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            labelConnServer = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            panelMain = new System.Windows.Forms.Panel();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            generateSqlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            generateAndRunToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            buttonCancel = new System.Windows.Forms.Button();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panel5.SuspendLayout();
            panelProgress.SuspendLayout();
            panel7.SuspendLayout();
            panelMain.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(panel5);
            panel1.Controls.Add(panelProgress);
            panel1.Controls.Add(panel7);
            panel1.Location = new System.Drawing.Point(0, 1);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(208, 532);
            panel1.TabIndex = 1;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.Silver;
            panel3.Controls.Add(label1);
            panel3.Controls.Add(panel4);
            panel3.Location = new System.Drawing.Point(-6, 218);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(242, 23);
            panel3.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(10, 4);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(90, 16);
            label1.TabIndex = 2;
            label1.Text = "Connection";
            // 
            // panel4
            // 
            panel4.Location = new System.Drawing.Point(0, 194);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(200, 23);
            panel4.TabIndex = 1;
            // 
            // pictureBox1
            // 
            pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(16, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(173, 219);
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.Color.Silver;
            panel5.Controls.Add(label2);
            panel5.Controls.Add(panel6);
            panel5.Location = new System.Drawing.Point(-5, 364);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(229, 23);
            panel5.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(9, 3);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(72, 16);
            label2.TabIndex = 3;
            label2.Text = "Progress";
            // 
            // panel6
            // 
            panel6.Location = new System.Drawing.Point(0, 194);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(200, 23);
            panel6.TabIndex = 1;
            // 
            // panelProgress
            // 
            panelProgress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            panelProgress.BackColor = System.Drawing.Color.White;
            panelProgress.Controls.Add(linkLabelCancel);
            panelProgress.Controls.Add(progressBar);
            panelProgress.Location = new System.Drawing.Point(-6, 379);
            panelProgress.Name = "panelProgress";
            panelProgress.Size = new System.Drawing.Size(213, 152);
            panelProgress.TabIndex = 5;
            // 
            // linkLabelCancel
            // 
            linkLabelCancel.AutoSize = true;
            linkLabelCancel.Location = new System.Drawing.Point(19, 83);
            linkLabelCancel.Name = "linkLabelCancel";
            linkLabelCancel.Size = new System.Drawing.Size(40, 13);
            linkLabelCancel.TabIndex = 2;
            linkLabelCancel.TabStop = true;
            linkLabelCancel.Text = "C&ancel";
            linkLabelCancel.LinkClicked += linkLabelCancel_LinkClicked;
            // 
            // progressBar
            // 
            progressBar.ForeColor = System.Drawing.Color.DarkBlue;
            progressBar.Location = new System.Drawing.Point(16, 40);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(181, 10);
            progressBar.Step = 1;
            progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            progressBar.TabIndex = 0;
            progressBar.Value = 50;
            // 
            // panel7
            // 
            panel7.BackColor = System.Drawing.Color.White;
            panel7.Controls.Add(labelConnUserName);
            panel7.Controls.Add(label4);
            panel7.Controls.Add(labelConnServer);
            panel7.Controls.Add(label3);
            panel7.Location = new System.Drawing.Point(-17, 240);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(256, 141);
            panel7.TabIndex = 4;
            // 
            // labelConnUserName
            // 
            labelConnUserName.AutoSize = true;
            labelConnUserName.Location = new System.Drawing.Point(24, 87);
            labelConnUserName.Name = "labelConnUserName";
            labelConnUserName.Size = new System.Drawing.Size(64, 13);
            labelConnUserName.TabIndex = 3;
            labelConnUserName.Text = "Connection:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(24, 65);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(64, 13);
            label4.TabIndex = 2;
            label4.Text = "Connection:";
            // 
            // labelConnServer
            // 
            labelConnServer.AutoSize = true;
            labelConnServer.Location = new System.Drawing.Point(24, 32);
            labelConnServer.Name = "labelConnServer";
            labelConnServer.Size = new System.Drawing.Size(41, 13);
            labelConnServer.TabIndex = 1;
            labelConnServer.Text = "Server:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(24, 10);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 13);
            label3.TabIndex = 0;
            label3.Text = "Server:";
            // 
            // panelMain
            // 
            panelMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelMain.Controls.Add(toolStrip1);
            panelMain.Location = new System.Drawing.Point(207, 1);
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(499, 532);
            panelMain.TabIndex = 2;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripDropDownButton1, toolStripButton1 });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            toolStrip1.Size = new System.Drawing.Size(497, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { generateSqlToolStripMenuItem, generateAndRunToolStripMenuItem, copyToClipboardToolStripMenuItem });
            toolStripDropDownButton1.Image = (System.Drawing.Image)resources.GetObject("toolStripDropDownButton1.Image");
            toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            toolStripDropDownButton1.Size = new System.Drawing.Size(63, 22);
            toolStripDropDownButton1.Text = "Script";
            // 
            // generateSqlToolStripMenuItem
            // 
            generateSqlToolStripMenuItem.Name = "generateSqlToolStripMenuItem";
            generateSqlToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            generateSqlToolStripMenuItem.Text = "Generate SQL...";
            generateSqlToolStripMenuItem.Click += generateSqlToolStripMenuItem_Click;
            // 
            // generateAndRunToolStripMenuItem
            // 
            generateAndRunToolStripMenuItem.Name = "generateAndRunToolStripMenuItem";
            generateAndRunToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            generateAndRunToolStripMenuItem.Text = "Generate and Run...";
            generateAndRunToolStripMenuItem.Click += generateAndRunToolStripMenuItem_Click;
            // 
            // copyToClipboardToolStripMenuItem
            // 
            copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard...";
            copyToClipboardToolStripMenuItem.Click += copyToClipboardToolStripMenuItem_Click;
            // 
            // toolStripButton1
            // 
            toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(32, 22);
            toolStripButton1.Text = "Help";
            toolStripButton1.Click += toolStripButton1_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point(610, 539);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Close";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // frmActionTemplate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(708, 588);
            Controls.Add(buttonCancel);
            Controls.Add(panelMain);
            Controls.Add(panel1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmActionTemplate";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            Text = "Sql Server Management Studio++";
            Load += frmActionTemplate_Load;
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panelProgress.ResumeLayout(false);
            panelProgress.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Panel panelMain;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        protected System.Windows.Forms.ToolStripMenuItem generateSqlToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem generateAndRunToolStripMenuItem;
        protected System.Windows.Forms.ToolStripButton toolStripButton1;
        protected System.Windows.Forms.Panel panelProgress;
        protected System.Windows.Forms.Panel panel7;
        protected System.Windows.Forms.Panel panel5;
        protected System.Windows.Forms.Panel panel6;
        protected System.Windows.Forms.Panel panel3;
        protected System.Windows.Forms.Panel panel4;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label labelConnUserName;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.Label labelConnServer;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.ProgressBar progressBar;
        protected System.Windows.Forms.Button buttonCancel;
        protected System.Windows.Forms.LinkLabel linkLabelCancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
    }
}
