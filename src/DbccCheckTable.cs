/*
 * Adds a "DBCC Check Table..." Tools menu item. Invoke takes the Object Explorer node selected
 * through Manager, builds a ucDBCCCheckTable control for it and hosts it in a frmActionTemplate
 * with a help link. The form is shown only when Init did not close it.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccCheckTable : ToolsMenuItemBase
    {
        public DbccCheckTable()
        {
            Text = "DBCC Check Table...";
        }
        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            MyForm.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/0d6cb620-eb58-4745-8587-4133a1b16994.htm";
            ucDBCCCheckTable MyControl = new ucDBCCCheckTable(ni);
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
