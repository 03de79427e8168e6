/*
 * Shows paged audit-trail rows for a chosen server and database within a date range, and opens
 * detail or comparison dialogs for a selected row. The constructor localizes the screen, hides two
 * of the three tabs, sets a default date range and loads the server list. ConnectClick copies the
 * editor dates into the shared filter, lets the base screen query, and then lays out the grid.
 * SetFieldMappings, PagedColumnsArray, KeyParams and the property overrides tell the base class
 * how result fields become grid columns and which key identifies a row. TimeFormat drives the
 * visibility of the UTCOffset column through ChangeTimeFormat, ShowUTCOffSetColumn,
 * LoadUserPreferences and the VisibleChanged handler.
 */
using System;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Telratix.Common;
using Infragistics.Win;
namespace VelriRex.AuditTrail
{
    public class AuditTrailView : BaseDataViewScreen
    {       
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteTo;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteFrom;
        private Infragistics.Win.Misc.UltraLabel lblDateTo;
        private Infragistics.Win.Misc.UltraLabel lblDateFrom;
        private Panel pnlDateRange;
        /// <summary>
        /// The Filter override returns this one instance, so the base screen reads the same object
        /// whose FromDate and ThruDate ConnectClick writes before each connect.
        /// </summary>
        private BadgeFilterClass filter = new BadgeFilterClass();
        /// <summary>
        /// Keys both the live server list in the constructor and the ClientData lookup in
        /// LoadSchema. SecurityScreenName uses a spaced spelling instead.
        /// </summary>
        string screenName = "AuditTrail";
        public AuditTrailView()
        {
            // Must run first, because the date editors and date labels set below are created
            // inside it.
            InitializeComponent();

            // Collapses the first panel of scDevice, so its second panel fills the split
            // container.
            scDevice.Panel1Collapsed = true;

            // Only the first tab is used on this screen.
            tcMain.Tabs[1].Visible = false;
            tcMain.Tabs[2].Visible = false;
            // Label texts come from LanguageLoader keys and replace the English text the designer
            // assigns, such as "Date From".
            tcMain.Tabs[0].Text = LanguageLoader.GetText("String_Audit_Trail");
            lblDateFrom.Text = LanguageLoader.GetText("String_Date_From");
            lblDateTo.Text = LanguageLoader.GetText("String_Date_To");
            lblServer.Text = LanguageLoader.GetText("String_Server");
            lblDatabase.Text = LanguageLoader.GetText("String_Database");
            
            // The default range is the last 24 hours up to now.
            dteFrom.DateTime = System.DateTime.Now.AddDays(-1);
            // For example, opening the screen at 10:00 gives a range from 10:00 on the previous
            // day to 10:00 on the current day.
            dteTo.DateTime = System.DateTime.Now;
            // Uses the same screenName as LoadSchema, so the server list and the screen data are
            // looked up under one name.
            UpdateLiveServerList(screenName);
            

            grdDeviceView.Text = LanguageLoader.GetText("String_AuditTrailDetails");
            // Replaces the designer's fixed mm/dd/yyyy mask with the global date format.
            dteFrom.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE;
            dteTo.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE;
        }

        protected override BadgeFilterClass Filter { get { return filter; } }
            
        /// <summary>
        /// Acts only when the row carries OldData or NewData. If the detail query returns more than
        /// one row, the detail list opens. If it returns exactly one row, the old/new comparison is
        /// built from the grid row's own values. If it returns no data, nothing opens.
        /// </summary>
        protected override void GridDoubleClick()
        {
            // The base handling runs before this screen looks at the selection.
            base.GridDoubleClick();

            // With no selected row nothing happens, which also keeps GetColumnValue from indexing
            // an empty selection.
            if (grdDeviceView.Selected.Rows.Count > 0)
            {
                object dataold = GetColumnValue("OldData");
                object datanew = GetColumnValue("NewData");
                object changeCols = GetColumnValue("ChangedColumns");
                object tableName = GetColumnValue("Tablename");
                object auditid = GetColumnValue("AuditId");

                // One non-empty side is enough. For example, an empty OldData with text in NewData
                // still runs the detail query.
                if(dataold.ToString().Length > 0 || datanew.ToString().Length > 0)
                {
                    QueryParamList param = new QueryParamList();
                    // ParentAuditId ties the detail rows to the selected grid entry, whose AuditId
                    // is an integer key (see GetGridKeyIsGuid).
                    param.AddParam("ParentAuditId", System.Data.DbType.Int32, auditid);
                    DataSet bigDataSet = null;
                    // The alternate database is read through the live-event call, so its server
                    // and database names travel as parameters. The live server uses the named data
                    // item instead.
                    if (isAltDb)
                    {
                        string serverName = string.Empty;
                        string dbName = string.Empty;
                        GetServerSettings(ref serverName, ref dbName);
                        param.AddParam("SvrName",DbType.String,serverName);
                        param.AddParam("DBName", DbType.String, dbName);
                        bigDataSet = ClientData.GetLiveEventResultSet("GetAuditTrailDetail", param);
                    }
                    else
                    {
                        bigDataSet = ClientData.GetResultSet("audittraildetail", param);
                    }
                    if (MiscUtils.GotData(bigDataSet))
                    {
                        if (bigDataSet.Tables[0].Rows.Count > 1)
                        {
                            // Passes the whole result set, this screen and the current TimeFormat.
                            // ShowDialog is modal, so this method waits until the detail window
                            // closes.
                            DetailsAuditView detailview = new DetailsAuditView(bigDataSet,this,TimeFormat);
                            detailview.ShowDialog();
                        }
                        else
                        {
                            // The ChangedColumns value goes in as CompareAudit's description
                            // argument, and the table name goes last.
                            CompareAudit(dataold.ToString(), datanew.ToString(), changeCols.ToString(),tableName.ToString());
                        }

                    }

                }

                
            }
        }

        /// <summary>
        /// Reads from the first selected row only, so callers must check that a row is selected
        /// first, as GridDoubleClick does.
        /// </summary>
        public object GetColumnValue(string pColName)
        {
            // Looks up the column by key in band 0, so pColName must match a column key such as
            // those added in SetFieldMappings.
            return grdDeviceView.Selected.Rows[0].GetCellValue(grdDeviceView.DisplayLayout.Bands[0].Columns[pColName]);
        }

        public override void DoRefresh()
        {
            // A refresh goes through the connect path rather than reusing the current result.
            DoConnect();
        }

        protected override void ConnectClick(string server,string database) 
        {
            // The date range is copied into the filter before the base connect runs, so the query
            // it issues uses the dates shown in the editors.
            filter.FromDate = dteFrom.DateTime;
            filter.ThruDate = dteTo.DateTime;

            base.ConnectClick(server, database);
                // Runs after the base connect, so the handler hookup and the layout apply to the
                // columns that the query produced.
                SetupGrid();

                // The UTC offset column is only visible in relative time mode.
                grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = (TimeFormat !=KnownConstants.TimeZoneAsReported);
     
                // Date-time columns get the global date, hour, minute and second pattern after the
                // grid is set up and the UTCOffset visibility is set.
                SetColumnDateTimeFormat(grdDeviceView, LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
        }

        protected override string ColName1
        {
            // Gives the base screen "Action", which matches a key mapped in SetFieldMappings.
            get { return "Action"; }
        }

        protected override void SetupGrid()
        {

            base.SetupGrid();
            // Removing the handler before adding it keeps exactly one VisibleChanged subscription,
            // however many times SetupGrid runs, for example once per connect.
            grdDeviceView.VisibleChanged -= new EventHandler(grdDeviceView_VisibleChanged);
            grdDeviceView.VisibleChanged += new EventHandler(grdDeviceView_VisibleChanged);
        }

        private void grdDeviceView_VisibleChanged(object sender, EventArgs e)
        {
            // UTC offset column mismatch correction: when we switch between 'Re' and 'Abs',
            // the old column is deleted, and a new one is created in its place.
            // Such that when this column is recreated, it is hidden according to the
            // default layout which it is set in the grid preferences.
            // Therefore, we cannot easily attach signals to the creation event.
            // So, we check for a hidden column in the new column set, we know it was never possible 
            // for 'OldData' to be not hidden.

            if (grdDeviceView.DisplayLayout.Bands[0].Columns["OldData"].Hidden == false)
            {
                // Hides every column first, so that only the columns listed by PagedColumnsArray
                // become visible again in the loop below.
                foreach (UltraGridColumn column in grdDeviceView.DisplayLayout.Bands[0].Columns)
                {
                    column.Hidden = true;
                }
                // Reapplies caption and position, and also width and format where they are set. A
                // Width of 0 or an empty Format leaves the grid's current value, so only
                // RevisionStamp gets 135 and its own pattern.
                foreach (ColumnObj column in PagedColumnsArray())
                {
                    grdDeviceView.DisplayLayout.Bands[0].Columns[column.ColumnName].Hidden = false;
                    grdDeviceView.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.Caption = column.DisplayText;
                    grdDeviceView.DisplayLayout.Bands[0].Columns[column.ColumnName].Header.VisiblePosition = column.Position;
                    if (column.Width > 0)
                    {
                        grdDeviceView.DisplayLayout.Bands[0].Columns[column.ColumnName].Width = column.Width;
                    }
                    if (!string.IsNullOrEmpty(column.Format))
                    {
                        grdDeviceView.DisplayLayout.Bands[0].Columns[column.ColumnName].Format = column.Format;
                    }
                }
                // UTCOffset is one of the listed columns and the loop has just unhidden it, so its
                // visibility is set again from TimeFormat.
                grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = (TimeFormat != KnownConstants.TimeZoneAsReported);
            }
        }

        private void grdDeviceView_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // These settings are applied in the layout event, so they are set again whenever the
            // grid's layout is initialized.
            e.Layout.ScrollStyle = ScrollStyle.Immediate;
            e.Layout.ScrollBounds = ScrollBounds.ScrollToLastItem;
        }

        private void pagedDS_CellDataRequested(object sender, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
        {
        }

        protected override void ChangeTimeFormat(int pTimeFormat)
        {
            // Nothing changes when the same mode is chosen again. The column is hidden before
            // TimeFormat is updated, and ShowUTCOffSetColumn then sets it again from the new
            // value.
            if (TimeFormat != pTimeFormat)
            {
                grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = (pTimeFormat != KnownConstants.TimeZoneAsReported);
                TimeFormat = pTimeFormat;
                // Repaints the grid and calls ShowUTCOffSetColumn, which also resets the
                // RevisionStamp format.
                DoChangeTimeFormat();
            }
        }

        private void DoChangeTimeFormat()
        {
            // Invalidate queues a repaint, so the cells redraw after TimeFormat has changed.
            grdDeviceView.Invalidate();
            ShowUTCOffSetColumn();
        }

        protected override string GetDataItemName
        {
            // The main grid uses this data item. GridDoubleClick queries "audittraildetail" or
            // GetAuditTrailDetail for the detail rows instead.
            get { return "audittrailgrid"; }
        }
        /// <summary>
        /// Must match the AuditId field mapping and the KeyParams name.
        /// </summary>
        protected override string GetGridKeyFieldName{get { return "AuditId"; }}
        /// <summary>
        /// AuditId is not a GUID, which matches the Int32 ParentAuditId parameter built in
        /// GridDoubleClick.
        /// </summary>
        protected override bool GetGridKeyIsGuid { get { return false; } }
        protected override QueryParamList KeyParams
        {
            get
            {
                QueryParamList result = new QueryParamList();
                // Only the parameter name is given here, unlike the typed parameters added in
                // GridDoubleClick.
                result.AddParam("AuditId");
                return result;
            }
        }
        protected override bool ListPagingLegacyMode
        {
            get { return true; }
        }


        protected override void SetFieldMappings()
        {
            // Grid column names map to the generic paged result fields. The same names are used by
            // GetColumnValue and the column setup, so renaming one here breaks those lookups.
            FieldMappings.Add("TableName", PagedItemResultField.ItemName);
            FieldMappings.Add("AuditId", PagedItemResultField.KeyValue1);
            FieldMappings.Add("revisionstamp", PagedItemResultField.LastModified);
            FieldMappings.Add("OperatorName", PagedItemResultField.LastModifiedBy);
            FieldMappings.Add("StationName", PagedItemResultField.ItemField1);
            FieldMappings.Add("Action", PagedItemResultField.ItemField2);
            FieldMappings.Add("Description", PagedItemResultField.ItemField3);
            FieldMappings.Add("OldData", PagedItemResultField.ItemField4);
            FieldMappings.Add("NewData", PagedItemResultField.ItemField5);
            FieldMappings.Add("ChangedColumns", PagedItemResultField.ItemField6);
            FieldMappings.Add("LastOperator", PagedItemResultField.ItemField7);
            FieldMappings.Add("caObjectID", PagedItemResultField.ItemField8);
            // The UTCOffset key must stay as it is, because ConnectClick, ChangeTimeFormat,
            // ShowUTCOffSetColumn and the VisibleChanged handler all look it up by this name.
            FieldMappings.Add("UTCOffset", PagedItemResultField.ItemField9);


            // Cleared first so only revisionstamp is typed as DateTime, even if this runs more
            // than once.
            FieldMappingTypes.Clear();
            FieldMappingTypes.Add("revisionstamp", typeof(System.DateTime));
        }

        public void CompareAudit(string pOldData, string pNewData, string pDescription, string tableName)
        {
            // Creates a new dialog on each call and shows it modally, so the caller waits until it
            // closes. The screen's current TimeFormat is passed along with the data.
            CompareAuditView compareAuditView = new CompareAuditView();
            compareAuditView.SetupCompareAuditData(pOldData, pNewData, pDescription,TimeFormat,tableName);
            compareAuditView.ShowDialog();
        }

        /// <summary>
        /// Positions 0 to 6 become the header visible positions. Only RevisionStamp gets a width of
        /// 135 and its own format, while the others keep the grid's width. ShowUTCOffSetColumn
        /// later replaces that format with the global one.
        /// </summary>
        protected override ColumnCollection PagedColumnsArray()
        {
            ColumnCollection columns = new ColumnCollection();
            columns.AddColumn("RevisionStamp", 0, LanguageLoader.GetText("AuditView_OccurredOn"), 135, "MM/dd/yyyy hh:mm:ss tt");
            columns.AddColumn("Description", 1, LanguageLoader.GetText("String_Description_Text"));
            columns.AddColumn("Action", 2, LanguageLoader.GetText("AuditView_Action"));
            columns.AddColumn("TableName", 3, LanguageLoader.GetText("AuditView_TableName"));
            columns.AddColumn("OperatorName", 4, LanguageLoader.GetText("String_OperatorName"));
            columns.AddColumn("StationName", 5, LanguageLoader.GetText("String_Workstation"));
            // UTCOffset is listed here, so the VisibleChanged handler unhides it and then sets it
            // again from TimeFormat.
            columns.AddColumn("UTCOffset", 6, LanguageLoader.GetText("EventsGrid_UTCOffset"));

            return columns;
        }

        public bool LoadSchema()
        {
            bool retVal = false;
            // The screen data is fetched only when the base schema loaded. The base result is
            // returned either way.
            retVal = base.LoadSchema();
            if (retVal)
            {
                // bc is assigned only when the base load succeeds. After a failed load it keeps
                // whatever value it held before.
                bc = ClientData.GetData(this.screenName, null);
            }
            return retVal;
        }

        protected override string DateCol1
        {
            // The lowercase revisionstamp matches the FieldMappings key that is typed as DateTime,
            // while the column list and ShowUTCOffSetColumn use RevisionStamp.
            get { return "revisionstamp"; }
        }

        public override void LoadUserPreferences(Type t)
        {
            // Time mode handling runs after the saved preferences are applied, so UTCOffset
            // visibility and the date format follow TimeFormat.
            base.LoadUserPreferences(t);
            DoChangeTimeFormat();
        }

        private void ShowUTCOffSetColumn()
        {
            // Runs on every time-mode change and on preference load, and replaces the MM/dd/yyyy
            // pattern from PagedColumnsArray.
            grdDeviceView.DisplayLayout.Bands[0].Columns["RevisionStamp"].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
            // Only relative mode shows the UTC offset. A value other than these three leaves the
            // visibility as it was.
            switch(TimeFormat)
            {
                case KnownConstants.TimeZoneAsLocalTime:
                    grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
                case KnownConstants.TimeZoneAsReported:
                    grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                    break;
                case KnownConstants.TimeZoneAsUTC:
                    grdDeviceView.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = true;
                    break;
            }

        }

        private void AuditTrailView_Load(object sender, EventArgs e)
        {
            // Applies the security keys the designer code sets on the server, database and
            // date-range controls.
            fieldSecurityComponent.ApplySecurity();
        }

        #region Security Stuff

        public override string SecurityScreenName
        {
            // The security name has a space, unlike screenName used for data and server lookups.
            get { return "Audit Trail"; }
        }

        #endregion
        #region Infragistics generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only when it
            // exists. The base class then releases everything else.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditTrailView));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.pnlDateRange = new System.Windows.Forms.Panel();
            this.dteTo = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dteFrom = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblDateTo = new Infragistics.Win.Misc.UltraLabel();
            this.lblDateFrom = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.scDevice)).BeginInit();
            this.scDevice.Panel2.SuspendLayout();
            this.scDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scLockdown)).BeginInit();
            this.scLockdown.Panel2.SuspendLayout();
            this.scLockdown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scTelratix)).BeginInit();
            this.scTelratix.Panel2.SuspendLayout();
            this.scTelratix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTelratixView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvLockdownAreas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcLockdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvFirstInView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvThreatLevel)).BeginInit();
            this.pnlDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // scDevice
            // 
            this.scDevice.Size = new System.Drawing.Size(922, 588);
            // 
            // imageListEvents
            // 
            this.imageListEvents.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEvents.ImageStream")));
            this.imageListEvents.Images.SetKeyName(0, "Find.bmp");
            this.imageListEvents.Images.SetKeyName(1, "Folder.bmp");
            this.imageListEvents.Images.SetKeyName(2, "Folder-3.bmp");
            this.imageListEvents.Images.SetKeyName(3, "Folder-Search.bmp");
            // 
            // treeViewFilter
            // 
            this.treeViewFilter.Size = new System.Drawing.Size(225, 556);
            // 
            // grdDeviceView
            // 
            this.grdDeviceView.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDeviceView.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdDeviceView.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance1.BackColor = System.Drawing.Color.White;
            this.grdDeviceView.DisplayLayout.Appearance = appearance1;
            this.grdDeviceView.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            this.grdDeviceView.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance2.FontData.Name = "Trebuchet MS";
            appearance2.FontData.SizeInPoints = 9F;
            appearance2.ForeColor = System.Drawing.Color.White;
            appearance2.TextHAlignAsString = "Right";
            this.grdDeviceView.DisplayLayout.CaptionAppearance = appearance2;
            this.grdDeviceView.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDeviceView.DisplayLayout.GroupByBox.Hidden = true;
            this.grdDeviceView.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdDeviceView.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdDeviceView.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdDeviceView.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            this.grdDeviceView.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdDeviceView.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDeviceView.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDeviceView.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdDeviceView.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.grdDeviceView.DisplayLayout.Override.CardAreaAppearance = appearance3;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.FontData.Name = "Verdana";
            this.grdDeviceView.DisplayLayout.Override.CellAppearance = appearance4;
            appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance5.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            appearance5.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdDeviceView.DisplayLayout.Override.CellButtonAppearance = appearance5;
            this.grdDeviceView.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.grdDeviceView.DisplayLayout.Override.FilterCellAppearance = appearance7;
            appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance8.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
            appearance8.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            this.grdDeviceView.DisplayLayout.Override.FilterClearButtonAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            appearance9.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.grdDeviceView.DisplayLayout.Override.FilterRowPromptAppearance = appearance9;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance10.FontData.BoldAsString = "True";
            appearance10.FontData.Name = "Trebuchet MS";
            appearance10.FontData.SizeInPoints = 10F;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            appearance10.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance9.ImageBackground")));
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            appearance10.TextHAlignAsString = "Left";
            appearance10.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.grdDeviceView.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.grdDeviceView.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdDeviceView.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance11.BackColor = System.Drawing.Color.Beige;
            this.grdDeviceView.DisplayLayout.Override.RowAlternateAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.grdDeviceView.DisplayLayout.Override.RowAppearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.White;
            this.grdDeviceView.DisplayLayout.Override.RowSelectorAppearance = appearance13;
            this.grdDeviceView.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance14.BorderColor = System.Drawing.Color.Transparent;
            appearance14.ForeColor = System.Drawing.Color.Black;
            this.grdDeviceView.DisplayLayout.Override.SelectedCellAppearance = appearance14;
            appearance15.BorderColor = System.Drawing.Color.Transparent;
            appearance15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            appearance15.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance14.ImageBackground")));
            appearance15.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(1, 1, 1, 4);
            appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.grdDeviceView.DisplayLayout.Override.SelectedRowAppearance = appearance15;
            this.grdDeviceView.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdDeviceView.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdDeviceView.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdDeviceView.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance16.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 4, 2, 4);
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.Appearance = appearance16;
            appearance17.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance16.ImageBackground")));
            appearance17.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(3, 2, 3, 2);
            scrollBarLook1.AppearanceHorizontal = appearance17;
            appearance18.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance17.ImageBackground")));
            appearance18.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 3, 2, 3);
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.AppearanceVertical = appearance18;
            appearance19.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance18.ImageBackground")));
            appearance19.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(0, 2, 0, 1);
            scrollBarLook1.TrackAppearanceHorizontal = appearance19;
            appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance19.ImageBackground")));
            appearance20.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2, 0, 1, 0);
            appearance20.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            scrollBarLook1.TrackAppearanceVertical = appearance20;
            this.grdDeviceView.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.grdDeviceView.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdDeviceView.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdDeviceView.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.grdDeviceView.Size = new System.Drawing.Size(693, 588);
            this.grdDeviceView.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdDeviceView_InitializeLayout);
            // 
            // grdTelratixView
            // 
            this.grdTelratixView.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(27)))), ((int)(((byte)(85)))));
            this.grdTelratixView.DisplayLayout.Appearance = appearance24;
            this.grdTelratixView.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdTelratixView.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdTelratixView.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdTelratixView.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdTelratixView.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdTelratixView.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdTelratixView.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance21.FontData.BoldAsString = "True";
            appearance21.FontData.Name = "Arial";
            appearance21.FontData.SizeInPoints = 9F;
            appearance21.TextHAlignAsString = "Center";
            this.grdTelratixView.DisplayLayout.Override.HeaderAppearance = appearance21;
            this.grdTelratixView.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdTelratixView.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            appearance22.BackColor = System.Drawing.Color.Beige;
            this.grdTelratixView.DisplayLayout.Override.RowAlternateAppearance = appearance22;
            appearance23.FontData.SizeInPoints = 9F;
            this.grdTelratixView.DisplayLayout.Override.RowAppearance = appearance23;
            this.grdTelratixView.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            this.grdTelratixView.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdTelratixView.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdTelratixView.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdTelratixView.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdTelratixView.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdTelratixView.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.grdTelratixView.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
            // 
            // tcMain
            // 
            this.tcMain.Location = new System.Drawing.Point(0, 54);
            this.tcMain.Size = new System.Drawing.Size(926, 614);
            this.tcMain.TabPageMargins.ForceSerialization = true;
            this.tcLockdown.TabPageMargins.ForceSerialization = true;
            // 
            // cboDatabase
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.cboDatabase, "Server and Database");
            // 
            // lblDatabase
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.lblDatabase, "Server and Database");
            // 
            // cboServer
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.cboServer, "Server and Database");
            // 
            // lblServer
            // 
            this.fieldSecurityComponent.SetSecurityKey(this.lblServer, "Server and Database");
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.Controls.Add(this.dteTo);
            this.pnlDateRange.Controls.Add(this.dteFrom);
            this.pnlDateRange.Controls.Add(this.lblDateTo);
            this.pnlDateRange.Controls.Add(this.lblDateFrom);
            this.pnlDateRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDateRange.Location = new System.Drawing.Point(0, 27);
            this.pnlDateRange.Name = "pnlDateRange";
            this.fieldSecurityComponent.SetSecurityKey(this.pnlDateRange, "Date Range");
            this.pnlDateRange.Size = new System.Drawing.Size(926, 27);
            this.pnlDateRange.TabIndex = 19;
            // 
            // dteTo
            // 
            this.dteTo.Location = new System.Drawing.Point(391, 3);
            this.dteTo.MaskInput = "{LOC}mm/dd/yyyy";
            this.dteTo.Name = "dteTo";
            this.dteTo.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.dteTo, "Date Range");
            this.dteTo.Size = new System.Drawing.Size(144, 21);
            this.dteTo.TabIndex = 5;
            // 
            // dteFrom
            // 
            this.dteFrom.Location = new System.Drawing.Point(69, 4);
            this.dteFrom.MaskInput = "{LOC}mm/dd/yyyy";
            this.dteFrom.Name = "dteFrom";
            this.dteFrom.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.dteFrom, "Date Range");
            this.dteFrom.Size = new System.Drawing.Size(144, 21);
            this.dteFrom.TabIndex = 4;
            // 
            // lblDateTo
            // 
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Location = new System.Drawing.Point(300, 7);
            this.lblDateTo.Name = "lblDateTo";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDateTo, "Date Range");
            this.lblDateTo.Size = new System.Drawing.Size(44, 14);
            this.lblDateTo.TabIndex = 3;
            this.lblDateTo.Text = "Date To";
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Location = new System.Drawing.Point(3, 7);
            this.lblDateFrom.Name = "lblDateFrom";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDateFrom, "Date Range");
            this.lblDateFrom.Size = new System.Drawing.Size(58, 14);
            this.lblDateFrom.TabIndex = 1;
            this.lblDateFrom.Text = "Date From";
            // 
            // AuditTrailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlDateRange);
            this.Name = "AuditTrailView";
            this.Load += new System.EventHandler(this.AuditTrailView_Load);
            this.Controls.SetChildIndex(this.tcMain, 0);
            this.Controls.SetChildIndex(this.pnlDateRange, 0);
            this.scDevice.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scDevice)).EndInit();
            this.scDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeViewFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeviceView)).EndInit();
            this.scLockdown.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scLockdown)).EndInit();
            this.scLockdown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.scTelratix.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scTelratix)).EndInit();
            this.scTelratix.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTelratixView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvLockdownAreas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcLockdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvFirstInView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvThreatLevel)).EndInit();
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Designer generated code
        #endregion Infragistics generated code
    }
}
