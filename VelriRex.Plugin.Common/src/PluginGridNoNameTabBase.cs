/*
 * Base editor screen that pairs a list grid (caGrid) in the top split panel with a tabbed detail
 * area below it, and keeps the two in step. Selecting a grid row loads that object into the detail
 * side. Saving, deleting or refreshing goes back through RefreshGrid, which either patches the
 * in-memory paged list, reloads locally, or re-queries the result set through SetupDataGrid, and
 * then reloads the grid's user preferences. Column sizing and sorting in the grid are written
 * straight back to user settings. Export writes the grid to an .xls file, and printing draws the
 * visible columns and rows page by page from shared fields that BeginPrint resets and PrintPage
 * advances.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using VelriRex.Languages;
using System.Drawing.Printing;
using System.Collections.Generic;
using Telratix.Common;
using VelriRex.Paging;

namespace VelriRex.Plugin.Common
{
    public partial class PluginGridNoNameTabBase : PluginBase
    {
        #region Initialization

        /// <summary>
        /// True only while caGrid_SelectionChanged loads the selected object and resets its state;
        /// derived code can read it to tell a row switch apart from other changes.
        /// </summary>
        protected bool _isRowChanging;

        #region ListPaging

        /// <summary>
        /// Last paged result set built by SetupDataList, exposed to subclasses through
        /// MultiItemPagedDataSet.
        /// </summary>
        private PagedItemResultDataSet multiItemPagedDataSet;

        #endregion

        #region Print Export Fields

        /// <summary>
        /// Print state. PrintDocument raises PrintPage once per page, so these fields carry layout
        /// and progress from one call to the next; printDocument_BeginPrint resets them before each
        /// run.
        /// </summary>
        StringFormat headerStrFormat = null;
        StringFormat strFormat;
        /// <summary>
        /// Left edge and width of each visible column in print order. They are filled on the first
        /// page and read by the same index when headers and cells are drawn.
        /// </summary>
        readonly ArrayList arrColumnLefts = new ArrayList();
        readonly ArrayList arrColumnWidths = new ArrayList();
        int iCellHeight;
        int iTotalWidth;
        /// <summary>
        /// Index of the next grid row to print. It survives across pages, so each page resumes
        /// where the previous one stopped.
        /// </summary>
        int iRow;
        /// <summary>
        /// Column layout is computed only while this is true, which means only on the first page.
        /// </summary>
        bool bFirstPage;
        /// <summary>
        /// True when the next row starts a page and needs the title lines and column headers first.
        /// </summary>
        bool bNewPage;
        int iHeaderHeight; 
        /// <summary>
        /// Working counter. CountTotalVisibleColumn adds to it and each layout loop counts it back
        /// down to zero, so it must be zero before every call.
        /// </summary>
        int iTotalVisibleColCount;
        /// <summary>
        /// Visible position being searched for in the layout loops; it is reset to zero after each
        /// loop.
        /// </summary>
        int iVisiblePosition;
        PrintDocument printDocument;
        /// <summary>
        /// Grid being printed, set from caGrid in DoPrintGrid and DoRefresh.
        /// </summary>
        UltraGrid cGrig;
        private int PageCount;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Read in the constructor. C# dispatches virtual calls to the most derived override even
        /// during base construction, so an override runs before the derived constructor body and
        /// must not depend on fields set there.
        /// </summary>
        public virtual bool NoContextMenu
        {
            get
            {
                return false;
            }
        }

        public PluginGridNoNameTabBase()
        {
            InitializeComponent();

            lblPartition.Text = LanguageLoader.GetText("String_Partition_Group");

            caGrid.SelectionChanged += caGrid_SelectionChanged;
            caGrid.SaveUserPreferenceBySort += caGrid_SaveUserPreferenceBySort;

            // The show-events context menu is built from the screen's badge, facility, panel and
            // device columns only when NoContextMenu is false.
            if (!NoContextMenu)
            {
                caGrid.SetupShowEventsContextMenu(ShowEventFormType, BadgeColumn, FacilityColumn, PanelColumn, DeviceColumn);
            }
            caGrid.KeyPreviewFieldName = GetGridKeyPreviewFieldName;
            
            caGrid.HideColumns += caGrid_HideColumns;
            caGrid.ColSizedChanged += caGrid_ColSizedChanged;

            // Export and print menu items start enabled and are served by DoExportGridToExcel and
            // DoPrintGrid below.
            ExportGridToExcelButtonState = MenuItemDisplayState.Enabled;
            PrintGridButtonState = MenuItemDisplayState.Enabled;

            if (!DesignMode)
            {
                // In Obmelor mode the list panel is collapsed, leaving only the detail area.
                scMain.Panel1Collapsed = ClientData.ObmelorMode;
            }
        }

        /// <summary>
        /// When the grid asks for columns to be hidden, the screen's own HideColumns decides which
        /// columns go.
        /// </summary>
        void caGrid_HideColumns(object sender, EventArgs e)
        {
            HideColumns();
        }

        /// <summary>
        /// A column width change is saved at once; SaveUserSettings also stores the grid
        /// preferences.
        /// </summary>
        void caGrid_ColSizedChanged(object sender, EventArgs e)
        {
            SaveUserSettings();
        }

        public CAGrid CAGrid
        {
            get
            {
                return caGrid;
            }
        }

        /// <summary>
        /// Returns zero when caGrid is null.
        /// </summary>
        protected override int GridCount()
        {
            int count = 0;
            if (caGrid != null)
            {
                count = caGrid.Rows.Count;
            }
            return count;
        }

        /// <summary>
        /// Returns a hashtable. Each key has the form "Base64(property.ToString() + '.' + columnName)". Each value is a list column values.
        /// </summary>
        /// <returns></returns>
        protected virtual Hashtable LookupHash()
        {
            return null;
        }

        /// <summary>
        /// No paged column layout here. HidePagingColumns and the paged-list refreshes use this
        /// value, so paged screens must override it.
        /// </summary>
        protected override ColumnCollection PagedColumnsArray()
        {
            return null;
        }

        /// <summary>
        /// A Guid.Empty selection id ends the handler before anything changes. Otherwise the
        /// handler loads the selected object, clears the changes-made state, returns focus to the
        /// grid and applies sub-privilege security, in that order, with _isRowChanging true
        /// throughout.
        /// </summary>
        protected void caGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (caGrid.CurrentSelectedObjectId.Equals(Guid.Empty))
            {
                return;
            }
            _isRowChanging = true;
            LoadObjectFromId(caGrid.CurrentSelectedObjectId);
            ResetChangesMade();
            FocusGrid();
            ApplySubPrivilegeLevelSecurity();
            _isRowChanging = false;
        }

        protected void caGrid_SaveUserPreferenceBySort(object sender, EventArgs e)
        {
            SaveUserSettings();
        }

        /// <summary>
        /// The base focus step runs first, then caGrid takes keyboard focus.
        /// </summary>
        protected override void FocusGrid()
        {
            base.FocusGrid();
            caGrid.Focus();
        }

        #endregion

        #region Misc
        /// <summary>
        /// Calling LoadUserPreferences
        /// </summary>
        public override void LoadUserSettings()
        {
            // Base settings load first, then the grid layout keyed by the runtime type, so each
            // derived screen keeps its own grid preferences.
            base.LoadUserSettings();
            caGrid.LoadUserPreferences(GetType());
        }

        /// <summary>
        /// Calling SaveUserPreferences
        /// </summary>
        public override void SaveUserSettings()
        {
            base.SaveUserSettings();
            caGrid.SaveUserPreferences(GetType());
        }
        #endregion

        #region List Paging

        protected PagedItemResultDataSet MultiItemPagedDataSet
        {
            get
            {
                return multiItemPagedDataSet;
            }
            set
            {
                multiItemPagedDataSet = value;
            }
        }

        /// <summary>
        /// Convenience overload with no field types and no filter.
        /// </summary>
        protected override bool SetupDataList(string pDataItemName, string guid, Dictionary<string, PagedItemResultField> pFieldMappings)
        {
            return SetupDataList(pDataItemName, guid, pFieldMappings, null, null);
        }

        /// <summary>
        /// Filter fragments are joined with no separator into one string, e.g. {"A=1", " AND B=2"}
        /// gives "A=1 AND B=2", so callers supply their own joining words. Returns true only when
        /// caGrid exists and the new set has at least one item; without caGrid the set is neither
        /// stored nor shown.
        /// </summary>
        protected override bool SetupDataList(string pDataItemName, string guid, Dictionary<string, PagedItemResultField> pFieldMappings,
                                          Dictionary<string, Type> pFieldMappingTypes, string[] filterAct = null)
        {
            bool ret = false;
            string fil = string.Empty;
            if (filterAct != null && filterAct.Length>0)
            {
                foreach (string s in filterAct)
                {
                    fil += s;
                }
            }
            PagedItemResultDataSet pagedItemResultDataSet = new PagedItemResultDataSet(pDataItemName, fil);
            pagedItemResultDataSet.FieldMappings = pFieldMappings;
            pagedItemResultDataSet.FieldMappingTypes = pFieldMappingTypes;
            if (caGrid != null)
            {
                caGrid.SetupDataGrid(pagedItemResultDataSet, guid, null);
                MultiItemPagedDataSet = pagedItemResultDataSet;
                ret = pagedItemResultDataSet.Count > 0;
                SetCount(pagedItemResultDataSet);
                HideColumns();
            }
            return ret;
        }

        /// <summary>
        /// Loads the result set for pDataItemName with the current operator id as the OperatorId
        /// parameter, optionally filters it, converts Last Edit to local time, lets
        /// PreProcessDataSet adjust it, then binds it. Any error is shown in a message box and the
        /// method returns false.
        /// </summary>
        protected override bool SetupDataGrid(string pDataItemName, string guid,string[] filterAct, string[] BasicfilterAct = null)
        {
            bool ret = false;
            try
            {
                QueryParamList paramlist = new QueryParamList();
                paramlist.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                DataSet ds = ClientData.GetResultSet(pDataItemName, paramlist);
                // Apply where clause over the dataset 
                if (filterAct != null && filterAct.Length > 0)
                {
                    // Starts as null; appending a string to null yields that string, so a single
                    // fragment is used as is. The joined fragments form a DataTable.Select
                    // expression.
                    string queryString = null;
                    foreach (string s in filterAct)
                    {
                        queryString += s;
                    }
                    if (!string.IsNullOrWhiteSpace(queryString) && ds.GotData())
                    { 
                        DataSet dsFilt = new DataSet();
                        // The clone keeps the schema with no rows, so a filter that matches
                        // nothing still binds an empty table with the right columns;
                        // CopyToDataTable is only called when rows were found.
                        DataTable dtRes = ds.Tables[0].Clone();
                        DataRow[] foundRows = ds.Tables[0].Select(queryString);
                        if (foundRows != null && foundRows.Length>0)
                        {
                            dtRes = foundRows.CopyToDataTable();   
                        }                    
                        dsFilt.Tables.Add(dtRes);
                        ds = dsFilt;
                    }
                }
                //Dataset is sent to UTC to DateTime conversion.To be called at a common place only.
                ConvertUTCLastEdit(ds);
                if (caGrid != null)
                {
                    // The grid receives the pre-processed set, while the count and the return
                    // value come from ds. The result is true when the first table has rows.
                    caGrid.SetupDataGrid(PreProcessDataSet(ds), guid, filterAct) ;
                    SetCount(ds);
                    ret = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Hook for reshaping the data set before binding; the default returns it unchanged.
        /// </summary>
        protected virtual DataSet PreProcessDataSet(DataSet ds)
        {
            return ds;
        }

        /// <summary>
        /// DataSet has col "Last Edit" converted to local Time from UTC
        /// </summary>
        /// <param name="ds"></param>
        protected static void ConvertUTCLastEdit(DataSet ds)
        {
            // Only the first table is touched and DBNull values stay as they are. ToLocalTime
            // treats a value whose Kind is Unspecified as UTC, so a stored 12:00 shows as 14:00 on
            // a UTC+2 machine.
            if (ds.GotData() && ds.Tables[0].Columns.IndexOf("Last Edit") > -1)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (row["Last Edit"] != DBNull.Value)
                    {
                        row["Last Edit"] = (Convert.ToDateTime(row["Last Edit"])).ToLocalTime();
                    }
                }
            }
        }

        /// <summary>
        /// When false, DeleteItem and DoRefresh pass Guid.Empty to RefreshGrid instead of a row id.
        /// </summary>
        protected virtual bool GuidPrimaryKey
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// After a successful base delete, the grid is refreshed around the id returned by
        /// GetPrevItem. If that refresh leaves no rows, the detail controls are disabled and the
        /// changes-made state is cleared. A failed delete leaves the grid untouched.
        /// </summary>
        protected override bool DeleteItem()
        {
            bool deleted = base.DeleteItem();
            // IF deleted...
            // Remove the item from the grid
            // OTHERWISE... leave the grid alone
            if (deleted)
            {
                if (caGrid != null)
                {
                    if (!RefreshGrid(GuidPrimaryKey ? caGrid.GetPrevItem(KeyFieldName) : Guid.Empty, EditType.Delete))
                    {
                        InternalDisableControls();
                        ResetChangesMade();
                    }
                }
            }
            return deleted;
        }


        /// <summary>
        /// Gate checked before an Update or ReinsertObject changes the paged list. Returning false
        /// skips that change, but the count and column hiding still run.
        /// </summary>
        protected virtual bool PreUpdateCurrentPagedListItem()
        {
            return true;
        }

        /// <summary>
        /// Adds the just-written object, bc.WriteData.Data, to the paged list together with the
        /// lookup values and paged columns.
        /// </summary>
        protected virtual void RefreshFromPagingInsert()
        {
            caGrid.AddPagedListItem(LookupHash(), PagedColumnsArray(), bc.WriteData.Data);
        }

        /// <summary>
        /// Three routes. Legacy paging mode edits the in-memory paged list according to pEditType.
        /// Otherwise LocalLoadGrid(g) runs when LoadDataInGrid is false, and a full reload through
        /// SetupDataGrid, selecting g, runs when it is true. Edit types not listed leave the paged
        /// list as is. Grid user settings are reloaded afterwards unless in Obmelor mode.
        /// </summary>
        protected override bool RefreshGrid(Guid g, EditType pEditType)
        {
            bool ret = false;
            if (ListPagingLegacyMode)
            {
                switch (pEditType)
                {
                    case EditType.Insert:
                        RefreshFromPagingInsert();
                        break;

                    case EditType.Delete:
                        caGrid.DeletePagedListItem();
                        break;

                    case EditType.Update:
                        if (PreUpdateCurrentPagedListItem())
                        {
                            caGrid.UpdateCurrentPagedListItem(LookupHash(), PagedColumnsArray(), bc.WriteData.Data);
                        }
                        break;
                    case EditType.ReinsertObject:
                        if (PreUpdateCurrentPagedListItem())
                        {
                            RefreshFromPagingInsert();
                        }
                        break;
                }
                // In legacy mode the result is whether the paged list still holds any items.
                ret = caGrid.GetPagedListCount > 0;

                SetCount(caGrid.GetPagedListCount);
                HideColumns();
            }
            else if (!LoadDataInGrid)
            {
                ret = LocalLoadGrid(g);
            }
            else
            {
                ret = SetupDataGrid(GetDataItemName, g.ToString(), null);
            }

            if (!ClientData.ObmelorMode)
                LoadUserSettings();
            return ret;
        }

        /// <summary>
        /// While there are unsaved changes the grid is disabled, so the user cannot pick another
        /// row and leave the edits behind.
        /// </summary>
        protected override void UpdateChangesMadeControls()
        {
            caGrid.EnableDataGrid(!ChangesMade);
            base.UpdateChangesMadeControls();
        }

        /// <summary>
        /// The search strings are stored before binding so they match the data being shown.
        /// </summary>
        protected override void SetupDataGrid(DataSet pDataSet, string pGuidStr, string[] filterAct, string[] BasicfilterAct = null)
        {
            SearchString = filterAct;
            BasicSearchStrings = BasicfilterAct;
            caGrid.SetupDataGrid(pDataSet, pGuidStr, filterAct);
            SetCount(pDataSet);
        }

        protected override void SetupDataGrid(IPagedItemResultDataSet pDataList, string selectedId, string[] filterAct, string[] BasicfilterAct = null)
        {
            SearchString = filterAct;
            BasicSearchStrings = BasicfilterAct;
            caGrid.SetupDataGrid(pDataList, selectedId, filterAct);
            SetCount(pDataList);
        }

        protected override void HideColumn(string pColName)
        {
            caGrid.HideColumn(pColName);
        }

        /// <summary>
        /// Hides every column, then shows each column from PagedColumnsArray whose Position is zero
        /// or more, at that position and with its caption. This needs an override that returns a
        /// collection, because the one here returns null.
        /// </summary>
        protected override void HidePagingColumns()
        {
            caGrid.HideAllColumns();
            foreach (ColumnObj c in PagedColumnsArray())
            {
                // position of zero is okay, -1 is not okay
                if (c.Position > -1)
                {
                    caGrid.ShowColumn(c.ColumnName, c.Position, c.DisplayText);
                }
            }
        }

        /// <summary>
        /// Column names not in the band are ignored. The caption key is pXlate, an underscore, and
        /// the column name with spaces, slashes and hyphens turned into underscores: pXlate "Door"
        /// with column "In/Out Time" gives "Door_In_Out_Time".
        /// </summary>
        protected void ShowCol(string pColName, int pPos, string pXlate, UltraGrid pGrid)
        {
            if (pGrid.DisplayLayout.Rows.Band.Columns.IndexOf(pColName) > -1)
            {
                pGrid.DisplayLayout.Rows.Band.Columns[pColName].Hidden = false;
                pGrid.DisplayLayout.Rows.Band.Columns[pColName].Header.VisiblePosition = pPos;
                pGrid.DisplayLayout.Rows.Band.Columns[pColName].Header.Caption = LanguageLoader.GetText(pXlate + "_" + pColName.Replace(' ', '_').Replace('/', '_').Replace('-', '_'));
            }
        }

        /// <summary>
        /// After the base step, focus moves to FirstControlToFocus when one is set.
        /// </summary>
        protected override void PostAddNewToView()
        {
            base.PostAddNewToView();
            if (FirstControlToFocus != null) FirstControlToFocus.Focus();
        }
        #endregion

        #region Set Count
        /// <summary>
        /// A null list leaves the count and caption unchanged. Otherwise the count is set to zero
        /// before the real number and the caption is refreshed from GetEditorCaption.
        /// </summary>
        protected void SetCount(IPagedItemResultDataSet pDataList)
        {
            if (pDataList != null)
            {
                SetCount(0);
                SetCount(pDataList.Count);
                caGrid.Text = GetEditorCaption;
            }
        }
        /// <summary>
        /// The count resets to zero even when ds holds no data; the real count and caption are set
        /// only when GotData reports data.
        /// </summary>
        protected void SetCount(DataSet ds)
        {
            SetCount(0);
            if (ds.GotData())
            {
                SetCount(ds.Tables[0].Rows.Count);
                caGrid.Text = GetEditorCaption;
            }
        }
        #endregion

        #region print grid and export grid
        /// <summary>
        /// Exports the grid as shown to the chosen .xls file; cancelling the dialog exports
        /// nothing.
        /// </summary>
        public override void DoExportGridToExcel()
        {
            base.DoExportGridToExcel();
            Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ex = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter();
            using (SaveFileDialog sd = new SaveFileDialog())
            {
                sd.Filter = "Excel 97-2003 Workbook (*.xls)|*.xls";
                if (sd.ShowDialog() == DialogResult.OK)
                {
                    ex.Export(caGrid, sd.FileName);
                }
            }
        }

        /// <summary>
        /// Handlers are attached to a new PrintDocument on each call. The preview dialog drives
        /// printing, raising BeginPrint once per run and PrintPage until HasMorePages is false.
        /// </summary>
        public override void DoPrintGrid()
        {
            base.DoPrintGrid();
            cGrig = caGrid;
            printDocument = new PrintDocument();
            printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
            printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            using (UltraPrintPreviewDialog pd = new UltraPrintPreviewDialog())
            {
                pd.Document = printDocument;
                pd.ShowDialog();
            }
        }

        /// <summary>
        /// Reloads through RefreshGrid with ReinsertObject around the currently selected id. If no
        /// rows remain afterwards, the controls are disabled and the changes are reset.
        /// </summary>
        public override void DoRefresh()
        {
            base.DoRefresh();
            cGrig = caGrid;
            if (cGrig != null)
            {
                if (!RefreshGrid(GuidPrimaryKey ? caGrid.CurrentSelectedObjectId : Guid.Empty, EditType.ReinsertObject))
                {
                    InternalDisableControls();
                    ResetChangesMade();
                }
            }
        }
        #region calculate total no. of visible columns
        /// <summary>
        /// Counts the total number of visible columns.
        /// </summary>
        public void CountTotalVisibleColumn()
        {
            /* iterates over all columns in a grid to set the count
             * of visible columns
             */
            foreach (UltraGridColumn col in cGrig.Rows.Band.Columns)
            {
                // Adds to the existing value rather than replacing it.
                if (col.Hidden == false)
                    iTotalVisibleColCount++;
            }
        }
        #endregion

        #region printDocument_BeginPrint
        /// <summary>
        /// Runs once per print or preview run and resets the print state, so a second run from the
        /// preview starts at row zero on a new first page. The total is the sum of visible column
        /// widths, used for the proportional layout in PrintPage.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;
                strFormat.Trimming = StringTrimming.Word;

                headerStrFormat = new StringFormat();
                headerStrFormat.Alignment = StringAlignment.Center;
                headerStrFormat.LineAlignment = StringAlignment.Center;
                headerStrFormat.Trimming = StringTrimming.Word;

                arrColumnLefts.Clear();
                arrColumnWidths.Clear();
                iCellHeight = 0;
                iRow = 0;
                bFirstPage = true;
                bNewPage = true;
                iTotalWidth = 0;
                PageCount = 0;

                //Calculate the totoal width of a row.
                foreach (UltraGridColumn GridCol in cGrig.Rows.Band.Columns)
                {
                    if (GridCol.Hidden == false)
                    {
                        iTotalWidth = iTotalWidth + GridCol.Width;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }  
        #endregion
        #region printDocument_PrintPage
        /// <summary>
        /// One call per page. It computes the column layout on the first page, draws titles and
        /// headers at each page start, then draws rows until one no longer fits or all rows are
        /// done, and reports through HasMorePages whether another call is needed.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                int iLeftMargin, iTopMargin;
                bool bMorePagesToPrint = false;
                int iTmpWidth = 0;
                Font grdFont = new Font("Microsoft Sans Serif", 8);

                iLeftMargin = e.MarginBounds.Left;
                iTopMargin = e.MarginBounds.Top;

                //Method call for the column headers to be printed.
                if (bFirstPage)
                {
                    // Layout pass, done once. Columns are visited in visible-position order by
                    // sweeping the column list again and again for the position being sought. A
                    // hidden column at that position moves the position on but does not reduce the
                    // count.
                    CountTotalVisibleColumn();

                    while (iTotalVisibleColCount > 0)
                    {
                        foreach (UltraGridColumn GridCol in cGrig.Rows.Band.Columns)
                        {
                            if (GridCol.Header.VisiblePosition == iVisiblePosition)
                            {
                                if (GridCol.Hidden == false)
                                {
                                    // The result is the column's share of the printable width,
                                    // floored: widths 100 and 300 (total 400) on an 800-wide
                                    // margin give 200 and 600.
                                    double iWidth = ((double)GridCol.Width / (double)iTotalWidth) * iTotalWidth;
                                    iTmpWidth = (int)(Math.Floor(iWidth * ((double)e.MarginBounds.Width / (double)iTotalWidth)));

                                    // Overwritten for each column, so the header height kept is
                                    // the last visible column's measured caption height plus 16.
                                    iHeaderHeight = (int)(e.Graphics.MeasureString(GridCol.Header.Caption, grdFont, iTmpWidth).Height) + 16;

                                    arrColumnLefts.Add(iLeftMargin);
                                    arrColumnWidths.Add(iTmpWidth);
                                    iLeftMargin += iTmpWidth;
                                    iTotalVisibleColCount--;
                                }

                                iVisiblePosition++;
                            }
                        }
                    }
                    //The iVisiblePosition showld be zero for printing the cell values    
                    iVisiblePosition = 0;
                }

                //Method call for the cell values to be printed.
                while (iRow <= (cGrig.Rows.Count - 1))
                {
                    UltraGridRow GridRow = cGrig.Rows[iRow];

                    int maxCellHeight = 0;

                    foreach (UltraGridCell GridCell in GridRow.Cells)
                    {
                        int iCount = GridCell.Value != null ? GridCell.Value.ToString().Length : 0;
                        if (iCount > maxCellHeight && (GridCell.Column.Hidden == false))
                        {
                            maxCellHeight = iCount;
                        }
                    }

                    // Row height is the grid row height plus the character count of the longest
                    // visible value plus 10: a height of 20 and a 15-character value give 45.
                    iCellHeight = GridRow.Height + maxCellHeight + 10;
                    maxCellHeight = 0;

                    int iCount2 = 0;

                    // indicates there are more rows left to print
                    if (!bNewPage && iTopMargin + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        bNewPage = true;
                        bFirstPage = false;

                        bMorePagesToPrint = true;

                        break;
                    }
                    else // continue to print, call print headers and cell values again
                    {
                        if (bNewPage)
                        {
                            // Page start: two title lines are drawn above the top margin, then the
                            // shaded header boxes at the top margin, using the layout from the
                            // first page.
                            PageCount++;

                            using (Font titleFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold))
                            using (Font boldGrdFont = new Font(grdFont, FontStyle.Bold))
                            {
                                string reportTitle = string.Format("{0}  {1} : {2}", Application.ProductName, LanguageLoader.GetText("String_Report"), ScreenName);
                                e.Graphics.DrawString(reportTitle, titleFont, Brushes.Purple, e.MarginBounds.Left, e.MarginBounds.Top - e.Graphics.MeasureString(reportTitle, boldGrdFont, e.MarginBounds.Width).Height - 40);

                                //Operator Id
                                reportTitle = string.Format("{0} : {1}       {2},{3}      {4} : {5}  ({6})", LanguageLoader.GetText("String_Date"), DateTime.Now.ToString(), ClientData.CurrentOperator.OperatorFirstName, ClientData.CurrentOperator.OperatorFirstName, LanguageLoader.GetText("NodesView_Station"), Constants.MachineName, ClientData.CurrentOperator.NetStationId);
                                e.Graphics.DrawString(reportTitle, titleFont, Brushes.Purple, e.MarginBounds.Left, e.MarginBounds.Top - e.Graphics.MeasureString(reportTitle, boldGrdFont, e.MarginBounds.Width).Height - 20);
                            }
                            iTopMargin = e.MarginBounds.Top;

                            CountTotalVisibleColumn();

                            while (iTotalVisibleColCount > 0)
                            {
                                foreach (UltraGridColumn GridCol in cGrig.Rows.Band.Columns)
                                {
                                    if (GridCol.Header.VisiblePosition == iVisiblePosition)
                                    {
                                        if (GridCol.Hidden == false)
                                        {
                                            e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle((int)arrColumnLefts[iCount2], iTopMargin, (int)arrColumnWidths[iCount2], iHeaderHeight));

                                            e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount2], iTopMargin, (int)arrColumnWidths[iCount2], iHeaderHeight));

                                            e.Graphics.DrawString(GridCol.Header.Caption, grdFont, Brushes.Black, new RectangleF((int)arrColumnLefts[iCount2], iTopMargin, (int)arrColumnWidths[iCount2], iHeaderHeight), headerStrFormat);

                                            iCount2++;
                                            iTotalVisibleColCount--;
                                        }

                                        iVisiblePosition++;
                                    }
                                }
                            }
                            bNewPage = false;
                            iTopMargin += iHeaderHeight;
                            iVisiblePosition = 0;
                        }

                        // Cells are drawn in the same visible-position order as the layout, so
                        // iCount2 selects the matching left and width entry. A null value still
                        // gets its border.
                        iCount2 = 0;

                        CountTotalVisibleColumn();

                        while (iTotalVisibleColCount > 0)
                        {
                            foreach (UltraGridCell GridCell in GridRow.Cells)
                            {
                                if (GridCell.Column.Header.VisiblePosition == iVisiblePosition)
                                {
                                    if (GridCell.Column.Hidden == false)
                                    {
                                        if (GridCell.Value != null)
                                        {
                                            e.Graphics.DrawString(GridCell.Value.ToString(), grdFont, Brushes.Black, new RectangleF((int)arrColumnLefts[iCount2], iTopMargin, (int)arrColumnWidths[iCount2], iCellHeight), strFormat);
                                        }
                                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount2], iTopMargin, (int)arrColumnWidths[iCount2], iCellHeight));

                                        iCount2++;
                                        iTotalVisibleColCount--;
                                    }

                                    iVisiblePosition++;
                                }
                            }
                        }

                        iVisiblePosition = 0;

                        iRow++;
                        iTopMargin += iCellHeight;
                    }
                }

                //Page Count
                e.Graphics.DrawString(LanguageLoader.GetText("String_Page_number", true) + " " + PageCount, cGrig.Font, Brushes.Purple, new RectangleF(e.MarginBounds.Left, e.MarginBounds.Bottom, e.MarginBounds.Width, e.MarginBounds.Height));

                //If more lines exist, print another page.
                if (bMorePagesToPrint)
                {
                    // Setting HasMorePages to true makes PrintDocument call this handler again for
                    // the next page, which continues from iRow.
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                }
                grdFont.Dispose();
            }
            catch (Exception ex)
            {
                // Any error while drawing a page is shown in a message box.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion
    }
}
