/*
 * Adds a "DBCC Check Db..." Tools menu item. Invoke gets the selected Object Explorer node from
 * Manager, places a ucDBCCCheckDB control for that node in a frmActionTemplate carrying a help
 * link, and shows and raises the form unless Init has already closed it.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccCheckDb : ToolsMenuItemBase
    {
        public DbccCheckDb()
        {
            Text = "DBCC Check Db...";
        }

        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            MyForm.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/2c506167-0b69-49f7-9282-241e411910df.htm";
            ucDBCCCheckDB MyControl = new ucDBCCCheckDB(ni);
            MyControl.Visible = true;
            MyForm.Init(ni, MyControl);
            // Init closes the form when the node's connection can't be made or opened.
            if (MyForm.IsDisposed)
                return;
            MyForm.Show();
            MyForm.BringToFront();
        }
        public override object Clone()
        {
            // No copy is made; Clone returns null.
            return (null);
        }
    }
}
