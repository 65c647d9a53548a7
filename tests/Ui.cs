// Test helpers: every UI step runs on one thread, on the project opened as the start opens it.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SSMSFather;
using SSMSStubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
    static readonly BlockingCollection<Action> _work = new BlockingCollection<Action>();
    static ObjectExplorer _explorer;

    static Ui()
    {
        Thread t = new Thread(() => { foreach (Action a in _work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
    }

    public static void Run(Action a)
    {
        Exception err = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        _work.Add(() =>
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is QueryWindow || f is frmActionTemplate).ToList())
                    f.Close();
                Explorer.Show();
                a();
            }
            catch (Exception e) { err = e; }
            done.Set();
        });
        done.Wait();
        if (err != null)
            ExceptionDispatchInfo.Capture(err).Throw();
    }

    public static ObjectExplorer Explorer => _explorer ?? (_explorer = Start.Open(0));

    /// <summary>A node by its path of names below the server, e.g. "Databases", "Sales", "Tables", "Orders".</summary>
    public static ExplorerNode Node(params string[] path)
    {
        ExplorerNode node = Explorer.ServerNode;
        foreach (string szName in path)
            node = node.Child(szName);
        return node;
    }

    /// <summary>Selects the node, clicks its context menu item and returns the form it opened.</summary>
    public static frmActionTemplate Open(ExplorerNode node, string szItem)
    {
        Explorer.Select(node);
        Explorer.ContextMenuFor(node).Items.Cast<ToolStripItem>().First(i => i.Text == szItem).PerformClick();
        return Application.OpenForms.OfType<frmActionTemplate>().Last();
    }

    public static T Get<T>(Control parent, string szName) where T : Control
    {
        return (T)parent.Controls.Find(szName, true)[0];
    }

    public static void Check(Control parent, params string[] names)
    {
        foreach (string szName in names)
        {
            Control c = parent.Controls.Find(szName, true)[0];
            if (c is CheckBox)
                ((CheckBox)c).Checked = true;
            else
                ((RadioButton)c).Checked = true;
        }
    }

    /// <summary>Picks a run mode in the form's Script menu.</summary>
    public static void Mode(frmActionTemplate form, string szItem)
    {
        Get<ToolStrip>(form, "toolStrip1").Items.OfType<ToolStripDropDownButton>().First().DropDownItems.Cast<ToolStripItem>().First(i => i.Text == szItem).PerformClick();
    }

    /// <summary>Clicks a control that has no PerformClick (a picture, a link).</summary>
    public static void ClickOn(Control c)
    {
        if (c is LinkLabel)
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)c).Links[0]) });
        else
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
    }

    public static TreeNode TreeNodeOf(TreeNodeCollection nodes, string szText)
    {
        foreach (TreeNode tn in nodes)
        {
            TreeNode found = tn.Text == szText ? tn : TreeNodeOf(tn.Nodes, szText);
            if (found != null)
                return found;
        }
        return null;
    }

    public static string Script => LastQueryWindow.ScriptBox.Text;

    public static void Click(Control parent, string szButton)
    {
        Get<Button>(parent, szButton).PerformClick();
    }

    /// <summary>Types one character as a key press; true when the box refused it.</summary>
    public static bool Type(TextBox box, char c)
    {
        KeyPressEventArgs e = new KeyPressEventArgs(c);
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
        return e.Handled;
    }

    /// <summary>Loads the add-in again as the console does, then unhooks it so the first one alone serves.</summary>
    public static void Connect()
    {
        Array custom = new object[0];
        Connect connect = new Connect();
        connect.OnConnection(null, Extensibility.ext_ConnectMode.ext_cm_Startup, null, ref custom);
        foreach (string szEvent in new[] { "SelectionChanged", "NodesAdded", "BufferedNodesAdded" })
        {
            FieldInfo f = typeof(ObjectExplorer).GetField(szEvent, BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate d = (Delegate)f.GetValue(Explorer);
            foreach (Delegate h in d.GetInvocationList().Where(h => h.Target == connect))
                d = Delegate.Remove(d, h);
            f.SetValue(Explorer, d);
        }
    }

    public static QueryWindow LastQueryWindow => Application.OpenForms.OfType<QueryWindow>().LastOrDefault();

    /// <summary>Runs a step and answers the message box it shows; returns the box's text, or null.</summary>
    public static string MessageBoxOf(Action a)
    {
        string szText = null;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null)
                return;
            szText = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Close();
        };
        timer.Start();
        a();
        timer.Stop();
        return szText;
    }
}
