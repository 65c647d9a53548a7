/*
 * Lets the user pick a database and run DBCC CheckCatalog on it, optionally with NO_INFOMSGS. Load
 * fills the list from master..sysdatabases and preselects the database of the Object Explorer
 * node. Execute builds the statement, opens it in a new query window and then closes the parent
 * form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public partial class ucDBCCCheckCatalog : ucToInherit
    {
        /// <summary>
        /// Node whose Name picks the first selection in Load.
        /// </summary>
        private INodeInformation _nodeInfo;

        public ucDBCCCheckCatalog(INodeInformation nodeInfo)
        {
            this._nodeInfo = nodeInfo;
            InitializeComponent();
        }

        private void ucDBCCCheckCatalog_Load(object sender, EventArgs e)
        {
            // A null reader leaves the list empty, so Execute shows its prompt.
            SqlDataReader rdr = _frmParent.GetDataReaderFor("SELECT * FROM master..sysdatabases");
            if (rdr == null)
            {
                MessageBox.Show("Unable to load list of databases");
                return;
            }

            // Stays -1 when no name matches, leaving no selection. Execute asks for one.
            int indexToSelect = -1;

            string curDB = _nodeInfo.Name;

            while (rdr.Read())
            {
                string dbName = rdr.GetString(0);

                // The match ignores case; Items.Add returns the index that is kept for the match.
                if (dbName.ToLower() == curDB.ToLower())
                    indexToSelect = comboBoxDBNames.Items.Add(dbName);
                else
                    comboBoxDBNames.Items.Add(dbName);
            }

            comboBoxDBNames.SelectedIndex = indexToSelect;
            rdr.Close();
        }

        /// <summary>
        /// Needs a valid SelectedIndex. Single quotes in the name are doubled for the literal. For
        /// example, Sales with No Info Messages ticked gives DBCC CheckCatalog('Sales') WITH
        /// NO_INFOMSGS.
        /// </summary>
        private string BuildSQL()
        {
            string dbName = comboBoxDBNames.Items[comboBoxDBNames.SelectedIndex].ToString();

            string theSql = "";

            theSql += "DBCC CheckCatalog('" + dbName.Replace("'", "''") + "')";

            if (chkNoInfoMsgs.Checked)
                theSql += " WITH NO_INFOMSGS";
            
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
            string theSql = BuildSQL();

            // The script runs in a new window using the parent's CodeRunMode; after that the
            // parent form is closed.
            GuiUtil.RunSqlInNewWindow(theSql, _frmParent.CodeRunMode);

            _frmParent.Close();
        }

    }

}
