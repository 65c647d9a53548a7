using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    /// <summary>
    /// Menu item that opens a dialog, made from the selected node, on a new action form.
    /// </summary>
    public class DialogMenuItem : ToolsMenuItemBase
    {
        private Func<INodeInformation, UserControl> _fnCreate;

        public DialogMenuItem(string szText, Func<INodeInformation, UserControl> fnCreate)
        {
            Text = szText;
            _fnCreate = fnCreate;
        }

        protected override void Invoke()
        {
            frmActionTemplate MyForm = new frmActionTemplate();
            INodeInformation ni = Manager.GetSelectedNodeInfo();
            UserControl MyControl = _fnCreate(ni);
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
            return (null);
        }
    }
}
