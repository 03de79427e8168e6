// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase:
// the Database stand-in over System.Data.OracleClient (parameter names as given: OracleClient takes them bare).
using System.Data.OracleClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Oracle
{
    public class OracleDatabase : Database
    {
        public OracleDatabase(string connectionString) : base(connectionString, OracleClientFactory.Instance) { }
    }
}
