using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The elevator facilities (screen ElevatorFacilities, list ElevatorFacilitiesGrid), with the
    /// rule of the web client's facility page: a facility has a name. The floors and elevator
    /// servers name their facility (ElevFacilityId).
    /// </summary>
    public class ElevatorFacilityView : PluginGridTabBase
    {
        public ElevatorFacilityView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("String_ElevatorFacility");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 0);
            SetupValueChangeEvents(scMain.Panel2);
        }

        protected override string ScreenName { get { return "ElevatorFacilities"; } }
        public override string SecurityScreenName { get { return "Elevator Facility"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "ElevatorFacilitiesGrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_ElevatorFacility"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "ElevFacilityId" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("ElevatorFacilityView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        /// <summary>A new facility with the next free facility number.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewElevatorFacility(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            return row == null ? Guid.Empty : (Guid)row["caObjectID"];
        }

        protected override void SetDataBindings()
        {
            ClearAllBindings(scMain.Panel2);
            txtDeviceName.DataBindings.Add(new Binding("Text", bc.WriteData.Data, bc.WriteData.MainTable + ".ElevFacilityName"));
            SetupControls(scMain.Panel2, bc, bc.WriteData.MainTable, CallValidateControl);
            base.SetDataBindings();
        }

        /// <summary>The facility has a name; the UTC offset is the workstation's at the save.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (string.IsNullOrWhiteSpace(MiscUtils.CheckNull("ElevFacilityName", row)))
            {
                ShowMessage(LanguageLoader.GetText("ElevatorFacilityView_ServerNameCanNoBlank"));
                return false;
            }
            row["UTCOffset"] = MiscUtils.GetUTCOffset;
            return base.SaveChanges();
        }
    }
}
