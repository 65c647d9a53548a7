/*
 * Adds a "DBCC Check Catalog..." Tools menu item. Invoke reads the selected Object Explorer node
 * from Manager, wraps a ucDBCCCheckCatalog control for it in a frmActionTemplate with its own help
 * link, and shows the form only when Init has not already closed it.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccCheckCatalog : ToolsMenuItemBase
    {
        public DbccCheckCatalog()
        {
            Text = "DBCC Check Catalog...";
        }
        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            MyForm.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/8076eb4e-f049-44bf-9a35-45cdd6ef0105.htm";
            ucDBCCCheckCatalog MyControl = new ucDBCCCheckCatalog(ni);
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
