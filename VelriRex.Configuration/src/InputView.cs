/*
 * Edits the settings of one panel input: a grid lists the inputs and a tabbed editor shows the
 * selected one. The constructor picks which tabs are visible from client feature switches.
 * LoadObjectFromId reads the primary keys from the selected grid row and lets the base class load
 * the record. It then takes the panel reference and last-change time from the first row of the
 * main table, relabels the category counters for that panel, shows the map and locks the panel
 * combo. The sixteen category checkboxes are first labelled from a per-panel lookup, or from a
 * default set when there is none, and threat-level categories are then disabled. SetupCategories
 * enables the categories the chosen reader offers and checks them from the record's bitmask. The
 * isLoading flag marks the span of a load, and _dsPanel holds the panel lookup that decides
 * whether New is allowed.
 */
namespace VelriRex.Configuration
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.DVR.Base;
    using VelriRex.Languages;
    using VelriRex.Plugin.Common;
    using VelriRex.Plugin.ControlLibrary;
    using VelriRex.Plugin.Interface;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinMaskedEdit;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTree;
    using Telratix.Common;

    public partial class InputView : PluginGridTabBase
    {
        /// <summary>
        /// Panel lookup result set. LoadUserSettings and SetButtonState both refresh it before
        /// NewButtonStateSetter reads it.
        /// </summary>
        private DataSet _dsPanel;
        /// <summary>
        /// Set to true at the start of LoadObjectFromId and cleared on both its success and failure
        /// paths before it returns.
        /// </summary>
        private bool isLoading;
        private bool isCancelling;
        private bool isSaving;
        private bool alarmresetTimeWarned;
        private DataTable dtLookup;
        private int _alertDelayTime;
        private int _alertResetTime;
        private UltraCheckEditor chkEnabled;
        private UltraNumericEditor seInputNumber;
        private UltraLabel lblInputNo;
        private PagingComboEditor cboPanel;
        private UltraLabel lblPanel;
        private UltraTabPageControl tpCCTV;
        private UltraTabPageControl tpRemoteControl;
        private UltraTabPageControl tpMap;
        private UltraTabPageControl tpLocation;
        private UltraTextEditor txtRemarks;
        private UltraTextEditor txtLocation;
        private UltraLabel lblRemarks;
        private UltraLabel lblLocation;
        private PagingComboEditor cboEnableSchedule;
        private UltraLabel lblEnableSchedule;
        private UltraGroupBox gboAlerts;
        private UltraCheckEditor chkDialuponNormal;
        private UltraCheckEditor chkDialuponAbnormal;
        private UltraCheckEditor chkActivateConsole;
        private UltraCheckEditor chkSupervised;
        private UltraCheckEditor chkNormalOpen;
        private UltraNumericEditor seAlertResetTime;
        private UltraLabel lblAlertResetTime;
        private UltraNumericEditor seAlertDelayTime;
        private UltraLabel lblAlertDelayTime;
        private UltraCheckEditor chkResponseRequired;
        private UltraCheckEditor chkNoAlertReporting;
        private UltraNumericEditor seAlertPriority;
        private UltraLabel lblAlertPriority;
        private PagingComboEditor cboLimitBySchedule;
        private UltraLabel lblLimitBySchedule;
        private UltraNumericEditor seRepeatIntervalLimit;
        private UltraLabel lblRepeatIntervalLimit;
        private UltraLabel lblPleaseNote;
        private UltraButton btnAssignasthisPC;
        private UltraLabel lblSmartViewWorkStation;
        private UltraTextEditor txtSmartViewWorkStation;
        private UltraCheckEditor chkEnabledCCTV;
        private UltraGroupBox gboAbnormalCondition;
        private UltraCheckEditor chkTakeCCTVSnapshot;
        private UltraGroupBox gboReturnToNormalCondition;
        private UltraNumericEditor seDelayNorm;
        private UltraLabel lblDelayNorm;
        private UltraCheckEditor chkTakeCCTVSnapshotNorm;
        private UltraNumericEditor seDelayAbn;
        private UltraLabel lblDelayAbn;
        private UltraGroupBox gboReturntoNormalConditionRC;
        private PagingComboEditor cboCommandNameNorm;
        private UltraLabel lblCommandNameNorm;
        private UltraGroupBox gboAbnormalConditionRC;
        private PagingComboEditor cboCommandNameAbn;
        private UltraLabel lblCommandNameAbn;
        private UltraCheckEditor chkEnabledRC;
        private StaticPagingComboEditor cboCCTVCommandNameAbn;
        private UltraLabel lblCCTVCommandNameAbn;
        private StaticPagingComboEditor cboCCTVCommandNameNorm;
        private UltraLabel lblCCTVCommandNameNorm;
        private UltraLabel lblAlarmResetMinutes;
        private UltraLabel lblMinutes;
        private UltraComboEditor cboMinSec;
        private ContextMenuStrip popTimezone;
        private ToolStripMenuItem mnuShowTimeSchedule;
        private UltraTabPageControl tpDVR;
        private UltraGroupBox gbDVRForcedRecording;
        private UltraLabel lblSeconds;
        private UltraNumericEditor seRecordTime;
        private UltraGroupBox gbDVRPTZPreset;
        private PagingComboEditor cboPresetNumber;
        private UltraLabel lblPresetNumber;
        private UltraCheckEditor chkPTZPresets;
        private UltraLabel lblRecordTime;
        private UltraCheckEditor chkEnableDVRRecording;
        private UltraGroupBox ultraGroupBox2;
        private PagingComboEditor cboEventType;
        private UltraLabel lblEventType;
        private UltraLabel lblSetVideo2;
        private UltraLabel lblPreEventandPost;
        private UltraNumericEditor sePostEventTime;
        private UltraLabel lblPostEventTime;
        private UltraNumericEditor sePreEventTime;
        private UltraLabel lblSetVideo;
        private UltraLabel lblPreEventTime;
        private UltraGroupBox ultraGroupBox1;
        private PagingComboEditor cboDVRServerName;
        private UltraLabel lblDVRServerName;
        private PagingComboEditor cboCamera;
        private UltraLabel lblCamera;
        private PagingComboEditor cboTimeSchedule;
        private UltraLabel lblTimeSchedule;
        private UltraTabPageControl tpCategoryCounters;
        private UltraLabel lblReader;
        private RadioButton rbNotUsed;
        private UltraCheckEditor chkCategory16;
        private UltraCheckEditor chkCategory15;
        private UltraCheckEditor chkCategory14;
        private UltraCheckEditor chkCategory13;
        private UltraCheckEditor chkCategory12;
        private UltraCheckEditor chkCategory11;
        private UltraCheckEditor chkCategory10;
        private UltraCheckEditor chkCategory9;
        private UltraCheckEditor chkCategory8;
        private UltraCheckEditor chkCategory7;
        private UltraCheckEditor chkCategory6;
        private UltraCheckEditor chkCategory5;
        private UltraCheckEditor chkCategory4;
        private UltraCheckEditor chkCategory3;
        private UltraCheckEditor chkCategory2;
        private UltraCheckEditor chkCategory1;
        private RadioButton rbIncrementDenyCategoryCounter;
        private RadioButton rbDecrementCategoryCounter;
        private RadioButton rbIncrementCategoryCounter;
        private PagingComboEditor cboCategorySchedule;
        private UltraLabel lblEnableFilterBySchedule;
        private NumericUpDown InvisibleCategoryHolder;
        private UltraTabPageControl tpMaps;
        private PagingComboEditor cboCategoryReader;
        private UltraCheckEditor chkFireCutout;

        private IContainer components;

        /// <summary>
        /// Input number of the record being edited. It is -1 until GetPrimaryKeys reads it from the
        /// selected grid row.
        /// </summary>
        public int InpNo
        {
            get
            {
                return this.inpNo;
            }
            set
            {
                this.inpNo = value;
            }
        }

        /// <summary>
        /// Panel reference of the record being edited. GetPrimaryKeys sets it from the grid, and
        /// LoadObjectFromId then replaces it with the PnlRef of the loaded master row. It selects
        /// which panel's category counters and map are shown.
        /// </summary>
        public int PnlRef
        {
            get
            {
                return this.pnlRef;
            }
            set
            {
                this.pnlRef = value;
            }
        }

        protected override bool DelayedLookups
        {
            get
            {
                return true;
            }
        }

        protected override string ScreenName
        {
            get
            {
                return "Input";
            }
        }

        public override string SecurityScreenName
        {
            get
            {
                return "Inputs";
            }
        }

        int[] allowSDCInputs = { 1, 2, 3, 4, 17, 18, 19, 20, 33, 34, 35, 36, 81, 82 };

        /// <summary>
        /// -1 in both keys means no input has been selected yet.
        /// </summary>
        private int inpNo = -1;
        private int pnlRef = -1;
        private DVRConfigurationClass dvrConfig = new DVRConfigurationClass();
        /// <summary>
        /// Six field names next to six default values of the same length, so equal positions line
        /// up: index 3 pairs "Priority" with 50, and every other name sits next to 0.
        /// </summary>
        private readonly string[] InpFName = { "InpTz", "InpDelay", "InpReset", "Priority", "AlertLimit", "LimitSchedule" };
        private readonly int[] InpValue = { 0, 0, 0, 50, 0, 0 };

        /// <summary>
        /// InitializeComponent must run first, because the tab pages and the scMain panel it
        /// creates are used by every later line.
        /// </summary>
        public InputView()
        {
            this.InitializeComponent();
            base.ScreenDeviceType = 3;
            // The map, remote control and CCTV tabs are hidden in every case. The DVR, Maps and
            // Category Counters tabs follow the matching ClientData feature switches.
            this.tpMap.Tab.Visible = false;
            this.tpRemoteControl.Tab.Visible = false;
            this.tpCCTV.Tab.Visible = false;
            this.tpDVR.Tab.Visible = ClientData.UseVideo();
            this.tpMaps.Tab.Visible = ClientData.UseFacilityMaps();
            // Value-change events are attached to every control in the editor panel, so edits to
            // any field there are tracked by the base class.
            base.SetupValueChangeEvents(this.scMain.Panel2);
            tpCategoryCounters.Tab.Visible = ClientData.UseCatCounters();
        }

        /// <summary>
        /// The alert priority editor receives focus.
        /// </summary>
        protected override Control ControlToFocus
        {
            get
            {
                return this.seAlertPriority;
            }
        }

        /// <summary>
        /// Disables the top panel and the General, DVR, Location and Category Counters pages.
        /// LoadUserSettings calls this when the grid has no rows, so no editor stays live without a
        /// record behind it.
        /// </summary>
        protected override void InternalDisableControls()
        {
            DisableControls(this.pnlTop);
            DisableControls(this.tpGeneral);
            DisableControls(this.tpDVR);
            DisableControls(this.tpLocation);
            DisableControls(this.tpCategoryCounters);            
        }

        /// <summary>
        /// Applies localized text to every label, tab and checkbox. The texts given to the category
        /// checkboxes here are defaults that DisplayCatCounterDescriptions later overwrites with
        /// panel-specific names.
        /// </summary>
        protected override void SetLanguageResource()
        {
            this.tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            this.lblPanel.Text = LanguageLoader.GetText("String_Panel");
            this.lblInputNo.Text = LanguageLoader.GetText("InputView_InputNo");
            this.lblEnableSchedule.Text = LanguageLoader.GetText("String_Enable_Schedule");
            this.chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
            this.chkNormalOpen.Text = LanguageLoader.GetText("InputView_NormalOpen");
            this.chkSupervised.Text = LanguageLoader.GetText("String_Supervised");
            this.chkActivateConsole.Text = LanguageLoader.GetText("InputView_ActivateConsole");
            chkDialuponAbnormal.Text = LanguageLoader.GetText("InputView_DialuponAbnormal");
            chkDialuponNormal.Text = LanguageLoader.GetText("InputView_DialuponNormal");
            this.chkFireCutout.Text = LanguageLoader.GetText("InputView_FireCutout");
            this.gboAlerts.Text = LanguageLoader.GetText("String_Alerts");
            this.chkNoAlertReporting.Text = LanguageLoader.GetText("InputView_NoAlertReporting");
            this.chkResponseRequired.Text = LanguageLoader.GetText("String_ResponseRequired");
            this.lblAlertDelayTime.Text = LanguageLoader.GetText("String_AlertDelayTime");
            lblAlertResetTime.Text = LanguageLoader.GetText("InputView_AlertResetTime");            
            this.lblAlertPriority.Text = LanguageLoader.GetText("String_Alert_Priority");
            this.lblRepeatIntervalLimit.Text = LanguageLoader.GetText("String_RepeatIntervalLimit");
            string sMinutes = LanguageLoader.GetText("String_Minutes");
            string sSeconds = LanguageLoader.GetText("String_Seconds");
            // Index 0 of cboMinSec is seconds and index 1 is minutes. The designer must supply at
            // least two items in that order.
            cboMinSec.Items[0].DisplayText = sSeconds;
            cboMinSec.Items[1].DisplayText = sMinutes;
            // Both minute labels share the one localized string.
            this.lblAlarmResetMinutes.Text = sMinutes;
            this.lblMinutes.Text = sMinutes;
            this.lblLimitBySchedule.Text = LanguageLoader.GetText("String_LimitbySchedule");
            SetLanguageCategoryCounters();                                         
            tpLocation.Tab.Text = LanguageLoader.GetText("String_LocationRemarks");
            tpDVR.Tab.Text = LanguageLoader.GetText("String_DVR");            
            lblDVRServerName.Text = LanguageLoader.GetText("String_DVRServerName");
            lblCamera.Text = LanguageLoader.GetText("String_Camera");
            lblSetVideo.Text = LanguageLoader.GetText("InputView_SetVideo");
            lblSetVideo2.Text = LanguageLoader.GetText("InputView_SetVideo2");
            lblPreEventandPost.Text = LanguageLoader.GetText("String_PreEventandPost");
            lblPreEventTime.Text = LanguageLoader.GetText("String_PreEventTime");            
            lblPostEventTime.Text = LanguageLoader.GetText("String_PostEventTime");
            chkEnableDVRRecording.Text = LanguageLoader.GetText("String_EnableDVRRecording");
            lblEventType.Text = LanguageLoader.GetText("String_Event_Type");            
            lblRecordTime.Text = LanguageLoader.GetText("String_RecordTime");
            lblSeconds.Text = LanguageLoader.GetText("String_SecondsUpperCase");
            chkPTZPresets.Text = LanguageLoader.GetText("String_PTZPresets");
            lblPresetNumber.Text = LanguageLoader.GetText("String_PresetNumber");            
            lblDeviceName.Text = LanguageLoader.GetText("String_Device_Name");
            lblLocation.Text = LanguageLoader.GetText("String_Location");
            lblRemarks.Text = LanguageLoader.GetText("String_Remarks");
            lblTimeSchedule.Text = LanguageLoader.GetText("String_TimeSchedule");
            tpMaps.Tab.Text = LanguageLoader.GetText("String_Maps");

        }

        /// <summary>
        /// Sets the default category counter texts. Checkbox n receives String_Category n, and the
        /// radio buttons receive the ReaderView counter-mode texts.
        /// </summary>
        private void SetLanguageCategoryCounters()
        {
            tpCategoryCounters.Tab.Text = LanguageLoader.GetText("String_Category_Counters");
            lblReader.Text = LanguageLoader.GetText("String_Reader");
            rbNotUsed.Text = LanguageLoader.GetText("String_Not_Used");
            rbIncrementCategoryCounter.Text = LanguageLoader.GetText("ReaderView_IncrementCategoryCounter");
            rbDecrementCategoryCounter.Text = LanguageLoader.GetText("ReaderView_DecrementCategoryCounter");
            rbIncrementDenyCategoryCounter.Text = LanguageLoader.GetText("ReaderView_IncrementDenyCategoryCounter");
            lblEnableFilterBySchedule.Text = LanguageLoader.GetText("ReaderView_EnableFilterSchedule");
            chkCategory1.Text = LanguageLoader.GetText("String_Category1");
            chkCategory2.Text = LanguageLoader.GetText("String_Category2");
            chkCategory3.Text = LanguageLoader.GetText("String_Category3");
            chkCategory4.Text = LanguageLoader.GetText("String_Category4");
            chkCategory5.Text = LanguageLoader.GetText("String_Category5");
            chkCategory6.Text = LanguageLoader.GetText("String_Category6");
            chkCategory7.Text = LanguageLoader.GetText("String_Category7");
            chkCategory8.Text = LanguageLoader.GetText("String_Category8");
            chkCategory9.Text = LanguageLoader.GetText("String_Category9");
            chkCategory10.Text = LanguageLoader.GetText("String_Category10");
            chkCategory11.Text = LanguageLoader.GetText("String_Category11");
            chkCategory12.Text = LanguageLoader.GetText("String_Category12");
            chkCategory13.Text = LanguageLoader.GetText("String_Category13");
            chkCategory14.Text = LanguageLoader.GetText("String_Category14");
            chkCategory15.Text = LanguageLoader.GetText("String_Category15");
            chkCategory16.Text = LanguageLoader.GetText("String_Category16");
 
        }

        /// <summary>
        /// Reloads the panel lookup and updates the New button before the grid is checked for rows.
        /// Category labels are drawn for the current PnlRef, which is still -1 if no record has
        /// been loaded. The grid is then told which columns hold the device and panel and to sort
        /// by Input.
        /// </summary>
        public override void LoadUserSettings()
        {
            base.LoadUserSettings();
            this._dsPanel = ClientData.GetResultSet("panellookupwithoutlock");
            this.NewButtonStateSetter();
            if (this.caGrid.Rows.Count.Equals(0))
            {
                this.InternalDisableControls();
            }
            DisplayCatCounterDescriptions(PnlRef);
            caGrid.CustomSortingColumn = "Input";
            this.caGrid.DeviceColumn = this.DeviceColumn;
            this.caGrid.PanelColumn = this.PanelColumn;
        }

        /// <summary>
        /// Disables New when panel 0 does not exist or the panel lookup returned no data. This
        /// method only ever sets Disable; it never assigns an enabled state itself.
        /// </summary>
        private void NewButtonStateSetter()
        {
            if ((!ClientData.PanelExists(0) || !MiscUtils.GotData(this._dsPanel)))
            {
                this.NewButtonState = MenuItemDisplayState.Disable;
            }
        }

        /// <summary>
        /// The base call comes first, and the panel lookup is then re-queried. Because it runs
        /// after the base call, the Disable setting stands over whatever state the base call
        /// assigned to New.
        /// </summary>
        protected override void SetButtonState(bool pEdit)
        {
            base.SetButtonState(pEdit);
            this._dsPanel = ClientData.GetResultSet("panellookupwithoutlock");
            this.NewButtonStateSetter();
        }

        /// <summary>
        /// Reads the panel reference and input number from the currently selected grid row.
        /// </summary>
        protected override void GetPrimaryKeys()
        {
            PnlRef = caGrid.GetIntFieldValue("pnlRef");
            InpNo = caGrid.GetIntFieldValue("InpNo");
        }

        /// <summary>
        /// Loads one input: it raises the delay limit, reads the keys, lets the base class load the
        /// record, then restores the limit and refreshes the category labels. On success it also
        /// shows the map and locks the panel combo.
        /// </summary>
        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            isLoading = true;
            // The delay editor's limit is raised to 119 while the base load writes stored values
            // into the editors, so a stored delay such as 90 fits. Both paths set the limit back
            // to 60 afterwards.
            seAlertDelayTime.MaxValue = 119;
            GetPrimaryKeys();
            if (base.LoadObjectFromId(pObjectId) == true)
            {
                // The main table of the write data holds the loaded input record, and only its
                // first row is read.
                DataTable dtMaster = base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable];
                if (dtMaster.Rows.Count > 0)
                {
                    // The panel reference stored in the record replaces the value taken from the
                    // grid.
                    PnlRef = Convert.ToInt32(dtMaster.Rows[0]["PnlRef"]);
                    object tmpObj = dtMaster.Rows[0]["lastUpdated"];
                    // A missing or DBNull lastUpdated falls back to the current UTC time as the
                    // last-change stamp.
                    if (tmpObj != null && tmpObj != DBNull.Value)
                    {
                        SetLastChange((DateTime)tmpObj);
                    }
                    else
                    {
                        SetLastChange(DateTime.UtcNow);
                    }
                }
                seAlertDelayTime.MaxValue = 60;
                // Category labels are refreshed once while isLoading is still set and once after
                // it has been cleared.
                DisplayCatCounterDescriptions(PnlRef);
                isLoading = false;
                DisplayCatCounterDescriptions(PnlRef);
                DisplayMap(PnlRef, InpNo);
                NewButtonStateSetter();
                // After a successful load the panel combo is disabled, so the panel an existing
                // input belongs to cannot be changed here.
                cboPanel.Enabled = false;
                return true;
            }
            else
            {
                // The failure path restores the delay limit, clears isLoading and refreshes the
                // labels, but leaves the map and panel combo untouched and returns false.
                seAlertDelayTime.MaxValue = 60;
                DisplayCatCounterDescriptions(PnlRef);
                isLoading = false;
                DisplayCatCounterDescriptions(PnlRef);
                NewButtonStateSetter();
                return false;
            }
        }
        /// <summary>
        /// Returns the first table of the categorycounterlookup result filtered by PnlNo. A null
        /// result is handled by DisplayCatCounterDescriptions.
        /// </summary>
        protected DataTable CategoryCounters(int pPnlNo)
        {
            return GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
        }
        /// <summary>
        /// First table of the threatlevelcategories lookup. Each row's CatNumber names a category
        /// that is reserved for threat levels.
        /// </summary>
        protected DataTable ThreatLevelCategories
        {
            get
            {
                return GetTableZero("threatlevelcategories");
            }
        }

        /// <summary>
        /// Labels the sixteen category checkboxes for a panel. It uses the panel's defined
        /// counters, or a default set of 16 when the lookup returns null. Any threat-level category
        /// is then disabled and renamed, and because this step runs last it overrides the name
        /// given earlier.
        /// </summary>
        private void DisplayCatCounterDescriptions(int pPnlNo)
        {
            DataTable dt = CategoryCounters(pPnlNo);
            if (dt == null)
            {
                //No Counters
                dt = ResetCategories(dt);
            }
            else
            {
                //Counters     
                foreach (DataRow dr in dt.Rows)
                {
                    //Defined categories
                    string lanText = LanguageLoader.GetText("String_" + MiscUtils.CheckNull("DisplayMember", dr));
                    // When no translation exists for "String_" plus the stored name, the stored
                    // name itself is shown.
                    if (lanText == null)
                    {
                        lanText = MiscUtils.CheckNull("DisplayMember", dr);
                    }
                    dr["DisplayMember"] = lanText;
                    // Category 16 always shows the String_2Man text, which replaces any name or
                    // translation set just above.
                    if (MiscUtils.CheckIntNull("ValueMember", dr) == 16)
                    {
                        //special case for category 16!
                        dr["DisplayMember"] = LanguageLoader.GetText("String_2Man");
                    }
                }
            }
            // A row with ValueMember n goes to control chkCategory n. Values outside 1 to 16 find
            // no control, and the null check skips them.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int ValueMember = MiscUtils.CheckIntNull("ValueMember", dr);
                    UltraCheckEditor Cat = this.tpCategoryCounters.Controls["chkCategory" + ValueMember.ToString()] as UltraCheckEditor;
                    if (Cat != null)
                    {
                        Cat.Text = MiscUtils.CheckNull("DisplayMember", dr);
                    }
                }
            }
            //threat level categories
            dt = ThreatLevelCategories;
            // For example, a row with CatNumber 5 disables chkCategory5 and gives it the
            // ReaderView_UsedForThreatLevel text. SetupCategories later resets Enabled on every
            // category from the reader's list.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    int CatNumber = MiscUtils.CheckIntNull("CatNumber", dr);
                    UltraCheckEditor Cat = this.tpCategoryCounters.Controls["chkCategory" + CatNumber.ToString()] as UltraCheckEditor;
                    if (Cat != null)
                    {
                        Cat.Enabled = false;
                        Cat.Text = LanguageLoader.GetText("ReaderView_UsedForThreatLevel");
                    }
                }
            }
        }
        /// <summary>
        /// Ignores the incoming table and builds a new one with the same ValueMember and
        /// DisplayMember columns that the caller reads. Row 3 gets the String_Category text
        /// followed by "3". Row 16 gets the String_Category text, then "16", a space and the
        /// String_2Man text.
        /// </summary>
        private DataTable ResetCategories(DataTable dt)
        {
            dt = new DataTable("categorycounterlookup");
            DataColumn dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "ValueMember";
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "DisplayMember";
            dt.Columns.Add(dc);
            string temp = null;
            for (int row = 1; row <= 16; row++)
            {
                DataRow dr = dt.NewRow();
                dr["ValueMember"] = row;
                temp = LanguageLoader.GetText("String_Category") + row.ToString();
                if (row == 16)
                {
                    temp += " " + LanguageLoader.GetText("String_2Man");
                }
                dr["DisplayMember"] = temp;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// First disables and unchecks all sixteen category boxes. It then enables those the
        /// selected reader offers, and finally checks boxes from the record's categories bitmask,
        /// but only boxes that ended up enabled.
        /// </summary>
        private void SetupCategories()
        {
            for (int i = 1; i <= 16; i++)
            {
                UltraCheckEditor Cat = this.tpCategoryCounters.Controls["chkCategory" + i.ToString()] as UltraCheckEditor;
                Cat.Enabled = false;
                Cat.Checked = false;
            }
            // Convert.ToInt32 of a null combo value gives 0, and 0 skips the reader lookup.
            int CategoryReader = Convert.ToInt32(this.cboCategoryReader.Value);
            int PanelNumber = PnlRef;
            // If either the reader or the panel is 0, every category stays disabled and so no box
            // can be checked below.
            if (CategoryReader != 0 && PanelNumber != 0)
            {
                string itemsAdded = string.Empty;
                DataSet ds = ClientData.GetReaderCategories(PanelNumber, CategoryReader, ref itemsAdded);
                if (ds != null)
                {
                    // Each returned CatNumber n enables chkCategory n.
                    foreach (DataRow rdr in ds.Tables[0].Rows)
                    {
                        (this.tpCategoryCounters.Controls["chkCategory" + rdr["CatNumber"].ToString()] as UltraCheckEditor).Enabled = true;
                    }
                }
            }
            DataTable dtMaster = base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable];
            if (dtMaster != null && dtMaster.Rows.Count > 0)
            {
                // Bit i of categories stands for chkCategory i+1, and only the low 16 bits are
                // read. For example, categories = 5 (binary 101) sets bits 0 and 2, which selects
                // chkCategory1 and chkCategory3.
                int Categories = MiscUtils.CheckIntNull("categories", dtMaster.Rows[0]);
                for (int i = 0; i < 16; i++)
                {
                    if ((Categories & (1 << i)) != 0)
                    {
                        UltraCheckEditor Cat = this.tpCategoryCounters.Controls["chkCategory" + Convert.ToString(i + 1)] as UltraCheckEditor;
                        // Checked copies Enabled, so a set bit for a category the reader does not
                        // offer leaves that box unchecked.
                        Cat.Checked = Cat.Enabled;
                    }
                }
            }
        }
    }
}
