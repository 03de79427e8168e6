/*
 * Drives the page that creates or edits one input device. On the first request it builds an
 * InputController and keeps it in session under "Controller". It then loads the record, either
 * from the caObjectID query value or as a new device on panel 1, and fills the controls through
 * SetDataBindings. Postbacks take the controller back from session and rebind the drop-downs from
 * session lookup tables. Saving copies the control values into the controller's write row, checks
 * for a duplicate input number and the schedule count, saves, updates partitions, clears the
 * session keys and returns to the browser page. Client callbacks, handled by RaiseCallbackEvent
 * and then GetCallbackResult, return either the next free input number for a panel or whether a
 * panel and input pair already exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.NavigationControls;
using VelriRex.Web.UI.Controls;
using VelriRex.Web.UI.Controls.PartitionControl;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.WebDataInput;
using Windows.Web.Controllers;
using Obmelor.Web.Controllers;
using Telratix.Common;

/// <summary>
/// This class implements the ICallbackEventHandler interface, which enables the server 
/// to send a message to the client browser without a post back.
/// </summary>
public partial class Configuration_Input_InputInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler
{

    #region Fields

    /// <summary>
    /// Localized message texts filled by SetLanguageResource and exposed through the read-only
    /// properties below; they are set only on the first request, because that method is not called
    /// on postbacks.
    /// </summary>
    string _delayWarning = string.Empty;
    string _inputExitsMsg = string.Empty;
    string _inputNameRequired = string.Empty;
    string _panelNameRequired = string.Empty;
    private string _save = string.Empty;
    private string _cancel = string.Empty;
    /// <summary>
    /// The controller kept in session under "Controller" for the whole edit; SetUpData sets it at
    /// init, so every later handler in the request works on that instance.
    /// </summary>
    private InputController _controller;

    #endregion Fields

    #region Properties

    public string DelayWarning
    {
        get
        {
            return _delayWarning;
        }
    }

    public string InputExistMessage
    {
        get
        {
            return _inputExitsMsg;
        }
    }

    /// <summary>
    /// Used by OnSave to reach the current object id when adding or updating partitions.
    /// </summary>
    public InputController Controller
    {
        get
        {
            return _controller;
        }
    }

    #endregion Properties

    /// <summary>
    /// On the first request this creates a fresh controller, stores it in session and hooks its
    /// setDataBindings event to SetDataBindings, so the controller can ask the page to refill its
    /// controls. On a postback the controller must already be in session. If the key is missing or
    /// holds another type, the master page sends the user to login and _controller stays null,
    /// which OnSave checks for.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            if (Session["Controller"] != null && Session["Controller"] is InputController)
            {
                _controller = (InputController)Session["Controller"];
            }
            else
            {
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            _controller = new InputController();
            Session["Controller"] = _controller;
            _controller.setDataBindings += new Obmelor.Web.Controllers.BaseController.SetDataBindingsType(SetDataBindings);
        }
    }

    public string InputNameRequired
    {
        get
        {
            return this._inputNameRequired;
        }
    }
    public string PanelNameRequired
    {
        get
        {
            return this._panelNameRequired;
        }
    }
    public string Save
    {
        get
        {
            return this._save;
        }
    }
    public string Cancel
    {
        get
        {
            return this._cancel;
        }
    }

    /// <summary>
    /// Order matters: the controller must be restored before anything reads it, and the drop-downs
    /// get their data sources from the session lookups early in every request.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();

        cboPanelType_InitializeDataSource(cboPanelType, EventArgs.Empty);
        cboEnableSchedule_InitializeDataSource(cboEnableSchedule, EventArgs.Empty);
        // The same handler serves both schedule drop-downs because it works on the sender, not on
        // a fixed control.
        cboEnableSchedule_InitializeDataSource(cboLimitByScheduleS, EventArgs.Empty);

        // Security keys are registered once and carried in view state; later requests read the
        // FieldSecurity object back from there.
        if (!IsPostBack)
            SetSecurityKeys();
    }

    /// <summary>
    /// Gives whichever WebDropDown is passed as sender the first table of the cached schedule
    /// lookup. It does nothing when the session has no lookup yet, as on the first request before
    /// SetDataBindings stores one.
    /// </summary>
    private void cboEnableSchedule_InitializeDataSource(object sender, EventArgs e)
    {
        Infragistics.Web.UI.ListControls.WebDropDown cbo = sender as WebDropDown;
        if (Session["mtimezonlookup"] != null)
            cbo.DataSource = ((DataSet)Session["mtimezonlookup"]).Tables[0].DefaultView;
    }

    /// <summary>
    /// Works like the schedule handler but always targets cboPanelType, whatever the sender, using
    /// the cached panel lookup.
    /// </summary>
    private void cboPanelType_InitializeDataSource(object sender, EventArgs e)
    {
        if (Session["panellookup"] != null)
            cboPanelType.DataSource = ((DataSet)Session["panellookup"]).Tables[0].DefaultView;
    }

    /// <summary>
    /// Localized texts are applied only on the first render.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Loads every caption from the language loader and builds the two required-field messages by
    /// joining three texts. With "Validation failed", "Input Name" and "is required", the input
    /// message becomes "Validation failed: Input Name is required".
    /// </summary>
    private void SetLanguageResource()
    {
        this._delayWarning = VelriRex.Languages.LanguageLoader.GetText("InputView_DelayWarning");
        this._inputExitsMsg = VelriRex.Languages.LanguageLoader.GetText("InputView_InputExists");
        this._inputNameRequired = String.Format("{0}: {1}", VelriRex.Languages.LanguageLoader.GetText("String_ValidationFailed"), (VelriRex.Languages.LanguageLoader.GetText("String_InputName") + " " + VelriRex.Languages.LanguageLoader.GetText("String_IsRequired")));
        this._panelNameRequired = String.Format("{0}: {1}", VelriRex.Languages.LanguageLoader.GetText("String_ValidationFailed"), (VelriRex.Languages.LanguageLoader.GetText("String_Panel_Name") + " " + VelriRex.Languages.LanguageLoader.GetText("String_IsRequired")));
        this._save = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Save");
        this._cancel = VelriRex.Languages.LanguageLoader.GetText("String_Toolbar_Cancel");

        var GeneralTitle =  VelriRex.Languages.LanguageLoader.GetText("String_General");

        //tabs
        tbInput.Tabs[0].Text = GeneralTitle;
        //general
        lblPanel.Text = VelriRex.Languages.LanguageLoader.GetText("String_Panel");
        lblInputNo.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_InputNo");
        lblEnableSchedule.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enable_Schedule");
        chkEnabled_general.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
        chkNormalOpen.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_NormalOpen");
        chkSupervised.Text = VelriRex.Languages.LanguageLoader.GetText("String_Supervised");
        chkActiveConsole.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_ActivateConsole");
        chkDialuponAbnormal.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_DialuponAbnormal");
        chkDialuponNormal.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_DialuponNormal");
        chkFireCutout.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_FireCutout");
        gboAlerts.Text = VelriRex.Languages.LanguageLoader.GetText("String_Alerts");
        chkNoAlertReporting.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_NoAlertReporting");
        chkResponseRequired.Text = VelriRex.Languages.LanguageLoader.GetText("String_ResponseRequired");
        lblAlertDelayTime.Text = VelriRex.Languages.LanguageLoader.GetText("String_AlertDelayTime");
        lblAlertResetTime.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_AlertResetTime");
        lblAlertPriority.Text = VelriRex.Languages.LanguageLoader.GetText("String_Alert_Priority");
        lblRepearInterValLimit.Text = VelriRex.Languages.LanguageLoader.GetText("String_RepeatIntervalLimit");
        lblInputName.Text = VelriRex.Languages.LanguageLoader.GetText("String_InputName");
        lblminutes1.Text = VelriRex.Languages.LanguageLoader.GetText("String_Minutes");
        lblminutes.Text = VelriRex.Languages.LanguageLoader.GetText("String_Minutes");
        lblLimitbySchedule.Text = VelriRex.Languages.LanguageLoader.GetText("String_LimitbySchedule");
        ChkEnable_cctv.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");        
        lblSmartViewWorkstation.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_SmartViewWorkStation");
        btnAssignasThisPc.Text = VelriRex.Languages.LanguageLoader.GetText("String_AssignAsThisPC");
        gboAbnormalCondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_AbnormalCondition");
        chkTakeCCTVSnapshot_abnormalcondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_TakeCCTVSnapshot");
        lblDeleyms_abnormalcondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_Delayms");
        gboReturnToNormalCondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_ReturnToNormalCondition");
        chkTakeCCTVSnapshot_ReturnToNormalCondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_TakeCCTVSnapshot");
        lblDeleyms_ReturnToNormalCondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_Delayms");

        lblPleaseNote.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_PleaseNote");
        lblCCTVCommandName_abnormalCondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_CCTVCommandName");
        lblCCTVCommandName_returntonormalcondition.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_CCTVCommandName");
        chkEnabled_RemoteControl.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
        gboAbnormalCondition_remotecontrol.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_AbnormalCondition");
        gboReturnToNormalCondition_remotecontrol.Text = VelriRex.Languages.LanguageLoader.GetText("InputView_ReturnToNormalCondition");
        // Tabs are addressed by position: 0 general, 4 DVR, 5 maps, 6 location and remarks; tab 1
        // is captioned in SetLanguageCategoryCounters.
        tbInput.Tabs[4].Text = VelriRex.Languages.LanguageLoader.GetText("String_DVR");
        //misc
        tbInput.Tabs[5].Text = VelriRex.Languages.LanguageLoader.GetText("String_Maps");
        tbInput.Tabs[6].Text = VelriRex.Languages.LanguageLoader.GetText("String_LocationRemarks");
        lblLocation.Text = VelriRex.Languages.LanguageLoader.GetText("String_Location");
        lblRemarks.Text = VelriRex.Languages.LanguageLoader.GetText("String_Remarks");
        lblMapName.Text = VelriRex.Languages.LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice");
        lblMapDescription.Text = VelriRex.Languages.LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription");

        this.lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
    }

    /// <summary>
    /// Captions for the category counter tab (index 1) and its 16 category check boxes. Page_Load
    /// calls it on the first request even when that tab is hidden.
    /// </summary>
    private void SetLanguageCategoryCounters()
    {
        tbInput.Tabs[1].Text = VelriRex.Languages.LanguageLoader.GetText("String_Category_Counters");
        lblReader.Text = VelriRex.Languages.LanguageLoader.GetText("String_Reader");
        rdoNotUsed.Text = VelriRex.Languages.LanguageLoader.GetText("String_Not_Used");
        rdoIncrementCategoryCounter.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderView_IncrementCategoryCounter");
        rdoDecrementCategoryCounter.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderView_DecrementCategoryCounter");
        rdoIncrementDenyAfterHighSetpoint.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderView_IncrementDenyAfterHighSetpoint");
        lblEnabledTimeSchedule.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderView_EnableFilterSchedule");
        chkCategory1.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category1");
        chkCategory2.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category2");
        chkCategory3.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category3");
        chkCategory4.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category4");
        chkCategory5.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category5");
        chkCategory6.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category6");
        chkCategory7.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category7");
        chkCategory8.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category8");
        chkCategory9.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category9");
        chkCategory10.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category10");
        chkCategory11.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category11");
        chkCategory12.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category12");
        chkCategory13.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category13");
        chkCategory14.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category14");
        chkCategory15.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category15");
        chkCategory16.Text = VelriRex.Languages.LanguageLoader.GetText("String_Category16");
    }

    /// <summary>
    /// Runs on every postback to give the drop-downs their data sources again from the session
    /// lookups stored by SetDataBindings; each block is skipped when its key is absent. The three
    /// schedule drop-downs share the first table of one schedule lookup.
    /// </summary>
    private void SetDropDownDataBindings()
    {
        if (Session["panellookup"] != null)
        {
            cboPanelType.DataSource = (DataTable)((DataSet)Session["panellookup"]).Tables[0];
            SetDropDownField(cboPanelType);
        }

        if (Session["readerlookup"] != null)
        {
            // Unlike the other keys, "readerlookup" holds a DataTable, not a DataSet.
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
    /// Fills every control from the controller's write data and the lookup tables, and does nothing
    /// until the controller has a business layer object with write data. Page_Load calls it
    /// directly for a new device, and it is also hooked to the controller's setDataBindings event.
    /// The lookups fetched here are cached in session for the postback rebinding in
    /// SetDropDownDataBindings and the init handlers.
    /// </summary>
    private void SetDataBindings()
    {

        if (_controller.bc != null && _controller.bc.WriteData != null)
        {
            ScreenDeviceType = (int)DeviceTypesEnum.Input;
            BusinessLayerClass bc = _controller.bc;
            // mainTable names the table in WriteData.Data whose first row is the record being
            // edited; every SetUpControls and DoComboEditor call binds to it.
            string mainTable = _controller.bc.WriteData.MainTable;

            SetUpControls(this.txtInputName, bc, mainTable, "InputName");

            // Paging is set up before the items are bound. EnablePaging is then decided from
            // PageCount after DoComboEditor, and is on only when there is more than one page.
            SetDropDownPagingSetting(cboPanelType);

            // The panel list comes from the "panellookupwithoutlock" lookup but is stored under
            // "panellookup", the key the rebinding code reads.
            DataSet dsOListS = _controller.DelayLookup_DataSet("panellookupwithoutlock");
            DoComboEditor(bc, dsOListS.Tables[0], "DisplayMember", "ValueMember", "PnlRef", cboPanelType, mainTable, "inputlookupjoin1", "PnlRefText");

            //sets paging if # of records are greater than paging count
            cboPanelType.EnablePaging = (cboPanelType.PageCount > 1) ? true : false;

            // Partitions must be loaded before LoadedCheckedPartitionIds is copied to the
            // controller. When an existing device is saved, OnSave compares the selection with
            // those ids.
            LoadPartitionts(this.cboPartitionGroup, this.ScreenDeviceType, _controller.CurrentObjectId);
            _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
            
            //put this lookup object in session
            Session["panellookup"] = dsOListS;
            
            SetUpControls(this.neInputNo, bc, mainTable, "InpNo");
            
            DataSet dsTimeScheduleLookup = _controller.DelayLookup_DataSet("mtimezonlookup");
            // Translates the DisplayMember column in place before caching, so the cached copy
            // already holds localized names.
            VelriRex.Languages.LanguageLoader.TranslateTable(dsTimeScheduleLookup.Tables[0], "List", "DisplayMember");

            Session["mtimezonlookup"] = dsTimeScheduleLookup;

            //sets paging if # of recors are greater than paging count
            SetDropDownPagingSetting(cboEnableSchedule);
            // The same schedule table also feeds the limit and category schedule drop-downs below,
            // each bound to its own column of the main row.
            DoComboEditor(bc, dsTimeScheduleLookup.Tables[0], "DisplayMember", "ValueMember", "InpTz", cboEnableSchedule, mainTable, "inputlookupjoin1", "InpTzText");
            
            //enable paging for the drop down if it has more than one page
            cboEnableSchedule.EnablePaging = (cboEnableSchedule.PageCount > 1) ? true : false;

            SetUpControls(this.chkEnabled_general, bc, mainTable, "Enabled");
            SetUpControls(this.chkNormalOpen, bc, mainTable, "NormOpen");
            SetUpControls(this.chkSupervised, bc, mainTable, "Supervised");
            SetUpControls(this.chkActiveConsole, bc, mainTable, "ConRelay");
            SetUpControls(this.chkDialuponAbnormal, bc, mainTable, "AbnormDial");
            SetUpControls(this.chkDialuponNormal, bc, mainTable, "NormDial");
            SetUpControls(this.chkFireCutout, bc, mainTable, "FireCutout");
            SetUpControls(this.chkNoAlertReporting, bc, mainTable, "NoXact");
            SetUpControls(this.chkResponseRequired, bc, mainTable, "RespReq");
            SetUpControls(this.neAlertDelayTime, bc, mainTable, "InpDelay");
            // Must follow the binding of neAlertDelayTime, because it reads and rewrites that
            // control's value to choose seconds or minutes.
            SetUpAlertDelayUnit();
            SetUpControls(this.nelertResetTime, bc, mainTable, "InpReset");
            SetUpControls(this.neAlertPriority, bc, mainTable, "Priority");
            SetUpControls(this.neRepearIntervalLimit, bc, mainTable, "AlertLimit");

            SetDropDownPagingSetting(cboLimitByScheduleS);
            DoComboEditor(bc, dsTimeScheduleLookup.Tables[0], "DisplayMember", "ValueMember", "LimitSchedule", cboLimitByScheduleS, mainTable, "inputlookupjoin1", "LimitScheduleText");

            //sets paging if # of recors are greater than paging count
            cboLimitByScheduleS.EnablePaging = (cboLimitByScheduleS.PageCount > 1) ? true : false;

            SetUpControls(this.txtLocation, bc, mainTable, "Location");
            SetUpControls(this.txtRemarks, bc, mainTable, "Remark");
            // Security is applied after the controls above are bound, so it acts on their final
            // state. It is null when SetSecurityKeys has not stored it in this page's view state.
            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null)
            {
                fieldSecurity.ApplySecurity();
                fieldSecurity.CheckedPartitionList = this.LoadedCheckedPartitionList;
                fieldSecurity.ApplySubPrivilegeLevelSecurity();
            }

            // The device limits for the current panel and input number decide which check box
            // shows. The telratix input-zone type shows Fire Cutout and hides Activate Console;
            // any other type does the reverse. The same test drives the ",17" flag that
            // GetCallbackResult returns to the client.
            _controller.CheckDeviceLimits(_controller.PnlRef, _controller.InpNo);
            if (_controller.DevLimits.ID == (int)deviceType.telratix_inputZone)
            {
                chkFireCutout.Style.Add("display", "block");
                chkActiveConsole.Style.Add("display", "none");
            }
            else
            {
                chkFireCutout.Style.Add("display", "none");
                chkActiveConsole.Style.Add("display", "block");
            }
            //Mapping
            if (IsMappingEnabled)
            {
                DisplayFacilityMap();

                if (fieldSecurity != null && fieldSecurity.SecurityLevels != null)
                {
                    // The map image gets the "Map Viewer" level only when that key exists;
                    // sub-privilege rules are applied to the map cell either way.
                    if (fieldSecurity.SecurityLevels.ContainsKey("Map Viewer"))
                    {
                        HtmlGenericControl imgMapDetails = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                        if (imgMapDetails != null)
                        {
                            FieldSecurityLevel fieldSecurityLevel = fieldSecurity.SecurityLevels["Map Viewer"];
                            SetSecurityToHtmlControl(fieldSecurityLevel, imgMapDetails);
                        }
                    }
                }

                ApplySubPrivLevel(map_cell_image);
            }
            

            // For a new device the panel and input number become editable, the first panel is
            // selected and the input number is set to the controller's next free number for that
            // panel. Nothing is selected when the panel list is empty, and int.Parse throws if the
            // value is not an integer.
            if (this.AddingNew)
            {                
                this.cboPanelType.Enabled = true;
                this.neInputNo.ReadOnly = false;
                this.neInputNo.Enabled = true;
                //get the next primary value
                if (this.cboPanelType.Items.Count > 0)
                {
                    this.cboPanelType.SelectedItemIndex = 0;
                    int newValue = int.Parse(this.cboPanelType.SelectedValue);
                    neInputNo.Value = _controller.GetNextPrimary(newValue);
                    _controller.PnlRef = newValue;
                }
            }

            #region Category Counter
            // CatCode from row 0 selects the counter mode radio; any value other than "1", "2" or
            // "3" leaves Not Used checked.
            SetupCatCountRadioButtons(_controller.bc.WriteData.Data.Tables[mainTable].Rows[0]["CatCode"].ToString());
            SetDropDownPagingSetting(cboEnabledTimeSchedule);
            DoComboEditor(bc, dsTimeScheduleLookup.Tables[0], "DisplayMember", "ValueMember", "CatSchedule", cboEnabledTimeSchedule, mainTable, "inputlookupjoin1", "CatScheduleText");

            //sets paging if # of recors are greater than paging count
            cboEnabledTimeSchedule.EnablePaging = (cboEnabledTimeSchedule.PageCount > 1) ? true : false;

            // The reader list comes from the static "readerlookup3" table; if that is missing or
            // empty, it falls back to the reader lookup filtered by the current PnlRef. The
            // result, possibly null, is cached for postbacks, and the reader drop-down is bound
            // only when there is a table.
            DataTable dtRead = bc.StaticData.Data.Tables["readerlookup3"];
            if (dtRead == null || dtRead.Rows.Count.Equals(0))
                dtRead = GetTableZero("readerlookup", "PnlRef", _controller.PnlRef);
            Session["readerlookup"] = dtRead;

            SetDropDownPagingSetting(cboReader);
            if (dtRead != null)
                DoComboEditor(bc, dtRead, "DisplayMember", "ValueMember", "CatReader", cboReader, mainTable, "readerlookup3", "CatReaderText");

            //sets paging if # of recors are greater than paging count
            cboReader.EnablePaging = (cboReader.PageCount > 1) ? true : false;

            // Category descriptions depend on the panel, so this runs after PnlRef has been set
            // for a new device.
            DisplayCatCounterDescriptions(_controller.PnlRef, gboCategoryCounters);
            #endregion
        }
    }

    /// <summary>
    /// Fills the unit drop-down with the localized Seconds (index 0) and Minutes (index 1) texts
    /// and converts the stored delay for display. Values above 59 are shown in minutes by
    /// subtracting 59: a stored 120 displays as 61 with Minutes selected, while a stored 45 stays
    /// 45 in Seconds. GetAlertDelatTime reverses this on save. int.Parse throws if the control's
    /// value is null or not an integer.
    /// </summary>
    private void SetUpAlertDelayUnit()
    {
        string[] ListText = new String[2];
        ListText[0] = VelriRex.Languages.LanguageLoader.GetText("String_Seconds");
        ListText[1] = VelriRex.Languages.LanguageLoader.GetText("String_Minutes");
        cboSecondsMinutes.DataSource = ListText;
        cboSecondsMinutes.DataBind();
        cboSecondsMinutes.DropDownContainerWidth = cboSecondsMinutes.Width;
        int tmpDelayValue = int.Parse(this.neAlertDelayTime.Value.ToString());
        if (tmpDelayValue > 59)
        {
            this.neAlertDelayTime.Value = tmpDelayValue - 59;
            cboSecondsMinutes.SelectedValue = cboSecondsMinutes.Items[1].Value.ToString();
            cboSecondsMinutes.SelectedItemIndex = 1;
        }
        else
        {
            cboSecondsMinutes.SelectedValue = cboSecondsMinutes.Items[0].Value.ToString();
            cboSecondsMinutes.SelectedItemIndex = 0;
        }
    }


	/// <summary>	 
	/// Raises the <see cref="E:System.Web.UI.Control.Load"/> event.
	/// </summary>
	/// <param name="e">The <see cref="T:System.EventArgs"/> object that contains the event data. </param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sets the master page's title text and icon on every request; a missing "pageName" label
        // on the master makes the assignment throw.
        Label pageName = this.Page.Master.FindControl("pageName") as Label;
        pageName.Text =
        this.Title = LanguageLoader.GetText("String_Input") + " " + LanguageLoader.GetText("String_Insert") + "/" +
            LanguageLoader.GetText("Mapping_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Inputs.ico");

        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
        
        // ScreenDeviceType must be set before GetSecurityLevel below uses it.
        this.ScreenDeviceType = (int)DeviceTypesEnum.Input;        
        if (!IsPostBack)
        {
            // Tab visibility is decided only on the first request. Tabs 2 to 4 are always hidden,
            // tab 1 follows the category counter system setting and tab 5 the mapping setting.
            tbInput.Tabs[1].Hidden = !ClientData.SystemSettings().UseCatCounters;
            tbInput.Tabs[2].Hidden = true;
            tbInput.Tabs[3].Hidden = true;
            tbInput.Tabs[4].Hidden = true;
            tbInput.Tabs[5].Hidden = (!IsMappingEnabled);

            SetLanguageCategoryCounters();                        

            FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
           
            // With caObjectID in the query string the page edits that object, and the value must
            // parse as a Guid or the constructor throws. Without it, a new device is created on
            // panel 1 and bound at once, and callback_panelref is seeded so later callbacks have a
            // panel to use.
            if (Request.QueryString["caObjectID"] != null)
            {
                CurrentObjectId = _controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());               
                _controller.InitializeControllerForEditMode(CurrentObjectId);
                _controller.LoadObjectFromId(CurrentObjectId);
                if (fieldSecurity != null) fieldSecurity.AddingNew = false;
                
            }
            else
            {                
                if (fieldSecurity != null) fieldSecurity.AddingNew = true;
                _controller.PnlRef = 1;                
                CurrentObjectId = _controller.CurrentObjectId = _controller.CreateNewDevice();                
                SetDataBindings();

                callback_panelref = _controller.PnlRef;
            }

           
        }
        else
            SetDropDownDataBindings();

        // Runs on every request, first or postback. The screen level, possibly forced to ReadOnly
        // by a device restriction, decides the toolbar state.
        Guid param = CurrentObjectId;
        int result = GetSecurityLevel(param.ToString(), ScreenDeviceType);
        // The toolbar is disabled for Hide and ReadOnly. In the default branch it is disabled only
        // when an existing device is edited at the EditOnly level; every other level returns early
        // and leaves the toolbar as it is.
        switch (result)
        {
            default:
                if (AddingNew || result != (int)ControlSecurityLevel.EditOnly)
                    return;

                break;
            case ((int)ControlSecurityLevel.Hide):
            case ((int)ControlSecurityLevel.ReadOnly):
                break;
        }
        //Bottom Editor  toolbar -- Save & Cancel button
        ConfigurationEditorToolBar1.EnableDisableButton(false);
    }

    /// <summary>
    /// Panel reference used by the client callbacks, kept in view state so it lasts between
    /// requests. Reading it before any value was stored fails, because ToString is called on a
    /// missing entry.
    /// </summary>
    public int callback_panelref
    {
        get
        {
            return Convert.ToInt32(ViewState["callback_panelref"].ToString());
        }
        set
        {
            ViewState["callback_panelref"] = value;
        }
    }

    /// <summary>
    /// Callback state passed from RaiseCallbackEvent to GetCallbackResult, which ASP.NET calls in
    /// that order on the same page instance.
    /// </summary>
    int CallBackIndex = 0;
    int _inputNo = 0;
    /// <summary>
    /// arg[0] = panelref / inputno arg[1] = callback index 1-sets the callback_panelref 2-checks if inputno exists
    /// </summary>
    /// <param name="eventArgument"></param>
    public void RaiseCallbackEvent(string eventArgument)
    {
        // Parses the comma-separated argument. Index 1, as in "3,1", sets callback_panelref to 3.
        // Any other index reads three parts, so "12,2,3" means input number 12 on panel 3. A
        // missing part or non-numeric text throws.
        string[] arg = eventArgument.Split(',');

        //gets the textchanged event value
        CallBackIndex = Convert.ToInt32(arg[1]);

        //sets panelref if the index is 1
        if (CallBackIndex == 1)
        {
            callback_panelref = Convert.ToInt32(arg[0]);
        }
        else
        {
            callback_panelref = Convert.ToInt32(arg[2]);
            _inputNo = Convert.ToInt32(arg[0]);
        }
    }

    /// <summary>
    /// For index 1 it answers with the next free input number for callback_panelref, followed by
    /// ",1" and a type flag: ",17" for the telratix input-zone type and ",0" otherwise. A next
    /// number of 8 therefore yields "8,1,17" or "8,1,0". Any other index returns the existence
    /// check, whose trailing 2 tells the client which request is being answered.
    /// </summary>
    public string GetCallbackResult()
    {
        if (CallBackIndex == 1)
        {
            int newValue = _controller.GetNextPrimary(Convert.ToInt32(callback_panelref));
            String reslt = newValue.ToString();
            _controller.CheckDeviceLimits(callback_panelref, 0);
            if (_controller.DevLimits.ID == (int)deviceType.telratix_inputZone)
                return reslt + ",1,17";
            else
                return reslt + ",1,0";
        }
        else
        {
            return neInputNo_Check();
        }
    }

    /// <summary>
    /// Returns "1,2" when the panel already has an input with that number and "0,2" when it does
    /// not.
    /// </summary>
    protected string neInputNo_Check()
    {

        int pPnlRef = callback_panelref;
        int pInpNo = _inputNo;
        if (InputController.InputExists(pPnlRef, pInpNo))
            return "1,2";
        else
            return "0,2";

    }

    /// <summary>
    /// Nothing happens without a controller. For a new device the panel comes from the drop-down
    /// when one is selected and from the controller otherwise, and a duplicate panel and input pair
    /// stops the save with a message. Control values are copied into the write data before the
    /// schedule count check, so a failed check leaves them bound but unsaved. On success,
    /// partitions are added for a new device or reconciled against the ids loaded at bind time for
    /// an existing one; then the session keys are cleared and the browser page is shown with
    /// Session["IU"] set.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;

        // Convert.ToInt32 turns a null value into 0.
        int newInputNo = Convert.ToInt32(neInputNo.Value);
        int pnlRef = (this.AddingNew && cboPanelType.SelectedItem != null) ? Convert.ToInt32(cboPanelType.SelectedValue) : _controller.PnlRef;

        if (this.AddingNew && InputController.InputExists(pnlRef, newInputNo))
        {
            ShowMessage(LanguageLoader.GetText("InputView_InputExists"));
            return;
        }

        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string msg = null;
        BindDataFromControls(writeData);
        if (_controller.CheckScheduleAssignedCount(pnlRef))
        {
            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
            return;
        }
        // SaveChanges fills msg, which is shown when it returns false.
        if (_controller.SaveChanges(writeData, ref msg))
        {
            string partitionMessage = string.Empty;
            List<Guid> selectedPartitionsIds = this.GetCheckedPartitionIDs(this.cboPartitionGroup);

            if (AddingNew)
            {
                partitionMessage = BaseController.AddToPartition(Controller.CurrentObjectId, selectedPartitionsIds);
                // For a new device, a non-empty message from AddToPartition stops before the
                // session clean-up and redirect, after the device itself has already been saved.
                if (!string.IsNullOrEmpty(partitionMessage)) { ShowMessage(partitionMessage); return; }
            }
            else BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, selectedPartitionsIds, Controller.LoadedCheckedPartitionIds);

            // The session is cleared before the redirect so the next visit to this page starts
            // with a new controller and fresh lookups.
            this.clearSessions();

            //Go back to browser using the session variables.
            Session["IU"] = true;
            Response.Redirect(@"InputsBrowser.aspx");
        }
        else
        {
            ShowMessage(msg);
        }
    }

    /// <summary>
    /// Drops the session state and reloads the same URL as a fresh request, so SetUpData builds a
    /// new controller and the record is loaded again.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {                
        clearSessions();        

        //refresh the page
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    /// <summary>
    /// Runs only for a new device. Choosing a panel fetches that panel's next free input number and
    /// keeps the panel in callback_panelref for later callbacks; when editing, the existing keys
    /// stay as they are.
    /// </summary>
    protected void cmbPanelType_SelectedRowChanged(object sender, EventArgs e)
    {
        //get the next primary value
        if (this.AddingNew)
        {
            int newValue = _controller.GetNextPrimary(Convert.ToInt32(cboPanelType.SelectedValue));
            neInputNo.Value = newValue;
            callback_panelref = Convert.ToInt32(cboPanelType.SelectedValue);
        }
    }

	/// <summary>	 
	/// Binds the data from controls.
	/// </summary>
	/// <param name="writeData">The write data.</param>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        // Writes every editable control into row 0 of the main table. InpNo and PnlRef are written
        // only for a new device, so an edit never changes the record's keys. A drop-down with no
        // selection leaves its column as it was.
        string mainTable = writeData.MainTable;
        if (AddingNew)
        {
            writeData.Data.Tables[mainTable].Rows[0]["InpNo"] = this.neInputNo.Value;
            if (cboPanelType.SelectedItem != null)
                writeData.Data.Tables[mainTable].Rows[0]["PnlRef"] = cboPanelType.SelectedValue;
        }
        writeData.Data.Tables[mainTable].Rows[0]["InputName"] = this.txtInputName.Text;

        if (cboEnableSchedule.SelectedItem != null)
            writeData.Data.Tables[mainTable].Rows[0]["InpTz"] = cboEnableSchedule.SelectedValue;

        writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = this.chkEnabled_general.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["NormOpen"] = this.chkNormalOpen.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["Supervised"] = this.chkSupervised.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["ConRelay"] = this.chkActiveConsole.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["AbnormDial"] = this.chkDialuponAbnormal.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["NormDial"] = this.chkDialuponNormal.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["FireCutout"] = this.chkFireCutout.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["NoXact"] = this.chkNoAlertReporting.Checked;
        writeData.Data.Tables[mainTable].Rows[0]["RespReq"] = this.chkResponseRequired.Checked;
        // The delay is converted back from the displayed unit by GetAlertDelatTime.
        writeData.Data.Tables[mainTable].Rows[0]["InpDelay"] = GetAlertDelatTime(this.neAlertDelayTime.Value);
        writeData.Data.Tables[mainTable].Rows[0]["InpReset"] = this.nelertResetTime.Value;
        writeData.Data.Tables[mainTable].Rows[0]["Priority"] = this.neAlertPriority.Value;
        writeData.Data.Tables[mainTable].Rows[0]["AlertLimit"] = this.neRepearIntervalLimit.Value;

        if (cboLimitByScheduleS.SelectedItem != null)
            writeData.Data.Tables[mainTable].Rows[0]["LimitSchedule"] = cboLimitByScheduleS.SelectedValue;
        
        writeData.Data.Tables[mainTable].Rows[0]["Location"] = this.txtLocation.Text;
        writeData.Data.Tables[mainTable].Rows[0]["Remark"] = this.txtRemarks.Text;

        writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

        #region Category Counter
        // The radios map to CatCode 0 to 3, matching SetupCatCountRadioButtons; if none is checked
        // the column keeps its value.
        if (rdoNotUsed.Checked)
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 0;
        if (rdoIncrementCategoryCounter.Checked)
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 1;
        if (rdoDecrementCategoryCounter.Checked)
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 2;
        if (rdoIncrementDenyAfterHighSetpoint.Checked)
            writeData.Data.Tables[writeData.MainTable].Rows[0]["CatCode"] = 3;

        // SaveCategories writes to the controller's write data directly. OnSave passes that same
        // object here, so both writes land in the one row.
        SaveCategories();

        if (cboEnabledTimeSchedule.SelectedItem != null)
            writeData.Data.Tables[mainTable].Rows[0]["CatSchedule"] = cboEnabledTimeSchedule.SelectedValue;

        if (cboReader.SelectedItem != null)
            writeData.Data.Tables[mainTable].Rows[0]["CatReader"] = cboReader.SelectedValue;
        #endregion
    }

    /// <summary>
    /// Packs the 16 category check boxes into one bit mask, where category i sets bit i-1. With
    /// categories 1 and 3 checked the value is 1 | 4 = 5, and category 16 alone gives 32768. A box
    /// not found in gboCategoryCounters counts as unchecked.
    /// </summary>
    private void SaveCategories()
    {
        int categoryValue = 0;

        for (int i = 1; i <= 16; i++)
        {
            CheckBox cb = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;
            if (cb != null && cb.Checked)
            {
                categoryValue = (categoryValue | (1 << (i - 1)));
            }
        }

        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["categories"] = categoryValue;
    }

    /// <summary>
    /// Inverse of SetUpAlertDelayUnit. When the Minutes entry is selected, found by index or by its
    /// localized text, 59 is added back, so a displayed 61 is saved as 120; in Seconds the number
    /// is saved as it is. It throws if the value is null or not an integer.
    /// </summary>
    private int GetAlertDelatTime(object p)
    {
        int alertDelay = int.Parse(p.ToString());

        if (cboSecondsMinutes.SelectedItemIndex > 0 || cboSecondsMinutes.SelectedItem.Text.Equals(LanguageLoader.GetText("String_Minutes")))
            alertDelay = alertDelay + 59;
        return alertDelay;
    }

    /// <summary>
    /// The record time can be edited only while DVR recording is checked.
    /// </summary>
    protected void chkEnableDVRRecording_CheckedChanged(object sender, EventArgs e)
    {
        if (chkEnableDVRRecording.Checked)
            this.seRecordTime.Enabled = true;
        else
            this.seRecordTime.Enabled = false;
    }

    #region Category Counter
    /// <summary>
    /// Resets to Not Used first, so an unknown code still leaves one radio checked; "0" to "3"
    /// select the matching mode.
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
    /// Returns the first table of the "categorycounterlookup" lookup, filtered by GetTableZero on
    /// the PnlNo column for the given panel number.
    /// </summary>
    private DataTable CategoryCounters(int pPnlNo)
    {
        return GetTableZero("categorycounterlookup", "PnlNo", pPnlNo);
    }

    /// <summary>
    /// Builds a new two-column table named "categorycounterlookup" (int ValueMember, string
    /// DisplayMember) with one row for each category from 1 to 16; the table passed in is replaced,
    /// not read. Each display text is the localized category word followed by the number, and row
    /// 16 also gets the localized two-man text appended.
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

        string strDescr = null;

        for (int i = 1; i <= 16; i++)
        {
            DataRow dr = dt.NewRow();
            dr["ValueMember"] = i;
            strDescr = VelriRex.Languages.LanguageLoader.GetText("String_Category") + i.ToString();
            if (i == 16)
                strDescr = strDescr + " " + VelriRex.Languages.LanguageLoader.GetText("String_2Man");
            dr["DisplayMember"] = strDescr;
            dt.Rows.Add(dr);
        }
        return dt;
    }
    #endregion

    /// <summary>
    /// Removes the session keys this page's flow relies on, so the next first request rebuilds
    /// them.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("panellookup");		
        Session.Remove("mtimezonlookup");
        Session.Remove("Controller");        
        Session.Remove("DeviceSearchType");
    }

    #region Mapping

    /// <summary>
    /// Shows the facility map that contains this input and returns at once if no panel is selected.
    /// The map name and description come from the first row of FacilityMapDS, read after
    /// ShowFacilityMapImageWithDevice; with no rows the text boxes are left unchanged.
    /// </summary>
    private void DisplayFacilityMap()
    {
        if(string.IsNullOrEmpty(cboPanelType.SelectedValue))
            return;

        int pnl = 1;		// panel number is always 1 from the input insert/update screen
        int pnlRef = Convert.ToInt32(cboPanelType.SelectedValue);
        int inputNo = Convert.ToInt32(neInputNo.Value);
        ShowFacilityMapImageWithDevice(pnl, pnlRef, inputNo, map_cell_image);

        DataSet ds = FacilityMapDS;
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            txtFacilityMap.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapName"]);
            txtMapDescription.Text = Convert.ToString(ds.Tables[0].Rows[0]["MapDescription"]);
        }
    }

    #endregion Mapping
    /// <summary>
    /// Screen key shared by the field security setup and the screen-level security lookup.
    /// </summary>
    private static string SecreenName { get { return "Inputs"; } }

    /// <summary>
    /// Maps each control to the name of the security item that governs it, usually with a label and
    /// its control sharing one name. The result is stored in view state, where SetDataBindings and
    /// Page_Load read it back.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;

        fieldSecurity.SetSecurityKey(this.lblInputName, "Device Name");
        fieldSecurity.SetSecurityKey(this.txtInputName, "Device Name");
        fieldSecurity.SetSecurityKey(this.lblEnableSchedule, "Enable Schedule");
        fieldSecurity.SetSecurityKey(this.cboEnableSchedule, "Enable Schedule");
        fieldSecurity.SetSecurityKey(this.txtRemarks, "Remarks");
        fieldSecurity.SetSecurityKey(this.lblRemarks, "Remarks");
        fieldSecurity.SetSecurityKey(this.txtLocation, "Location");
        fieldSecurity.SetSecurityKey(this.lblLocation, "Location");
        fieldSecurity.SetSecurityKey(this.lblInputNo, "Input #");
        fieldSecurity.SetSecurityKey(this.neInputNo, "Input #");
        fieldSecurity.SetSecurityKey(this.chkEnabled_general, "Enabled");
        fieldSecurity.SetSecurityKey(this.lblPanel, "Panel");
        fieldSecurity.SetSecurityKey(this.cboPanelType, "Panel");
        fieldSecurity.SetSecurityKey(this.gboAlerts, "Alerts");
        fieldSecurity.SetSecurityKey(this.lblAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(this.lblAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(this.lblAlertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(this.nelertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(this.lblRepearInterValLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(this.neRepearIntervalLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(this.lblminutes1, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(this.lblLimitbySchedule, "Limit by Schedule");
        fieldSecurity.SetSecurityKey(this.cboLimitByScheduleS, "Limit by Schedule");
        fieldSecurity.SetSecurityKey(this.lblRepearInterValLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(this.neRepearIntervalLimit, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(this.lblminutes1, "Repeat Interval Limit");
        fieldSecurity.SetSecurityKey(this.lblAlertPriority, "Alert Priority");
        fieldSecurity.SetSecurityKey(this.neAlertPriority, "Alert Priority");
        fieldSecurity.SetSecurityKey(this.lblAlertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(this.nelertResetTime, "Alert Reset Time");
        fieldSecurity.SetSecurityKey(this.lblminutes, "Alert Reset Time");


        fieldSecurity.SetSecurityKey(this.lblAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(this.neAlertDelayTime, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(this.cboSecondsMinutes, "Alert Delay Time");
        fieldSecurity.SetSecurityKey(this.chkResponseRequired, "Response Required");


        fieldSecurity.SetSecurityKey(this.chkNoAlertReporting, "No Alert Reporting");
        fieldSecurity.SetSecurityKey(this.chkDialuponNormal, "Dialup on Normal");
        fieldSecurity.SetSecurityKey(this.chkDialuponAbnormal, "Dialup on Abnormal");
        fieldSecurity.SetSecurityKey(this.chkFireCutout, "Fire Cutout");
        fieldSecurity.SetSecurityKey(this.chkActiveConsole, "Activate Console Relay");
        fieldSecurity.SetSecurityKey(this.chkSupervised, "Supervised");
        fieldSecurity.SetSecurityKey(this.chkNormalOpen, "Normal Open");
        fieldSecurity.SetSecurityKey(this.txtFacilityMap, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(this.lblMapName, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(this.lblMapDescription, "Map Description");
        fieldSecurity.SetSecurityKey(this.txtMapDescription, "Map Description");
        fieldSecurity.SetSecurityKey(this.cboReader, "Category Reader");
        fieldSecurity.SetSecurityKey(this.lblReader, "Category Reader");
        fieldSecurity.SetSecurityKey(this.cboEnabledTimeSchedule, "Enable by Schedule");
        fieldSecurity.SetSecurityKey(this.lblEnabledTimeSchedule, "Enable by Schedule");
        fieldSecurity.SetSecurityKey(this.chkCategory16, "Category 16");
        fieldSecurity.SetSecurityKey(this.chkCategory15, "Category 15");
        fieldSecurity.SetSecurityKey(this.chkCategory14, "Category 14");
        fieldSecurity.SetSecurityKey(this.chkCategory13, "Category 13");
        fieldSecurity.SetSecurityKey(this.chkCategory12, "Category 12");
        fieldSecurity.SetSecurityKey(this.chkCategory11, "Category 11");
        fieldSecurity.SetSecurityKey(this.chkCategory10, "Category 10");
        fieldSecurity.SetSecurityKey(this.chkCategory9, "Category 9");
        fieldSecurity.SetSecurityKey(this.chkCategory8, "Category 8");
        fieldSecurity.SetSecurityKey(this.chkCategory7, "Category 7");
        fieldSecurity.SetSecurityKey(this.chkCategory6, "Category 6");
        fieldSecurity.SetSecurityKey(this.chkCategory5, "Category 5");
        fieldSecurity.SetSecurityKey(this.chkCategory4, "Category 4");
        fieldSecurity.SetSecurityKey(this.chkCategory3, "Category 3");
        fieldSecurity.SetSecurityKey(this.chkCategory2, "Category 2");
        fieldSecurity.SetSecurityKey(this.chkCategory1, "Category 1");
        fieldSecurity.SetSecurityKey(this.rdoNotUsed, "Not Used");
        fieldSecurity.SetSecurityKey(this.rdoIncrementCategoryCounter, "Increment Category Counter");
        fieldSecurity.SetSecurityKey(this.rdoDecrementCategoryCounter, "Decrement Category Counter");
        fieldSecurity.SetSecurityKey(this.rdoIncrementDenyAfterHighSetpoint, "Increment && Deny After High Setpoint");

        fieldSecurity.SetSecurityKey(this.lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(this.cboPartitionGroup, "Partition Groups");

        this.ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Starts from the screen-level security for "Inputs". When an object id is given and that
    /// device has any restriction above NotSpecified, the result becomes ReadOnly. From Page_Load
    /// the id is a Guid string, which is never empty, so the restriction is always checked.
    /// </summary>
    private static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int securityLevel = (int)ControlSecurityLevel.NotSpecified;


        securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            //Get workstation privilage.
            int restriction = BasePage.GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restriction > (int)ControlSecurityLevel.NotSpecified)
                securityLevel = (int)ControlSecurityLevel.ReadOnly;
        }

        return securityLevel;
    }
}
