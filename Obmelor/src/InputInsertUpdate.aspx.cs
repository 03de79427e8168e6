/*
 * Drives the page that creates or edits one input device. On the first request it builds an
 * InputController, keeps it in Session and fills each tab's controls from the controller's write
 * data; later postbacks restore the controller and rebind the dropdowns from lookup tables cached
 * in Session. Saving copies the control values back into the first row of the write data's main
 * table, checks for duplicates and schedule limits, saves, updates partition membership and
 * redirects to the inputs browser. A client callback pair, RaiseCallbackEvent followed by
 * GetCallbackResult, answers two queries without a full postback: the next free input number for a
 * panel, and whether a given panel and input number pair already exists. Field security built on
 * the first request and kept in ViewState governs the controls, and the security level decides
 * whether the toolbar stays enabled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections.Generic;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.WebUI.WebDataInput;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.EditorControls;
using Infragistics.WebUI.Misc;
using System.Web.UI.WebControls;
using System.ComponentModel;
using VelriRex.KnownObjects;
using Telratix.Common;
using Obmelor.Web.Controllers;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using CardAccess.Logic;

/// <summary>
/// Implements ICallbackEventHandler so the browser can trigger RaiseCallbackEvent and then
/// GetCallbackResult in the same request; CallBackIndex and _inputNo carry the parsed argument from
/// the first call to the second.
/// </summary>
public class Configuration_Input_InputInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler
{
    #region Fields
    /// <summary>
    /// Localized messages and toolbar captions. They stay empty on postbacks because
    /// SetLanguageResource only runs when the page is first requested.
    /// </summary>
    private string _delayWarning = string.Empty;
    private string _inputExitsMsg = string.Empty;
    private string _inputNameRequired = string.Empty;
    private string _panelNameRequired = string.Empty;
    private string _save = string.Empty;
    private string _cancel = string.Empty;
    /// <summary>
    /// Controller shared across requests through Session["Controller"]. SetUpData assigns it in
    /// OnInit, so every handler that runs after Init relies on it being set.
    /// </summary>
    private InputController _controller;
    #endregion

    #region Controls
    protected UpdatePanel UpdatePanel1;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    protected UpdatePanel WebAsyncRefreshPanel1;
    /// <summary>
    /// Tabs are addressed by index: 0 is relabelled as general, 1 holds the category counters, 4 to
    /// 6 are relabelled in SetLanguageResource, and 2 to 4 are always hidden in Page_Load.
    /// </summary>
    protected WebTab tbInput;
    protected Label lblInputNo;
    protected WebNumericEditor neInputNo;
    protected Label lblPanel;
    protected WebDropDown cboPanelType;
    protected Label lblInputName;
    protected WebTextEditor txtInputName;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected Label lblEnableSchedule;
    protected WebDropDown cboEnableSchedule;
    protected WebGroupBox gboAlerts;
    protected CheckBox chkNoAlertReporting;
    protected Label lblAlertDelayTime;
    protected WebNumericEditor neAlertDelayTime;
    protected WebDropDown cboSecondsMinutes;
    protected CheckBox chkResponseRequired;
    protected Label lblAlertResetTime;
    protected WebNumericEditor nelertResetTime;
    protected Label lblminutes;
    protected Label lblAlertPriority;
    protected WebNumericEditor neAlertPriority;
    protected Label lblRepearInterValLimit;
    protected WebNumericEditor neRepearIntervalLimit;
    protected Label lblminutes1;
    protected Label lblLimitbySchedule;
    protected WebDropDown cboLimitByScheduleS;
    protected CheckBox chkEnabled_general;
    protected CheckBox chkNormalOpen;
    protected CheckBox chkSupervised;
    protected CheckBox chkActiveConsole;
    protected CheckBox chkDialuponAbnormal;
    protected CheckBox chkDialuponNormal;
    protected CheckBox chkFireCutout;
    protected RadioButton rdoNotUsed;
    protected RadioButton rdoIncrementCategoryCounter;
    protected RadioButton rdoDecrementCategoryCounter;
    protected RadioButton rdoIncrementDenyAfterHighSetpoint;
    protected Label lblReader;
    protected WebDropDown cboReader;
    protected Label lblEnabledTimeSchedule;
    protected WebDropDown cboEnabledTimeSchedule;
    protected WebGroupBox gboCategoryCounters;
    protected CheckBox chkCategory1;
    protected CheckBox chkCategory5;
    protected CheckBox chkCategory9;
    protected CheckBox chkCategory13;
    protected CheckBox chkCategory2;
    protected CheckBox chkCategory6;
    protected CheckBox chkCategory10;
    protected CheckBox chkCategory14;
    protected CheckBox chkCategory3;
    protected CheckBox chkCategory7;
    protected CheckBox chkCategory11;
    protected CheckBox chkCategory15;
    protected CheckBox chkCategory4;
    protected CheckBox chkCategory8;
    protected CheckBox chkCategory12;
    protected CheckBox chkCategory16;
    protected CheckBox ChkEnable_cctv;
    protected Label lblSmartViewWorkstation;
    protected WebTextEditor txtSmartViewWorkstation;
    protected WebImageButton btnAssignasThisPc;
    protected WebGroupBox gboAbnormalCondition;
    protected CheckBox chkTakeCCTVSnapshot_abnormalcondition;
    protected Label lblDeleyms_abnormalcondition;
    protected WebNumericEditor neDelayms_abnormalcondition;
    protected WebGroupBox gboReturnToNormalCondition;
    protected CheckBox chkTakeCCTVSnapshot_ReturnToNormalCondition;
    protected Label lblDeleyms_ReturnToNormalCondition;
    protected WebNumericEditor neDelayms_ReturnToNormalCondition;
    protected Label lblPleaseNote;
    protected CheckBox chkEnabled_RemoteControl;
    protected WebGroupBox gboAbnormalCondition_remotecontrol;
    protected Label lblCCTVCommandName_abnormalCondition;
    protected WebDropDown cboCCTVCommandName;
    protected WebGroupBox gboReturnToNormalCondition_remotecontrol;
    protected Label lblCCTVCommandName_returntonormalcondition;
    protected WebDropDown cboCCTVCommandName_ReturnToNormalCondition;
    protected Label lblDVRServerName;
    protected WebDropDown cboDVRServerName;
    protected Label Label4;
    protected WebDropDown cboCamera;
    protected Label lblEventType;
    protected WebDropDown cboEventType;
    protected Label lblPreEventTime;
    protected WebNumericEditor sePreEventTime;
    protected Label lblPostEventTime;
    protected WebNumericEditor sePostEventTime;
    protected CheckBox chkEnableDVRRecording;
    protected Label Label5;
    protected WebNumericEditor seRecordTime;
    protected CheckBox chkPTZPresets;
    protected Label Label6;
    protected WebNumericEditor sePTZPresetNo;
    protected Label lblMapName;
    protected WebTextEditor txtFacilityMap;
    protected HtmlTableCell map_cell_image;
    protected Label lblMapDescription;
    protected WebTextEditor txtMapDescription;
    protected Label lblLocation;
    protected WebTextEditor txtLocation;
    protected Label lblRemarks;
    protected TextBox txtRemarks;
    #endregion

    #region Properties
    /// <summary>
    /// Returns _delayWarning, which only holds text after SetLanguageResource ran on a first
    /// request.
    /// </summary>
    public string DelayWarning
    {
        get { return _delayWarning; }
    }
    public string InputExistMessage
    {
        get { return _inputExitsMsg; }
    }
    /// <summary>
    /// Same instance as _controller, so it is null until SetUpData has found or created a
    /// controller.
    /// </summary>
    public InputController Controller
    {
        get
        {
            return _controller;
        }
    }
    #endregion

    #region Init & Setup Data
    /// <summary>
    /// Makes the controller available before any control event runs. On a postback the controller
    /// must already be in Session as an InputController. Otherwise the master page redirects to
    /// login and _controller stays null, which is why OnSave checks for null. On the first request
    /// a new controller is stored and its setDataBindings event is wired to SetDataBindings.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            //Retrieve a Data Controller from the session
            if (Session["Controller"] != null && Session["Controller"] is InputController)
            {
                this._controller = (InputController)Session["Controller"];
            }
            else
            {
                ((MasterPage)this.Master).redirectToLogin();
                return;
            }
        }
        else
        {
            _controller = new InputController();

            //Store the controller object into the session
            Session["Controller"] = this._controller;

            _controller.setDataBindings += new BaseController.SetDataBindingsType(this.SetDataBindings);
        }
    }

    /// <summary>
    /// Built in SetLanguageResource from three language keys as "&lt;validation failed&gt;:
    /// &lt;input name&gt; &lt;is required&gt;"; empty on postbacks.
    /// </summary>
    public string InputNameRequired
    {
        get { return _inputNameRequired; }
    }
    public string PanelNameRequired
    {
        get { return _panelNameRequired; }
    }
    public string Save
    {
        get { return _save; }
    }
    public string Cancel
    {
        get { return _cancel; }
    }
    #endregion

    /// <summary>
    /// Order matters: SetUpData runs first so the session controller exists, then the panel and
    /// schedule dropdowns get their data sources from the session lookups before view state and
    /// posted values are applied.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();
        cboPanelType_InitializeDataSource(cboPanelType, EventArgs.Empty);
        cboEnableSchedule_InitializeDataSource(cboEnableSchedule, EventArgs.Empty);
        // The same handler fills cboLimitByScheduleS because it works on whatever dropdown is
        // passed as sender.
        cboEnableSchedule_InitializeDataSource(cboLimitByScheduleS, EventArgs.Empty);

        if (!IsPostBack)
        {
            // Security keys are only built on the first request; later requests read the
            // FieldSecurity object back from ViewState.
            SetSecurityKeys();
        }
    }

    /// <summary>
    /// Points the dropdown passed as sender at the first table of the cached time zone lookup. When
    /// that lookup is not cached yet, the data source is left untouched.
    /// </summary>
    private void cboEnableSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        WebDropDown dropdown = sender as WebDropDown;
        if (Session["mtimezonlookup"] != null)
        {
            dropdown.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
        }
    }

    #region Init/PreRender/Load Event

    /// <summary>
    /// Binds cboPanelType itself, regardless of sender, to the cached panel lookup's first table;
    /// nothing happens until SetDataBindings has cached it.
    /// </summary>
    private void cboPanelType_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["panellookup"] != null)
        {
            this.cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
        }
    }
    /// <summary>
    /// Captions are localized only on the first request; label and control text then survives
    /// postbacks through view state.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Fills the message fields and the captions of the general, alert, CCTV, remote control, tab
    /// and location controls from the language loader. Tabs 0, 4, 5 and 6 must exist, or the
    /// indexing throws.
    /// </summary>
    private void SetLanguageResource()
    {
        _delayWarning = LanguageLoader.GetText("InputView_DelayWarning");
        _inputExitsMsg = LanguageLoader.GetText("InputView_InputExists");
        // Example: with the texts "Validation failed", "Input Name" and "is required", the result
        // is "Validation failed: Input Name is required".
        _inputNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_InputName") + " " + LanguageLoader.GetText("String_IsRequired"));
        _panelNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Panel_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        _save = LanguageLoader.GetText("String_Toolbar_Save");
        _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

        string general = LanguageLoader.GetText("String_General");
        tbInput.Tabs[0].Text = general;
        lblPanel.Text = LanguageLoader.GetText("String_Panel");
        lblInputNo.Text = LanguageLoader.GetText("InputView_InputNo");
        lblEnableSchedule.Text = LanguageLoader.GetText("String_Enable_Schedule");
        chkEnabled_general.Text = LanguageLoader.GetText("String_Enabled");
        chkNormalOpen.Text = LanguageLoader.GetText("InputView_NormalOpen");
        chkSupervised.Text = LanguageLoader.GetText("String_Supervised");
        chkActiveConsole.Text = LanguageLoader.GetText("InputView_ActivateConsole");
        chkDialuponAbnormal.Text = LanguageLoader.GetText("InputView_DialuponAbnormal");
        chkDialuponNormal.Text = LanguageLoader.GetText("InputView_DialuponNormal");
        chkFireCutout.Text = LanguageLoader.GetText("InputView_FireCutout");

        gboAlerts.Text = LanguageLoader.GetText("String_Alerts");
        chkNoAlertReporting.Text = LanguageLoader.GetText("InputView_NoAlertReporting");
        chkResponseRequired.Text = LanguageLoader.GetText("String_ResponseRequired");
        lblAlertDelayTime.Text = LanguageLoader.GetText("String_AlertDelayTime");
        lblAlertResetTime.Text = LanguageLoader.GetText("InputView_AlertResetTime");
        lblAlertPriority.Text = LanguageLoader.GetText("String_Alert_Priority");
        lblRepearInterValLimit.Text = LanguageLoader.GetText("String_RepeatIntervalLimit");

        lblInputName.Text = LanguageLoader.GetText("String_InputName");
        lblminutes1.Text = LanguageLoader.GetText("String_Minutes");
        lblminutes.Text = LanguageLoader.GetText("String_Minutes");
        lblLimitbySchedule.Text = LanguageLoader.GetText("String_LimitbySchedule");

        ChkEnable_cctv.Text = LanguageLoader.GetText("String_Enabled");
        lblSmartViewWorkstation.Text = LanguageLoader.GetText("InputView_SmartViewWorkStation");
        btnAssignasThisPc.Text = LanguageLoader.GetText("String_AssignAsThisPC");

        gboAbnormalCondition.Text = LanguageLoader.GetText("InputView_AbnormalCondition");
        chkTakeCCTVSnapshot_abnormalcondition.Text = LanguageLoader.GetText("InputView_TakeCCTVSnapshot");
        lblDeleyms_abnormalcondition.Text = LanguageLoader.GetText("InputView_Delayms");

        gboReturnToNormalCondition.Text = LanguageLoader.GetText("InputView_ReturnToNormalCondition");
        chkTakeCCTVSnapshot_ReturnToNormalCondition.Text = LanguageLoader.GetText("InputView_TakeCCTVSnapshot");
        lblDeleyms_ReturnToNormalCondition.Text = LanguageLoader.GetText("InputView_Delayms");

        lblPleaseNote.Text = LanguageLoader.GetText("InputView_PleaseNote");
        lblCCTVCommandName_abnormalCondition.Text = LanguageLoader.GetText("InputView_CCTVCommandName");
        lblCCTVCommandName_returntonormalcondition.Text = LanguageLoader.GetText("InputView_CCTVCommandName");
        chkEnabled_RemoteControl.Text = LanguageLoader.GetText("String_Enabled");

        gboAbnormalCondition_remotecontrol.Text = LanguageLoader.GetText("InputView_AbnormalCondition");
        gboReturnToNormalCondition_remotecontrol.Text = LanguageLoader.GetText("InputView_ReturnToNormalCondition");

        tbInput.Tabs[4].Text = LanguageLoader.GetText("String_DVR");
        tbInput.Tabs[5].Text = LanguageLoader.GetText("String_Maps");
        tbInput.Tabs[6].Text = LanguageLoader.GetText("String_LocationRemarks");

        lblLocation.Text = LanguageLoader.GetText("String_Location");
        lblRemarks.Text = LanguageLoader.GetText("String_Remarks");
        lblMapName.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice");
        lblMapDescription.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Localizes tab 1, the reader and schedule labels, the four counter-mode radio buttons and the
    /// sixteen category check boxes. Page_Load calls it on the first request whether or not that
    /// tab is hidden.
    /// </summary>
    private void SetLanguageCategoryCounters()
    {
        tbInput.Tabs[1].Text = LanguageLoader.GetText("String_Category_Counters");
        lblReader.Text = LanguageLoader.GetText("String_Reader");
        rdoNotUsed.Text = LanguageLoader.GetText("String_Not_Used");
        rdoIncrementCategoryCounter.Text = LanguageLoader.GetText("ReaderView_IncrementCategoryCounter");
        rdoDecrementCategoryCounter.Text = LanguageLoader.GetText("ReaderView_DecrementCategoryCounter");
        rdoIncrementDenyAfterHighSetpoint.Text = LanguageLoader.GetText("ReaderView_IncrementDenyAfterHighSetpoint");
        lblEnabledTimeSchedule.Text = LanguageLoader.GetText("ReaderView_EnableFilterSchedule");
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
    /// Rebinds the five lookup-driven dropdowns on postbacks from the tables SetDataBindings cached
    /// in Session. The casts follow how each table was cached: the panel and time zone lookups are
    /// DataSets and their first table is used, while the reader lookup is stored as a DataTable. A
    /// lookup missing from Session leaves its dropdown unbound.
    /// </summary>
    private void SetDropDownDataBindings()
    {
        if (Session["panellookup"] != null)
        {
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0];
            SetDropDownField(cboPanelType);
        }
        if (Session["readerlookup"] != null)
        {
            cboReader.DataSource = (DataTable)Session["readerlookup"];
            SetDropDownField(cboReader);
        }
        if (Session["mtimezonlookup"] != null)
        {
            cboEnableSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboEnableSchedule);

            cboLimitByScheduleS.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboLimitByScheduleS);

            cboEnabledTimeSchedule.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0];
            SetDropDownField(cboEnabledTimeSchedule);
        }
    }
    /// <summary>
    /// Fills each bound control from the controller's business layer object and caches the lookups
    /// that later postbacks need. It does nothing when the controller has no business layer object
    /// or write data yet. Lookups are fetched, bound and then stored in Session, and the controls
    /// are filled before field security is applied, so security acts on populated controls. It also
    /// decides which of the fire cutout and console relay boxes is shown, prepares a new record's
    /// panel and input number, and binds the category counter tab.
    /// </summary>
    private void SetDataBindings()
    {
        
        if (_controller.bc == null || _controller.bc.WriteData == null)
        {
            return;
        }
        ScreenDeviceType = (int)CardAccess.Logic.ScreenDeviceTypes.Devices_Input;
        BusinessLayerClass bl;

        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;

        bl = _controller.bc;

        // Each column name used below refers to this main table of the write data.
        string mainTable = _controller.bc.WriteData.MainTable;
        SetUpControls(txtInputName, bl, mainTable, "InputName");

        SetDropDownPagingSetting(cboPanelType);
        //delay lookup for panel
        System.Data.DataSet dlookup = _controller.DelayLookup_DataSet("panellookupwithoutlock");
        DoComboEditor(bl, dlookup.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanelType, mainTable, "inputlookupjoin1", "PnlRefText");
        // Paging is switched on only when the bound items need more than one page.
        cboPanelType.EnablePaging = cboPanelType.PageCount > 1; ;

        // Loads the partition checklist for this object. The IDs found checked are copied to the
        // controller so that a later save of an existing input can compare them with the new
        // selection.
        LoadPartitionts(this.cboPartitionGroup, this.ScreenDeviceType,this._controller.CurrentObjectId);

        this._controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;

        //save the tables in session for later use
        Session["panellookup"] = dlookup;

        SetUpControls(neInputNo, bl, mainTable, "InpNo");

        // One translated time zone table serves the enable schedule, limit by schedule and
        // category schedule dropdowns; its DisplayMember column is translated before the table is
        // cached.
        System.Data.DataSet tzlookup = _controller.DelayLookup_DataSet("mtimezonlookup");
        LanguageLoader.TranslateTable(tzlookup.Tables[0], "List", "DisplayMember");
        Session["mtimezonlookup"] = tzlookup;

        SetDropDownPagingSetting(cboEnableSchedule);

        DoComboEditor(bl, tzlookup.Tables[0], "DisplayMember", "ValueMember", "InpTz", cboEnableSchedule, mainTable, "inputlookupjoin1", "InpTzText");
        cboEnableSchedule.EnablePaging = cboEnableSchedule.PageCount > 1; ;

        SetUpControls(chkEnabled_general, bl, mainTable, "Enabled");
        SetUpControls(chkNormalOpen, bl, mainTable, "NormOpen");
        SetUpControls(chkSupervised, bl, mainTable, "Supervised");
        SetUpControls(chkActiveConsole, bl, mainTable, "ConRelay");
        SetUpControls(chkDialuponAbnormal, bl, mainTable, "AbnormDial");
        SetUpControls(chkDialuponNormal, bl, mainTable, "NormDial");
        SetUpControls(chkFireCutout, bl, mainTable, "FireCutout");
        //Setup Alerts
        SetUpControls(chkNoAlertReporting, bl, mainTable, "NoXact");
        SetUpControls(chkResponseRequired, bl, mainTable, "RespReq");
        SetUpControls(neAlertDelayTime, bl, mainTable, "InpDelay");
        // Must come after neAlertDelayTime is bound, since it reads the stored delay from that
        // editor and may rewrite it in minutes.
        SetUpAlertDelayUnit();
        SetUpControls(nelertResetTime, bl, mainTable, "InpReset");
        SetUpControls(neAlertPriority, bl, mainTable, "Priority");
        SetUpControls(neRepearIntervalLimit, bl, mainTable, "AlertLimit");

        SetDropDownPagingSetting(cboLimitByScheduleS);

        DoComboEditor(bl, tzlookup.Tables[0], "DisplayMember", "ValueMember", "LimitSchedule", cboLimitByScheduleS, mainTable, "inputlookupjoin1", "LimitScheduleText");
        cboLimitByScheduleS.EnablePaging = cboLimitByScheduleS.PageCount > 1; ;

        //Setup Miscellaneous
        SetUpControls(txtLocation, bl, mainTable, "Location");
        SetUpControls(txtRemarks, bl, mainTable, "Remark");

        // Security is applied only after the general and alert controls are bound; the
        // sub-privilege check uses the partitions loaded above.
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
            fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
            fieldSecurity.ApplySubPrivilegeLevelSecurity();
        }
        // Device limits depend on the panel and input number currently held by the controller. A
        // result matching the InputFireLZX preset shows the fire cutout box in place of the
        // console relay box; any other result shows the console relay box instead.
        _controller.CheckDeviceLimits(_controller.PnlRef, _controller.InpNo);

        if (_controller.DevLimits.ID == CardAccess.Logic.DeviceLimitPresets.InputFireLZX)
        {
            chkFireCutout.Style.Add("display", "block");
            chkActiveConsole.Style.Add("display", "none");
        }
        else
        {
            chkFireCutout.Style.Add("display", "none");
            chkActiveConsole.Style.Add("display", "block");
        }

        if (IsMappingEnabled)
        {
            this.DisplayFacilityMap();
            
			// fieldSecurity may be null here if it was not found in ViewState, so it is checked
			// before use.
			if (fieldSecurity != null && fieldSecurity.SecurityLevels != null && fieldSecurity.SecurityLevels.ContainsKey("Map Viewer"))
            { 
				//Update the security level for Map Viewer control.
                HtmlGenericControl img = this.map_cell_image.FindControl("map_image") as HtmlGenericControl;
                if (img != null)
                {
                    FieldSecurityLevel level = fieldSecurity.SecurityLevels["Map Viewer"];
                    this.SetSecurityToHtmlControl(level, img);
                }
            }            
            
			this.ApplySubPrivLevel(this.map_cell_image);
        }

        // For a new input, the panel and input number become editable, the first panel is
        // selected, and the input number is pre-filled with the controller's next free number for
        // that panel. int.Parse throws unless the panel values are integer strings.
        if (AddingNew)
        {
            cboPanelType.Enabled = true;
            ((WebTextEditor)neInputNo).ReadOnly = false;
            neInputNo.Enabled = true;

            if (cboPanelType.Items.Count > 0)
            {
                cboPanelType.SelectedItemIndex = 0;
                int panelRef = int.Parse(cboPanelType.SelectedValue);

                ((WebTextEditor)neInputNo).Value = _controller.GetNextPrimary(panelRef);
                _controller.PnlRef = panelRef;
            }            
        }

        // Reads the category code from the first row of the main table, which must exist; its
        // string form picks the counter-mode radio button.
        string idx = _controller.bc.WriteData.Data.Tables[mainTable].Rows[0]["CatCode"].ToString();
        SetupCatCountRadioButtons(idx);             //Set up Category Counter, Count, Reader, Schedule

        SetDropDownPagingSetting(cboEnabledTimeSchedule);
        DoComboEditor(bl, tzlookup.Tables[0], "DisplayMember", "ValueMember", "CatSchedule", cboEnabledTimeSchedule, mainTable, "inputlookupjoin1", "CatScheduleText");
        cboEnabledTimeSchedule.EnablePaging = cboEnabledTimeSchedule.PageCount > 1; ;

        // Reader choices come from readerlookup3 in the static data. When that table is absent or
        // empty, the first table of the readerlookup query with PnlRef set to the current panel is
        // used instead. The result is cached in Session even when null, and it is bound only when
        // it is not null.
        DataTable dt = bl.StaticData.Data.Tables["readerlookup3"];
        
        if (dt == null || dt.Rows.Count.Equals(0))
        {
            dt = GetTableZero("readerlookup", "PnlRef", _controller.PnlRef);
        }
        Session["readerlookup"] = dt;

        SetDropDownPagingSetting(cboReader);

        if (dt != null)
        {
            DoComboEditor(bl, dt, "DisplayMember", "ValueMember", "CatReader", cboReader, mainTable, "readerlookup3", "CatReaderText");
        }
        cboReader.EnablePaging = cboReader.PageCount > 1; ;
        DisplayCatCounterDescriptions(_controller.PnlRef, gboCategoryCounters);
    }

    /// <summary>
    /// Offers Seconds and Minutes and shows the stored delay in the matching unit. A stored value
    /// above 59 is shown as the value minus 59 with Minutes selected, which GetAlertDelatTime
    /// reverses by adding 59 on save. For example, a stored 75 shows 16 Minutes, 16 Minutes saves
    /// back as 75, and a stored 45 shows 45 Seconds. Parsing throws when the editor's value is
    /// missing or not a whole number.
    /// </summary>
    private void SetUpAlertDelayUnit()
    {
        // fill up unit values
        string[] _units = new string[2];
        _units[0] = LanguageLoader.GetText("String_Seconds");
        _units[1] = LanguageLoader.GetText("String_Minutes");

        cboSecondsMinutes.DataSource = _units;
        cboSecondsMinutes.DataBind();

        cboSecondsMinutes.DropDownContainerWidth = cboSecondsMinutes.Width;

        int _delayValue = int.Parse(((WebTextEditor)neAlertDelayTime).Value.ToString());

        // display as minutes to users if more than 1 minutes.
        if (_delayValue > 59)
        {
            ((WebTextEditor)neAlertDelayTime).Value = _delayValue - 59;
            cboSecondsMinutes.SelectedValue = cboSecondsMinutes.Items[1].Value.ToString();
            cboSecondsMinutes.SelectedItemIndex = 1;
        }
        else
        {
            cboSecondsMinutes.SelectedValue = cboSecondsMinutes.Items[0].Value.ToString();
            cboSecondsMinutes.SelectedItemIndex = 0;
        }
    }
    #endregion

    /// <summary>
    /// Sets the title and icon. It then either prepares the record on the first request or rebinds
    /// the dropdowns on a postback, and finally disables the toolbar when the security level
    /// forbids changes.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Label pageName = this.Page.Master.FindControl("pageName") as Label;
        this.Title = pageName.Text =LanguageLoader.GetText( "String_Input")+" "+LanguageLoader.GetText("String_Insert")+"/"+LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Inputs.ico");
        // Called for its side effect of registering the client callback script; the returned
        // script string is not used.
        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");

        this.ScreenDeviceType = (int)CardAccess.Logic.ScreenDeviceTypes.Devices_Input;

        if (!IsPostBack)
        {
            // Tab 1 follows the category counter setting, tab 5 follows mapping, and tabs 2 to 4
            // are always hidden.
            tbInput.Tabs[1].Hidden = !ClientData.SystemSettings().UseCatCounters;
            tbInput.Tabs[2].Hidden = (true);
            tbInput.Tabs[3].Hidden = (true);
            tbInput.Tabs[4].Hidden = true;
            tbInput.Tabs[5].Hidden = !this.IsMappingEnabled;

            SetLanguageCategoryCounters();
            
            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            // A caObjectID in the query string selects edit mode for that object; a value that is
            // not a GUID makes the Guid constructor throw.
            if (Request.QueryString["caObjectID"] != null)
            {
                this.Controller.CurrentObjectId = this.CurrentObjectId = new System.Guid(Request.QueryString["caObjectID"].ToString());
                this._controller.InitializeControllerForEditMode(CurrentObjectId);
                this._controller.LoadObjectFromId(CurrentObjectId);

                if (fieldSecurity != null)
                {
                    fieldSecurity.AddingNew = false;
                }
            }
            else
            {
            
                if (fieldSecurity != null)
                {
                    fieldSecurity.AddingNew = true;
                }
                // New inputs start on panel 1, the controller creates the device, and the controls
                // are bound directly here. callback_panelref is seeded only in this branch, from
                // the panel that SetDataBindings may have replaced with the first listed panel.
                this._controller.PnlRef = 1;
                this.Controller.CurrentObjectId = this.CurrentObjectId = this._controller.CreateNewDevice();
                this.SetDataBindings();

                callback_panelref = _controller.PnlRef;
            }
        }
        else
        {
            SetDropDownDataBindings();   
        }

        // The read-only level and the restricted-object level disable the toolbar for everyone.
        // NoAccess disables it only when editing an existing object, so a new record can still be
        // saved.
        int securityLevel = GetSecurityLevel(this.CurrentObjectId.ToString(), this.ScreenDeviceType); ;
        switch (securityLevel)
        {
            case (int)VelriRex.KnownObjects.FieldSecurityLevel.ReadOnly:
            case (int)BasePage.SecurityExceptionLevel:
                this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            default:
                if (!this.AddingNew && securityLevel == (int)VelriRex.KnownObjects.FieldSecurityLevel.NoAccess)
                {
                    this.ConfigurationEditorToolBar1.EnableDisableButton(false);
                }
                break;
        }
    }
    /// <summary>
    /// Panel reference for the callbacks, kept in ViewState. The getter throws if nothing was
    /// stored, because ToString is called on the lookup result.
    /// </summary>
    public int callback_panelref
    {
        get
        {
            return System.Convert.ToInt32(ViewState["callback_panelref"].ToString());
        }
        set
        {
            this.ViewState["callback_panelref"] = value;
        }
    }

    /// <summary>
    /// Parses the comma-separated callback argument, in which parts[1] is the request kind. Kind 1
    /// carries the panel in parts[0]; any other kind carries the input number in parts[0] and the
    /// panel in parts[2]. Example: "3,1" asks about panel 3, and "12,2,3" asks about input 12 on
    /// panel 3. Missing parts or non-numeric text throw.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        string[] parts = eventArgument.Split(',');
        CallBackIndex = System.Convert.ToInt32(parts[1]);
        if (CallBackIndex == 1)//for input text box
        {
            callback_panelref = System.Convert.ToInt32(parts[0]);
        }
        else//for panel combo box
        {
            callback_panelref = System.Convert.ToInt32(parts[2]);
            _inputNo = System.Convert.ToInt32(parts[0]);
        }
    }

    /// <summary>
    /// Runs after RaiseCallbackEvent in the same request and puts the request kind second in its
    /// answer. Kind 1 returns the next free input number for the panel, followed by ",1,17" when
    /// the panel matches the InputFireLZX preset and ",1,0" otherwise, for example "5,1,0". The
    /// device limit check for this uses input number 0. Other kinds return the existence check.
    /// </summary>
    public string GetCallbackResult()
    {
        if (CallBackIndex == 1)//for input text box
        {
            string input = _controller.GetNextPrimary(System.Convert.ToInt32(callback_panelref)).ToString();
            _controller.CheckDeviceLimits(callback_panelref, 0);
            if (_controller.DevLimits.ID == DeviceLimitPresets.InputFireLZX)
            {
                
                return input + ",1,17";
            }
            else
            {
                return input + ",1,0";
            }
        }
        else//for input numeric box
        {
            return neInputNo_Check();
        }
    }

    #region Data Process
    /// <summary>
    /// Reports whether the callback's panel and input number pair already exists: "1,2" when it
    /// does and "0,2" when it does not.
    /// </summary>
    protected string neInputNo_Check()
    {
        int panelRef;
        int inpNo;
        panelRef = callback_panelref;
        inpNo = _inputNo;
        if (InputController.InputExists(panelRef, inpNo))
        {
            return "1" + ",2";
        }
        else
        {
            return "0" + ",2";
        }
    }
    /// <summary>
    /// Set by RaiseCallbackEvent and read by neInputNo_Check within the same callback request.
    /// </summary>
    private int _inputNo;
    /// <summary>
    /// Selects which answer GetCallbackResult builds.
    /// </summary>
    private int CallBackIndex;
    #endregion

    #region Event Handler

    /// <summary>
    /// Validates and saves in this order: the panel is taken from the dropdown, a duplicate number
    /// is rejected for new inputs, the controls are copied into the write data, the schedule count
    /// is checked, and then the save runs. Any failure shows a message and keeps the page open. On
    /// success, partition membership is written, the session state is cleared, and the browser is
    /// sent to InputsBrowser.aspx with Session["IU"] set.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
        {
            return;
        }

        // int.Parse throws unless the selected value is an integer string.
        _controller.PnlRef = int.Parse(cboPanelType.SelectedValue);
        int InpNo = System.Convert.ToInt32(((WebTextEditor)neInputNo).Value);
        // Only new inputs are checked, since BindDataFromControls never rewrites the panel or
        // input number of an existing one.
        if (AddingNew&&InputController.InputExists(_controller.PnlRef,InpNo))
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("InputView_InputExists"));
            return;
        }
        VelriRex.KnownObjects.BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string errMsg = null;
        //Bind the controls to the writeData
        this.BindDataFromControls(writeData);

        // A true result blocks the save with the schedule limit message, after the controls have
        // already been copied into the write data.
        if(_controller.CheckScheduleAssignedCount(_controller.PnlRef))
        {
            ShowMessage(VelriRex.Languages.LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return ;
        }

        if (_controller.SaveChanges(writeData, ref errMsg))
        {
            string partitionResults = string.Empty;

            List<System.Guid> cids = this.GetCheckedPartitionIDs(this.cboPartitionGroup);

            // New inputs are added to the checked partitions; an error there is shown and the page
            // stays open instead of redirecting. Existing inputs are updated
            // against the partition IDs loaded at start.
            if (this.AddingNew)
            {
                partitionResults =  BaseController.AddToPartition(this.Controller.CurrentObjectId, cids);

                if (!string.IsNullOrEmpty(partitionResults))
                {
                    this.ShowMessage(partitionResults);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(this.Controller.CurrentObjectId, cids, this.Controller.LoadedCheckedPartitionIds);
            }
            // Clearing these keys makes the next visit build a new controller and fetch fresh
            // panel and time zone lookups.
            clearSessions();

            Session["IU"] = true;
            Response.Redirect("InputsBrowser.aspx");
        }
        else
        {
            ShowMessage(errMsg);
            return;
        }
    }

    /// <summary>
    /// Discards edits by removing the session controller and lookups and requesting the same URL
    /// again, so the next GET starts from SetUpData with a new controller.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions(); 
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    /// <summary>
    /// When adding, a panel change refills the input number with that panel's next free number and
    /// records the panel for later callbacks; for an existing input nothing changes.
    /// </summary>
    protected void cmbPanelType_SelectedRowChanged(object sender, EventArgs e)
    {
        if (AddingNew)
        {
            int input = _controller.GetNextPrimary(System.Convert.ToInt32(cboPanelType.SelectedValue));
            ((WebTextEditor)neInputNo).Value = input;
            callback_panelref = System.Convert.ToInt32(cboPanelType.SelectedValue);
        }
    }

    #region Data Bindings Write Object
    /// <summary>
    /// Copies control values into the first row of the main table. The panel and input number are
    /// written only for new inputs. Dropdown columns are written only when an item is selected, so
    /// an empty selection keeps the row's current value. Check boxes store their Checked state.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string mainTable = writeData.MainTable;
        if (AddingNew)
        {
            writeData.Data.Tables[mainTable].Rows[0]["InpNo"] = ((WebTextEditor)neInputNo).Value;
            if (cboPanelType.SelectedItem != null)
            {
                writeData.Data.Tables[mainTable].Rows[0]["PnlRef"] = cboPanelType.SelectedValue;
            }
        }
        writeData.Data.Tables[mainTable].Rows[0]["InputName"] = txtInputName.Text;

        if (cboEnableSchedule.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["InpTz"] = cboEnableSchedule.SelectedValue;
        }
        writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = chkEnabled_general.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["NormOpen"] = chkNormalOpen.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["Supervised"] = chkSupervised.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["ConRelay"] = chkActiveConsole.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["AbnormDial"] = chkDialuponAbnormal.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["NormDial"] = chkDialuponNormal.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["FireCutout"] = chkFireCutout.Checked;
        //Save Alert fields
        writeData.Data.Tables[mainTable].Rows[0]["NoXact"] = chkNoAlertReporting.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["RespReq"] = chkResponseRequired.Checked;
        // The alert delay is converted back from the displayed unit by GetAlertDelatTime.
        writeData.Data.Tables[mainTable].Rows[0]["InpDelay"] = GetAlertDelatTime(((WebTextEditor)neAlertDelayTime).Value);
        writeData.Data.Tables[mainTable].Rows[0]["InpReset"] = ((WebTextEditor)nelertResetTime).Value;
        writeData.Data.Tables[mainTable].Rows[0]["Priority"] = ((WebTextEditor)neAlertPriority).Value;
        writeData.Data.Tables[mainTable].Rows[0]["AlertLimit"] = ((WebTextEditor)neRepearIntervalLimit).Value;

        if (cboLimitByScheduleS.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["LimitSchedule"] = cboLimitByScheduleS.SelectedValue;
        }

        //Save miscellaneous fields
        writeData.Data.Tables[mainTable].Rows[0]["Location"] = txtLocation.Text;
        writeData.Data.Tables[mainTable].Rows[0]["Remark"] = txtRemarks.Text;
        writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

        //Save fields from the Category Tab
        if (rdoNotUsed.Checked)
        {
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 0;
        }
        if (rdoIncrementCategoryCounter.Checked)
        {
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 1;
        }
        if (rdoDecrementCategoryCounter.Checked)
        {
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 2;
        }
        if (rdoIncrementDenyAfterHighSetpoint.Checked)
        {
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 3;
        }

        // SaveCategories writes to _controller.bc.WriteData directly rather than to writeData;
        // when called from OnSave these are the same object.
        SaveCategories();
        
        if (cboEnabledTimeSchedule.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["CatSchedule"] = cboEnabledTimeSchedule.SelectedValue;
        }
        if (cboReader.SelectedItem != null)
        {
            writeData.Data.Tables[mainTable].Rows[0]["CatReader"] = cboReader.SelectedValue;
        }
    }

    /// <summary>
    /// Packs the sixteen category boxes into one integer, with category i setting bit i - 1.
    /// Example: categories 1, 3 and 16 give 1 + 4 + 32768 = 32773. A box that FindControl cannot
    /// find inside gboCategoryCounters adds nothing.
    /// </summary>
    private void SaveCategories()
    {
        int cats = 0;

        for (int i = 1; i <= 16; i++)
        {
            Control c = gboCategoryCounters.FindControl("chkCategory" + i.ToString());
            if (c is CheckBox)
            {
                CheckBox chkCategory = (CheckBox)c;
                if (chkCategory.Checked)
                {
                    cats |= (1 << (i - 1));
                }
            }
        }
        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["categories"] = cats;
    }

    /// <summary>
    /// Turns the number shown in neAlertDelayTime into the stored value. It is unchanged for
    /// Seconds and gets 59 added when Minutes is selected, whether detected by index or by text.
    /// Example: 16 with Minutes gives 75, while 45 with Seconds stays 45. int.Parse throws on a
    /// non-integer value.
    /// </summary>
    private int GetAlertDelatTime(object p)
    {
        int _alertDelayTime = int.Parse(p.ToString());
        // convert minutes to the stored delay value when saving
        if (cboSecondsMinutes.SelectedItemIndex > 0 || cboSecondsMinutes.SelectedItem.Text.Equals(LanguageLoader.GetText("String_Minutes")))
        {
            _alertDelayTime = _alertDelayTime + 59;
        }
        return _alertDelayTime;
    }
    #endregion
    #endregion

    /// <summary>
    /// Keeps the record time editor enabled only while DVR recording is checked.
    /// </summary>
    protected void chkEnableDVRRecording_CheckedChanged(object sender, EventArgs e)
    {
        if (chkEnableDVRRecording.Checked)
        {
            seRecordTime.Enabled = true;
        }
        else
        {
            seRecordTime.Enabled = false;
        }
    }

    #region CategoryCounts
    /// <summary>
    /// Selects the counter-mode radio button from the stored CatCode text. Not Used is set first,
    /// so an unknown or empty code leaves it as the only button set.
    /// </summary>
    private void SetupCatCountRadioButtons(string catCode)
    {
        rdoNotUsed.Checked = true;

        switch (catCode)
        {
            case "0":
                rdoNotUsed.Checked = true;
                break;
            case "1":
                rdoIncrementCategoryCounter.Checked = true;
                break;
            case "2":
                rdoDecrementCategoryCounter.Checked = true;
                break;
            case "3":
                rdoIncrementDenyAfterHighSetpoint.Checked = true;
                break;
        }
    }


    /// <summary>
    /// Returns the first table of the category counter lookup, with PnlNo set to the given panel
    /// number.
    /// </summary>
    private DataTable CategoryCounters(int pPnlNo)
    {
        return GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
    }

    /// <summary>
    /// Builds a sixteen-row table with integer ValueMember values 1 to 16. Each DisplayMember is
    /// the localized category text followed directly by the number, so the text "Category" gives
    /// "Category3". The last row also gets a space and the localized two-man text.
    /// </summary>
    private DataTable ResetCategories(DataTable dt)
    {
        dt = new DataTable("categorycounterlookup");
        DataColumn dc = new DataColumn();
        dc.DataType = System.Type.GetType("System.Int32");
        dc.ColumnName = "ValueMember";
        dt.Columns.Add(dc);
        dc = new DataColumn();
        dc.DataType = System.Type.GetType("System.String");
        dc.ColumnName = "DisplayMember";
        dt.Columns.Add(dc);
        string s = null;
        for (int i = 1; i <= 16; ++i)
        {
            System.Data.DataRow row = dt.NewRow();
            row["ValueMember"] = i;
            s = LanguageLoader.GetText("String_Category") + i.ToString();
            if (i == 16)
            {
                s += " " + LanguageLoader.GetText("String_2Man");
            }
            row["DisplayMember"] = s;
            dt.Rows.Add(row);
        }
        return dt;
    }
    #endregion

    /// <summary>
    /// Removes the panel and time zone lookups, the controller and the DeviceSearchType key from
    /// Session. After this, a postback on the page would send the user to login, because SetUpData
    /// finds no controller.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");
        Session.Remove("mtimezonlookup");
        Session.Remove("Controller");
        Session.Remove("DeviceSearchType");
    }

    /// <summary>
    /// Shows the map for the selected panel and input number, and does nothing when no panel is
    /// selected. After the base call, the map name and description come from the first row of
    /// FacilityMapDS when it has one; otherwise the text boxes keep their values.
    /// </summary>
    private void DisplayFacilityMap()
    {
        if (string.IsNullOrEmpty(this.cboPanelType.SelectedValue))
        {
            return;
        }

        int FetchAllMaps = 1; 
        int PanelRef = System.Convert.ToInt32(this.cboPanelType.SelectedValue);
        // Convert.ToInt32 turns a null editor value into 0.
        int InpNo = System.Convert.ToInt32(((WebTextEditor)this.neInputNo).Value);
        
        base.ShowFacilityMapImageWithDevice(FetchAllMaps, PanelRef, InpNo, this.map_cell_image);

        DataSet ds = this.FacilityMapDS;
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            this.txtFacilityMap.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapName"]);
            this.txtMapDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapDescription"]);
        }
    }


    #region IConfiguration members implementation
    /// <summary>
    /// Screen key shared by the FieldSecurity object and the screen-level lookup in
    /// GetSecurityLevel.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Inputs";
        }
    }

    /// <summary>
    /// Maps each secured control to the field name its security level is looked up by. Labels share
    /// their editor's name, so both follow the same setting. The object is stored in ViewState,
    /// where Page_Load and SetDataBindings read it back.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(lblInputName, "Device Name");
        fieldSecurity.SetSecurityKey(txtInputName, "Device Name");
        fieldSecurity.SetSecurityKey(lblEnableSchedule, "Enable Schedule");
        fieldSecurity.SetSecurityKey(cboEnableSchedule, "Enable Schedule");
        fieldSecurity.SetSecurityKey(txtRemarks, "Remarks");
        fieldSecurity.SetSecurityKey(lblRemarks, "Remarks");
        fieldSecurity.SetSecurityKey(txtLocation, "Location");
        fieldSecurity.SetSecurityKey(lblLocation, "Location");
        fieldSecurity.SetSecurityKey(lblInputNo, "Input #");
        fieldSecurity.SetSecurityKey(neInputNo, "Input #");
        fieldSecurity.SetSecurityKey(chkEnabled_general, "Enabled");
        fieldSecurity.SetSecurityKey(lblPanel, "Panel");
        fieldSecurity.SetSecurityKey(cboPanelType, "Panel");
        fieldSecurity.SetSecurityKey(gboAlerts, "Alerts");
        fieldSecurity.SetSecurityKey(lblAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(lblAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(lblAlertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(nelertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(lblRepearInterValLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(neRepearIntervalLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(lblminutes1, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(lblLimitbySchedule, "Limit by Schedule");
        fieldSecurity.SetSecurityKey(cboLimitByScheduleS, "Limit by Schedule");
        fieldSecurity.SetSecurityKey(lblRepearInterValLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(neRepearIntervalLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(lblminutes1, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(lblAlertPriority, "Alert Priority");
        fieldSecurity.SetSecurityKey(neAlertPriority, "Alert Priority");
        fieldSecurity.SetSecurityKey(lblAlertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(nelertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(lblminutes, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(lblAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(neAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(cboSecondsMinutes, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(chkResponseRequired, "Response Required");
        fieldSecurity.SetSecurityKey(chkNoAlertReporting, "No Alert Reporting");
        fieldSecurity.SetSecurityKey(chkDialuponNormal, "Dialup on Normal");
        fieldSecurity.SetSecurityKey(chkDialuponAbnormal, "Dialup on Abnormal");
        fieldSecurity.SetSecurityKey(chkFireCutout, "Fire Cutout");
        fieldSecurity.SetSecurityKey(chkActiveConsole, "Activate Console Relay");
        fieldSecurity.SetSecurityKey(chkSupervised, "Supervised");
        fieldSecurity.SetSecurityKey(chkNormalOpen, "Normal Open");
        fieldSecurity.SetSecurityKey(this.txtFacilityMap, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(this.lblMapName, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(this.lblMapDescription, "Map Description");
        fieldSecurity.SetSecurityKey(this.txtMapDescription, "Map Description");

        //Category Counters & Instant Report: Start
        fieldSecurity.SetSecurityKey(cboReader, "Category Reader");
        fieldSecurity.SetSecurityKey(lblReader, "Category Reader");
        fieldSecurity.SetSecurityKey(cboEnabledTimeSchedule, "Enable by Schedule");
        fieldSecurity.SetSecurityKey(lblEnabledTimeSchedule, "Enable by Schedule");
        fieldSecurity.SetSecurityKey(chkCategory16, "Category 16");
        fieldSecurity.SetSecurityKey(chkCategory12, "Category 12");
        fieldSecurity.SetSecurityKey(chkCategory8, "Category 8");
        fieldSecurity.SetSecurityKey(chkCategory4, "Category 4");
        fieldSecurity.SetSecurityKey(chkCategory15, "Category 15");
        fieldSecurity.SetSecurityKey(chkCategory11, "Category 11");
        fieldSecurity.SetSecurityKey(chkCategory7, "Category 7");
        fieldSecurity.SetSecurityKey(chkCategory3, "Category 3");
        fieldSecurity.SetSecurityKey(chkCategory14, "Category 14");
        fieldSecurity.SetSecurityKey(chkCategory10, "Category 10");
        fieldSecurity.SetSecurityKey(chkCategory6, "Category 6");
        fieldSecurity.SetSecurityKey(chkCategory2, "Category 2");
        fieldSecurity.SetSecurityKey(chkCategory13, "Category 13");
        fieldSecurity.SetSecurityKey(chkCategory9, "Category 9");
        fieldSecurity.SetSecurityKey(chkCategory5, "Category 5");
        fieldSecurity.SetSecurityKey(chkCategory1, "Category 1");
        fieldSecurity.SetSecurityKey(rdoNotUsed, "Not Used");
        fieldSecurity.SetSecurityKey(rdoIncrementCategoryCounter, "Increment Category Counter");
        fieldSecurity.SetSecurityKey(rdoDecrementCategoryCounter, "Decrement Category Counter");
        fieldSecurity.SetSecurityKey(rdoIncrementDenyAfterHighSetpoint, "Increment && Deny After High Setpoint");
        //Category Counters & Instant Report: End
        //Partition:
        fieldSecurity.SetSecurityKey(this.lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(this.cboPartitionGroup, "Partition Groups");

        this.ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Starts from the screen-level security for "Inputs". A non-empty object ID whose restriction
    /// level is above zero overrides it with SecurityExceptionLevel, which Page_Load treats like
    /// read-only.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            if (BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
            {
                securityLevel = BasePage.SecurityExceptionLevel; ;
            }
        }

        return securityLevel;

    }

    #endregion

}
