/*
 * Opens each dialog from its explorer menu item, fills its controls, and compares the generated
 * script exactly, line endings and spacing included, with the expected T-SQL. It also checks the
 * messages shown when input is missing and the quoting of names holding apostrophes or closing
 * brackets. Further tests read existing objects back into the form for Alter, cancel a slow load,
 * use an unreachable server, and check the programs started by the help, logo and purchase links.
 * Most tests set a run mode through OpenIn before clicking the dialog's run button. The tests
 * share the Sales and Bob's]Db databases and their Service Broker objects, which the expected
 * lists and scripts name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using SSMSFather;
using SSMSStubs;
using Xunit;

/// <summary>
/// Each dialog from its menu item to the script, and the rules the dialogs rest on.
/// </summary>
public class DialogTests
{
    /// <summary>
    /// The texts of the three run modes, as OpenIn passes them to Ui.Mode.
    /// </summary>
    const string GenOnly = "Generate SQL...", GenAndRun = "Generate and Run...", ClipIt = "Copy To Clipboard...";

    /// <summary>
    /// Builds a node path under Databases/Sales: with no arguments it is the Sales database node,
    /// and Sales("Tables", "Orders") is the Orders table.
    /// </summary>
    static ExplorerNode Sales(params string[] path) => Ui.Node(new[] { "Databases", "Sales" }.Concat(path).ToArray());

    /// <summary>
    /// Opens the dialog from the node's menu item and then applies the run mode, so the mode is in
    /// place before any button is clicked.
    /// </summary>
    static frmActionTemplate OpenIn(string szMode, ExplorerNode node, string szItem)
    {
        frmActionTemplate form = Ui.Open(node, szItem);
        Ui.Mode(form, szMode);
        return form;
    }

    [Fact]
    public void CheckDbWritesRepairAndWithOptions()
    {
        Ui.Run(() =>
        {
            // NOINDEX, chosen by its radio button, goes inside the parentheses after the quoted
            // name, while the ticked options form a comma-separated WITH list.
            frmActionTemplate form = OpenIn(GenOnly, Sales(), "DBCC Check Db...");
            Ui.Check(form, "radNoIndex", "chkNoInfoMsgs", "chkTableLock");
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CHECKDB('Sales', NOINDEX) WITH NO_INFOMSGS, TABLOCK", Ui.Script);

            // A fresh form keeps the default repair choice, so the call carries only the name; all
            // five ticked options appear in the WITH list in the order shown.
            form = OpenIn(GenOnly, Sales(), "DBCC Check Db...");
            Ui.Check(form, "chkAllErrMsgs", "chkNoInfoMsgs", "chkTableLock", "chkEstimateOnly", "chkPhysicalOnly");
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CHECKDB('Sales') WITH ALL_ERRORMSGS, NO_INFOMSGS, TABLOCK, ESTIMATEONLY, PHYSICAL_ONLY", Ui.Script);
        });
    }

    [Fact]
    public void SingleUserWrapHasThreeModes()
    {
        Ui.Run(() =>
        {
            // Each case pairs a radio button with the text it adds after SET SINGLE_USER: ROLLBACK
            // IMMEDIATE for radKill, NO_WAIT for radFailOnInUse, nothing for radWaitForTrans.
            foreach (var c in new[] { ("radKill", " WITH ROLLBACK IMMEDIATE"), ("radFailOnInUse", " WITH NO_WAIT"), ("radWaitForTrans", "") })
            {
                frmActionTemplate form = OpenIn(GenOnly, Sales(), "DBCC Check Db...");
                Ui.Check(form, "chkDoSingleUser", c.Item1);
                Ui.Click(form, "buttonExecute");
                // The check sits between a switch to single user and a switch back to MULTI_USER,
                // each ending in GO. The expected text uses \r\n in the first ALTER and bare \n
                // after it, and the comparison is exact.
                Assert.Equal("ALTER DATABASE [Sales]\r\nSET SINGLE_USER" + c.Item2 + "\r\nGO\r\nDBCC CHECKDB('Sales')\nGO\nALTER DATABASE [Sales]\nSET MULTI_USER\nGO\n", Ui.Script);
            }
        });
    }

    [Fact]
    public void PhysicalOnlyIsRefusedBesideRepairOrDataPurity()
    {
        Ui.Run(() =>
        {
            // Opened without OpenIn because no script is generated; only the checkbox states and
            // the warning label are read.
            frmActionTemplate form = Ui.Open(Sales(), "DBCC Check Db...");
            CheckBox physical = Ui.Get<CheckBox>(form, "chkPhysicalOnly"), purity = Ui.Get<CheckBox>(form, "chkDataPurity");
            Label warning = Ui.Get<Label>(form, "labelWarning2");
            // Ticking Physical Only while Repair fast is chosen leaves Physical Only cleared and
            // shows the matching warning.
            Ui.Check(form, "radRepairFast", "chkPhysicalOnly");
            Assert.False(physical.Checked);
            Assert.Equal("Repair fast cannot be used with Physical Only", warning.Text);

            // radDefault resets the repair choice left by the previous step; picking Repair
            // Rebuild after Physical Only still clears Physical Only.
            Ui.Check(form, "radDefault", "chkPhysicalOnly", "radRepairRebuild");
            Assert.False(physical.Checked);
            Assert.Equal("Repair Rebuild and Physical Only cannot be used together", warning.Text);

            // Here Data Purity stays ticked and Physical Only is cleared; across the three steps
            // Physical Only is the box cleared whether it was ticked before or after the
            // conflicting option.
            Ui.Check(form, "radDefault", "chkPhysicalOnly", "chkDataPurity");
            Assert.False(physical.Checked);
            Assert.True(purity.Checked);
            Assert.Equal("PHYSICAL_ONLY AND DATA_PURITY cannot be run together", warning.Text);
            form.Close();
        });
    }

    [Fact]
    public void NamesWithQuoteAndBracketAreQuoted()
    {
        Ui.Run(() =>
        {
            // The name tests both quoting styles: inside square brackets ] becomes ]], giving
            // [Bob's]]Db], and inside a string literal ' becomes '', giving 'Bob''s]Db'.
            frmActionTemplate form = OpenIn(GenOnly, Ui.Node("Databases", "Bob's]Db"), "DBCC Check Db...");
            Assert.Equal("Bob's]Db", Ui.Get<ComboBox>(form, "comboBoxDBNames").Text);
            Ui.Check(form, "chkDoSingleUser", "radWaitForTrans");
            Ui.Click(form, "buttonExecute");
            Assert.Equal("ALTER DATABASE [Bob's]]Db]\r\nSET SINGLE_USER\r\nGO\r\nDBCC CHECKDB('Bob''s]Db')\nGO\nALTER DATABASE [Bob's]]Db]\nSET MULTI_USER\nGO\n", Ui.Script);

            // The contract dialog lists the message types of [Bob's]]Db] from the server.
            form = OpenIn(GenOnly, Ui.Node("Databases", "Bob's]Db", "Service Broker", "Contracts"), "New Contract...");
            // One added row left at its defaults writes [DEFAULT] SENT BY ANY.
            Ui.Get<TextBox>(form, "textBoxName").Text = "c";
            Ui.Click(form, "buttonAddMessage");
            Ui.Click(form, "button1");
            Assert.Equal("CREATE CONTRACT [c]\r\n(\r\n\t[DEFAULT] SENT BY ANY\r\n\r\n)", Ui.Script);
        });
    }

    [Fact]
    public void CheckAllocRunsItsScriptOnTheServer()
    {
        Ui.Run(() =>
        {
            // GenAndRun also runs the script, whose every line ends in \r\n and whose repair
            // choice goes inside the parentheses as REPAIR_FAST. Each of the three GO batches gets
            // its own Msg 50000 line. A batch of several lines is echoed by its first line only,
            // so both ALTER batches show just ALTER DATABASE [Sales].
            frmActionTemplate form = OpenIn(GenAndRun, Sales(), "DBCC Check Alloc...");
            Ui.Check(form, "chkDoSingleUser", "radKill", "radRepairFast", "chkAllErrMsgs", "chkEstimateOnly");
            Ui.Click(form, "buttonExecute");
            Assert.Equal("ALTER DATABASE [Sales]\r\nSET SINGLE_USER WITH ROLLBACK IMMEDIATE\r\nGO\r\nDBCC CheckAlloc('Sales', REPAIR_FAST) WITH ALL_ERRORMSGS, ESTIMATEONLY\r\nGO\r\nALTER DATABASE [Sales]\r\nSET MULTI_USER\r\nGO\r\n", Ui.Script);
            Assert.Equal("Msg 50000, Level 16: The SQL Server stand-in does not run this statement: ALTER DATABASE [Sales]\r\n"
                + "Msg 50000, Level 16: The SQL Server stand-in does not run this statement: DBCC CheckAlloc('Sales', REPAIR_FAST) WITH ALL_ERRORMSGS, ESTIMATEONLY\r\n"
                + "Msg 50000, Level 16: The SQL Server stand-in does not run this statement: ALTER DATABASE [Sales]\r\n", Ui.LastQueryWindow.ResultsBox.Text);
        });
    }

    [Fact]
    public void CheckCatalogGoesToTheClipboard()
    {
        Ui.Run(() =>
        {
            // ClipIt copies the script to the clipboard and opens no query window, which the null
            // check confirms.
            frmActionTemplate form = OpenIn(ClipIt, Sales(), "DBCC Check Catalog...");
            Ui.Check(form, "chkNoInfoMsgs");
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CheckCatalog('Sales') WITH NO_INFOMSGS", Clipboard.GetText());
            Assert.Null(Ui.LastQueryWindow);
        });
    }

    [Fact]
    public void OpenTranWritesBothOptions()
    {
        Ui.Run(() =>
        {
            // Open Tran runs from button1 rather than buttonExecute, and its script ends with a GO
            // line.
            frmActionTemplate form = OpenIn(GenOnly, Sales(), "DBCC Open Tran...");
            Ui.Check(form, "chkNoMsgs", "chkTableResults");
            Ui.Click(form, "button1");
            Assert.Equal("DBCC OPENTRAN('Sales') WITH NO_INFOMSGS, TABLERESULTS\r\nGO\r\n", Ui.Script);
        });
    }

    [Fact]
    public void CheckTableListsTheTablesOfTheNodesDatabase()
    {
        Ui.Run(() =>
        {
            // The list holds the database's tables only, as [schema].[name] in the order shown.
            // The view OrderTotals, which Clean Table lists below, is absent. The node's OrderLog
            // in the audit schema is preselected.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Tables", "OrderLog"), "DBCC Check Table...");
            ComboBox tables = Ui.Get<ComboBox>(form, "comboBoxDBNames");
            Assert.Equal(new[] { "[audit].[OrderLog]", "[dbo].[Customers]", "[dbo].[Orders]" }, tables.Items.Cast<string>());
            Assert.Equal("[audit].[OrderLog]", tables.Text);
            Ui.Check(form, "chkDataPurity");
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CheckTable('[audit].[OrderLog]') WITH DATA_PURITY", Ui.Script);
        });
    }

    [Fact]
    public void CleanTableOnAViewTakesTheBatchSize()
    {
        Ui.Run(() =>
        {
            // Clean Table lists views as well as tables and preselects the node's view.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Views", "OrderTotals"), "DBCC Clean Table...");
            ComboBox tables = Ui.Get<ComboBox>(form, "comboBoxTableNames");
            Assert.Equal(new[] { "[audit].[OrderLog]", "[dbo].[Customers]", "[dbo].[Orders]", "[dbo].[OrderTotals]" }, tables.Items.Cast<string>());
            Assert.Equal("[dbo].[OrderTotals]", tables.Text);
            // The batch size is written unquoted as the third argument, after the database name
            // and the object name.
            Ui.Get<TextBox>(form, "textBoxBatchSize").Text = "500";
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CleanTable('Sales', '[dbo].[OrderTotals]', 500)", Ui.Script);
        });
    }

    [Fact]
    public void MessageTypeValidationKinds()
    {
        Ui.Run(() =>
        {
            // Indexes 0 to 3 of the validation box map to these clauses in turn. The first two
            // carry their own line break, which puts a blank line before GO in the exact
            // comparison.
            string[] clauses = { "NONE\r\n", "EMPTY\r\n", "WELL_FORMED_XML", "VALID_XML WITH SCHEMA COLLECTION OrderSchema" };
            for (int i = 0; i < 4; i++)
            {
                frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Message Types"), "New Message Type...");
                Ui.Get<TextBox>(form, "textBoxName").Text = "OrderCancel";
                // radSpecify with an owner adds the AUTHORIZATION line under the name.
                Ui.Check(form, "radSpecify");
                Ui.Get<TextBox>(form, "textBoxOwner").Text = "salesUser";
                Ui.Get<ComboBox>(form, "comboBoxValidation").SelectedIndex = i;
                // The schema collection box is shown only for index 3, Valid XML.
                Assert.Equal(i == 3, Ui.Get<ComboBox>(form, "comboBoxSchema").Visible);
                Ui.Click(form, "button1");
                Assert.Equal("CREATE MESSAGE TYPE OrderCancel\r\n\tAUTHORIZATION salesUser\r\n\tVALIDATION = " + clauses[i] + "\r\nGO\r\n", Ui.Script);
            }

            // A database without schema collections: Valid XML asks for one.
            frmActionTemplate noSchemas = OpenIn(GenOnly, Ui.Node("Databases", "Bob's]Db", "Service Broker", "Message Types"), "New Message Type...");
            Ui.Get<TextBox>(noSchemas, "textBoxName").Text = "Note";
            // Index 3 with nothing in the schema box makes button1 show the message instead of
            // building a script.
            Ui.Get<ComboBox>(noSchemas, "comboBoxValidation").SelectedIndex = 3;
            Assert.Equal("Please choose a schema collection", Ui.MessageBoxOf(() => Ui.Click(noSchemas, "button1")));
            noSchemas.Close();
        });
    }

    [Fact]
    public void MessageTypeIsReadBackForAlter()
    {
        Ui.Run(() =>
        {
            // The form is filled from the existing OrderRequest: its name, validation index 3 and
            // schema OrderSchema.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Message Types", "OrderRequest"), "Alter Message Type...");
            Assert.Equal("OrderRequest", Ui.Get<TextBox>(form, "textBoxName").Text);
            Assert.Equal(3, Ui.Get<ComboBox>(form, "comboBoxValidation").SelectedIndex);
            Assert.Equal("OrderSchema", Ui.Get<ComboBox>(form, "comboBoxSchema").Text);
            // The Alter script sets validation, then a separate ALTER AUTHORIZATION to salesUser,
            // an owner nobody typed and so read back from the object.
            Ui.Click(form, "button1");
            Assert.Equal("ALTER MESSAGE TYPE OrderRequest\r\n\tVALIDATION = VALID_XML WITH SCHEMA COLLECTION OrderSchema\r\nGO\r\n"
                + "\tALTER AUTHORIZATION ON Message Type::OrderRequest TO salesUser\r\n\r\nGO\r\n", Ui.Script);

            // Each other message type maps to its validation index: OrderReply to 1, OrderNote to
            // 2 and DEFAULT to 0, each opening with radDefault checked.
            foreach (var c in new[] { ("OrderReply", 1), ("OrderNote", 2), ("DEFAULT", 0) })
            {
                form = Ui.Open(Sales("Service Broker", "Message Types", c.Item1), "Alter Message Type...");
                Assert.Equal(c.Item2, Ui.Get<ComboBox>(form, "comboBoxValidation").SelectedIndex);
                Assert.True(Ui.Get<RadioButton>(form, "radDefault").Checked);
                form.Close();
            }
        });
    }

    [Fact]
    public void ContractNeedsRowsAndWritesDefaultSentByAny()
    {
        Ui.Run(() =>
        {
            frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Contracts"), "New Contract...");
            Ui.Get<TextBox>(form, "textBoxName").Text = "OrderFlow";
            // With no message type rows, button1 shows a message and opens no query window.
            Assert.Equal("Please Add some message types that are handled by this contract", Ui.MessageBoxOf(() => Ui.Click(form, "button1")));
            Assert.Null(Ui.LastQueryWindow);

            Ui.Click(form, "buttonAddMessage");
            Ui.Click(form, "buttonAddMessage");
            // Controls[1] is the row given OrderRequest with SentBy index 0, written as SENT BY
            // INITIATOR. The other row stays at its defaults, and rows after the first are joined
            // with a leading comma.
            Control row = Ui.Get<Panel>(form, "panelMessages").Controls[1];
            Ui.Get<ComboBox>(row, "comboMessageType").Text = "OrderRequest";
            Ui.Get<ComboBox>(row, "comboSentBy").SelectedIndex = 0;
            Ui.Check(form, "radSpecify");
            Ui.Get<TextBox>(form, "textBoxOwner").Text = "salesUser";
            Ui.Click(form, "button1");
            Assert.Equal("CREATE CONTRACT [OrderFlow]\r\n\tAUTHORIZATION salesUser\r\n(\r\n\t[DEFAULT] SENT BY ANY\r\n\t, [OrderRequest] SENT BY INITIATOR\r\n\r\n)", Ui.Script);
        });
    }

    [Fact]
    public void ServiceIsCreatedWithContracts()
    {
        Ui.Run(() =>
        {
            frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Services"), "New Service...");
            Ui.Get<TextBox>(form, "textBoxName").Text = "AuditService";
            // The database's queues are listed in the order shown; index 1 picks ReplyQueue.
            ComboBox queues = Ui.Get<ComboBox>(form, "comboQueueName");
            Assert.Equal(new[] { "OrderQueue", "ReplyQueue" }, queues.Items.Cast<string>());
            queues.SelectedIndex = 1;
            Ui.Click(form, "buttonAddContract");
            Ui.Click(form, "buttonAddContract");
            Panel rows = Ui.Get<Panel>(form, "panelContracts");
            Ui.Get<ComboBox>(rows.Controls[0], "comboContract").Text = "OrderContract";
            // With the second row still unnamed, button1 refuses; the message text is matched
            // exactly as shown.
            Assert.Equal("Please make sure each contact has a chosen name", Ui.MessageBoxOf(() => Ui.Click(form, "button1")));
            Ui.Get<ComboBox>(rows.Controls[1], "comboContract").Text = "ReplyContract";
            Ui.Click(form, "button1");
            // Contracts follow in row order, separated by a comma and a line break, inside
            // parentheses after ON QUEUE.
            Assert.Equal("CREATE SERVICE [AuditService]\r\n\tON QUEUE [ReplyQueue] (\r\n\t[OrderContract], \r\n\t[ReplyContract]\r\n)\r\nGO\r\n", Ui.Script);
        });
    }

    [Fact]
    public void ServiceIsAlteredWithAContractRemovedAndOneAdded()
    {
        Ui.Run(() =>
        {
            // The form reads back the service's queue and its one contract, OrderContract, in the
            // first row.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Services", "OrderService"), "Alter Service...");
            Assert.Equal("OrderQueue", Ui.Get<ComboBox>(form, "comboQueueName").Text);
            Panel rows = Ui.Get<Panel>(form, "panelContracts");
            Assert.Equal("OrderContract", Ui.Get<ComboBox>(rows.Controls[0], "comboContract").Text);
            // A row removed before its contract was chosen does not stop later removals.
            Ui.Click(form, "buttonAddContract");
            // Deleting the new, unchosen row and then the OrderContract row turns the removed
            // contract into a DROP CONTRACT. The row added next is at index 0 since both earlier
            // rows are gone.
            Ui.ClickOn(Ui.Get<LinkLabel>(rows.Controls[1], "linkLabelDeleteThis"));
            Ui.ClickOn(Ui.Get<LinkLabel>(rows.Controls[0], "linkLabelDeleteThis"));
            Ui.Click(form, "buttonAddContract");
            Ui.Get<ComboBox>(rows.Controls[0], "comboContract").Text = "ReplyContract";
            Ui.Click(form, "button1");
            // The drop comes before the add, both inside one pair of parentheses.
            Assert.Equal("ALTER SERVICE [OrderService]\r\n\tON QUEUE [OrderQueue]\r\n\t(DROP CONTRACT [OrderContract]\r\n, \r\n\tADD CONTRACT [ReplyContract])", Ui.Script);

            // The same with None chosen for the contracts.
            form = OpenIn(GenOnly, Sales("Service Broker", "Services", "OrderService"), "Alter Service...");
            rows = Ui.Get<Panel>(form, "panelContracts");
            Ui.Click(form, "buttonAddContract");
            Ui.ClickOn(Ui.Get<LinkLabel>(rows.Controls[1], "linkLabelDeleteThis"));
            Ui.ClickOn(Ui.Get<LinkLabel>(rows.Controls[0], "linkLabelDeleteThis"));
            // With radContractsNone nothing is added, so only the DROP remains.
            Ui.Check(form, "radContractsNone");
            Ui.Click(form, "button1");
            Assert.Equal("ALTER SERVICE [OrderService]\r\n\tON QUEUE [OrderQueue]\r\n\t(DROP CONTRACT [OrderContract]\r\n)", Ui.Script);
        });
    }

    [Fact]
    public void RemoteServiceBindingNeedsANameAndListsUnboundServices()
    {
        Ui.Run(() =>
        {
            frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Remote Service Bindings"), "New Remote Service Binding...");
            // Only ReplyService is offered; OrderService already has the binding OrderBinding, as
            // the next test reads back.
            Assert.Equal(new[] { "ReplyService" }, Ui.Get<ComboBox>(form, "comboServiceName").Items.Cast<string>());
            ComboBox users = Ui.Get<ComboBox>(form, "userName");
            // Database users come in the order shown, and index 3 below is remoteUser.
            Assert.Equal(new[] { "dbo", "guest", "salesUser", "remoteUser" }, users.Items.Cast<string>());
            // With the name empty, button1 shows the message and no query window opens.
            Assert.Equal("Please enter a valid name", Ui.MessageBoxOf(() => Ui.Click(form, "button1")));
            Assert.Null(Ui.LastQueryWindow);

            // The closing bracket in the name is doubled inside brackets, the service name goes in
            // single quotes, and chkAnonymous adds ANONYMOUS = ON.
            Ui.Get<TextBox>(form, "textBoxName").Text = "Reply]Binding";
            users.SelectedIndex = 3;
            Ui.Check(form, "chkAnonymous");
            Ui.Click(form, "button1");
            Assert.Equal("CREATE REMOTE SERVICE BINDING [Reply]]Binding]\r\n\tTO SERVICE 'ReplyService'\r\nWITH USER = remoteUser, ANONYMOUS = ON\r\nGO\r\n", Ui.Script);
        });
    }

    [Fact]
    public void RemoteServiceBindingIsReadBackForAlter()
    {
        Ui.Run(() =>
        {
            // The binding's service, user and anonymous flag are read back, with the owner left at
            // radDefault.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Service Broker", "Remote Service Bindings", "OrderBinding"), "Alter Remote Service Binding...");
            Assert.Equal("OrderService", Ui.Get<ComboBox>(form, "comboServiceName").Text);
            Assert.Equal("remoteUser", Ui.Get<ComboBox>(form, "userName").Text);
            Assert.True(Ui.Get<CheckBox>(form, "chkAnonymous").Checked);
            Assert.True(Ui.Get<RadioButton>(form, "radDefault").Checked);
            // The Alter script omits TO SERVICE and restates only the WITH clause.
            Ui.Click(form, "button1");
            Assert.Equal("ALTER REMOTE SERVICE BINDING [OrderBinding]\r\nWITH USER = remoteUser, ANONYMOUS = ON\r\nGO\r\n", Ui.Script);
        });
    }

    [Fact]
    public void XmlSchemaCollectionQuotesNameAndSchema()
    {
        Ui.Run(() =>
        {
            frmActionTemplate form = OpenIn(GenOnly, Sales("XML Schema Collections"), "New XML Schema Collection...");
            // The name's closing bracket is doubled inside brackets, and the owner becomes the
            // bracketed prefix. Each apostrophe in the schema text is doubled inside the N''
            // literal, which follows a bare \r and a tab.
            Ui.Get<TextBox>(form, "textBoxName").Text = "Notes]X";
            Ui.Check(form, "radSpecify");
            Ui.Get<TextBox>(form, "textBoxOwner").Text = "dbo";
            Ui.Get<TextBox>(form, "textBoxSchema").Text = "<schema a='1'/>";
            Ui.Click(form, "button1");
            Assert.Equal("CREATE XML SCHEMA COLLECTION [dbo].[Notes]]X] AS \r\tN'<schema a=''1''/>'\r\nGO\r\n", Ui.Script);
        });
    }

    [Fact]
    public void DdlTriggerNeedsAnEventAndIsCreatedAtEitherScope()
    {
        Ui.Run(() =>
        {
            // From a database's trigger folder the database list starts on that database, and the
            // script opens with USE of it.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Database Triggers"), "New DDL Trigger...");
            Assert.Equal("Sales", Ui.Get<ComboBox>(form, "comboDatabaseList").Text);
            Ui.Get<TextBox>(form, "textBoxName").Text = "trgAudit";
            Ui.Get<TextBox>(form, "textBoxCodeTSQL").Text = "PRINT 'x'";
            // With no event ticked, the run button refuses and no script is made.
            Assert.Equal("You MUST choose at least one event for the trigger to monitor", Ui.MessageBoxOf(() => Ui.Click(form, "buttonExec")));
            Assert.Null(Ui.LastQueryWindow);
            // A ticked group is written by its group name and a ticked single event by its own
            // name; the script lists DROP_TABLE before DDL_VIEW_EVENTS.
            Ui.TreeNodeOf(Ui.Get<TreeView>(form, "treeViewDatabaseScope").Nodes, "DDL_VIEW_EVENTS").Checked = true;
            Ui.TreeNodeOf(Ui.Get<TreeView>(form, "treeViewDatabaseScope").Nodes, "DROP_TABLE").Checked = true;
            // Selecting the unticked group's label leaves its ticked child as it is.
            Ui.Get<TreeView>(form, "treeViewDatabaseScope").SelectedNode = Ui.TreeNodeOf(Ui.Get<TreeView>(form, "treeViewDatabaseScope").Nodes, "DDL_TABLE_EVENTS");
            Ui.Click(form, "buttonExec");
            Assert.Equal("USE [Sales]\r\nGO\r\nCREATE TRIGGER [trgAudit]\r\n\tON DATABASE\r\n\tWITH EXEC AS CALLER\r\n\tFOR DROP_TABLE, DDL_VIEW_EVENTS\r\n\tAS PRINT 'x'\r\nGO", Ui.Script);

            // Server scope: EXECUTE AS offers the server's logins.
            form = OpenIn(GenOnly, Ui.Node("Triggers"), "New DDL Trigger...");
            // Server scope offers the server's logins in the order shown.
            Assert.Equal(new[] { "appLogin", "auditLogin", "sa" }, Ui.Get<ComboBox>(form, "unExecAs").Items.Cast<string>());
            Ui.Get<TextBox>(form, "textBoxName").Text = "trgLogins";
            // With radExecAsUser and no login picked, the script quotes the first listed,
            // appLogin.
            Ui.Check(form, "radExecAsUser");
            Ui.Get<TextBox>(form, "textBoxCodeTSQL").Text = "PRINT 'y'";
            Ui.TreeNodeOf(Ui.Get<TreeView>(form, "treeViewServerScope").Nodes, "CREATE_LOGIN").Checked = true;
            Ui.Click(form, "buttonExec");
            // Server scope writes ON ALL SERVER and has no USE line.
            Assert.Equal("CREATE TRIGGER [trgLogins]\r\n\tON ALL SERVER\r\n\tWITH EXEC AS 'appLogin'\r\n\tFOR CREATE_LOGIN\r\n\tAS PRINT 'y'\r\nGO", Ui.Script);
        });
    }

    [Fact]
    public void ExistingDdlTriggersAreParsedBackIntoTheForm()
    {
        Ui.Run(() =>
        {
            // The existing definition is parsed back: EXECUTE AS SELF sets radExecAsSelf and the
            // body fills the code box. Running writes ALTER TRIGGER with the read events
            // CREATE_TABLE and DROP_TABLE.
            frmActionTemplate form = OpenIn(GenOnly, Sales("Database Triggers", "trgSalesDdl"), "View / Alter DDL Trigger...");
            Assert.True(Ui.Get<RadioButton>(form, "radExecAsSelf").Checked);
            Assert.Equal("ROLLBACK", Ui.Get<TextBox>(form, "textBoxCodeTSQL").Text);
            Ui.Click(form, "buttonExec");
            Assert.Equal("USE [Sales]\r\nGO\r\nALTER TRIGGER [trgSalesDdl]\r\n\tON DATABASE\r\n\tWITH EXEC AS SELF\r\n\tFOR CREATE_TABLE, DROP_TABLE\r\n\tAS ROLLBACK\r\nGO", Ui.Script);

            // The server trigger reads back its scope and its EXECUTE AS login.
            form = OpenIn(GenOnly, Ui.Node("Triggers", "trgServerAudit"), "View / Alter DDL Trigger...");
            Assert.True(Ui.Get<RadioButton>(form, "radScopeServer").Checked);
            Assert.Equal("auditLogin", Ui.Get<ComboBox>(form, "unExecAs").Text);
            Ui.Click(form, "buttonExec");
            Assert.Equal("ALTER TRIGGER [trgServerAudit]\r\n\tON ALL SERVER\r\n\tWITH EXEC AS 'auditLogin'\r\n\tFOR CREATE_LOGIN, ALTER_LOGIN\r\n\tAS PRINT 'login changed'\r\nGO", Ui.Script);
        });
    }

    [Fact]
    public void DbccDialogsAskForANameFromTheList()
    {
        Ui.Run(() =>
        {
            // Each case names the node, the menu item, the button that runs the dialog, and the
            // noun its message uses; Clean Table asks for a table or view.
            foreach (var c in new[] { (Sales(), "DBCC Check Db...", "buttonExecute", "database"), (Sales(), "DBCC Check Alloc...", "buttonExecute", "database"),
                (Sales(), "DBCC Check Catalog...", "buttonExecute", "database"), (Sales(), "DBCC Open Tran...", "button1", "database"),
                (Sales("Tables", "Orders"), "DBCC Check Table...", "buttonExecute", "table"), (Sales("Views", "OrderTotals"), "DBCC Clean Table...", "buttonExecute", "table or view") })
            {
                // Each dialog has exactly one of the two name boxes, which Single enforces; with
                // nothing selected the run button shows the message and opens no window.
                frmActionTemplate form = OpenIn(GenOnly, c.Item1, c.Item2);
                // As when the node's name matches no listed name: nothing is selected.
                form.Controls.Find("comboBoxDBNames", true).Concat(form.Controls.Find("comboBoxTableNames", true)).OfType<ComboBox>().Single().SelectedIndex = -1;
                Assert.Equal("Please choose a " + c.Item4, Ui.MessageBoxOf(() => Ui.Click(form, c.Item3)));
                Assert.Null(Ui.LastQueryWindow);
                form.Close();
            }
        });
    }

    [Fact]
    public void AServerThatCannotBeReachedOpensNoForm()
    {
        Ui.Run(() =>
        {
            // Nothing is expected to listen on port 1 of the loopback address, and Connect
            // Timeout=2 keeps the failed attempt short.
            SqlConnectionInfo down = new SqlConnectionInfo { ServerName = "127.0.0.1,1", UserName = "sa",
                ConnectionString = "Data Source=127.0.0.1,1;User ID=sa;Password=stand-in;Encrypt=false;Pooling=false;Connect Timeout=2" };
            // The node shares the Sales node's context but carries the unreachable connection; the
            // finally block removes its tree node so later tests see the explorer as before.
            ExplorerNode node = new ExplorerNode("Down", Sales().Context, Ui.Node("Databases"), down);
            try
            {
                Ui.Explorer.Select(node);
                // The failed connection shows a message starting Unable to open connection, and no
                // frmActionTemplate stays open.
                string szText = Ui.MessageBoxOf(() => Ui.Explorer.ContextMenuFor(node).Items.Cast<ToolStripItem>().First(i => i.Text == "DBCC Check Db...").PerformClick());
                Assert.StartsWith("Unable to open connection: ", szText);
                Assert.Empty(Application.OpenForms.OfType<frmActionTemplate>());
            }
            finally
            {
                node.TreeNode.Remove();
            }
        });
    }

    [Fact]
    public void CancelStopsADelayedQueryAndKeepsTheConnection()
    {
        Ui.Run(() =>
        {
            // The form is made as DbccCheckDb makes it, so the Cancel link can be reached while it loads.
            frmActionTemplate form = new frmActionTemplate();
            form.Init(Sales(), new ucDBCCCheckDB(Sales()));
            LinkLabel linkCancel = Ui.Get<LinkLabel>(form, "linkLabelCancel");
            // The timer checks every 300 ms and clicks Cancel once the link is enabled, stopping
            // itself first so it clicks only once.
            System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer { Interval = 300 };
            cancel.Tick += (s, e) =>
            {
                if (linkCancel.Enabled)
                {
                    cancel.Stop();
                    Ui.ClickOn(linkCancel);
                }
            };
            // A 3000 ms delay on the server keeps the load running when the timer fires; it is
            // reset in finally so later tests run without it.
            Start.Server.DelayMs = 3000;
            Stopwatch sw = Stopwatch.StartNew();
            cancel.Start();
            try
            {
                Assert.Equal("Unable to load list of databases", Ui.MessageBoxOf(() => form.Show()));
            }
            finally
            {
                cancel.Stop();
                Start.Server.DelayMs = 0;
            }
            // Under 2500 ms shows the load ended before the 3000 ms delay passed, so Cancel cut it
            // short and the database list stayed empty.
            Assert.True(sw.ElapsedMilliseconds < 2500);
            Assert.Empty(Ui.Get<ComboBox>(form, "comboBoxDBNames").Items);
            // The form's connection still answers a query afterwards, so cancelling did not close
            // it; dbid 2 returns Sales.
            using (var rdr = form.GetDataReaderFor("SELECT name FROM master..sysdatabases WHERE dbid = 2"))
            {
                Assert.True(rdr.Read());
                Assert.Equal("Sales", rdr.GetString(0));
            }
            form.Close();
        });
    }

    [Fact]
    public void HelpLogoAndPurchaseLinkStartTheirPrograms()
    {
        // The temp file named by SSMS_STUB_LOG collects one line per program started, and the
        // stubs directory goes first on PATH.
        string szLog = Path.GetTempFileName();
        string szStubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        Environment.SetEnvironmentVariable("SSMS_STUB_LOG", szLog);
        Environment.SetEnvironmentVariable("PATH", szStubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        Ui.Run(() =>
        {
            frmActionTemplate form = Ui.Open(Sales(), "DBCC Check Db...");
            // Three clicks start three programs: Help on the toolbar, the logo picture, and the
            // purchase link of a separately made ucExpired.
            Ui.Get<ToolStrip>(form, "toolStrip1").Items.Cast<ToolStripItem>().First(i => i.Text == "Help").PerformClick();
            Ui.ClickOn(Ui.Get<PictureBox>(form, "pictureBox1"));
            Ui.ClickOn(new ucExpired().Controls.OfType<LinkLabel>().Single());
            form.Close();
        });
        string[] lines = new string[0];
        // The programs run as separate processes, so the log is polled up to 50 times 100 ms
        // apart, about 5 seconds, until three lines appear.
        for (int i = 0; i < 50 && lines.Length < 3; i++, Thread.Sleep(100))
            lines = File.ReadAllLines(szLog);
        File.Delete(szLog);
        Assert.Contains("explorer.exe ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/2c506167-0b69-49f7-9282-241e411910df.htm", lines);
        Assert.Contains("iexplore.exe www.vendor-site.example", lines);
        // Exactly three lines means no click started a program twice or an extra one.
        Assert.Equal(3, lines.Length);
    }
}
