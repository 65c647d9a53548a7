/*
 * Builds and runs the T-SQL that creates or alters a Service Broker remote service binding in one
 * database. The one-argument constructor sets create mode and takes the database name from the
 * node. The two-argument constructor sets alter mode and parses the database and binding names out
 * of the node's context path. On load, create mode fills the service and user lists. Alter mode
 * reads the binding's current settings from the catalog views, fills the same lists and locks the
 * fields that ALTER leaves alone. Execute checks the input, has BuildSQL assemble the statement,
 * runs it in a new window and closes the parent form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer; //INodeInformation
using Microsoft.SqlServer.Management.UI.VSIntegration;



namespace SSMSFather
{
    public class ucSOCreateRemoteServiceBinding : ucToInherit
    {
        /// <summary>
        /// Node that opened the form; the constructors read its Name or Context.
        /// </summary>
        private INodeInformation _nodeInfo;
        private bool _bIsAlter = false;
        /// <summary>
        /// Unescaped database name; every query doubles its ']' before wrapping it in brackets.
        /// </summary>
        private string _szDbName = "";
        /// <summary>
        /// Binding name parsed from the context; set only by the alter constructor.
        /// </summary>
        private string _szPresetRSBName = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelAuth;
        private System.Windows.Forms.RadioButton radSpecify;
        private System.Windows.Forms.RadioButton radDefault;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboServiceName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkAnonymous;
        private System.Windows.Forms.Label label4;
        private UserNameCombo userName;

        public ucSOCreateRemoteServiceBinding(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            // In create mode the node itself is the database, so its Name is the database name.
            this._szDbName = nodeInfo.Name;
            InitializeComponent();
        }

        public ucSOCreateRemoteServiceBinding(INodeInformation nodeInfo, bool bAlter)
        {
            _bIsAlter = true;
            _nodeInfo = nodeInfo;
            // For a context holding "/Database[@Name='Sales']", the slice between "=" and the next
            // "]" is "'Sales'". The quotes become spaces and Trim leaves Sales.
            int iIndexStart = nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length;
            int iIndexEnd = nodeInfo.Context.IndexOf("]", nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length);
            this._szDbName = nodeInfo.Context.Substring(iIndexStart, iIndexEnd - iIndexStart).Replace('\'', ' ').Trim();

            // Finds the bounds of the binding's quoted name in the same way; the slicing below
            // strips its quotes.
            iIndexStart = nodeInfo.Context.IndexOf("/ServiceBroker/RemoteServiceBinding[@Name=") + "/ServiceBroker/RemoteServiceBinding[@Name=".Length;
            iIndexEnd = nodeInfo.Context.IndexOf("]", iIndexStart);
            // For "[@Name='rsb1']", the slice is "'rsb1'" and the text between its outer quotes is
            // the binding name, with doubled quotes made single: 'O''Neil' gives O'Neil.
            this._szPresetRSBName = nodeInfo.Context.Substring(iIndexStart + 1, iIndexEnd - iIndexStart - 2).Replace("''", "'");

            InitializeComponent();
            // Set after InitializeComponent, because that call writes the CREATE title into this
            // label.
            labelCDB.Text = "Service Broker - ALTER Remote Service Binding";
        }

        /// <summary>
        /// Reloads the service combo from sys.services and selects the entry equal to szToSet.
        /// </summary>
        private void FillServiceList(string szToSet)
        {
            comboServiceName.Items.Clear();
            SqlDataReader sqlReader = null;
            // Doubling ']' keeps a name such as a]b intact inside brackets as [a]]b].
            string szDb = this._szDbName.Replace("]", "]]");
            if (this._bIsAlter)
            {//list all
                // Alter must list every service, because the binding's own service is already in
                // use and the create filter would drop it.
                sqlReader = this._frmParent.GetDataReaderFor("SELECT name FROM [" + szDb + "].sys.services");
            }
            else
            {//only list the services which are not in use
                // Leaves out services that already appear as remote_service_name in an existing
                // binding.
                sqlReader = this._frmParent.GetDataReaderFor("SELECT name FROM [" + szDb + "].sys.services WHERE name not in (SELECT remote_service_name FROM [" + szDb + "].sys.remote_service_bindings)");
            }

            // iSetIndex starts at 0, so when no service matches szToSet (including the empty
            // create call), the first service is selected; with none listed nothing is.
            int iCounter = 0, iSetIndex = 0;
            while (sqlReader.Read())
            {
                string szServiceName = sqlReader.GetString(0);
                comboServiceName.Items.Add(szServiceName);
                if (szServiceName == szToSet)
                {
                    iSetIndex = iCounter;
                }
                iCounter++;
            }
            if (comboServiceName.Items.Count > 0)
                comboServiceName.SelectedIndex = iSetIndex;
            // The reader is closed only after the loop has copied every name into the combo.
            sqlReader.Close();
        }

        private void ucSOCreateRemoteServiceBinding_Load(object sender, EventArgs e)
        {
            if (!_bIsAlter)
            {//create
                // An empty target means the first free service is preselected, if any exist.
                FillServiceList("");
                userName.FillList(this._frmParent._con, _szDbName);
            }
            else
            {
                textBoxName.Text = _szPresetRSBName;
                textBoxName.Enabled = false;

                string szDb = _szDbName.Replace("]", "]]");
                // Joins the binding to database_principals twice: once on principal_id for the
                // owner and once on remote_principal_id for the user. The four columns are read by
                // position below. The binding name is put in a string literal with its quotes
                // doubled.
                SqlDataReader sqlReader = this._frmParent.GetDataReaderFor("select rsb.remote_service_name, rsb.is_anonymous_on, dp.name, dp2.name from [" + szDb + "].sys.remote_service_bindings rsb join [" + szDb + "].sys.database_principals dp on dp.principal_id = rsb.principal_id join [" + szDb + "].sys.database_principals dp2 on dp2.principal_id = remote_principal_id WHERE rsb.name = '" + _szPresetRSBName.Replace("'", "''") + "';");
                // With no matching row, the user is told, the parent form closes and no field is
                // filled.
                if (!sqlReader.Read())
                {
                    sqlReader.Close();
                    System.Windows.Forms.MessageBox.Show("Unable to find the details of the \"" + _szPresetRSBName + "\" RemoteServiceBinding");
                    this._frmParent.Close();
                    return;
                }

                string szToSet = sqlReader.GetString(0);

                chkAnonymous.Checked = sqlReader.GetBoolean(1);

                string szAuthName = sqlReader.GetString(2);
                // An owner of dbo maps to the Default radio button, whose owner box already holds
                // dbo. Any other owner selects Specific and shows the name.
                if ("dbo" == szAuthName)
                {//be efficient but pointless
                    radDefault.Checked = true;
                }
                else
                {
                    radSpecify.Checked = true;
                    textBoxOwner.Text = szAuthName;
                }

                string szUserName = sqlReader.GetString(3);

                // Closed before FillList and FillServiceList issue their own queries through the
                // parent.
                sqlReader.Close();
                userName.FillList(this._frmParent._con, _szDbName);
                //be inefficient and get the same info twice but work on ease of readablity
                userName.SetUserName(szUserName);

                FillServiceList(szToSet);

                // With name, service and owner locked, only the user and the Anonymous flag can
                // change, which matches what BuildSQL emits for ALTER.
                comboServiceName.Enabled = false;
                panelAuth.Enabled = false;
            }

        }

        /// <summary>
        /// Rejects the click when no service is selected (SelectedIndex is -1) or the name is
        /// empty. Otherwise it runs the built script and closes the parent form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //checks
            if (comboServiceName.SelectedIndex <= -1)
            {
                System.Windows.Forms.MessageBox.Show("Please either choose a service from the drop down list");
                return;
            }

            if (textBoxName.Text.Length <= 0)
            {
                System.Windows.Forms.MessageBox.Show("Please enter a valid name");
                return;
            }

            string sql = BuildSQL();

            GuiUtil.RunSqlInNewWindow(sql, this._frmParent.CodeRunMode);

            this._frmParent.Close();
        }

        /// <summary>
        /// Example for create with name rsb1, default owner, service S, user U and Anonymous
        /// unchecked: "CREATE REMOTE SERVICE BINDING [rsb1]\r\n\tTO SERVICE 'S'\r\nWITH USER = U,
        /// ANONYMOUS = OFF\r\nGO\r\n".
        /// </summary>
        private string BuildSQL()
        {
            string sql = "";

            if (_bIsAlter)
            {
                sql = "ALTER ";
            }
            else
            {
                sql = "CREATE ";
            }

            //get basic
            sql += "REMOTE SERVICE BINDING [" + textBoxName.Text.Replace("]", "]]") + "]\r\n";

            // AUTHORIZATION is written only when creating with the Specific owner chosen; the name
            // is bracketed with ']' doubled.
            if (!radDefault.Checked && !_bIsAlter)
            {
                sql += "\tAUTHORIZATION [" + textBoxOwner.Text.Replace("]", "]]") + "]\r\n";
            }

            if (!_bIsAlter)
            {//in create
                // The service goes into a single-quoted string literal, so its quotes are doubled.
                sql += "\tTO SERVICE '" + comboServiceName.Items[comboServiceName.SelectedIndex].ToString().Replace("'", "''") + "'\r\n";
            }


            // The WITH clause is always written, and in both modes ANONYMOUS follows the checkbox.
            sql += "WITH USER = " + userName.GetUserName();

            if (chkAnonymous.Checked)
            {
                sql += ", ANONYMOUS = ON";
            }
            else
            {
                sql += ", ANONYMOUS = OFF";
            }

            // GO ends the batch in the script sent to the new window.
            sql += "\r\nGO\r\n";

            return sql;
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The two radio buttons share a panel, so switching fires both handlers, and the owner box
        /// is editable only under Specific.
        /// </summary>
        private void radDefault_CheckedChanged(object sender, EventArgs e)
        {
            textBoxOwner.Enabled = false;
        }

        private void radSpecify_CheckedChanged(object sender, EventArgs e)
        {
            textBoxOwner.Enabled = true;
        }

        private void comboBoxSchemaLabel_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxSchema_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base control release the
        /// child controls.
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
        /// Designer layout: Default starts checked and the owner box starts disabled holding dbo,
        /// matching what Load expects. Load runs through the handler wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelAuth = new System.Windows.Forms.Panel();
            this.radSpecify = new System.Windows.Forms.RadioButton();
            this.radDefault = new System.Windows.Forms.RadioButton();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboServiceName = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.userName = new UserNameCombo();
            this.chkAnonymous = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelAuth.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(24, 33);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(374, 18);
            this.labelCDB.TabIndex = 2;
            this.labelCDB.Text = "Service Broker - CREATE Remote Service Binding";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(389, 300);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "E&xecute";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(103, 75);
            this.textBoxName.MaxLength = 128;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(361, 20);
            this.textBoxName.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(58, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Owner:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // panelAuth
            // 
            this.panelAuth.Controls.Add(this.radSpecify);
            this.panelAuth.Controls.Add(this.radDefault);
            this.panelAuth.Controls.Add(this.textBoxOwner);
            this.panelAuth.Location = new System.Drawing.Point(104, 101);
            this.panelAuth.Name = "panelAuth";
            this.panelAuth.Size = new System.Drawing.Size(268, 55);
            this.panelAuth.TabIndex = 16;
            // 
            // radSpecify
            // 
            this.radSpecify.AutoSize = true;
            this.radSpecify.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radSpecify.Location = new System.Drawing.Point(29, 32);
            this.radSpecify.Name = "radSpecify";
            this.radSpecify.Size = new System.Drawing.Size(66, 17);
            this.radSpecify.TabIndex = 18;
            this.radSpecify.Text = "Specific:";
            this.radSpecify.UseVisualStyleBackColor = true;
            this.radSpecify.CheckedChanged += new System.EventHandler(this.radSpecify_CheckedChanged);
            // 
            // radDefault
            // 
            this.radDefault.AutoSize = true;
            this.radDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radDefault.Checked = true;
            this.radDefault.Location = new System.Drawing.Point(8, 9);
            this.radDefault.Name = "radDefault";
            this.radDefault.Size = new System.Drawing.Size(87, 17);
            this.radDefault.TabIndex = 17;
            this.radDefault.TabStop = true;
            this.radDefault.Text = "Default User:";
            this.radDefault.UseVisualStyleBackColor = true;
            this.radDefault.CheckedChanged += new System.EventHandler(this.radDefault_CheckedChanged);
            // 
            // textBoxOwner
            // 
            this.textBoxOwner.Enabled = false;
            this.textBoxOwner.Location = new System.Drawing.Point(110, 29);
            this.textBoxOwner.MaxLength = 128;
            this.textBoxOwner.Name = "textBoxOwner";
            this.textBoxOwner.Size = new System.Drawing.Size(122, 20);
            this.textBoxOwner.TabIndex = 16;
            this.textBoxOwner.Text = "dbo";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboServiceName);
            this.panel2.Location = new System.Drawing.Point(103, 163);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(350, 44);
            this.panel2.TabIndex = 17;
            // 
            // comboServiceName
            // 
            this.comboServiceName.FormattingEnabled = true;
            this.comboServiceName.Location = new System.Drawing.Point(19, 9);
            this.comboServiceName.Name = "comboServiceName";
            this.comboServiceName.Size = new System.Drawing.Size(214, 21);
            this.comboServiceName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(56, 175);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Service:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.userName);
            this.panel3.Controls.Add(this.chkAnonymous);
            this.panel3.Location = new System.Drawing.Point(104, 222);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(349, 42);
            this.panel3.TabIndex = 19;
            // 
            // userName
            // 
            this.userName.FormattingEnabled = true;
            this.userName.Location = new System.Drawing.Point(18, 13);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(214, 21);
            this.userName.TabIndex = 22;
            // 
            // chkAnonymous
            // 
            this.chkAnonymous.AutoSize = true;
            this.chkAnonymous.Location = new System.Drawing.Point(253, 13);
            this.chkAnonymous.Name = "chkAnonymous";
            this.chkAnonymous.Size = new System.Drawing.Size(81, 17);
            this.chkAnonymous.TabIndex = 21;
            this.chkAnonymous.Text = "Anonymous";
            this.chkAnonymous.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(67, 235);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "User:";
            // 
            // ucSOCreateRemoteServiceBinding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelCDB);
            this.Controls.Add(this.panelAuth);
            this.Name = "ucSOCreateRemoteServiceBinding";
            this.Size = new System.Drawing.Size(490, 405);
            this.Load += new System.EventHandler(this.ucSOCreateRemoteServiceBinding_Load);
            this.panelAuth.ResumeLayout(false);
            this.panelAuth.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
