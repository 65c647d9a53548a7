/*
 * Builds a Service Broker CREATE SERVICE or ALTER SERVICE script for one database and opens it in
 * a new query window. The constructor used sets the mode: one takes the database name from the
 * node itself, the other parses the database and service names out of the node's context path. On
 * load the control reads contract and queue names from the database catalog through the parent
 * form's data reader. In alter mode it also preselects the service's queue and adds a
 * ucServiceDetail row for each contract the service uses. Rows call back into RemoveServiceDetails
 * and ServiceDetailsSet, which keep _contractsToRemove in step, and the Execute click validates
 * the input, calls BuildSQL and closes the parent form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Data.SqlClient;

namespace SSMSFather
{
    public class ucSOCreateService : ucToInherit
    {
        private INodeInformation _nodeInfo;
        /// <summary>
        /// Selects CREATE or ALTER behaviour in Load, in BuildSQL and in whether removed rows are
        /// tracked for dropping.
        /// </summary>
        private bool _bIsAlter;
        private string _szDbName;
        /// <summary>
        /// Set only by the alter constructor; the existing service's name, used both in the lookup
        /// queries and in the ALTER statement.
        /// </summary>
        private string _szPreSetServiceName;
        /// <summary>
        /// Every contract name in the database, filled on load and offered as the choices in each
        /// row.
        /// </summary>
        private List<string> _contracts;
        /// <summary>
        /// Keyed by the contract name of a removed row; true means BuildSQL emits DROP CONTRACT for
        /// it, false means the name was chosen again in a row, so the drop is cancelled.
        /// </summary>
        private Dictionary<string, bool> _contractsToRemove;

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
        private Label label2;
        private Panel panelContracts;
        private Button buttonAddContract;
        private Panel panel2;
        private ComboBox comboQueueName;
        private Label label4;
        private Panel panel3;
        private RadioButton radContractsSpecify;
        private RadioButton radContractsNone;

        /// <summary>
        /// Create mode: the node is taken to be the database node, so its name is the database
        /// name.
        /// </summary>
        public ucSOCreateService(INodeInformation nodeInfo)
        {
            _nodeInfo = nodeInfo;
            _bIsAlter = false;
            _szDbName = nodeInfo.Name;
            InitializeComponent();
        }
        /// <summary>
        /// Always sets alter mode, whatever bIsAlter holds.
        /// </summary>
        public ucSOCreateService(INodeInformation nodeInfo, bool bIsAlter)
        {
            _bIsAlter = true;
            _nodeInfo = nodeInfo;

            // Example: for a context containing "/Database[@Name='Sales']", start is just past the
            // "=", end is the next "]", and the substring "'Sales'" with quotes turned to spaces
            // and trimmed gives "Sales".
            int iPosStartRef = _nodeInfo.Context.IndexOf("/Database[@Name=") + ("/Database[@Name=").Length;
            int iPosEndRef = _nodeInfo.Context.IndexOf("]", _nodeInfo.Context.IndexOf("/Database[@Name=") + ("/Database[@Name=").Length);
            _szDbName = _nodeInfo.Context.Substring(iPosStartRef, iPosEndRef - iPosStartRef).Replace('\'', ' ').Trim();

            // The length added includes the "=", so start lands just past it; "'S1'" up to the
            // next "]" splits on quotes into "", "S1", "" and element 1 is the name.
            iPosStartRef = _nodeInfo.Context.IndexOf("/ServiceBroker/BrokerService[@Name") + ("/ServiceBroker/BrokerService[@Name=").Length;
            iPosEndRef = _nodeInfo.Context.IndexOf("]", iPosStartRef);
            _szPreSetServiceName = _nodeInfo.Context.Substring(iPosStartRef, iPosEndRef - iPosStartRef).Split('\'')[1].Trim();

            // Created here because Load creates this dictionary only in create mode.
            _contractsToRemove = new Dictionary<string,bool>();

            InitializeComponent();
        }

        /// <summary>
        /// Doubles closing brackets so a name can sit inside [ ]: a]b becomes a]]b. Null is
        /// returned as is.
        /// </summary>
        private static string EscapeIdentifier(string szValue)
        {
            return szValue == null ? szValue : szValue.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles single quotes for use inside a T-SQL string literal: O'Neil becomes O''Neil.
        /// Null is returned as is.
        /// </summary>
        private static string EscapeLiteral(string szValue)
        {
            return szValue == null ? szValue : szValue.Replace("'", "''");
        }

        /// <summary>
        /// Loads every queue name in name order and selects the one equal to szSetQueue under an
        /// exact, case-sensitive match. If no name matches, iPos stays 0 and the first queue is
        /// selected.
        /// </summary>
        private void FillQueueList(string szSetQueue)
        {
            comboQueueName.Items.Clear();
            int iCurr = 0;
            int iPos = 0;
            string szName;
            SqlDataReader dr = _frmParent.GetDataReaderFor("SELECT name FROM [" + EscapeIdentifier(_szDbName) + "].sys.service_queues ORDER BY name");
            
            while (dr.Read())
            {
                szName = dr.GetString(0);
                comboQueueName.Items.Add(szName);
                if (szName == szSetQueue)
                {
                    // iCurr is the index the name just added got in the combo.
                    iPos = iCurr;
                }
                iCurr++;
            }
            comboQueueName.SelectedIndex = iPos;
            dr.Close();
        }
        /// <summary>
        /// Create-mode variant: nothing is selected, so button1_Click's queue check forces the user
        /// to pick one.
        /// </summary>
        private void FillQueueList()
        {
            comboQueueName.Items.Clear();
            SqlDataReader dr = _frmParent.GetDataReaderFor("SELECT name FROM [" + EscapeIdentifier(_szDbName) + "].sys.service_queues ORDER BY name");
            while (dr.Read())
            {
                comboQueueName.Items.Add(dr.GetString(0));
            }
            dr.Close();
        }
        /// <summary>
        /// Replaces _contracts on each call; rows hold the list they were given.
        /// </summary>
        private void GetAllContracts()
        {
            _contracts = new List<string>();
            SqlDataReader dr = _frmParent.GetDataReaderFor("SELECT name FROM [" + EscapeIdentifier(_szDbName) + "].sys.service_contracts ORDER BY name");
            while (dr.Read())
            {
                _contracts.Add(dr.GetString(0));
            }
            dr.Close();
        }

        private void ucSOCreateService_Load(object sender, EventArgs e)
        {
            // Runs first because the rows created below need _contracts.
            GetAllContracts();
            if (!_bIsAlter)
            {
                FillQueueList();
                _contractsToRemove = new Dictionary<string, bool>();
                return;
            }
            else
            {
                // The name is locked since ALTER SERVICE targets the existing service.
                textBoxName.Text = _szPreSetServiceName;
                textBoxName.Enabled = false;

                SqlDataReader dr = _frmParent.GetDataReaderFor("SELECT sq.name FROM [" + EscapeIdentifier(_szDbName) + "].sys.services svc join ["
                                                               + EscapeIdentifier(_szDbName) + "].sys.service_queues sq on svc.service_queue_id = sq.object_id WHERE svc.name = '" + EscapeLiteral(_szPreSetServiceName) + "';");
                string szQueueToSet;

                // The reader is closed before FillQueueList opens another and set to null so the
                // check below does not close it twice. If the service has no queue row, the combo
                // stays empty and Execute refuses to run.
                if (dr.Read())
                {
                    szQueueToSet = dr.GetString(0);
                    dr.Close();
                    dr = null;
                    FillQueueList(szQueueToSet);
                }

                if (dr != null)
                {
                    dr.Close();
                }

                // Lists the contracts the service uses now, joining services to contract usages to
                // contracts.
                dr = _frmParent.GetDataReaderFor("SELECT \r\n                        \tsc.name \r\n                        FROM \r\n\t                        ["
                                                                          + EscapeIdentifier(_szDbName) + "].sys.services svc join ["
                                                                          + EscapeIdentifier(_szDbName) + "].sys.service_contract_usages scu on svc.service_id = scu.service_id\r\n\t\t\t\t\t                join ["
                                                                          + EscapeIdentifier(_szDbName) + "].sys.service_contracts sc on sc.service_contract_id = scu.service_contract_id\r\n                        WHERE\r\n                            svc.name = '"
                                                                          + EscapeLiteral(_szPreSetServiceName) + "';");

                bool bFoundRef = false;
                while (dr.Read())
                {
                    ucServiceDetail ucToDo = new ucServiceDetail(this);
                    // Rows are stacked by count times height, so the third row gets Top = 2 ×
                    // Height.
                    ucToDo.Top = ucToDo.Height * panelContracts.Controls.Count;
                    ucToDo.SetServiceDetails(_contracts, dr.GetString(0));
                    ucToDo.Visible = true;
                    panelContracts.Controls.Add(ucToDo);
                    bFoundRef = true;
                }

                // With no contracts, checking None disables the contract panel and Add button
                // through the CheckedChanged handlers.
                if (!bFoundRef)
                {
                    radContractsNone.Checked = true;
                }
                dr.Close();
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Checks run in order: at least one row unless None is chosen, then a queue, then a
            // contract chosen in every row.
            if (panelContracts.Controls.Count <= 0 && !radContractsNone.Checked)
            {
                MessageBox.Show("Please add at least one contract that is handled by this service or choose \"None\" for the cotracts");
                return;
            }
            if (comboQueueName.SelectedIndex <= -1)
            {
                MessageBox.Show("Please choose a queue name");
                return;
            }
            bool bContractNotChosen = false;
            // Every row without a chosen contract is scrolled into view in turn, so the last such
            // row ends up visible.
            foreach (ucServiceDetail ucToDo in panelContracts.Controls)
            {
                if (!ucToDo.HasGotChosenContract())
                {
                    bContractNotChosen = true;
                    panelContracts.ScrollControlIntoView(ucToDo);
                }
            }
            if (bContractNotChosen)
            {
                MessageBox.Show("Please make sure each contact has a chosen name");
                return;
            }

            string szSQL = BuildSQL();

            // The script runs in a new window in the parent's code run mode, and then the parent
            // form closes.
            GuiUtil.RunSqlInNewWindow(szSQL, _frmParent.CodeRunMode);
            _frmParent.Close();
        }

        /// <summary>
        /// Returns the script text; in create mode it ends with GO, and in alter mode it is a
        /// single ALTER SERVICE statement.
        /// </summary>
        private string BuildSQL()
        {
            string szSQL;
            string szContractHere;
            if (!_bIsAlter)
            {
                // Example output: "CREATE SERVICE [S]\r\n\tON QUEUE [Q] (\r\n\t[C1],
                // \r\n\t[C2]\r\n)\r\nGO\r\n".
                szSQL = "CREATE SERVICE [" + EscapeIdentifier(textBoxName.Text) + "]\r\n";
                if (!radDefault.Checked)
                {
                    szSQL += "\tAUTHORIZATION " + textBoxOwner.Text + "\r\n";
                }
                szSQL += "\tON QUEUE [" + EscapeIdentifier(comboQueueName.Items[comboQueueName.SelectedIndex].ToString()) + "]";
                // With None checked, the contract list and its parentheses are left out entirely.
                if (!radContractsNone.Checked)
                {
                    bool bFirst = true;
                    szSQL += " (";
                    foreach (ucServiceDetail ucToDo in panelContracts.Controls)
                    {
                        if (bFirst)
                        {
                            bFirst = false;
                        }
                        else
                        {
                            szSQL += ", ";
                        }
                        szContractHere = ucToDo.GetContractName();
                        szSQL += "\r\n\t[" + szContractHere + "]";
                    }
                    szSQL += "\r\n)";
                }
                szSQL += "\r\nGO\r\n";
                return szSQL;
            }
            else
            {
                // Opens with ALTER SERVICE, an optional AUTHORIZATION and ON QUEUE, and then
                // builds a parenthesised list of DROP and ADD clauses separated by commas.
                szSQL = "ALTER SERVICE [" + _szPreSetServiceName + "]\r\n\t";
                if (!radDefault.Checked)
                {
                    szSQL += "\tAUTHORIZATION " + textBoxOwner.Text + "\r\n\t";
                }
                szSQL += "ON QUEUE [" + EscapeIdentifier(comboQueueName.Items[comboQueueName.SelectedIndex].ToString()) + "]";

                szSQL += "\r\n\t(";
                bool bFirst;
                // With None checked, every row still shown and every removed name flagged true
                // gets DROP CONTRACT, so the service ends up with no contracts.
                if (radContractsNone.Checked)
                {
                    bFirst = true;
                    foreach (ucServiceDetail ucToDo in panelContracts.Controls)
                    {
                        if (bFirst)
                        {
                            bFirst = false;
                        }
                        else
                        {
                            szSQL += ", ";
                        }
                        szSQL += "DROP CONTRACT [" + ucToDo.GetContractName() + "]";
                    }
                    foreach (string szToRemove in _contractsToRemove.Keys)
                    {
                        if (_contractsToRemove[szToRemove])
                        {
                            // A removed row that had no contract chosen is skipped.
                            if (szToRemove.Length == 0)
                            {
                                continue;
                            }
                            if (bFirst)
                            {
                                bFirst = false;
                            }
                            else
                            {
                                szSQL += ", ";
                            }
                            szSQL += "DROP CONTRACT [" + szToRemove + "]\r\n";
                        }
                    }
                }
                else
                {
                    bFirst = true;
                    // Otherwise only removed names still flagged true are dropped, and only rows
                    // added during this session are added; existing rows that were left alone
                    // produce no clause.
                    foreach (string szToRemove in _contractsToRemove.Keys)
                    {
                        if (_contractsToRemove[szToRemove])
                        {
                            // A removed row that had no contract chosen is skipped.
                            if (szToRemove.Length == 0)
                            {
                                continue;
                            }
                            if (bFirst)
                            {
                                bFirst = false;
                            }
                            else
                            {
                                szSQL += ", ";
                            }
                            szSQL += "DROP CONTRACT [" + szToRemove + "]\r\n";
                        }
                    }

                    foreach (ucServiceDetail ucToDo in panelContracts.Controls)
                    {
                        // Rows loaded from the existing service are skipped, since their contract
                        // is already in use.
                        if (ucToDo.WasAddedAfterCreation)
                        {
                            if (bFirst)
                            {
                                bFirst = false;
                            }
                            else
                            {
                                szSQL += ", ";
                            }
                            szContractHere = ucToDo.GetContractName();
                            szSQL += "\r\n\tADD CONTRACT [" + szContractHere + "]";
                        }
                    }
                }
                szSQL += ")";
                // When no clause was written, the text ends in "\r\n\t()", and replacing "()" with
                // a space drops the empty list, leaving "ON QUEUE [Q]\r\n\t ".
                return szSQL.Replace("()", " ");
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The owner box is usable only when a specific owner is chosen; it starts disabled holding
        /// "dbo".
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
        /// <summary>
        /// Called by a row to delete itself. The remaining rows are restacked from Top 0 so no gap
        /// is left. In alter mode the row's contract name is recorded for dropping, and a name is
        /// recorded only once. An empty name from a row with no choice is also recorded, but
        /// BuildSQL skips it.
        /// </summary>
        public void RemoveServiceDetails(ucServiceDetail ucToDo)
        {
            panelContracts.Controls.Remove(ucToDo);
            ucToDo.Visible = false;

            for (int iCount = 0; iCount < panelContracts.Controls.Count; iCount++)
            {
                ucServiceDetail ucDetail = (ucServiceDetail)panelContracts.Controls[iCount];
                ucDetail.Top = iCount * ucDetail.Height;
            }
            // After the first removal of a name, later removals of rows with the same name leave
            // its existing flag unchanged.
            if (_bIsAlter && !_contractsToRemove.ContainsKey(ucToDo.GetContractName()))
            {
                _contractsToRemove.Add(ucToDo.GetContractName(), true);
            }
        }

        /// <summary>
        /// Called by a row when its contract is set. If that name was marked as removed, the mark
        /// is cleared so no DROP is written, and the row's combo is locked.
        /// </summary>
        public void ServiceDetailsSet(ucServiceDetail ucToDo)
        {
            if (_bIsAlter && _contractsToRemove.ContainsKey(ucToDo.GetContractName()))
            {
                _contractsToRemove[ucToDo.GetContractName()] = false;
                ucToDo.DisableCombo();
            }
        }

        /// <summary>
        /// A new row starts with no contract chosen and offers every name in _contracts.
        /// </summary>
        private void buttonAddContract_Click(object sender, EventArgs e)
        {
            ucServiceDetail ucToDoAdd = new ucServiceDetail(this);
            ucToDoAdd.Top = ucToDoAdd.Height * panelContracts.Controls.Count;
            ucToDoAdd.SetServiceDetails(_contracts);
            ucToDoAdd.Visible = true;
            panelContracts.Controls.Add(ucToDoAdd);
        }

        /// <summary>
        /// This handler and the None handler compute the same state from radContractsSpecify, so
        /// whichever one fires, the panel and the Add button follow the Choose option.
        /// </summary>
        private void radContractsSpecify_CheckedChanged(object sender, EventArgs e)
        {
            if (radContractsSpecify.Checked)
            {
                panelContracts.Enabled = true;
                buttonAddContract.Enabled = true;
            }
            else
            {
                panelContracts.Enabled = false;
                buttonAddContract.Enabled = false;
            }
        }

        private void radContractsNone_CheckedChanged(object sender, EventArgs e)
        {
            if (radContractsSpecify.Checked)
            {
                panelContracts.Enabled = true;
                buttonAddContract.Enabled = true;
            }
            else
            {
                panelContracts.Enabled = false;
                buttonAddContract.Enabled = false;
            }
        }

        /// <summary>
        /// Releases the designer component container when disposing and then defers to the base
        /// class.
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
        /// Creates the controls, their layout and their event wiring. The defaults are Default User
        /// for the owner and Choose for contracts, and the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCDB = new Label();
            this.button1 = new Button();
            this.label1 = new Label();
            this.textBoxName = new TextBox();
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.radSpecify = new RadioButton();
            this.radDefault = new RadioButton();
            this.textBoxOwner = new TextBox();
            this.label2 = new Label();
            this.panelContracts = new Panel();
            this.buttonAddContract = new Button();
            this.panel2 = new Panel();
            this.comboQueueName = new ComboBox();
            this.label4 = new Label();
            this.panel3 = new Panel();
            this.radContractsNone = new RadioButton();
            this.radContractsSpecify = new RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new Point(24, 33);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new Size(253, 18);
            this.labelCDB.TabIndex = 2;
            this.labelCDB.Text = "Service Broker - CREATE Service";
            // 
            // button1
            // 
            this.button1.Location = new Point(389, 487);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "E&xecute";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(59, 76);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new Point(103, 75);
            this.textBoxName.MaxLength = 128;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(361, 20);
            this.textBoxName.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(56, 110);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Owner:";
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radSpecify);
            this.panel1.Controls.Add(this.radDefault);
            this.panel1.Controls.Add(this.textBoxOwner);
            this.panel1.Location = new Point(104, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(268, 55);
            this.panel1.TabIndex = 16;
            // 
            // radSpecify
            // 
            this.radSpecify.AutoSize = true;
            this.radSpecify.CheckAlign = ContentAlignment.MiddleRight;
            this.radSpecify.Location = new Point(29, 32);
            this.radSpecify.Name = "radSpecify";
            this.radSpecify.Size = new Size(66, 17);
            this.radSpecify.TabIndex = 18;
            this.radSpecify.Text = "Specific:";
            this.radSpecify.UseVisualStyleBackColor = true;
            this.radSpecify.CheckedChanged += new EventHandler(this.radSpecify_CheckedChanged);
            // 
            // radDefault
            // 
            this.radDefault.AutoSize = true;
            this.radDefault.CheckAlign = ContentAlignment.MiddleRight;
            this.radDefault.Checked = true;
            this.radDefault.Location = new Point(8, 9);
            this.radDefault.Name = "radDefault";
            this.radDefault.Size = new Size(87, 17);
            this.radDefault.TabIndex = 17;
            this.radDefault.TabStop = true;
            this.radDefault.Text = "Default User:";
            this.radDefault.UseVisualStyleBackColor = true;
            this.radDefault.CheckedChanged += new EventHandler(this.radDefault_CheckedChanged);
            // 
            // textBoxOwner
            // 
            this.textBoxOwner.Enabled = false;
            this.textBoxOwner.Location = new Point(110, 29);
            this.textBoxOwner.MaxLength = 128;
            this.textBoxOwner.Name = "textBoxOwner";
            this.textBoxOwner.Size = new Size(122, 20);
            this.textBoxOwner.TabIndex = 16;
            this.textBoxOwner.Text = "dbo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 207);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Contracts:";
            // 
            // panelContracts
            // 
            this.panelContracts.AutoScroll = true;
            this.panelContracts.Location = new Point(104, 256);
            this.panelContracts.Name = "panelContracts";
            this.panelContracts.Size = new Size(360, 213);
            this.panelContracts.TabIndex = 18;
            // 
            // buttonAddContract
            // 
            this.buttonAddContract.Location = new Point(18, 234);
            this.buttonAddContract.Name = "buttonAddContract";
            this.buttonAddContract.Size = new Size(75, 23);
            this.buttonAddContract.TabIndex = 19;
            this.buttonAddContract.Text = "&Add";
            this.buttonAddContract.UseVisualStyleBackColor = true;
            this.buttonAddContract.Click += new EventHandler(this.buttonAddContract_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboQueueName);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new Point(103, 163);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(371, 38);
            this.panel2.TabIndex = 20;
            // 
            // comboQueueName
            // 
            this.comboQueueName.FormattingEnabled = true;
            this.comboQueueName.Location = new Point(75, 9);
            this.comboQueueName.Name = "comboQueueName";
            this.comboQueueName.Size = new Size(286, 21);
            this.comboQueueName.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(27, 12);
            this.label4.Name = "label4";
            this.label4.Size = new Size(42, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Queue:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radContractsSpecify);
            this.panel3.Controls.Add(this.radContractsNone);
            this.panel3.Location = new Point(103, 208);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(361, 42);
            this.panel3.TabIndex = 21;
            // 
            // radContractsNone
            // 
            this.radContractsNone.AutoSize = true;
            this.radContractsNone.Location = new Point(30, 3);
            this.radContractsNone.Name = "radContractsNone";
            this.radContractsNone.Size = new Size(51, 17);
            this.radContractsNone.TabIndex = 0;
            this.radContractsNone.Text = "None";
            this.radContractsNone.UseVisualStyleBackColor = true;
            this.radContractsNone.CheckedChanged += new EventHandler(this.radContractsNone_CheckedChanged);
            // 
            // radContractsSpecify
            // 
            this.radContractsSpecify.AutoSize = true;
            this.radContractsSpecify.Checked = true;
            this.radContractsSpecify.Location = new Point(30, 22);
            this.radContractsSpecify.Name = "radContractsSpecify";
            this.radContractsSpecify.Size = new Size(61, 17);
            this.radContractsSpecify.TabIndex = 1;
            this.radContractsSpecify.TabStop = true;
            this.radContractsSpecify.Text = "Choose";
            this.radContractsSpecify.UseVisualStyleBackColor = true;
            this.radContractsSpecify.CheckedChanged += new EventHandler(this.radContractsSpecify_CheckedChanged);
            // 
            // ucSOCreateService
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonAddContract);
            this.Controls.Add(this.panelContracts);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelCDB);
            this.Controls.Add(this.panel1);
            this.Name = "ucSOCreateService";
            this.Size = new Size(490, 531);
            this.Load += new EventHandler(this.ucSOCreateService_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
