/*
 * Builds and runs a DBCC OPENTRAN script for a database picked from a list. Load fills the combo
 * with every database in master..sysdatabases and preselects the one whose name matches the Object
 * Explorer node, ignoring case. Execute checks that a database is chosen, builds the statement
 * with the ticked options and hands it to GuiUtil.RunSqlInNewWindow before closing the parent.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SSMSFather
{
    public class ucDBCCOPENTRAN : ucToInherit
    {
        private INodeInformation _nodeInfo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxDBNames;
        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.CheckBox chkTableResults;
        private System.Windows.Forms.CheckBox chkNoMsgs;
        private System.Windows.Forms.Button button1;

        public ucDBCCOPENTRAN(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;

            InitializeComponent();
        }

        private void ucDBCCOPENTRAN_Load(object sender, EventArgs e)
        {
            // Only the first column of each row is read, and it is used as the database name.
            System.Data.SqlClient.SqlDataReader sqldr = _frmParent.GetDataReaderFor("SELECT * FROM master..sysdatabases");
            if (sqldr == null)
            {
                MessageBox.Show("Unable to load list of databases");
                return;
            }

            int iMatchIndex = -1;
            // The node's own name is the database to preselect.
            string szCurDB = _nodeInfo.Name;

            while (sqldr.Read())
            {
                string sz = sqldr.GetString(0);
                if (sz.ToLower() == szCurDB.ToLower())
                {
                    iMatchIndex = comboBoxDBNames.Items.Add(sz);
                }
                else
                {
                    comboBoxDBNames.Items.Add(sz);
                }
            }

            // With -1, nothing is selected when no name matched.
            comboBoxDBNames.SelectedIndex = iMatchIndex;

            sqldr.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the name was typed or matched no database.
            if (this.comboBoxDBNames.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a database");
                return;
            }
            string szSQL = BuildSQL();
            // The script runs in a new window under the parent's CodeRunMode, and then the parent
            // is closed.
            GuiUtil.RunSqlInNewWindow(szSQL, _frmParent.CodeRunMode);
            _frmParent.Close();
        }

        /// <summary>
        /// A database must be selected, because indexing Items with -1 throws; the click checks it.
        /// </summary>
        private string BuildSQL()
        {
            string szDbName = this.comboBoxDBNames.Items[this.comboBoxDBNames.SelectedIndex].ToString();

            string szSQL = "";
            // bFirst makes the first ticked option open with " WITH " and puts a comma before any
            // later one. With both ticked, the result is "DBCC OPENTRAN('Sales') WITH NO_INFOMSGS,
            // TABLERESULTS\r\nGO\r\n".
            bool bFirst = true;

            // Quotes in the name are doubled so it stays one string literal.
            szSQL += "DBCC OPENTRAN('" + szDbName.Replace("'", "''") + "')";

            if (this.chkNoMsgs.Checked)
            {
                if (bFirst)
                {
                    szSQL += " WITH ";
                    bFirst = false;
                }
                else
                    szSQL += ", ";

                szSQL += "NO_INFOMSGS";
            }

            if (this.chkTableResults.Checked)
            {
                if (bFirst)
                {
                    szSQL += " WITH ";
                    bFirst = false;
                }
                else
                    szSQL += ", ";

                szSQL += "TABLERESULTS";
            }

            return szSQL + "\r\nGO\r\n";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that wires the Load and Execute click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxDBNames = new System.Windows.Forms.ComboBox();
            this.labelCDB = new System.Windows.Forms.Label();
            this.chkTableResults = new System.Windows.Forms.CheckBox();
            this.chkNoMsgs = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxDBNames
            // 
            this.comboBoxDBNames.FormattingEnabled = true;
            this.comboBoxDBNames.Location = new System.Drawing.Point(27, 66);
            this.comboBoxDBNames.Name = "comboBoxDBNames";
            this.comboBoxDBNames.Size = new System.Drawing.Size(255, 21);
            this.comboBoxDBNames.TabIndex = 3;
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(24, 33);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(126, 18);
            this.labelCDB.TabIndex = 2;
            this.labelCDB.Text = "DBCC OpenTran";
            // 
            // chkTableResults
            // 
            this.chkTableResults.AutoSize = true;
            this.chkTableResults.Location = new System.Drawing.Point(27, 94);
            this.chkTableResults.Name = "chkTableResults";
            this.chkTableResults.Size = new System.Drawing.Size(91, 17);
            this.chkTableResults.TabIndex = 4;
            this.chkTableResults.Text = "Table Results";
            this.chkTableResults.UseVisualStyleBackColor = true;
            // 
            // chkNoMsgs
            // 
            this.chkNoMsgs.AutoSize = true;
            this.chkNoMsgs.Location = new System.Drawing.Point(27, 117);
            this.chkNoMsgs.Name = "chkNoMsgs";
            this.chkNoMsgs.Size = new System.Drawing.Size(86, 17);
            this.chkNoMsgs.TabIndex = 5;
            this.chkNoMsgs.Text = "No InfoMsgs";
            this.chkNoMsgs.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(207, 117);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "E&xecute";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ucDBCCOPENTRAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkNoMsgs);
            this.Controls.Add(this.chkTableResults);
            this.Controls.Add(this.comboBoxDBNames);
            this.Controls.Add(this.labelCDB);
            this.Name = "ucDBCCOPENTRAN";
            this.Size = new System.Drawing.Size(318, 168);
            this.Load += new System.EventHandler(this.ucDBCCOPENTRAN_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
