using System;
using System.Data;
using System.Threading;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.Zenmezo.Service.Tests
{
    /// <summary>Badges and activity links saved while the service runs, on the same running service.</summary>
    public partial class ServiceOnDatabaseTests
    {
        /// <summary>
        /// A person saved from the personnel screen (048) with a badge in an access group of the panel: the badge reaches the
        /// panel and the COM database; the person deleted, the panel is told to drop the badge and the COM database drops it.
        /// </summary>
        [Fact]
        public void ABadgeSavedFromPersonnelReachesThePanelsOfItsAccessGroupAndLeavesThemWithItsPerson()
        {
            string err = null;
            BusinessLayerClass bc = ClientData.AddNewAccessGroup(ref err, true);
            DataRow group = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            group["caObjectID"] = Guid.NewGuid();
            group["Description"] = "Dock";
            int agNo = Convert.ToInt32(group["AgrpNo"]);
            DataRow panel = bc.WriteData.Data.Tables["AccGrp"].NewRow();
            panel["PnlRef"] = service.PnlNo;
            panel["AgNo"] = agNo;
            panel["caObjectId"] = Guid.NewGuid();
            for (int reader = 1; reader <= 16; reader++)
                panel["Tz" + reader] = 0;
            bc.WriteData.Data.Tables["AccGrp"].Rows.Add(panel);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));

            // Dana Baker, badge 3002 of facility 1, in that group, as the screen's new record and access group row leave them
            bc = ClientData.AddNewPerson(ref err, true);
            DataRow person = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            Guid personId = Guid.NewGuid();
            person["caObjectID"] = person["PersonID"] = personId;
            person["LastName"] = "Baker";
            person["FrstName"] = "Dana";
            DataRow badge = bc.WriteData.Data.Tables["Badge"].Rows[0];
            badge["Badge"] = 3002L;
            badge["Facility"] = 1;
            badge["Enabled"] = true;
            badge["PersonID"] = personId;
            badge["caObjectID"] = Guid.NewGuid();
            DataRow access = bc.WriteData.Data.Tables["BadgeAccess"].NewRow();
            access["caObjectID"] = Guid.NewGuid();
            access["Badge"] = 3002L;
            access["Facility"] = 1;
            access["AGSeq"] = 1;
            access["AGroupNo"] = agNo;
            bc.WriteData.Data.Tables["BadgeAccess"].Rows.Add(access);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            // the badge packet (81) whose BCD bytes end in 30 02
            Func<bool> sent = () => Got(service.StandIn, r => r.Length > 11 && r[0] == 81 && r[10] == 0x30 && r[11] == 0x02);
            for (int i = 0; i < 60 && !sent(); i++) Thread.Sleep(500);
            Assert.True(sent(), "the badge did not reach the panel");
            string com = "SELECT COUNT(*) FROM Badge WHERE Badge = 3002 AND Facility = 1";
            for (int i = 0; i < 20 && Convert.ToInt32(ComScalar(com)) == 0; i++) Thread.Sleep(500);
            Assert.Equal(1, Convert.ToInt32(ComScalar(com)));

            // the personnel screen deletes the person (PersonnelView GetParameters)
            var keys = new QueryParamList();
            keys.AddParam("PersonID", DbType.Guid, personId);
            keys.AddParam("badge", DbType.Int64, 3002L);
            keys.AddParam("facility", DbType.Int32, 1);
            keys.AddParam("caObjectID", DbType.Guid, Guid.Empty);
            keys.AddParam("AgNo", DbType.Int32, 0);
            Assert.True(string.IsNullOrEmpty(ClientData.DeleteData("Personnel", keys)));
            // the badge delete (07) of facility 1, badge 3002
            Func<bool> dropped = () => Got(service.StandIn, r => r.Length > 10 && r[0] == 7 && r[1] == 0x10 && r[9] == 0x30 && r[10] == 0x02);
            for (int i = 0; i < 60 && !dropped(); i++) Thread.Sleep(500);
            Assert.True(dropped(), "the panel was not told to drop the badge");
            for (int i = 0; i < 20 && Convert.ToInt32(ComScalar(com)) > 0; i++) Thread.Sleep(500);
            Assert.Equal(0, Convert.ToInt32(ComScalar(com)));
        }

        /// <summary>An activity link saved from its screen (013 ActivityLinksView) that turns relay 1 of its panel on reaches the panel.</summary>
        [Fact]
        public void AnActivityLinkSavedFromItsScreenReachesItsPanel()
        {
            string err = null;
            int pnlNo = service.PnlNo;
            BusinessLayerClass bc = ClientData.AddNewActivityLink(pnlNo, ref err, true);
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            row["caObjectID"] = Guid.NewGuid();
            row["Description"] = "Relay on";
            int progNo = Convert.ToInt32(row["ProgNo"]);
            DataRow device = bc.WriteData.Data.Tables["ActiveLinks"].NewRow();
            device["PnlRef"] = device["PnlNo"] = pnlNo;
            device["ProgNo"] = progNo;
            device["caObjectId"] = Guid.NewGuid();
            device["RdrNo"] = device["InpNo"] = device["CatNo"] = device["catReader"] = 0;
            device["RelNo"] = 1;
            device["Control"] = 2;
            device.Table.Rows.Add(device);
            Assert.True(string.IsNullOrEmpty(ClientData.SetData(bc.WriteData)));
            // the activity link packet (72): its number, then relay 1 (0) under control 2 (on) in the top bits
            Func<bool> sent = () => Got(service.StandIn, 72, (byte)(progNo >> 8), (byte)progNo, 0x80);
            for (int i = 0; i < 60 && !sent(); i++) Thread.Sleep(500);
            Assert.True(sent(), "the activity link did not reach the panel");
        }
    }
}
