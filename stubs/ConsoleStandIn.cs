// Stand-in for the console (SQL Server Management Studio): an object explorer window whose tree is
// built from the SQL Server stand-in's catalog, and a query window that shows a script and, asked to,
// runs it on the server.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSStubs
{
    /// <summary>
    /// One node of the object explorer, with the context menu that the add-in fills.
    /// </summary>
    public class ExplorerNode : INodeInformation, IMenuHandler
    {
        public readonly List<ToolsMenuItemBase> MenuItems = new List<ToolsMenuItemBase>();
        public readonly TreeNode TreeNode;

        public ExplorerNode(string szName, string szContext, ExplorerNode parent, SqlConnectionInfo connection)
        {
            Name = szName;
            Context = szContext;
            Parent = parent;
            Connection = connection;
            TreeNode = new TreeNode(szName) { Tag = this };
            if (parent != null)
                parent.TreeNode.Nodes.Add(TreeNode);
        }

        public string Name { get; }
        public string Context { get; }
        public INodeInformation Parent { get; }
        public SqlConnectionInfo Connection { get; }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(IMenuHandler) ? this : null;
        }

        public void AddChild(ToolsMenuItemBase item)
        {
            MenuItems.Add(item);
        }

        public ExplorerNode Child(string szName)
        {
            foreach (TreeNode tn in TreeNode.Nodes)
                if (tn.Text == szName)
                    return (ExplorerNode)tn.Tag;
            return null;
        }
    }

    /// <summary>
    /// The object explorer window and the console's services (ServiceCache hands it to the add-in).
    /// </summary>
    public class ObjectExplorer : Form, IObjectExplorerService, IObjectExplorerEventProvider, IExplorerHierarchy, IServiceProvider
    {
        readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill };
        public readonly ExplorerNode ServerNode;

        public event NodesChangedEventHandler SelectionChanged;
        public event NodesChangedEventHandler NodesAdded;
        public event NodesChangedEventHandler BufferedNodesAdded;

        public ObjectExplorer(Catalog catalog, SqlConnectionInfo connection)
        {
            Text = "Object Explorer - " + connection.ServerName;
            Size = new Size(360, 600);
            Controls.Add(_tree);
            ServiceCache._explorer = this;
            string szServer = "Server[@Name='" + Escape(connection.ServerName) + "']";
            ServerNode = new ExplorerNode(connection.ServerName, szServer, null, connection);
            _tree.Nodes.Add(ServerNode.TreeNode);
            ExplorerNode databases = new ExplorerNode("Databases", szServer + "/Databases", ServerNode, connection);
            // Unlike SQL Server Management Studio, which reads a folder's children when it is
            // expanded or refreshed, this stub builds the whole tree from the catalog once, here,
            // so objects created later never appear.
            foreach (object[] db in catalog.Query("SELECT name FROM master.sys_sysdatabases ORDER BY dbid"))
            {
                string szDb = (string)db[0], szQ = Catalog.Quote(szDb);
                string szDbContext = szServer + "/Database[@Name='" + Escape(szDb) + "']";
                ExplorerNode dbNode = new ExplorerNode(szDb, szDbContext, databases, connection);
                string szObjects = "SELECT o.name, s.name FROM " + szQ + ".sys_sysobjects o JOIN " + szQ + ".sys_schemas s ON s.schema_id = o.uid WHERE o.type = @type ORDER BY o.name";
                Folder(dbNode, "Tables", szDbContext + "/Tables", catalog, szObjects, "Table", " and @Schema='{0}'", "@type", "U");
                Folder(dbNode, "Views", szDbContext + "/Views", catalog, szObjects, "View", " and @Schema='{0}'", "@type", "V");
                ExplorerNode broker = new ExplorerNode("Service Broker", szDbContext + "/ServiceBroker", dbNode, connection);
                Folder(broker, "Message Types", szDbContext + "/ServiceBroker/MessageTypes", catalog, "SELECT name FROM " + szQ + ".sys_service_message_types ORDER BY name", "MessageType", "");
                Folder(broker, "Contracts", szDbContext + "/ServiceBroker/Contracts", catalog, "SELECT name FROM " + szQ + ".sys_service_contracts ORDER BY name", "Contract", "");
                Folder(broker, "Services", szDbContext + "/ServiceBroker/Services", catalog, "SELECT name FROM " + szQ + ".sys_services ORDER BY name", "BrokerService", "");
                Folder(broker, "Remote Service Bindings", szDbContext + "/ServiceBroker/RemoteServiceBindings", catalog, "SELECT name FROM " + szQ + ".sys_remote_service_bindings ORDER BY name", "RemoteServiceBinding", "");
                Folder(dbNode, "XML Schema Collections", szDbContext + "/XmlSchemaCollections", catalog, "SELECT name FROM " + szQ + ".sys_xml_schema_collections WHERE name <> @sys ORDER BY name", "XmlSchemaCollection", " and @Schema='dbo'", "@sys", "sys");
                Folder(dbNode, "Database Triggers", szDbContext + "/DdlTriggers", catalog, "SELECT name FROM " + szQ + ".sys_triggers WHERE parent_class_desc = @class ORDER BY name", "DdlTrigger", "", "@class", "DATABASE");
            }
            Folder(ServerNode, "Triggers", szServer + "/DdlTriggers", catalog, "SELECT name FROM master.sys_server_triggers ORDER BY name", "DdlTrigger", "");
            ServerNode.TreeNode.Expand();

            _tree.AfterSelect += (s, e) => Raise(SelectionChanged, (ExplorerNode)e.Node.Tag);
            _tree.AfterExpand += (s, e) =>
            {
                List<INodeInformation> added = new List<INodeInformation>();
                foreach (TreeNode tn in e.Node.Nodes)
                    added.Add((ExplorerNode)tn.Tag);
                NodesAdded?.Invoke(this, new NodesChangedEventArgs(added));
                BufferedNodesAdded?.Invoke(this, new NodesChangedEventArgs(added));
            };
            _tree.NodeMouseClick += (s, e) =>
            {
                if (e.Button != MouseButtons.Right)
                    return;
                _tree.SelectedNode = e.Node;
                ContextMenuFor((ExplorerNode)e.Node.Tag).Show(_tree, e.Location);
            };
        }

        static string Escape(string szName)
        {
            return szName.Replace("'", "''");
        }

        static void Folder(ExplorerNode parent, string szText, string szContext, Catalog catalog, string szSql, string szKind, string szMore, params object[] parameters)
        {
            ExplorerNode folder = new ExplorerNode(szText, szContext, parent, parent.Connection);
            string szOwner = szContext.Substring(0, szContext.LastIndexOf('/'));
            foreach (object[] row in catalog.Query(szSql, parameters))
                new ExplorerNode((string)row[0], szOwner + "/" + szKind + "[@Name='" + Escape((string)row[0]) + "'" + string.Format(szMore, row.Length > 1 ? Escape((string)row[1]) : "") + "]", folder, parent.Connection);
        }

        void Raise(NodesChangedEventHandler handler, ExplorerNode node)
        {
            handler?.Invoke(this, new NodesChangedEventArgs(new List<INodeInformation> { node }));
        }

        /// <summary>
        /// Selects a node as a click would, raising SelectionChanged.
        /// </summary>
        public void Select(ExplorerNode node)
        {
            _tree.SelectedNode = node.TreeNode;
        }

        /// <summary>
        /// The node's context menu: the items the add-in added, "-" as a separator.
        /// </summary>
        public ContextMenuStrip ContextMenuFor(ExplorerNode node)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (ToolsMenuItemBase item in node.MenuItems)
            {
                ToolsMenuItemBase itemToRun = item;
                if (item.Text == "-")
                    menu.Items.Add(new ToolStripSeparator());
                else
                    menu.Items.Add(item.Text, null, (s, e) => itemToRun.Click());
            }
            return menu;
        }

        public void GetSelectedNodes(out int iCount, out INodeInformation[] nodes)
        {
            nodes = _tree.SelectedNode == null ? new INodeInformation[0] : new INodeInformation[] { (ExplorerNode)_tree.SelectedNode.Tag };
            iCount = nodes.Length;
        }

        public new object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    /// <summary>
    /// A query window of the console, on the object explorer's server.
    /// </summary>
    public class QueryWindow : Form
    {
        public readonly TextBox ScriptBox = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };
        public readonly TextBox ResultsBox = new TextBox { Multiline = true, Dock = DockStyle.Bottom, Height = 200, ReadOnly = true, ScrollBars = ScrollBars.Both };

        readonly SqlConnectionInfo _connection = ((SSMSStubs.ObjectExplorer)ServiceCache.GetObjectExplorer()).ServerNode.Connection;

        public QueryWindow(string szScript)
        {
            Text = "SQLQuery - " + _connection.ServerName;
            Size = new System.Drawing.Size(700, 500);
            Controls.Add(ScriptBox);
            Controls.Add(ResultsBox);
            ScriptBox.Text = szScript;
        }

        /// <summary>
        /// Sends each GO-separated batch to the server and shows the rows and messages that come back.
        /// </summary>
        public void Execute()
        {
            string szResults = "";
            using (SqlConnection con = new SqlConnection(_connection.ConnectionString))
            {
                con.Open();
                foreach (string szBatch in Regex.Split(ScriptBox.Text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (szBatch.Trim().Length == 0)
                        continue;
                    try
                    {
                        using (SqlDataReader rdr = new SqlCommand(szBatch, con).ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                object[] row = new object[rdr.FieldCount];
                                rdr.GetValues(row);
                                szResults += string.Join("\t", row) + "\r\n";
                            }
                        }
                    }
                    catch (SqlException e)
                    {
                        foreach (SqlError err in e.Errors)
                            szResults += "Msg " + err.Number + ", Level " + err.Class + ": " + err.Message + "\r\n";
                    }
                }
            }
            ResultsBox.Text = szResults;
        }
    }
}
