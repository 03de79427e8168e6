using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.TimeSchedules
{
    /// <summary>
    /// The time schedules screen: the schedules (schedulesgrid) beside one schedule's number, name,
    /// partition groups and time blocks (table Timezone: from day to day, from time to time), at
    /// most ten. A saved or deleted schedule is sent to the panels that use it
    /// (timeZoneAccessGroupNo); a schedule still in use (ScheduleUsages) is not deleted.
    /// </summary>
    public class TimeSchedulesView : PluginGridNoNameTabBase
    {
        private const int MaxTimeBlocks = 10;
        private const string BlockTable = "Timezone";
        private static readonly string[] BlockColumns = { "DayFrom", "DayTo", "TimeFrom", "TimeTo" };
        private static readonly DateTime Midnight = new DateTime(2006, 1, 1);

        private int timeZoneNo;
        private readonly UltraLabel lblScheduleNo = new UltraLabel { Location = new Point(16, 8), Size = new Size(120, 17) };
        private readonly UltraNumericEditor neScheduleNo = new UltraNumericEditor { Location = new Point(148, 4), Size = new Size(102, 21), MaskInput = "nnnnn" };
        private readonly UltraLabel lblScheduleName = new UltraLabel { Location = new Point(16, 33), Size = new Size(120, 17) };
        private readonly UltraTextEditor txtScheduleName = new UltraTextEditor { Location = new Point(148, 29), Size = new Size(220, 21) };
        private readonly UltraGroupBox gbTimeBlocks = new UltraGroupBox { Location = new Point(16, 84), Size = new Size(460, 290), Tag = "0" };
        private readonly UltraGrid grdTimeBlocks = new UltraGrid { Location = new Point(8, 20), Size = new Size(440, 230), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
        private readonly UltraButton btnNewBlock = new UltraButton { Location = new Point(8, 257), Size = new Size(100, 23) };
        private readonly UltraButton btnDeleteBlock = new UltraButton { Location = new Point(114, 257), Size = new Size(100, 23) };

        public TimeSchedulesView()
        {
            ScreenDeviceType = 7;
            lblPartition.Location = new Point(16, 58);
            cboPartitionGroups.Location = new Point(148, 54);
            cboPartitionGroups.Size = new Size(220, 21);
            gbTimeBlocks.Controls.AddRange(new Control[] { grdTimeBlocks, btnNewBlock, btnDeleteBlock });
            tpGeneral.Controls.AddRange(new Control[] { lblScheduleNo, neScheduleNo, lblScheduleName, txtScheduleName, gbTimeBlocks });
            grdTimeBlocks.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            grdTimeBlocks.AfterCellUpdate += (s, e) => SetChangesMade();
            btnNewBlock.Click += (s, e) => AddTimeBlock();
            btnDeleteBlock.Click += (s, e) => DeleteTimeBlock();
            fieldSecurityComponent.SetSecurityKey(lblScheduleNo, "Schedule #");
            fieldSecurityComponent.SetSecurityKey(neScheduleNo, "Schedule #");
            fieldSecurityComponent.SetSecurityKey(lblScheduleName, "Schedule Name");
            fieldSecurityComponent.SetSecurityKey(txtScheduleName, "Schedule Name");
            fieldSecurityComponent.SetSecurityKey(btnNewBlock, "New Block");
            fieldSecurityComponent.SetSecurityKey(btnDeleteBlock, "Delete Block");
            fieldSecurityComponent.SetSecurityKey(grdTimeBlocks, "Time Blocks");
            fieldSecurityComponent.SetSecurityKey(lblPartition, "Partition Groups");
            fieldSecurityComponent.SetSecurityKey(cboPartitionGroups, "Partition Groups");
            SetupValueChangeEvents(scMain.Panel2);
        }

        #region screen settings

        protected override string ScreenName { get { return "Schedules"; } }
        public override string SecurityScreenName { get { return "Time Schedules"; } }
        protected override string GetDataItemName { get { return "schedulesgrid"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Schedules"); } }
        protected override Control FirstControlToFocus { get { return txtScheduleName; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            lblScheduleNo.Text = LanguageLoader.GetText("SchedulesView_ScheduleNumber");
            lblScheduleName.Text = LanguageLoader.GetText("String_ScheduleName");
            gbTimeBlocks.Text = LanguageLoader.GetText("SchedulesView_TimeBlock");
            btnNewBlock.Text = LanguageLoader.GetText("SchedulesView_NewBlock");
            btnDeleteBlock.Text = LanguageLoader.GetText("SchedulesView_DeleteBlock");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(tpGeneral);
        }

        #endregion

        #region one schedule

        protected override void GetPrimaryKeys()
        {
            timeZoneNo = caGrid.GetIntFieldValue("No:");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            parameters.AddParam("TzNo", DbType.Int32, timeZoneNo);
            return parameters;
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            object lastUpdated = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count > 0 ? bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastUpdated"] : null;
            SetLastChange(lastUpdated is DateTime ? (DateTime)lastUpdated : DateTime.UtcNow);
            return true;
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string mt = bc.WriteData.MainTable;
            ClearAllBindings(this);
            neScheduleNo.DataBindings.Add(new Binding("Value", ds, IsNull("TZNum", bc)));
            txtScheduleName.DataBindings.Add(new Binding("Text", ds, mt + ".Description"));
            UpdateAllBindings(this);
            SetupControls(scMain.Panel2, bc, mt, CallValidateControl);
            SetupTimeBlocksGrid();
            neScheduleNo.ReadOnly = !AddingNew;
            base.SetDataBindings();
        }

        /// <summary>The time blocks of the schedule: the day lookups of the schema and the times as hours and minutes.</summary>
        private void SetupTimeBlocksGrid()
        {
            grdTimeBlocks.DataSource = bc.WriteData.Data.Tables[BlockTable];
            if (grdTimeBlocks.DisplayLayout.Bands.Count == 0)
                return;
            ColumnsCollection columns = grdTimeBlocks.DisplayLayout.Bands[0].Columns;
            foreach (UltraGridColumn c in columns)
                c.Hidden = !BlockColumns.Contains(c.Key);
            string[] captions = { "String_Day_From", "String_Day_To", "SchedulesView_Time_From", "SchedulesView_Time_To" };
            for (int i = 0; i < BlockColumns.Length; i++)
            {
                if (!columns.Exists(BlockColumns[i]))
                    continue;
                UltraGridColumn c = columns[BlockColumns[i]];
                c.Header.Caption = LanguageLoader.GetText(captions[i]);
                c.Header.VisiblePosition = i;
                c.Width = 100;
                GuiFieldObj gui = bc.StaticData.GuiFieldList.Item(c.Key, BlockTable);
                DataTable lookup = gui == null || string.IsNullOrEmpty(gui.LookUp) ? null : bc.StaticData.Data.Tables[gui.LookUp];
                if (lookup != null)
                {
                    ValueList days = new ValueList();
                    foreach (DataRow row in lookup.Rows)
                        days.ValueListItems.Add(row["ValueMember"], Convert.ToString(row["DisplayMember"]));
                    c.ValueList = days;
                }
                else if (i >= 2)
                    c.Format = LanguageHelper.GLOBAL_FORMAT_HOUR_MINUTE ?? "HH:mm";
            }
        }

        private DataRow[] TimeBlocks()
        {
            DataTable table = bc == null ? null : bc.WriteData.Data.Tables[BlockTable];
            return table == null ? new DataRow[0] : table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToArray();
        }

        /// <summary>A new block, every day from midnight to midnight; a schedule holds at most ten.</summary>
        private bool AddTimeBlock()
        {
            if (bc == null)
                return false;
            DataRow[] blocks = TimeBlocks();
            if (blocks.Length >= MaxTimeBlocks)
            {
                ShowMessage(LanguageLoader.GetText("String_TimeBlockLimit"));
                return false;
            }
            DataTable table = bc.WriteData.Data.Tables[BlockTable];
            DataRow row = table.NewRow();
            row["LastUpdated"] = DateTime.UtcNow;
            row["DayFrom"] = 1;
            row["DayTo"] = 8;
            row["TimeFrom"] = row["TimeTo"] = Midnight;
            row["FrHr"] = row["FrMin"] = row["ToHr"] = row["ToMin"] = 0;
            row["TzNo"] = neScheduleNo.Value ?? timeZoneNo;
            row["TzId"] = blocks.Length + 1;
            row["caObjectId"] = Guid.NewGuid();
            row["UTCOffset"] = MiscUtils.GetUTCOffset;
            table.Rows.Add(row);
            SetChangesMade();
            return true;
        }

        private void DeleteTimeBlock()
        {
            UltraGridRow active = grdTimeBlocks.ActiveRow;
            DataRowView view = active == null ? null : active.ListObject as DataRowView;
            if (view == null)
                return;
            view.Row.Delete();
            SetChangesMade();
        }

        /// <summary>The hours and minutes of each block from its times (an empty time is midnight).</summary>
        private void FinalizeTimeBlocks()
        {
            foreach (DataRow row in TimeBlocks())
            {
                foreach (string side in new[] { "From", "To" })
                {
                    if (row["Time" + side] == DBNull.Value)
                        row["Time" + side] = Midnight;
                    DateTime time = Convert.ToDateTime(row["Time" + side], CultureInfo.InvariantCulture);
                    row[side == "From" ? "FrHr" : "ToHr"] = time.Hour;
                    row[side == "From" ? "FrMin" : "ToMin"] = time.Minute;
                }
            }
        }

        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            if (txtScheduleName.Text.Trim().Length == 0)
            {
                ShowMessage(LanguageLoader.GetText("SchedulesView_BlankName"));
                return false;
            }
            DataRow main = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            main["UTCOffset"] = MiscUtils.GetUTCOffset;
            timeZoneNo = Convert.ToInt32(main["TZNum"]);
            FinalizeTimeBlocks();
            return base.SaveChanges();
        }

        protected override Guid CreateNewDevice()
        {
            string error = null;
            bc = ClientData.AddNewSchedule(ref error, DelayedLookups);
            if (!string.IsNullOrEmpty(error) || bc == null)
            {
                ShowMessage(error ?? LanguageLoader.GetText("String_TryLater"));
                return Guid.Empty;
            }
            AddingNew = true;
            Guid id = Guid.NewGuid();
            DataRow main = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            main["caObjectID"] = id;
            timeZoneNo = Convert.ToInt32(main["TzNum"]);
            return id;
        }

        /// <summary>The panels that use the schedule get it again.</summary>
        protected override void PostSave()
        {
            base.PostSave();
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("TimeZoneID", DbType.Int32, timeZoneNo);
            DataSet panels = ClientData.GetResultSet("timeZoneAccessGroupNo", parameters);
            if (panels.GotData())
                foreach (DataRow row in panels.Tables[0].Rows)
                    ClientData.PanelDownload(Convert.ToInt32(row["PanelID"]), Convert.ToString(row["PanelName"]), PanelDownloadType.TimeSchedules, 0, 0);
        }

        protected override void PostDelete()
        {
            base.PostDelete();
            PostSave();
        }

        /// <summary>A schedule that access groups, devices or scripts still use is not deleted.</summary>
        protected override bool OkToDelete
        {
            get
            {
                DataTable usages = ClientData.ScheduleUsages(timeZoneNo, true);
                if (usages != null && usages.Rows.Count > 0)
                {
                    ShowMessage(LanguageLoader.GetText("String_All_Time_Schedule_references"));
                    return false;
                }
                return true;
            }
        }

        #endregion
    }
}
