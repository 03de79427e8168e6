/*
 * Extends an Infragistics combo editor so that a lookup list either loads straight into the
 * control or, when the query's server-side row count exceeds PageSize, is replaced by a
 * PagingSearchForm opened at the control's position. Both the drop-down event and the Down arrow
 * key make this choice by reading NeedsPaging, which recounts through ClientData on every read.
 * LookUpQuery, ParamWhereString and ParamList feed both the count and the data fetch, and a
 * non-empty ParamWhereString switches the fetch to a filtered query. When a choice is confirmed in
 * the search form, the control is rebound to a one-row table whose value type follows the type of
 * the first data-bound column. If DtLookup is set, that choice is then merged into DtLookup and
 * DtLookup is rebound.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Plugin.ControlLibrary
{
    public class PagingComboEditor : UltraComboEditor
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Name of the lookup query; it is passed to the count, to the cached or uncached fetch and
        /// to the search form, and it is compared case-insensitively against "customfields" when
        /// columns are chosen.
        /// </summary>
        private string lookUpQuery;
        /// <summary>
        /// Threshold for NeedsPaging; with the default of 20, a count of 21 or more opens the
        /// search form.
        /// </summary>
        private Int32 pageSize = 20;
        /// <summary>
        /// Holds only the most recent count, because the RowCount getter overwrites it on every
        /// read.
        /// </summary>
        private int rowCount;
        private bool noCaching;
        /// <summary>
        /// Only handed on to the PagingSearchForm constructor.
        /// </summary>
        private bool incCount;
        private bool customPartitioning;

        //for efficiency paging combo may be populated from a combo event
        private DataTable dtLookup;
        /// <summary>
        /// Used by DelayedLoadLookup only while ParamWhereString is null or empty.
        /// </summary>
        private QueryParamList paramList;      
        /// <summary>
        /// When this is non-empty, DelayedLoadLookup uses the filtered where-query, and the same
        /// string filters the row count and the search form.
        /// </summary>
        private string paramWhereString;

        public PagingComboEditor()
        {
            InitializeComponent();
            this.BeforeDropDown += new System.ComponentModel.CancelEventHandler(PagedComboEditor_BeforeDropDown);
            this.KeyDown += new KeyEventHandler(PagedComboEditor_KeyDown);
            // After the list opens, it is widened to fit the longest item text.
            AfterDropDown+=new EventHandler(PagingComboEditor_AfterDropDown);
        }

        void PagingComboEditor_AfterDropDown(object sender, EventArgs e)
        {
            this.SetDropDownListWidth();
        }

        /// <summary>
        /// KeyCode Down and KeyValue 40 are the same key, so either test is enough to route the
        /// Down arrow through the same paging-or-inline choice as the drop-down button.
        /// </summary>
        void PagedComboEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Down) || e.KeyValue.Equals(40))
            {
                if (this.NeedsPaging)
                {                    
                    // The control's Location is in its parent's coordinates, so it is converted
                    // through the parent to get the control's top-left corner on screen.
                    this.DoDropDown(this.Parent.PointToScreen(this.Location));                    
                }
                else
                {
                    DelayedLoadLookup();
                    SetDropDownListWidth();
                }
            }
        }

        /// <summary>
        /// Cancelling is required on the paging path; without it the editor's own list would open
        /// as well as the search form.
        /// </summary>
        void PagedComboEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.NeedsPaging)
            {
                //do the paging drop down, not the editors	
                e.Cancel = true;
                this.DoDropDown(this.Parent.PointToScreen(this.Location));
            }
            else
            {
                this.DelayedLoadLookup();
                SetDropDownListWidth();
            }
        }

        public bool NoCaching
        {
            get { return noCaching; }
            set { noCaching = value; }
        }

        /// <summary>
        /// Loads the full lookup into the control. Nothing happens when LookUpQuery is null, or
        /// when a DataSource is already bound but CommonUtils reports zero rows for it. Otherwise
        /// the data comes from one of three sources: an uncached query, the cached result set, or a
        /// where-filtered query.
        /// </summary>
        protected void DelayedLoadLookup()
        {
            //If we are populating any subsequent column combo
            //eg: The employeelookup, do not queryData base if there are no centers
            if (this.LookUpQuery != null)
                   if (this.DataSource == null || CommonUtils.GetRowCount(this) > 0)
                    {
                        //current value
                        DataTable dtResults = null;
                        string msg = null;

                        if (string.IsNullOrEmpty(paramWhereString))
                        {
                            if (NoCaching)
                            {                                
                                // The uncached path uses the table only when MiscUtils.GotData
                                // accepts the DataSet; otherwise dtResults stays null and the
                                // control keeps its current binding.
                                DataSet ds = ClientData.GetResultSet(this.LookUpQuery, this.ParamList);
                                if (Telratix.Common.MiscUtils.GotData(ds))
                                {                                    
                                    dtResults = ds.Tables[0];
                                }
                            }
                            else
                            {
                                // The cached result is keyed by the query name together with
                                // CustomPartitioning and ParamList.
                                dtResults = CommonUtils.GetCachedResultSet(this.LookUpQuery.ToString(), this.CustomPartitioning, this.ParamList);                            
                            }
                        }
                        else //Param where string exists, so we will return the lookup by applying the where.
                        {                            
                            // Any error text comes back through msg; a DataSet with no tables
                            // leaves dtResults null.
                            DataSet ds = ClientData.GetWhereResultSet(this.LookUpQuery.ToString(), this.paramWhereString, ref msg, false);
                            if (ds != null && ds.Tables.Count > 0)
                                dtResults = ds.Tables[0];
                        }
                        
                        // A message stops the reload before binding, so the existing list stays
                        // even if a table was also returned.
                        if (!String.IsNullOrEmpty(msg))
                        {
                            MessageBox.Show(msg);
                            return;
                        }
                        if(dtResults != null)
                        {

                            // the first time populate the lookups with the known lookup value 
                            LanguageHelper.SetLookupDisplayMember(ref dtResults, "ValueMember","DisplayMember","0");
                            // The same helper is applied once for each of the three codes. The
                            // table is passed by ref, so the helper may replace dtResults.
                            LanguageHelper.SetLookupDisplayMember(ref dtResults, "ValueMember", "DisplayMember", "1");
                            LanguageHelper.SetLookupDisplayMember(ref dtResults, "ValueMember", "DisplayMember", "255");
                            
                            //Clear the bound DataSource not the combo's value
                            //since we are using lookups as the populated field
                            object savedVal = null;
                            // Rebinding the DataSource resets the selection, so the current Value
                            // is captured here and reassigned after the new columns are set.
                            savedVal = this.Value;

                            // Both DataSource and DataMember are cleared so the new table is bound
                            // from a clean state and no previous DataMember is applied to it.
                            this.DataSource = null;
                            this.DataMember = null;

                            this.DataSource = dtResults;
                            // The third argument of string.Compare makes the comparison ignore
                            // case, so "CustomFields" also takes the UserFieldName/UserFieldID
                            // columns.
                            if (string.Compare(LookUpQuery.ToString(), "customfields", true).Equals(0))
                            {
                                //for some reason the ultracombo can't be bound to display userfieldname as the display member
                                //in customfieldgrid display of value, so provision via UI
                                this.DisplayMember = "UserFieldName";
                                this.ValueMember = "UserFieldID";                        
                            }
                            else
                            {
                                this.DisplayMember = "DisplayMember";
                                this.ValueMember = "ValueMember";
                            }
                            // The SetInLoading callback gets true before and false after the saved
                            // value is restored, so any handler can tell this value change comes
                            // from the reload.
                            this.SetInLoadingData(true);
                            this.Value = savedVal;
                            this.SetInLoadingData(false);
                        }
                    }
        }

        /// <summary>
        /// Does nothing when no callback has been assigned.
        /// </summary>
        private void SetInLoadingData(Boolean pInLoading)
        {
            if (this.setInLoading != null)
                setInLoading(pInLoading);
        }
        /// <summary>
        /// Measures each item's ToString text in the control's Font and keeps the widest. If that
        /// width exceeds the control, the list is set to it plus 20 pixels; otherwise the list
        /// matches the control. For example, with a 120-pixel control and a widest item of 150.4
        /// pixels, the list becomes 170 pixels; with an empty list, it stays 120.
        /// </summary>
        private void SetDropDownListWidth()
        {
            Graphics g = this.CreateGraphics();
            float w = 0.0F;            
            for (int i = 0; i < this.Items.Count; i++)
            {
                System.Drawing.SizeF sz = g.MeasureString(this.Items[i].ToString(), Font);
                if(sz.Width > w)
                    w = sz.Width ;
            }
            g.Dispose();
            if (w > 0 && (w) > this.Width)
                this.DropDownListWidth = (int)(w) + 20;
            else
                this.DropDownListWidth = this.Width;
        }

        /// <summary>
        /// Signature of the callback raised around the value restore in DelayedLoadLookup.
        /// </summary>
        public delegate void SetInLoadingType(Boolean pInLoading);
        private SetInLoadingType setInLoading;

        public SetInLoadingType SetInLoading
        {
            get { return setInLoading; }
            set { setInLoading = value; }
        }
		
        /* 
		  Items per lookup page */
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Browsable(true)]
        public Int32 PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }		

        /*if this property is true the complete row set will 
		 * be used to render the expanded list, not just the paged rows
		 * to apply good judgement about using this property
		 */
        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Browsable(true)]
        public Boolean CustomPartitioning
        {
            get { return customPartitioning; }
            set { customPartitioning = value; }
        }		
		
        /// <summary>
        /// Each read triggers a server count through RowCount. When LookUpQuery is empty the count
        /// is -1, so paging is never chosen.
        /// </summary>
        public bool NeedsPaging
        {			
            get { return (RowCount > PageSize); }
        }
		
        /// <summary>
        /// Assigning a table binds it at once through RefreshLookup(), which tries to keep the
        /// current integer selection; no extra row is added, because the description passed is
        /// null.
        /// </summary>
        public DataTable DtLookup
        {
            get { return dtLookup; }
            set
            {
                dtLookup = value;
                // most times a paging combo requires combo slave-master functionality based on the value set
                //eg: media for the clicked event
				RefreshLookup();
            }
        }

        /// <summary>
        /// The value is fetched again on every read, so repeated reads within one key press cost
        /// one query each.
        /// </summary>
        public Int32 RowCount   
        {
            get { 
                //can't cache here such that the DataSource returns all records
                rowCount = GetSPDataCount();
                return rowCount; 
            }
        }
		
        /// <summary>
        /// Returns -1 when LookUpQuery is null or empty. Any message from the count call is
        /// discarded.
        /// </summary>
        private Int32 GetSPDataCount()
        {
            Int32 id = -1;
            string msg = null;

            if ((!string.IsNullOrEmpty(this.LookUpQuery)))
                 id = (ClientData.GetPagedQueryResultRowCount(ref msg, this.LookUpQuery.ToString(), this.paramWhereString));
            return id;
        }	

        public string LookUpQuery
        {
            get { return lookUpQuery; }
            set{lookUpQuery = value;}
        }

        public Boolean IncCount
        {
            get { return incCount; }
            set { incCount = value; }
        }

        /// <summary>
        /// Passed to the uncached and cached fetches in DelayedLoadLookup but not to the row count.
        /// </summary>
        public QueryParamList ParamList
        {
            get { return paramList; }
            set { paramList = value; }
        }

        /// <summary>
        /// Replaces the list with a single row holding both integer keys, and the description
        /// passed through LanguageLoader.PrefixOrString with "List". Value is set to pValue, so the
        /// chosen item shows without loading the whole lookup.
        /// </summary>
        public void SetupShortLookup(Int32 pValue, Int64 pValue2, string pDescription)
        {
            
            DataTable dt = null;
            dt = new DataTable("Short");

            DataColumn dc  = new DataColumn();            
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.Int64");
            dc.ColumnName = "ValueMember2";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            dc  = new DataColumn();            
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            // The key is the integer ValueMember; with one row there is no duplicate to reject.
            dt.PrimaryKey = new DataColumn[] {dt.Columns["ValueMember"]};

            DataRow dr = dt.NewRow();
            dr["ValueMember"] = pValue;
            dr["ValueMember2"] = pValue2;
            dr["DisplayMember"] = LanguageLoader.PrefixOrString("List",pDescription);
            dt.Rows.Add(dr);

            this.DataSource = null;
            this.DataMember = null;

            // The table is bound before Value is set so that pValue can be matched against the new
            // row.
            this.DataSource = dt;
            this.DisplayMember = "DisplayMember";
            this.ValueMember = "ValueMember";
            this.Value = pValue;

        }
        /// <summary>
        /// Single-row list in which the raw description is the value and its localized form is the
        /// text, for controls bound to a string column.
        /// </summary>
        private void SetupShortLookup(string pDescription)
        {
           

            DataTable dt = null;
            dt = new DataTable("Short");

            DataColumn dc  = new DataColumn();            
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            dc  = new DataColumn();            
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            dt.PrimaryKey = new DataColumn[] {dt.Columns["ValueMember"]};

            DataRow dr = dt.NewRow();
            dr["ValueMember"] = pDescription;
            dr["DisplayMember"] = LanguageLoader.PrefixOrString("List",pDescription);
            dt.Rows.Add(dr);

            this.DataSource = null;
            this.DataMember = null;

            this.DataSource = dt;
            this.DisplayMember = "DisplayMember";
            this.ValueMember = "ValueMember";
            this.Value = pDescription;			
        }

        /// <summary>
        /// Single-row list keyed by the person identifier string; unlike the other overloads, the
        /// description is shown as given, without localization.
        /// </summary>
        private void SetupShortLookup(string pPersonID, string pDescription)
        {
            DataTable dt = null;
            dt = new DataTable("Short");

            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "ValueMember";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dc.ReadOnly = false;
            dt.Columns.Add(dc);

            dt.PrimaryKey = new DataColumn[] { dt.Columns["ValueMember"] };

            DataRow dr = dt.NewRow();
            dr["ValueMember"] = pPersonID;
            dr["DisplayMember"] = pDescription;
            dt.Rows.Add(dr);

            this.DataSource = null;
            this.DataMember = null;

            this.DataSource = dt;
            this.DisplayMember = "DisplayMember";
            this.ValueMember = "ValueMember";
            this.Value = pPersonID;
        }


        /// <summary>
        /// Converts the grid's active cell into a screen point for the search form. The grid must
        /// have both an ActiveCell and an ActiveRow. Example: RowSelectorWidth 0 counts as 20, so
        /// column index 3 with width 100 gives X += 20 + 2×100 = 220. A row height of 20 gives an
        /// adjustment of 16 (32 when the grid has Text), so active row index 5 gives Y += 100 + 16
        /// = 116.
        /// </summary>
        public void DoDropDown(UltraGrid pGrd)
        {
            //always position the dropdown just below the active cell
            System.Drawing.Point pLoc = pGrd.Location;
            // A selector width of 0 is treated as 20 pixels.
            int rowSelectorWidth = pGrd.DisplayLayout.Override.RowSelectorWidth.Equals(0) ? 20 : pGrd.DisplayLayout.Override.RowSelectorWidth;

            /* Add in the x and y widths */
            pLoc.X += rowSelectorWidth + ((pGrd.ActiveCell.Column.Index - 1) * pGrd.ActiveCell.Column.Width);

            /* Correct the vertical location
             Get the active row, subtract one for every row above the active row */            

            int rowHeaderHeight = pGrd.ActiveRow.Height - 4;
            // When the grid's Text is non-empty, the vertical adjustment is doubled.
            int yadjust = string.IsNullOrEmpty(pGrd.Text) ? rowHeaderHeight : rowHeaderHeight * 2;

            pLoc.Y += (pGrd.ActiveRow.Index * pGrd.ActiveRow.Height) +  yadjust ;            

            // The offset starts from the grid's Location but is converted through this control's
            // Parent.
            DoDropDown(this.Parent.PointToScreen(pLoc));
        }

        /// <summary>
        /// The setter treats a change only as follows: null replacing a non-empty string, any
        /// non-null value replacing null or empty (including ""), or a non-null value that differs
        /// under culture-sensitive, case-sensitive string.Compare. Assigning an equal string does
        /// nothing.
        /// </summary>
        public string ParamWhereString
        {
            get { return paramWhereString; }
            set 
            {                
                bool bLookupFilterChange = true;
                
                if (value == null)
                    bLookupFilterChange = !string.IsNullOrEmpty(paramWhereString);
                else
                {
                    bLookupFilterChange = string.IsNullOrEmpty(paramWhereString);
                    if (!bLookupFilterChange)
                        bLookupFilterChange = (!string.Compare(paramWhereString, value.ToString()).Equals(0));

                }						
                if (bLookupFilterChange)
                {
                    // On a change, the list is reset to a single "None" row with value 0, which
                    // drops the current choice until the user picks again.
                    paramWhereString = value; //because the cell edit_key base update only on leave 
                    
                    //need to check the current cell, and reset it fields
                    SetupShortLookup(0,0, "None");
                }
            }
        }       

        /// <summary>
        /// Opens the search form as a modeless 300×300 window. It keeps the form on the primary
        /// screen vertically and horizontally by shifting it back when it would overflow. Example:
        /// with a 1080-pixel screen, Y 900 and control height 22, 900 + 300 ≥ 1080, so the top
        /// becomes 900 − 300 + 22 + 5 = 627. A negative top is raised to 0.
        /// </summary>
        public void DoDropDown(System.Drawing.Point pLoc)
        {

            // The form receives the count fetched here, which is another server call.
            int selRowCount = RowCount;
            // For these two exact query names, the count handed to the form is one higher than the
            // server count.
            if (String.Compare(lookUpQuery.ToString(), "inputlookup").Equals(0) || String.Compare(lookUpQuery.ToString(), "relaylookup").Equals(0))
                selRowCount++;//blank useless value

            //show the search form with the current valuemember and the displaymember
            PagingSearchForm sf = new PagingSearchForm(LookUpQuery.ToString(), selRowCount, paramWhereString, incCount);            
            // The selection is applied in sf_OKButtonPress, because Show below returns without
            // waiting for the user.
            sf.OKButtonPress += new OKButtonPressEventHandler(sf_OKButtonPress);
            sf.ShowInTaskbar = false;
			//always position the dropdown just below the active cell
            sf.StartPosition = FormStartPosition.Manual;
            int moveAmountY = 0;
            int moveAmountX = 0;

            //Ensure we are not getting off the far bottom
            if (Screen.PrimaryScreen.Bounds.Height > pLoc.Y + 300)
                moveAmountY = pLoc.Y;
            else
                moveAmountY = pLoc.Y - 300 + this.Size.Height+5;
 
            //Ensure we are not getting off the far rignt
            if (Screen.PrimaryScreen.Bounds.Width > pLoc.X + 300)
                moveAmountX = pLoc.X;
            else
                moveAmountX = pLoc.X - 300 + this.Size.Width + 5;   


            sf.SetBounds(moveAmountX, moveAmountY < 0 ? 0 : moveAmountY, 300, 300);
            sf.BackColor = System.Drawing.SystemColors.Window;
            sf.Show();
        }

        /// <summary>
        /// Closes the sending form whenever it is a PagingSearchForm. The choice is applied only on
        /// OK with a non-empty description. The first data binding must have a DataSet source; its
        /// BindingPath names the table and its BindingField names the column whose type picks the
        /// lookup shape.
        /// </summary>
        private void sf_OKButtonPress(object sender, EventArgs e)
        {
            PagingSearchForm sf = sender as PagingSearchForm;
            if (sf != null)
            {
                if (sf.DialogResult.Equals(DialogResult.OK))
                {                    
                    Int32 newValue = sf.SelectedValue;
                    Int64 newValue2 = sf.SelectedValue2;
                    string newDisplay = sf.SelectedDescription;
                    string PID = sf.SelectedPersonID;
                    if (!string.IsNullOrEmpty(newDisplay))
                    {
                        //the selected value cannot be changed by the control ever, so manually set
                        //it by reconstructing the lookup with the new choice and
                        //set this to the value_member
                        Type type = null;
                        if (this.DataBindings.Count > 0)
                            type = (this.DataBindings[0].DataSource as DataSet)
                                .Tables[this.DataBindings[0].BindingMemberInfo.BindingPath].Columns[this.DataBindings[0].BindingMemberInfo.BindingField].DataType;
                        
                        // An unbound control or an Int32 or decimal column gets the integer
                        // lookup. Otherwise a string column uses the description and a Guid column
                        // uses the person identifier. For any other type, the value is left
                        // unchanged.
                        if (this.DataBindings.Count.Equals(0) || type == typeof(Int32) || type == typeof(decimal))
                        {
                            SetupShortLookup(newValue, newValue2, newDisplay);

                            //repopulate dropdown list                        
                            RefreshLookup(newValue, newDisplay);
                        }
                        else
                        {
                            // The binding's column type is looked up again here rather than
                            // reusing type; the result is the same.
                            if ((this.DataBindings[0].DataSource as DataSet).Tables[this.DataBindings[0].BindingMemberInfo.BindingPath].Columns[this.DataBindings[0].BindingMemberInfo.BindingField].DataType == typeof(string))
                            {
                                SetupShortLookup(newDisplay);
                                //repopulate dropdown list   
                                RefreshLookup(newDisplay);
                            }
                            if ((this.DataBindings[0].DataSource as DataSet).Tables[this.DataBindings[0].BindingMemberInfo.BindingPath].Columns[this.DataBindings[0].BindingMemberInfo.BindingField].DataType == typeof(System.Guid))
                            {
                                SetupShortLookup(PID, newDisplay);
                                //repopulate dropdown list  
                                RefreshLookup(PID, newDisplay);
                            }
                        }

                        
                    }
                }
                // The form is closed here even when its result was not OK or nothing was chosen.
                sf.Close();
            }
        }

        /// <summary>
        /// Passing 0 with a null description means no row is ever added to DtLookup.
        /// </summary>
        private void RefreshLookup()
        {
            RefreshLookup(0, null);
        }

        /*used by paging combos to refresh certain lookups based on the user selection
         eg:cboAuxOut should be repopulated based on cboCenters selection*/
        private void RefreshLookup(Int32 pVal, string pDesc)
        {            
            if (dtLookup != null)
            {
                Int32 tmpVal = -1;
                if (this.SelectedIndex > -1 && this.Value != null)
                    tmpVal = Convert.ToInt32(this.Value);

                this.DataSource = dtLookup;
                this.DisplayMember = "DisplayMember";
                this.ValueMember = "ValueMember";
                //if there was a record selected the preserve it
                if (!string.IsNullOrEmpty(pDesc) && dtLookup.Select("ValueMember = " + pVal.ToString()).Length == 0)
                {
                    DataRow dr = dtLookup.NewRow();
                    dr["ValueMember"] = pVal;
                    dr["DisplayMember"] = pDesc;
                    dtLookup.Rows.Add(dr);
                }
                this.Value = tmpVal;
            }
        }

        /// <summary>
        /// Single quotes are doubled for the filter expression, so O'Neil is searched as 'O''Neil'.
        /// The description becomes both value and text of any added row.
        /// </summary>
        private void RefreshLookup(string pDesc)
        {
            if (dtLookup != null)
            {
                this.DataSource = dtLookup;
                this.DisplayMember = "DisplayMember";
                this.ValueMember = "ValueMember";
                //if there was a record selected the preserve it                
                if (!string.IsNullOrEmpty(pDesc) && dtLookup.Select("ValueMember = '" + pDesc.Replace("'", "''") + "'").Length == 0)
                {
                    DataRow dr = dtLookup.NewRow();
                    dr["ValueMember"] = pDesc;
                    dr["DisplayMember"] = pDesc;
                    dtLookup.Rows.Add(dr);
                }
                this.Value = pDesc;
            }
        }

        /// <summary>
        /// Searches and adds by the person identifier but shows pDesc; a row is added only when
        /// pDesc is non-empty.
        /// </summary>
        private void RefreshLookup(string pPID, string pDesc)
        {
            if (dtLookup != null)
            {
                this.DataSource = dtLookup;
                this.DisplayMember = "DisplayMember";
                this.ValueMember = "ValueMember";
                //if there was a record selected the preserve it                
                if (!string.IsNullOrEmpty(pDesc) && dtLookup.Select("ValueMember = '" + pPID.Replace("'", "''") + "'").Length == 0)
                {
                    DataRow dr = dtLookup.NewRow();
                    dr["ValueMember"] = pPID;
                    dr["DisplayMember"] = pDesc;
                    dtLookup.Rows.Add(dr);
                }
                this.Value = pPID;
            }
        }

        /// <summary>
        /// Only the DataSource is cleared; DataMember, DisplayMember and ValueMember keep their
        /// settings.
        /// </summary>
        public void ResetLookupValues()
        {
            this.DataSource = null;
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
