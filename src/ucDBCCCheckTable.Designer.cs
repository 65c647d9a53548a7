namespace SSMSFather
{
    partial class ucDBCCCheckTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.comboBoxTableNames = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radDefault = new System.Windows.Forms.RadioButton();
            this.radRepairRebuild = new System.Windows.Forms.RadioButton();
            this.radRepairFast = new System.Windows.Forms.RadioButton();
            this.radRepairAllowLoss = new System.Windows.Forms.RadioButton();
            this.radNoIndex = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkDataPurity = new System.Windows.Forms.CheckBox();
            this.chkPhysicalOnly = new System.Windows.Forms.CheckBox();
            this.chkEstimateOnly = new System.Windows.Forms.CheckBox();
            this.chkTableLock = new System.Windows.Forms.CheckBox();
            this.chkNoInfoMsgs = new System.Windows.Forms.CheckBox();
            this.chkAllErrMsgs = new System.Windows.Forms.CheckBox();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.panelSOOptions = new System.Windows.Forms.Panel();
            this.radFailOnInUse = new System.Windows.Forms.RadioButton();
            this.radKill = new System.Windows.Forms.RadioButton();
            this.radWaitForTrans = new System.Windows.Forms.RadioButton();
            this.chkDoSingleUser = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWarning2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelSOOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(28, 30);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(119, 18);
            this.labelCDB.TabIndex = 0;
            this.labelCDB.Text = "DBCC CheckTable";
            // 
            // comboBoxTableNames
            // 
            this.comboBoxTableNames.FormattingEnabled = true;
            this.comboBoxTableNames.Location = new System.Drawing.Point(31, 63);
            this.comboBoxTableNames.Name = "comboBoxDBNames";
            this.comboBoxTableNames.Size = new System.Drawing.Size(255, 21);
            this.comboBoxTableNames.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radDefault);
            this.panel1.Controls.Add(this.radRepairRebuild);
            this.panel1.Controls.Add(this.radRepairFast);
            this.panel1.Controls.Add(this.radRepairAllowLoss);
            this.panel1.Controls.Add(this.radNoIndex);
            this.panel1.Location = new System.Drawing.Point(31, 105);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 118);
            this.panel1.TabIndex = 2;
            // 
            // radDefault
            // 
            this.radDefault.AutoSize = true;
            this.radDefault.Checked = true;
            this.radDefault.Location = new System.Drawing.Point(31, 5);
            this.radDefault.Name = "radDefault";
            this.radDefault.Size = new System.Drawing.Size(121, 17);
            this.radDefault.TabIndex = 4;
            this.radDefault.TabStop = true;
            this.radDefault.Text = "Default (No Options)";
            this.radDefault.UseVisualStyleBackColor = true;
            this.radDefault.CheckedChanged += new System.EventHandler(this.radDefault_CheckedChanged);
            // 
            // radRepairRebuild
            // 
            this.radRepairRebuild.AutoSize = true;
            this.radRepairRebuild.Location = new System.Drawing.Point(31, 87);
            this.radRepairRebuild.Name = "radRepairRebuild";
            this.radRepairRebuild.Size = new System.Drawing.Size(95, 17);
            this.radRepairRebuild.TabIndex = 3;
            this.radRepairRebuild.Text = "Repair Rebuild";
            this.radRepairRebuild.UseVisualStyleBackColor = true;
            this.radRepairRebuild.CheckedChanged += new System.EventHandler(this.radRepairRebuild_CheckedChanged);
            // 
            // radRepairFast
            // 
            this.radRepairFast.AutoSize = true;
            this.radRepairFast.Location = new System.Drawing.Point(31, 69);
            this.radRepairFast.Name = "radRepairFast";
            this.radRepairFast.Size = new System.Drawing.Size(79, 17);
            this.radRepairFast.TabIndex = 2;
            this.radRepairFast.Text = "Repair Fast";
            this.radRepairFast.UseVisualStyleBackColor = true;
            this.radRepairFast.CheckedChanged += new System.EventHandler(this.radRepairFast_CheckedChanged);
            // 
            // radRepairAllowLoss
            // 
            this.radRepairAllowLoss.AutoSize = true;
            this.radRepairAllowLoss.Location = new System.Drawing.Point(31, 51);
            this.radRepairAllowLoss.Name = "radRepairAllowLoss";
            this.radRepairAllowLoss.Size = new System.Drawing.Size(135, 17);
            this.radRepairAllowLoss.TabIndex = 1;
            this.radRepairAllowLoss.Text = "Repair Allow Data Loss";
            this.radRepairAllowLoss.UseVisualStyleBackColor = true;
            this.radRepairAllowLoss.CheckedChanged += new System.EventHandler(this.radRepairAllowLoss_CheckedChanged);
            // 
            // radNoIndex
            // 
            this.radNoIndex.AutoSize = true;
            this.radNoIndex.Location = new System.Drawing.Point(31, 33);
            this.radNoIndex.Name = "radNoIndex";
            this.radNoIndex.Size = new System.Drawing.Size(68, 17);
            this.radNoIndex.TabIndex = 0;
            this.radNoIndex.Text = "No Index";
            this.radNoIndex.UseVisualStyleBackColor = true;
            this.radNoIndex.CheckedChanged += new System.EventHandler(this.radNoIndex_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.chkDataPurity);
            this.panel2.Controls.Add(this.chkPhysicalOnly);
            this.panel2.Controls.Add(this.chkEstimateOnly);
            this.panel2.Controls.Add(this.chkTableLock);
            this.panel2.Controls.Add(this.chkNoInfoMsgs);
            this.panel2.Controls.Add(this.chkAllErrMsgs);
            this.panel2.Location = new System.Drawing.Point(292, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 144);
            this.panel2.TabIndex = 4;
            // 
            // chkDataPurity
            // 
            this.chkDataPurity.AutoSize = true;
            this.chkDataPurity.Location = new System.Drawing.Point(31, 121);
            this.chkDataPurity.Name = "chkDataPurity";
            this.chkDataPurity.Size = new System.Drawing.Size(78, 17);
            this.chkDataPurity.TabIndex = 5;
            this.chkDataPurity.Text = "Data Purity";
            this.chkDataPurity.UseVisualStyleBackColor = true;
            this.chkDataPurity.CheckedChanged += new System.EventHandler(this.chkDataPurity_CheckedChanged);
            // 
            // chkPhysicalOnly
            // 
            this.chkPhysicalOnly.AutoSize = true;
            this.chkPhysicalOnly.Location = new System.Drawing.Point(30, 98);
            this.chkPhysicalOnly.Name = "chkPhysicalOnly";
            this.chkPhysicalOnly.Size = new System.Drawing.Size(89, 17);
            this.chkPhysicalOnly.TabIndex = 4;
            this.chkPhysicalOnly.Text = "Physical Only";
            this.chkPhysicalOnly.UseVisualStyleBackColor = true;
            this.chkPhysicalOnly.CheckedChanged += new System.EventHandler(this.chkPhysicalOnly_CheckedChanged);
            // 
            // chkEstimateOnly
            // 
            this.chkEstimateOnly.AutoSize = true;
            this.chkEstimateOnly.Location = new System.Drawing.Point(30, 75);
            this.chkEstimateOnly.Name = "chkEstimateOnly";
            this.chkEstimateOnly.Size = new System.Drawing.Size(90, 17);
            this.chkEstimateOnly.TabIndex = 3;
            this.chkEstimateOnly.Text = "Estimate Only";
            this.chkEstimateOnly.UseVisualStyleBackColor = true;
            // 
            // chkTableLock
            // 
            this.chkTableLock.AutoSize = true;
            this.chkTableLock.Location = new System.Drawing.Point(30, 52);
            this.chkTableLock.Name = "chkTableLock";
            this.chkTableLock.Size = new System.Drawing.Size(80, 17);
            this.chkTableLock.TabIndex = 2;
            this.chkTableLock.Text = "Table Lock";
            this.chkTableLock.UseVisualStyleBackColor = true;
            // 
            // chkNoInfoMsgs
            // 
            this.chkNoInfoMsgs.AutoSize = true;
            this.chkNoInfoMsgs.Location = new System.Drawing.Point(31, 29);
            this.chkNoInfoMsgs.Name = "chkNoInfoMsgs";
            this.chkNoInfoMsgs.Size = new System.Drawing.Size(112, 17);
            this.chkNoInfoMsgs.TabIndex = 1;
            this.chkNoInfoMsgs.Text = "No Info Messages";
            this.chkNoInfoMsgs.UseVisualStyleBackColor = true;
            // 
            // chkAllErrMsgs
            // 
            this.chkAllErrMsgs.AutoSize = true;
            this.chkAllErrMsgs.Location = new System.Drawing.Point(31, 6);
            this.chkAllErrMsgs.Name = "chkAllErrMsgs";
            this.chkAllErrMsgs.Size = new System.Drawing.Size(113, 17);
            this.chkAllErrMsgs.TabIndex = 0;
            this.chkAllErrMsgs.Text = "All Error Messages";
            this.chkAllErrMsgs.UseVisualStyleBackColor = true;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.Location = new System.Drawing.Point(450, 386);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(67, 23);
            this.buttonExecute.TabIndex = 5;
            this.buttonExecute.Text = "E&xecute";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.Location = new System.Drawing.Point(31, 359);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(0, 13);
            this.labelWarning.TabIndex = 6;
            // 
            // panelSOOptions
            // 
            this.panelSOOptions.Controls.Add(this.radFailOnInUse);
            this.panelSOOptions.Controls.Add(this.radKill);
            this.panelSOOptions.Controls.Add(this.radWaitForTrans);
            this.panelSOOptions.Controls.Add(this.chkDoSingleUser);
            this.panelSOOptions.Location = new System.Drawing.Point(34, 249);
            this.panelSOOptions.Name = "panelSOOptions";
            this.panelSOOptions.Size = new System.Drawing.Size(252, 98);
            this.panelSOOptions.TabIndex = 7;
            // 
            // radFailOnInUse
            // 
            this.radFailOnInUse.AutoSize = true;
            this.radFailOnInUse.Checked = true;
            this.radFailOnInUse.Enabled = false;
            this.radFailOnInUse.Location = new System.Drawing.Point(27, 35);
            this.radFailOnInUse.Name = "radFailOnInUse";
            this.radFailOnInUse.Size = new System.Drawing.Size(108, 17);
            this.radFailOnInUse.TabIndex = 3;
            this.radFailOnInUse.TabStop = true;
            this.radFailOnInUse.Text = "Fail if DB is in use";
            this.radFailOnInUse.UseVisualStyleBackColor = true;
            this.radFailOnInUse.CheckedChanged += new System.EventHandler(this.radFailOnInUse_CheckedChanged);
            // 
            // radKill
            // 
            this.radKill.AutoSize = true;
            this.radKill.Enabled = false;
            this.radKill.Location = new System.Drawing.Point(27, 73);
            this.radKill.Name = "radKill";
            this.radKill.Size = new System.Drawing.Size(189, 17);
            this.radKill.TabIndex = 2;
            this.radKill.Text = "Kill / Rollback existing transactions";
            this.radKill.UseVisualStyleBackColor = true;
            // 
            // radWaitForTrans
            // 
            this.radWaitForTrans.AutoSize = true;
            this.radWaitForTrans.Enabled = false;
            this.radWaitForTrans.Location = new System.Drawing.Point(27, 54);
            this.radWaitForTrans.Name = "radWaitForTrans";
            this.radWaitForTrans.Size = new System.Drawing.Size(180, 17);
            this.radWaitForTrans.TabIndex = 1;
            this.radWaitForTrans.Text = "Wait for transactions to complete";
            this.radWaitForTrans.UseVisualStyleBackColor = true;
            // 
            // chkDoSingleUser
            // 
            this.chkDoSingleUser.AutoSize = true;
            this.chkDoSingleUser.Location = new System.Drawing.Point(27, 11);
            this.chkDoSingleUser.Name = "chkDoSingleUser";
            this.chkDoSingleUser.Size = new System.Drawing.Size(193, 17);
            this.chkDoSingleUser.TabIndex = 0;
            this.chkDoSingleUser.Text = "Place database in single user mode";
            this.chkDoSingleUser.UseVisualStyleBackColor = true;
            this.chkDoSingleUser.CheckedChanged += new System.EventHandler(this.chkDoSingleUser_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(271, 215);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 8;
            // 
            // labelWarning2
            // 
            this.labelWarning2.AutoSize = true;
            this.labelWarning2.Location = new System.Drawing.Point(31, 386);
            this.labelWarning2.Name = "labelWarning2";
            this.labelWarning2.Size = new System.Drawing.Size(0, 13);
            this.labelWarning2.TabIndex = 9;
            // 
            // ucDBCCCheckTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWarning2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelSOOptions);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.buttonExecute);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBoxTableNames);
            this.Controls.Add(this.labelCDB);
            this.Name = "ucDBCCCheckTable";
            this.Size = new System.Drawing.Size(542, 443);
            this.Load += new System.EventHandler(this.ucDBCCCheckTable_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelSOOptions.ResumeLayout(false);
            this.panelSOOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.ComboBox comboBoxTableNames;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radRepairFast;
        private System.Windows.Forms.RadioButton radRepairAllowLoss;
        private System.Windows.Forms.RadioButton radNoIndex;
        private System.Windows.Forms.RadioButton radRepairRebuild;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkDataPurity;
        private System.Windows.Forms.CheckBox chkPhysicalOnly;
        private System.Windows.Forms.CheckBox chkEstimateOnly;
        private System.Windows.Forms.CheckBox chkTableLock;
        private System.Windows.Forms.CheckBox chkNoInfoMsgs;
        private System.Windows.Forms.CheckBox chkAllErrMsgs;
        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.RadioButton radDefault;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Panel panelSOOptions;
        private System.Windows.Forms.CheckBox chkDoSingleUser;
        private System.Windows.Forms.RadioButton radKill;
        private System.Windows.Forms.RadioButton radWaitForTrans;
        private System.Windows.Forms.RadioButton radFailOnInUse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelWarning2;
    }
}
