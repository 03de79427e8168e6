// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase:
// the Database stand-in over System.Data.SqlClient, parameters named with '@'.
using System.Data.SqlClient;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString) : base(connectionString, SqlClientFactory.Instance) { }

        public override string BuildParameterName(string name)
            => string.IsNullOrEmpty(name) || name[0] == '@' ? name : "@" + name;
    }
}
