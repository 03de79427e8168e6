// Part of the SQL Server stand-in (see Contract.cs): the program's start. It serves TDS on 127.0.0.1 at the port of
// its setting "Port" and runs the requests on PostgreSQL (setting "PostgreSql"), until it is stopped (Ctrl+C or kill).
// Clients that ask for encryption get it with the certificate of the setting "Certificate" (see Tds/Tls.cs).
using System.Configuration;
using SqlServer.Engine;
using SqlServer.Tds;

namespace SqlServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "1433");
            string postgres = ConfigurationManager.AppSettings["PostgreSql"];
            Tls.Prepare(ConfigurationManager.AppSettings["Certificate"]);
            Listener.Run(new Server(postgres), port);
        }
    }
}
