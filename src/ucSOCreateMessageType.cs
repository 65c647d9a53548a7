/*
 * Builds a CREATE or ALTER MESSAGE TYPE statement from a form and sends it to a new query window.
 * The one-argument constructor is for creating and takes the database name from the node; the
 * two-argument one is for altering and cuts the database and message type names out of the node's
 * context path. On Load the alter form reads the type's owner, validation and schema collection to
 * preset the controls, while the create form lists every schema collection. The validation choices
 * are bound by combo index: 0 NONE, 1 EMPTY, 2 WELL_FORMED_XML, 3 VALID_XML, and choice 3 also
 * shows the schema combo and its label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class ucSOCreateMessageType : ucToInherit
    {
        INodeInformation _nodeInfo = null;
        /// <summary>
        /// Database name used in the bracketed three-part names of the catalog queries.
        /// </summary>
        string _szDbName = "";
        /// <summary>
        /// Message type name from the node's context; only the alter constructor sets it.
        /// </summary>
        string _szPreSetMsgName = "";
        /// <summary>
        /// Chooses ALTER over CREATE in Load and BuildSQL; stays false after the one-argument
        /// constructor.
        /// </summary>
        bool _bIsAlter;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxValidation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxSchema;
        private System.Windows.Forms.Label comboBoxSchemaLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radSpecify;
        private System.Windows.Forms.RadioButton radDefault;
        private System.Windows.Forms.TextBox textBoxOwner;

        public ucSOCreateMessageType(INodeInformation nodeInfo, bool bIsAlter)
        {
            _nodeInfo = nodeInfo;
            InitializeComponent();
            // Example: a context holding /Database[@Name='Sales'] puts dbIndex on the opening
            // quote and dbLength up to the next "]", so the substring is 'Sales', whose quotes
            // become spaces that Trim removes, leaving Sales.
            int dbIndex = _nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length;
            int dbLength = _nodeInfo.Context.IndexOf("]",
                _nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length) - dbIndex;
            _szDbName = _nodeInfo.Context.Substring(dbIndex, dbLength).Replace('\'', ' ').Trim();

            // The search pattern ends in a quote but the added length does not, so the start lands
            // on the quote; for MessageType[@Name='Msg1'] the substring is 'Msg1' and the same
            // replace and trim leave Msg1.
            int iMsgTypeIndex = _nodeInfo.Context.IndexOf("/ServiceBroker/MessageType[@Name='") + "/ServiceBroker/MessageType[@Name=".Length;
            int iMsgTypeLength = _nodeInfo.Context.IndexOf("]", iMsgTypeIndex) - iMsgTypeIndex;
            _szPreSetMsgName = _nodeInfo.Context.Substring(iMsgTypeIndex, iMsgTypeLength).Replace('\'', ' ').Trim();
            _bIsAlter = true;
        }

        public ucSOCreateMessageType(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            _szDbName = _nodeInfo.Name;
            InitializeComponent();
            
            // Setting the index fires comboBoxValidation_SelectedIndexChanged, already wired by
            // InitializeComponent, which keeps the schema combo hidden for None.
            comboBoxValidation.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists every schema collection by name and selects the one whose xml_collection_id equals
        /// iSchemaIdtoSet; if no id matches, the first item is selected, and with no collections
        /// nothing is selected, which Execute then catches for choice 3.
        /// </summary>
        private void FillSchemaList(int iSchemaIdtoSet)
        {
            comboBoxSchema.Items.Clear();
            SqlDataReader dr2 = _frmParent.GetDataReaderFor(
                "SELECT xml_collection_id, name FROM [" + _szDbName.Replace("]", "]]") + "].sys.xml_schema_collections ORDER BY name"
                );
            int iSelectItem = 0;
            int i = 0;

            while (dr2.Read())
            {
                comboBoxSchema.Items.Add(dr2.GetString(1));
                if (dr2.GetInt32(0) == iSchemaIdtoSet)
                {
                    iSelectItem = i;
                }
                i++;
            }

            if (comboBoxSchema.Items.Count > 0)
                comboBoxSchema.SelectedIndex = iSelectItem;
            dr2.Close();
        }

        private void ucSOCreateMessageType_Load(object sender, EventArgs e)
        {
            _frmParent.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/98fe0fff-1a2e-4ca2-b37f-83a06fdf098e.htm";
            // Alter mode retitles the form and locks the name so the statement targets the preset
            // type.
            if (_bIsAlter)
            {
                labelCDB.Text = "Service Broker - ALTER Message Type";
                textBoxName.Text = _szPreSetMsgName;
                textBoxName.Enabled = false;
                // Returns the owner name, the validation code and the schema collection id of the
                // preset type; no row sends control to the else branch, which reports it and
                // closes the host.
                SqlDataReader dr2 = _frmParent.GetDataReaderFor(
                    "SELECT sp.name, smt.validation, smt.xml_collection_id FROM [" +
                    _szDbName.Replace("]", "]]") + "].sys.service_message_types smt join [" +
                    _szDbName.Replace("]", "]]") + "].sys.database_principals sp ON smt.principal_id =  sp.principal_id " +
                    "WHERE smt.name = '" + _szPreSetMsgName + "'"
                );
                if (dr2.Read())
                {
                    string szUserName = dr2.GetString(0);
                    // The owner is a user of the database. Any owner other than dbo switches to
                    // Specific and shows that name; dbo, which Default writes, leaves Default
                    // selected.
                    if ("dbo" != szUserName)
                    {
                        radSpecify.Checked = true;
                        textBoxOwner.Text = szUserName;
                    }
                  
                    // The code is trimmed before the switch; N and E map to indexes 0 and 1, and X
                    // maps to 3 or 2 depending on the collection id.
                    string szValidation = dr2.GetString(1).Trim();
                    switch (szValidation)
                    {
                        case "N":
                            comboBoxValidation.SelectedIndex = 0;
                            break;
                        case "E":
                            comboBoxValidation.SelectedIndex = 1;
                            break;
                        case "X":

                            int iSchemaId;
                            try
                            {
                                // An X type with no schema collection has a null
                                // xml_collection_id, so GetInt32 throws and the catch selects Well
                                // Formed XML instead.
                                iSchemaId = dr2.GetInt32(2);
                                comboBoxValidation.SelectedIndex = 3;
                                comboBoxSchema.Visible = true;
                                // The reader is closed and nulled before FillSchemaList opens its
                                // own, and the null stops the close after the switch from running
                                // a second time.
                                dr2.Close();
                                dr2 = null;
                                FillSchemaList(iSchemaId);
                            }
                            catch (Exception)
                            {
                                comboBoxValidation.SelectedIndex = 2;
                            }

                            break;
                        default:
                            MessageBox.Show("Unrecognised sys.service_message_types.validation");
                            _frmParent.Close();
                            break;

                    }
                }
                else
                {
                    MessageBox.Show("Unable to get the details of the \"" +
                        _szPreSetMsgName + "\" Service Message");
                    _frmParent.Close();
                }
                if (null != dr2)
                {
                    dr2.Close();
                    dr2 = null;
                }
            }
            else
            {
                // Create mode has no preset collection, so -1 is passed and the first collection,
                // if any, is selected.
                FillSchemaList(-1);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Valid XML needs a schema collection, and the database may have none.
            if (comboBoxValidation.SelectedIndex == 3 && comboBoxSchema.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a schema collection");
                return;
            }
            string szSql = BuildSQL();
            GuiUtil.RunSqlInNewWindow(szSql, _frmParent.CodeRunMode);
            _frmParent.Close();
        }


        /// <summary>
        /// Example, create mode with name Orders, Default owner and None: CREATE MESSAGE TYPE
        /// Orders, then \tVALIDATION = NONE, then a blank line and GO. The name and owner are
        /// written as typed, without brackets.
        /// </summary>
        private string BuildSQL()
        {
            string szSql = "";
            if (_bIsAlter)
                szSql = "ALTER ";
            else
                szSql = "CREATE ";

            szSql += "MESSAGE TYPE " + textBoxName.Text + "\r\n";

            // The create statement carries AUTHORIZATION inline; alter mode instead appends a
            // separate ALTER AUTHORIZATION after a GO.
            if (!_bIsAlter && !radDefault.Checked)
            {
                szSql += "\tAUTHORIZATION " + textBoxOwner.Text + "\r\n";
            }
            szSql += "\tVALIDATION = ";
            switch (comboBoxValidation.SelectedIndex)
            {
                case 0:
                    szSql += "NONE\r\n";
                    break;
                case 1:
                    szSql += "EMPTY\r\n";
                    break;
                case 2:
                    szSql += "WELL_FORMED_XML";
                    break;
                case 3:
                    // Index 3 requires a schema selected in comboBoxSchema; the click checks it.
                    szSql += "VALID_XML WITH SCHEMA COLLECTION ";
                    // The selected collection name is written as it appears in the list.
                    szSql += comboBoxSchema.Items[comboBoxSchema.SelectedIndex];
                    break;
            }
            // Alter mode always appends an ALTER AUTHORIZATION batch: to dbo for Default, to guest
            // when the typed owner is public in any case, else to the typed owner; Specific with
            // Public on type Orders writes ALTER AUTHORIZATION ON Message Type::Orders TO guest.
            if (_bIsAlter)
            {
                szSql += "\r\nGO\r\n";
                if (!radDefault.Checked)
                {
                    if ("public" == textBoxOwner.Text.ToLower())
                        szSql += "\tALTER AUTHORIZATION ON Message Type::" + textBoxName.Text + " TO guest\r\n";
                    else
                        szSql += "\tALTER AUTHORIZATION ON Message Type::" + textBoxName.Text + " TO " + textBoxOwner.Text + "\r\n";
                }
                else
                {
                    szSql += "\tALTER AUTHORIZATION ON Message Type::" + textBoxName.Text + " TO dbo\r\n";
                }
            }
            szSql += "\r\nGO\r\n";

            return szSql;
        }
        private void comboBoxValidation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hides the schema combo and label first, then shows them only for choice 3, so every
            // other choice leaves them hidden.
            comboBoxSchema.Visible = false;
            comboBoxSchemaLabel.Visible = false;
            if (comboBoxValidation.SelectedIndex == 3)
            {
                comboBoxSchema.Visible = true;
                comboBoxSchemaLabel.Visible = true;
            }
        }
        private void label3_Click(object sender, EventArgs e)
        {
        }

        private void radDefault_CheckedChanged(object sender, EventArgs e)
        {
            // Default writes no owner, so the owner box is locked; the Specific handler below
            // unlocks it.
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Validation items are added in the order BuildSQL's switch uses; the schema combo and its
        /// label start hidden, Default User starts checked and the owner box starts disabled with
        /// dbo.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxValidation = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxSchema = new System.Windows.Forms.ComboBox();
            this.comboBoxSchemaLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radSpecify = new System.Windows.Forms.RadioButton();
            this.radDefault = new System.Windows.Forms.RadioButton();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(24, 33);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(301, 18);
            this.labelCDB.TabIndex = 2;
            this.labelCDB.Text = "Service Broker - CREATE Message Type";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(389, 295);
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
            this.label1.Location = new System.Drawing.Point(59, 76);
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Validation:";
            // 
            // comboBoxValidation
            // 
            this.comboBoxValidation.FormattingEnabled = true;
            this.comboBoxValidation.Items.AddRange(new object[] {
            "None",
            "Empty",
            "Well Formed XML",
            "Valid XML with schema"});
            this.comboBoxValidation.Location = new System.Drawing.Point(103, 162);
            this.comboBoxValidation.Name = "comboBoxValidation";
            this.comboBoxValidation.Size = new System.Drawing.Size(233, 21);
            this.comboBoxValidation.TabIndex = 10;
            this.comboBoxValidation.SelectedIndexChanged += new System.EventHandler(this.comboBoxValidation_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(56, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Owner:";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // comboBoxSchema
            // 
            this.comboBoxSchema.FormattingEnabled = true;
            this.comboBoxSchema.Location = new System.Drawing.Point(103, 189);
            this.comboBoxSchema.Name = "comboBoxSchema";
            this.comboBoxSchema.Size = new System.Drawing.Size(233, 21);
            this.comboBoxSchema.TabIndex = 14;
            this.comboBoxSchema.Visible = false;
            this.comboBoxSchema.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchema_SelectedIndexChanged);
            // 
            // comboBoxSchemaLabel
            // 
            this.comboBoxSchemaLabel.AutoSize = true;
            this.comboBoxSchemaLabel.Location = new System.Drawing.Point(48, 192);
            this.comboBoxSchemaLabel.Name = "comboBoxSchemaLabel";
            this.comboBoxSchemaLabel.Size = new System.Drawing.Size(49, 13);
            this.comboBoxSchemaLabel.TabIndex = 13;
            this.comboBoxSchemaLabel.Text = "Schema:";
            this.comboBoxSchemaLabel.Visible = false;
            this.comboBoxSchemaLabel.Click += new System.EventHandler(this.comboBoxSchemaLabel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radSpecify);
            this.panel1.Controls.Add(this.radDefault);
            this.panel1.Controls.Add(this.textBoxOwner);
            this.panel1.Location = new System.Drawing.Point(104, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(383, 55);
            this.panel1.TabIndex = 16;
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
            // ucSOCreateMessageType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.comboBoxSchema);
            this.Controls.Add(this.comboBoxSchemaLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxValidation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelCDB);
            this.Controls.Add(this.panel1);
            this.Name = "ucSOCreateMessageType";
            this.Size = new System.Drawing.Size(490, 341);
            this.Load += new System.EventHandler(this.ucSOCreateMessageType_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
