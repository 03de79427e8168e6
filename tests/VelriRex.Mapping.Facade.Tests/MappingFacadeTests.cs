using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.Mapping.Facade.Tests
{
    /// <summary>
    /// The map program's facades, run through ClientData against a scripted application server on
    /// this machine. ClientData is static, so every test shares one server.
    /// </summary>
    public class MappingFacadeTests : IClassFixture<LoopbackApplicationServer>
    {
        private readonly LoopbackApplicationServer server;

        public MappingFacadeTests(LoopbackApplicationServer server)
        {
            this.server = server;
            ClientData.ClientAppType = ClientAppType.DynamicMapping;
            ClientData.CurrentOperator = Operator(0);
        }

        private static CurrentOperatorClass Operator(int languageId)
        {
            return new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "Map", "Operator", "mapop", new Collection<string>(),
                new Collection<string>(), ThreatLevel.Low, false, "secret", false, false, ClientAppDisplayType.Legacy,
                languageId, 15, 0, true, false, 0, 0, DateTime.MinValue);
        }

        private static DataSet Table(string name, params string[] columns)
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add(name);
            foreach (string c in columns)
                dt.Columns.Add(c, c == "MapUID" || c == "caObjectID" ? typeof(Guid) : typeof(int));
            return ds;
        }

        [Fact]
        public void MapListIsKeyedByMapUidAndOneMapIsPickedOutOfIt()
        {
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            DataSet list = Table("MapList", "MapUID", "MapId");
            list.Tables[0].Rows.Add(first, 1);
            list.Tables[0].Rows.Add(second, 2);
            server.Replies["GetMapList"] = a => list;

            MapFacade.updateMapList();

            Assert.Equal(2, MapFacade.MapList.Tables["MapList"].Rows.Find(second)["MapId"]);
            DataTable map = MapFacade.getMap(first).Tables["Map"];
            Assert.Equal(new object[] { 1 }, map.Select().Select(r => r["MapId"]).ToArray());
        }

        [Fact]
        public void SavingAMapSendsItsReadersWithTheirNewApbAreasThenAddsTheMapToThePartition()
        {
            Guid mapId = Guid.NewGuid();
            DataSet readers = Table("Table", "PnlRef", "RdrNo", "APBEntry", "APBExit");
            readers.Tables[0].Rows.Add(1, 2, 0, 0);
            readers.Tables[0].Rows.Add(1, 3, 5, 6);
            server.Replies["SqlQuery"] = a => readers;
            DataSet saved = null;
            server.Replies["UpdateMap"] = a => { saved = (DataSet)a[0]; return true; };
            server.Replies["AddToPartition"] = a => null;
            DataSet map = Table("Map", "caObjectID");
            map.Tables["Map"].Rows.Add(mapId);
            map.Tables.Add("Reader");
            APBCollection apb = new APBCollection();
            apb.AddApbItem(1, 2, 7, 8);

            Assert.True(new MapFacade().UpdateMap(ref map, apb));

            Assert.Contains("(PnlRef=1 and RdrNo = 2)", (string)server.LastCall("SqlQuery")[0]);
            DataRow changed = saved.Tables["Reader"].Select("RdrNo = 2")[0], unchanged = saved.Tables["Reader"].Select("RdrNo = 3")[0];
            Assert.Equal(new object[] { 7, 8, 5, 6 }, new[] { changed["APBEntry"], changed["APBExit"], unchanged["APBEntry"], unchanged["APBExit"] });
            Assert.Equal(mapId, ((QueryParamList)server.LastCall("AddToPartition")[1]).Item("id").ParamValue);
            Assert.False(map.Tables.Contains("Reader"));
        }

        [Fact]
        public void AnApbAreaNumberInTheFreeAccessRangeIsRefusedAndNotSaved()
        {
            server.Calls.Clear();
            BusinessLayerClass area = new BusinessLayerClass();
            area.WriteData.MainTable = "APBArea";
            DataTable t = area.WriteData.Data.Tables.Add("APBArea");
            t.Columns.Add("caObjectID", typeof(Guid));
            t.Columns.Add("Description", typeof(string));
            t.Columns.Add("AreaNo", typeof(int));
            t.Rows.Add(Guid.Empty, "", 239);
            server.Replies["AddNewAPBArea"] = a => area;
            DataTable areas = new DataTable();
            int areaNo = 0;
            string error = null;

            Assert.False(new MapFacade().AddAPBArea("Lobby", areas, ref areaNo, ref error));

            Assert.Equal(239, areaNo);
            Assert.Equal(LanguageLoader.GetText("APBAreaView_AllAPBAreasAllocated"), error);
            Assert.Null(server.LastCall("SetData"));
            Assert.Empty(areas.Rows);
        }

        [Fact]
        public void AMapTheServerDoesNotSaveIsNotAddedToAPartition()
        {
            server.Calls.Clear();
            server.Replies["SqlQuery"] = a => Table("Table", "PnlRef", "RdrNo", "APBEntry", "APBExit");
            server.Replies["UpdateMap"] = a => false;
            server.Replies["AddToPartition"] = a => null;
            DataSet map = Table("Map", "caObjectID");
            map.Tables["Map"].Rows.Add(Guid.NewGuid());

            Assert.False(new MapFacade().UpdateMap(ref map, new APBCollection()));

            Assert.Null(server.LastCall("AddToPartition"));
        }

        [Fact]
        public void AnApbAreaTheServerRefusesIsReportedAndNotListed()
        {
            BusinessLayerClass area = new BusinessLayerClass();
            area.WriteData.MainTable = "APBArea";
            DataTable t = area.WriteData.Data.Tables.Add("APBArea");
            t.Columns.Add("caObjectID", typeof(Guid));
            t.Columns.Add("Description", typeof(string));
            t.Columns.Add("AreaNo", typeof(int));
            t.Rows.Add(Guid.Empty, "", 12);
            server.Replies["AddNewAPBArea"] = a => area;
            server.Replies["SetData"] = a => "APB area not stored";
            DataTable areas = new DataTable();
            areas.Columns.Add("ValueMember", typeof(int));
            areas.Columns.Add("DisplayMember", typeof(string));
            int areaNo = 0;
            string error = null;

            Assert.False(new MapFacade().AddAPBArea("Lobby", areas, ref areaNo, ref error));

            Assert.Equal("APB area not stored", error);
            Assert.Empty(areas.Rows);
        }

        [Fact]
        public void APrivilegeTheRoleHasNoRowForIsRefused()
        {
            server.Replies["GetResultSet"] = a => Table("Menus", "SecurityLevel");

            Assert.False(OperatorFacade.HasPrivilege("APBAreas", string.Empty));
        }

        [Fact]
        public void APrivilegeWhoseQueryReportsAnErrorIsRefused()
        {
            DataSet menus = Table("Menus", "SecurityLevel");
            menus.Tables[0].Columns.Add("ObjectName", typeof(string));
            menus.Tables[0].Rows.Add(2, "APBAreas");
            server.Replies["GetResultSet"] = a => { a[3] = "query failed"; return menus; };

            Assert.False(OperatorFacade.HasPrivilege("APBAreas", string.Empty));
        }

        [Fact]
        public void AnEventResponseCarriesTheAlertRowAndArchiveZeroWhenTheRowHasNoArchive()
        {
            server.Replies["InsertEventResponse"] = a => null;
            DataTable alert = new DataTable();
            foreach (string c in new[] { "SeqNo", "Description", "Name", "Class" })
                alert.Columns.Add(c, typeof(string));
            alert.Columns.Add("EDate", typeof(DateTime));
            alert.Columns.Add("Priority", typeof(int));
            DataRow row = alert.Rows.Add("42", "Door forced", "Front door", "Alarm", new DateTime(2020, 1, 2), 3);

            Assert.Null(new EventFacade().InsertEventResponse(row, "Guard sent"));

            QueryParamList sent = (QueryParamList)server.LastCall("InsertEventResponse")[0];
            Assert.Equal("42", sent.Item("EventSeqNo").ParamValue);
            Assert.Equal("Guard sent", sent.Item("EventResponse").ParamValue);
            Assert.Equal("Front door", sent.Item("EventLocation").ParamValue);
            Assert.Equal(3, sent.Item("EventPriority").ParamValue);
            Assert.Equal(0, sent.Item("EventArch").ParamValue);
            Assert.Equal("mapop", sent.Item("Operator").ParamValue);
        }

        [Fact]
        public void TheLastPendingAlertIsTheFirstOfItsPanelDeviceAndCategoryAndNoneWhenTheServerErrs()
        {
            DataSet events = Table("Events", "PnlNo", "DeviceNo", "Cat", "SeqNo");
            events.Tables[0].Rows.Add(1, 4, 2, 10);
            events.Tables[0].Rows.Add(1, 4, 3, 11);
            events.Tables[0].Rows.Add(1, 4, 3, 12);
            server.Replies["TopEvents"] = a => events;
            EventFacade facade = new EventFacade();

            Assert.Equal(11, facade.GetLastGeneratedPendAlert(4, 1, 3)["SeqNo"]);
            Assert.Null(facade.GetLastGeneratedPendAlert(4, 2, 3));

            server.Replies["TopEvents"] = a => { a[4] = "query failed"; return events; };
            Assert.Null(facade.GetLastGeneratedPendAlert(4, 1, 3));
        }

        [Fact]
        public void AManualDoorCommandGoesToThePanelAndIsAuditedUnderTheDoorName()
        {
            server.Replies["ManualDoorControl"] = a => null;
            server.Replies["LogAudit"] = a => null;

            new ManualControlFacade().PerformDoorCommand(3, 1, 2, 5, ManualDoorControlType.Unlock, ManualReaderControlType.Enable, "Front door", false);

            Assert.Equal(new object[] { 3, 1, 2, ClientData.CompanyNumber, 5 }, server.LastCall("ManualDoorControl"));
            object[] audit = server.LastCall("LogAudit");
            Assert.Equal(LanguageLoader.GetText("String_DoorControl"), audit[0]);
            Assert.Equal("Front door " + LanguageLoader.GetText("String_ManualDoorControl") + " " + LanguageLoader.GetText("String_Unlock")
                + " " + LanguageLoader.GetText("ManualDoorView_ReaderEnabled"), audit[1]);
        }

        [Fact]
        public void LoginMakesTheOperatorCurrentAndReadsTheirMapSettings()
        {
            CurrentOperatorClass op = Operator(0);
            server.Replies["IsLoginValid"] = a => op;
            DataSet settings = Table("Settings");
            foreach (string c in new[] { "MapToolTipInterval", "MapManualControlDblClick", "MapCloseAlert", "MapTheme", "StatusUpdateInterval" })
                settings.Tables[0].Columns.Add(c, c == "StatusUpdateInterval" ? typeof(int) : typeof(string));
            settings.Tables[0].Rows.Add("0:1:30", "True", "", "", 20);
            server.Replies["GetMapSettingsOperator"] = a => settings;
            int logOff = 0;
            bool noLogOff = false;
            string error = null;

            Assert.True(ObmelorLogin.ValidateUser("mapop", "secret", false, ref logOff, ref noLogOff, ref error));

            Assert.Equal(op.OperatorId, ClientData.CurrentOperator.OperatorId);
            Assert.Equal(new object[] { 15, true, 1033 }, new object[] { logOff, noLogOff, Thread.CurrentThread.CurrentCulture.LCID });
            Assert.Equal(new TimeSpan(0, 1, 30), OperatorFacade.ToolTipInterval);
            Assert.True(OperatorFacade.ManualControlDblClick);
            Assert.True(OperatorFacade.CloseAlert);
            Assert.Equal("Aero Normal", OperatorFacade.Theme);
            Assert.Equal(20, OperatorFacade.StatusUpdateInterval);
        }

        [Fact]
        public void AWrongPasswordDoesNotSignIn()
        {
            CurrentOperatorClass op = Operator(0);
            op.LoginAttempts = 1;
            server.Replies["IsLoginValid"] = a => op;
            int logOff = 0;
            bool noLogOff = false;
            string error = null;

            Assert.False(ObmelorLogin.ValidateUser("mapop", "wrong", false, ref logOff, ref noLogOff, ref error));
        }

        [Fact]
        public void ALoginTheServerCannotAnswerFailsWithTheConnectionMessage()
        {
            server.Replies["IsLoginValid"] = a => { throw new InvalidOperationException("database down"); };
            int logOff = 0;
            bool noLogOff = false;
            string error = null;

            Assert.False(ObmelorLogin.ValidateUser("mapop", "secret", false, ref logOff, ref noLogOff, ref error));

            Assert.Equal(ClientData.ConnectionToServerMessage, error);
        }

        [Fact]
        public void RecorderTimeMovesByTheDaylightBiasOnlyInsideTheDaylightWindow()
        {
            DataSet bias = Table("Bias", "UTCBias", "dBias");
            bias.Tables[0].Columns.Add("dStart", typeof(DateTime));
            bias.Tables[0].Columns.Add("sStart", typeof(DateTime));
            bias.Tables[0].Rows.Add(300, -60, new DateTime(2020, 3, 8), new DateTime(2020, 11, 1));
            server.Replies["GetResultSet"] = a => bias;
            SystemFacade facade = new SystemFacade();

            Assert.Equal(new DateTime(2020, 11, 1, 0, 0, 0).AddMinutes(-240), facade.GetDVRLocalTime(new DateTime(2020, 11, 1), Guid.Empty));
            Assert.Equal(new DateTime(2020, 12, 1).AddMinutes(-300), facade.GetDVRLocalTime(new DateTime(2020, 12, 1), Guid.Empty));
        }
    }
}
