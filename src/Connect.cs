/*
 * Hooks an add-in into SQL Server Management Studio through the IDTExtensibility2 lifecycle.
 * OnConnection first runs a trial check that sets the static TrialExpired flag, then keeps the
 * host DTE in both an instance and a static field, builds a Manager over the Object Explorer
 * service and subscribes to that service's selection and node-added events. Selection changes are
 * forwarded to the Manager, and OnDisconnection removes the same subscriptions. Errors during
 * connection, the trial check and selection handling are caught and written to the debug log
 * instead of being passed back to the host.
 */
using System;
using EnvDTE;
using System.Data;
using System.Windows.Forms;
using Extensibility;
using Microsoft.SqlServer.Server;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Resources;

using Microsoft.SqlServer.Management.Common;

namespace SSMSFather
{
	public class Connect : IDTExtensibility2
	{

        /// <summary>
        /// Created in OnConnection and told about every Object Explorer selection change; until
        /// then a selection event would fail inside the try below and only be logged.
        /// </summary>
        private Manager _manager;


        public Connect()
		{
		}

        /// <summary>
        /// Set in OnConnection so the host automation object can be reached without a Connect
        /// instance.
        /// </summary>
        public static DTE StaticApplicationObject;

        /// <summary>
        /// Result of the last DoExpiry run; it keeps its previous value (false at start) when
        /// DoExpiry fails before assigning it.
        /// </summary>
        public static bool TrialExpired;

        /// <summary>
        /// The catch keeps a failure in Manager from being raised into Object Explorer's event
        /// dispatch; it is logged at the error level instead.
        /// </summary>
        private void prov_SelectionChanged(object sender, NodesChangedEventArgs args)
        {
            try
            {
                _manager.ExplorerSelectionChanged();
            }
            catch (Exception ee)
            {
                DebugHelp.Output("Connect: prov_SelectionChanged: error caught by global error handler: " + ee.ToString(), DebugHelp.DebugLevel.DebugErrors);
            }
        }


        /// <summary>
        /// Reads the encoded date in HKLM\Software\SSMS++ value Blob1, decodes it with EncDec.DC
        /// and sets TrialExpired from it. The key is opened writable because one case below
        /// rewrites the value. If the key is missing, rk is null and the first GetValue throws; the
        /// outer catch then logs and returns TrialExpired unchanged.
        /// </summary>
        private bool DoExpiry()
        {
            try
            {
                Microsoft.Win32.RegistryKey rk;
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\SSMS++", true);
                // A missing Blob1 value yields this default string, which is decoded and parsed
                // the same way as a stored one.
                string szInstallDate = rk.GetValue("Blob1", "1/1/2999").ToString();
                try
                {
                    szInstallDate = EncDec.DC(szInstallDate);
                }
                catch (IndexOutOfRangeException)
                {
                    DebugHelp.Output("Connect: IndexOutOfRangeException calling DC szInstallDate: " + szInstallDate, DebugHelp.DebugLevel.DebugErrors);
                    // A decode failure of this kind counts as an expired trial.
                    TrialExpired = true;
                    return TrialExpired;
                }

                // Read day/month/year, as written below, whatever the culture. A parse failure goes
                // to the outer catch and leaves TrialExpired unchanged.
                DateTime dt = DateTime.ParseExact(szInstallDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // A stored date equal to this fixed value is replaced with today's date, encoded,
                // so the 40-day window starts on this run and dt is set to now, which is not
                // expired.
                if ( dt==(new DateTime(1001, 11, 1)) )
                {
                    // Written day/month/year, the order in which it is read back above.
                    string newHashValue = EncDec.EC(DateTime.Now.Day.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Year.ToString());
                    rk.SetValue("Blob1", newHashValue, Microsoft.Win32.RegistryValueKind.String);
                    dt = DateTime.Now;
                }

                // A stored date equal to this fixed value never expires.
                DateTime minDate = new DateTime(1980, 1, 22);
                if (dt == minDate)
                {
                    TrialExpired = false;
                    return TrialExpired;
                }
                // Expired when the stored date is earlier than now minus 40 days. The parsed date
                // is midnight, but now keeps its time of day, so a date stored exactly 40 days ago
                // is already expired at any time after midnight; at 39 days it is not.
                TrialExpired = dt < (DateTime.Now.Subtract(new TimeSpan(40, 0, 0, 0)));
            }
            catch (Exception ee)
            {
                // A failure while logging is ignored so that DoExpiry still returns.
                try
                {
                    DebugHelp.Output("Connect: DoExpiry: " + ee.ToString(), DebugHelp.DebugLevel.DebugErrors);
                }
                catch (Exception )
                {
                }
            }
            return TrialExpired;
        }
        private DTE _applicationObject;
        private AddIn _addInInstance;
        /// <summary>
        /// Stays null when OnConnection fails before fetching it, which is what OnDisconnection
        /// checks.
        /// </summary>
        private IObjectExplorerService _objectExplorer;

        /// <summary>
        /// Runs the trial check first, though its return value is not used here; only the static
        /// flag records it. The Manager is built before the events are wired, so the selection
        /// handler never sees it null. An exception at any step skips every later step, so some
        /// subscriptions may never be made.
        /// </summary>
        public void OnConnection(
            object application,
            Extensibility.ext_ConnectMode connectMode,
            object addInInst,
            ref Array custom)
        {
            try
            {
                DebugHelp.Output("OnConnection Called", DebugHelp.DebugLevel.DebugExtreme);
                DoExpiry();
                _applicationObject = (DTE)application;
                StaticApplicationObject = _applicationObject;
                _addInInstance = (AddIn)addInInst;

                _objectExplorer = ServiceCache.GetObjectExplorer();

                IExplorerHierarchy ieh = (IExplorerHierarchy)(((System.IServiceProvider)
                    ServiceCache.ServiceProvider).GetService(typeof(Microsoft.SqlServer.Management.UI.
                    VSIntegration.ObjectExplorer.IExplorerHierarchy)));

                _manager = new Manager(_objectExplorer);

                IObjectExplorerEventProvider eventProvider = (IObjectExplorerEventProvider)((System.IServiceProvider)
                    _objectExplorer).GetService(typeof(IObjectExplorerEventProvider));
                eventProvider.SelectionChanged += new NodesChangedEventHandler(prov_SelectionChanged);
                // Both added-node handlers return without doing anything.
                eventProvider.NodesAdded += new NodesChangedEventHandler(prov_NodesAdded);
                eventProvider.BufferedNodesAdded += new NodesChangedEventHandler(prov_BufferedNodesAdded);

                DebugHelp.Output("OnConnection Completed", DebugHelp.DebugLevel.DebugExtreme);
            }
            catch(Exception ee)
            {
                try
                {
                    DebugHelp.Output("OnConnection Completed with an Error: " + ee.ToString(), DebugHelp.DebugLevel.DebugErrors);
                }
                catch (Exception)
                {
                }
            }
        }

        void prov_BufferedNodesAdded(object sender, NodesChangedEventArgs args)
        {
            // Menus are added on selection, so nothing is done here.
        }

        void prov_NodesAdded(object sender, NodesChangedEventArgs args)
        {
        }

        public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref Array custom)
        {
            // The handlers wired in OnConnection are removed, so the explorer stops calling the
            // unloaded add-in; OnConnection wires them again.
            if (_objectExplorer == null)
                return;
            // Removing a newly created delegate works because delegate equality compares target
            // and method, so these match the ones added in OnConnection.
            IObjectExplorerEventProvider eventProvider = (IObjectExplorerEventProvider)((System.IServiceProvider)
                _objectExplorer).GetService(typeof(IObjectExplorerEventProvider));
            eventProvider.SelectionChanged -= new NodesChangedEventHandler(prov_SelectionChanged);
            eventProvider.NodesAdded -= new NodesChangedEventHandler(prov_NodesAdded);
            eventProvider.BufferedNodesAdded -= new NodesChangedEventHandler(prov_BufferedNodesAdded);
        }

        /// <summary>
        /// Required by IDTExtensibility2; these three lifecycle calls do nothing here.
        /// </summary>
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        public void OnBeginShutdown(ref Array custom)
        {
        }
	}
}
