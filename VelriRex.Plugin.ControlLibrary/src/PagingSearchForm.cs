/*
 * Pop-up search dialog that fills a load-on-demand grid from a PagedItemResultDataSet and hands
 * the chosen row to its owner. The constructor builds the first result set with LoadSPData and
 * binds it in SetupPagedLookup. Later searches go through DoSearch, which builds a filter in
 * GetWhereString from the typed text and ParamWhereString. Grid cells are never stored: pagedDS
 * raises CellDataRequested, and the handler reads each value from pagedData by row index. Enter in
 * the grid, a double click, a cell click or btnOk_Click sets DialogResult to OK and raises
 * OKButtonPress, after which the owner reads SelectedValue and the related getters.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using VelriRex.Paging;
namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// Signature of OKButtonPress: sender is the form itself, and e is whatever event args came
    /// from the key, click or row event that accepted the selection.
    /// </summary>
    public delegate void OKButtonPressEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Borderless pop-up with no control box. It closes itself on Deactivate, so clicking anywhere
    /// outside it dismisses it like a drop-down.
    /// </summary>
    public class PagingSearchForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed to the data set only when LoadSPData is told to use a row count.
        /// </summary>
        private int rowCount;
        private string pagedQueryName;
        public event OKButtonPressEventHandler OKButtonPress;
        /// <summary>
        /// Current result set. Every search replaces it, and it is the only store that the grid
        /// cells and the Selected getters read from.
        /// </summary>
        private PagedItemResultDataSet pagedData;
        /// <summary>
        /// Passed together with rowCount. It is set only in the constructor.
        /// </summary>
        private bool incCount;
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        /// <summary>
        /// Untrimmed text of txtSearch from the last DoSearch. GetWhereString reads it, so it must
        /// be assigned before that getter runs.
        /// </summary>
        private string searchPattern;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSearch;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdSearch;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource pagedDS;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        /// <summary>
        /// Fixed filter that is appended to every search after the first load.
        /// </summary>
        private string paramWhereString;
        private Infragistics.Win.Misc.UltraButton ultraButton3;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// RowCount and incCount must be set before LoadSPData, which reads them. The first load
        /// passes whereString straight through. ParamWhereString is stored afterwards and only
        /// joins the typed text in later searches.
        /// </summary>
        public PagingSearchForm(String pPagedQueryName, int pRowCount, String whereString, Boolean doIncCount)
        {
            // In the designer only the controls are built and no query runs.
            InitializeComponent();
            if (!this.DesignMode)
            {
                PagedQueryName = pPagedQueryName;
                RowCount = pRowCount;
                incCount = doIncCount;
                // Must run before SetupPagedLookup, which does nothing while pagedData is null.
                LoadSPData(whereString, true);
                SetupPagedLookup();
                ParamWhereString = whereString;
            }
        }

        private void SearchForm_Shown(object sender, System.EventArgs e)
        {
            // Focus goes to the search box so typing can start at once.
            txtSearch.Focus();
        }

        /// <summary>
        /// Losing focus closes the form, so it never stays open behind its owner.
        /// </summary>
        private void PagingSearchForm_Deactivate(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Read by LoadSPData. After construction, a change only affects searches with blank text.
        /// </summary>
        public int RowCount
        {
            get
            {
                return rowCount;
            }
            set
            {
                rowCount = value;
            }
        }

        /// <summary>
        /// Query name used for every load, so it must be set before LoadSPData.
        /// </summary>
        public string PagedQueryName
        {
            get
            {
                return pagedQueryName;
            }
            set
            {
                pagedQueryName = value;
            }
        }

        /// <summary>
        /// The grid is bound in load-on-demand mode. Rows.SetCount creates empty rows and the
        /// values come from grdSearch_CellDataRequested as rows are drawn. A negative Count leaves
        /// the grid with no data source.
        /// </summary>
        private void SetupPagedLookup()
        {
            // Unbinding first keeps the grid from reading old rows while the column and rows are
            // rebuilt.
            grdSearch.DataSource = null;

            grdSearch.DisplayLayout.LoadStyle = Infragistics.Win.UltraWinGrid.LoadStyle.LoadOnDemand;
            if (pagedData != null)
            {
                pagedDS.AllowAdd = false;
                pagedDS.AllowDelete = false;
                pagedDS.ReadOnly = true;
                // The data source always has exactly one column, DisplayMember, whatever the query
                // returns.
                pagedDS.Band.Columns.Clear();
                pagedDS.Band.Columns.Add("DisplayMember", typeof(string));
                pagedDS.Rows.Clear();
                if (pagedData.Count > -1)
                {
                    pagedDS.Rows.SetCount(pagedData.Count);
                    grdSearch.DataSource = pagedDS;

                    // The caption is blanked so the column key is never shown as header text.
                    grdSearch.DisplayLayout.Bands[0].Columns["DisplayMember"].Header.Caption = " ";

                    // Preselecting row 0 lets Enter or Ok accept the first match without a click.
                    if (grdSearch.Rows.Count > 0)
                        grdSearch.Rows[0].Selected = true;
                }
            }            
        }

        /// <summary>
        /// With field mappings, a column shows the mapped field if its key is mapped; otherwise
        /// column 0 shows ItemName and the others are blank. Without mappings, only column 0 is
        /// filled, with ItemName.
        /// </summary>
        private void grdSearch_CellDataRequested(object sender, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
        {
            if(pagedData != null)
            {
                // e.Row.Index is used directly as the index into pagedData. An entry that is not a
                // PagedItemResult yields null and gets no value from here.
                PagedItemResult result = pagedData[e.Row.Index] as PagedItemResult;
                if(result != null)
                {
                    if(pagedData.FieldMappings.Count > 0)
                    {
                        if(pagedData.FieldMappings.ContainsKey(e.Column.Key))
                        {
                            e.Data = result.GetValueFromField(pagedData.FieldMappings[e.Column.Key]);
                        }
                        else
                        {
                            // The rows' own column names (047 maps each) seldom hold the form's
                            // DisplayMember column, which then shows the item name.
                            e.Data = e.Column.Index == 0 ? result.ItemName : null;
                        }
                    }
                    else
                    {
                        int columnNum = e.Column.Index;
                        
                        if(columnNum == 0)
                        {
                            e.Data = result.ItemName;
                        }
                        else
                        {
                            e.Data = null;
                        }
                    }
                }
            }	
            // Values are not cached in the data source. pagedData stays the only store, so rows
            // show the current result set after each new search.
            e.CacheData = false;
        }

		private void grdSearch_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// InitializeLayout fires when a data source is bound, so these settings are applied
			// again after each rebinding.
			e.Layout.ScrollStyle = ScrollStyle.Immediate;
			e.Layout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
		}

        /// <summary>
        /// pHaveRowCount picks the constructor: with it, rowCount and incCount are passed too, and
        /// without it only the query name and filter are passed. The previous pagedData is
        /// replaced, not merged.
        /// </summary>
        private void LoadSPData(String pSearchPattern, Boolean pHaveRowCount)
        {
            if (pHaveRowCount)
            {
                pagedData = new PagedItemResultDataSet(PagedQueryName, pSearchPattern, rowCount, incCount);
            }
            else
            {
                pagedData = new PagedItemResultDataSet(PagedQueryName, pSearchPattern);
            }
        }

        /// <summary>
        /// Setting it only affects the next DoSearch, and the grid is not reloaded.
        /// </summary>
        public string ParamWhereString
        {
            get
            {
                return paramWhereString;
            }
            set
            {
                paramWhereString = value;
            }
        }

        /// <summary>
        /// Last item-name column reported by a result set. It is assigned only inside
        /// GetWhereString.
        /// </summary>
        private string ItemNameColumnName { get; set; }
        
        /// <summary>
        /// The column name comes from pagedData first, then the last name remembered, then
        /// "description". It is remembered because each search replaces pagedData. Example: text
        /// O'Br with ParamWhereString "active=1" gives "description like 'O''Br%' AND active=1".
        /// Only the typed text has its quotes doubled.
        /// </summary>
        private string GetWhereString
        {
            get
            {
                String col = String.Empty;
                // This pagedData is the previous load's result set, because DoSearch calls this
                // getter before LoadSPData replaces it.
                if(!String.IsNullOrEmpty(pagedData.ItemNameColumnName))
                    col = ItemNameColumnName = pagedData.ItemNameColumnName;
                else if (!String.IsNullOrEmpty(ItemNameColumnName))
                    col = ItemNameColumnName;
                else
                    col = "description";

                StringBuilder sb = new StringBuilder();
                // With empty text no like clause is added, so the result is ParamWhereString
                // alone, or an empty string when that is empty too.
                if (!String.IsNullOrEmpty(searchPattern))
                {
                    sb.Append(col);
                    sb.Append(" like '");
                    sb.Append(searchPattern.Replace("'", "''"));
                    // The % follows the text, so this is a prefix match: "ab" finds "abc" but not
                    // "cab".
                    sb.Append("%'");
                    if (!String.IsNullOrEmpty(paramWhereString))
                    {
                        sb.Append(" AND ");
                    }
                }
                if (!String.IsNullOrEmpty(paramWhereString))
                {
                    sb.Append(paramWhereString);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Closes without setting DialogResult here. The Cancel button's own DialogResult is
        /// Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void grdSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the grid accepts the selected row. If the form was opened with ShowDialog,
            // setting DialogResult ends it.
            if (e.KeyCode.Equals(Keys.Return))
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.OnOKButtonPress(this, e);
            }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            OnOKButtonPress(this, e);
        }

        private void OnOKButtonPress(object sender, System.EventArgs e)
        {
            // Nothing is raised when no handler is attached.
            if (OKButtonPress != null)
            {
                OKButtonPress(sender, e);
            }
        }

        private void grdSearch_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            OnOKButtonPress(this, e);
        }

        /// <summary>
        /// Characters typed while the grid has focus go to the search box. The caret moves to the
        /// end so further typing appends.
        /// </summary>
        private void grdSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Control characters such as Backspace and Enter are not copied into the search box.
            if (char.IsControl(e.KeyChar))
                return;
            txtSearch.Text += e.KeyChar.ToString();
            
            txtSearch.Focus();
            
            txtSearch.SelectionStart = txtSearch.Text.Length;
            txtSearch.SelectionLength = 0;
            txtSearch.SelectedText = null;
        }

        /// <summary>
        /// The search button and Enter in the search box both run DoSearch.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// The grid is unbound before its rows are cleared, so it does not ask for cells of the old
        /// result set. Blank text (after trimming) reloads with the row count. Any other text loads
        /// without it.
        /// </summary>
        private void DoSearch()
        {
            grdSearch.DataSource = null;

            pagedDS.Rows.Clear();
            searchPattern = txtSearch.Text;
            // Trim only decides the branch. Whitespace-only text still reaches GetWhereString
            // untrimmed, which then adds a like clause made of those spaces.
            if (string.IsNullOrEmpty(searchPattern.Trim()))
            {
                LoadSPData(GetWhereString, true);
            }
            else
            {
                LoadSPData(GetWhereString, false);
            }
            // Same binding steps as SetupPagedLookup, but the DisplayMember column that
            // SetupPagedLookup added is reused, not rebuilt.
            if (pagedData.Count > -1)
            {
                pagedDS.Rows.SetCount(pagedData.Count);
                grdSearch.DataSource = pagedDS;
                grdSearch.DisplayLayout.Bands[0].Columns["DisplayMember"].Header.Caption = " ";

                if (grdSearch.Rows.Count > 0)
                    grdSearch.Rows[0].Selected = true;
            }
            // Headers are hidden after every search, whether or not the new set was bound.
            grdSearch.DisplayLayout.Bands[0].ColHeadersVisible = false;
        }

		/// <summary>
		/// Down moves into the grid and makes the first row active, so Enter there accepts it.
		/// </summary>
		private void txtSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the search box runs a search instead of accepting a row.
			if (e.KeyCode.Equals(Keys.Return))
			{
				DoSearch();
			}
			else if (e.KeyCode.Equals(Keys.Down))
			{
				grdSearch.Focus();
				if (grdSearch.Rows.Count > 0)
				{
					grdSearch.Rows[0].Selected = true;
					this.grdSearch.ActiveRow = this.grdSearch.Rows[0];
				}
			}
		}

        /// <summary>
        /// Guards the getters below against a selected row whose index is past the end of the
        /// current result set, or past the rows that its pages brought.
        /// </summary>
        private bool SelectedOk
        {
            get
            {
                // The && order matters: the indexer is used only after the range check passes.
                return grdSearch.Selected.Rows.Count > 0 && grdSearch.Selected.Rows[0].ListIndex <= pagedData.Count - 1
                    && pagedData[grdSearch.Selected.Rows[0].ListIndex] != null;
            }
        }

        /// <summary>
        /// Returns 0 when nothing valid is selected. The other getters return 0 or null in the same
        /// case.
        /// </summary>
        public int SelectedValue
        {
            get
            {
                if (!SelectedOk) return 0;
                // Convert.ToInt32 returns 0 for a null field and throws on a value that cannot be
                // converted to Int32.
                return Convert.ToInt32((pagedData[grdSearch.Selected.Rows[0].ListIndex] as PagedItemResult).GetValueFromField(PagedItemResultField.KeyValue1));
            }
        }

        public long SelectedValue2
        {
            get
            {
                if (!SelectedOk) return 0;
                // Same as SelectedValue, but reads KeyValue2 as Int64.
                return Convert.ToInt64((pagedData[grdSearch.Selected.Rows[0].ListIndex] as PagedItemResult).GetValueFromField(PagedItemResultField.KeyValue2));
            }
        }
        public String SelectedDescription
        {
            get
            {
                if (!SelectedOk) return null;
                // The field value must not be null, since ToString is called on it directly.
                return (pagedData[grdSearch.Selected.Rows[0].ListIndex] as PagedItemResult).GetValueFromField(PagedItemResultField.ItemName).ToString();
            }
        }
        public String SelectedPersonID
        {
            get
            {
                if (!SelectedOk) return null;
                // Same steps as SelectedDescription, reading the caObjectId field.
                return (pagedData[grdSearch.Selected.Rows[0].ListIndex] as PagedItemResult).GetValueFromField(PagedItemResultField.caObjectId).ToString();
            }
        }

		/// <summary>
		/// A single click on any cell accepts that row and closes the dialog with OK.
		/// </summary>
		private void grdSearch_ClickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OnOKButtonPress(this, e);
		}

		private void PagingSearchForm_Load(object sender, System.EventArgs e)
		{
            // Row selectors are turned off here at load, not in the designer code.
            grdSearch.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
		}

        protected override void Dispose(bool disposing)
        {
            // pagedDS was created with components as its container, so disposing components also
            // disposes the data source.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top panel holding the search box and search button, a grid filling the rest,
        /// and Ok and Cancel anchored at the bottom right. It wires every handler above. Cancel is
        /// the form's CancelButton, so Escape triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.txtSearch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.grdSearch = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.pagedDS = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton3 = new Infragistics.Win.Misc.UltraButton();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagedDS)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraButton2
            // 
            this.ultraButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButton2.Location = new System.Drawing.Point(293, 258);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(50, 19);
            this.ultraButton2.TabIndex = 1;
            this.ultraButton2.Text = "Cancel";
            this.ultraButton2.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.Location = new System.Drawing.Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(328, 21);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // grdSearch
            // 
            this.grdSearch.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridBand1.GroupHeadersVisible = false;
            this.grdSearch.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdSearch.DisplayLayout.MaxColScrollRegions = 1;
            this.grdSearch.DisplayLayout.MaxRowScrollRegions = 1;
            this.grdSearch.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdSearch.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdSearch.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdSearch.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdSearch.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.grdSearch.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdSearch.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.grdSearch.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdSearch.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdSearch.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdSearch.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.grdSearch.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.grdSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSearch.Location = new System.Drawing.Point(0, 21);
            this.grdSearch.Name = "grdSearch";
            this.grdSearch.Size = new System.Drawing.Size(352, 260);
            this.grdSearch.TabIndex = 3;
            this.grdSearch.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdSearch_InitializeLayout);
            this.grdSearch.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.grdSearch_ClickCell);
            this.grdSearch.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.grdSearch_DoubleClickRow);
            this.grdSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdSearch_KeyDown);
            this.grdSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grdSearch_KeyPress);
            // 
            // pagedDS
            // 
            this.pagedDS.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.grdSearch_CellDataRequested);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButton1.Location = new System.Drawing.Point(240, 258);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(47, 19);
            this.ultraButton1.TabIndex = 4;
            this.ultraButton1.Text = "Ok";
            this.ultraButton1.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ultraButton3
            // 
            appearance5.Image = global::VelriRex.Plugin.ControlLibrary.Properties.Resources.Search_161;
            this.ultraButton3.Appearance = appearance5;
            this.ultraButton3.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraButton3.Location = new System.Drawing.Point(328, 0);
            this.ultraButton3.Name = "ultraButton3";
            this.ultraButton3.Size = new System.Drawing.Size(24, 21);
            this.ultraButton3.TabIndex = 5;
            this.ultraButton3.Text = "?";
            this.ultraButton3.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.ultraButton3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 21);
            this.panel1.TabIndex = 6;
            // 
            // PagingSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ultraButton2;
            this.ClientSize = new System.Drawing.Size(352, 281);
            this.ControlBox = false;
            this.Controls.Add(this.grdSearch);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.ultraButton2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PagingSearchForm";
            this.Text = "SearchForm";
            this.Deactivate += new System.EventHandler(this.PagingSearchForm_Deactivate);
            this.Load += new System.EventHandler(this.PagingSearchForm_Load);
            this.Shown += new System.EventHandler(this.SearchForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagedDS)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
