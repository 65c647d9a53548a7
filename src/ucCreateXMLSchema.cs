/*
 * A dialog page that collects a name, an optional owner and XML schema text, then builds a CREATE
 * XML SCHEMA COLLECTION statement and runs it in a new query window. Both Load and the Execute
 * click use _frmParent, so AddToParentForm must be called before the page is shown. The Default
 * User/Specific radio pair only turns the owner box on or off. BuildSQL checks radDefault itself
 * to decide whether to put the owner in front of the name.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SSMSFather
{
    public class ucCreateXMLSchema : ucToInherit
    {
        private INodeInformation _nodeInfo;
        private IContainer components;
        private Label labelCDB;
        private Button button1;
        private Label label1;
        private TextBox textBoxName;
        private Label label3;
        private Panel panel1;
        private RadioButton radSpecify;
        private RadioButton radDefault;
        private TextBox textBoxOwner;
        private TextBox textBoxSchema;

        public ucCreateXMLSchema(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            InitializeComponent();
        }

        private void ucCreateXMLSchema_Load(object sender, EventArgs e)
        {
            _frmParent.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/350684e8-b3f6-4b58-9dbc-0f05cc776ebb.htm";
            _frmParent.StopMarquee();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string newQueryText = BuildSQL();
            GuiUtil.RunSqlInNewWindow(newQueryText, _frmParent.CodeRunMode);
            // After the query is handed off, the host form and this page are closed and disposed,
            // so the dialog runs only once.
            _frmParent.Close();
            _frmParent.Dispose();
            Dispose();
        }

        private string BuildSQL()
        {
            string str = "CREATE XML SCHEMA COLLECTION ";
            // The owner is added only when "Specific" is checked. Doubling any ] keeps the
            // bracketed identifier from ending early.
            if (!radDefault.Checked)
                str = str + "[" + textBoxOwner.Text.Replace("]", "]]") + "].";
            // For name a]b with the default owner, this gives CREATE XML SCHEMA COLLECTION [a]]b]
            // AS, then N'...' holding the schema with each ' doubled, then a GO line to end the
            // batch.
            return str + "[" + textBoxName.Text.Replace("]", "]]") + "]" + " AS \r\t" + "N'" + textBoxSchema.Text.Replace("'", "''") + "'" + "\r\nGO\r\n";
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelCDB = new Label();
            button1 = new Button();
            label1 = new Label();
            textBoxName = new TextBox();
            label3 = new Label();
            panel1 = new Panel();
            radSpecify = new RadioButton();
            radDefault = new RadioButton();
            textBoxOwner = new TextBox();
            textBoxSchema = new TextBox();
            panel1.SuspendLayout();
            SuspendLayout();
            labelCDB.AutoSize = true;
            labelCDB.Font = new Font("Tahoma", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelCDB.Location = new System.Drawing.Point(24, 33);
            labelCDB.Name = "labelCDB";
            labelCDB.Size = new System.Drawing.Size(301, 18);
            labelCDB.TabIndex = 2;
            labelCDB.Text = "CREATE XML Schema";
            button1.Location = new System.Drawing.Point(389, 407);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 6;
            button1.Text = "E&xecute";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(59, 76);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(38, 13);
            label1.TabIndex = 7;
            label1.Text = "Name:";
            textBoxName.Location = new System.Drawing.Point(103, 75);
            textBoxName.MaxLength = 128;
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(361, 20);
            textBoxName.TabIndex = 8;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(56, 110);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 13);
            label3.TabIndex = 11;
            label3.Text = "Owner:";
            label3.Click += new System.EventHandler(label3_Click);
            panel1.Controls.Add(radSpecify);
            panel1.Controls.Add(radDefault);
            panel1.Controls.Add(textBoxOwner);
            panel1.Location = new System.Drawing.Point(104, 101);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(360, 55);
            panel1.TabIndex = 16;
            radSpecify.AutoSize = true;
            radSpecify.CheckAlign = ContentAlignment.MiddleRight;
            radSpecify.Location = new System.Drawing.Point(29, 32);
            radSpecify.Name = "radSpecify";
            radSpecify.Size = new System.Drawing.Size(66, 17);
            radSpecify.TabIndex = 18;
            radSpecify.Text = "Specific:";
            radSpecify.UseVisualStyleBackColor = true;
            radSpecify.CheckedChanged += new System.EventHandler(radSpecify_CheckedChanged);
            radDefault.AutoSize = true;
            radDefault.CheckAlign = ContentAlignment.MiddleRight;
            radDefault.Checked = true;
            radDefault.Location = new System.Drawing.Point(8, 9);
            radDefault.Name = "radDefault";
            radDefault.Size = new System.Drawing.Size(87, 17);
            radDefault.TabIndex = 17;
            radDefault.TabStop = true;
            radDefault.Text = "Default User:";
            radDefault.UseVisualStyleBackColor = true;
            radDefault.CheckedChanged += new System.EventHandler(radDefault_CheckedChanged);
            textBoxOwner.Enabled = false;
            textBoxOwner.Location = new System.Drawing.Point(110, 29);
            textBoxOwner.MaxLength = 128;
            textBoxOwner.Name = "textBoxOwner";
            textBoxOwner.Size = new System.Drawing.Size(122, 20);
            textBoxOwner.TabIndex = 16;
            textBoxOwner.Text = "dbo";
            textBoxSchema.Location = new System.Drawing.Point(104, 162);
            textBoxSchema.Multiline = true;
            textBoxSchema.Name = "textBoxSchema";
            textBoxSchema.Size = new System.Drawing.Size(360, 239);
            textBoxSchema.TabIndex = 17;
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(textBoxSchema);
            Controls.Add(label3);
            Controls.Add(textBoxName);
            Controls.Add(label1);
            Controls.Add(button1);
            Controls.Add(labelCDB);
            Controls.Add(panel1);
            Name = "ucCreateXMLSchema";
            Size = new System.Drawing.Size(490, 456);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            Load += new System.EventHandler(ucCreateXMLSchema_Load);
            PerformLayout();
        }
    }
}
