/*
 * Hosts a user control in the main panel and gives it its own SQL connection, opened from the node
 * context, for running queries without freezing the window. Init must be called after
 * construction: it opens the connection, adds the control (or a ucExpired notice when
 * Connect.TrialExpired is set), and fills the server and user labels. GetDataReaderFor starts an
 * asynchronous reader and keeps the window responsive while the marquee runs and the panel is
 * disabled. During that wait, the Cancel link can cancel the pending command. The Script menu
 * picks a run mode, which callers read through CodeRunMode.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;


namespace SSMSFather
{
    public partial class  frmActionTemplate : Form
    {
        INodeContext _nodeContext;
        public SqlConnection _con;
        protected string _szContext = "";
        IAsyncResult _curRequest;
        /// <summary>
        /// Holds the most recent command so the Cancel link can reach it. GetDataReaderFor replaces
        /// it on each call and does not clear it afterwards.
        /// </summary>
        SqlCommand _curCmd;
        String szHelpUrl;
        RunMode _runMode;

        #region GUI STUFF FORM

        /// <summary>
        /// Each value matches one Script menu item: GenOnly is Generate SQL, GenAndRun is Generate
        /// and Run, and ClipIt is Copy To Clipboard.
        /// </summary>
        public enum RunMode: int
        {
            GenOnly = 0,
            GenAndRun = 1,
            ClipIt = 2
        }

        public frmActionTemplate()
        {
            InitializeComponent();

        }

        public void Init(INodeContext nodeContext, UserControl ucToShow)
        {
            _nodeContext = nodeContext;
            _szContext = _nodeContext.Context;

            try
            {
                // The form gets its own connection built from the node's connection string, and
                // GetDataReaderFor runs on it. Asynchronous calls need no connection string keyword.
                _con = new SqlConnection(nodeContext.Connection.ConnectionString);
            }
            catch (Exception exUnableCreateConn)
            {
                MessageBox.Show("Unable to create connection: " + exUnableCreateConn.Message);
                // Returning here skips adding the control and filling the labels. _con stays null
                // if the constructor threw, or stays unopened if Open failed.
                this.Close();
                return;
            }

            try
            {
                _con.Open();
            }
            catch (Exception exUnableOpenConn)
            {
                MessageBox.Show("Unable to open connection: " + exUnableOpenConn.Message);
                this.Close();
                return;
            }
            // When the trial has expired, ucExpired is shown in place of ucToShow. ucToShow is
            // still sized and still receives AddToParentForm below.
            if (!Connect.TrialExpired)
            {
                this.panelMain.Controls.Add(ucToShow);
            }
            else
            {
                ucExpired ue = new ucExpired();
                this.panelMain.Controls.Add(ue);

            }

            ucToShow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Matching panelMain's size lets the four-way anchor stretch the control with the
            // form. The cast on the next line throws InvalidCastException unless ucToShow derives
            // from ucToInherit.
            ucToShow.Size = this.panelMain.Size;
            ((ucToInherit)ucToShow).AddToParentForm(this);
            labelConnServer.Text = nodeContext.Connection.ServerName;
            labelConnUserName.Text = nodeContext.Connection.UserName;
            // The link stays disabled until a query starts. DisableAllControls enables it and
            // EnableAllControls disables it again.
            linkLabelCancel.Enabled = false;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();                //Exit, no choice.
            this.Dispose(true);
        }

        /// <summary>
        /// Only the command stored in _curCmd can be cancelled. An exception from Cancel is logged
        /// rather than shown to the user.
        /// </summary>
        private void linkLabelCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (_curCmd != null)
                {
                    _curCmd.Cancel();
                }
            }
            catch (Exception cancelException)
            {
                DebugHelp.Output("frmActionTemplate: Exception Cancelling Cmd: " + cancelException.Message, DebugHelp.DebugLevel.DebugErrors);
            }
        }

        public void StartMarquee()
        {
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 10;
            DisableAllControls();
        }

        /// <summary>
        /// Setting Maximum to 1, Value to 0 and the Continuous style leaves an empty bar. Update
        /// repaints it at once instead of waiting for the next paint message.
        /// </summary>
        public void StopMarquee()
        {
            EnableAllControls();
            progressBar.MarqueeAnimationSpeed = 0;
            progressBar.Maximum = 1;
            progressBar.Value = 0;
            progressBar.Style = ProgressBarStyle.Continuous;
            progressBar.Update();
        }

        private void frmActionTemplate_Load(object sender, EventArgs e)
        {
            // Load sets Generate and Run as the default so the stored mode and the menu check mark
            // agree from the start.
            _runMode = RunMode.GenAndRun;
            generateAndRunToolStripMenuItem.Checked = true;
        }

        private void DisableAllControls()
        {
            this.Cursor = Cursors.WaitCursor;
            // Disabling panelMain blocks the hosted control while DoEvents lets input through. The
            // Cancel link lives in panel1, outside panelMain, so it can still be clicked.
            this.panelMain.Enabled = false;
            this.linkLabelCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.linkLabelCancel.Enabled = true;
        }

        private void EnableAllControls()
        {
            this.Cursor = Cursors.Default;
            this.panelMain.Enabled = true;
            this.linkLabelCancel.Enabled = false;
        }
        #endregion GUI STUFF FORM

        #region Async Data Access
        public SqlDataReader GetDataReaderFor(string szSql)
        {
            DebugHelp.Output("frmActionTemplate: DOING SQL: " + szSql, DebugHelp.DebugLevel.DebugExtreme);

            _curCmd = _con.CreateCommand();
            _curCmd.CommandText = szSql;
            IAsyncResult ar = _curCmd.BeginExecuteReader();
            this._curRequest = ar;

            this.StartMarquee();
            this.Cursor = Cursors.WaitCursor;
            // Polls every 100 ms and pumps messages on the UI thread, so painting and the Cancel
            // click are handled during the wait. A query taking 2 seconds loops about 20 times.
            while (!ar.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }

            this.Cursor = Cursors.Default;
            StopMarquee();

            this._curRequest = null;

            // Returns null when EndExecuteReader throws, including after a cancel, so callers must
            // check for null before reading. The error is logged.
            try
            {
                return _curCmd.EndExecuteReader(ar);
            }
            catch (Exception exEndExecute)
            {
                DebugHelp.Output("frmActionTemplate: Exception Running SQL: " + exEndExecute.Message, DebugHelp.DebugLevel.DebugErrors);
                return null;
            }
        }
        #endregion

        #region Help and Run Mode Functions
        
        public string HelpUrl
        {
            get { return szHelpUrl; }
            set { szHelpUrl = value; }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Passes HelpUrl as the argument to explorer.exe, which opens whatever URL the caller
            // set.
            Process.Start("explorer.exe", szHelpUrl);

        }

        public RunMode CodeRunMode
        {
            get { return _runMode; }
            set { _runMode = value; }
        }
        private void generateSqlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of the three menu handlers sets _runMode and checks only its own item, so the
            // menu behaves as a single choice.
            _runMode = RunMode.GenOnly;
            generateSqlToolStripMenuItem.Checked = true;
            copyToClipboardToolStripMenuItem.Checked = false;
            generateAndRunToolStripMenuItem.Checked = false;
        }

        private void generateAndRunToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _runMode = RunMode.GenAndRun;
            generateSqlToolStripMenuItem.Checked = false;
            copyToClipboardToolStripMenuItem.Checked = false;
            generateAndRunToolStripMenuItem.Checked = true;
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _runMode = RunMode.ClipIt;
            generateSqlToolStripMenuItem.Checked = false;
            copyToClipboardToolStripMenuItem.Checked = true;
            generateAndRunToolStripMenuItem.Checked = false;
        }
        #endregion


        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Clicking the picture opens a website in iexplore.exe.
            System.Diagnostics.Process.Start("iexplore.exe","www.vendor-site.example");
        }
    }
}
