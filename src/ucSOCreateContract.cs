/*
 * Builds a CREATE CONTRACT statement from a form and sends it to a new query window. On Load, the
 * names of the database's message types are read into a list. Each Add click puts a
 * ucContractMessageDetail row, given that list, at the bottom of a scrolling panel, and rows stack
 * at their index times their height. A row removing itself calls back RemoveMessageDetails, which
 * restacks the rest. Execute turns the name, the optional owner and the rows, in panel order, into
 * the statement, runs it through GuiUtil with the host's run mode and closes the host.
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
    public class ucSOCreateContract : ucToInherit
    {
        INodeInformation _nodeInfo = null;
        /// <summary>
        /// Names from the database's sys.service_message_types, filled at Load and handed to every
        /// row that Add creates; null until Load runs.
        /// </summary>
        List<string> _messageTypes = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCDB;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radSpecify;
        private System.Windows.Forms.RadioButton radDefault;
        private System.Windows.Forms.TextBox textBoxOwner;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelMessages;
        private System.Windows.Forms.Button buttonAddMessage;

        public ucSOCreateContract(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            InitializeComponent();
        }
        private void ucSOCreateContract_Load(object sender, EventArgs e)
        {
            _messageTypes = new List<string>();
            // The database comes from the node's name, with any "]" doubled so it cannot end the
            // bracketed identifier; the reader is closed once every row is read.
            SqlDataReader dr = _frmParent.GetDataReaderFor(
              "SELECT name FROM [" + _nodeInfo.Name.Replace("]", "]]") + "].sys.service_message_types");
            while (dr.Read())
            {
                _messageTypes.Add(dr.GetString(0));
            }
            dr.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With no rows the statement would have empty parentheses, so Execute stops and asks
            // for at least one.
            if (panelMessages.Controls.Count <= 0)
            {
                MessageBox.Show("Please Add some message types that are handled by this contract");
                return;
            }
            string szSql = BuildSQL();
            GuiUtil.RunSqlInNewWindow(szSql, _frmParent.CodeRunMode);
            _frmParent.Close();
        }


        /// <summary>
        /// Example: name C1, Default owner, and rows DEFAULT then Msg1 whose sender text is
        /// INITIATOR give CREATE CONTRACT [C1], then (, then \t[DEFAULT] SENT BY ANY, then \t,
        /// [Msg1] SENT BY INITIATOR, then a blank line and ).
        /// </summary>
        private string BuildSQL()
        {
            // "]" is doubled so the name stays inside the brackets.
            string szSql = "CREATE CONTRACT [" + textBoxName.Text.Replace("]", "]]") + "]\r\n";

            // AUTHORIZATION is written only for Specific, with the owner text as typed.
            if (!radDefault.Checked)
            {
                szSql += "\tAUTHORIZATION " + textBoxOwner.Text + "\r\n";
            }
            szSql += "(\r\n";

            ucContractMessageDetail ucTemp;
            string szMsgTypeName;
            bool bFirst = true;
            foreach (Control ctrl in panelMessages.Controls)
            {
                szSql += "\t";
                // The cast holds because only buttonAddMessage adds controls to this panel, each a
                // ucContractMessageDetail.
                ucTemp = (ucContractMessageDetail)ctrl;
                szMsgTypeName = ucTemp.GetMessageType();
                // The first row gets no comma; each later row starts with ", " after its tab.
                if (bFirst)
                    bFirst = false;
                else
                    szSql += ", ";

                // The DEFAULT message type is bracketed and always sent by ANY, whatever the row's
                // sender.
                if (szMsgTypeName == "DEFAULT")
                {
                    szSql += "[DEFAULT]" + " SENT BY ANY\r\n";
                }
                else
                    szSql += "[" + szMsgTypeName + "] SENT BY " + ucTemp.GetSender() + "\r\n";

            }

            szSql += "\r\n)";


            return szSql;
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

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

        /// <summary>
        /// Called back by a row; after removal the remaining rows move to i times their height to
        /// close the gap, so removing the middle one of three rows of height 30 leaves tops 0 and
        /// 30.
        /// </summary>
        public void RemoveMessageDetails(ucContractMessageDetail ucToDo)
        {
            panelMessages.Controls.Remove(ucToDo);
            ucToDo.Visible = false;
            for (int i = 0; i < panelMessages.Controls.Count; i++)
            {
                ucContractMessageDetail ucTemp = ((ucContractMessageDetail)(panelMessages.Controls[i]));
                ucTemp.Top = i * ucTemp.Height;
            }
        }

        private void buttonAddMessage_Click(object sender, EventArgs e)
        {
            ucContractMessageDetail ucNew = new ucContractMessageDetail(this);

            // The new row goes below the existing ones: with two rows of height 30 its top is 60.
            ucNew.Top = ucNew.Height * panelMessages.Controls.Count;
            ucNew.Visible = true;
            ucNew.SetMessageTypes(_messageTypes);
            panelMessages.Controls.Add(ucNew);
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
        /// Designer layout: Default User starts checked, the owner box starts disabled holding dbo,
        /// and panelMessages scrolls once the rows outgrow its height.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radSpecify = new System.Windows.Forms.RadioButton();
            this.radDefault = new System.Windows.Forms.RadioButton();
            this.textBoxOwner = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.buttonAddMessage = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(24, 33);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(260, 18);
            this.labelCDB.TabIndex = 2;
            this.labelCDB.Text = "Service Broker - CREATE Contract";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(389, 487);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.radSpecify);
            this.panel1.Controls.Add(this.radDefault);
            this.panel1.Controls.Add(this.textBoxOwner);
            this.panel1.Location = new System.Drawing.Point(104, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(268, 55);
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Message Types:";
            // 
            // panelMessages
            // 
            this.panelMessages.AutoScroll = true;
            this.panelMessages.Location = new System.Drawing.Point(104, 180);
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(360, 289);
            this.panelMessages.TabIndex = 18;
            // 
            // buttonAddMessage
            // 
            this.buttonAddMessage.Location = new System.Drawing.Point(15, 207);
            this.buttonAddMessage.Name = "buttonAddMessage";
            this.buttonAddMessage.Size = new System.Drawing.Size(75, 23);
            this.buttonAddMessage.TabIndex = 19;
            this.buttonAddMessage.Text = "&Add";
            this.buttonAddMessage.UseVisualStyleBackColor = true;
            this.buttonAddMessage.Click += new System.EventHandler(this.buttonAddMessage_Click);
            // 
            // ucSOCreateContract
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.buttonAddMessage);
            this.Controls.Add(this.panelMessages);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelCDB);
            this.Controls.Add(this.panel1);
            this.Name = "ucSOCreateContract";
            this.Size = new System.Drawing.Size(490, 531);
            this.Load += new System.EventHandler(this.ucSOCreateContract_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
