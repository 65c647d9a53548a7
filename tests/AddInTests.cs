using System.Linq;
using System.Windows.Forms;
using SSMSFather;
using Xunit;

public class AddInTests
{
    [Fact]
    public void SelectingADatabaseAddsTheDbccItemsOnce()
    {
        Ui.Run(() =>
        {
            var db = Ui.Node("Databases", "Sales");
            Ui.Explorer.Select(Ui.Node("Databases"));
            Ui.Explorer.Select(db);
            Ui.Explorer.Select(Ui.Node("Databases"));
            Ui.Explorer.Select(db);
            Assert.Equal(new[] { "DBCC Check Db...", "DBCC Check Alloc...", "DBCC Check Catalog...", "-", "DBCC Open Tran..." }, db.MenuItems.Select(i => i.Text));
        });
    }

    [Fact]
    public void CheckDbScriptReachesQueryWindow()
    {
        Ui.Run(() =>
        {
            frmActionTemplate form = Ui.Open(Ui.Node("Databases", "Sales"), "DBCC Check Db...");
            Assert.Equal("Sales", Ui.Get<ComboBox>(form, "comboBoxDBNames").Text);
            form.CodeRunMode = frmActionTemplate.RunMode.GenOnly;
            Ui.Click(form, "buttonExecute");
            Assert.Equal("DBCC CHECKDB('Sales')", Ui.LastQueryWindow.ScriptBox.Text);
        });
    }
}
