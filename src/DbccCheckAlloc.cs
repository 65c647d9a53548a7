/*
 * Adds a "DBCC Check Alloc..." Tools menu item. Invoke takes the Object Explorer node selected
 * through Manager, builds a ucDBCCCheckAlloc control for that node and hosts it in a
 * frmActionTemplate with a help link. Init may already have closed the form, in which case nothing
 * is shown.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccCheckAlloc : ToolsMenuItemBase
    {
        public DbccCheckAlloc()
        {
            Text = "DBCC Check Alloc...";
        }
        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            MyForm.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/bc1218eb-ffff-44ce-8122-6e4fa7d68a79.htm";
            ucDBCCCheckAlloc MyControl = new ucDBCCCheckAlloc(ni);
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
