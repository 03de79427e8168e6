/*
 * Extends an Infragistics UltraCombo so that it holds only the record picked from a paged search,
 * not a full list. When the row count from a personnel search or from a paged lookup query exceeds
 * PageSize, the drop-down or the Down arrow opens a modal ResultComboSearchForm instead. On OK,
 * the form's two keys, eight item fields and object id are copied into properties. The control is
 * then bound to a one-row table showing the description, and AfterCloseUp is raised. The count is
 * cached in rowCount and cleared when PersonnelSearchType is set or ParamWhereString changes.
 * Typing is blocked: any key other than Delete, Down or Tab is suppressed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Plugin.ControlLibrary
{
    public class PagingResultCombo : Infragistics.Win.UltraWinGrid.UltraCombo
    {        
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Used for the non-personnel count and passed to the search form.
        /// </summary>
        private string lookUpQuery;
        private Int32 pageSize = 20;
        private int rowCount;
        /// <summary>
        /// Chooses which count call GetSPDataCount makes.
        /// </summary>
        private bool personnelSearch;
        
        //used to persist key value field returned from selecting a row in the combo
        int selectedKeyValue1;
        Int64 selectedKeyValue2;
        
        /// <summary>
        /// Passed to the personnel count and to the search form; setting it clears the cached
        /// count.
        /// </summary>
        private PersonnelSearchType personnelSearchType = PersonnelSearchType.ByLocalizedDescription;
        private Object searchValue = null;
        
        /// <summary>
        /// Exposed as SearchUserFieldId and passed to the personnel count and the search form.
        /// </summary>
        private Int32 searchFieldId ;
        
        /// <summary>
        /// These string fields are set only from the search form on OK; the Delete key clears Value
        /// but leaves them as they were.
        /// </summary>
        string selectedItemField1;
        string selectedItemField2;
        string selectedItemField3;
        string selectedItemField4;
        string selectedItemField5;
        string selectedItemField6;
        string selectedItemField7;
        string selectedItemField8;
        string selectedCAObjectId;

        /// <summary>
        /// Passed as is to the search form; the setter replaces the whole dictionary.
        /// </summary>
        Dictionary<string, PagedItemResultField> fieldMappings = new Dictionary<string, PagedItemResultField>();

        private ColumnCollection pagedColumnCollection;

        public PagingResultCombo()
        {
            InitializeComponent();
            this.BeforeDropDown += new System.ComponentModel.CancelEventHandler(PagedComboEditor_BeforeDropDown);
            this.KeyDown += new KeyEventHandler(PagedComboEditor_KeyDown);
        }

        /// <summary>
        /// Delete clears the choice; Down opens the search form only when paging is needed; Tab
        /// passes through; every other key is suppressed so no text can be typed into the combo.
        /// </summary>
        void PagedComboEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Delete))
            {
                this.SelectedRow = null;
                this.Value = null;
            }
            else
                if (e.KeyCode.Equals(Keys.Down) || e.KeyValue.Equals(40))
                {
                    if (this.NeedsPaging)
                    {
                        // Uses the control's top-left corner on screen as the form's position.
                        this.DoDropDown(this.Parent.PointToScreen(this.Location));
                    }					
                }
                else if(!e.KeyCode.Equals(Keys.Tab))
                {
                    e.SuppressKeyPress = true;
                }
        }

        /// <summary>
        /// When paging is not needed, the built-in list opens with whatever is currently bound,
        /// often the one-row table from the last choice.
        /// </summary>
        void PagedComboEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.NeedsPaging)
            {
                //do the paging drop down, not the editors	
                e.Cancel = true;
                this.DoDropDown(this.Parent.PointToScreen(this.Location));
            }	
        }

        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.Browsable(true)]
        public Int32 PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }		

        public bool NeedsPaging
        {			
            // A count of 0 is fetched again on each read, as is any count after a reset.
            get { return (RowCount > PageSize); }
        }
		
        public Int32 RowCount   
        {
            get { 
                // Zero means "not counted yet". A lookup that really has no rows is therefore
                // recounted on every read. A non-zero count is kept until PersonnelSearchType is
                // set or ParamWhereString changes.
                if (rowCount.Equals(0))
                    rowCount = GetSPDataCount();
                return rowCount; 
            }
        }

        public bool PersonnelSearch
        {
            get { return personnelSearch; }
            set { personnelSearch = value; }
        }    

        public PersonnelSearchType PersonnelSearchType
        {
            get { return personnelSearchType;}
            set 
            { 
                rowCount = 0; 
                personnelSearchType = value;
            }
        }

        public Object SearchValue
        {
            get { return searchValue;}
            set{searchValue = value;}
        }

        public Int32 SearchUserFieldId
        {
            get { return searchFieldId; }
            set { searchFieldId = value; }
        }

        public Dictionary<string, PagedItemResultField> FieldMappings
        {
            get { return fieldMappings; }
            set { fieldMappings = value; }
        }

        public ColumnCollection PagedColumnCollection
        {
            get { return pagedColumnCollection; }
            set { pagedColumnCollection = value; }
        }   
       
        /// <summary>
        /// Returns the personnel count or the paged query count. In the non-personnel path
        /// LookUpQuery must be set, since ToString is called on it. Any message from either call is
        /// discarded.
        /// </summary>
        private Int32 GetSPDataCount()
        {
            Int32 id = -1;
            string msg = null;

            if (this.personnelSearch)
                id = (ClientData.GetPersonnelPagingRowCount(ref msg, personnelSearchType, searchValue, searchFieldId, false));				
            else				
                id = (ClientData.GetPagedQueryResultRowCount(ref msg, this.LookUpQuery.ToString(), paramWhereString));
    
            return id;
        }	

        public string LookUpQuery
        {
            get { return lookUpQuery; }
            set{lookUpQuery = value;}
        }

        public int SelectedKeyValue1
        {
            get { return selectedKeyValue1; }
            set { selectedKeyValue1 = value; }
        }

        public Int64 SelectedKeyValue2
        {
            get { return selectedKeyValue2; }
            set { selectedKeyValue2 = value; }
        }

        public string SelectedItemField1
        {
            get { return selectedItemField1; }
            set { selectedItemField1 = value; }
        }

        public string SelectedItemField2
        {
            get { return selectedItemField2; }
            set { selectedItemField2 = value; }
        }

        public string SelectedItemField3
        {
            get { return selectedItemField3; }
            set { selectedItemField3 = value; }
        }

        public string SelectedItemField4
        {
            get { return selectedItemField4; }
            set { selectedItemField4 = value; }
        }

        public string SelectedItemField5
        {
            get { return selectedItemField5; }
            set { selectedItemField5 = value; }
        }

        public string SelectedItemField6
        {
            get { return selectedItemField6; }
            set { selectedItemField6 = value; }
        }

        public string SelectedItemField7
        {
            get { return selectedItemField7; }
            set { selectedItemField7 = value; }
        }

        public string SelectedItemField8
        {
            get { return selectedItemField8; }
            set { selectedItemField8 = value; }
        }

        public string SelectedCAObjectId
        {
            get { return selectedCAObjectId; }
            set { selectedCAObjectId = value; }
        }

        private string paramWhereString;

        /// <summary>
        /// Uses the same change test as in PagingComboEditor; on a change, only the cached count is
        /// cleared, so the next RowCount read fetches again and the bound value is left alone.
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
                    rowCount = 0;
                    paramWhereString = value; 
                }
            }
        }       

        /// <summary>
        /// Opens the modal search form at 360×300. If the bottom would pass the primary screen
        /// height, the form is moved up. Example: screen 1080, Y 850, height 22 gives 850 − 300 +
        /// 22 + 5 = 577. The horizontal position is used unchanged. The form is disposed whether or
        /// not OK was chosen.
        /// </summary>
        public void DoDropDown(System.Drawing.Point pLoc)
        {
 	        //show the search form with the current valuemember and the displaymember
 	        ResultComboSearchForm resultSf = 
                new ResultComboSearchForm(LookUpQuery, this.PersonnelSearch,
                this.PersonnelSearchType, this.SearchValue, this.SearchUserFieldId, fieldMappings, pagedColumnCollection,RowCount);
			//always position the dropdown just below the active cell		
            resultSf.StartPosition = FormStartPosition.Manual;

            //Ensure we are not getting off the far bottom
            if (Screen.PrimaryScreen.Bounds.Height > pLoc.Y + 300)
                resultSf.SetBounds(pLoc.X, pLoc.Y, 360, 300);
            else
            {
                int moveAmount = pLoc.Y - 300 + this.Size.Height + 5;
                resultSf.SetBounds(pLoc.X, moveAmount < 0 ? 0 : moveAmount, 360, 300);
            }

			resultSf.BackColor = System.Drawing.SystemColors.Window;
            // ShowDialog blocks, so the result fields can be read straight after it returns.
            DialogResult dlgRes = resultSf.ShowDialog();
            if (dlgRes.Equals(DialogResult.OK))
            {
                
                this.SelectedKeyValue1 = resultSf.SelectedKeyValue1;
                this.SelectedKeyValue2 = resultSf.SelectedKeyValue2;
                this.SelectedItemField1 = resultSf.SelectedItemField1;
                this.SelectedItemField2 = resultSf.SelectedItemField2;
                this.SelectedItemField3 = resultSf.SelectedItemField3;
                this.SelectedItemField4 = resultSf.SelectedItemField4;
                this.SelectedItemField5 = resultSf.SelectedItemField5;
                this.SelectedItemField6 = resultSf.SelectedItemField6;
                this.SelectedItemField7 = resultSf.SelectedItemField7;
                this.SelectedItemField8 = resultSf.SelectedItemField8;
                this.SelectedCAObjectId = resultSf.SelectedCAObjectId;
                
                // Shows the chosen description; the real keys stay in SelectedKeyValue1 and
                // SelectedKeyValue2.
                this.SetupShortLookup(resultSf.SelectedDescription);               
                
                // Raised by hand so that AfterCloseUp handlers run as though the list had closed
                // with a choice.
                OnAfterCloseUp(new EventArgs());                
            }           
            resultSf.Dispose();
        }

        /// <summary>
        /// Does the same work as DoDropDown without setting a position, so the form uses its
        /// default start position. On cancel it disposes the form and returns before any property
        /// changes.
        /// </summary>
        public void DoSearch()
        {
            //show the search form with the current valuemember and the displaymember
            ResultComboSearchForm resultSf =
                new ResultComboSearchForm(LookUpQuery,
                this.PersonnelSearch, this.PersonnelSearchType, this.SearchValue, this.SearchUserFieldId, this.FieldMappings, this.PagedColumnCollection, RowCount);
            DialogResult dlgRes = resultSf.ShowDialog();
            if (!dlgRes.Equals(DialogResult.OK))
            {
                resultSf.Dispose();
                return;
            }
        
            this.SelectedKeyValue1 = resultSf.SelectedKeyValue1;
            this.SelectedKeyValue2 = resultSf.SelectedKeyValue2;
            this.SelectedItemField1 = resultSf.SelectedItemField1;
            this.SelectedItemField2 = resultSf.SelectedItemField2;
            this.SelectedItemField3 = resultSf.SelectedItemField3;
            this.SelectedItemField4 = resultSf.SelectedItemField4;
            this.SelectedItemField5 = resultSf.SelectedItemField5;
            this.SelectedItemField6 = resultSf.SelectedItemField6;
            this.SelectedItemField7 = resultSf.SelectedItemField7;
            this.SelectedItemField8 = resultSf.SelectedItemField8;
            this.SelectedCAObjectId = resultSf.SelectedCAObjectId;

            this.SetupShortLookup(resultSf.SelectedDescription);

            OnAfterCloseUp(new EventArgs());      
            resultSf.Dispose();
        }
		
        /// <summary>
        /// Binds a single row whose value is always 0 and whose text is the description, so Value
        /// alone cannot tell choices apart.
        /// </summary>
        private void SetupShortLookup(string pDescription)
        {	
            DataTable dt = null;
            dt = new DataTable("Short");

            DataColumn dc  = new DataColumn();            
            dc.DataType = System.Type.GetType("System.Int32");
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
            dr["ValueMember"] = 0;
            dr["DisplayMember"] = pDescription;
            dt.Rows.Add(dr);
             
            // The DataSource and DataMember are cleared before the new table is bound, so no
            // earlier DataMember is applied to it.
            this.DataSource = null;
            this.DataMember = null;
			
            this.DataSource = dt;
            this.DisplayMember = "DisplayMember";
            this.ValueMember = "ValueMember";
            // Setting 0 selects the only row, so the description appears in the combo.
            this.Value = 0;

        }

        /// <summary>
        /// Disposes the container made by InitializeComponent before the base control is disposed.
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
