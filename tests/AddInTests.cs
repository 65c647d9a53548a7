/*
 * Drives the add-in through the console's explorer and checks what a user sees. It covers the menu
 * items each node type gets, the script the Check Db dialog hands to a query window, and the three
 * run modes. It also covers the trial check read from the registry when connecting, and the debug
 * log filtered by level. Every test except the debug-log one runs its body inside Ui.Run. The
 * trial test writes a registry value before each Ui.Connect, so write-then-connect order matters,
 * and it deletes the key at the end so other tests start without it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Win32;
using SSMSFather;
using Xunit;

/// <summary>
/// The add-in as the console joins it: load and trial check, menus per node, run modes, debug log.
/// </summary>
public class AddInTests
{
    [Fact]
    public void CheckDbScriptReachesQueryWindowFromOnConnection()
    {
        Ui.Run(() =>
        {
            // The database combo box takes its text from the node the menu was opened on, here
            // Sales.
            frmActionTemplate form = Ui.Open(Ui.Node("Databases", "Sales"), "DBCC Check Db...");
            Assert.Equal("Sales", Ui.Get<ComboBox>(form, "comboBoxDBNames").Text);
            // GenOnly places the script in a query window without running it, so the script box
            // holds exactly what the dialog built; with no options ticked that is the bare CHECKDB
            // call.
            form.CodeRunMode = frmActionTemplate.RunMode.GenOnly;
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CHECKDB('Sales')", Ui.LastQueryWindow.ScriptBox.Text);
        });
    }

    [Fact]
    public void EachNodeTypeGetsItsMenuItemsOnce()
    {
        Ui.Run(() =>
        {
            // Each case pairs a node path with the exact menu texts expected, in order, where "-"
            // is a separator entry. Folders such as Contracts get a New item and their children an
            // Alter item, except a contract, which gets none. The Tables folder and the empty path
            // get none.
            var cases = new (string[] path, string[] items)[]
            {
                (new[] { "Databases", "Sales" }, new[] { "DBCC Check Db...", "DBCC Check Alloc...", "DBCC Check Catalog...", "-", "DBCC Open Tran..." }),
                (new[] { "Databases", "Sales", "Tables", "Orders" }, new[] { "DBCC Check Table...", "DBCC Clean Table..." }),
                (new[] { "Databases", "Sales", "Views", "OrderTotals" }, new[] { "DBCC Clean Table..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Message Types" }, new[] { "New Message Type..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Message Types", "OrderReply" }, new[] { "Alter Message Type..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Contracts" }, new[] { "New Contract..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Contracts", "OrderContract" }, new string[0]),
                (new[] { "Databases", "Sales", "Service Broker", "Services" }, new[] { "New Service..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Services", "ReplyService" }, new[] { "Alter Service..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Remote Service Bindings" }, new[] { "New Remote Service Binding..." }),
                (new[] { "Databases", "Sales", "Service Broker", "Remote Service Bindings", "OrderBinding" }, new[] { "Alter Remote Service Binding..." }),
                (new[] { "Databases", "Sales", "XML Schema Collections" }, new[] { "New XML Schema Collection..." }),
                (new[] { "Databases", "Sales", "Database Triggers" }, new[] { "New DDL Trigger..." }),
                (new[] { "Databases", "Sales", "Database Triggers", "trgSalesDdl" }, new[] { "View / Alter DDL Trigger..." }),
                (new[] { "Triggers" }, new[] { "New DDL Trigger..." }),
                (new[] { "Triggers", "trgServerAudit" }, new[] { "View / Alter DDL Trigger..." }),
                (new[] { "Databases", "Sales", "Tables" }, new string[0]),
                (new string[0], new string[0]),
            };
            foreach (var c in cases)
            {
                // Selecting the node, moving to Databases and selecting it again checks that a
                // second selection adds nothing; the comparison is exact, so duplicated items
                // would fail it.
                Ui.Explorer.Select(Ui.Node(c.path));
                Ui.Explorer.Select(Ui.Node("Databases"));
                Ui.Explorer.Select(Ui.Node(c.path));
                Assert.Equal(c.items, Ui.Node(c.path).MenuItems.Select(i => i.Text));
            }
            // GetNodeType reads the URN: a DdlTrigger directly under Server is the server-scope
            // type, and one under a Database is the database-scope type.
            Assert.Equal(OENodeType.TriggerAlterDDLServer, Manager.GetNodeType("Server[@Name='S']/DdlTrigger[@Name='t']"));
            Assert.Equal(OENodeType.TriggerAlterDDLDatabase, Manager.GetNodeType("Server[@Name='S']/Database[@Name='Sales']/DdlTrigger[@Name='t']"));
            // Inside the URN the apostrophe of Bob's]Db is doubled and the bracket left as is; the
            // name must still resolve to a database node.
            Assert.Equal(OENodeType.DataBase, Manager.GetNodeType("Server[@Name='S']/Database[@Name='Bob''s]Db']"));
        });
    }

    [Fact]
    public void ExpandingANodeLeavesTheExplorerWorking()
    {
        Ui.Run(() =>
        {
            // Expanding the Tables folder first checks that the explorer still answers a selection
            // afterwards; Customers then gets the same two table items Orders gets above.
            Ui.Node("Databases", "Sales", "Tables").TreeNode.Expand();
            Ui.Explorer.Select(Ui.Node("Databases", "Sales", "Tables", "Customers"));
            Assert.Equal(2, Ui.Node("Databases", "Sales", "Tables", "Customers").MenuItems.Count);
        });
    }

    [Fact]
    public void RunModesOpenRunOrCopyTheScript()
    {
        Ui.Run(() =>
        {
            // GenOnly opens the text in a new query window and runs nothing, so the results box
            // stays empty.
            GuiUtil.RunSqlInNewWindow("SELECT name FROM master..sysdatabases ORDER BY name", frmActionTemplate.RunMode.GenOnly);
            Assert.Equal("SELECT name FROM master..sysdatabases ORDER BY name", Ui.LastQueryWindow.ScriptBox.Text);
            Assert.Equal("", Ui.LastQueryWindow.ResultsBox.Text);

            // The GO lines split the text into two batches run in turn: the first returns the
            // three database names one per line, and the second returns error 50000, which lands
            // in the same results box after them.
            GuiUtil.RunSqlInNewWindow("SELECT name FROM master..sysdatabases ORDER BY name\r\nGO\r\nDBCC CHECKDB('Sales')\r\nGO\r\n", frmActionTemplate.RunMode.GenAndRun);
            Assert.Equal("Bob's]Db\r\nmaster\r\nSales\r\nMsg 50000, Level 16: The SQL Server stand-in does not run this statement: DBCC CHECKDB('Sales')\r\n", Ui.LastQueryWindow.ResultsBox.Text);

            // The form count is taken before ClipIt so the assertion after it can show that
            // copying to the clipboard opens no window.
            int iWindows = Application.OpenForms.Count;
            GuiUtil.RunSqlInNewWindow("DBCC CHECKCATALOG('Sales')", frmActionTemplate.RunMode.ClipIt);
            Assert.Equal("DBCC CHECKCATALOG('Sales')", Clipboard.GetText());
            Assert.Equal(iWindows, Application.OpenForms.Count);
        });
    }

    [Fact]
    public void BatchSizeRefusesALetter()
    {
        Ui.Run(() =>
        {
            frmActionTemplate form = Ui.Open(Ui.Node("Databases", "Sales", "Tables", "Orders"), "DBCC Clean Table...");
            NumericTextBox box = Ui.Get<NumericTextBox>(form, "textBoxBatchSize");
            // A letter is expected to give true and a digit false, matching the test's name: the
            // box refuses letters and lets digits through.
            Assert.True(Ui.Type(box, 'a'));
            Assert.False(Ui.Type(box, '7'));
            form.Close();
        });
    }

    [Fact]
    public void TrialExpiresAfterFortyDaysAndTheSentinelStartsTheCount()
    {
        Ui.Run(() =>
        {
            // CreateSubKey opens the key if it already exists; the finally block deletes the whole
            // key so later tests see no trial data.
            RegistryKey rk = Registry.LocalMachine.CreateSubKey("Software\\SSMS++");
            try
            {
                // Builds the stored form of a date: day, month and year without zero padding,
                // joined by slashes, then passed to EncDec.EC; day 5 of month 3 gives text
                // starting 5/3/.
                Func<DateTime, string> enc = d => EncDec.EC(d.Day + "/" + d.Month + "/" + d.Year);
                // A start 41 days back is past the forty-day limit, so after connecting the dialog
                // shows ucExpired in place of its normal control.
                rk.SetValue("Blob1", enc(DateTime.Now.AddDays(-41)));
                Ui.Connect();
                frmActionTemplate form = Ui.Open(Ui.Node("Databases", "master"), "DBCC Check Db...");
                Assert.IsType<ucExpired>(Ui.Get<Panel>(form, "panelMain").Controls.OfType<UserControl>().Single());
                form.Close();

                // 39 days back is still inside the limit, so the same menu item shows the Check Db
                // control.
                rk.SetValue("Blob1", enc(DateTime.Now.AddDays(-39)));
                Ui.Connect();
                form = Ui.Open(Ui.Node("Databases", "master"), "DBCC Check Db...");
                Assert.IsType<ucDBCCCheckDB>(Ui.Get<Panel>(form, "panelMain").Controls.OfType<UserControl>().Single());
                form.Close();

                // The fixed value 1/11/1001 makes the connect restart the count. TrialExpired is
                // set true first so that reading false afterwards proves the connect cleared it.
                // The stored value is then replaced by today's.
                rk.SetValue("Blob1", EncDec.EC("1/11/1001"));
                Connect.TrialExpired = true;
                Ui.Connect();
                Assert.False(Connect.TrialExpired);
                Assert.Equal(enc(DateTime.Now), rk.GetValue("Blob1"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree("Software\\SSMS++");
            }
        });
    }

    [Fact]
    public void DebugLogWritesByLevel()
    {
        DebugHelp.Output("start", DebugHelp.DebugLevel.DebugErrors);
        // The global level is saved and restored in finally so code running later logs at the
        // level it had.
        DebugHelp.DebugLevel old = DebugHelp.g_DebugHelp.Level;
        try
        {
            // For each level one error and one detail message are written, each naming the level.
            // The asserts then see none at DebugNone, the error only at DebugErrors, and both at
            // DebugExtreme.
            foreach (DebugHelp.DebugLevel lvl in new[] { DebugHelp.DebugLevel.DebugNone, DebugHelp.DebugLevel.DebugErrors, DebugHelp.DebugLevel.DebugExtreme })
            {
                DebugHelp.g_DebugHelp.Level = lvl;
                DebugHelp.Output("error at " + lvl, DebugHelp.DebugLevel.DebugErrors);
                DebugHelp.Output("detail at " + lvl, DebugHelp.DebugLevel.DebugExtreme);
            }
        }
        finally
        {
            DebugHelp.g_DebugHelp.Level = old;
        }
        // Falls back to an explicit current-directory path when the plain name is not found.
        string szPath = File.Exists("SSMSFather.Dbg.txt") ? "SSMSFather.Dbg.txt" : ".\\SSMSFather.Dbg.txt";
        string szLog;
        // FileShare.ReadWrite lets the file open even while another handle still has it open for
        // writing.
        using (StreamReader sr = new StreamReader(new FileStream(szPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            szLog = sr.ReadToEnd();
        // "at DebugNone" matches both messages written at that level.
        Assert.DoesNotContain("at DebugNone", szLog);
        Assert.Contains("error at DebugErrors", szLog);
        Assert.DoesNotContain("detail at DebugErrors", szLog);
        Assert.Contains("error at DebugExtreme", szLog);
        Assert.Contains("detail at DebugExtreme", szLog);
    }
}
