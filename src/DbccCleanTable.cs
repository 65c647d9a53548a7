/*
 * Adds a "DBCC Clean Table..." Tools menu item. Invoke reads the selected Object Explorer node
 * from Manager, wraps a ucDBCCCleanTable control for that node in a frmActionTemplate with its
 * help link, and shows and raises the form unless Init has already closed it.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccCleanTable : ToolsMenuItemBase
    {
        public DbccCleanTable()
        {
            Text = "DBCC Clean Table...";
        }
        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            MyForm.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/0dbbc956-15b1-427b-812c-618a044d07fa.htm";
            ucDBCCCleanTable MyControl = new ucDBCCCleanTable(ni);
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
