/*
 * Hosts a personnel editor as a split screen, with a list grid (caGrid) and a badge-count status
 * bar in the left panel and a PersonnelView (pv) filling the right panel. Most base-class hooks
 * are handed straight to pv, and pv calls back through the delegates wired in the constructor to
 * fill, refresh, enable, focus or clear the grid. The grid works in one of two modes, chosen by
 * its DataSource. A DataSet is rebuilt whole on each refresh, and a PagedItemResultDataSet is
 * edited item by item. Grid selection changes go back to pv, so the two sides stay on the same
 * person.
 */
using VelriRex.KnownObjects;
using VelriRex.Paging;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using VelriRex.Personnel.Properties;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;
using VelriRex.Languages;

namespace VelriRex.Personnel
{
    /// <summary>
    /// Personnel view plugin.
    /// </summary>
    public partial class SplitPersonnelView : VelriRex.Plugin.Common.PluginBase
    {
        #region Fields

        /// <summary>
        /// Used for designer support.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Contains grid and control at the bottom of the screen.
        /// </summary>
        private System.Windows.Forms.SplitContainer scPersonnel;

        /// <summary>
        /// Personnel view with everything as is at top of the screen.
        /// </summary>
        private PersonnelView pv = new PersonnelView();

        /// <summary>
        /// Toolbar manager for the four button tools built in InitializeComponent; its settings
        /// allow docking only at the top and turn off floating, hiding and customizing.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbmPersonnel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// List grid in the left panel; its DataSource decides which branch RefreshGrid and
        /// GotPerson take.
        /// </summary>
        private VelriRex.Plugin.ControlLibrary.CAGrid caGrid;
        /// <summary>
        /// Status bar under the grid; OwnerFocusGrid rewrites its text with the paged item count.
        /// </summary>
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbBadgeCnt;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="SplitPersonnelView"/> class.
        /// </summary>
        public SplitPersonnelView()
            : base()
        {
            //        ' This call is required by the Windows Form Designer.
            InitializeComponent();

            // All the wiring below runs only when DesignMode is false, so the designer shows the
            // bare layout.
            if (!this.DesignMode)
            {
                //        ' Add any initialization after the InitializeComponent() call

                HidePanel1();

                //        ' Create a new instance of PersonnelView user control and add it to the plugin user control (SplitPersonnelView) as a child
                pv = new PersonnelView();
                // The instance from the field initializer is replaced just above, so every handler
                // here is attached to this second instance.
                pv.ShowEventsNeeded += new EventHandler<VelriRex.KnownObjects.ShowEventsEventArgs>(pv_ShowEventsNeeded);
                pv.ShowUsageNeeded +=new EventHandler<Plugin.Interface.ShowUsageEventArgs>(pv_ShowUsageNeeded);
                pv.mnuShowAccessList.Click += new EventHandler(mnuShowAccessList_Click);
                pv.ApplyToolbarSubPriv += Pv_ApplyToolbarSubPriv;

                //        ' Delegates for personnel control to access its parents methods
                pv.GotPerson += new PersonnelView.GotPersonType(GotPerson);
                // These delegates let pv drive the grid, which it cannot reach directly: refresh,
                // enable, setup in both modes, button state, paged item update, focus and
                // clearing.
                pv.OwnerRefreshGrid += new PersonnelView.OwnerRefreshGridType( OwnerRefreshGrid);
                pv.OwnerEnableGrid += new PersonnelView.OwnerEnableGridType( OwnerEnableGrid);
                pv.OwnerSetupDataGrid += new PersonnelView.SetupDataGridType( SetupDataGrid);
                pv.OwnerSetupDataSetGrid += new PersonnelView.SetupDataSetGridType( SetupDataSetGrid);
                pv.OwnerSetButtonState += new PersonnelView.OwnerSetButtonStateType(OwnerSetButtonState);
                pv.UpdateCurrentPagedListItem += new PersonnelView.UpdateCurrentPagedListItemType( UpdateCurrentPagedListItem);
                pv.OwnerFocusGrid += new PersonnelView.OwnerFocusGridType( OwnerFocusGrid);
                pv.OwnerClearDataSetGrid += new PersonnelView.OwnerClearDataSetGridType( ClearDataSetGrid);

                // pv fills Panel2, while caGrid and sbBadgeCnt stay in Panel1 as placed by
                // InitializeComponent.
                scPersonnel.Panel2.Controls.Add(pv);
                pv.Dock = DockStyle.Fill;
                pv.Visible = true;
                this.caGrid.BeforeSortChange +=caGrid_BeforeSortChange;
                this.caGrid.Text = String.Empty;
                // Overrides the designer value "caObjectID" with "personID", the key that
                // KeyFieldName returns.
                this.caGrid.KeyFieldName = this.KeyFieldName;
                // Badge buttons start with all three flags false, before any person is loaded.
                pv.SetBadgeButtons(false, false, false);
                this.caGrid.HideColumns += caGrid_HideColumns;
                // Each selection change in the grid passes the selected object id to pv.
                this.caGrid.SelectionChanged += caGrid_SelectionChanged;

                //If btnNew ContainsKey It
                if (!this.EditorButtonsText.ContainsKey("btnNew"))
                {
                    //But Not Yet Added
                    this.EditorButtonsText.Add("btnNew", "String_Toolbar_NewPersonnelShortCut");
                }
            }
        }
        #endregion Constructors

        /// <summary>
        /// Whenever pv raises ApplyToolbarSubPriv, the delete button is set to ON, whatever the
        /// event arguments hold.
        /// </summary>
        private void Pv_ApplyToolbarSubPriv(object sender, EventArgs e)
        {
            DeleteButtonState = MenuItemDisplayState.ON;
        }

        #region Methods

        #region CA Plugin Base
        /// <summary>
        /// Messaging events are handled entirely by pv; the plugin adds nothing of its own.
        /// </summary>
        protected override void ProcessMessagingEvent(object sender, object objMessage)
        {
            pv.PerformMessagingEvent(sender, objMessage);
        }

        /// <summary>
        /// Unpacks the usage request and re-raises it through the plugin's own FireShowUsageNeeded,
        /// so listeners on the plugin receive it.
        /// </summary>
        void pv_ShowUsageNeeded(object sender, Plugin.Interface.ShowUsageEventArgs e)
        {
            this.FireShowUsageNeeded(e.ShowEventType, e.Badge, e.Facility, e.PnlNo, e.DeviceNo);
        }

        void mnuShowAccessList_Click(object sender, EventArgs e)
        {
            // The cast yields null when this plugin does not implement DorteLorPluginEditor, and then
            // nothing is shown.
            DorteLorPluginEditor ce = this as DorteLorPluginEditor;
            if (ce != null)
            {
                // The access-list arguments come from pv's current group, badge, facility and
                // badge name, with the trailing flag false and three zeros.
                ce.FireShowUGAccessGroupList(new ShowUGAccessGroupListAgrs(pv.ShowAgrpNo, pv.AgrpName, pv.Badge, pv.Facility, pv.BadgeName, false, 0, 0, 0));
            }
            
        }

        /// <summary>
        /// Passes pv's show-events request on unchanged through the plugin's own event.
        /// </summary>
        void pv_ShowEventsNeeded(object sender, VelriRex.KnownObjects.ShowEventsEventArgs e)
        {
            this.FireShowEventsNeeded(e);
        }
        #endregion

        /// <summary>
        /// Builds the column list used when the grid asks to hide columns. The captions are fetched
        /// from LanguageLoader on each call, and a position of -1 marks a column that is mapped but
        /// kept hidden, such as personID.
        /// </summary>
        private ColumnCollection LocalPagedColumnsArray()
        {
            ColumnCollection gridColMappings = new ColumnCollection();
            gridColMappings.AddColumn("person", "Badge", "Badge", 1, LanguageLoader.GetText("String_Badge"));
            gridColMappings.AddColumn("person", "Badge", "Badge", 0, LanguageLoader.GetText("String_Badge"));
            gridColMappings.AddColumn("person", "LastName", "LastName", 0, LanguageLoader.GetText("String_Last_Name"));
            gridColMappings.AddColumn("person", "FrstName", "FrstName", 1, LanguageLoader.GetText("String_First_Name"));
            gridColMappings.AddColumn("person", "First Name", "First Name", 1, LanguageLoader.GetText("String_First_Name"));
            gridColMappings.AddColumn("person", "Last Name", "Last Name", 0, LanguageLoader.GetText("String_Last_Name"));
            gridColMappings.AddColumn("person", "MiddleName", "MiddleName", 2, LanguageLoader.GetText("String_MiddleName"));
            gridColMappings.AddColumn("person", "MiddleName", "MiddleName", 2, LanguageLoader.GetText("String_MiddleName"));
            gridColMappings.AddColumn("person", "personID", "personID", -1, null);
            return gridColMappings;
        }

        /// <summary>
        /// Hides every column first, then shows only the entries with a position above -1. For
        /// example, "LastName" shows at position 0 with the String_Last_Name caption, while
        /// personID stays hidden.
        /// </summary>
        private void LocalHidePagingColumns()
        {
            this.caGrid.HideAllColumns();
            foreach (ColumnObj col in LocalPagedColumnsArray())
            {
                if (col.Position > -1)
                {
                    this.caGrid.ShowColumn(col.ColumnName, col.Position, col.DisplayText);
                }
            }
        }

        /// <summary>
        /// The grid's HideColumns event uses this local list, not the list from
        /// pv.CallPagedColumnsArray.
        /// </summary>
        void caGrid_HideColumns(object sender, EventArgs e)
        {
            LocalHidePagingColumns();
        }

        #region Protected Properties
        /// <summary>
        ///Gets whether to show the right click events
        /// </summary>
        protected override bool ShowEventsContextMenu
        {
            get
            {
                // Each property override in this region reads straight from pv, so the base class
                // always sees pv's current setting.
                return pv.GetShowEventsContextMenu;
            }
        }
        /// <summary>
        ///Gets the badge no in the view
        /// </summary>
        protected override string BadgeColumn
        {
            get
            {
                return pv.GetBadgeColumn;
            }
        }
        /// <summary>
        ///Gets the facility no in the view
        /// </summary>
        protected override string FacilityColumn
        {
            get
            {
                return pv.GetFacilityColumn;
            }
        }
        /// <summary>
        ///Gets/Sets the list paging mode objects data should be loaded from
        /// </summary>
        protected override bool ListPagingLegacyMode
        {
            get
            {
                return pv.GetListPagingLegacyMode;
            }
        }
        /// <summary>
        ///Gets/Sets the loading of the data in grid or dataset mode
        /// </summary>
        protected override bool LoadDataInGrid
        {
            get
            {
                return pv.GetLoadDataInGrid;
            }
        }
        /// <summary>
        ///Gets/Sets the flag for the deletion of the deleting the object
        /// </summary>
        protected override bool CustomDelete
        {
            get
            {
                return pv.GetCustomDelete;
            }
        }
        /// <summary>
        ///Gets the view name as used to show events
        /// </summary>
        protected override VelriRex.KnownObjects.ShowEventType ShowEventFormType
        {
            get
            {
                return pv.GetShowEventFormType;
            }
        }

        /// <summary>
        ///Gets the control which needs to be focused upon
        /// </summary>
        protected override Control ControlToFocus
        {
            get
            {
                return pv.GetControlToFocus;
            }
        }

        protected override string ScreenName
        {
            get
            {
                return pv.GetScreenName;
            }
        }

        public override string SecurityScreenName
        {
            get
            {
                return pv.GetSecurityScreenName;
            }
        }

        protected override bool DelayedLookups
        {
            get
            {
                return pv.GetDelayedLookups;
            }
        }

        protected override Control FirstControlToFocus
        {
            get
            {
                return pv.GetFirstControlToFocus;
            }
        }

        /// <summary>
        /// Overrides the base custom buttons
        /// </summary>
        public override CustomButtonInfo[] CustomButtons
        {
            get
            {
                return pv.CustomButtons;
            }
        }
        /// <summary>
        ///Gets the editor caption
        /// </summary>
        protected override string GetEditorCaption
        {
            get
            {
                return pv.GetGetEditorCaption;
            }
        }
        /// <summary>
        ///Gets the object name containing the data
        /// </summary>
        protected override string GetDataItemName
        {
            get
            {
                return pv.GetGetDataItemName;
            }
        }

        /// <summary>
        /// Primary key field name property passed from the user control to base class
        /// </summary>
        protected override string KeyFieldName
        {
            // Fixed key name, used for caGrid.KeyFieldName in the constructor and for GetPrevItem
            // in OwnerRefreshGrid.
            get { return "personID"; }
        }
        
        /// <summary>
        /// Gets the columns which need to be hidden
        /// </summary>
        protected override ArrayList HideColumnsArray()
        {
            return pv.CallHideColumnsArray();
        }
        #endregion Protected Properties

        #region Handling the Toolbar keys
        /// <summary>
        /// Handles the custom toolbar buttons
        /// </summary>
        /// <param name="buttonKey">key of the button clicked</param>
        public override void HandleButtonClick(string buttonKey)
        {
            // Clears only the plugin's own caEventArgs before pv handles the button;
            // pv.caEventArgs, copied in LoadComplete, is a separate field and is left as it is.
            caEventArgs = null;
            pv.HandleButtonClick(buttonKey);

        }
        #endregion

        #region Button state methods
        /// <summary>
        /// Sets the local buttons,the overriden base class and also invokes the user control button methods
        /// </summary>
        /// <param name="pEdit">Edit true else false</param>
        protected override void SetButtonState(bool pEdit)
        {
            // The base button state is set first, then SecurityLevel is copied to pv ahead of the
            // two pv calls below.
            base.SetButtonState(pEdit);

            //pass the security level to the user control
            pv.SecurityLevel = SecurityLevel;
            pv.CallSetButtonState(pEdit);
            // Here the badge buttons get pEdit as it is, while OwnerSetButtonState passes !pEdit.
            pv.SetBadgeButtons(pEdit, false, false); //for clean up here
        }
        /// <summary>
        /// Invoked from the user control when the personnel
        /// on the left side changes in the grid and if it the same
        /// as on the right, we need to onyl control the badge buttons
        /// and not the whole feature
        /// </summary>
        /// <param name="pEdit">edit true else false</param>
        private void OwnerSetButtonState(bool pEdit, bool badgeFocused, bool insertMode)
        {
            // Only the base buttons and the badge buttons change here; pv.CallSetButtonState is
            // skipped. A pEdit of true gives the badge buttons false.
            base.SetButtonState(pEdit);
            pv.SetBadgeButtons(!pEdit, badgeFocused, insertMode);
        }
        /// <summary>
        /// Gets the count of the rows in the grid.
        /// </summary>
        /// <returns>the row count of the grid</returns>
        protected override int GridCount()
        {
            // Returns 0 when caGrid has not been created, rather than reading Rows from null.
            int cnt = 0;
            if (caGrid != null)
            {
                cnt = caGrid.Rows.Count;
            }
            return cnt;
        }
        /// <summary>
        /// Invokes Personnel user control's method to disable the right side controls
        /// </summary>
        protected override void InternalDisableControls()
        {
            pv.CallInternalDisableControls();
        }
        #endregion Button state methods

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The base handles the visibility change before pv does.
            pv.CallOnVisibleChanged(e);
        }

        protected override void SetLanguageResource()
        {
            // From here to PagedColumnsArray, each override hands the base lifecycle hook to the
            // matching pv.Call method and returns pv's result unchanged.
            pv.CallSetLanguageResource();
        }

        protected override void SetDataBindings()
        {
            pv.CallSetDataBindings();
        }

        protected override void HideColumns()
        {
            pv.CallHideColumns();
        }

        protected override void GetPrimaryKeys()
        {
            pv.CallGetPrimaryKeys();
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            return pv.CallLoadObjectFromId(pObjectId);
        }

        protected override void PreAddNewToView()
        {
            pv.CallPreAddNewToView();
        }

        protected override void PostAddNewToView()
        {
            pv.CallPostAddNewToView();
        }

        protected override bool SaveChanges()
        {
            return pv.CallSaveChanges();
        }

        protected override void PostSave()
        {
            pv.CallPostSave();
        }

        protected override void DeleteFromView()
        {
            pv.CallDeleteFromView();
        }

        protected override void UpdateChangesMadeControls()
        {
            pv.CallUpdateChangesMadeControls();
        }

        protected override bool CancelChanges()
        {
            return pv.CallCancelChanges();
        }

        protected override void RefreshStaticData(string pLookup)
        {
            pv.CallRefreshStaticData(pLookup);
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            return pv.CallGetParameters(pObjectId);
        }

        /// <summary>
        /// Invokes user control's method which adds a new personnel
        /// </summary>
        /// <returns>Guid of the new personnel</returns>
        protected override Guid CreateNewDevice()
        {
            return pv.CallCreateNewDevice();
        }

        protected override void SetFieldMappings()
        {
            pv.CallSetFieldMappings();
        }

        protected override ColumnCollection PagedColumnsArray()
        {
            // RefreshGrid uses this column list from pv for paged insert and update; hiding
            // columns uses LocalPagedColumnsArray.
            return pv.CallPagedColumnsArray();
        }
        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Invoked from PersonnelView user control to check whether
        /// there is any data in the grid or not
        /// </summary>
        /// <returns>true if there is data else false</returns>
        public bool GotPerson()
        {
            // A DataSet source reports its own GotData, and a paged source counts as having data
            // when Count is above 0. Any other source, null included, leaves the result false.
            bool gotPersons = false;
            DataSet ds = caGrid.DataSource as DataSet;
            if (ds != null)
            {
                gotPersons = ds.GotData();
            }
            else
            {
                PagedItemResultDataSet pds = caGrid.DataSource as PagedItemResultDataSet;
                if (pds != null)
                {
                    gotPersons = pds.Count > 0;
                }
            }

            return gotPersons;
        }

        /// <summary>
        /// Sets up the grid if big datasets are loaded and paging is needed.
        /// </summary>
        /// <param name="pagedItemResultList"></param>
        /// <param name="guidStr"></param>
        /// <param name="filteract"></param>
        public void SetupDataGrid(PagedItemResultDataSet pagedItemResultList, string guidStr, string[] filteract)
        {
            // Paged setup also sets the grid caption; SetupDataSetGrid below sets no caption and
            // passes a null filter.
            caGrid.SetupDataGrid(pagedItemResultList, guidStr, filteract);
            caGrid.Text = LanguageLoader.GetText("PersonnelView_Badgeholders");
        }

        /// <summary>
        /// Sets up the grid if small datasets are loaded and no paging is needed.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="guidStr"></param>
        public void SetupDataSetGrid(DataSet ds, string guidStr)
        {
            caGrid.SetupDataGrid(ds, guidStr, null);
        }

        void caGrid_SelectionChanged(object sender, EventArgs e)
        {
            this.pv.CallSelectionChanged(this.caGrid.CurrentSelectedObjectId);
        }

        public void UpdateCurrentPagedListItem(Hashtable pLookupHash,ColumnCollection pColumns,DataSet pData)
        {
            // After the current paged item is updated in place, Invalidate makes the grid repaint
            // it.
            caGrid.UpdateCurrentPagedListItem(pLookupHash, pColumns, pData);
            caGrid.Invalidate();
        }

        public bool OwnerRefreshGrid()
        {
            if (caGrid != null)
            {
                // Refreshes in Delete mode toward the item before the current one. The DataSet
                // branch of RefreshGrid always returns true, so controls are disabled and changes
                // reset only in paged mode, when the paged list ends empty.
                if (!this.RefreshGrid(caGrid.GetPrevItem(KeyFieldName), EditType.Delete))
                {
                    InternalDisableControls();
                    ResetChangesMade();
                }
            }
            // Returns true whatever the refresh did.
            return true;
        }

        private Hashtable LookupHash()
        {
            // Returns null, so paged inserts and updates in RefreshGrid get no lookup table.
            return null;
        }

        protected override bool RefreshGrid(Guid g, EditType pEditType)
        {
            // Returns the item count in paged mode and true in DataSet mode.
            bool success = false;
            //restore the cursor if some inactivation happened
            caEventArgs = null;
            DataSet ds = caGrid.DataSource as DataSet;
            //if gotperson was false then use the caGrid to be consistent and refresh
            if (ds == null)
            {
                // Paged mode, where DataSource is not a DataSet (null included): the list is
                // edited item by item from bc.WriteData.Data instead of being rebuilt.
                switch (pEditType)
                {
                    case EditType.Insert:
                        caGrid.AddPagedListItem(LookupHash(), PagedColumnsArray(), bc.WriteData.Data);
                        break;
                    case EditType.Delete:
                        caGrid.DeletePagedListItem();
                        // When the last paged row has been deleted, pv's grid source is dropped
                        // and pv resets its controls.
                        if (caGrid.Rows.Count.Equals(0))
                        {
                            pv.DataGrid.DataSource = null;
                            pv.CallSetupControlsForEdit();
                        }
                        break;
                    case EditType.Update:
                        caGrid.UpdateCurrentPagedListItem(LookupHash(), PagedColumnsArray(), bc.WriteData.Data);
                        break;
                    case EditType.Refresh:
                        if (pv != null)
                        {
                            // Refresh clears the current id on both sides, then reruns pv's search
                            // with PersonnelSearchType.None.
                            CurrentObjectId = Guid.Empty;
                            pv.ClearCurrentObjectId();
                            pv.PINCodeSSNSetup();
                            pv.FindPersonnel(PersonnelSearchType.None, null, false);
                        }
                        break;
                }
                // Paged mode succeeds only while the paged list still holds items, so deleting the
                // last item returns false.
                success = caGrid.GetPagedListCount > 0;
            }
            else
            {
                // DataSet mode: only a delete can clear the grid, and every other edit rebuilds it
                // from ds and selects g.
                bool clearDataSetGrid = pEditType.Equals(EditType.Delete);
                if (clearDataSetGrid) //delete condition
                {
                    // An "All" search clears only when no rows remain, while any other search
                    // clears when one row remains. For example, with a filtered search showing one
                    // row, a delete clears the grid; with three rows, the grid is rebuilt around
                    // g.
                    if (pv.LastSearchType == PersonnelSearchType.All)
                    {
                        clearDataSetGrid = caGrid.Rows.Count.Equals(0);
                    }
                    else
                    {
                        clearDataSetGrid = caGrid.Rows.Count.Equals(1);
                    }

                }
                if (clearDataSetGrid)
                {
                    ClearDataSetGrid();
                }
                else
                {
                    caGrid.SetupDataGrid(ds, g.ToString(), null);
                }
                success = true;
            }
            return success;
        }

        public void ClearDataSetGrid()
        {
            // With DataSource null, GotPerson returns false until the grid is set up again. pv
            // also reaches this method through OwnerClearDataSetGrid.
            this.caGrid.DataSource = null;
            pv.CallSetupControlsForEdit();
        }

        /// <summary>
        /// Enables and disables the gris
        /// </summary>
        /// <param name="enable">true to enable, else false</param>
        public void OwnerEnableGrid(bool enable)
        {
            this.caGrid.EnableDataGrid(enable);
        }

        public override bool CanCloseTab()
        {
            // The privacy timer is stopped and released before the base decides, even when
            // base.CanCloseTab then returns false; the null check makes a second call skip this
            // step.
            if (pv.privacyNotifyTimer != null)
            {
                pv.privacyNotifyTimer.Stop();
                pv.privacyNotifyTimer.Tick -= null;
                pv.privacyNotifyTimer = null;
            }
            return base.CanCloseTab();
        }

        /// <summary>
        /// Once loading is complete take the caObject id (this is not the key field, but object id of the personnel
        /// who is to be selected/highlighted. If string is 
        /// passed then that personnel is highlighted else the first personnel is selected. If no personnel is found
        /// we need to clear the right hand side controls.
        /// </summary>
        /// <param name="caObjectIdStr">object id in the string format</param> 
        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            // The base load runs first. A non-empty id selects that person, and new Guid throws
            // FormatException on a string that is not a GUID.
            base.LoadComplete(caObjectIdStr, filterAct);
            if (!string.IsNullOrEmpty(caObjectIdStr))
            {
                // Passes the base's event arguments to pv before the lookup, so pv's search sees
                // them.
                pv.caEventArgs = base.caEventArgs;
                pv.FindPersonnel(new Guid(caObjectIdStr));
            }
            else
            {
                // With no id, both sides drop their current id and pv runs a search with
                // PersonnelSearchType.None.
                CurrentObjectId = Guid.Empty;
                pv.ClearCurrentObjectId();
                pv.FindPersonnel(PersonnelSearchType.None, null, false);
            }
        }

        public override void DoRefresh()
        {
            // pv's search is cleared before the base refresh. The Refresh edit then reruns the
            // None search in paged mode, or rebuilds the DataSet grid around the selected id.
            pv.ClearSearch();
            base.DoRefresh();
            RefreshGrid(caGrid.CurrentSelectedObjectId, EditType.Refresh);
        }
        public void OwnerFocusGrid()
        {
            this.caGrid.Focus();
            // The status text is the localized label, a colon and the paged item count. With 12
            // items it reads as that label followed by ": 12".
            sbBadgeCnt.Text = String.Format("{0}: {1}", LanguageLoader.GetText("FindUsagesView_TotalBadges"),this.caGrid.PagedData.Count);
        }

        void caGrid_BeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            int count = caGrid.PagedData.Count;
        }

        #endregion Public Methods

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // caGrid and tbmPersonnel were built with this components container, so disposing
                // it releases them too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Badge");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Badge");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show All");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitPersonnelView));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Find");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.scPersonnel = new System.Windows.Forms.SplitContainer();
            this.caGrid = new VelriRex.Plugin.ControlLibrary.CAGrid(this.components);
            this.sbBadgeCnt = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this._PluginBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tbmPersonnel = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._PluginBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PluginBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._PluginBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.scPersonnel)).BeginInit();
            this.scPersonnel.Panel1.SuspendLayout();
            this.scPersonnel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbBadgeCnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbmPersonnel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.Size = new System.Drawing.Size(47, 14);
            // 
            // scPersonnel
            // 
            this.scPersonnel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scPersonnel.Location = new System.Drawing.Point(0, 0);
            this.scPersonnel.Name = "scPersonnel";
            // 
            // scPersonnel.Panel1
            // 
            this.scPersonnel.Panel1.Controls.Add(this.caGrid);
            this.scPersonnel.Panel1.Controls.Add(this.sbBadgeCnt);
            this.scPersonnel.Size = new System.Drawing.Size(490, 399);
            this.scPersonnel.SplitterDistance = 83;
            this.scPersonnel.TabIndex = 1;
            // 
            // caGrid
            // 
            this.caGrid.CustomSortingColumn = null;
            this.caGrid.DeviceColumn = null;
            this.caGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.caGrid.KeyFieldName = "caObjectID";
            this.caGrid.KeyPreviewFieldName = "";
            this.caGrid.Location = new System.Drawing.Point(0, 0);
            this.caGrid.Name = "caGrid";
            this.caGrid.PanelColumn = null;
            this.caGrid.Size = new System.Drawing.Size(83, 376);
            this.caGrid.TabIndex = 0;
            // 
            // sbBadgeCnt
            // 
            this.sbBadgeCnt.Location = new System.Drawing.Point(0, 376);
            this.sbBadgeCnt.Name = "sbBadgeCnt";
            this.sbBadgeCnt.Size = new System.Drawing.Size(83, 23);
            this.sbBadgeCnt.TabIndex = 1;
            this.sbBadgeCnt.Text = "Total Badges : 0";
            // 
            // _PluginBase_Toolbars_Dock_Area_Left
            // 
            this._PluginBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PluginBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._PluginBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._PluginBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PluginBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._PluginBase_Toolbars_Dock_Area_Left.Name = "_PluginBase_Toolbars_Dock_Area_Left";
            this._PluginBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 421);
            this._PluginBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbmPersonnel;
            // 
            // tbmPersonnel
            // 
            this.tbmPersonnel.DesignerFlags = 1;
            this.tbmPersonnel.DockWithinContainer = this;
            this.tbmPersonnel.ImageSizeLarge = new System.Drawing.Size(24, 24);
            this.tbmPersonnel.ImageSizeSmall = new System.Drawing.Size(24, 24);
            this.tbmPersonnel.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.tbmPersonnel.ShowQuickCustomizeButton = false;
            this.tbmPersonnel.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.tbmPersonnel.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.tbmPersonnel.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.tbmPersonnel.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.tbmPersonnel.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            this.tbmPersonnel.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.tbmPersonnel.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.tbmPersonnel.ToolbarSettings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.Solid;
            this.tbmPersonnel.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            this.tbmPersonnel.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.tbmPersonnel.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Hidden;
            this.tbmPersonnel.ToolbarSettings.UseLargeImages = Infragistics.Win.DefaultableBoolean.False;
            appearance2.Image = global::VelriRex.Personnel.Properties.Resources.Add;
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            buttonTool1.SharedPropsInternal.Caption = "New Badge";
            buttonTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance1.Image = global::VelriRex.Personnel.Properties.Resources.Delete2;
            buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            buttonTool2.SharedPropsInternal.Caption = "Delete Badge";
            buttonTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            buttonTool3.SharedPropsInternal.Caption = "Show All";
            buttonTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance4.Image = global::VelriRex.Personnel.Properties.Resources.Find2;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            buttonTool4.SharedPropsInternal.Caption = "Find";
            buttonTool4.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.tbmPersonnel.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            // 
            // _PluginBase_Toolbars_Dock_Area_Right
            // 
            this._PluginBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PluginBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._PluginBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._PluginBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PluginBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(490, 0);
            this._PluginBase_Toolbars_Dock_Area_Right.Name = "_PluginBase_Toolbars_Dock_Area_Right";
            this._PluginBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 421);
            this._PluginBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbmPersonnel;
            // 
            // _PluginBase_Toolbars_Dock_Area_Top
            // 
            this._PluginBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PluginBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._PluginBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._PluginBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PluginBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._PluginBase_Toolbars_Dock_Area_Top.Name = "_PluginBase_Toolbars_Dock_Area_Top";
            this._PluginBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(490, 0);
            this._PluginBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbmPersonnel;
            // 
            // _PluginBase_Toolbars_Dock_Area_Bottom
            // 
            this._PluginBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PluginBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._PluginBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._PluginBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PluginBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 421);
            this._PluginBase_Toolbars_Dock_Area_Bottom.Name = "_PluginBase_Toolbars_Dock_Area_Bottom";
            this._PluginBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(490, 0);
            this._PluginBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbmPersonnel;
            // 
            // SplitPersonnelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.scPersonnel);
            this.Controls.Add(this._PluginBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._PluginBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._PluginBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._PluginBase_Toolbars_Dock_Area_Top);
            this.Name = "SplitPersonnelView";
            this.Size = new System.Drawing.Size(490, 421);
            this.Controls.SetChildIndex(this._PluginBase_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._PluginBase_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._PluginBase_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._PluginBase_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.scPersonnel, 0);
            this.scPersonnel.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scPersonnel)).EndInit();
            this.scPersonnel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.caGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbBadgeCnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbmPersonnel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer generated code
    }
}
