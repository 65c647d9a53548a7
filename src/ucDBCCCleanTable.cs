/*
 * Builds a DBCC CleanTable script for one table or view and runs it in a new query window. The
 * constructor reads the database name from the Object Explorer node's context. Load lists that
 * database's tables and views as [schema].[name] and preselects the node's own. On Execute,
 * BuildSQL places the DBCC call between an optional switch to single-user mode and the switch
 * back, and the script goes to GuiUtil.RunSqlInNewWindow before the parent is closed.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SSMSFather
{
    public class ucDBCCCleanTable : ucToInherit
    {
        private INodeInformation _nodeInfo;
        /// <summary>
        /// Database name parsed from the node's context; the Load query and every generated
        /// statement use it.
        /// </summary>
        private string _szDbName;
        private string _szTableName;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.ComboBox comboBoxTableNames;
        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Panel panelSOOptions;
        private System.Windows.Forms.CheckBox chkDoSingleUser;
        private System.Windows.Forms.RadioButton radKill;
        private System.Windows.Forms.RadioButton radWaitForTrans;
        private System.Windows.Forms.RadioButton radFailOnInUse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelWarning2;
        private NumericTextBox textBoxBatchSize;
        private System.Windows.Forms.Label label2;

        public ucDBCCCleanTable(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;

            
            // The name runs from the first "/Database[@Name=" to its closing bracket, so
            // "/Database[@Name='Sales']" gives "'Sales'", and splitting on the quote keeps the
            // middle piece, "Sales".
            int iIndex = _nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length;
            int iIndex2 = _nodeInfo.Context.IndexOf("]", iIndex);
            _szDbName = _nodeInfo.Context.Substring(iIndex, iIndex2 - iIndex).Split('\'')[1].Trim();

            _szTableName = nodeInfo.Name;

            InitializeComponent();
        }

        private void ucDBCCCleanTable_Load(object sender, EventArgs e)
        {
            // The ']' is doubled so the name stays one bracketed identifier. Both user tables (U)
            // and views (V) are listed, by schema and name.
            System.Data.SqlClient.SqlDataReader sqldr = _frmParent.GetDataReaderFor("SELECT s.name, o.name FROM [" + this._szDbName.Replace("]", "]]") + "].sys.sysobjects o JOIN [" + this._szDbName.Replace("]", "]]") + "].sys.schemas s ON s.schema_id = o.uid WHERE o.type = 'U' or o.type = 'V' ORDER BY s.name, o.name");
            // With no reader the combo stays empty, so Execute can only report that nothing is
            // chosen.
            if (sqldr == null)
            {
                MessageBox.Show("Unable to load list of tables in the database");
                return;
            }

            // Stays -1 when no name matches the node's, ignoring case, so the combo shows no
            // selection. Names are bracketed with their schema, e.g. [dbo].[Orders]; the node's
            // schema ends its context, "... and @Schema='dbo']".
            int iMatchIndex = -1;
            int iSchema = _nodeInfo.Context.LastIndexOf("@Schema='") + "@Schema='".Length;
            // Length - iSchema - 2 cuts off the closing "']". The schema's doubled quotes are
            // undone before ']' is doubled, so the name is bracketed the same way as each listed
            // row.
            string szObjectName = "[" + _nodeInfo.Context.Substring(iSchema, _nodeInfo.Context.Length - iSchema - 2).Replace("''", "'").Replace("]", "]]") + "].[" + _nodeInfo.Name.Replace("]", "]]") + "]";

            while (sqldr.Read())
            {
                string sz = "[" + sqldr.GetString(0).Replace("]", "]]") + "].[" + sqldr.GetString(1).Replace("]", "]]") + "]";
                if (sz.ToLower() == szObjectName.ToLower())
                {
                    // Add returns the new item's index; if several names match, the last one is
                    // kept.
                    iMatchIndex = comboBoxTableNames.Items.Add(sz);
                }
                else
                {
                    comboBoxTableNames.Items.Add(sz);
                }
            }

            // With -1 the combo shows no selection.
            comboBoxTableNames.SelectedIndex = iMatchIndex;

            sqldr.Close();
        }



        /// <summary>
        /// Returns, for example, "ALTER DATABASE [Sales]\r\nSET SINGLE_USER WITH ROLLBACK
        /// IMMEDIATE\r\nGO\r\n". The three radio buttons share one panel, so at most one WITH
        /// clause is added. BuildSQL calls it only when the box is ticked.
        /// </summary>
        private string BuildSingleUser()
        {
            string strBuild = "ALTER DATABASE [" + this._szDbName.Replace("]", "]]") + "]\r\n";


            if (this.chkDoSingleUser.Checked)
            {
                strBuild += "SET SINGLE_USER";
                if (this.radKill.Checked)
                    strBuild += " WITH ROLLBACK IMMEDIATE";
                if (this.radFailOnInUse.Checked)
                    strBuild += " WITH NO_WAIT";
                if (this.radWaitForTrans.Checked)
                {
                    //leave it as is as its default
                }
            }

            // GO puts the ALTER in its own batch ahead of the DBCC call.
            return strBuild + "\r\nGO\r\n";
        }

        /// <summary>
        /// The leading GO ends the DBCC batch, so MULTI_USER is set in a later batch after
        /// CleanTable has run.
        /// </summary>
        private string BuildMultiUser()
        {
            return "\r\nGO\r\n" + "ALTER DATABASE [" + this._szDbName.Replace("]", "]]") + "]\r\nSET MULTI_USER\r\nGO\r\n";
        }


        /// <summary>
        /// Order is single user, DBCC, then multi user. A table must be selected, because indexing
        /// Items with -1 throws; the click checks it.
        /// </summary>
        private string BuildSQL()
        {
            string szTableName = this.comboBoxTableNames.Items[this.comboBoxTableNames.SelectedIndex].ToString();
            string str = "";

            if (this.chkDoSingleUser.Checked)
                str += BuildSingleUser();


            // Both names are string literals, so quotes are doubled ("O'Hara" becomes 'O''Hara').
            // The table's listed name is already bracketed with its schema, e.g. [dbo].[Orders].
            str += "DBCC CleanTable('" + this._szDbName.Replace("'", "''") + "', '" + szTableName.Replace("'", "''") + "'";

            // The batch size text goes in unquoted. Its default is "0"; an empty box leaves it out.
            if (textBoxBatchSize.Text.Length > 0)
                str += ", " + textBoxBatchSize.Text;
            // With the default batch size, the call reads DBCC CleanTable('Sales',
            // '[dbo].[Orders]', 0).
            str += ")";

            // MULTI_USER is added under the same check as SINGLE_USER, so the two are always added
            // together.
            if (this.chkDoSingleUser.Checked)
                str += BuildMultiUser();

            return str;
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the name was typed or matched no table or view.
            if (this.comboBoxTableNames.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a table or view");
                return;
            }
            string szSQL = BuildSQL();
            // The script runs in a new window under the parent's CodeRunMode, and then the parent
            // is closed.
            GuiUtil.RunSqlInNewWindow(szSQL, _frmParent.CodeRunMode);
            _frmParent.Close();
        }

        /// <summary>
        /// The radio buttons start disabled with "Fail if DB is in use" checked, so ticking the box
        /// without changing them gives WITH NO_WAIT. Unticking disables them but keeps their state.
        /// </summary>
        private void chkDoSingleUser_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkDoSingleUser.Checked)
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
            }
        }

        private void radFailOnInUse_CheckedChanged(object sender, EventArgs e)
        {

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
        /// Designer layout. It sets the batch size default to "0" and wires the Load, Click and
        /// CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.comboBoxTableNames = new System.Windows.Forms.ComboBox();
            this.buttonExecute = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.panelSOOptions = new System.Windows.Forms.Panel();
            this.radFailOnInUse = new System.Windows.Forms.RadioButton();
            this.radKill = new System.Windows.Forms.RadioButton();
            this.radWaitForTrans = new System.Windows.Forms.RadioButton();
            this.chkDoSingleUser = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWarning2 = new System.Windows.Forms.Label();
            this.textBoxBatchSize = new NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelSOOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(28, 30);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(136, 18);
            this.labelCDB.TabIndex = 0;
            this.labelCDB.Text = "DBCC CleanTable";
            // 
            // comboBoxTableNames
            // 
            this.comboBoxTableNames.FormattingEnabled = true;
            this.comboBoxTableNames.Location = new System.Drawing.Point(31, 63);
            this.comboBoxTableNames.Name = "comboBoxTableNames";
            this.comboBoxTableNames.Size = new System.Drawing.Size(255, 21);
            this.comboBoxTableNames.TabIndex = 1;
            // 
            // buttonExecute
            // 
            this.buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExecute.Location = new System.Drawing.Point(445, 321);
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
            this.panelSOOptions.Location = new System.Drawing.Point(34, 154);
            this.panelSOOptions.Name = "panelSOOptions";
            this.panelSOOptions.Size = new System.Drawing.Size(252, 190);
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
            this.label1.Location = new System.Drawing.Point(271, 120);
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
            // textBoxBatchSize
            // 
            this.textBoxBatchSize.Location = new System.Drawing.Point(186, 90);
            this.textBoxBatchSize.Name = "textBoxBatchSize";
            this.textBoxBatchSize.Size = new System.Drawing.Size(100, 20);
            this.textBoxBatchSize.TabIndex = 10;
            this.textBoxBatchSize.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(119, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Batch Size:";
            // 
            // ucDBCCCleanTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxBatchSize);
            this.Controls.Add(this.labelWarning2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelSOOptions);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.buttonExecute);
            this.Controls.Add(this.comboBoxTableNames);
            this.Controls.Add(this.labelCDB);
            this.Name = "ucDBCCCleanTable";
            this.Size = new System.Drawing.Size(542, 443);
            this.Load += new System.EventHandler(this.ucDBCCCleanTable_Load);
            this.panelSOOptions.ResumeLayout(false);
            this.panelSOOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
