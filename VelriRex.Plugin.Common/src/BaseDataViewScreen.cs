using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Paging;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;

namespace VelriRex.Plugin.Common
{
    /// <summary>
    /// The read-only data views (event history, audit trail, stations): the live or an archive
    /// database chosen above, a filter tree beside the data grid (first tab), lockdown and
    /// Telratix trees and grid on the other tabs. Connect reads the screen's paged query
    /// (GetDataItemName) through the field mappings, within the date range and event codes of
    /// Filter, into grdDeviceView.
    /// </summary>
    public class BaseDataViewScreen : PluginBase
    {
        protected UltraGrid grdDeviceView = new UltraGrid { Name = "grdDeviceView", Dock = DockStyle.Fill };
        protected UltraGrid grdTelratixView = new UltraGrid { Name = "grdTelratixView", Dock = DockStyle.Fill };
        protected UltraTree treeViewFilter = new UltraTree { Name = "treeViewFilter", Dock = DockStyle.Fill };
        protected UltraTree ultraTree1 = new UltraTree { Dock = DockStyle.Fill }, ultraTree2 = new UltraTree { Dock = DockStyle.Fill };
        protected UltraTree tvLockdownAreas = new UltraTree { Dock = DockStyle.Fill }, tvThreatLevel = new UltraTree { Dock = DockStyle.Fill }, tvFirstInView = new UltraTree { Dock = DockStyle.Fill };
        protected SplitContainer scDevice = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 225 };
        protected SplitContainer scLockdown = new SplitContainer { Dock = DockStyle.Fill }, scTelratix = new SplitContainer { Dock = DockStyle.Fill };
        protected UltraTabControl tcMain = new UltraTabControl { Name = "tcMain", Dock = DockStyle.Fill };
        protected UltraTabControl tcLockdown = new UltraTabControl { Dock = DockStyle.Fill };
        protected ImageList imageListEvents = new ImageList();
        protected UltraComboEditor cboServer = new UltraComboEditor { Width = 160 }, cboDatabase = new UltraComboEditor { Width = 160 };
        protected UltraLabel lblServer = new UltraLabel { AutoSize = true }, lblDatabase = new UltraLabel { AutoSize = true };
        /// <summary>The paged list shown in grdDeviceView.</summary>
        protected PagedItemResultDataSet pird;
        /// <summary>An archive database, not the live one, is shown.</summary>
        protected bool isAltDb;
        private readonly FlowLayoutPanel pnlAltDB = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 27 };
        private readonly UltraLabel lblFilterHeader = new UltraLabel { Dock = DockStyle.Top };
        private string liveServer, liveDatabase;

        public BaseDataViewScreen()
        {
            UltraButton connect = new UltraButton { Text = LanguageLoader.GetText("String_Connect"), AutoSize = true };
            connect.Click += (s, e) => DoConnect();
            lblServer.Text = LanguageLoader.GetText("String_Server");
            lblDatabase.Text = LanguageLoader.GetText("String_Database");
            pnlAltDB.Controls.AddRange(new Control[] { lblServer, cboServer, lblDatabase, cboDatabase, connect });
            UltraButton clear = new UltraButton { Text = LanguageLoader.GetText("String_ClearAll_Filter"), Dock = DockStyle.Bottom };
            clear.Click += (s, e) => { btnClearAllFilters_Click(s, e); DoConnect(); };
            scDevice.Panel1.Controls.AddRange(new Control[] { treeViewFilter, lblFilterHeader, clear });
            scDevice.Panel2.Controls.Add(grdDeviceView);
            tcLockdown.Tabs.Add("LockdownAreas", LanguageLoader.GetText("String_Lockdown_Areas_List")).TabPage.Controls.Add(tvLockdownAreas);
            tcLockdown.Tabs.Add("ThreatLevel", LanguageLoader.GetText("String_ThreatLevel", "Threat Level")).TabPage.Controls.Add(tvThreatLevel);
            tcLockdown.Tabs.Add("FirstIn", "First In").TabPage.Controls.Add(tvFirstInView);
            scLockdown.Panel1.Controls.Add(ultraTree1);
            scLockdown.Panel2.Controls.Add(tcLockdown);
            scTelratix.Panel1.Controls.Add(ultraTree2);
            scTelratix.Panel2.Controls.Add(grdTelratixView);
            tcMain.Tabs.Add("Devices", LanguageLoader.GetText("String_Events")).TabPage.Controls.Add(scDevice);
            tcMain.Tabs.Add("Lockdown", LanguageLoader.GetText("String_Lockdown")).TabPage.Controls.Add(scLockdown);
            tcMain.Tabs.Add("Telratix", "Telratix").TabPage.Controls.Add(scTelratix);
            Controls.Add(pnlAltDB);
            Controls.Add(tcMain);
            Controls.SetChildIndex(tcMain, 0);
            grdDeviceView.DoubleClickRow += (s, e) => GridDoubleClick();
            grdDeviceView.AfterRowActivate += (s, e) => SelectGridRow();
        }

        #region the screen's settings (overridden by the views)

        protected virtual BadgeFilterClass Filter { get { return null; } }
        /// <summary>The date columns of the grid and their time format (Filter's date range applies to DateCol1).</summary>
        protected virtual string DateCol1 { get { return null; } }
        protected virtual string DateCol2 { get { return null; } }
        /// <summary>The class and description columns, whose texts TranslateEvents gives in the operator's language.</summary>
        protected virtual string ColName1 { get { return null; } }
        protected virtual string ColName2 { get { return null; } }
        protected virtual string GetGridKeyFieldName { get { return "caObjectID"; } }
        protected virtual bool GetGridKeyIsGuid { get { return true; } }
        protected virtual QueryParamList KeyParams { get { return null; } }
        protected virtual bool IsLiveEvents { get { return false; } }
        protected virtual bool AsReported { get { return false; } }
        /// <summary>A toolbar button of the view's own (DoCustomButton).</summary>
        protected virtual bool CustomButton { get { return false; } }
        protected virtual string CustomButtonCaption { get { return null; } }
        protected virtual string CustomButtonImage { get { return null; } }
        /// <summary>0 computer, 1 panel (the event's own offset), 2 database time.</summary>
        public int TimeFormat { get; set; }

        #endregion

        public override CustomButtonInfo[] CustomButtons
        {
            get
            {
                return CustomButton ? new[] { new CustomButtonInfo { ButtonKey = "CustomButton", CaptionKey = CustomButtonCaption, SmallImageKey = CustomButtonImage, LargeImageKey = CustomButtonImage } } : null;
            }
        }

        public override void HandleButtonClick(string buttonKey)
        {
            base.HandleButtonClick(buttonKey);
            if (buttonKey == "CustomButton")
                DoCustomButton();
        }

        public override void ComboBoxItemSelectionChanged(string buttonKey, object value)
        {
            if (buttonKey == "TimeFormat" && value != null)
                ChangeTimeFormat(Convert.ToInt32(value));
        }

        protected virtual void DoCustomButton() { }
        protected virtual void ChangeTimeFormat(int pTimeFormat) { TimeFormat = pTimeFormat; }
        protected virtual void GridDoubleClick() { }
        protected virtual void btnClearAllFilters_Click(object sender, EventArgs e) { if (Filter != null) Filter.Clear(); }
        protected virtual string TranslateEvents(string pValue, string pColKey, int pCat, int pStatus) { return pValue; }

        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            SetLanguageResource();
            DoConnect();
        }

        public override void LoadUserSettings() { LoadUserPreferences(GetType()); }

        /// <summary>The operator's column layout of the grid for the screen type.</summary>
        public virtual void LoadUserPreferences(Type t)
        {
            if (grdDeviceView.DisplayLayout.Bands.Count > 0)
                SetColumnDateTimeFormat(grdDeviceView);
        }

        public bool LoadSchema() { return ClientData.EnsureConnectionSetup(false, false); }

        /// <summary>Prints the visible columns of the grid's rows, a page at a time, through the print preview.</summary>
        protected void DoPrintGrid(UltraGrid grid)
        {
            if (grid.DisplayLayout.Bands.Count == 0)
                return;
            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
                if (!c.Hidden) columns.Add(c);
            columns.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
            int next = 0;
            System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
            doc.BeginPrint += (s, e) => next = 0;
            doc.PrintPage += (s, e) =>
            {
                System.Drawing.Font font = grid.Font;
                float width = e.MarginBounds.Width / (float)Math.Max(1, columns.Count), y = e.MarginBounds.Top, line = font.GetHeight(e.Graphics) + 4;
                for (int i = 0; i < columns.Count; i++)
                    e.Graphics.DrawString(columns[i].Header.Caption, font, System.Drawing.Brushes.Black, e.MarginBounds.Left + i * width, y);
                for (y += line; next < grid.Rows.Count && y + line < e.MarginBounds.Bottom; next++, y += line)
                    for (int i = 0; i < columns.Count; i++)
                        e.Graphics.DrawString(Convert.ToString(grid.Rows[next].GetCellValue(columns[i])), font, System.Drawing.Brushes.Black,
                            new System.Drawing.RectangleF(e.MarginBounds.Left + i * width, y, width, line));
                e.HasMorePages = next < grid.Rows.Count;
            };
            using (Infragistics.Win.Printing.UltraPrintPreviewDialog preview = new Infragistics.Win.Printing.UltraPrintPreviewDialog { Document = doc })
                preview.ShowDialog();
        }

        #region databases

        /// <summary>The live database of the screen's data and the archive database, to choose from.</summary>
        protected void UpdateLiveServerList(string screenName)
        {
            string server = null, database = null;
            try
            {
                if (screenName == "AuditTrail")
                    ClientData.GetLiveConfigDBSettings(ref server, ref database);
                else
                    ClientData.GetLiveEventDBSettings(ref server, ref database);
            }
            catch (ClientData.MBLConnectionException) { }
            liveServer = server;
            liveDatabase = database;
            cboServer.Items.Clear();
            cboDatabase.Items.Clear();
            AddChoice(server, database);
            DataSet archive = null;
            try { archive = ClientData.GetArchiveSettings(ClientData.CompanyNumber); } catch (ClientData.MBLConnectionException) { }
            if (archive.GotData())
            {
                string prefix = screenName == "AuditTrail" ? "ArchiveConfig" : "ArchiveEvents";
                AddChoice(Convert.ToString(archive.Tables[0].Rows[0][prefix + "Server"]), Convert.ToString(archive.Tables[0].Rows[0][prefix + "Database"]));
            }
            if (cboServer.Items.Count > 0) cboServer.SelectedIndex = 0;
            if (cboDatabase.Items.Count > 0) cboDatabase.SelectedIndex = 0;
        }

        private void AddChoice(string server, string database)
        {
            if (!string.IsNullOrEmpty(server) && cboServer.ValueList.FindByDataValue(server) == null) cboServer.Items.Add(server, server);
            if (!string.IsNullOrEmpty(database) && cboDatabase.ValueList.FindByDataValue(database) == null) cboDatabase.Items.Add(database, database);
        }

        protected void GetServerSettings(ref string server, ref string database)
        {
            server = Convert.ToString(cboServer.Value);
            database = Convert.ToString(cboDatabase.Value);
        }

        protected void HidePnlAltDB() { pnlAltDB.Visible = false; }

        protected void FilterHeaderText(string text) { lblFilterHeader.Text = text; }

        #endregion

        #region reading the data

        protected virtual void DoConnect()
        {
            string server = null, database = null;
            GetServerSettings(ref server, ref database);
            ConnectClick(server, database);
        }

        /// <summary>Takes the chosen database; the views then read their data (SetupGrid).</summary>
        protected virtual void ConnectClick(string server, string database)
        {
            isAltDb = !string.IsNullOrEmpty(server) && (server != liveServer || database != liveDatabase);
            if (Filter != null)
            {
                Filter.EventDBServer = server;
                Filter.EventDB = database;
                Filter.TimeFormat = TimeFormat;
            }
        }

        /// <summary>Reads the paged query into grdDeviceView and shows the columns of PagedColumnsArray.</summary>
        protected virtual void SetupGrid()
        {
            if (!ListPagingLegacyMode || string.IsNullOrEmpty(GetDataItemName))
                return;
            if (FieldMappings.Count == 0)
                SetFieldMappings();
            string server = null, database = null;
            GetServerSettings(ref server, ref database);
            DataTable table = new DataTable();
            try
            {
                pird = new PagedItemResultDataSet(GetDataItemName, WhereString(), IsLiveEvents, isAltDb, server, database, Filter);
                pird.FieldMappings = FieldMappings;
                pird.FieldMappingTypes = FieldMappingTypes;
                table = CAGrid.ToTable(pird);
            }
            catch (ClientData.MBLConnectionException ex)
            {
                // No rows, but the grid keeps the mapped columns that the views set up.
                ShowMessage(ex.Message);
                foreach (string col in FieldMappings.Keys) table.Columns.Add(col);
            }
            foreach (DataRow row in table.Rows)
                FormatRow(row);
            grdDeviceView.DataSource = table;
            ColumnCollection columns = PagedColumnsArray();
            if (columns != null && grdDeviceView.DisplayLayout.Bands.Count > 0)
            {
                foreach (UltraGridColumn c in grdDeviceView.DisplayLayout.Bands[0].Columns)
                    c.Hidden = true;
                foreach (ColumnObj col in columns)
                {
                    if (!grdDeviceView.DisplayLayout.Bands[0].Columns.Exists(col.ColumnName)) continue;
                    UltraGridColumn c = grdDeviceView.DisplayLayout.Bands[0].Columns[col.ColumnName];
                    c.Hidden = false;
                    c.Header.Caption = col.DisplayText;
                    c.Header.VisiblePosition = col.Position;
                    if (col.Width > 0) c.Width = col.Width;
                    if (!string.IsNullOrEmpty(col.Format)) c.Format = col.Format;
                }
            }
            SetCount(table.Rows.Count);
        }

        /// <summary>The query's filter: Filter's date range on DateCol1, its event category (Cat) and status.</summary>
        private string WhereString()
        {
            List<string> where = new List<string>();
            BadgeFilterClass f = Filter;
            int code;
            if (f != null && f.IsUsingDate && !string.IsNullOrEmpty(DateCol1))
                where.Add(string.Format("{0} >= '{1:yyyy-MM-dd HH:mm:ss}' AND {0} <= '{2:yyyy-MM-dd HH:mm:ss}'", DateCol1, f.FromDate, f.ThruDate));
            if (f != null && int.TryParse(f.Cat, out code))
                where.Add("Cat = " + code);
            if (f != null && int.TryParse(f.Status, out code))
                where.Add("Status = " + code);
            return string.Join(" AND ", where);
        }

        /// <summary>The dates in the chosen time format and the class and description texts translated.</summary>
        private void FormatRow(DataRow row)
        {
            int offset = row.Table.Columns.Contains("UTCOffset") ? MiscUtils.CheckIntNull("UTCOffset", row) : 0;
            foreach (string col in new[] { DateCol1, DateCol2 })
            {
                DateTime d;
                if (col == null || !row.Table.Columns.Contains(col) || !DateTime.TryParse(Convert.ToString(row[col]), out d)) continue;
                row[col] = TimeFormat == 1 ? d.AddMinutes(offset - MiscUtils.GetUTCOffset) : TimeFormat == 2 ? d.AddMinutes(-MiscUtils.GetUTCOffset) : d;
            }
            if (row.Table.Columns.Contains("Cat") && row.Table.Columns.Contains("Status"))
                foreach (string col in new[] { ColName1, ColName2 })
                    if (col != null && row.Table.Columns.Contains(col) && row[col] != DBNull.Value)
                        row[col] = TranslateEvents(Convert.ToString(row[col]), col, MiscUtils.CheckIntNull("Cat", row), MiscUtils.CheckIntNull("Status", row));
        }

        private void SelectGridRow()
        {
            UltraGridRow row = grdDeviceView.ActiveRow;
            Guid id;
            if (row != null && GetGridKeyIsGuid && row.Band.Columns.Exists(GetGridKeyFieldName)
                && Guid.TryParse(Convert.ToString(row.GetCellValue(row.Band.Columns[GetGridKeyFieldName])), out id))
                CurrentObjectId = id;
        }

        #endregion
    }
}
