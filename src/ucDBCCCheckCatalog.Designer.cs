namespace SSMSFather
{
    partial class ucDBCCCheckCatalog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.ComboBox comboBoxDBNames;
        private System.Windows.Forms.CheckBox chkNoInfoMsgs;
        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelWarning2;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.comboBoxDBNames = new System.Windows.Forms.ComboBox();
            this.chkNoInfoMsgs = new System.Windows.Forms.CheckBox();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWarning2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(28, 30);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(155, 18);
            this.labelCDB.TabIndex = 0;
            this.labelCDB.Text = "DBCC CheckCatalog";
            // 
            // comboBoxDBNames
            // 
            this.comboBoxDBNames.FormattingEnabled = true;
            this.comboBoxDBNames.Location = new System.Drawing.Point(31, 63);
            this.comboBoxDBNames.Name = "comboBoxDBNames";
            this.comboBoxDBNames.Size = new System.Drawing.Size(255, 21);
            this.comboBoxDBNames.TabIndex = 1;
            // 
            // chkNoInfoMsgs
            // 
            this.chkNoInfoMsgs.AutoSize = true;
            this.chkNoInfoMsgs.Location = new System.Drawing.Point(34, 105);
            this.chkNoInfoMsgs.Name = "chkNoInfoMsgs";
            this.chkNoInfoMsgs.Size = new System.Drawing.Size(112, 17);
            this.chkNoInfoMsgs.TabIndex = 1;
            this.chkNoInfoMsgs.Text = "No Info Messages";
            this.chkNoInfoMsgs.UseVisualStyleBackColor = true;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.Location = new System.Drawing.Point(219, 105);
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
            // ucDBCCCheckCatalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkNoInfoMsgs);
            this.Controls.Add(this.labelWarning2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.buttonExecute);
            this.Controls.Add(this.comboBoxDBNames);
            this.Controls.Add(this.labelCDB);
            this.Name = "ucDBCCCheckCatalog";
            this.Size = new System.Drawing.Size(542, 443);
            this.Load += new System.EventHandler(this.ucDBCCCheckCatalog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
