// The start: does the console's part for the add-in. It starts the SQL Server stand-in (port from the
// setting SQLSTUB_PORT, 14330 when unset), opens the object explorer on it, loads SSMSFather.Connect
// as the console does (no automation model here: null application and add-in instance) and runs.
using System;
using System.IO;
using System.Windows.Forms;
using Extensibility;
using Microsoft.SqlServer.Management.Common;
using SSMSStubs;

public static class Start
{
    public static TdsServer Server;

    [STAThread]
    public static void Main()
    {
        string szPort = Environment.GetEnvironmentVariable("SQLSTUB_PORT");
        Application.Run(Open(string.IsNullOrEmpty(szPort) ? 14330 : int.Parse(szPort)));
    }

    public static ObjectExplorer Open(int iPort)
    {
        Catalog catalog = new Catalog(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.sql"));
        Server = new TdsServer(catalog, iPort);
        // SQLSTUB_DELAY_MS holds each answer back, so that the Cancel link can be tried.
        Server.DelayMs = int.Parse(Environment.GetEnvironmentVariable("SQLSTUB_DELAY_MS") ?? "0");
        string szServer = "127.0.0.1," + Server.Port;
        SqlConnectionInfo connection = new SqlConnectionInfo { ServerName = szServer, UserName = "sa",
            ConnectionString = "Data Source=" + szServer + ";User ID=sa;Password=stand-in;Encrypt=false;Pooling=false" };
        ObjectExplorer explorer = new ObjectExplorer(catalog, connection);
        Array custom = new object[0];
        new SSMSFather.Connect().OnConnection(null, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        explorer.Show();
        return explorer;
    }
}
