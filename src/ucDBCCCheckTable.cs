/*
 * Builds and runs a DBCC CHECKTABLE script for a table chosen from Object Explorer, optionally
 * wrapped in single-user and multi-user ALTER DATABASE batches. The constructor takes the database
 * name from the node's context path; the Load handler fills the combo box with every user table of
 * that database and preselects the node's own table. The CheckedChanged handlers keep the chosen
 * options consistent and show warnings in two labels. On Execute, BuildSQL assembles the script
 * from the current control state, calling BuildSingleUser and BuildMultiUser around the DBCC
 * statement, hands it to a new query window and closes the parent form.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

namespace SSMSFather
{
    public partial class ucDBCCCheckTable : ucToInherit
    {

        private INodeInformation _nodeInfo;
        private string _szDbName;
        private string _szTableName;


        public ucDBCCCheckTable(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            // i points just past "/Database[@Name=" and j at the "]" that closes the segment, so
            // the substring is the quoted value, e.g. "'Sales'".
            int i = _nodeInfo.Context.IndexOf("/Database[@Name=") + ("/Database[@Name=").Length;
            int j = _nodeInfo.Context.IndexOf("]", i);

            // Splitting "'Sales'" on the single quote gives "", "Sales", "", so element 1 is the
            // bare name.
            _szDbName = _nodeInfo.Context.Substring(i, j - i).Split('\'')[1].Trim();
            _szTableName = nodeInfo.Name;

            InitializeComponent();
        }

        private void ucDBCCCheckTable_Load(object sender, EventArgs e)
        {
            // Database names are bracketed with any "]" doubled so they stay one identifier; a
            // null reader is taken as failure to query.
            SqlDataReader r = _frmParent.GetDataReaderFor("SELECT s.name, o.name FROM [" + _szDbName.Replace("]", "]]") + "].sys.sysobjects o JOIN [" + _szDbName.Replace("]", "]]") + "].sys.schemas s ON s.schema_id = o.uid WHERE o.type = 'U' ORDER BY s.name, o.name");
            if (r == null)
            {
                MessageBox.Show("Unable to load list of tables in the database");
                return;
            }

            int index = -1;
            // Tables are listed by schema and name, each bracketed, e.g. [dbo].[Orders]. The
            // node's schema is the last value of its context, "... and @Schema='dbo']".
            int iSchema = _nodeInfo.Context.LastIndexOf("@Schema='") + "@Schema='".Length;
            // The length drops the closing "']", e.g. "@Schema='dbo']" yields "dbo"; doubled
            // quotes in the context are turned back into single ones before bracketing.
            string szObjectName = "[" + _nodeInfo.Context.Substring(iSchema, _nodeInfo.Context.Length - iSchema - 2).Replace("''", "'").Replace("]", "]]") + "].[" + _nodeInfo.Name.Replace("]", "]]") + "]";
            while (r.Read())
            {
                string s = "[" + r.GetString(0).Replace("]", "]]") + "].[" + r.GetString(1).Replace("]", "]]") + "]";
                // Names are compared case-insensitively, and Items.Add returns the new item's
                // position, which is kept for the match only.
                if (s.ToLower() == szObjectName.ToLower())
                    index = comboBoxTableNames.Items.Add(s);
                else
                    comboBoxTableNames.Items.Add(s);
            }

            // If no row matched, index stays -1 and nothing is selected, so Execute asks the user
            // to choose.
            comboBoxTableNames.SelectedIndex = index;

            r.Close();

        }

        /// <summary>
        /// Produces the batch that switches the database to single-user before the check, ending in
        /// GO so the DBCC runs in its own batch.
        /// </summary>
        private string BuildSingleUser()
        {

            string szsql = "ALTER DATABASE [" + _szDbName.Replace("]", "]]") + "]\r\n";

            if (chkDoSingleUser.Checked)
            {
                szsql += "SET SINGLE_USER";

                // Kill adds ROLLBACK IMMEDIATE and Fail adds NO_WAIT; Wait adds no clause, so the
                // ALTER waits for other connections.
                if (radKill.Checked)
                    szsql += " WITH ROLLBACK IMMEDIATE";

                if (radFailOnInUse.Checked)
                    szsql += " WITH NO_WAIT";

            }
            szsql += "\r\nGO\r\n";
            return szsql;

        }

        /// <summary>
        /// The leading GO closes the DBCC batch before the database is set back to MULTI_USER.
        /// </summary>
        private string BuildMultiUser()
        {
            return "\r\nGO\r\nALTER DATABASE [" + _szDbName.Replace("]", "]]") + "]\r\nSET MULTI_USER\r\nGO\r\n";
        }

        /// <summary>
        /// Expects a selected table; buttonExecute_Click checks this before calling. Example:
        /// [dbo].[Orders] with No Index, All Error Messages and Table Lock gives "DBCC
        /// CheckTable('[dbo].[Orders]', NOINDEX) WITH ALL_ERRORMSGS, TABLOCK".
        /// </summary>
        private string BuildSQL()
        {
            string tableName = comboBoxTableNames.Items[comboBoxTableNames.SelectedIndex].ToString();

            string szsql = "";
            if (chkDoSingleUser.Checked)
                szsql += BuildSingleUser();


            // Single quotes are doubled so the bracketed two-part name stays a single string
            // literal.
            szsql += "DBCC CheckTable('" + tableName.Replace("'", "''") + "'";

            // Exactly one of these radio buttons is checked, so one branch closes the parenthesis.
            if (radDefault.Checked)
                szsql += ")";
            else if (radNoIndex.Checked)
                szsql += ", NOINDEX)";
            else if (radRepairAllowLoss.Checked)
                szsql += ", REPAIR_ALLOW_DATA_LOSS)";
            else if (radRepairFast.Checked)
                szsql += ", REPAIR_FAST)";
            else if (radRepairRebuild.Checked)
                szsql += ", REPAIR_REBUILD)";

            // bFirst makes the first ticked option write " WITH " and each later one ", ", in the
            // fixed order below.
            bool bFirst = true;


            if (chkAllErrMsgs.Checked)
            {
                if (bFirst)
                {
                    szsql += " WITH ";
                    bFirst = false;
                }
                else
                    szsql += ", ";
                szsql += "ALL_ERRORMSGS";
            }

            if (chkNoInfoMsgs.Checked)
            {
                if (bFirst)
                {
                    szsql += " WITH ";
                    bFirst = false;
                }
                else
                    szsql += ", ";
                szsql += "NO_INFOMSGS";
            }

            if (chkTableLock.Checked)
            {
                if (bFirst)
                {
                    szsql += " WITH ";
                    bFirst = false;
                }
                else
                    szsql += ", ";
                szsql += "TABLOCK";
            }

            if (chkEstimateOnly.Checked)
            {
                if (bFirst)
                {
                    szsql += " WITH ";
                    bFirst = false;
                }
                else
                    szsql += ", ";
                szsql += "ESTIMATEONLY";
            }

            if (chkPhysicalOnly.Checked)
            {
                if (bFirst)
                {
                    szsql += " WITH ";
                    bFirst = false;
                }
                else
                    szsql += ", ";
                szsql += "PHYSICAL_ONLY";
            }

            if (chkDataPurity.Checked)
            {
                if (bFirst)
                {
                    szsql += " WITH ";
                    bFirst = false;
                }
                else
                    szsql += ", ";
                szsql += "DATA_PURITY";
            }

            // Multi-user is restored only when single-user was set at the start.
            if (chkDoSingleUser.Checked)
                szsql += BuildMultiUser();

            return szsql;
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the name was typed or matched no table.
            if (comboBoxTableNames.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a table");
                return;
            }

            String sql = BuildSQL();

            // The script is run in a new window in the parent form's run mode, then the parent
            // form is closed.
            GuiUtil.RunSqlInNewWindow(sql, _frmParent.CodeRunMode);

            _frmParent.Close();

        }

        /// <summary>
        /// Refuses Physical Only with any repair option by unticking it again; that nested call
        /// finds the box unchecked and does nothing.
        /// </summary>
        private void chkPhysicalOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPhysicalOnly.Checked == true)
            {
                labelWarning2.Text = "";
                if (radRepairRebuild.Checked)
                {
                    labelWarning2.Text = "Repair rebuild cannot be used with Physical Only";
                    chkPhysicalOnly.Checked = false;
                    return;
                }
                if (radRepairAllowLoss.Checked)
                {
                    labelWarning2.Text = "Repair allow data loss cannot be used with Physical Only";
                    chkPhysicalOnly.Checked = false;
                    return;
                }
                if (radRepairFast.Checked)
                {
                    labelWarning2.Text = "Repair fast cannot be used with Physical Only";
                    chkPhysicalOnly.Checked = false;
                    return;
                }

                // Physical Only wins over Data Purity here, while chkDataPurity_CheckedChanged
                // unticks Physical Only instead, so the box ticked last is kept.
                if (chkDataPurity.Checked)
                {
                    // Unticking Data Purity runs its handler, which clears the label, so the
                    // warning is set after it.
                    chkDataPurity.Checked = false;
                    labelWarning2.Text = "PHYSICAL_ONLY AND DATA_PURITY cannot be run together";
                    return;
                }
            }
        }

        /// <summary>
        /// The label is cleared first, so the warning survives only when Physical Only had to be
        /// unticked.
        /// </summary>
        private void chkDataPurity_CheckedChanged(object sender, EventArgs e)
        {
            labelWarning2.Text = "";
            if (chkDataPurity.Checked == true)
            {
                if (chkPhysicalOnly.Checked)
                {
                    labelWarning2.Text = "PHYSICAL_ONLY AND DATA_PURITY cannot be run together";
                    chkPhysicalOnly.Checked = false;
                    return;
                }
            }

        }


        /// <summary>
        /// The three in-use radio buttons only matter while single-user mode is ticked, so they are
        /// enabled with it; unticking it restores the warning for whichever repair option is
        /// selected.
        /// </summary>
        private void chkDoSingleUser_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDoSingleUser.Checked == true)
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
        /// Picking a repair option clears Physical Only, since the two are refused together, and
        /// warns in labelWarning when single-user mode is off.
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
        /// labelWarning carries only the single-user warning, which does not apply to No Index.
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
        /// Default needs no single-user mode, so its warning is cleared.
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
