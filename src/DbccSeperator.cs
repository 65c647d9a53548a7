/*
 * Supplies a Tools menu entry whose text is a single dash; its Invoke does nothing, and its Clone
 * returns null.
 */
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    public class DbccSeperator : ToolsMenuItemBase
    {
        public DbccSeperator()
        {
            Text = "-";
        }

        protected override void Invoke()
        {
        }
        public override object Clone()
        {
            return (null);
        }
    }
}
