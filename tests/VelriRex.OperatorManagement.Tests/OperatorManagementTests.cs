using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.OperatorManagement.Tests
{
    public class OperatorManagementTests
    {
        static readonly Guid Role = Guid.NewGuid();
        static readonly Guid Plugin = Guid.NewGuid();

        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>A result set as the server hands it: columns "Name" (text) or "Name:Type", then the rows.</summary>
        static DataSet Set(string columns, params object[][] rows)
        {
            var t = new DataTable("Table");
            foreach (string c in columns.Split(','))
            {
                string[] p = c.Split(':');
                t.Columns.Add(p[0], p.Length > 1 ? Type.GetType("System." + p[1]) : typeof(string));
            }
            foreach (object[] r in rows) t.Rows.Add(r);
            var ds = new DataSet();
            ds.Tables.Add(t);
            ds.AcceptChanges();
            return ds;
        }

        static void Add(DataSet ds, string name, string columns, params object[][] rows)
        {
            DataTable t = Set(columns, rows).Tables[0];
            t.DataSet.Tables.Remove(t);
            t.TableName = name;
            ds.Tables.Add(t);
        }

        /// <summary>A record as the server's GetData hands it: its main table.</summary>
        static BusinessLayerClass Record(string table, string columns, params object[][] rows)
        {
            var bc = new BusinessLayerClass();
            bc.WriteData.Data = new DataSet();
            Add(bc.WriteData.Data, table, columns, rows);
            bc.WriteData.MainTable = table;
            bc.StaticData.Data = new DataSet();
            return bc;
        }

        /// <summary>
        /// A new operator as AddNewOperator hands it: the row with the columns the screen binds (the
        /// login name required), its manual-control privileges, and the list of the eight privileges.
        /// </summary>
        static BusinessLayerClass NewOperator()
        {
            var bc = Record("operators", "OperatorID:Guid,RoleId:Guid,caObjectID:Guid,OperLoginName,OperPassword,OperFName,OperLName,PhoneNo,PagerID,EmailID,"
                + "Enabled:Boolean,IsGlobalAdministrator:Boolean,UseLegacyDisplay:Boolean,DisableLogoff:Boolean,OperUseSNPP:Boolean,OperUseSMS:Boolean,OperUseEMail:Boolean,"
                + "LogOffTime:Int32,AutoAckTime:Int32,EventCount:Int32,UTCOffset:Int32,OperSNPPHostID:Int32,OperSMSHostID:Int32,LastUpdated:DateTime");
            DataTable t = bc.WriteData.Data.Tables["operators"];
            t.Rows.Add(t.NewRow());
            Add(bc.WriteData.Data, "ManualPrivilege", "OperatorId:Guid,ManualPrivilege:Int32");
            bc.WriteData.FieldList.AddField("OperLoginName", "operators", DbType.String, true, -99, -99, 50, false, "Login Name", false);
            Add(bc.StaticData.Data, "operatormanprivlist1", "ValueMember:Int32,DisplayMember", Enumerable.Range(1, 8).Select(i => new object[] { i, "Privilege " + i }).ToArray());
            return bc;
        }

        /// <summary>A role as GetData("Roles") hands it: the role, its plug-ins and the plug-in lists.</summary>
        static BusinessLayerClass RoleRecord()
        {
            var bc = Record("Roles", "RoleID:Guid,RoleName,caObjectID:Guid", new object[] { Role, "Guards", Role });
            Add(bc.WriteData.Data, "roleplugins", "RoleId:Guid,PluginId:Guid,LastUpdated:DateTime", new object[] { Role, Plugin, DateTime.UtcNow });
            const string plugins = "displayname,pluginAssembly,PluginId:Guid,availPartGroups";
            Add(bc.StaticData.Data, "getassignedroles1", plugins, new object[] { "Operators", "CardAccess.OperatorManagement", Plugin, "0" });
            Add(bc.StaticData.Data, "getunassignedroles1", plugins);
            return bc;
        }

        /// <summary>The rows of the database that both screens read: screens, their objects, partitions, roles.</summary>
        static FakeServer Server()
        {
            var server = new FakeServer().Install();
            server.Answers["SqlQuery"] = a => ((string)a[0]).Contains("From Screens")
                ? Set("ScreenID:Int32,ScreenName,PluginAssembly", new object[] { 9, "Operators", "CardAccess.OperatorManagement" }, new object[] { 7, "Personnel", "CardAccess.Personnel" }) : null;
            server.Answers["GetResultSet:getscreenobjects"] = a => (int)((QueryParamList)a[1]).Item("ScreenID").ParamValue == 9
                ? Set("ScreenID:Int32,ScreenObjectID:Int32,ObjectName,LangObjectName", new object[] { 9, 91, "Password", "" }, new object[] { 9, 92, "Role", "" })
                : Set("ScreenID:Int32,ScreenObjectID:Int32,ObjectName,LangObjectName");
            server.Answers["GetResultSet:getallpartitions"] = server.Answers["GetResultSet:getassignedpartitions"] = a => Set("PartitionID:Guid,PartitionName");
            server.Answers["GetResultSet:getroles"] = a => Set("RoleID:Guid,RoleName", new object[] { Role, "Guards" });
            server.Answers["GetResultSet:getallprivilegesbyroleid"] = a => Set("RoleID:Guid,ScreenID:Int32,ScreenObjectID:Int32,SecurityLevel:Int32");
            server.Answers["GetResultSet:getpartitions"] = a => Set("PartitionID:Guid,PartitionName,DeviceType:Int32", new object[] { Guid.NewGuid(), "Lobby", 0 });
            server.Answers["GetResultSet:getassignedpartitionsbyroleid"] = a => Set("PartitionID:Guid,PartitionName,DeviceType:Int32,Restriction:Int32", new object[] { Guid.NewGuid(), "Main", 0, 0 });
            server.Answers["GetData:Roles"] = a => RoleRecord();
            server.Answers["GetData:RolePrivileges"] = a => Record("RolePrivileges", "RoleID:Guid,ScreenID:Int32,ScreenObjectID:Int32,SecurityLevel:Int32");
            server.Answers["AddNewOperator"] = a => NewOperator();
            server.Answers["GetData:OperatorPrivileges"] = a => Record("OperatorPrivileges", "OperatorID:Guid,ScreenID:Int32,ScreenObjectID:Int32,SecurityLevel:Int32");
            return server;
        }

        /// <summary>The operator screen on a form, with a new operator whose login, password and confirmation are typed.</summary>
        static OperatorManagementView NewOperatorTyped(string password, string confirm)
        {
            var view = new OperatorManagementView { Dock = DockStyle.Fill };
            var form = new Form { Width = 1000, Height = 700 };
            form.Controls.Add(view);
            form.Show();
            view.HandleButtonClick("btnNew");
            Field<Control>(view, "txtLoginName").Text = "jdoe";
            Field<Control>(view, "txtPassword").Text = password;
            Field<Control>(view, "txtConfirmPwd").Text = confirm;
            // As when the operator leaves each box: the typed text goes into the record.
            foreach (string box in new[] { "txtLoginName", "txtPassword", "txtConfirmPwd" })
                foreach (Binding b in Field<Control>(view, box).DataBindings) b.WriteValue();
            return view;
        }

        [Theory]
        [InlineData("", "", "Mapping_PassswordNewEmpty")]
        [InlineData("secret", "secret", "String_PasswordStrength")]
        [InlineData("AbCd#$12xy", "AbCd#$12xz", "Mapping_PasswordConfirmed")]
        public void AnOperatorWhosePasswordFailsTheScreensRulesIsNotSent(string password, string confirm, string message)
        {
            var server = Server();
            var boxes = FakeServer.Boxes;
            var view = NewOperatorTyped(password, confirm);

            view.HandleButtonClick("AcceptButton");

            Assert.Equal(LanguageLoader.GetText(message), boxes.Single());
            Assert.Empty(server.CallsTo("SetData"));
            view.FindForm().Close();
        }

        [Fact]
        public void ANewOperatorIsSentToTheServerEnabledWithItsPasswordHashedThenGivenItsRolesPartitions()
        {
            var server = Server();
            var boxes = FakeServer.Boxes;
            var view = NewOperatorTyped("AbCd#$12xy", "AbCd#$12xy");

            view.HandleButtonClick("AcceptButton");

            Assert.Empty(boxes);
            var written = (BusinessLayerDataClass)server.CallsTo("SetData").First()[0];
            DataRow row = written.Data.Tables["operators"].Rows[0];
            Assert.Equal("jdoe", row["OperLoginName"]);
            Assert.Equal(CurrentOperatorClass.GenerateHashedPassword("AbCd#$12xy"), row["OperPassword"]);
            Assert.Equal(true, row["Enabled"]);
            Assert.Equal(row["OperatorID"], server.CallsTo("AddRemoveOperatorToFromPartitionsByRole").Single()[2]);
            view.FindForm().Close();
        }

        static SetupRolesForm OpenRoles(int securityLevel)
        {
            var form = new SetupRolesForm(securityLevel);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ARoleIsNotSavedWithoutAName()
        {
            var server = Server();
            var boxes = FakeServer.Boxes;
            var form = OpenRoles(0);
            Field<Control>(form, "txtRoleName").Text = "   ";

            Field<Button>(form, "btnSave").PerformClick();

            Assert.Equal(LanguageLoader.GetText("RolesForm_RoleNameCannotBeBlank"), boxes.Single());
            Assert.Empty(server.CallsTo("SetData"));
            form.Close();
        }

        [Fact]
        public void AScreenMadeReadOnlyForARoleMakesItsObjectsReadOnlyAndIsSavedWithThem()
        {
            var server = Server();
            var form = OpenRoles(0);
            UltraTreeNode screen = Field<UltraTree>(form, "tvprivileges1").Nodes[0];
            Assert.Same(screen, Field<UltraTree>(form, "tvprivileges1").ActiveNode);

            Field<UltraOptionSet>(form, "opPrivilegeLevelControl").Value = ((int)ScreenSecurityLevel.ReadOnly).ToString();
            Field<Button>(form, "btnSave").PerformClick();

            Assert.All(screen.Nodes, n => Assert.Equal(1, ((ScreenObjectClass)n.ListObject).PrivilegeLevel));
            var privileges = server.CallsTo("SetData").Select(c => (BusinessLayerDataClass)c[0]).Single(w => w.MainTable == "RolePrivileges").Data.Tables[0];
            var levels = privileges.Rows.Cast<DataRow>().Where(r => (int)r["ScreenID"] == 9).ToDictionary(r => (int)r["ScreenObjectID"], r => (int)r["SecurityLevel"]);
            Assert.Equal(new Dictionary<int, int> { { 0, 4 }, { 91, 1 }, { 92, 1 } }, levels);
            Assert.All(privileges.Rows.Cast<DataRow>(), r => Assert.Equal(Role, r["RoleID"]));
            form.Close();
        }

        [Theory]
        [InlineData(ScreenSecurityLevel.ReadOnly, false, false)]
        [InlineData(ScreenSecurityLevel.CreateOnly, true, false)]
        [InlineData(ScreenSecurityLevel.CreateAndEditOnly, true, true)]
        public void TheRolesScreenFollowsTheOperatorsPrivilegeOnIt(ScreenSecurityLevel level, bool canCreate, bool canEditName)
        {
            Server();
            var form = OpenRoles((int)level);

            Assert.Equal(canCreate, Field<Control>(form, "btnNew").Enabled);
            Assert.False(Field<Control>(form, "btnDelete").Enabled);
            Assert.Equal(canEditName, Field<Control>(form, "txtRoleName").Enabled);
            form.Close();
        }
    }
}
