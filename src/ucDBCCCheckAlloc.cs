/*
 * Lets the user pick a database and DBCC CheckAlloc options, builds the statement text, and hands
 * it to GuiUtil.RunSqlInNewWindow. Load fills the combo box from master..sysdatabases and
 * preselects the database that matches the Object Explorer node. On Execute, BuildSQL reads the
 * current control state; when single-user mode is ticked, it wraps the DBCC line between the
 * batches from BuildSingleUser and BuildMultiUser. The CheckedChanged handlers enable the
 * single-user choices and keep labelWarning in step with repair options that need single-user
 * mode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public partial class ucDBCCCheckAlloc : ucToInherit
    {
        /// <summary>
        /// Object Explorer node the control was opened from; Load compares its Name with each
        /// database name to choose the first selection.
        /// </summary>
        private INodeInformation _nodeInfo;

        public ucDBCCCheckAlloc(INodeInformation nodeInfo)
        {
            this._nodeInfo = nodeInfo;
            InitializeComponent();
        }

        private void ucDBCCCheckAlloc_Load(object sender, EventArgs e)
        {
            // A null reader means the list could not be read; the combo box then stays empty, so
            // Execute shows its prompt instead of building SQL.
            SqlDataReader rdr = _frmParent.GetDataReaderFor("SELECT * FROM master..sysdatabases");
            if (rdr == null)
            {
                MessageBox.Show("Unable to load list of databases");
                return;
            }

            // Stays -1 when no listed name matches the node, leaving the list with no selection.
            // BuildSQL indexes Items[SelectedIndex], so Execute asks for a database first.
            int indexToSelect = -1;

            string curDB = _nodeInfo.Name;

            while (rdr.Read())
            {
                // Column 0 of master..sysdatabases is the database name.
                string dbName = rdr.GetString(0);

                // The comparison ignores case, so a node named "sales" selects "Sales". Items.Add
                // returns the index of the new item, and that index is kept for the match.
                if (dbName.ToLower() == curDB.ToLower())
                    indexToSelect = comboBoxDBNames.Items.Add(dbName);
                else
                    comboBoxDBNames.Items.Add(dbName);
            }

            comboBoxDBNames.SelectedIndex = indexToSelect;
            rdr.Close();
        }

        /// <summary>
        /// Builds the batch that switches the chosen database to single-user mode. The name is
        /// bracket-quoted and any closing bracket inside it is doubled, so a]b becomes [a]]b]. The
        /// three mode radios share panelSOOptions, so at most one of them is checked: Kill adds
        /// WITH ROLLBACK IMMEDIATE, Fail adds WITH NO_WAIT, and Wait adds nothing. The trailing GO
        /// makes the ALTER run as its own batch before DBCC.
        /// </summary>
        private string BuildSingleUser()
        {
            string theSql = "ALTER DATABASE [" + comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString().Replace("]", "]]") + "]\r\n";

            if (chkDoSingleUser.Checked)
            {
                theSql += "SET SINGLE_USER";

                if (radKill.Checked == true)
                    theSql += " WITH ROLLBACK IMMEDIATE";

                if (radFailOnInUse.Checked == true)
                    theSql += " WITH NO_WAIT";
            }

            return theSql + "\r\nGO\r\n";
        }

        /// <summary>
        /// The leading GO ends the DBCC batch; a separate batch then returns the database to
        /// multi-user mode. The name is quoted the same way as in BuildSingleUser.
        /// </summary>
        private string BuildMultiUser()
        {
            return "\r\nGO\r\nALTER DATABASE [" + comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString().Replace("]", "]]") +
            "]\r\nSET MULTI_USER\r\nGO\r\n";
        }

        /// <summary>
        /// Assembles the whole script from the current control state. It needs a valid
        /// SelectedIndex, which buttonExecute_Click checks first. The single-user and multi-user
        /// batches appear only when chkDoSingleUser is ticked, placed before and after the DBCC
        /// line.
        /// </summary>
        private string BuildSQL()
        {
            string dbName = comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString();

            string theSql = "";

            if (chkDoSingleUser.Checked)
                theSql += BuildSingleUser();

            // The name goes in as a string literal, so single quotes are doubled: O'Brien becomes
            // 'O''Brien'.
            theSql += "DBCC CheckAlloc('" + dbName.Replace("'", "''") + "'";

            // The four repair radios share panel1, so only one branch matches; it closes the
            // parenthesis and adds the repair option when one is picked.
            if (radDefault.Checked == true)
                theSql += ")";
            else if (radRepairAllowLoss.Checked == true)
                theSql += ", REPAIR_ALLOW_DATA_LOSS)";
            else if (radRepairFast.Checked == true)
                theSql += ", REPAIR_FAST)";
            else if (radRepairRebuild.Checked == true)
                theSql += ", REPAIR_REBUILD)";

            // bFirst makes the first ticked option add " WITH " and each later one add ", ". For
            // example, ticking All Error Messages and Table Lock gives " WITH ALL_ERRORMSGS,
            // TABLOCK". Options always appear in this fixed order.
            bool bFirst = true;

            if (chkAllErrMsgs.Checked)
            {
                if (bFirst)
                {
                    theSql += " WITH ";
                    bFirst = false;
                }
                else
                    theSql += ", ";

                theSql += "ALL_ERRORMSGS";
            }

            if (chkNoInfoMsgs.Checked)
            {
                if (bFirst)
                {
                    theSql += " WITH ";
                    bFirst = false;
                }
                else
                    theSql += ", ";

                theSql += "NO_INFOMSGS";
            }

            if (chkTableLock.Checked)
            {
                if (bFirst)
                {
                    theSql += " WITH ";
                    bFirst = false;
                }
                else
                    theSql += ", ";

                theSql += "TABLOCK";
            }

            if (chkEstimateOnly.Checked)
            {
                if (bFirst)
                {
                    theSql += " WITH ";
                    bFirst = false;
                }
                else
                    theSql += ", ";

                theSql += "ESTIMATEONLY";
            }

            // With Repair Fast, No Info Messages and single-user Kill on database Sales, the
            // result is the ALTER ... ROLLBACK IMMEDIATE batch, then DBCC CheckAlloc('Sales',
            // REPAIR_FAST) WITH NO_INFOMSGS, then GO and the MULTI_USER batch.
            if (chkDoSingleUser.Checked)
                theSql += BuildMultiUser();

            return theSql;
        }
        private void buttonExecute_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the name was typed or matched no database.
            if (comboBoxDBNames.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a database");
                return;
            }
            // Nothing runs here directly; the script goes to GuiUtil.RunSqlInNewWindow in the
            // parent's CodeRunMode, and then the parent form and this control are closed and
            // disposed.
            string theSql = BuildSQL();

            GuiUtil.RunSqlInNewWindow(theSql, _frmParent.CodeRunMode);

            _frmParent.Close();
            this.Dispose();
            _frmParent.Dispose();
            
        }

        /// <summary>
        /// The mode radios can be used only while single-user is ticked. Ticking clears the
        /// warning; unticking shows a warning that names whichever repair option is checked.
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
        /// Each repair handler shows the single-user warning unless single-user is already ticked.
        /// </summary>
        private void radRepairAllowLoss_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDoSingleUser.Checked)
                labelWarning.Text = "";
            else
                labelWarning.Text = "Repair Allow data loss requires the database to be in single user mode";
        }

        private void radRepairFast_CheckedChanged(object sender, EventArgs e)
        {
            // Only Repair Fast also clears labelWarning2.
            labelWarning2.Text = "";
            if (chkDoSingleUser.Checked)
                labelWarning.Text = "";            
            else
                labelWarning.Text = "Repair fast requires the database to be in single user mode";
        }

        private void radRepairRebuild_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDoSingleUser.Checked)
                labelWarning.Text = "";
            else
                labelWarning.Text = "Repair rebuild requires the database to be in single user mode";
        }

        /// <summary>
        /// Default needs no single-user mode, so the warning is cleared.
        /// </summary>
        private void radDefault_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning.Text = "";
        }

        private void radFailOnInUse_CheckedChanged(object sender, EventArgs e)
        {

        }


    }
}
