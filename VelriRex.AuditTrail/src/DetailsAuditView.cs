/*
 * Shows a set of audit detail rows in a grid dialog. On load it rewrites each row's revision stamp
 * as display text shifted for the chosen time format, binds the data set and shows only a fixed
 * list of columns with localized captions. Double-clicking a selected row sends that row's old
 * data, new data, changed columns and table name to the owning editor's comparison, when that
 * editor is an AuditTrailView. Load uses the data set, editor and time format passed to the
 * three-argument constructor.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using VelriRex.KnownObjects;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using VelriRex.Languages;

namespace VelriRex.AuditTrail
{
    public partial class DetailsAuditView : Form
    {
        /// <summary>
        /// FormatDateTime changes the first table of this data set in place before the grid is
        /// bound to it.
        /// </summary>
        private DataSet _auditTrailDetailsData;
        private DorteLorPluginEditor _pluginEditor;
        /// <summary>
        /// Matched against the KnownConstants time zone values. It picks the minute offset in
        /// SetTimeFormat and decides whether the UTCOffset column is shown.
        /// </summary>
        private int _timeFormat;

        public DetailsAuditView()
        {
            InitializeComponent();
            GridFormatter.ApplyVisualStyleToGrid(ref grdDetailsAuditData);
        }
        /// <summary>
        /// Calls the parameterless constructor first, so the grid is built and styled before the
        /// fields are stored.
        /// </summary>
        public DetailsAuditView(DataSet ds, DorteLorPluginEditor pluginEditor, int timeFormat)
            : this()
        {
            _auditTrailDetailsData = ds;
            _pluginEditor = pluginEditor as DorteLorPluginEditor;
            _timeFormat = timeFormat;
        }

        private void grdDetailsAuditData_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A selected row is needed because GetColumnValue reads Selected.Rows[0]. Row
            // selection is set to Single in the designer, so at most one row is selected.
            if (grdDetailsAuditData.Selected.Rows.Count > 0)
            {
                AuditTrailView c = _pluginEditor as AuditTrailView;
                if (c != null)
                {
                    object vOld = this.GetColumnValue("OldData");
                    object vNew = this.GetColumnValue("NewData");
                    object vChanged = this.GetColumnValue("ChangedColumns");
                    object vTableName = this.GetColumnValue("Tablename");
                    // Calls the comparison only when the old or the new text is non-empty. A row
                    // with neither is ignored.
                    if ((vOld.ToString().Length > 0) || (vNew.ToString().Length > 0))  
                    {
                        c.CompareAudit(vOld.ToString(), vNew.ToString(), vChanged.ToString(), vTableName.ToString());
                    }                   
                }
            }
        }

        private void DetailsAuditView_Load(object sender, EventArgs e)
        {
            // Runs before binding so that the grid shows the converted stamp text and not the raw
            // value.
            FormatDateTime(_auditTrailDetailsData);
            grdDetailsAuditData.DataSource = _auditTrailDetailsData;
            ShowColumns();

            // The UTCOffset column is shown only in the as-reported mode, because only that mode
            // applies each row's own offset.
            grdDetailsAuditData.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = _timeFormat != KnownConstants.TimeZoneAsReported;
        }

        /// <summary>
        /// Reads the named column of band 0 from the first selected row.
        /// </summary>
        private object GetColumnValue(string pColName)
        {
            return this.grdDetailsAuditData.Selected.Rows[0].GetCellValue(this.grdDetailsAuditData.DisplayLayout.Bands[0].Columns[pColName]);
        }

        private void HideAllColumns()
        {
            foreach (UltraGridColumn _Col in this.grdDetailsAuditData.DisplayLayout.Bands[0].Columns)
            {
                _Col.Hidden = true;
            }
        }

        /// <summary>
        /// Hides every column first, so only the columns listed in PagedColumnsArray stay visible.
        /// Width is applied only when it is positive and the format only when it is non-empty,
        /// which here affects RevisionStamp alone.
        /// </summary>
        private void ShowColumns()
        {
            HideAllColumns();
            foreach (ColumnObj _Col in PagedColumnsArray())
            {
                grdDetailsAuditData.DisplayLayout.Bands[0].Columns[_Col.ColumnName].Hidden = false;
                grdDetailsAuditData.DisplayLayout.Bands[0].Columns[_Col.ColumnName].Header.Caption = _Col.DisplayText;
                grdDetailsAuditData.DisplayLayout.Bands[0].Columns[_Col.ColumnName].Header.VisiblePosition = _Col.Position;

                if (_Col.Width > 0)
                {
                    grdDetailsAuditData.DisplayLayout.Bands[0].Columns[_Col.ColumnName].Width = _Col.Width;
                }

                if (!string.IsNullOrEmpty(_Col.Format))
                {
                    grdDetailsAuditData.DisplayLayout.Bands[0].Columns[_Col.ColumnName].Format = _Col.Format;
                }
            }

        }
        /// <summary>
        /// The second argument of each entry is its visible position, which orders the columns 0 to
        /// 6 from left to right.
        /// </summary>
        private ColumnCollection PagedColumnsArray()
        {
            ColumnCollection retVal = new ColumnCollection();
           
            retVal.AddColumn("RevisionStamp", 0, LanguageLoader.GetText("AuditView_OccurredOn"), 135, LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
            retVal.AddColumn("Description", 1, LanguageLoader.GetText("String_Description_Text"));
            retVal.AddColumn("Action", 2, LanguageLoader.GetText("AuditView_Action"));
            retVal.AddColumn("TableName", 3, LanguageLoader.GetText("AuditView_TableName"));
            retVal.AddColumn("OperatorName", 4, LanguageLoader.GetText("String_OperatorName"));
            retVal.AddColumn("StationName", 5, LanguageLoader.GetText("String_Workstation"));
            retVal.AddColumn("UTCOffset", 6, LanguageLoader.GetText("EventsGrid_UTCOffset"));

            return retVal;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape pressed with any modifier key goes on to the base handling.
            if(Control.ModifierKeys==Keys.None && keyData==Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// For example, a stamp of 10:00 with a UTCOffset of 120 becomes "12:00"-style text in the
        /// as-reported mode. Only the first table is processed.
        /// </summary>
        private void FormatDateTime(DataSet pData)
        {
            DateTime dt;
            int iUTCOffset;
            foreach (DataRow dr in pData.Tables[0].Rows)
            {
                if (dr.Table.Columns.Contains("revisionstamp"))
                {
                    dt = System.Convert.ToDateTime(dr["revisionstamp"]);
                    iUTCOffset = Telratix.Common.MiscUtils.CheckIntNull("UTCOffset", dr);
                    dr["revisionstamp"] = SetTimeFormat(dt, iUTCOffset).ToString(LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND);
                }
            }
        }
        /// <summary>
        /// Offsets are in minutes and are added to dt. Local mode adds the workstation offset and
        /// UTC mode returns dt unchanged. Any other _timeFormat value returns the default DateTime.
        /// </summary>
        private DateTime SetTimeFormat(DateTime dt, int pUTCOffset)
        {
            DateTime ret = new DateTime();
            int _locationOffset = Telratix.Common.MiscUtils.GetUTCOffset;

            switch (_timeFormat)
            {
                case KnownConstants.TimeZoneAsLocalTime:
                    ret = dt.AddMinutes(_locationOffset);
                    break;
                case KnownConstants.TimeZoneAsReported:
                    ret = dt.AddMinutes(pUTCOffset);
                    break;
                case KnownConstants.TimeZoneAsUTC:
                    ret = dt;
                    break;
            }
            return ret;
        }

        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("String_AuditTrailDetails");
        }

    }
}
