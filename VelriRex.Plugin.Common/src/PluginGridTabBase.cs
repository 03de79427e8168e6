using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Plugin.Common
{
    /// <summary>
    /// The list-and-tabs screen of the hardware devices (panels, readers, inputs, activity links,
    /// scripts): PluginGridNoNameTabBase with the device's name above the tabs, and the panel and
    /// time-schedule helpers that the device screens share.
    /// </summary>
    public class PluginGridTabBase : PluginGridNoNameTabBase
    {
        protected Panel pnlTop;
        protected UltraTextEditor txtDeviceName;
        protected UltraLabel lblDeviceName;

        public PluginGridTabBase()
        {
            pnlTop = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 31 };
            lblDeviceName = new UltraLabel { Name = "lblDeviceName", AutoSize = true, Location = new System.Drawing.Point(9, 8) };
            txtDeviceName = new UltraTextEditor { Name = "txtDeviceName", Location = new System.Drawing.Point(105, 5), Width = 360 };
            pnlTop.Controls.Add(txtDeviceName);
            pnlTop.Controls.Add(lblDeviceName);
            scMain.Panel2.Controls.Add(pnlTop);
        }

        /// <summary>For the screens without a name: the name line is not shown.</summary>
        protected void HideDeviceDescription() { pnlTop.Visible = false; }

        /// <summary>The device limits of the selected panel's model.</summary>
        protected DevLimitsClass DevLimits { get; set; }

        /// <summary>A new device's panel combo lists the panels a device can go on (panellookupwithoutlock), the chosen one among them.</summary>
        protected void SetupPanelLookupForNewDevice(Infragistics.Win.UltraWinEditors.UltraComboEditor pCbo, int pnlRef, string pnlName)
        {
            pCbo.ValueMember = "ValueMember";
            pCbo.DisplayMember = "DisplayMember";
            pCbo.DataSource = GetStaticTable("panellookupwithoutlock") ?? SetupOneLookup(pnlRef, pnlName, "ValueMember", "DisplayMember");
        }

        /// <summary>
        /// Counts the record's schedules into the panel's assigned schedules (ModifyAssignedSch); true,
        /// with the message, when the panel would hold more than 254.
        /// </summary>
        protected bool CheckScheduleAssignedCount(int pnlNo)
        {
            QueryParamList args = new QueryParamList();
            args.AddParam("pPanelNo", DbType.Int32, pnlNo);
            DataSet ds = ClientData.GetResultSet("GetAssignedSchedules", args);
            if (!ds.GotData() || bc == null || bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count == 0)
                return false;
            ModifyAssignedSch(pnlNo, ds, bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
            if (ds.Tables[0].Rows.Count <= 254)
                return false;
            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return true;
        }

        /// <summary>Asks the shell to show the time schedule chosen in a schedule combo (its value, when one is set).</summary>
        protected void ShowTimeSchedules(UltraComboEditor pCbo)
        {
            int tzId;
            if (pCbo.Value != null && int.TryParse(pCbo.Value.ToString(), out tzId) && tzId > 0)
                FireShowTimeScheduleNeeded(tzId);
        }

        /// <summary>The screen's own list is to be read again (LocalLoadGrid).</summary>
        protected bool LocalLoadGridData { get; set; }
        protected virtual bool LocalLoadDataInGrid { get { return true; } }
        /// <summary>The device's time-schedule columns, counted against the panel's schedule limit.</summary>
        protected virtual string[] ScheduleColumns { get { return new string[0]; } }
        protected virtual void DefaultToFirstPanel(Infragistics.Win.UltraWinEditors.UltraComboEditor pCbo, string pLookupNum) { }
        protected virtual void PostRefresh() { }

        public override void DoRefresh()
        {
            base.DoRefresh();
            PostRefresh();
        }

        protected DataTable GetDeviceLookup(string pLookupQuery, int pPnlNo)
        {
            return GetTableZero(pLookupQuery, "PnlRef", pPnlNo);
        }

        protected DataTable GetDeviceLookup(string pLookupQuery, string filterColumn, int pPnlNo)
        {
            return GetTableZero(pLookupQuery, filterColumn, pPnlNo);
        }

        /// <summary>
        /// The first panel of a panel lookup (the record's lookup lookupName + lookupNum, or the query
        /// itself with delayed lookups): its number, and its name in pnlName.
        /// </summary>
        protected int FindFirstPanel(string lookupName, string lookupNum, ref string pnlName)
        {
            DataTable panels = DelayedLookups || bc == null ? GetStaticTable(lookupName) : bc.StaticData.Data.Tables[lookupName + lookupNum] ?? GetStaticTable(lookupName);
            if (panels != null)
                foreach (DataRow row in panels.Rows)
                {
                    int pnlRef = MiscUtils.CheckIntNull("ValueMember", row);
                    if (pnlRef > 0)
                    {
                        pnlName = Convert.ToString(row["DisplayMember"]);
                        return pnlRef;
                    }
                }
            return 0;
        }

        /// <summary>
        /// Counts the device's edit into the panel's assigned schedules (GetAssignedSchedules: Schedule,
        /// CntSchAssigned): each changed schedule column releases its old schedule, whose row goes when
        /// no longer used, and takes its new one.
        /// </summary>
        protected void ModifyAssignedSch(int pnlNo, DataSet schedules, DataRow row)
        {
            DataTable assigned = schedules.Tables[0];
            foreach (string column in ScheduleColumns)
            {
                if (!row.Table.Columns.Contains(column))
                    continue;
                int oldSch = row.RowState == DataRowState.Added ? 0 : Convert.ToInt32(row[column, DataRowVersion.Original] == DBNull.Value ? 0 : row[column, DataRowVersion.Original]);
                int newSch = row[column] == DBNull.Value ? 0 : Convert.ToInt32(row[column]);
                if (oldSch == newSch)
                    continue;
                foreach (DataRow used in assigned.Select("Schedule=" + oldSch))
                {
                    used["CntSchAssigned"] = Math.Max(0, MiscUtils.CheckIntNull("CntSchAssigned", used) - 1);
                    if (MiscUtils.CheckIntNull("CntSchAssigned", used) == 0)
                        assigned.Rows.Remove(used);
                }
                DataRow[] taken = assigned.Select("Schedule=" + newSch);
                if (taken.Length > 0)
                    taken[0]["CntSchAssigned"] = MiscUtils.CheckIntNull("CntSchAssigned", taken[0]) + 1;
                else
                {
                    DataRow added = assigned.NewRow();
                    if (assigned.Columns.Contains("PnlRef")) added["PnlRef"] = pnlNo;
                    added["Schedule"] = newSch;
                    added["CntSchAssigned"] = 1;
                    assigned.Rows.Add(added);
                }
            }
        }
    }
}
