using System;
using System.Collections;
using System.Data;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ServerDataHandler.Tests
{
    /// <summary>The audit trail that SetData writes after a save.</summary>
    [Collection("Databases")]
    public class SetDataAuditTests
    {
        private readonly LiveDatabases databases;

        public SetDataAuditTests(LiveDatabases databases)
        {
            this.databases = databases;
        }

        [Fact]
        public void ASaveThatChangesOnlyAChildTableIsAudited()
        {
            databases.Scalar("INSERT INTO MAccGrp (AgrpNo, Description) VALUES (51, 'Dock')");
            var data = new BusinessLayerDataClass { MainTable = "MAccGrp", MasterTableArray = new ArrayList() };
            DataTable main = data.Data.Tables.Add("MAccGrp");
            main.Columns.Add("AgrpNo", typeof(int));
            main.Columns.Add("Description", typeof(string));
            main.Rows.Add(51, "Dock");
            main.AcceptChanges();
            DataTable child = data.Data.Tables.Add("MTimezon");
            child.Columns.Add("TzNum", typeof(int));
            child.Columns.Add("Description", typeof(string));
            child.Rows.Add(61, "Night shift");
            foreach (string name in new[] { "MAccGrp", "MTimezon" })
            {
                string key = name == "MAccGrp" ? "AgrpNo" : "TzNum";
                data.TableArray.Add(name);
                data.FieldListHash[name] = key + ",Description";
                data.FieldList.AddField(key, name, DbType.Int32, false, -99, -99, 0, false, null, true);
                data.FieldList.AddField("Description", name, DbType.String, false, -99, -99, 255, false, null, true);
                data.TablePrimaryKeyList.AddTableKey(name, key, DbType.Int32);
            }

            string error = databases.NewHandler().SetData(data, 0, null, Guid.NewGuid(), "WS-7", new ArrayList());

            Assert.True(string.IsNullOrEmpty(error), error);
            Assert.Equal(1, Convert.ToInt32(databases.Scalar("SELECT COUNT(*) FROM MTimezon WHERE TzNum = 61")));
            Assert.True(Convert.ToInt32(databases.Scalar("SELECT COUNT(*) FROM DBAudit WHERE TableName = 'MTimezon' AND ParentAuditId IS NOT NULL")) > 0);
        }
    }
}
