/*
 * A combo editor that loads its full lookup list only when the user first opens it, taking the
 * rows from a cached result set keyed by LookUpQuery. Each time the dropdown opens, the handler
 * reloads the list if needed and counts the bound rows. When MaxLimit is set and the count exceeds
 * it, the normal dropdown is cancelled and a modal StaticPagingSearchForm opens next to the
 * control. SetupShortLookup binds a one-row placeholder table, which the next dropdown replaces
 * with the full list. The SetInLoading callback brackets each full reload so the owner can ignore
 * the value changes it causes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using VelriRex.KnownObjects;
using VelriRex.Plugin.ControlLibrary;
using System.Data;
using VelriRex.Languages;

namespace VelriRex.Plugin.ControlLibrary
{
    public class StaticPagingComboEditor : Infragistics.Win.UltraWinEditors.UltraComboEditor
    {

        /// <summary>
        /// The owner gets true before the rebinding and false after the value is restored, so it can
        /// ignore those changes.
        /// </summary>
        public delegate void SetInLoadingType(bool pInLoading);        

        private SetInLoadingType setInLoading = null;
        public SetInLoadingType SetInLoading
        {
            get
            {
                return setInLoading;
            }
            set
            {
                setInLoading = value;
            }
        }

        private string lookUpQuery;
        public string LookUpQuery
        {
            get
            {
                return lookUpQuery;
            }
            set
            {
                lookUpQuery = value;
            }
        }


        private System.ComponentModel.IContainer components;

        public StaticPagingComboEditor()
        {
            InitializeComponent();
            // Opening the dropdown is the only point where the lazy load and the search form are
            // triggered.
            this.BeforeDropDown += new System.ComponentModel.CancelEventHandler(caComboEditor_BeforeDropDown);
        }

        /// <summary>
        /// With a source already bound, this reloads only when the list holds exactly one row (as
        /// the table from SetupShortLookup does) and a query is set. With no source bound, it
        /// always tries to load. Any exception is swallowed, so a failed load leaves the control's
        /// current state in place.
        /// </summary>
        protected void DelayedLoadLookup()
        {
            try
            {
                if (this.DataSource != null)
                {

                    int nRowCount = CommonUtils.GetRowCount(this);
                    if (nRowCount != 1 || LookUpQuery == null)
                    {
                        return;
                    }
                }

                System.Data.DataTable dtCached = CommonUtils.GetCachedResultSet(LookUpQuery.ToString());

                LanguageHelper.SetLookupDisplayMember(ref dtCached, "ValueMember", "DisplayMember", "0");
                

                if (dtCached != null)
                {
                    // The value is read before the source is cleared so it can be put back on the
                    // new list once ValueMember is set.
                    Object currentValue = null;
                    currentValue = this.Value;
                    SetInLoadingData(true);
                    this.DataSource = null;
                    this.DataMember = null;
                    this.DataSource = dtCached;
                    this.DisplayMember = "DisplayMember";
                    this.ValueMember = "ValueMember";
                    this.Value = currentValue;
                    SetInLoadingData(false);
                }
            }
            catch
            {
            }
        }

        private void SetInLoadingData(Boolean pInLoading)
        {
            if (SetInLoading != null)
            {
                SetInLoading(pInLoading);
            }
        }

        private void caComboEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // -1 stands for "no value" and is written back if the search form is cancelled while
            // the control was empty.
            int oldValue = -1;

            // Save the previous value of the control
            if (this.Value != null)
                oldValue = Convert.ToInt32(this.Value);

            // Lazy loading of lookup data for this control.
            DelayedLoadLookup();

            if (this.DataSource != null)
            {
                int rowCount = ((System.ComponentModel.IListSource)this.DataSource).GetList().Count;

                // A MaxLimit of 0 turns the search form off, so any number of rows shows in the
                // normal dropdown.
                if (MaxLimit != 0 && rowCount > MaxLimit)
                {
                    e.Cancel = true;
                    StaticPagingSearchForm searchForm = new StaticPagingSearchForm(this);
                    System.Drawing.Point p = this.Parent.PointToScreen(this.Location);

                    // The 300×300 form opens at the control's top-left if it fits above the screen
                    // bottom. Otherwise it is moved up so its bottom sits 5 pixels below the
                    // control's bottom, and it is never placed above the top of the screen. For
                    // example, on a 1080-pixel screen with a 20-pixel-high control at Y 900, y =
                    // 900 - 300 + 20 + 5 = 625.
                    if (Screen.PrimaryScreen.Bounds.Height > p.Y + 300)
                    {
                        searchForm.SetBounds(p.X,
                            p.Y,
                            300, 300);
                    }
                    else
                    {
                        int y = p.Y - 300 + this.Size.Height + 5;
                        searchForm.SetBounds(p.X,
                            y < 0 ? 0 : y,
                            300, 300);
                    }
                        searchForm.BackColor = System.Drawing.SystemColors.Window;
                        // Any result other than OK puts back the value saved before the lazy load,
                        // including -1 when there was none.
                        if (!searchForm.ShowDialog().Equals(DialogResult.OK))
                        {
                            this.Value = oldValue;
                        }
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // released here.
                        searchForm.Dispose();
                        return;
                    }
                }
            }

        private int m_MaxLimit = 0;

        /// <summary>
        /// These attributes show the property under "Data" in the designer's property grid.
        /// </summary>
        [System.ComponentModel.Category("Data"), System.ComponentModel.Browsable(true)]
        public int MaxLimit
        {
            get { return m_MaxLimit; }
            set { m_MaxLimit = value; }
        }

        /// <summary>
        /// Binds a single row, with ValueMember as the Int32 key, pValue2 in ValueMember2 and the
        /// localized description as the display text. Then it selects that row, so the control can
        /// show a value without running the lookup query.
        /// </summary>
        public void SetupShortLookup(int pValue, long pValue2, string pDescription)
        {
            DataTable lookupTable = null;

            lookupTable = new DataTable("Short");

            DataColumn valueColumn = new DataColumn();
            valueColumn.DataType = System.Type.GetType("System.Int32");
            valueColumn.ColumnName = "ValueMember";
            valueColumn.ReadOnly = false;
            lookupTable.Columns.Add(valueColumn);
	
            valueColumn = new DataColumn();
            valueColumn.DataType = System.Type.GetType("System.Int64");
            valueColumn.ColumnName = "ValueMember2";
            valueColumn.ReadOnly = false;
            lookupTable.Columns.Add(valueColumn);

            DataColumn lookupColumn = new DataColumn();
            lookupColumn.DataType = System.Type.GetType("System.String");
            lookupColumn.ColumnName = "DisplayMember";
            lookupColumn.ReadOnly = false;
            lookupTable.Columns.Add(lookupColumn);

            DataColumn[] tableKey = new DataColumn[1];
            tableKey[0] = lookupTable.Columns["ValueMember"];

            // The primary key on ValueMember lets rows be looked up by the value the combo binds
            // to.
            lookupTable.PrimaryKey = tableKey;

            DataRow dr = lookupTable.NewRow();
            dr["ValueMember"] = pValue;
            dr["ValueMember2"] = pValue2;
            dr["DisplayMember"] = LanguageLoader.PrefixOrString("List", pDescription);
            lookupTable.Rows.Add(dr);

            this.DataSource = null;
            this.DataMember = null;
            this.DataSource = lookupTable;
            this.DisplayMember = "DisplayMember";
            this.ValueMember = "ValueMember";
            this.Value = pValue;            

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the designer container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
