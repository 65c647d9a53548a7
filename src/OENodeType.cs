/*
 * Node types with fixed numbers, grouped in bands: plain server objects at 0 to 5, Service Broker
 * objects in the twenties, their alter forms in the thirties, XML schemas at 40, triggers in the
 * fifties, SSIS packages at 800 and Unknown at 999.
 */
using EnvDTE;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SSMSFather
{
    /// <summary>
    /// Node Types  and their windows 
    /// </summary>
    public enum OENodeType
    {
        Server = 0,
        DatabasesFolder = 1,
        DataBase = 2,
        TablesFolder = 3,
        Table = 4,
        View = 5,
        ServiceBroker = 20,
        ServiceBrokerMessageTypes = 21,
        ServiceBrokerContract = 22,
        ServiceBrokerQueue = 23,
        ServiceBrokerService = 24,
        ServiceBrokerRoute = 25,
        ServiceBrokerRemoteService = 26,

        /// <summary>
        /// Each alter value is its twenties counterpart plus ten, with no value 32 for contracts.
        /// </summary>
        ServiceBrokerMessageAlter = 31,
        ServiceBrokerQueueAlter = 33,
        ServiceBrokerServiceAlter = 34,
        ServiceBrokerRouteAlter = 35,
        ServiceBrokerRemoteServiceBindingAlter = 36,

        XmlSchemas = 40,
        /// <summary>
        /// Trigger values come in pairs: odd for new, the next even for alter.
        /// </summary>
        TriggerNewDML = 51,
        TriggerAlterDML = 52,
        TriggerNewDDLServer = 53,
        TriggerAlterDDLServer = 54,
        TriggerNewDDLDatabase = 55,
        TriggerAlterDDLDatabase = 56,
        SSISPackage = 800,
        Unknown = 999
    }  
}
