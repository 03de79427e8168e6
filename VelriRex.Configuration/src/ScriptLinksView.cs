using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Scripting
{
    /// <summary>
    /// The script links (screen ScriptLink, list scriptlinksgrid): which script runs on which event
    /// (its category cat and event status), of which panel and device, at which workstation, as the
    /// script wizard writes them (AlarmLink_ScriptLinks). A link has a name, can be disabled, and
    /// may not repeat another script's link of the same event, device, workstation and badge.
    /// </summary>
    public class ScriptLinksView : PluginGridTabBase
    {
        private readonly UltraComboEditor cboScript = new UltraComboEditor { Name = "cboScript" }, cboCategory = new UltraComboEditor { Name = "cboCategory" },
            cboEvent = new UltraComboEditor { Name = "cboEvent" };
        private readonly UltraNumericEditor sePanel = new UltraNumericEditor { Name = "sePanel", MinValue = 0 }, seDevice = new UltraNumericEditor { Name = "seDevice", MinValue = 0 },
            seWorkstation = new UltraNumericEditor { Name = "seWorkstation", MinValue = 0 };
        private readonly UltraCheckEditor chkEnabled = new UltraCheckEditor { Name = "chkEnabled" };

        public ScriptLinksView()
        {
            lblDeviceName.Text = LanguageLoader.GetText("ScriptLinkView_lblScriptLinkName");
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_ScriptEditor", cboScript, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Category", cboCategory, 1);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Event", cboEvent, 2);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Panel", sePanel, 3, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Device", seDevice, 4, width: 80);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Workstation", seWorkstation, 5, width: 80);
            ScreenLayout.Check(tpGeneral, chkEnabled, "ScriptLinkView_chkScriptLinkEnabledText", 6);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 7);
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int ScriptId { get; set; }
        public int Status { get; set; }
        public int Category { get; set; }

        protected override string ScreenName { get { return "ScriptLink"; } }
        public override string SecurityScreenName { get { return "Script Links"; } }
        protected override string GetDataItemName { get { return "scriptlinksgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_ScriptLinks"); } }
        protected override string DeletePrompt() { return LanguageLoader.GetText("ScriptLinkView_DeletePrompt"); }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "scriptID", "cat", "status" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("ScriptLinkView");
            caGrid.FormatDate("Last Edit");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
        }

        protected override void GetPrimaryKeys()
        {
            ScriptId = caGrid.GetIntFieldValue("scriptID");
            Status = caGrid.GetIntFieldValue("status");
            Category = caGrid.GetIntFieldValue("cat");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = base.GetParameters(pObjectId);
            parameters.AddParam("scriptID", DbType.Int32, ScriptId);
            parameters.AddParam("scriptStatus", DbType.Int32, Status);
            parameters.AddParam("scriptTypeID", DbType.Int32, Category);
            return parameters;
        }

        /// <summary>A new, enabled link of no panel, device, event or workstation yet.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = string.Empty;
            bc = ClientData.AddNewScriptLink(0, 0, 0, 0, 0, ref errString);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            row["scriptLinkEnabled"] = true;
            foreach (string column in new[] { "EventClassID", "facility", "badge" })
                if (row.Table.Columns.Contains(column) && row[column] == DBNull.Value)
                    row[column] = 0;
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

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string table = bc.WriteData.MainTable;
            ClearAllBindings(scMain.Panel2);
            // The event categories are the events database's (as the script wizard reads them).
            DataSet events = ClientData.GetLiveEventResultSet("eventclasscategorydefsForScript", new QueryParamList());
            DataTable scripts = GetStaticTable("ApiScriptsGrid"), categories = events != null && events.Tables.Count > 0 ? events.Tables[0] : null;
            if (scripts != null)
            {
                cboScript.ValueMember = "scriptID";
                cboScript.DisplayMember = "scriptName";
                cboScript.DataSource = scripts;
            }
            if (categories != null)
            {
                cboCategory.ValueMember = "EventClassCatID";
                cboCategory.DisplayMember = "EventClassCatName";
                cboCategory.DataSource = categories;
            }
            ScreenLayout.SetList(cboEvent, GetStaticTable("apitypestatuslookup"));
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, table + ".scriptLinkName"));
            cboScript.DataBindings.Add(new Binding("Value", ds, table + ".scriptID"));
            cboCategory.DataBindings.Add(new Binding("Value", ds, table + ".cat"));
            cboEvent.DataBindings.Add(new Binding("Value", ds, table + ".status"));
            sePanel.DataBindings.Add(new Binding("Value", ds, IsNull("pnlNo", bc)));
            seDevice.DataBindings.Add(new Binding("Value", ds, IsNull("DeviceNo", bc)));
            seWorkstation.DataBindings.Add(new Binding("Value", ds, IsNull("workstationID", bc)));
            chkEnabled.DataBindings.Add(new Binding("Checked", ds, BooleanNull("scriptLinkEnabled", bc)));
            SetupControls(scMain.Panel2, bc, table, CallValidateControl);
            base.SetDataBindings();
        }

        /// <summary>
        /// The link has a name and a script, and no other script is linked to the same event, panel,
        /// device, workstation, facility and badge (the named query ScriptLink, as the wizard asks it).
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            if (!IsValid(bc))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (string.IsNullOrWhiteSpace(MiscUtils.CheckNull("scriptLinkName", row)) || MiscUtils.CheckIntNull("scriptID", row) <= 0)
            {
                ShowMessage(LanguageLoader.GetText("ScriptLinkView_lblScriptLinkName") + " " + LanguageLoader.GetText("String_IsRequired"));
                return false;
            }
            QueryParamList parameters = new QueryParamList();
            foreach (string column in new[] { "cat", "status", "EventClassID", "pnlNo", "DeviceNo", "workstationID", "facility" })
                parameters.AddParam(column, DbType.Int32, MiscUtils.CheckIntNull(column, row));
            parameters.AddParam("badge", DbType.Int64, row.Table.Columns.Contains("badge") && row["badge"] != DBNull.Value ? Convert.ToInt64(row["badge"]) : 0L);
            parameters.AddParam("scriptID", DbType.Int32, MiscUtils.CheckIntNull("scriptID", row));
            string errString = null;
            if (ClientData.GetResultSet("ScriptLink", parameters, ref errString).GotData())
            {
                ShowMessage(LanguageLoader.GetText("ScriptWizard_ScriptLinkExist"));
                return false;
            }
            GetKeys(row);
            return base.SaveChanges();
        }

        private void GetKeys(DataRow row)
        {
            ScriptId = MiscUtils.CheckIntNull("scriptID", row);
            Status = MiscUtils.CheckIntNull("status", row);
            Category = MiscUtils.CheckIntNull("cat", row);
        }
    }
}
