using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The alarm-panel (TELRATIX) permissions (screen TelratixPermission, list napcopermissiongrid),
    /// as the web client's permission page keeps them: a permission has a number and a name, and
    /// for each area of the alarm panels in the operator's partitions, whether it may arm and
    /// disarm the area (its telratix permission rows: AlarmPanelId, AreaNumber, CanArm, CanDisarm).
    /// </summary>
    public class TelratixPermissionView : PluginGridTabBase
    {
        private const string AreaTable = "telratixPermissions";
        private readonly UltraNumericEditor sePermissionNumber = new UltraNumericEditor { Name = "sePermissionNumber", Enabled = false };
        private readonly UltraGrid grdAreas = new UltraGrid { Name = "grdAreas", Size = new Size(560, 240) };
        private DataTable areas;

        public TelratixPermissionView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("TelratixPermissionView_Permission_Name");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "TelratixPermissionView_PermissionNumber", sePermissionNumber, 0, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_TELRATIX_Areas", grdAreas, 1, width: 560);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 11);
            grdAreas.CellValueChanged += delegate { SetChangesMade(); };
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int PermissionId { get; set; }

        protected override string ScreenName { get { return "TelratixPermission"; } }
        public override string SecurityScreenName { get { return "TELRATIX Permissions"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "napcopermissiongrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_TELRATIX_Permissions"); } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("TelratixPermissionView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            PermissionId = caGrid.GetIntFieldValue("PermissionID");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PermissionID", DbType.Int32, PermissionId);
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            return parameters;
        }

        /// <summary>A new permission with the next free permission number.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewTelratixPermission(ref errString, DelayedLookups);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            PermissionId = MiscUtils.CheckIntNull("PermissionID", row);
            return (Guid)row["caObjectID"];
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            SetLastChange(row);
            return true;
        }

        /// <summary>The name and number, and the areas with what the permission allows on each.</summary>
        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".PermissionName"));
            sePermissionNumber.DataBindings.Add(new Binding("Value", ds, IsNull("PermissionID", bc)));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PermissionID", DbType.Int32, PermissionId);
            parameters.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            areas = GetStaticTable("napcopermissionpartitiontree", parameters);
            if (areas != null)
            {
                foreach (DataRow area in areas.Rows)
                    foreach (string allowed in new[] { "CanArm", "CanDisarm" })
                        if (area[allowed] == DBNull.Value)
                            area[allowed] = false;
                areas.AcceptChanges();
            }
            grdAreas.DataSource = areas;
            if (areas != null)
                foreach (UltraGridColumn column in grdAreas.DisplayLayout.Bands[0].Columns)
                    column.CellActivation = column.Key == "CanArm" || column.Key == "CanDisarm" ? Activation.AllowEdit : Activation.NoEdit;
            grdAreas.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            TranslateColumns("TelratixPermissionView", grdAreas);
            base.SetDataBindings();
        }

        /// <summary>The permission has a name; what it allows on each area goes into its permission rows.</summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            grdAreas.UpdateData();
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (string.IsNullOrWhiteSpace(MiscUtils.CheckNull("PermissionName", row)))
            {
                ShowMessage(LanguageLoader.GetText("String_ValidationFailed") + ": " + LanguageLoader.GetText("TelratixPermissionView_Permission_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
                return false;
            }
            PermissionId = MiscUtils.CheckIntNull("PermissionID", row);
            DataTable allowed = bc.WriteData.Data.Tables[AreaTable];
            if (allowed != null && areas != null)
                foreach (DataRow area in areas.Rows)
                {
                    int panel = MiscUtils.CheckIntNull("AlarmPanelId", area), number = MiscUtils.CheckIntNull("AreaNumber", area);
                    DataRow[] rows = allowed.Select("AlarmPanelId = " + panel + " AND AreaNumber = " + number);
                    DataRow target = rows.Length > 0 ? rows[0] : allowed.NewRow();
                    target["PermissionID"] = PermissionId;
                    target["AlarmPanelId"] = panel;
                    target["AreaNumber"] = number;
                    target["CanArm"] = MiscUtils.CheckBooleanNull("CanArm", area);
                    target["CanDisarm"] = MiscUtils.CheckBooleanNull("CanDisarm", area);
                    if (rows.Length == 0)
                        allowed.Rows.Add(target);
                }
            return base.SaveChanges();
        }
    }
}
