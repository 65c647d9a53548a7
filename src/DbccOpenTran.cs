/*
 * Adds a "DBCC Open Tran..." Tools menu item. Invoke gets the selected Object Explorer node from
 * Manager, places a ucDBCCOPENTRAN control for it in a frmActionTemplate carrying a help link, and
 * shows the form only when Init did not close it.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccOpenTran : ToolsMenuItemBase
    {
        public DbccOpenTran()
        {
            Text = "DBCC Open Tran...";
        }

        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            MyForm.HelpUrl = "ms-help://MS.SQLCC.v9/MS.SQLSVR.v9.en/tsqlref9/html/63163843-226f-42d3-9e2c-b634fbf06943.htm";
            ucDBCCOPENTRAN MyControl = new ucDBCCOPENTRAN(ni);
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
