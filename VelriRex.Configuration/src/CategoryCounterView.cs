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
    /// The category counters of the panels (screen CategoryCounters, list categorycountergrid: one
    /// line a panel). A panel's record is its sixteen counters (CatNo 1-16), made together for a
    /// panel that has none; each has a description, a priority (0-99), high and low setpoints
    /// (0-65000), response required and event message. Category 16 is the two-man category: its
    /// setpoints stay 2.
    /// </summary>
    public class CategoryCounterView : PluginGridTabBase
    {
        private const int TwoManCategory = 16;
        private readonly UltraComboEditor cboPanel = new UltraComboEditor { Name = "cboPanel" };
        private readonly UltraGrid grdCounters = new UltraGrid { Name = "grdCounters", Size = new Size(640, 260) };
        private int pnlNo = -1;

        public CategoryCounterView()
        {
            HideDeviceDescription();
            tpGeneral.Tab.Text = LanguageLoader.GetText("CategoryCounterView_List");
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Panel", cboPanel, 0);
            ScreenLayout.Line(tpGeneral, new UltraLabel(), "String_Category_Counters", grdCounters, 1, width: 640);
            ScreenLayout.Line(tpGeneral, lblPartition, "String_Partition_Group", cboPartitionGroups, 11);
            grdCounters.CellValueChanged += delegate { SetChangesMade(); };
            cboPanel.ValueChanged += cboPanel_ValueChanged;
            SetupValueChangeEvents(scMain.Panel2);
        }

        public int PnlNo { get { return pnlNo; } set { pnlNo = value; } }

        protected override string ScreenName { get { return "CategoryCounters"; } }
        public override string SecurityScreenName { get { return "Category Counters"; } }
        protected override bool DelayedLookups { get { return true; } }
        protected override string GetDataItemName { get { return "categorycountergrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Category_Counters"); } }
        protected override string PanelColumn { get { return "PnlNo"; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID", "PnlNo" }; }

        protected override void HideColumns()
        {
            base.HideColumns();
            caGrid.TranslateColumns("CategoryCounterView");
            caGrid.FormatDate("Last Edit");
            caGrid.SetRowBackColor("PnlNo");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(tpGeneral);
        }

        /// <summary>The panel of the counters: the one whose counter caObjectID is.</summary>
        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            if (!AddingNew && pObjectId != Guid.Empty)
                PnlNo = ClientData.CategoryCounterPanelFromGuid(pObjectId);
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("PnlNo", DbType.Int32, PnlNo);
            return parameters;
        }

        /// <summary>The sixteen counters of the first panel, to be moved to the panel chosen.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null, pnlName = null;
            PnlNo = FindFirstPanel("panellookupwithoutlock", "1", ref pnlName);
            bc = ClientData.AddNewCategoryCounter(PnlNo, ref errString, DelayedLookups);
            if (!string.IsNullOrEmpty(errString) || bc == null)
            {
                ShowMessage(errString);
                return Guid.Empty;
            }
            return (Guid)bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"];
        }

        protected override void SetDataBindings()
        {
            DataTable counters = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
            ClearAllBindings(scMain.Panel2);
            ScreenLayout.SetList(cboPanel, GetStaticTable("panellookupwithoutlock"));
            cboPanel.Value = PnlNo;
            cboPanel.Enabled = AddingNew;
            counters.DefaultView.Sort = "CatNo";
            grdCounters.DataSource = counters.DefaultView;
            foreach (UltraGridColumn column in grdCounters.DisplayLayout.Bands[0].Columns)
            {
                column.Hidden = Array.IndexOf(new[] { "CatNo", "Description", "Priority", "HiWater", "LowWater", "RespReq", "EventMsg" }, column.Key) < 0;
                column.CellActivation = column.Key == "CatNo" ? Activation.NoEdit : Activation.AllowEdit;
            }
            grdCounters.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            TranslateColumns("CategoryCounterView", grdCounters);
            base.SetDataBindings();
        }

        private void cboPanel_ValueChanged(object sender, EventArgs e)
        {
            if (InLoadingData || !AddingNew || bc == null || cboPanel.Value == null)
                return;
            PnlNo = Convert.ToInt32(cboPanel.Value);
            foreach (DataRow row in bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows)
                row["PnlNo"] = PnlNo;
        }

        /// <summary>
        /// The counters pass their ranges, the two-man category keeps its setpoints of 2, and a new
        /// panel's counters are made only for a panel that has none.
        /// </summary>
        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            grdCounters.UpdateData();
            DataTable counters = bc.WriteData.Data.Tables[bc.WriteData.MainTable];
            foreach (DataRow row in counters.Rows)
            {
                int priority = MiscUtils.CheckIntNull("Priority", row);
                if (priority < 0 || priority > 99)
                {
                    ShowMessage(LanguageLoader.GetText("CategoryCounterView_PriorityValueBetween0and99"));
                    return false;
                }
                foreach (string setpoint in new[] { "HiWater", "LowWater" })
                {
                    int value = MiscUtils.CheckIntNull(setpoint, row);
                    if (value < 0 || value > 65000)
                    {
                        ShowMessage(LanguageLoader.GetText("CategoryCounterView_ValueBetween0and65000"));
                        return false;
                    }
                    if (MiscUtils.CheckIntNull("CatNo", row) == TwoManCategory && value != 2)
                    {
                        ShowMessage(LanguageLoader.GetText("CategoryCounterView_2ManReadOnly"));
                        return false;
                    }
                }
                if (counters.Columns.Contains("UTCOffset"))
                    row["UTCOffset"] = MiscUtils.GetUTCOffset;
            }
            if (AddingNew && ClientData.CategoryCounterExists(PnlNo))
            {
                ShowMessage(LanguageLoader.GetText("String_Category_Counters") + ": " + cboPanel.Text, LanguageLoader.GetText("String_Warning"));
                return false;
            }
            return base.SaveChanges();
        }

        protected override void DeleteEventReceived(string tableName)
        {
            // Deleting a panel removes its counters: the list is read again when next shown.
            if (string.Compare(tableName, "panel", true) == 0)
                LoadGridDataOnVisibleChanged = true;
        }
    }
}
