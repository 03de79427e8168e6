using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using VelriRex.KnownObjects;
using VelriRex.KnownObjects.API;
using Xunit;

namespace VelriRex.API.Tests
{
    /// <summary>
    /// The API's badge list and its link, operator and reader configuration calls, on the databases behind the
    /// application server.
    /// </summary>
    [Collection("Api")]
    public class BadgeListAndConfigurationTests
    {
        private readonly ApiOnDatabase server;

        public BadgeListAndConfigurationTests(ApiOnDatabase server) => this.server = server;

        /// <summary>The API as LogIn leaves it for an operator who sees only his own partitions.</summary>
        private static ca4Knet ApiFor(Guid operatorId)
        {
            var oper = new CurrentOperatorClass(operatorId, Guid.Empty, "Ann", "Clerk", "clerk", null, null, default(ThreatLevel), false, "", true,
                false, default(ClientAppDisplayType), 0, 5, 5, false, false, 0, 0, DateTime.MinValue);
            var api = new ca4Knet();
            api.APICurrentOperator = oper;
            typeof(ca4Knet).GetProperty("Oper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(api, oper);
            return api;
        }

        [Fact]
        public void ABadgeListShowsOnlyTheOperatorsPartitionsAndEachBadgeOnce()
        {
            Guid oper = Guid.NewGuid(), partition = Guid.NewGuid(), seen = Guid.NewGuid(), hidden = Guid.NewGuid();
            server.Databases.Scalar(string.Format(@"INSERT INTO Person (PersonID, LastName, FrstName) VALUES ('{0}', 'Seen', 'Sam'), ('{1}', 'Hidden', 'Hal');
INSERT INTO Badge (Badge, Facility, PersonID, Enabled) VALUES (7701, 7, '{0}', 1), (7702, 7, '{1}', 1);
INSERT INTO UserFields (Badge, Facility, PersonID, UserFieldID, UserFieldValue) VALUES (7701, 7, '{0}', 1, 'a'), (7701, 7, '{0}', 2, 'b');
INSERT INTO OperatorPartitions (OperatorID, PartitionId) VALUES ('{2}', '{3}');
INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('{0}', '{3}');", seen, hidden, oper, partition));

            DataSet ds = ApiFor(oper).GetBadgeBDS(new BadgeFilter());

            Assert.Equal(new[] { 7701L }, ds.Tables["badge"].Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["Badge"])).ToArray());
            Assert.Equal(2, ds.Tables["userFields"].Rows.Count);
        }

        [Fact]
        public void UpdatingALinkThatDoesNotExistIsAnError()
        {
            var api = new ca4Knet();
            Assert.Equal(-1, api.LinkConfiguration("9-9", 9, 9, new APILinkGenrealInfo { AlertPriority = 1 }, new APILinkInputInfo(),
                new APILinkOutputInfo(), new APILinkLocatioRemarks(), 2));
            Assert.Equal("Link does not exists", api.LastErrorStr);
        }

        [Fact]
        public void AnOperatorWithATakenLoginNameIsNotAddedSilently()
        {
            var api = new ca4Knet();
            api.OperatorConfiguration(null, new APIOperatorGeneralInfo { LoginName = "admin", Password = "Pass word1!", ConfirmPasword = "Pass word1!",
                RoleID = server.Operator.RoleId.ToString(), LogoffTime = 10, AutoAckTime = 10, EventRetain = 100, ManualControlPriv = new List<int>() },
                new APIOperatorPersonalInfo { FirstName = "Second", LastName = "Admin" }, 0);
            Assert.Equal("Operator exists", api.LastErrorStr);
        }

        [Fact]
        public void AReadersCommonCodeReadsBackAsItWasSaved()
        {
            // The API saves a common code of 1234 as hex 0x1234 (4660).
            server.Databases.Scalar("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, Cyph, caObjectID) VALUES (77, 1, 'Door 77', 4660, NEWID())");
            var api = new ca4Knet();
            APIReaderGeneralInfo general = null;
            var control = new APIReaderDoorControlInfo();
            APIReaderOptionsInfo options = null;
            APIReaderPriorityInfo priority = null;
            Assert.Null(api.GetReaderConfig(77, 1, ref general, ref control, ref options, ref priority));
            Assert.Equal(1234, control.CommonCode);
        }

        [Fact]
        public void AReadersStrikeTimeInMinutesReadsBackAsItWasSaved()
        {
            // The API saves a strike time of 3 minutes (type 1) as 3 + 59.
            server.Databases.Scalar("INSERT INTO Reader (PnlRef, RdrNo, ReaderName, dst, caObjectID) VALUES (78, 1, 'Door 78', 62, NEWID())");
            var api = new ca4Knet();
            APIReaderGeneralInfo general = null;
            APIReaderDoorControlInfo control = null;
            var options = new APIReaderOptionsInfo();
            APIReaderPriorityInfo priority = null;
            Assert.Null(api.GetReaderConfig(78, 1, ref general, ref control, ref options, ref priority));
            Assert.Equal(3, options.DoorStrikeTime);
            Assert.Equal(1, options.DoorStrikeTimeType);
        }

        [Fact]
        public void AnAreasRelayControlPanelAndRelayAreBothSaved()
        {
            server.Databases.Scalar("INSERT INTO telratixPanelAreas (AlarmPanelID, AreaNumber, AreaName) VALUES (61, 1, 'Store')");
            Assert.Equal(0, new ca4Knet().TELRATIXAreaOperation(61, 1, "Store", true, 1, 0, true, true, 5, 3));
            Assert.Equal("5 3", server.Databases.Scalar("SELECT CAST(RelayControlPanel AS varchar(9)) + ' ' + CAST(RelayControlRelay AS varchar(9)) FROM telratixPanelAreas WHERE AlarmPanelID = 61"));
        }
    }
}
