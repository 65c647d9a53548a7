/*
 * Fills each object explorer node's context menu once, based on the kind of object that the node's
 * context path names. ExplorerSelectionChanged reads the selection through the static
 * GetSelectedNodeInfo and skips any node it has handled before. It then asks the node for its
 * IMenuHandler service, classifies the node's Context with GetNodeType, and adds every item that
 * GetMenuItems returns for that kind. The explorer service lives in a static field set by the
 * constructor. GetSelectedNodeInfo, which menu items also call when clicked, therefore works only
 * after a Manager has been built, and a later Manager replaces the service for all callers.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    /// <summary>
    /// Adds the menu items of the selected node's type to that node's context menu.
    /// </summary>
    public class Manager
    {
        // Static so the menu items can read the selection.
        private static IObjectExplorerService _objectExplorer;
        // Nodes whose menu already holds the items, so they are added once.
        private HashSet<INodeInformation> _nodesDone = new HashSet<INodeInformation>();

        public Manager(IObjectExplorerService objectExplorer)
        {
            // Every construction overwrites the shared field; before the first one,
            // GetSelectedNodeInfo dereferences a null field.
            _objectExplorer = objectExplorer;
        }

        public static INodeInformation GetSelectedNodeInfo()
        {
            int iCount;
            INodeInformation[] nodes;
            _objectExplorer.GetSelectedNodes(out iCount, out nodes);
            // Only the first selected node counts; with nothing selected the count is 0 and the
            // result is null, which ExplorerSelectionChanged ignores.
            return iCount > 0 ? nodes[0] : null;
        }

        public void ExplorerSelectionChanged()
        {
            INodeInformation ni = GetSelectedNodeInfo();
            // HashSet.Add returns false for a node already in the set, so selecting it again adds
            // no duplicate items; a node is recorded even when its kind yields no items, and
            // entries are never removed.
            if (ni == null || !_nodesDone.Add(ni))
                return;
            IMenuHandler menu = (IMenuHandler)ni.GetService(typeof(IMenuHandler));
            // Each call builds new item objects, so no two nodes' menus share an item.
            foreach (ToolsMenuItemBase item in GetMenuItems(GetNodeType(ni.Context)))
                menu.AddChild(item);
        }

        /// <summary>
        /// The kind is the context's last step, e.g. Table in ".../Table[@Name='Orders' and @Schema='dbo']";
        /// DDL triggers are server scope when the context has no database.
        /// </summary>
        public static OENodeType GetNodeType(string szContext)
        {
            // True when any step of the path is a database, so a DdlTriggers folder below a
            // database counts as database scope while the server's own DdlTriggers folder counts
            // as server scope.
            bool bInDb = szContext.Contains("/Database[@Name=");
            // Group 1 is the last step's word, optionally followed by a [@Name='...'...] predicate
            // in which '' stands for a quote. Example:
            // Server[@Name='h']/Database[@Name='Sales']/Table[@Name='O''Brien' and @Schema='dbo']
            // gives Table. The path .../Database[@Name='Sales']/DdlTriggers gives DdlTriggers,
            // which bInDb turns into TriggerNewDDLDatabase. With no match the value is empty and
            // falls through to Unknown.
            switch (Regex.Match(szContext, @"(\w+)(\[@Name='(?:[^']|'')*'[^\]]*\])?$").Groups[1].Value)
            {
                case "Server": return OENodeType.Server;
                case "Databases": return OENodeType.DatabasesFolder;
                case "Database": return OENodeType.DataBase;
                case "Tables": return OENodeType.TablesFolder;
                case "Table": return OENodeType.Table;
                case "View": return OENodeType.View;
                case "ServiceBroker": return OENodeType.ServiceBroker;
                case "MessageTypes": return OENodeType.ServiceBrokerMessageTypes;
                case "MessageType": return OENodeType.ServiceBrokerMessageAlter;
                case "Contracts": return OENodeType.ServiceBrokerContract;
                case "Services": return OENodeType.ServiceBrokerService;
                case "BrokerService": return OENodeType.ServiceBrokerServiceAlter;
                case "RemoteServiceBindings": return OENodeType.ServiceBrokerRemoteService;
                case "RemoteServiceBinding": return OENodeType.ServiceBrokerRemoteServiceBindingAlter;
                case "XmlSchemaCollections": return OENodeType.XmlSchemas;
                case "DdlTriggers": return bInDb ? OENodeType.TriggerNewDDLDatabase : OENodeType.TriggerNewDDLServer;
                case "DdlTrigger": return bInDb ? OENodeType.TriggerAlterDDLDatabase : OENodeType.TriggerAlterDDLServer;
                // Kinds not listed, such as the Views folder or a single contract, give Unknown
                // and so get no menu items.
                default: return OENodeType.Unknown;
            }
        }

        /// <summary>
        /// Service Broker create dialogs read the database from the node they get: the folder's
        /// grandparent. ucTriggerDDL's create reads the folder's parent itself.
        /// </summary>
        public static ToolsMenuItemBase[] GetMenuItems(OENodeType nodeType)
        {
            // Items go on the menu in the order of each array; Unknown and any other kind not
            // listed get an empty array, so the caller adds nothing.
            switch (nodeType)
            {
                case OENodeType.DataBase:
                    return new ToolsMenuItemBase[] { new DbccCheckDb(), new DbccCheckAlloc(), new DbccCheckCatalog(), new DbccSeperator(), new DbccOpenTran() };
                case OENodeType.Table:
                    return new ToolsMenuItemBase[] { new DbccCheckTable(), new DbccCleanTable() };
                case OENodeType.View:
                    return new ToolsMenuItemBase[] { new DbccCleanTable() };
                case OENodeType.ServiceBrokerMessageTypes:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New Message Type...", ni => new ucSOCreateMessageType(ni.Parent.Parent)) };
                case OENodeType.ServiceBrokerMessageAlter:
                    // Alter items pass the selected object's own node, with the second argument
                    // true, rather than its grandparent.
                    return new ToolsMenuItemBase[] { new DialogMenuItem("Alter Message Type...", ni => new ucSOCreateMessageType(ni, true)) };
                case OENodeType.ServiceBrokerContract:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New Contract...", ni => new ucSOCreateContract(ni.Parent.Parent)) };
                case OENodeType.ServiceBrokerService:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New Service...", ni => new ucSOCreateService(ni.Parent.Parent)) };
                case OENodeType.ServiceBrokerServiceAlter:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("Alter Service...", ni => new ucSOCreateService(ni, true)) };
                case OENodeType.ServiceBrokerRemoteService:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New Remote Service Binding...", ni => new ucSOCreateRemoteServiceBinding(ni.Parent.Parent)) };
                case OENodeType.ServiceBrokerRemoteServiceBindingAlter:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("Alter Remote Service Binding...", ni => new ucSOCreateRemoteServiceBinding(ni, true)) };
                case OENodeType.XmlSchemas:
                    // The XML schema dialog gets the folder node itself, not its database.
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New XML Schema Collection...", ni => new ucCreateXMLSchema(ni)) };
                case OENodeType.TriggerNewDDLServer:
                    // The second argument is true for server scope and false for database scope; a
                    // third argument of true marks the two View / Alter items.
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New DDL Trigger...", ni => new ucTriggerDDL(ni, true)) };
                case OENodeType.TriggerNewDDLDatabase:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("New DDL Trigger...", ni => new ucTriggerDDL(ni, false)) };
                case OENodeType.TriggerAlterDDLServer:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("View / Alter DDL Trigger...", ni => new ucTriggerDDL(ni, true, true)) };
                case OENodeType.TriggerAlterDDLDatabase:
                    return new ToolsMenuItemBase[] { new DialogMenuItem("View / Alter DDL Trigger...", ni => new ucTriggerDDL(ni, false, true)) };
                default:
                    return new ToolsMenuItemBase[0];
            }
        }
    }
}
