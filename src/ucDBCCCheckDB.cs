/*
 * Builds and launches a DBCC CHECKDB script from a form. On load it fills the database list from
 * master..sysdatabases and preselects the database whose name matches the Object Explorer node.
 * Radio buttons choose one check or repair mode, and check boxes add WITH options. An optional
 * block wraps the check in SET SINGLE_USER and SET MULTI_USER statements. The CheckedChanged
 * handlers untick options that conflict and write warnings into two labels. Execute requires a
 * selected database, assembles the script through BuildSQL, hands it to GuiUtil.RunSqlInNewWindow,
 * then closes and disposes the parent form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class ucDBCCCheckDB : ucToInherit
    {
        /// <summary>
        /// Object Explorer node the control was opened from; only its Name is read, to preselect
        /// the matching database.
        /// </summary>
        INodeInformation _nodeInfo;

        private System.ComponentModel.IContainer components;
        private Label labelCDB;
        private ComboBox comboBoxDBNames;
        private Panel panel1;
        private RadioButton radRepairFast;
        private RadioButton radRepairAllowLoss;
        private RadioButton radNoIndex;
        private RadioButton radRepairRebuild;
        private Panel panel2;
        private CheckBox chkDataPurity;
        private CheckBox chkPhysicalOnly;
        private CheckBox chkEstimateOnly;
        private CheckBox chkTableLock;
        private CheckBox chkNoInfoMsgs;
        private CheckBox chkAllErrMsgs;
        private Button buttonExecute;
        private RadioButton radDefault;
        private Label labelWarning;
        private Panel panelSOOptions;
        private CheckBox chkDoSingleUser;
        private RadioButton radKill;
        private RadioButton radWaitForTrans;
        private RadioButton radFailOnInUse;
        private Label label1;
        private Label labelWarning2;

        public ucDBCCCheckDB(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            InitializeComponent();
        }

        private void ucDBCCCheckDB_Load(object sender, EventArgs e)
        {

            // Only column 0 of each row is read as the database name; a null reader shows a
            // message and leaves the list empty.
            System.Data.SqlClient.SqlDataReader dr = _frmParent.GetDataReaderFor(@"SELECT * FROM master..sysdatabases");

            if (dr == null)
            {
                MessageBox.Show("Unable to load list of databases");
                return;
            }

            int sel = -1;      // for the selected index to make it default to the current database
            String CurrentDBName = _nodeInfo.Name;

            while (dr.Read())
            {
                System.String datname = dr.GetString(0);
                // Names compare case-insensitively through ToLower, so a node named Sales selects
                // a row named sales; if no row matches, sel stays -1 and nothing is selected.
                if (datname.ToLower() == CurrentDBName.ToLower())
                {
                    sel = comboBoxDBNames.Items.Add(datname);
                }
                else
                {
                    comboBoxDBNames.Items.Add(datname);
                }
            }
            comboBoxDBNames.SelectedIndex = sel;

            dr.Close();
        }

        static string QuoteName(string name)
        {
            // Wraps a name as a bracketed identifier, doubling any closing bracket so the name
            // cannot end the brackets early: a]b becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }

        string BuildSingleUser()
        {
            // Reads the name by SelectedIndex, so it needs a selected entry; buttonExecute_Click
            // checks this before BuildSQL runs.
            string strToReturn = "ALTER DATABASE " + QuoteName(comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString()) + "\r\n";
            if (chkDoSingleUser.Checked)
            {
                strToReturn += "SET SINGLE_USER";
                // The three single-user radios share panelSOOptions, so at most one suffix is
                // added; Wait for transactions adds none, leaving a plain SET SINGLE_USER.
                if (radKill.Checked)
                    strToReturn += " WITH ROLLBACK IMMEDIATE";
                if (radFailOnInUse.Checked)
                    strToReturn += " WITH NO_WAIT";
                if (radWaitForTrans.Checked)
                {
                    // this is the default we don't need anything here.
                }
            }

            // GO ends the batch, so the mode change runs as a batch of its own ahead of DBCC
            // CHECKDB.
            return strToReturn + "\r\nGO\r\n";
        }

        string BuildMultiUser()
        {
            // Starts with GO so the DBCC statement ends its batch before the database is returned
            // to multi-user mode.
            string strToReturn = @"
GO
ALTER DATABASE " +  QuoteName(comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString())  +  @"
SET MULTI_USER
GO
";

          return strToReturn;
        }


        /// <summary>
        /// Assembles the script in a fixed order: the optional single-user block, the DBCC CHECKDB
        /// call with its mode, the WITH options, then the optional multi-user block. With single
        /// user, Kill and Repair Fast for db this gives ALTER DATABASE [db] SET SINGLE_USER WITH
        /// ROLLBACK IMMEDIATE, GO, DBCC CHECKDB('db', REPAIR_FAST), GO, ALTER DATABASE [db] SET
        /// MULTI_USER, GO.
        /// </summary>
        string BuildSQL()
        {
            // we need the database name
            string dbname = comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString();
            string sql = "";

            // do SET SINGLE_USER stuff
            if (chkDoSingleUser.Checked)
                sql += BuildSingleUser();
          
            // The name goes in as a string literal rather than a bracketed identifier, so single
            // quotes are doubled: Sales'24 becomes 'Sales''24'.
            sql+= "DBCC CHECKDB('" + dbname.Replace("'", "''") + "'";

            // The five mode radios share panel1, so only one is checked and its branch closes the
            // parenthesis.
            if (radDefault.Checked)
                sql += ")";
            else if (radNoIndex.Checked)
                sql += ", NOINDEX)";
            else if (radRepairAllowLoss.Checked)
                sql += ", REPAIR_ALLOW_DATA_LOSS)";
            else if (radRepairFast.Checked)
                sql += ", REPAIR_FAST)";
            else if (radRepairRebuild.Checked)
                sql += ", REPAIR_REBUILD)";

            // first makes the first ticked option add " WITH " and each later one add ", ".
            // Options follow code order, not click order: ticking Table Lock then All Error
            // Messages gives WITH ALL_ERRORMSGS, TABLOCK.
            bool first = true;

            if (chkAllErrMsgs.Checked)
            {
               if (first)
               {
                   sql += " WITH ";
                   first = false;
               }
               else
                   sql += ", ";
               sql += "ALL_ERRORMSGS";
           }

           if (chkNoInfoMsgs.Checked)
            {
               if (first)
               {
                   sql += " WITH ";
                   first = false;
               }
               else
                   sql += ", ";
                sql += "NO_INFOMSGS";
            }

            if (chkTableLock.Checked)
            {
               if (first)
               {
                   sql += " WITH ";
                   first = false;
               }
               else
                   sql += ", ";
                sql += "TABLOCK";
            }

            if (chkEstimateOnly.Checked)
            {
               if (first)
               {
                   sql += " WITH ";
                   first = false;
               }
               else
                   sql += ", ";
                sql += "ESTIMATEONLY";
            }

            if (chkPhysicalOnly.Checked)
            {
               if (first)
               {
                   sql += " WITH ";
                   first = false;
               }
               else
                   sql += ", ";
                sql += "PHYSICAL_ONLY";
            }

            if (chkDataPurity.Checked)
            {
               if (first)
               {
                   sql += " WITH ";
                   first = false;
               }
               else
                   sql += ", ";
                sql += "DATA_PURITY";
            }



            // put back into multi user mode
            if (chkDoSingleUser.Checked)
                sql += BuildMultiUser();

            return sql;
        }

        /// <summary>
        /// Runs the script with the parent's CodeRunMode, then closes and disposes both this
        /// control and the parent, so the dialog is gone once the script is handed off.
        /// </summary>
        private void buttonExecute_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the name was typed or matched no database.
            if (comboBoxDBNames.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a database");
                return;
            }

            string sql = BuildSQL();

            GuiUtil.RunSqlInNewWindow(sql, _frmParent.CodeRunMode);

            // close out parent and dispose
            _frmParent.Close();
            this.Dispose();
            _frmParent.Dispose();

        }

        /// <summary>
        /// Ticking Physical Only is undone while a repair mode is selected. Setting Checked to
        /// false here raises this handler again, which does nothing because the box is then
        /// unticked.
        /// </summary>
        private void chkPhysicalOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPhysicalOnly.Checked)
            {
                labelWarning2.Text = "";

                if (radRepairRebuild.Checked)
                {
                    labelWarning2.Text = "Repair rebuild cannot be used with Physical Only";
                    chkPhysicalOnly.Checked = false;
                    return;
                }
                else if (radRepairAllowLoss.Checked)
                {
                    labelWarning2.Text = "Repair allow data loss cannot be used with Physical Only";
                    chkPhysicalOnly.Checked = false;
                    return;
                }
                else if (radRepairFast.Checked)
                {
                    labelWarning2.Text = "Repair fast cannot be used with Physical Only";
                    chkPhysicalOnly.Checked = false;
                    return;
                }
                else if (chkDataPurity.Checked)
                {
                    // Unticking Data Purity runs its handler, which clears the label, so the
                    // warning is set after it.
                    chkDataPurity.Checked = false;
                    labelWarning2.Text = "PHYSICAL_ONLY AND DATA_PURITY cannot be run together";
                }
            }
        }

        /// <summary>
        /// Clears the shared warning first, so any tick change here wipes an earlier message.
        /// Unticking Physical Only below reruns that handler, which does nothing for an unticked
        /// box, so this warning stays.
        /// </summary>
        private void chkDataPurity_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning2.Text = "";

            if (chkDataPurity.Checked)
            {
                if (chkPhysicalOnly.Checked)
                {
                    labelWarning2.Text = "PHYSICAL_ONLY AND DATA_PURITY cannot be run together";
                    chkPhysicalOnly.Checked = false;
                }
            }
        }

        /// <summary>
        /// The wait options are enabled only while single-user mode is ticked. Unticking it warns
        /// when a repair mode is chosen; since only one mode radio is checked, at most one message
        /// applies.
        /// </summary>
        private void chkDoSingleUser_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDoSingleUser.Checked)
            {
                radFailOnInUse.Enabled = true;
                radKill.Enabled = true;
                radWaitForTrans.Enabled = true;
                labelWarning.Text = "";
            }
            else
            {
                radFailOnInUse.Enabled = false;
                radKill.Enabled = false;
                radWaitForTrans.Enabled = false;
                if (radRepairFast.Checked)
                    labelWarning.Text = "Repair fast requires the database to be in single user mode";
                if (radRepairAllowLoss.Checked)
                    labelWarning.Text = "Repair Allow data loss requires the database to be in single user mode";
                if (radRepairRebuild.Checked)
                    labelWarning.Text = "Repair rebuild requires the database to be in single user mode";

            }

        }

        /// <summary>
        /// labelWarning2 holds Physical Only conflicts and labelWarning holds the single-user
        /// requirement; repair modes write both.
        /// </summary>
        private void radRepairAllowLoss_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning2.Text = "";
            if (chkPhysicalOnly.Checked)
            {
                chkPhysicalOnly.Checked = false;
                labelWarning2.Text = "Repair Allow data loss cannot be used together";
            }
            if (!chkDoSingleUser.Checked)
                labelWarning.Text = "Repair Allow data loss requires the database to be in single user mode";
        }

        /// <summary>
        /// No Index needs no single-user mode, so selecting it clears that warning.
        /// </summary>
        private void radNoIndex_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning.Text = "";
        }

        private void radRepairFast_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning2.Text = "";
            if (!chkDoSingleUser.Checked)
                labelWarning.Text = "Repair fast requires the database to be in single user mode";
            if (chkPhysicalOnly.Checked)
            {
                chkPhysicalOnly.Checked = false;
                labelWarning2.Text = "Repair fast and Physical Only cannot be used together";
            }
        }

        private void radRepairRebuild_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning2.Text = "";
            if (!chkDoSingleUser.Checked)
                labelWarning.Text = "Repair rebuild requires the database to be in single user mode";
            if (chkPhysicalOnly.Checked)
            {
                chkPhysicalOnly.Checked = false;
                labelWarning2.Text = "Repair Rebuild and Physical Only cannot be used together";
            }
        }

        /// <summary>
        /// Like No Index, the default check has no single-user requirement, so its warning is
        /// cleared.
        /// </summary>
        private void radDefault_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning.Text = "";
        }

        private void radFailOnInUse_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Disposes designer-held components when called with disposing true, then lets the base
        /// class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the handlers. Each radio group sits in its
        /// own panel, so selections are exclusive per panel. Default and Fail if in use start
        /// checked, and the single-user radios start disabled until chkDoSingleUser is ticked.
        /// Estimate Only, Table Lock and the two message boxes have no handlers and are read only
        /// by BuildSQL.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.comboBoxDBNames = new System.Windows.Forms.ComboBox();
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
            this.labelCDB.Text = "DBCC CheckDB";
            // 
            // comboBoxDBNames
            // 
            this.comboBoxDBNames.FormattingEnabled = true;
            this.comboBoxDBNames.Location = new System.Drawing.Point(31, 63);
            this.comboBoxDBNames.Name = "comboBoxDBNames";
            this.comboBoxDBNames.Size = new System.Drawing.Size(255, 21);
            this.comboBoxDBNames.TabIndex = 1;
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
            // ucDBCCCheckDB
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
            this.Controls.Add(this.comboBoxDBNames);
            this.Controls.Add(this.labelCDB);
            this.Name = "ucDBCCCheckDB";
            this.Size = new System.Drawing.Size(542, 443);
            this.Load += new System.EventHandler(this.ucDBCCCheckDB_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelSOOptions.ResumeLayout(false);
            this.panelSOOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
