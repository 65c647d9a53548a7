// Stand-in for the console's add-in API (the object explorer interfaces and the node's connection):
// only the members that the add-in and the console stand-in call.
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
    /// <summary>
    /// The connection a node belongs to.
    /// </summary>
    public class SqlConnectionInfo
    {
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string ConnectionString { get; set; }
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    /// <summary>
    /// The console's services, handed in by the object explorer when it opens.
    /// </summary>
    public static class ServiceCache
    {
        internal static ObjectExplorer.IObjectExplorerService _explorer;

        public static ObjectExplorer.IObjectExplorerService GetObjectExplorer()
        {
            return _explorer;
        }

        public static object ServiceProvider
        {
            get { return _explorer; }
        }
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IObjectExplorerService
    {
        void GetSelectedNodes(out int iCount, out INodeInformation[] nodes);
    }

    public interface IExplorerHierarchy
    {
    }

    public delegate void NodesChangedEventHandler(object sender, NodesChangedEventArgs args);

    public class NodesChangedEventArgs : EventArgs
    {
        public NodesChangedEventArgs(IList<INodeInformation> changedNodes)
        {
            ChangedNodes = changedNodes;
        }
        public IList<INodeInformation> ChangedNodes { get; }
    }

    public interface IObjectExplorerEventProvider
    {
        event NodesChangedEventHandler SelectionChanged;
        event NodesChangedEventHandler NodesAdded;
        event NodesChangedEventHandler BufferedNodesAdded;
    }

    public interface INodeContext
    {
        string Context { get; }
        SqlConnectionInfo Connection { get; }
    }

    public interface INodeInformation : INodeContext, IServiceProvider
    {
        string Name { get; }
        INodeInformation Parent { get; }
    }

    /// <summary>
    /// A node's context menu, from INodeInformation.GetService.
    /// </summary>
    public interface IMenuHandler
    {
        void AddChild(ToolsMenuItemBase item);
    }

    /// <summary>
    /// A context menu item; the console calls Invoke when it is clicked.
    /// </summary>
    public abstract class ToolsMenuItemBase : ICloneable
    {
        public string Text { get; set; }

        protected abstract void Invoke();

        public abstract object Clone();

        internal void Click()
        {
            Invoke();
        }
    }
}
