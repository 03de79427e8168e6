/*
 * Edits script schedules: a grid lists them, and the tabs below edit row 0 of bc.WriteData's main
 * table plus its child table, whose rows hold the weekdays or month days of a weekly or monthly
 * schedule. SetDataBindings binds the main row to the controls, loads event categories and
 * subtypes, and copies child rows into the weekday and month controls. SaveChanges writes the
 * event link-up fields, validates, rebuilds child rows in UpdateChildTable, fixes ScheduleDateTime
 * for yearly and run-once schedules, saves and notifies the scheduler server. CurrentScheduleType
 * and DeviceCode are shared state written by the selection handlers. Devices can be listed only
 * after a category and then a subtype are chosen.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VelriRex.BL;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using CardAccess.SchedulerFrameWork;
using VelriRex.Messaging;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;


namespace VelriRex.Scripting
{
    /// <summary>
    /// This is the main view class for the Script Schedule View plug-in.
    /// </summary>
    public partial class ScriptScheduleView : PluginGridTabBase
    {
        /// <summary>
        /// Raised only by the PanelType setter, and only when the value really changes. The
        /// constructor subscribes _controller_PanelTypeChanged, so each change rebinds the panel
        /// list.
        /// </summary>
        public event EventHandler PanelTypeChanged;

        #region Public Properties

        /// <summary>
        /// Assigning the current value is a no-op and raises nothing. DataBindScriptStatus first
        /// sets AllPanels and then maybe another family, so one category change can raise the event
        /// twice: going from LocksPanels to category 46 raises it for AllPanels and again for
        /// LocksPanels.
        /// </summary>
        [CLSCompliant(false)]
        public PanelTypes PanelType
        {
            get { return panelType; }
            set
            {
                if (panelType != value)
                {
                    panelType = value;
                    if (PanelTypeChanged != null)
                        PanelTypeChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Plain wrapper over deviceType with no side effects.
        /// </summary>
        [CLSCompliant(false)]
        public DeviceType DeviceTypes
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        /// <summary>
        /// Key written into new child rows and compared with each child row's ScheduleID in
        /// UpdateChildTable. GetPrimaryKeys sets it from the grid. LoadObjectFromId and
        /// CreateNewDevice write the backing field directly.
        /// </summary>
        public int ScheduleID
        {
            get
            {
                return _ScheduleID;
            }
            set
            {
                _ScheduleID = value;
            }
        }
        /// <summary>
        /// Written by cmbScheduleType_ValueChanged and SetDataBindings. UpdateChildTable and
        /// SaveChanges branch on it, so it has to match the combo before saving. Assigning an equal
        /// value changes nothing, and no event is raised either way.
        /// </summary>
        public ScheduleType CurrentScheduleType
        {
            get
            {
                return _CurrentScheduleType;
            }
            set
            {
                if (_CurrentScheduleType == value)
                    return;
                _CurrentScheduleType = value;
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Subtype list fetched once by GetEventStatus and then kept. BindEventLinkUp and
        /// DataBindScriptStatus both filter its first table's DefaultView, so that RowFilter is
        /// shared and each of them clears it before setting its own.
        /// </summary>
        private DataSet dsStatus;
        /// <summary>
        /// Category list, loaded lazily on the first GetEventClassCatDefs call and reused
        /// afterwards.
        /// </summary>
        private DataSet dsCategory;
        /// <summary>
        /// Cached custom security level of the panel combo. The flag below ensures GetSecurityLevel
        /// is asked only once per view instance.
        /// </summary>
        private int securityLevelPanelDropDown;
        private bool dropdownPanelSecurityLevelLoaded;
        /// <summary>
        /// Same caching pair as the panel fields, here for the device combo.
        /// </summary>
        private int securityLevelDeviceDropDown;
        private bool dropdownDeviceSecurityLevelLoaded;

        /// <summary>
        /// Holds either a category number (set by DataBindScriptStatus) or the DeviceCode column of
        /// the chosen subtype (set by DataBindDevices). It picks the device table and forces the
        /// system-wide option for DSC800.
        /// </summary>
        private EventCats DeviceCode = EventCats.LiveEventServerConnection;

        private PanelTypes panelType;
        private DeviceType deviceType;
        private int _ScheduleID;
        private ScheduleType _CurrentScheduleType;
        #endregion


        /// <summary>
        /// InitializeComponent must run first so the handler subscription and
        /// SetupValueChangeEvents below find created controls.
        /// </summary>
        public ScriptScheduleView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Subscribed here so that every later PanelType change, including those made while
            // binding, swaps the panel combo's data source.
            PanelTypeChanged += new EventHandler(_controller_PanelTypeChanged);

            //Initiate the value change events to enable / disable save button
            SetupValueChangeEvents(scMain.Panel2);

            // Replaces the designer's fixed time mask with the application-wide date and time
            // format at run time.
            spnScheduleStartTime.MaskInput = LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE_SECOND;
        }

        /// <summary>
        /// Disables both tab pages as containers and also each control inside them and in the top
        /// panel. SetDataBindings turns only the two tab pages back on; it re-enables the tabs'
        /// child controls through PluginBase.SetupControls.
        /// </summary>
        protected override void InternalDisableControls()
        {
            tpGeneral.Enabled = false;
            tpEvent.Enabled = false;

            PluginBase.DisableControls(tpGeneral);
            PluginBase.DisableControls(tpEvent);
            PluginBase.DisableControls(pnlTop);
        }

        /// <summary>
        /// Overwrites every designer caption with its translated text. This has to run after
        /// InitializeComponent, or the designer strings would come back.
        /// </summary>
        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("ScriptSchedule_View_tpGeneral");
            tpEvent.Tab.Text = LanguageLoader.GetText("ScriptSchedule_View_tpEvent");

            // Event Link Up
            chkBadgeInfo.Text = LanguageLoader.GetText("String_SetLinkToRun");
            lblFacilityNumber.Text = LanguageLoader.GetText("String_FacilityCode");
            lblBadgeNumber.Text = LanguageLoader.GetText("String_BadgeNumber");

            lblScriptType.Text = LanguageLoader.GetText("String_SelScriptType");
            lblTypeStatus.Text = LanguageLoader.GetText("ScriptWizard_lblScriptTypeStatus");
            chkSystemWideScript.Text = LanguageLoader.GetText("String_SystemWideScript");
            lblPanel.Text = LanguageLoader.GetText("ScriptWizard_lblPanel");
            lblDevice.Text = LanguageLoader.GetText("ScriptWizard_lblDevice");

            grpScriptInfo.Text = LanguageLoader.GetText("String_ScheduleSettings");
            // The inherited name label is reused as the schedule-name caption, matching the
            // ScheduleName binding on txtDeviceName.
            lblDeviceName.Text = LanguageLoader.GetText("String_ScheduleName");


            lblScript.Text = LanguageLoader.GetText("ScriptSchedule_View_lblScript");
            chkIsScheduleEventDependant.Text = LanguageLoader.GetText("ScriptSchedule_View_chkIsScheduleEventDependant");
            chkRunIfOperatorLoggedOn.Text = LanguageLoader.GetText("ScriptSchedule_View_chkRunIfOperatorLoggedOn");
            chkScheduleStatus.Text = LanguageLoader.GetText("String_Enabled");
            lblScheduleTask.Text = LanguageLoader.GetText("ScriptSchedule_View_lblScheduleTask");
            lblStartTime.Text = LanguageLoader.GetText("String_Start_Time");

            grpScheduleWeekly.Text = LanguageLoader.GetText("ScriptSchedule_View_grpScheduleWeekly");
            lblWeeklySchedule.Text = LanguageLoader.GetText("ScriptSchedule_View_lblWeeklySchedule");
            chkMonday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkMonday");
            chkTuesday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkTuesday");
            chkWednesday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkWednesday");
            chkThursday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkThursday");
            chkFriday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkFriday");
            chkSaturday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkSaturday");
            chkSunday.Text = LanguageLoader.GetText("ScriptSchedule_View_chkSunday");

            grpScheduleMonthly.Text = LanguageLoader.GetText("ScriptSchedule_View_grpScheduleMonthly");
            lblDayOfMonth.Text = LanguageLoader.GetText("ScriptSchedule_View_lblDayOfMonth");
            lblDaysOfMonth.Text = LanguageLoader.GetText("ScriptSchedule_View_lblDaysOfMonth");

            grpScheduleRunOnce.Text = LanguageLoader.GetText("ScriptSchedule_View_grpScheduleRunOnce");
            lblRunOn.Text = LanguageLoader.GetText("ScriptSchedule_View_lblRunOn");

            grpScheduleYearly.Text = LanguageLoader.GetText("ScriptSchedule_View_grpScheduleYearly");
            lblYear.Text = LanguageLoader.GetText("ScriptSchedule_View_lblYear");

            lblServerName.Text = LanguageLoader.GetText("ScriptSchedule_View_ServerToRunTheScript");

            // Items are addressed by position: index 0 is the single-day option and index 1 the
            // range option. Other methods test CheckedIndex against these same numbers.
            rdoScheduleMonthly.Items[0].DisplayText = LanguageLoader.GetText("String_Day");
            rdoScheduleMonthly.Items[1].DisplayText = LanguageLoader.GetText("String_The");
            ultraLabel5.Text = LanguageLoader.GetText("String_To");

        }

        /// <summary>
        /// Binds cmbScriptType to the event categories, showing the translated name and using
        /// EventClassCatID as the value. The server is queried only while dsCategory is still null.
        /// The translation and the binding run again on every call against the same cached table.
        /// </summary>
        public void GetEventClassCatDefs()
        {

            QueryParamList queryListEvents = new QueryParamList();
            if (dsCategory == null)
                dsCategory = ClientData.GetLiveEventResultSet("eventclasscategorydefsForScript", queryListEvents);

            // With no table in the result, neither combo is rebound or enabled, and both keep
            // their previous state.
            if (dsCategory.Tables.Count > 0)
            {
                LanguageLoader.TranslateTable(dsCategory.Tables[0], "", "LangEventClassCatName");

                cmbScriptType.Enabled = true;

                //Clear databinding
                cmbScriptType.DataBindings.Clear();
                cmbScriptType.DataSource = dsCategory.Tables[0];
                cmbScriptType.DisplayMember = "LangEventClassCatName";
                cmbScriptType.ValueMember = "EventClassCatID";
                cmbScriptType.DataBind();
                cmbScriptTypeStatus.Enabled = true;
            }

        }

        /// <summary>
        /// Queries the subtype list on each call without caching; SetDataBindings caches the result
        /// in dsStatus. The first table gains a translated LangEventDescription column for display.
        /// </summary>
        public DataSet GetEventStatus()
        {
            DataSet _tempDataSetStatus = new DataSet();
            DataView dvTempSort = new DataView();
            QueryParamList queryListEvents = new QueryParamList();

            _tempDataSetStatus = ClientData.GetLiveEventResultSet("eventclassdefs", queryListEvents);


            if (_tempDataSetStatus.Tables.Count > 0)
            {
                LanguageLoader.TranslateTable(_tempDataSetStatus.Tables[0], "", "LangEventDescription");

                return _tempDataSetStatus;
            }

            // A null return leaves dsStatus null, so the next SetDataBindings call runs the query
            // again.
            return null;

        }

        /// <summary>
        /// Rebinds the whole editor to the current bc. The order matters: old bindings are cleared
        /// before new ones are added, and categories and subtypes are loaded before BindEventLinkUp
        /// looks them up. The child controls are reset before stored days are read back. In insert
        /// mode defaults are applied, and InsertMode is then switched off.
        /// </summary>
        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string tableName = bc.WriteData.MainTable;

            // Translates the display text of the schedule-type lookup table. The "String" argument
            // is passed as the resource prefix.
            LanguageLoader.TranslateTable(bc.StaticData.Data.Tables["ScheduleTypeLookup1"], "String", "DisplayMember");

            //Clear all existing bindings
            ClearAllBindings(scMain.Panel2);

            //Setup AlarmLink_Schedule Data Bindings
            cmbScriptID.DataBindings.Add(new Binding("Value", ds, "AlarmLink_Schedule.ScriptId"));
            txtDeviceName.DataBindings.Add(new Binding("Text", ds, "AlarmLink_Schedule.ScheduleName"));
            cmbScheduleType.DataBindings.Add(new Binding("Value", ds, "AlarmLink_Schedule.ScheduleTypeID"));
            spnScheduleStartTime.DataBindings.Add(new Binding("Value", ds, "AlarmLink_Schedule.ScheduleDateTime"));
            // The three checkbox bindings take their data member from PluginBase.BooleanNull with
            // the column name and bc, instead of a table-qualified path like the other bindings.
            chkScheduleStatus.DataBindings.Add(new Binding("Checked", ds, PluginBase.BooleanNull("ScheduleEnabled", bc)));
            chkIsScheduleEventDependant.DataBindings.Add(new Binding("Checked", ds, PluginBase.BooleanNull("IsScheduleEventDependent", bc)));
            chkRunIfOperatorLoggedOn.DataBindings.Add(new Binding("Checked", ds, PluginBase.BooleanNull("RunIfOperatorLoggedOn", bc)));
            spnFacility.DataBindings.Add(new Binding("Value", ds, "AlarmLink_Schedule.facility"));
            txtBadgeNumber.DataBindings.Add(new Binding("Text", ds, "AlarmLink_Schedule.Badge"));

            cmbWorkstation.DataBindings.Add(new Binding("Value", ds, "AlarmLink_Schedule.WorkstationID"));

            // Categories must be bound before BindEventLinkUp assigns cmbScriptType.Value, or no
            // matching item would be found.
            GetEventClassCatDefs();

            // dsStatus must be filled before BindEventLinkUp, which filters its first table.
            if (dsStatus == null)
                dsStatus = GetEventStatus();




            UpdateAllBindings(scMain.Panel2);

            // Wires CallValidateControl into the controls of the top panel and of both tabs, each
            // against the main table's name.
            PluginBase.SetupControls(pnlTop, bc, ds.Tables[tableName].TableName, new EventHandler(CallValidateControl));
            PluginBase.SetupControls(tpGeneral, bc, ds.Tables[tableName].TableName, new EventHandler(CallValidateControl));
            PluginBase.SetupControls(tpEvent, bc, ds.Tables[tableName].TableName, new EventHandler(CallValidateControl));

            tpGeneral.Enabled = true;
            tpEvent.Enabled = true;


            spnFacility.MaxValue = 10;
            // Loading an existing schedule needs row 0. ScheduleTypeID is unboxed straight to
            // ScheduleType, so the column must hold a value of the enum's underlying type.
            if (!InsertMode)
            {
                if (ds != null)
                {
                    if (ds.Tables[tableName].Rows.Count > 0)
                    {
                        ScheduleType stp = (ScheduleType)ds.Tables[tableName].Rows[0]["ScheduleTypeID"];
                        CurrentScheduleType = stp;
                        // The days and monthly values of the schedule shown before are cleared first.
                        InitChildControls();
                        // Only weekly and monthly schedules keep their days in child rows; a
                        // yearly one keeps its year inside ScheduleDateTime.
                        if (stp == ScheduleType.Weekly || stp == ScheduleType.Monthly)
                        {
                            SetupDataForChildTable(stp);
                        }
                        else if (stp == ScheduleType.Yearly)
                        {
                            // A stored ScheduleDateTime of 2031-03-05 08:00 shows 2031 in the year
                            // spinner.
                            spnScheduleYearly.Value = ((DateTime)ds.Tables[tableName].Rows[0]["ScheduleDateTime"]).Year;
                        }
                        BindEventLinkUp();
                    }
                }
            }
            else
            {
                // A new schedule starts at the current year and as system wide, meaning no panel
                // or device filter.
                spnScheduleYearly.Value = DateTime.Now.Year;
                chkSystemWideScript.Checked = true;
            }

            // The run-once picker shows the date of the bound start value. SaveChanges later joins
            // this date with the start time's clock part.
            cmbSchedulerRunOnce.Value = spnScheduleStartTime.DateTime;

            // Preselects the first script and workstation, clears both event selections, and
            // resets the day controls. InsertMode is then cleared so the next call takes the load
            // path.
            if (InsertMode)
            {
                if (cmbScriptID.Items.Count > 0)
                    cmbScriptID.SelectedIndex = 0;

                if (cmbWorkstation.Items.Count > 0)
                    cmbWorkstation.SelectedIndex = 0;

                cmbScriptType.SelectedIndex = -1;
                cmbScriptTypeStatus.SelectedIndex = -1;

                InitChildControls();
                InsertMode = false;
            }


            // The same BadgeLen value bounds typing in HandleBadgeKeys.
            txtBadgeNumber.MaxLength = ClientData.BadgeLen();

            caGrid.FormatDate("Last Edit");
            caGrid.SortGrid();
        }

        /// <summary>
        /// Enables only the immediate children of pControl; controls nested deeper keep their
        /// state.
        /// </summary>
        private static void EnableData(Control pControl)
        {
            foreach (Control lControl in pControl.Controls)
            {
                lControl.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the event link-up columns of row 0 into the Event tab. Each column must hold a
        /// convertible non-null value; badge is read as an unsigned 64-bit number. When
        /// EventClassID is positive and found in the subtypes, that subtype's category replaces the
        /// stored cat. For example, cat 5 with EventClassID 120, whose row has EventClassCategoryId
        /// 7, selects category 7.
        /// </summary>
        private void BindEventLinkUp()
        {
            DataTable ds = bc.WriteData.Data.Tables[bc.WriteData.MainTable];

            if (ds != null)
            {
                if (ds.Rows.Count > 0)
                {
                    int iCat = Convert.ToInt32(ds.Rows[0]["cat"]);
                    int status = Convert.ToInt32(ds.Rows[0]["status"]); //It is not required
                    int intPanelNo = Convert.ToInt32(ds.Rows[0]["pnlNo"]);
                    int intDeviceNo = Convert.ToInt32(ds.Rows[0]["deviceNo"]);
                    int intFacilityCode = Convert.ToInt32(ds.Rows[0]["facility"]);

                    ulong lngBadgeCode = Convert.ToUInt64(ds.Rows[0]["badge"]);

                    int intLinkStatus = Convert.ToInt32(ds.Rows[0]["EventClassID"]);

                    // The shared DefaultView may still carry a category filter from
                    // DataBindScriptStatus, so it is cleared before looking up this EventClassID.
                    dsStatus.Tables[0].DefaultView.RowFilter = string.Empty;
                    DataView dv = dsStatus.Tables[0].DefaultView;
                    // This is the same DefaultView that DataBindScriptStatus binds to
                    // cmbScriptTypeStatus. The filter stays on it until that method replaces it.
                    dv.RowFilter = string.Format("  EventClassID= {0} ", intLinkStatus);

                    if (dv.Count > 0 && intLinkStatus > 0)
                        iCat = Convert.ToInt32(dv[0]["EventClassCategoryId"]);

                    cmbScriptType.Value = iCat;
                    cmbScriptTypeStatus.Value = intLinkStatus;

                    // An empty string clears the combo's text when the stored value matched no
                    // item.
                    if (cmbScriptType.SelectedIndex == -1)
                        cmbScriptType.Value = "";

                    // Bind Script Panel
                    if (cmbScriptTypeStatus.SelectedIndex == -1)
                        cmbScriptTypeStatus.Value = "";

                    // Devices depend on the panel. If the panel is found, its devices are loaded
                    // before the stored device is selected; otherwise both combos are emptied.
                    cmbPanel.Value = intPanelNo;
                    if (cmbPanel.SelectedIndex != -1)
                    {
                        // DataBindDevices returns without binding when no subtype is selected. In
                        // that case cmbDevice stays empty and the next line clears it.
                        DataBindDevices(intPanelNo);

                        cmbDevice.Value = intDeviceNo;

                        if (cmbDevice.SelectedIndex == -1)
                            cmbDevice.Clear();
                    }
                    else
                    {
                        cmbPanel.Clear();
                        cmbDevice.Clear();
                    }

                    // Panel 0 with device 0 is how SaveChanges stores a system-wide link, so it is
                    // read back as the system-wide option.
                    if (intPanelNo == 0 && intDeviceNo == 0)
                        chkSystemWideScript.Checked = true;
                    else
                    {
                        chkSystemWideScript.Checked = false;
                        // Selects the stored device again after the system-wide box is unchecked,
                        // provided the list has items and the stored number is positive.
                        if (cmbDevice.Items.Count > 0 && intDeviceNo > 0)
                        {
                            cmbDevice.Value = intDeviceNo;
                        }
                    }

                    // Bind Badge Code information
                    if (lngBadgeCode > 0 || intFacilityCode > 0)
                    {
                        chkBadgeInfo.Checked = true;
                    }
                    else
                    {
                        chkBadgeInfo.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the panel table that belongs to the current PanelType. Any other value keeps the
        /// previous data source. The Enabled line can only turn the combo off, never on, so an
        /// empty list leaves it disabled.
        /// </summary>
        private void _controller_PanelTypeChanged(object sender, EventArgs e)
        {
            if (PanelType == PanelTypes.AllPanels)
                cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_Panel_GetALL3"];
            else if (PanelType == PanelTypes.TallatraPanels)
                cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_TallatraPanel_GetALL3"];
            else if (PanelType == PanelTypes.LocksPanels)
                cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_LockPanel_GetALL3"];
            else if (PanelType == PanelTypes.TelratixPanels)
                cmbPanel.DataSource = bc.StaticData.Data.Tables["ScriptWizard_TelratixPanel_GetALL3"];
            cmbPanel.DisplayMember = "DisplayMember";
            cmbPanel.ValueMember = "ValueMember";
            cmbPanel.Enabled = cmbPanel.Enabled && (cmbPanel.Items.Count > 0);
        }

        /// <summary>
        /// Applies the custom security level of the panel combo. 0 enables it unless the screen is
        /// read-only, 1 disables it and 2 hides it; any other level leaves it unchanged. A lookup
        /// result of -1 is treated like 0.
        /// </summary>
        private void EnablePanelControl()
        {
            //Check for the Security Level
            if (!dropdownPanelSecurityLevelLoaded)
            {
                securityLevelPanelDropDown = GetSecurityLevel(cmbPanel.Name);
                dropdownPanelSecurityLevelLoaded = true;
                if (securityLevelPanelDropDown.Equals(-1))
                {
                    securityLevelPanelDropDown = 0;
                }
            }

            if (securityLevelPanelDropDown == 0) //None
            {
                cmbPanel.Enabled = (SecurityLevel != (int)ScreenSecurityLevel.ReadOnly ? true : false);
            }
            else if (securityLevelPanelDropDown == 1) //ReadOnly
            {
                cmbPanel.Enabled = false;
            }
            else if (securityLevelPanelDropDown == 2)
            {
                //Hidden
                cmbPanel.Visible = false;
            }
        }

        /// <summary>
        /// Same rules as EnablePanelControl, applied to the device combo with its own cached level.
        /// </summary>
        private void EnableDeviceControl()
        {
            //Check for the Security Level
            if (!dropdownDeviceSecurityLevelLoaded)
            {
                securityLevelDeviceDropDown = GetSecurityLevel(cmbDevice.Name);
                dropdownDeviceSecurityLevelLoaded = true;
                if (securityLevelDeviceDropDown.Equals(-1))
                {
                    securityLevelDeviceDropDown = 0;
                }
            }

            if (securityLevelDeviceDropDown == 0) //None
            {
                cmbDevice.Enabled = (SecurityLevel != (int)ScreenSecurityLevel.ReadOnly ? true : false);
            }
            else if (securityLevelDeviceDropDown == 1) //ReadOnly
            {
                cmbDevice.Enabled = false;
            }
            else if (securityLevelDeviceDropDown == 2)
            {
                //Hidden
                cmbDevice.Visible = false;
            }
        }

        /// <summary>
        /// Looks up the per-control level under SecurityScreenName ("Script Scheduler"), not under
        /// ScreenName.
        /// </summary>
        private int GetSecurityLevel(string ctrlName)
        {
            return ToolbarHelper.GetCustomButtonSecurity(ctrlName, SecurityScreenName);

        }

        /// <summary>
        /// Takes the schedule key from the selected grid row only in Live display mode; otherwise
        /// ScheduleID keeps its previous value.
        /// </summary>
        protected override void GetPrimaryKeys()
        {
            if (ClientData.DisplayType == ClientAppDisplayType.Live)
            {
                ScheduleID = caGrid.GetIntFieldValue("ScheduleID");
            }
        }

        /// <summary>
        /// Hides the same columns HideColumnsArray lists, plus LastUpdated, then translates the
        /// headers with the "ScriptSchedule" prefix.
        /// </summary>
        protected override void HideColumns()
        {
            HideColumn("ScheduleID");
            HideColumn("ScriptID");
            HideColumn("ScheduleEnabled");
            HideColumn("caObjectID");
            HideColumn("LastUpdated");
            HideColumn("ScheduleTypeID");
            HideColumn("IsScheduleEventDependent");
            HideColumn("ScheduleDateTime");
            HideColumn("RunIfOperatorLoggedOn");

            HideColumn("PnlNO");
            HideColumn("DeviceNo");
            HideColumn("Cat");
            HideColumn("Status");
            HideColumn("Badge");
            HideColumn("Facility");
            HideColumn("WorkstationId");
            HideColumn("EventClassID");

            caGrid.TranslateColumns("ScriptSchedule");

            // Set the Grid caption
            caGrid.Text = GetEditorCaption;
        }

        /// <summary>
        /// Loads and binds all the <see cref="DataTable"/>'s in a <see cref="DataSet"/> to the UI.
        /// This function is called by the UtilityMain form.
        /// </summary>
        /// <param name="caObjectIdStr"><see cref="String"/> OID.</param>
        /// <param name="filterAct"><see cref="String"/> filter options.</param>
        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            base.LoadComplete(caObjectIdStr, filterAct);

            if (caGrid != null && caGrid.Rows.Count < 1)
            {
                SetControlVisible(false);
                spnScheduleStartTime.Visible = true;
            }
        }

        /// <summary>
        /// GetPrimaryKeys runs before the base load, so the ScheduleID that GetParameters adds is
        /// already the selected row's. After a successful load, group visibility and the combo
        /// security are brought in line with the loaded schedule.
        /// </summary>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();

            if (base.LoadObjectFromId(pObjectId))
            {
                // Called directly with null arguments; the handler ignores them and reads only
                // cmbScheduleType.
                cmbScheduleType_ValueChanged(null, null);


                EnablePanelControl();
                EnableDeviceControl();

                DataTable dt = bc.WriteData.Data.Tables[bc.WriteData.MainTable];

                if (dt.Rows.Count > 0)
                {
                    // The loaded row's ScheduleID replaces the value taken from the grid.
                    _ScheduleID = Convert.ToInt32(dt.Rows[0]["ScheduleID"]);
                    object objLastActivate = dt.Rows[0]["LastUpdated"];

                    // ToLocalTime treats a value of unspecified kind as UTC. A null LastUpdated
                    // shows the current time instead.
                    if (objLastActivate != DBNull.Value && objLastActivate != null)
                    {
                        SetLastChange(((DateTime)objLastActivate).ToLocalTime());
                    }
                    else
                    {
                        SetLastChange(DateTime.Now);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without saving when bc is missing or not ready, or when any check fails.
        /// Event-dependent schedules get their event columns from the Event tab; other schedules
        /// get all event columns set to 0. Then the data is validated, the child rows are rebuilt
        /// and the date is adjusted by type. Pending edits are committed, and the base save runs.
        /// </summary>
        protected override bool SaveChanges()
        {
            bool bRetVal = false;

            if ((bc != null) && (bc.BusinessLayerOk))
            {
                string tableName = bc.WriteData.MainTable;
                if (chkIsScheduleEventDependant.Checked)
                {
                    int iCat = 0;
                    int status = 0;
                    long lngBadgeCode = 0;
                    int intLinkStatus = 0;

                    // The check applies only when the schedule runs on an event: both a category
                    // and a subtype must be chosen.
                    if (cmbScriptType.SelectedIndex == -1 ||
                        cmbScriptTypeStatus.SelectedIndex == -1)
                    {
                        var itemDesc = LanguageLoader.GetText("ScriptWizard_headerEvent_Description");
                        PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                        return bRetVal;
                    }

                    // cat receives the selected subtype's DeviceCode column, not the category id.
                    // A subtype row with DeviceCode 4 stores cat 4. The DataSource must be the
                    // DataView that DataBindScriptStatus assigns.
                    int ordinal = ((DataView)cmbScriptTypeStatus.DataSource).Table.Columns["DeviceCode"].Ordinal;
                    iCat = Convert.ToInt32(((DataRowView)cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[ordinal]);
                    bc.WriteData.Data.Tables[tableName].Rows[0]["cat"] = iCat;
                    // Unboxed directly, so EventClassID values in the list must be int.
                    intLinkStatus = (int)cmbScriptTypeStatus.Value;
                    ordinal = ((DataView)cmbScriptTypeStatus.DataSource).Table.Columns["Status"].Ordinal;
                    status = Convert.ToInt32(((DataRowView)cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[ordinal]);
                    bc.WriteData.Data.Tables[tableName].Rows[0]["EventClassID"] = intLinkStatus;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["status"] = status;


                    // A badge that fails to parse is stored as 0. Facility is not written here
                    // because spnFacility's binding already carries it.
                    if (chkBadgeInfo.Checked)
                    {
                        long.TryParse(txtBadgeNumber.Text, out lngBadgeCode);
                        bc.WriteData.Data.Tables[tableName].Rows[0]["badge"] = lngBadgeCode;
                    }
                    else
                    {
                        bc.WriteData.Data.Tables[tableName].Rows[0]["badge"] = 0;
                        bc.WriteData.Data.Tables[tableName].Rows[0]["facility"] = 0;
                    }

                    // Stores 0 and 0, which BindEventLinkUp reads back as a system-wide link.
                    if (chkSystemWideScript.Checked)
                    {
                        bc.WriteData.Data.Tables[tableName].Rows[0]["pnlNo"] = 0;
                        bc.WriteData.Data.Tables[tableName].Rows[0]["deviceNo"] = 0;
                    }
                    else
                    {
                        if (cmbPanel.SelectedIndex != -1 && cmbPanel.Value != null)
                            bc.WriteData.Data.Tables[tableName].Rows[0]["pnlNo"] = cmbPanel.Value;
                        else
                            bc.WriteData.Data.Tables[tableName].Rows[0]["pnlNo"] = 0;

                        if (cmbDevice.SelectedIndex != -1 && cmbDevice.Value != null)
                        {
                            // When the subtype's DeviceCode is 20, the device number is stored as
                            // 0 even if a device is selected.
                            if (iCat != 20)
                                bc.WriteData.Data.Tables[tableName].Rows[0]["deviceNo"] = cmbDevice.Value;
                            else
                                bc.WriteData.Data.Tables[tableName].Rows[0]["deviceNo"] = 0;
                        }
                        else
                            bc.WriteData.Data.Tables[tableName].Rows[0]["deviceNo"] = 0;
                    }


                }

                else
                {
                    // Zeroing every event column makes a later load show a plain schedule marked
                    // as system wide.
                    bc.WriteData.Data.Tables[tableName].Rows[0]["EventClassID"] = 0;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["cat"] = 0;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["status"] = 0;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["pnlNo"] = 0;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["deviceNo"] = 0;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["badge"] = 0;
                    bc.WriteData.Data.Tables[tableName].Rows[0]["facility"] = 0;
                }

                // By this point the event columns have already been written to row 0. A failed
                // check returns false but leaves those values in the row.
                if (!ValidData())
                    return bRetVal;

                if (!IsValid(bc))
                    return bRetVal;

                // Runs before the date adjustments and relies on CurrentScheduleType matching the
                // selected type.
                UpdateChildTable();

                if (CurrentScheduleType == ScheduleType.Yearly)
                {
                    // The yearly date keeps month, day and time and moves only the year. For
                    // 2024-06-10 08:30 with year 2027, AddYears(3) gives 2027-06-10 08:30. A 29
                    // February start becomes 28 February in a non-leap target year.
                    DateTime StartTime = (DateTime)spnScheduleStartTime.Value;

                    // An empty spinner or a year below its minimum of 2007 falls back to the
                    // current year.
                    if (spnScheduleYearly.Value == null || ((int)spnScheduleYearly.Value < (int)spnScheduleYearly.MinValue))
                        spnScheduleYearly.Value = DateTime.Now.Year;


                    StartTime = StartTime.AddYears((int)spnScheduleYearly.Value - StartTime.Year);

                    bc.WriteData.Data.Tables[tableName].Rows[0]["ScheduleDateTime"] = StartTime;
                }

                else if (CurrentScheduleType == ScheduleType.RunOnce)
                {
                    // The run-once date comes from the picker and the clock time from the start
                    // editor. Run date 2025-09-01 with start 14:05:30 gives 2025-09-01 14:05:30,
                    // local kind. Both editors must hold a value for the casts.
                    DateTime StartTime = (DateTime)spnScheduleStartTime.Value;

                    DateTime RunDate = (DateTime)cmbSchedulerRunOnce.Value;

                    DateTime NewDate = new DateTime(RunDate.Year, RunDate.Month, RunDate.Day, StartTime.Hour, StartTime.Minute, StartTime.Second, StartTime.Millisecond, DateTimeKind.Local);

                    bc.WriteData.Data.Tables[tableName].Rows[0]["ScheduleDateTime"] = NewDate;
                }
                // Commits pending binding edits into the DataSet before the base class writes it.
                EndEdit();

                //Finally save changes
                if (base.SaveChanges())
                {
                    // The scheduler server is notified only after a successful base save.
                    NotifyScriptServer(_ScheduleID);
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Makes the child table match the on-screen days without touching rows that are still
        /// valid. For weekly schedules ScheduleExtraData is a DayOfWeek number from 0 (Sunday) to
        /// 6. Existing rows Mon(1) and Wed(3) with Mon and Fri checked keep row 1, delete row 3 and
        /// add row 5. Monthly rows hold day numbers 1 to 31. Other types only need one row with no
        /// extra data.
        /// </summary>
        private void UpdateChildTable()
        {
            DataTable dtChild = bc.WriteData.Data.Tables[bc.WriteData.ChildTable];
            if (CurrentScheduleType == ScheduleType.Weekly)
            {
                // Indexed by DayOfWeek value; an entry becomes true when this schedule already has
                // a row for that day.
                bool[] bWeekDay = new bool[7];

                foreach (DataRow dr in dtChild.Rows)
                {
                    // Rows already marked deleted cannot be read, so they are skipped.
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    // A row without extra data cannot name a day and is removed.
                    if (dr["ScheduleExtraData"] == System.DBNull.Value)
                    {
                        dr.Delete();
                        continue;
                    }
                    // Rows of other schedules are passed over by every weekday test. Unless their
                    // value is above 6, they remain as they are.
                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 5)
                    {
                        bWeekDay[5] = true;
                        if (!chkFriday.Checked)
                            dr.Delete();
                        continue;
                    }

                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 1)
                    {
                        bWeekDay[1] = true;
                        if (!chkMonday.Checked)
                            dr.Delete();
                        continue;
                    }

                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 6)
                    {
                        bWeekDay[6] = true;
                        if (!chkSaturday.Checked)
                            dr.Delete();
                        continue;
                    }
                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 0)
                    {
                        bWeekDay[0] = true;
                        if (!chkSunday.Checked)
                            dr.Delete();
                        continue;
                    }
                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 4)
                    {
                        bWeekDay[4] = true;
                        if (!chkThursday.Checked)
                            dr.Delete();
                        continue;
                    }
                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 2)
                    {
                        bWeekDay[2] = true;
                        if (!chkTuesday.Checked)
                            dr.Delete();
                        continue;
                    }

                    if ((int)dr["ScheduleID"] == ScheduleID && (int)dr["ScheduleExtraData"] == 3)
                    {
                        bWeekDay[3] = true;
                        if (!chkWednesday.Checked)
                            dr.Delete();
                        continue;
                    }
                    // Day numbers above Saturday cannot stand for a weekday.
                    if ((int)dr["ScheduleExtraData"] > 6)
                        dr.Delete();
                }
                // Adds a row for each checked day that had no row yet, each with a fresh
                // caObjectID.
                if (chkFriday.Checked)
                    if (!bWeekDay[5])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = 5;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
                if (chkMonday.Checked)
                    if (!bWeekDay[1])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = 1;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
                if (chkSaturday.Checked)
                    if (!bWeekDay[6])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dr["ScheduleExtraData"] = 6;
                        dtChild.Rows.Add(dr);
                    }
                if (chkSunday.Checked)
                    if (!bWeekDay[0])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = 0;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
                if (chkThursday.Checked)
                    if (!bWeekDay[4])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = 4;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
                if (chkTuesday.Checked)
                    if (!bWeekDay[2])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = 2;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
                if (chkWednesday.Checked)
                    if (!bWeekDay[3])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = 3;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
            }
            else if (CurrentScheduleType == ScheduleType.Monthly)
            {
                // Size 32 lets day numbers 1 to 31 index the array directly. Stored values for
                // this schedule must therefore lie between 0 and 31.
                bool[] days = new bool[32];
                int iStartDay = (int)spnScheduleMonthlyFrom.Value;
                int iEndDay = (int)spnScheduleMonthlyTo.Value;
                // Day mode keeps one day (From = To = the single spinner); range mode keeps From
                // to To.
                if (rdoScheduleMonthly.CheckedIndex == 0) //Day
                {
                    iStartDay = iEndDay = (int)spnDayOfMonth.Value;
                }
                else //The
                {
                    iStartDay = (int)spnScheduleMonthlyFrom.Value;
                    iEndDay = (int)spnScheduleMonthlyTo.Value;
                }
                foreach (DataRow dr in dtChild.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    if (dr["ScheduleExtraData"] == System.DBNull.Value)
                    {
                        dr.Delete();
                        continue;
                    }
                    int iDay = (int)dr["ScheduleExtraData"];

                    // Day mode: rows of this schedule other than the chosen day are deleted. Day
                    // 12 with rows 12 and 15 keeps 12, deletes 15 and adds nothing.
                    if (rdoScheduleMonthly.CheckedIndex == 0) //Day
                    {
                        if (ScheduleID == (int)dr["ScheduleID"])
                        {
                            if (iDay == (int)spnDayOfMonth.Value)
                            {
                                days[iDay] = true;
                            }

                            if (iDay < (int)spnDayOfMonth.Value ||
                               iDay > (int)spnDayOfMonth.Value)
                            {
                                dr.Delete();
                            }
                        }
                        iStartDay = (int)spnDayOfMonth.Value;
                        iEndDay = (int)spnDayOfMonth.Value;
                    }
                    else if (rdoScheduleMonthly.CheckedIndex == 1) //The
                        if (ScheduleID == (int)dr["ScheduleID"])
                        {
                            // Range mode marks every existing day of this schedule and deletes
                            // those outside the range. From 5 to 7 with rows 3 and 5 deletes 3,
                            // keeps 5, and the loop below adds 6 and 7.
                            days[iDay] = true;
                            if (iDay < iStartDay || iDay > iEndDay)
                                dr.Delete();
                        }
                }
                // Adds the missing days of the range. ValidData has already ensured From is not
                // greater than To for range mode.
                for (int i = iStartDay; i <= iEndDay; i++)
                {
                    if (!days[i])
                    {
                        DataRow dr = dtChild.NewRow();
                        dr["ScheduleID"] = ScheduleID;
                        dr["ScheduleExtraData"] = i;
                        dr["caObjectID"] = Guid.NewGuid().ToString();
                        dtChild.Rows.Add(dr);
                    }
                }
            }
            else if (CurrentScheduleType == ScheduleType.Daily || CurrentScheduleType == ScheduleType.Yearly || CurrentScheduleType == ScheduleType.RunNow || CurrentScheduleType == ScheduleType.RunOnce || CurrentScheduleType == ScheduleType.Undefined)
            {
                // A row is added only when the table is empty, so rows already present, such as
                // weekday rows from an earlier weekly setting, are kept unchanged.
                if (dtChild.Rows.Count < 1)
                {
                    DataRow dr = dtChild.NewRow();
                    dr["ScheduleID"] = ScheduleID;
                    dr["caObjectID"] = Guid.NewGuid().ToString();
                    dtChild.Rows.Add(dr);
                }
            }

        }

        /// <summary>
        /// After the base cancel, the day controls are rebuilt from the restored child rows for the
        /// type still shown in the combo. The event tab is rebound only for an existing schedule.
        /// </summary>
        protected override bool CancelChanges()
        {
            bool bRetVal = base.CancelChanges();

            // Bind Script Panel
            if (bRetVal && cmbScheduleType.SelectedItem != null)
            {
                ScheduleType stp = (ScheduleType)cmbScheduleType.SelectedItem.DataValue;
                InitChildControls();
                SetupDataForChildTable(stp);
                if (InsertMode == false)
                    BindEventLinkUp();
            }
            return bRetVal;
        }

        /// <summary>
        /// Stops at the first failing check and shows its message. Checks in order: a schedule
        /// name, a selected script, and the type-specific rule. An empty numeric editor counts as
        /// 0, because Convert.ToInt32 of null returns 0.
        /// </summary>
        private bool ValidData()
        {
            bool bRetVal = true;
            string itemDesc = "";
            if (txtDeviceName.Text == "")
            {
                bRetVal = false;
                itemDesc = LanguageLoader.GetText("ScriptSchedule_Msg_ScheduleName");
                PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                return bRetVal;
            }
            if (cmbScriptID.SelectedIndex < 0)
            {
                bRetVal = false;
                itemDesc = LanguageLoader.GetText("ScriptSchedule_Msg_Script");
                PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                return bRetVal;
            }
            // cmbScheduleType must have a selected item here, or the cast fails.
            ScheduleType stpType = (ScheduleType)cmbScheduleType.SelectedItem.DataValue;
            if (stpType == ScheduleType.Weekly)
            {
                if (!chkSunday.Checked && !chkMonday.Checked && !chkTuesday.Checked && !chkWednesday.Checked && !chkThursday.Checked && !chkFriday.Checked && !chkSaturday.Checked)
                {
                    bRetVal = false;
                    itemDesc = LanguageLoader.GetText("ScriptSchedule_Msg_DaysOfWeek");
                    PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                }
            }
            else if (stpType == ScheduleType.Monthly)
            {
                if (rdoScheduleMonthly.CheckedIndex == 0) //Day
                {
                    if (Convert.ToInt32(spnDayOfMonth.Value) == 0)
                    {
                        bRetVal = false;
                        itemDesc = LanguageLoader.GetText("ScriptSchedule_Msg_DayOfMonth");
                        PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                    }
                }
                else if (rdoScheduleMonthly.CheckedIndex == 1) //The
                {
                    // A range needs both ends set and From no greater than To; From 10 with To 4
                    // fails with the value-compare message.
                    if (Convert.ToInt32(spnScheduleMonthlyFrom.Value) == 0 || Convert.ToInt32(spnScheduleMonthlyTo.Value) == 0)
                    {
                        bRetVal = false;
                        itemDesc = LanguageLoader.GetText("ScriptSchedule_Msg_DayRange");
                        PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                    }
                    else if (Convert.ToInt32(spnScheduleMonthlyFrom.Value) > Convert.ToInt32(spnScheduleMonthlyTo.Value))
                    {
                        bRetVal = false;
                        itemDesc = LanguageLoader.GetText("ScriptSchedule_Msg_ValueCompare");
                        PluginBase.ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("String_ValidationFailed", true), itemDesc));
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Copies child rows into the day controls. Weekly rows check their weekday boxes, with a
        /// null value read as Monday. For monthly schedules one row selects single-day mode with
        /// that day. Several rows select range mode from the smallest to the largest day, so rows 3
        /// and 9 show as 3 to 9. InitChildControls must run first, because this method only ever
        /// sets checks.
        /// </summary>
        private void SetupDataForChildTable(ScheduleType scheduleType)
        {
            DataTable dtChild = bc.WriteData.Data.Tables[bc.WriteData.ChildTable];
            if (dtChild != null && dtChild.Rows.Count > 0)
            {
                // Sentinels that the first parsed day replaces in both directions.
                int iStartDay = int.MaxValue;
                int iEndDay = int.MinValue;

                foreach (DataRow dr in dtChild.Rows)
                {
                    if (scheduleType == ScheduleType.Monthly)
                    {
                        if (dtChild.Rows.Count > 1)
                        {
                            int iDay = 0;
                            if (dr["ScheduleExtraData"] != System.DBNull.Value)
                            {
                                // A value that fails to parse counts as day 0 and can become the
                                // range start.
                                int.TryParse(dr["ScheduleExtraData"].ToString(), out iDay);
                                if (iDay > iEndDay)
                                    iEndDay = iDay;
                                if (iDay < iStartDay)
                                    iStartDay = iDay;
                            }
                        }
                    }
                    else if (scheduleType == ScheduleType.Weekly)
                    {
                        DayOfWeek dayOfWeek = DayOfWeek.Monday;
                        if (dr["ScheduleExtraData"] != System.DBNull.Value)
                            dayOfWeek = (DayOfWeek)dr["ScheduleExtraData"];

                        switch (dayOfWeek)
                        {
                            case DayOfWeek.Friday:
                                {
                                    chkFriday.Checked = true;
                                    break;
                                }
                            case DayOfWeek.Monday:
                                {
                                    chkMonday.Checked = true;
                                    break;
                                }
                            case DayOfWeek.Saturday:
                                {
                                    chkSaturday.Checked = true;
                                    break;
                                }
                            case DayOfWeek.Sunday:
                                {
                                    chkSunday.Checked = true;
                                    break;
                                }
                            case DayOfWeek.Thursday:
                                {
                                    chkThursday.Checked = true;
                                    break;
                                }
                            case DayOfWeek.Tuesday:
                                {
                                    chkTuesday.Checked = true;
                                    break;
                                }
                            case DayOfWeek.Wednesday:
                                {
                                    chkWednesday.Checked = true;
                                    break;
                                }
                        }
                    }
                }
                if (scheduleType == ScheduleType.Monthly)
                {
                    if (dtChild.Rows.Count == 1)
                    {
                        int iDay = 0;
                        if (dtChild.Rows[0]["ScheduleExtraData"] != System.DBNull.Value)
                        {
                            int.TryParse(dtChild.Rows[0]["ScheduleExtraData"].ToString(), out iDay);
                            spnDayOfMonth.Value = iDay;
                            rdoScheduleMonthly.CheckedIndex = 0;
                            spnScheduleMonthlyFrom.Value = 1;
                            spnScheduleMonthlyTo.Value = 1;
                            spnScheduleMonthlyFrom.Enabled = false;
                            spnScheduleMonthlyTo.Enabled = false;
                        }
                    }
                    else if (dtChild.Rows.Count > 1)
                    {
                        rdoScheduleMonthly.CheckedIndex = 1;
                        spnScheduleMonthlyFrom.Value = iStartDay;
                        spnScheduleMonthlyTo.Value = iEndDay;
                        spnDayOfMonth.Value = 1;
                        spnDayOfMonth.Enabled = false;
                    }
                }

            }

        }

        private void ValidateMonthlySchedule()
        {

        }
        /// <summary>
        /// Shows or hides all four schedule groups and the start-time editor together; lblStartTime
        /// is not included.
        /// </summary>
        private void SetControlVisible(bool b)
        {
            grpScheduleWeekly.Visible = b;
            grpScheduleMonthly.Visible = b;
            grpScheduleYearly.Visible = b;
            grpScheduleRunOnce.Visible = b;

            spnScheduleStartTime.Visible = b;
        }
        /// <summary>
        /// Shows everything, lets fieldSecurityComponent hide what the user may not see, then hides
        /// the groups that do not belong to the chosen type. Self-assignments such as
        /// grpScheduleWeekly.Visible = grpScheduleWeekly.Visible keep whatever the security pass
        /// left. Each chosen group moves to (6, 66), so all of them use the same slot. With no
        /// selection the type is Daily, which shows no group.
        /// </summary>
        private void cmbScheduleType_ValueChanged(object sender, EventArgs e)
        {
            SetControlVisible(true);

            fieldSecurityComponent.ApplySecurity();

            chkRunIfOperatorLoggedOn.Visible = false;

            ScheduleType stpType = ScheduleType.Daily;
            if (cmbScheduleType.SelectedItem != null)
                stpType = (ScheduleType)cmbScheduleType.SelectedItem.DataValue;

            if (stpType == ScheduleType.Weekly)
            {
                grpScheduleMonthly.Visible = false;
                grpScheduleRunOnce.Visible = false;
                grpScheduleYearly.Visible = false;
                // Copies the editor's visibility after security onto its label as well.
                spnScheduleStartTime.Visible = lblStartTime.Visible = spnScheduleStartTime.Visible;
                grpScheduleWeekly.Visible = (grpScheduleWeekly.Visible);
                grpScheduleWeekly.Location = new Point(6, 66);

                chkSunday.Enabled = true;
                chkMonday.Enabled = true;
                chkTuesday.Enabled = true;
                chkWednesday.Enabled = true;
                chkThursday.Enabled = true;
                chkFriday.Enabled = true;
                chkSaturday.Enabled = true;
            }
            else if (stpType == ScheduleType.Monthly)
            {
                grpScheduleWeekly.Visible = false;
                grpScheduleRunOnce.Visible = false;
                grpScheduleYearly.Visible = false;
                spnScheduleStartTime.Visible = lblStartTime.Visible = spnScheduleStartTime.Visible;
                grpScheduleMonthly.Visible = (grpScheduleMonthly.Visible);
                grpScheduleMonthly.Location = new Point(6, 66);
                rdoScheduleMonthly.Enabled = true;
                spnDayOfMonth.Enabled = true;
            }
            else if (stpType == ScheduleType.Yearly)
            {
                grpScheduleWeekly.Visible = false;
                grpScheduleMonthly.Visible = false;
                grpScheduleRunOnce.Visible = false;
                spnScheduleStartTime.Visible = lblStartTime.Visible = spnScheduleStartTime.Visible;
                grpScheduleYearly.Visible = (grpScheduleYearly.Visible);
                grpScheduleYearly.Location = new Point(6, 66);
                spnScheduleYearly.Enabled = true;
            }
            else if (stpType == ScheduleType.RunOnce)
            {
                grpScheduleWeekly.Visible = false;
                grpScheduleMonthly.Visible = false;
                grpScheduleYearly.Visible = false;
                spnScheduleStartTime.Visible = lblStartTime.Visible = spnScheduleStartTime.Visible;
                grpScheduleRunOnce.Visible = (grpScheduleRunOnce.Visible);
                grpScheduleRunOnce.Location = new Point(6, 66);
                cmbSchedulerRunOnce.Enabled = true;

                // Switching to run-once from another type starts the picker at now. Re-selecting
                // the same type keeps the stored date.
                if (stpType != CurrentScheduleType)
                {
                    cmbSchedulerRunOnce.Value = DateTime.Now;
                }
            }
            else if (stpType == ScheduleType.RunNow)
            {
                grpScheduleWeekly.Visible = false;
                grpScheduleMonthly.Visible = false;
                grpScheduleRunOnce.Visible = false;
                grpScheduleYearly.Visible = false;
                // Run-now has no start time, so the editor and its label are hidden whatever their
                // state.
                spnScheduleStartTime.Visible = lblStartTime.Visible = (spnScheduleStartTime.Visible) ? false : false;
            }
            else
            {
                grpScheduleWeekly.Visible = false;
                grpScheduleMonthly.Visible = false;
                grpScheduleRunOnce.Visible = false;
                grpScheduleYearly.Visible = false;
                spnScheduleStartTime.Visible = lblStartTime.Visible = spnScheduleStartTime.Visible;
            }
            // Updated last, because the run-once branch compares against the previous type.
            CurrentScheduleType = stpType;

        }

        private void spnScheduleMonthlyTo_Leave(object sender, EventArgs e)
        {
            if (rdoScheduleMonthly.CheckedIndex == 1)
            {
                ValidateMonthlySchedule();
            }
        }

        private void spnScheduleMonthlyFrom_Leave(object sender, EventArgs e)
        {
            if (rdoScheduleMonthly.CheckedIndex == 1)
            {
                ValidateMonthlySchedule();
            }
        }

        /// <summary>
        /// Option 0 (Day) enables the single-day spinner; option 1 enables the From and To spinners
        /// instead.
        /// </summary>
        private void rdoScheduleMonthly_ValueChanged(object sender, EventArgs e)
        {
            bool enabled = (rdoScheduleMonthly.CheckedIndex == 0) ? true : false;
            spnDayOfMonth.Enabled = enabled;

            spnScheduleMonthlyFrom.Enabled = !enabled;
            spnScheduleMonthlyTo.Enabled = !enabled;
        }

        private void spnDayOfMonth_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reapplies the custom security to both combos, then hides the panel and device area and
        /// disables both combos while the link is system wide. For DSC800 the box is forced on: if
        /// the user unchecks it, setting it back raises this handler once more, and that nested
        /// pass finds it already checked.
        /// </summary>
        private void chkSystemWideScript_CheckedChanged(object sender, EventArgs e)
        {
            //Check for the Security Level
            EnablePanelControl();
            EnableDeviceControl();

            //System wide script option is forced in case of DSC800 event
            if (DeviceCode == EventCats.DSC800)
            {
                chkSystemWideScript.Checked = true;
            }
            pnlHardwareInfo.Visible = !chkSystemWideScript.Checked;

            cmbPanel.Enabled = cmbPanel.Enabled && (!chkSystemWideScript.Checked);
            cmbDevice.Enabled = cmbDevice.Enabled && (!chkSystemWideScript.Checked);
        }

        /// <summary>
        /// A subtype cannot be edited until a category is chosen.
        /// </summary>
        private void cmbScriptTypeStatus_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cmbScriptType.SelectedItem == null)
                e.Cancel = true;
        }

        /// <summary>
        /// Any panel change clears the device; the list is rebuilt only while the device area is
        /// visible.
        /// </summary>
        private void cmbPanel_SelectionChanged(object sender, EventArgs e)
        {
            cmbDevice.Clear();

            if (cmbPanel.SelectedItem != null && pnlDevice.Visible)
                DataBindDevices(Convert.ToInt32(cmbPanel.SelectedItem.DataValue));
        }

        /// <summary>
        /// Fills the device list for the chosen panel. The device table depends on the DeviceCode
        /// of the selected subtype. With no subtype nothing is bound. A Telratix code without a table,
        /// or a non-Telratix panel with an unknown code, leaves the list with no data source.
        /// </summary>
        private void DataBindDevices(int panelID)
        {
            // Clears first, so an early return leaves the device combo empty.
            cmbDevice.Clear();

            if (cmbPanel.SelectedItem != null)
            {
                System.Data.DataView dv = new DataView();
                if (cmbScriptTypeStatus.SelectedItem != null)
                {
                    // The subtype's DeviceCode replaces the category number that
                    // DataBindScriptStatus stored in DeviceCode.
                    int ordinal = ((DataView)cmbScriptTypeStatus.DataSource).Table.Columns["DeviceCode"].Ordinal;
                    DeviceCode = (EventCats)Convert.ToInt32(((DataRowView)cmbScriptTypeStatus.SelectedItem.ListObject).Row.ItemArray[ordinal]);
                }
                else
                {
                    return;
                }

                if (DeviceCode == EventCats.CatRdr || DeviceCode == EventCats.CatWLock
                    || DeviceCode == EventCats.Unlock
                    )
                {
                    dv = bc.StaticData.Data.Tables["ScriptWizard_Reader_GetALL3"].DefaultView;
                    // The filter is set on the static table's shared DefaultView, so it also
                    // applies wherever else that view is bound. panelID is an int, so the filter
                    // text is always a plain number.
                    dv.RowFilter = "PnlRef = " + panelID;
                }
                else if (DeviceCode == EventCats.CatInp)
                {
                    dv = bc.StaticData.Data.Tables["ScriptWizard_Input_GetALL3"].DefaultView;
                    dv.RowFilter = "PnlRef = " + panelID;
                }
                else if (DeviceCode == EventCats.CatLnk)
                {
                    dv = bc.StaticData.Data.Tables["ScriptWizard_Link_GetALL3"].DefaultView;
                    dv.RowFilter = "PnlRef = " + panelID;
                }
                else if (DeviceCode == EventCats.CatRel)
                {
                    dv = bc.StaticData.Data.Tables["ScriptWizard_Relay_GetALL3"].DefaultView;
                    dv.RowFilter = "PnlRef = " + panelID;
                }
                else if (DeviceCode == EventCats.CatAlp)
                {
                    dv = bc.StaticData.Data.Tables["ScriptWizard_ActivityLink_GetALL3"].DefaultView;
                    dv.RowFilter = "PnlRef = " + panelID;
                }
                else if (DeviceCode == EventCats.Category_Counter)
                {
                    dv = bc.StaticData.Data.Tables["ScriptWizard_CategoryCounters_GetALL3"].DefaultView;
                    dv.RowFilter = "PnlRef = " + panelID;
                }
                else if (PanelType == PanelTypes.TelratixPanels)
                {
                    dv = null;

                    if (DeviceCode == EventCats.CatTELRATIXArea)
                    {
                        dv = bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelArea_GetALL3"].DefaultView;
                        dv.RowFilter = "AlarmPanelID = " + panelID;
                    }
                    else if (DeviceCode == EventCats.CatTELRATIXRelay)
                    {
                        dv = bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelRelays_GetALL3"].DefaultView;
                        dv.RowFilter = "AlarmPanelID = " + panelID;
                    }
                    else if (DeviceCode == EventCats.CatTELRATIXZone)
                    {
                        dv = bc.StaticData.Data.Tables["ScriptWizard_TelratixPanelZones_GetALL3"].DefaultView;
                        dv.RowFilter = "AlarmPanelID = " + panelID;
                    }
                }

                cmbDevice.DataSource = dv;
                cmbDevice.DisplayMember = "DisplayMember";
                cmbDevice.ValueMember = "ValueMember";
                // Can only turn the combo off, so an empty list disables it.
                cmbDevice.Enabled = cmbDevice.Enabled && (cmbDevice.Items.Count > 0);
            }
        }

        /// <summary>
        /// Device editing needs a panel, unless the panel area is hidden for area categories, where
        /// LoadDevice fills the list without one.
        /// </summary>
        private void cmbDevice_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cmbPanel.SelectedItem == null && pnlPanel.Visible)
                e.Cancel = true;
        }

        /// <summary>
        /// A new category invalidates the subtype, panel and device, so all three are cleared
        /// before subtypes are rebound.
        /// </summary>
        private void cmbScriptType_SelectionChanged(object sender, EventArgs e)
        {
            cmbScriptTypeStatus.Clear();
            cmbPanel.Clear();
            cmbDevice.Clear();
            if (cmbScriptType.SelectedItem != null)
            {
                DataBindScriptStatus(Convert.ToInt32(cmbScriptType.SelectedItem.DataValue));
            }
        }

        /// <summary>
        /// Filters the subtypes to the chosen category and sets the panel family from the category
        /// number: 10 is CommendBP, 46 is Lock, 30 to 33 are Telratix, and anything else is
        /// Microprocessor. Setting PanelType raises PanelTypeChanged, which rebinds the panel list.
        /// A category of 0 or less binds nothing.
        /// </summary>
        private void DataBindScriptStatus(int eventCategory)
        {
            DataView dv = null;
            if (eventCategory > 0) //NONE
            {
                // Clears any EventClassID filter that BindEventLinkUp left on the shared view.
                dsStatus.Tables[0].DefaultView.RowFilter = string.Empty;
                dv = dsStatus.Tables[0].DefaultView;
                dv.RowFilter = "EventClassCategoryID = " + eventCategory;
            }
            if (dv != null)
            {
                cmbScriptTypeStatus.Clear();
                cmbScriptTypeStatus.DataBindings.Clear();
                cmbScriptTypeStatus.DataSource = dv;
                cmbScriptTypeStatus.DisplayMember = "LangEventDescription";
                cmbScriptTypeStatus.ValueMember = "EventClassID";

                // Reset first, so any category outside the special numbers ends up with all
                // panels.
                PanelType = PanelTypes.AllPanels;

                if (eventCategory == 10)
                {
                    PanelType = PanelTypes.TallatraPanels;
                }
                else if (eventCategory == 46)
                {
                    PanelType = PanelTypes.LocksPanels;
                }
                else if (eventCategory >= 30 && eventCategory <= 33)
                {
                    PanelType = PanelTypes.TelratixPanels;
                }

                // The category number is cast into the EventCats space for the checks below, until
                // DataBindDevices replaces it with the subtype's code.
                DeviceCode = (EventCats)eventCategory;
                if (DeviceCode == EventCats.Activity_Changed ||
                    DeviceCode == EventCats.Unlock_Request_Denied ||
                    DeviceCode == EventCats.TelratixMonitoringServerAuditMessages)
                {
                    pnlDevice.Visible = false;
                }
                else
                {
                    pnlDevice.Visible = true;
                }

                if (DeviceCode == EventCats.DSC800)
                {
                    chkSystemWideScript.Checked = true;
                }
                // These area categories hide the panel choice and list devices without a panel
                // filter.
                if (DeviceCode == EventCats.CatAreaLockdown || DeviceCode == EventCats.CatApbArea)
                {
                    pnlPanel.Visible = false;
                    LoadDevice();
                }
                else
                {
                    pnlPanel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Lists APB areas or lockdown areas without a panel filter. Any other DeviceCode binds an
        /// empty view with no table. Unlike DataBindDevices, this can enable the combo when items
        /// exist.
        /// </summary>
        private void LoadDevice()
        {
            cmbDevice.Clear();
            DataView dv = new DataView();

            if (DeviceCode == EventCats.CatApbArea)
            {
                dv = bc.StaticData.Data.Tables["ScriptWizard_APBAreas_GetALL3"].DefaultView;
            }
            else if (DeviceCode == EventCats.CatAreaLockdown)
            {
                dv = bc.StaticData.Data.Tables["ScriptWizard_LockDownAreas_GetALL3"].DefaultView;
            }

            cmbDevice.DataSource = dv;
            cmbDevice.DisplayMember = "DisplayMember";
            cmbDevice.ValueMember = "ValueMember";
            cmbDevice.Enabled = cmbDevice.Items.Count > 0;
        }
        private void chkIsScheduleEventDependant_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the tab at index 1 only while the schedule runs on an event, and re-enables
            // its two option checkboxes on every change.
            this.tcMain.Tabs[1].Visible = chkIsScheduleEventDependant.Checked;
            chkBadgeInfo.Enabled = true;
            chkSystemWideScript.Enabled = true;
        }

        private void chkBadgeInfo_CheckedChanged(object sender, EventArgs e)
        {
            // The facility and badge fields are editable only while a specific badge is requested.
            pnlBadge.Enabled = chkBadgeInfo.Checked;
        }
        #region Binding Child Controls

        /// <summary>
        /// Resets to single-day mode on day 1, range 1 to 1 disabled, and every weekday unchecked.
        /// SetupDataForChildTable only sets values, so this reset keeps the previous schedule's
        /// days from carrying over.
        /// </summary>
        private void InitChildControls()
        {
            rdoScheduleMonthly.CheckedIndex = 0;
            spnDayOfMonth.Value = 1;
            spnDayOfMonth.Enabled = true;
            spnScheduleMonthlyFrom.Value = 1;
            spnScheduleMonthlyTo.Value = 1;
            spnScheduleMonthlyFrom.Enabled = false;
            spnScheduleMonthlyTo.Enabled = false;
            chkSunday.Checked = false;
            chkMonday.Checked = false;
            chkTuesday.Checked = false;
            chkWednesday.Checked = false;
            chkThursday.Checked = false;
            chkFriday.Checked = false;
            chkSaturday.Checked = false;
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// Also used as the grid caption by HideColumns.
        /// </summary>
        protected override string GetEditorCaption
        {
            get
            {
                // Caption for ScriptScheduler
                return LanguageLoader.GetText("String_ScriptScheduler");
            }
        }

        protected override string GetDataItemName
        {
            get
            {
                return "scriptScheduleGrid";
            }
        }
        /// <summary>
        /// Same columns as HideColumns except LastUpdated.
        /// </summary>
        protected override ArrayList HideColumnsArray()
        {
            return new ArrayList() {
                                       "ScheduleID",
                                       "ScriptID",
                                       "ScheduleEnabled",
                                       "caObjectID",
                                       "ScheduleTypeID",
                                       "IsScheduleEventDependent",
                                       "ScheduleDateTime",
                                       "RunIfOperatorLoggedOn",

                                    "PnlNO",
                                    "DeviceNo",
                                    "Cat",
                                    "Status",
                                    "Badge",
                                    "Facility",
                                    "WorkstationId",
                                    "EventClassID"
                                   };
        }

        public override bool NoContextMenu
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region ScreenName

        /// <summary>
        /// Differs from SecurityScreenName ("Script Scheduler"), which the control security lookups
        /// use.
        /// </summary>
        protected override string ScreenName
        {
            get
            {
                return "ScriptScheduler";
            }
        }

        #endregion

        /// <summary>
        /// Sends the object id and the current _ScheduleID, so _ScheduleID must be set before the
        /// base load builds the query.
        /// </summary>
        protected override VelriRex.KnownObjects.QueryParamList GetParameters(System.Guid objectID)
        {
            VelriRex.KnownObjects.QueryParamList ObjectReplacementList = new VelriRex.KnownObjects.QueryParamList();

            ObjectReplacementList.AddParam("caObjectID", DbType.Guid, objectID);
            ObjectReplacementList.AddParam("ScheduleID", DbType.Int32, _ScheduleID);
            return ObjectReplacementList;
        }

        /// <summary>
        /// Opens a subscriber for the scheduler, activates it only for this one send, and sends a
        /// coded message whose text is the schedule id. It is deactivated afterwards.
        /// </summary>
        private void NotifyScriptServer(int ScheduleID)
        {
            SubscriberObject subscriberServer = new SubscriberObject("CardAccess.Scripting.ScriptScheduler");
            subscriberServer.Active = true;
            caCodedMessageData data = new caCodedMessageData();
            data.CodedMessageId = 21112;
            data.CodedMessageStr = ScheduleID.ToString();
            subscriberServer.SendToServer(1234, "Schedule Changed", data);
            subscriberServer.Active = false;
        }
        /// <summary>
        /// After the base adds a row, visibility is synced with the new schedule's type.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();
            cmbScheduleType_ValueChanged(null, null);
        }
        /// <summary>
        /// Creates the record through ClientData and fills defaults. ScheduleTypeID 1 matches the
        /// Daily item in cmbScheduleType, and _CurrentScheduleType is set to Daily to agree. Every
        /// event column is 0, which reads back as a system-wide, non-event schedule. On error, it
        /// shows the message and returns Guid.Empty.
        /// </summary>
        protected override Guid CreateNewDevice()
        {
            Guid retVal = new Guid();

            string strErrorMessage = string.Empty;
            bc = ClientData.AddNewScriptSchedule(ref strErrorMessage);

            if (string.IsNullOrEmpty(strErrorMessage))
            {
                AddingNew = true;

                retVal = Guid.NewGuid();
                // The new id is both stored in the row and returned to the caller.
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["caObjectID"] = retVal;
                _ScheduleID = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScheduleID"]);
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScheduleName"] = "Default Schedule Name";
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScheduleTypeID"] = 1;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["isScheduleEventDependent"] = false;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScheduleEnabled"] = true;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScheduleDateTime"] = DateTime.Now;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["RunIfOperatorLoggedOn"] = true;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScriptID"] = 1;
                _CurrentScheduleType = ScheduleType.Daily;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["EventClassID"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["cat"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["status"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["pnlNo"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["deviceNo"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["badge"] = 0;
                bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["facility"] = 0;
            }
            else
            {
                retVal = Guid.Empty;
                PluginBase.ShowMessage(strErrorMessage);
            }

            return retVal;
        }
        protected override bool DeleteItem()
        {
            // The id is read before the base delete so it can still be sent to the server
            // afterwards.
            int intScheduleID = Convert.ToInt32(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["ScheduleID"]);

            bool boolRetVal = base.DeleteItem();

            // The server is told only when the delete succeeded.
            if (boolRetVal)
                NotifyScriptServer(intScheduleID);

            return boolRetVal;
        }

        /// <summary>
        /// The getter always returns the start-time editor. The setter passes values to the base,
        /// which this getter never reads.
        /// </summary>
        protected override System.Windows.Forms.Control ControlToFocus
        {
            get { return this.spnScheduleStartTime; }
            set { base.ControlToFocus = value; }
        }

        private void txtBadgeNumber_KeyDown(object sender, KeyEventArgs e)
        {
            HandleBadgeKeys(e);
        }

        /// <summary>
        /// Filters badge keystrokes. Any key with Shift is dropped. Codes 58 to 94 and above 105
        /// are dropped, while codes below 48, such as Backspace and arrows, pass. offset turns a
        /// digit code into its digit: top-row '7' is 55, and 55 - (47 + 1) = 7; NumPad7 is 103, and
        /// 103 - (95 + 1) = 7.
        /// </summary>
        private void HandleBadgeKeys(KeyEventArgs e)
        {
            int TOP_KEY_NUM_MAX = 57;
            int NORM_KEY_NUM_MIN = 47;
            int NUM_PAD_MAX = 105;
            int NUM_PAD_MIN = 95;
            int offset;
            if (e.Modifiers == Keys.Shift)
            {
                e.SuppressKeyPress = true;
                return;
            }
            offset = e.KeyValue > TOP_KEY_NUM_MAX ? NUM_PAD_MIN : NORM_KEY_NUM_MIN;
            if ((e.KeyValue > TOP_KEY_NUM_MAX && e.KeyValue < NUM_PAD_MIN) || (e.KeyValue > NUM_PAD_MAX))
            {
                e.SuppressKeyPress = true;
                return;
            }
            string strBadgeNumber = txtBadgeNumber.Text;
            int intBadgeLength = ClientData.BadgeLen();
            // Only codes 48 to 57 and 95 to 105 get this far above 47; the two tests together mean
            // any code above 47.
            if (e.KeyValue > NORM_KEY_NUM_MIN || e.KeyValue > NUM_PAD_MIN)
            {
                // Checked only once the text already reaches BadgeLen, or more than 11 characters
                // when FacBadge is set. With BadgeLen 5 and text "52428", the parse gives 52428,
                // which exceeds 52427, so the key is dropped.
                if (strBadgeNumber.Length > (intBadgeLength - 1) || (ClientData.FacBadge() && (strBadgeNumber.Length > 11)))
                {
                    bool error = false;
                    long lBadge = 0;
                    try
                    {
                        lBadge = Convert.ToInt64(txtBadgeNumber.Text);
                    }
                    catch
                    {
                        error = true;
                    }
                    if (!error)
                    {
                        if (intBadgeLength.Equals(5))
                        {
                            error = (lBadge > 52427);
                        }
                    }
                    if (error)
                    {
                        PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits"));
                        e.SuppressKeyPress = true;

                        // Cuts text longer than BadgeLen back to BadgeLen and puts the caret at
                        // its end.
                        if (intBadgeLength < txtBadgeNumber.Text.Length)
                        {
                            txtBadgeNumber.Text = txtBadgeNumber.Text.Substring(0, intBadgeLength);
                            txtBadgeNumber.SelectionStart = intBadgeLength;
                        }
                    }
                }
            }
            if (e.KeyValue > NORM_KEY_NUM_MIN || e.KeyValue > NUM_PAD_MIN)
            {
                long lParsedBadge;
                // Uses the text as it was before this key, plus the new digit. With BadgeLen 5,
                // "99999" and digit 9 give 999999, which is allowed; "100000" and any digit exceed
                // 999999 and are blocked.
                if (strBadgeNumber.Length > 0 && long.TryParse(strBadgeNumber, out lParsedBadge))
                {
                    switch (intBadgeLength)
                    {
                        case 5:
                            {
                                if ((Convert.ToInt32(strBadgeNumber) * 10) + e.KeyValue - (offset + 1) > 999999)
                                {
                                    PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                                    e.SuppressKeyPress = true;
                                }
                                break;
                            }
                        case 19:
                            {
                                // For the 19-digit length the next value can pass long.MaxValue, so it
                                // is computed as a decimal and compared with it.
                                if ((Convert.ToDecimal(strBadgeNumber) * 10) + e.KeyValue - (offset + 1) > Int64.MaxValue)
                                {
                                    PluginBase.ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                                    e.SuppressKeyPress = true;
                                }
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Screen name used by GetSecurityLevel for the per-control security lookups.
        /// </summary>
        public override string SecurityScreenName
        {
            get
            {
                return "Script Scheduler";
            }
        }
    }
}
