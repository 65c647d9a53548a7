using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace SSMSFather
{
    /// <summary>
    /// Hands a generated script to the console in the chosen run mode.
    /// </summary>
    public static class GuiUtil
    {
        /// <summary>
        /// GenOnly: a new query window holding the script; GenAndRun: the same, then executed;
        /// ClipIt: the script on the clipboard.
        /// </summary>
        public static void RunSqlInNewWindow(string sql, frmActionTemplate.RunMode mode)
        {
            if (mode == frmActionTemplate.RunMode.ClipIt)
            {
                Clipboard.SetText(sql);
                return;
            }
            QueryWindow qw = new QueryWindow(sql);
            qw.Show();
            if (mode == frmActionTemplate.RunMode.GenAndRun)
                qw.Execute();
        }
    }
}
