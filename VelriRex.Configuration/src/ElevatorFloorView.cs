using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The floors of the elevator facilities (screen ElevatorFloors, list ElevatorFloorsGrid), with
    /// the fields and rules of the web client's floor page: a floor has a name and a facility, its
    /// number is free in that facility, and it has a front and a rear door.
    /// </summary>
    public class ElevatorFloorView : PluginGridTabBase
    {
        private readonly UltraNumericEditor seFloorNumber = new UltraNumericEditor { Name = "seFloorNumber", MinValue = 0, MaxValue = 999 };
        private readonly UltraComboEditor cboFacility = new UltraComboEditor { Name = "cboFacility" };
        private readonly UltraCheckEditor chkFrontDoor = new UltraCheckEditor(), chkRearDoor = new UltraCheckEditor();

        public ElevatorFloorView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("ElevatorFloorView_FloorName");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "ElevatorFloorView_FloorNumber", seFloorNumber, 0, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ElevatorFacility", cboFacility, 1);
            ScreenLayout.Check(tpGeneral, chkFrontDoor, "String_Front_Door", 2);
            ScreenLayout.Check(tpGeneral, chkRearDoor, "String_Rear_Door", 3);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 4);
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override string ScreenName { get { return "ElevatorFloors"; } }
        public override string SecurityScreenName { get { return "Elevator Floor"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "ElevatorFloorsGrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_ElevatorFloor"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "ElevFacilityId" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("ElevatorFloorView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        /// <summary>A new floor with the next free floor number.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewElevatorFloor(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            row["FrontDoor"] = true;
            row["RearDoor"] = false;
            return (Guid)row["caObjectID"];
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboFacility, GetStaticTable("elevatorfacilitylookup"));
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".FloorName"));
            seFloorNumber.DataBindings.Add(new Binding("Value", ds, IsNull("FloorNumber", bc)));
            cboFacility.DataBindings.Add(new Binding("Value", ds, table + ".ElevFacilityId"));
            chkFrontDoor.DataBindings.Add(new Binding("Checked", ds, BooleanNull("FrontDoor", bc)));
            chkRearDoor.DataBindings.Add(new Binding("Checked", ds, BooleanNull("RearDoor", bc)));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            base.SetDataBindings();
        }

        /// <summary>The floor has a name and a facility, and no other floor of that facility has its number.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (string.IsNullOrWhiteSpace(MiscUtils.CheckNull("FloorName", row)))
            {
                ShowMessage(LanguageLoader.GetText("ElevatorFloorView_FloorNameCanNoBlank"));
                return false;
            }
            int facility = MiscUtils.CheckIntNull("ElevFacilityId", row);
            if (facility <= 0)
            {
                ShowMessage(LanguageLoader.GetText("String_ElevatorFacilityCanNoBlank"));
                return false;
            }
            if (ClientData.FlowNumberExists(MiscUtils.CheckIntNull("FloorNumber", row), facility, CurrentObjectId, AddingNew))
            {
                ShowMessage(LanguageLoader.GetText("ElevatorFloorView_FloorExists"));
                return false;
            }
            row["UTCOffset"] = MiscUtils.GetUTCOffset;
            return base.SaveChanges();
        }
    }
}
