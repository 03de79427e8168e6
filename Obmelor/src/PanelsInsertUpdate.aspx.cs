///
///This is the Insert/Update for Panel Configuration. 
///Basically this webpage is used to INSERT and UPDATE Panels.
///

using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Threading;
using System.Data.Common;
using System.Data.SqlClient;

using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.EditorControls;

using Obmelor.Web.Controllers;

using Telratix.Common;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Zenmezo.Remoting;
using VelriRex.BL.ClientDataHandler;

/// <summary>
/// Drives an ASP.NET page that creates or edits one panel row, held by a PanelController kept in
/// Session["Controller"]. OnInit restores or creates the controller, then Page_Load either loads an
/// existing panel from the caObjectID query value or creates a new device and binds it.
/// SetDataBindings fills the controls from row 0 of the controller's WriteData main table, then
/// narrows visibility by field security, panel type and, for types above 100, a wireless-lock
/// layout. Station and COM port dropdowns are linked, and their handlers write ZENMEZONo, ComPort
/// and ZoneId back into row 0. Saving copies the controls into that row, refuses duplicate
/// addresses, empty partition choices and too many holiday calendars, then saves, writes partitions
/// and redirects.
/// </summary>
public class Configuration_Panels_PanelsInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler
{
    #region VariableDeclaration

    /// <summary>
    /// These message fields are filled by SetLanguageResource, which Page_PreRender calls only when
    /// the request is not a postback; on postbacks they keep their String.Empty initial values, so
    /// the public getters that expose them return empty text then.
    /// </summary>
    string _comportRequired = String.Empty;
    string _panelNameRequired = String.Empty;
    string _elevatorReadersChecked = String.Empty;
    string _elevatorReadersUnchecked = String.Empty;
    string _existMessage = String.Empty;
    string _save = String.Empty;
    string _cancel = String.Empty;

    /// <summary>
    /// Memory model for the badge estimate. PanelTypeSelectionChanged sets totMem, AGBase and xBase
    /// per memory type before CalcMaxBadges reads them, and maxAg becomes the access-group editor's
    /// MaxValue. They are instance fields, so every request starts from these initializers, and
    /// SetupBusinessRules sets the same values during binding.
    /// </summary>
    int maxAg = 1000;
    int totMem = 27190;
    int AGBase = 2;
    int xBase = 8;
    /// <summary>
    /// Read by ReLoadPanelType and by the wireless-lock call at the end of SetDataBindings; it
    /// stays false unless SetPanelType has run earlier in the same request.
    /// </summary>
    bool isLock = false;


    #endregion

    #region ControlInitialization

    protected System.Web.UI.UpdatePanel upEditorToolbar;
    protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
    /// <summary>
    /// Receives the link dropdown's bound value in SetDataBindings, and only when that dropdown has
    /// a selected item.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnTelratixPanelLink;
    /// <summary>
    /// Set at the end of SetDataBindings to AddingNew as bool text, "True" or "False".
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField hdnAddingNew;
    protected System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    protected Infragistics.Web.UI.LayoutControls.WebTab tbPanel;
    protected System.Web.UI.WebControls.Label lblPanelNo;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor nePanelNo;
    protected System.Web.UI.WebControls.Label lblPanelName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtPanelName;

    protected System.Web.UI.WebControls.Label lblPartitionGroup;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPartitionGroup;

    protected System.Web.UI.WebControls.Label lblPanelType;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboPanelType;
    protected System.Web.UI.WebControls.CheckBox chkCabinetLock;
    protected System.Web.UI.WebControls.Label lblTELRATIXPanelLink;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboTelratixPanelLink;
    protected System.Web.UI.WebControls.Label lblDeviceHolidayCalendar;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboDeviceHolidayCalendar;
    protected Infragistics.WebUI.Misc.WebGroupBox gboConnection;
    protected System.Web.UI.WebControls.Label lblPanelAddress;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor nePanelAddress;
    protected System.Web.UI.WebControls.Label lblStationName;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboStationName;
    protected System.Web.UI.WebControls.Label lblComPort;
    protected Infragistics.Web.UI.ListControls.WebDropDown cboComPort;
    protected System.Web.UI.WebControls.Label lblIPAddress;
    protected Infragistics.WebUI.Misc.WebGroupBox gbPanelZone;
    protected System.Web.UI.WebControls.Label lblPanelZone;
    protected System.Web.UI.WebControls.CheckBox chkEnabled;
    protected System.Web.UI.WebControls.CheckBox chkInteractiveBadges;
    protected System.Web.UI.WebControls.Panel pnlLockUpateSch;
    protected System.Web.UI.WebControls.RadioButton rdoManually;
    protected System.Web.UI.WebControls.RadioButton rdoRealTime;
    protected System.Web.UI.WebControls.Panel pnlLockInfo;
    protected System.Web.UI.WebControls.Label lblType;
    protected System.Web.UI.WebControls.Label lblSN;
    protected System.Web.UI.WebControls.Label lblBatteryLevel;
    protected System.Web.UI.WebControls.Label lblExpAddr;
    protected System.Web.UI.WebControls.CheckBox chkRepeatOfflineAlert;
    protected System.Web.UI.WebControls.CheckBox chkUsingElevatorReaders;
    protected Infragistics.WebUI.Misc.WebGroupBox gbEleControlType;
    protected Infragistics.Web.UI.ListControls.WebDropDown ddEleControlType;
    protected System.Web.UI.WebControls.CheckBox chkEnablePassword;
    protected System.Web.UI.WebControls.CheckBox chkDegradeMode;
    protected System.Web.UI.WebControls.CheckBox chkRemoteClock;
    protected System.Web.UI.WebControls.CheckBox chkOSDPReaderClock;
    protected System.Web.UI.WebControls.CheckBox chkFreeAccessExitByBolt;
    protected System.Web.UI.WebControls.Panel gbXactRetrieval;
    protected System.Web.UI.WebControls.RadioButton rbImmediate;
    protected System.Web.UI.WebControls.RadioButton rbDaily;
    protected System.Web.UI.WebControls.RadioButton rbWeekly;
    protected System.Web.UI.WebControls.RadioButton rbOnDemand;
    protected Infragistics.WebUI.Misc.WebGroupBox gboInitializationParameters;
    protected System.Web.UI.WebControls.Label lblActual;
    protected System.Web.UI.WebControls.Label lblTransactionBufferSize;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seTransBuffSize;
    protected System.Web.UI.WebControls.Label lblTransactionBufferSize_Actual;
    protected System.Web.UI.WebControls.Label lblTimeScheduleBlocks;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seTimeSchedBlocks;
    protected System.Web.UI.WebControls.Label lblMaxAccessGroups;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seMaxAccessGroups;
    protected System.Web.UI.WebControls.Label lblMaxAccessGroups_Actual;
    protected System.Web.UI.WebControls.Label lblMaxActivityLinks;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor seMaxActivityLinks;
    protected System.Web.UI.WebControls.Label lblMaxActivityLinks_Actual;
    protected System.Web.UI.WebControls.Label lblMaxBadges;
    protected System.Web.UI.WebControls.Label lblMaxBadgeValue;
    protected Infragistics.WebUI.Misc.WebGroupBox wgbPriorities;
    protected System.Web.UI.WebControls.Label lblRequiresOperatorResponse;
    protected System.Web.UI.WebControls.Label lblOffOnLine;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spnOnOffLinePriority;
    protected System.Web.UI.WebControls.CheckBox chkOnOffLinePriority;
    protected System.Web.UI.WebControls.Label lblDownloads;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spnDownLoadsPriority;
    protected System.Web.UI.WebControls.CheckBox chkDownLoadsPriority;
    protected System.Web.UI.WebControls.Label lblAcPowerFail;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spnACPowerFailPriority;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spnLowBatteryPriority;
    protected System.Web.UI.WebControls.CheckBox chkACPowerFailPriority;
    protected System.Web.UI.WebControls.CheckBox chkLowBatteryPriority;
    protected System.Web.UI.WebControls.Label lblModemActivity;
    protected Infragistics.Web.UI.EditorControls.WebNumericEditor spnModemActivityPriority;
    protected System.Web.UI.WebControls.CheckBox chkModemActivityPriority;
    protected System.Web.UI.WebControls.Label lblMapName;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtFacilityMap;
    protected System.Web.UI.HtmlControls.HtmlTableCell map_cell_image;
    protected System.Web.UI.WebControls.Label lblMapDescription;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtMapDescription;
    protected System.Web.UI.WebControls.Label lblLocation;
    protected Infragistics.Web.UI.EditorControls.WebTextEditor txtLocation;
    protected System.Web.UI.WebControls.Label lblRemarks;
    protected System.Web.UI.WebControls.TextBox txtRemarks;

    #endregion

    #region Properties

    
    public string ComportRequired
    {
        get
        {
            return this._comportRequired;
        }
    }

    /// <summary>
    /// Built on every read rather than cached in a field, so unlike the other validation messages
    /// it is localized on postbacks too.
    /// </summary>
    public string ComServerRequired
    {
        get
        {
            return String.Format("{0}: {1}", LanguageLoader.GetText(LanguageConstantsList.String_ValidationFailed),
                                                LanguageLoader.GetText(LanguageConstantsList.String_StationName) + " " + LanguageLoader.GetText(LanguageConstantsList.String_IsRequired));
        }
    }

    public string PanelNameRequired
    {
        get
        {
            return this._panelNameRequired;
        }
    }

    public string ElevatorReadersChecked
    {
        get
        {
            return this._elevatorReadersChecked;
        }
    }

    public string ElevatorReadersUnchecked
    {
        get
        {
            return this._elevatorReadersUnchecked;
        }
    }

    public string PanelExistMessage
    {
        get
        {
            return this._existMessage;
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
    /// Set only in SetLanguageResource, so it is null on postbacks.
    /// </summary>
    public string TelratixChangeWarning
    {
        get;
        set;
    }

    /// <summary>
    /// Calls HasConfiguredSoftwareElevCtrl on each read; SetDataBindings and ElevatorControlTypes
    /// each read it during one bind.
    /// </summary>
    public bool EnableSoftwareElevCtrl
    {
        get
        {
            return HasConfiguredSoftwareElevCtrl();
        }
    }

    #region Security Keys

    /// <summary>
    /// Static so the static GetSecurityLevel can use it; the same "Panels" key is the FieldSecurity
    /// screen key and the screen name for the permission lookup.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Panels";
        }
    }

    #endregion

    /// <summary>
    /// Labels and messages are localized only on the first request; the message fields are plain
    /// members, so nothing restores them on later postbacks.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    #endregion

    #region PanelController

    /// <summary>
    /// Returns the controller that SetUpData set up during OnInit; it is null only if that step
    /// failed to find or create one.
    /// </summary>
    public PanelController Controller
    {
        get
        {
            return this._controller;
        }
    }

    private void SetUpData()
    {
        // On postback the controller comes from the session; if it is missing the user is sent to
        // login, because every handler dereferences _controller.
        if (this.Page.IsPostBack)//if not initial load
        {
            if (Session["Controller"] != null && Session["Controller"] is PanelController)
            {
                _controller = (PanelController)Session["Controller"];
            }
            else
            {
                //redirect to login
                ((MasterPage)this.Master).redirectToLogin();
            }
        }
        else
        {
            // Each first visit stores a new controller under the same session key, so opening the
            // page again discards any controller left over from an earlier visit in the same
            // session.
            this._controller = new PanelController();

            Session["Controller"] = this._controller;
            // The binding handler is attached only on first load, to the new controller; a
            // controller restored from the session keeps whatever handler it already has.
            this._controller.setDataBindings += new PanelController.SetDataBindingsType(SetDataBindings);
        }
    }

    #endregion

    #region SetLanguageResource

    private PanelController _controller = null;
    /// <summary>
    /// Cache behind GetComportLookupTable; as an instance field it starts null on every request and
    /// is looked up again.
    /// </summary>
    string comportLookupTable = null;

    /// <summary>
    /// Tab texts are assigned by index, so the tab strip must hold at least four tabs in the order
    /// General, Priorities, Maps, Location/Remarks; SetupBusinessRules also treats index 2 as the
    /// maps tab.
    /// </summary>
    private void SetLanguageResource()
    {
        _comportRequired = String.Format("{0}: {1}", LanguageLoader.GetText(LanguageConstantsList.String_ValidationFailed),
                                                    LanguageLoader.GetText(LanguageConstantsList.String_ComPort) + " " + LanguageLoader.GetText(LanguageConstantsList.String_IsRequired));

        _panelNameRequired = String.Format("{0}: {1}", LanguageLoader.GetText(LanguageConstantsList.String_ValidationFailed),
                                                    LanguageLoader.GetText(LanguageConstantsList.String_Panel_Name) + " " + LanguageLoader.GetText(LanguageConstantsList.String_IsRequired));

        _elevatorReadersChecked = LanguageLoader.GetText(LanguageConstantsList.PanelView_ElevatorReadersChecked);
        _elevatorReadersUnchecked = LanguageLoader.GetText(LanguageConstantsList.PanelView_ElevatorReadersUnchecked);
        TelratixChangeWarning = LanguageLoader.GetText(LanguageConstantsList.PanelView_TelratixChangeWarning);
        _existMessage = LanguageLoader.GetText(LanguageConstantsList.PanelView_PanelExists);
        _save = VelriRex.Languages.LanguageLoader.GetText(VelriRex.Languages.LanguageConstantsList.String_Toolbar_Save);
        _cancel = VelriRex.Languages.LanguageLoader.GetText(VelriRex.Languages.LanguageConstantsList.String_Toolbar_Cancel);

        gboInitializationParameters.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_InitializationParameters);
        lblPanelName.Text = LanguageLoader.GetText(LanguageConstantsList.String_Panel_Name);
        wgbPriorities.Text = LanguageLoader.GetText(LanguageConstantsList.String_Priorities);
        lblRequiresOperatorResponse.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_Requires_Operator_Response);
        lblOffOnLine.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_Off_On_Line_Priority);
        lblDownloads.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_Downloads_Priority);
        lblModemActivity.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_Modem_Activity_Priority);
        lblLocation.Text = LanguageLoader.GetText(LanguageConstantsList.String_Location);
        lblRemarks.Text = LanguageLoader.GetText(LanguageConstantsList.String_Remarks);

        lblActual.Text = LanguageLoader.GetText(LanguageConstantsList.String_Actual);

        chkOnOffLinePriority.Text = LanguageLoader.GetText(LanguageConstantsList.String_Yes);
        chkACPowerFailPriority.Text = chkLowBatteryPriority.Text = LanguageLoader.GetText(LanguageConstantsList.String_Yes);
        chkDownLoadsPriority.Text = LanguageLoader.GetText(LanguageConstantsList.String_Yes);
        chkModemActivityPriority.Text = LanguageLoader.GetText(LanguageConstantsList.String_Yes);

        String TextGeneral = LanguageLoader.GetText(LanguageConstantsList.String_General);
        tbPanel.Tabs[0].Text = TextGeneral;

        String TextPriorities = LanguageLoader.GetText(LanguageConstantsList.String_Priorities);
        tbPanel.Tabs[1].Text = TextPriorities;

        String TextLocationRemarks = LanguageLoader.GetText(LanguageConstantsList.String_LocationRemarks);
        tbPanel.Tabs[3].Text = TextLocationRemarks;

        tbPanel.Tabs[2].Text = LanguageLoader.GetText(LanguageConstantsList.String_Maps);

        lblMaxActivityLinks.Text = LanguageLoader.GetText(LanguageConstantsList.String_MaxActivityLinks);
        lblMaxAccessGroups.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_MaxAccessGroups);
        lblTimeScheduleBlocks.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_TimeScheduleBlocks);
        lblTransactionBufferSize.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_TransactionBufferSize);

        chkDegradeMode.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_DegradeMode);
        chkRemoteClock.Text = LanguageLoader.GetText(LanguageConstantsList.String_Enable_Remote_Clock);
        chkOSDPReaderClock.Text = LanguageLoader.GetText(LanguageConstantsList.String_OSDP_Reader_Clock);

        chkEnablePassword.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_EnablePassword);
        chkUsingElevatorReaders.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_UsingElevatorReaders);

        gbEleControlType.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_EleControlType);
        chkRepeatOfflineAlert.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_RepeatOfflineAlert);
        chkInteractiveBadges.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_InteractiveBadges);
        chkEnabled.Text = LanguageLoader.GetText(LanguageConstantsList.String_Enabled);
        gboConnection.Text = LanguageLoader.GetText(LanguageConstantsList.String_Connection);

        lblComPort.Text = LanguageLoader.GetText(LanguageConstantsList.String_ComPort);
        lblStationName.Text = LanguageLoader.GetText(LanguageConstantsList.String_StationName);
        lblPanelAddress.Text = LanguageLoader.GetText(LanguageConstantsList.String_PanelAddress);
        lblDeviceHolidayCalendar.Text = LanguageLoader.GetText(LanguageConstantsList.String_DeviceHolidayCalendar);
        lblTELRATIXPanelLink.Text = LanguageLoader.GetText(LanguageConstantsList.String_TELRATIXPanelLink);

        lblPanelType.Text = LanguageLoader.GetText(LanguageConstantsList.String_Panel_Type);
        lblPanelNo.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_PanelNo);
        lblMaxBadges.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_MaxBadges);

        gbPanelZone.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_PanelZone);
        chkCabinetLock.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_CabinetLock);

        gbXactRetrieval.GroupingText = LanguageLoader.GetText(LanguageConstantsList.PanelView_XactRetrieval);
        rbImmediate.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_Immediate);
        rbDaily.Text = LanguageLoader.GetText(LanguageConstantsList.String_Daily);
        rbWeekly.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_Weekly);
        rbOnDemand.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_OnDemand);

        this.lblMapName.Text = LanguageLoader.GetText(LanguageConstantsList.ReadOnlyMapViewWithDetails_FacilityMapForThisDevice);
        this.lblMapDescription.Text = LanguageLoader.GetText(LanguageConstantsList.ReadOnlyMapViewWithDetails_MapDescription);
        this.lblPartitionGroup.Text = LanguageLoader.GetText(LanguageConstantsList.String_Partitions);

        chkFreeAccessExitByBolt.Text = LanguageLoader.GetText(LanguageConstantsList.String_Free_Access_Exit_Bolt);
    }

    #endregion

    #region SetDataBindings

    /// <summary>
    /// Attached as the controller's setDataBindings handler on first load and also called directly
    /// by Page_Load for a new device. Nothing happens unless bc and its WriteData are set; later
    /// steps only narrow visibility, so their order decides what the user finally sees.
    /// </summary>
    private void SetDataBindings()
    {
        if (
            (_controller.bc != null) &&
            (_controller.bc.WriteData != null)
           )
        {
            ScreenDeviceType = (int)DeviceTypes.PANEL;     //used to check proper level of restriction

            //Panels tab
            BusinessLayerClass blc = _controller.bc;
            DataSet ds = _controller.bc.WriteData.Data;
            String tableName = _controller.bc.WriteData.MainTable;

            SetUpControls(this.txtPanelName, blc, tableName, "PanelName");

            DataTable writeDataTable = ds.Tables[tableName];
            if (writeDataTable.Rows.Count > 0)
            {
                // SetPanelType has to run first: it sets isLock, which ReLoadPanelType and the
                // wireless-lock display at the end of this method depend on.
                SetPanelType(writeDataTable.Rows[0]);
                ReLoadPanelType();
            }

            SetUpControls(this.cboPanelType, blc, tableName, "panelType");
            SetUpControls(this.nePanelNo, blc, tableName, "PnlNo");

            // TELRATIXPanel
            GuiFieldObj napo = blc.StaticData.GuiFieldList.Item("TELRATIXPanel", tableName);
            // Translate values
            if (napo != null)
            {
                // The lookup table behind the link field is translated in place, by ref, before
                // the dropdown is bound, so the dropdown shows the translated texts.
                DataTable roleNames = blc.StaticData.Data.Tables[napo.LookUp];
                LanguageHelper.TranslateTable(ref roleNames);

            }
            SetUpControls(this.cboTelratixPanelLink, blc, tableName, "TELRATIXPanel");
            // The hidden field keeps the value bound at load time for the client side; it is left
            // unchanged when the dropdown has no selection.
            if (cboTelratixPanelLink.SelectedItem != null)
                hdnTelratixPanelLink.Value = cboTelratixPanelLink.SelectedValue;

            SetUpControls(this.cboDeviceHolidayCalendar, blc, tableName, "DefaultCalendar");
            SetUpControls(this.nePanelAddress, blc, tableName, "Address");

            SetUpControls(this.chkCabinetLock, blc, tableName, "AperioType");

            // Station and port are bound before StationChanged so the port list can be filtered by
            // the row's stored ZENMEZONo; StationChanged also refreshes the IP and zone display.
            SetUpControls(this.cboStationName, blc, tableName, "ZENMEZONo");
            SetUpControls(this.cboComPort, blc, tableName, "ComPort");
            StationChanged();

            SetUpControls(this.chkEnabled, blc, tableName, "Enabled");
            SetUpControls(this.chkInteractiveBadges, blc, tableName, "Interactive");
            SetUpControls(this.chkRepeatOfflineAlert, blc, tableName, "NoFail");
            SetUpControls(this.chkUsingElevatorReaders, blc, tableName, "Elevators");
            // EleControlType
            DataTable dt = ElevatorControlTypes();
            // The elevator control list is built in memory and bound to the EleControlType column;
            // it has a second entry only when software elevator control is configured.
            DoComboEditor(blc, dt, tableName, "EleControlType", this.ddEleControlType);

            SetUpControls(this.chkEnablePassword, blc, tableName, "Passwrd");
            SetUpControls(this.chkDegradeMode, blc, tableName, "DegradeMode");
            SetUpControls(this.chkRemoteClock, blc, tableName, "RemoteDevice");
            // The OSDP reader clock checkbox is bound to, and saved in, its own OSDPReaderClock
            // column.
            SetUpControls(this.chkOSDPReaderClock, blc, tableName, "OSDPReaderClock");

            SetUpControls(this.seTransBuffSize, blc, tableName, "XactSize");
            SetUpControls(this.seTimeSchedBlocks, blc, tableName, "Schedules");
            SetUpControls(this.seMaxAccessGroups, blc, tableName, "AGSize");
            SetUpControls(this.seMaxActivityLinks, blc, tableName, "MaxAlp");
            SetUpControls(this.chkFreeAccessExitByBolt, blc, tableName, "FreeAccessExitBolt");

            //Priorities
            SetUpControls(this.spnOnOffLinePriority, blc, tableName, "CommPrior");
            SetUpControls(this.chkOnOffLinePriority, blc, tableName, "RespOffOnLine");
            SetUpControls(this.spnDownLoadsPriority, blc, tableName, "DwnloadPrior");
            SetUpControls(this.chkDownLoadsPriority, blc, tableName, "RespDownloads");
            SetUpControls(this.spnACPowerFailPriority, blc, tableName, "PwrPrior");
            SetUpControls(this.spnLowBatteryPriority, blc, tableName, "LowBatPrior");
            SetUpControls(this.chkACPowerFailPriority, blc, tableName, "RespAcPowerFail");
            SetUpControls(this.chkLowBatteryPriority, blc, tableName, "RespLowBattery");
            SetUpControls(this.spnModemActivityPriority, blc, tableName, "ModemPrior");
            SetUpControls(this.chkModemActivityPriority, blc, tableName, "RespModemActivity");

            //Location Remarks tab
            SetUpControls(this.txtLocation, blc, tableName, "Location");
            SetUpControls(this.txtRemarks, blc, tableName, "Remarks");

            int panelType = -1;
            // Reads row 0 unguarded, unlike the Rows.Count check above, so a loaded main table is
            // assumed to hold exactly one row.
            Int32.TryParse(_controller.bc.WriteData.Data.Tables[tableName].Rows[0]["PanelType"].ToString(), out panelType);

            // The type combo is reselected from the row so that PanelTypeSelectionChanged, which
            // reads SelectedValue, sees the stored type; an unparsable value gives "0" because
            // TryParse writes 0 when it fails.
            this.cboPanelType.SelectedValue = panelType.ToString();

            //Partitions
            LoadPartitionts(this.cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);

            // The partition ids checked at load time are kept on the session controller, so a
            // later save can pass them to UpdatePartitionNoIds along with the new selection.
            _controller.LoadedCheckedPartitionIds = this.LoadedCheckedPartitionIds;

            // Business rules reset the memory fields to the defaults, so PanelTypeSelectionChanged
            // has to run afterwards for the per-type values to apply.
            SetupBusinessRules();

            // StationChanged clears the port selection after rebinding, so this call filters again
            // and reselects the stored COM port.
            DoCboStationName_ValueChanged();

            DisplayPanelZone();
            // Apply Security
            FieldSecurity fieldSecure = this.ViewState["fieldSecurity"] as FieldSecurity;
            // Field security is applied before PanelTypeSelectionChanged and the lock handling;
            // those only AND visibility with the current state, so hidden fields stay hidden.
            if (fieldSecure != null)
            {
                //read-only/hidden if neccessary
                fieldSecure.ApplySecurity();

                // The loaded partition list is handed over before ApplySubPrivilegeLevelSecurity
                // runs, so that call can see which partitions the panel belongs to.
                fieldSecure.CheckedPartitionList = this.LoadedCheckedPartitionList;

                fieldSecure.ApplySubPrivilegeLevelSecurity();
            }

            // Visibility after security is stored in ViewState so PanelTypeSelectionChanged can
            // consult it on a panel type postback as well, where security is not applied again; a
            // type change therefore cannot show a clock option that security hid.
            this.ViewState["remoteClockAllowed"] = this.chkRemoteClock.Visible;
            this.ViewState["osdpReaderClockAllowed"] = this.chkOSDPReaderClock.Visible;

            // Runs after security so type-based hiding narrows what security has already allowed.
            PanelTypeSelectionChanged();

            // The elevator control type group is hidden unless elevator readers are checked and
            // software elevator control is configured.
            if (!chkUsingElevatorReaders.Checked || !EnableSoftwareElevCtrl)
            {
                // A display style is used instead of Visible = false, so the group is still
                // rendered into the page, only not displayed.
                gbEleControlType.Style.Add("display", "none");
            }


            if (IsMappingEnabled)
            {
                DisplayFacilityMap();
                if (null != fieldSecure && fieldSecure.SecurityLevels != null && fieldSecure.SecurityLevels.ContainsKey("Map Viewer"))
                {
                    // The image control is looked up inside the cell after DisplayFacilityMap; if
                    // the cell holds no control with that id, no map security is applied to it.
                    HtmlGenericControl map_image = map_cell_image.FindControl("map_image") as HtmlGenericControl;
                    if (map_image != null)
                    {
                        FieldSecurityLevel fsl = fieldSecure.SecurityLevels["Map Viewer"];
                        SetSecurityToHtmlControl(fsl, map_image);
                    }
                }
                ApplySubPrivLevel(this.map_cell_image);
            }

            /// if AddingNew is set to true on page load, then set the nePanelNo disabled is false ( cause on the 1st run, 
            /// the page wont load the ddl within the control if is disabled )
            if (this.AddingNew)
            {
                nePanelNo.ReadOnly = false;
                nePanelNo.Enabled = nePanelNo.Enabled;
                _controller.AddingNew = false;
            }

            hdnAddingNew.Value = this.AddingNew.ToString();

                
            // Reads row 0 without checking Rows.Count; the table is assumed to hold the panel row
            // by this point.
            int lockType = MiscUtils.CheckIntNull("LockType", writeDataTable.Rows[0]);

            // Unknown lock numbers give a null mapping and an empty type string, which matches no
            // case in ShowControlForWirelessLock's lock-type switch.
            LockTypeMapping mnp = AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(lockType);
            String lockTypeString = (mnp == null) ? string.Empty : mnp.Input.LockTypeString;
            // Uses the field isLock set by SetPanelType during this same request.
            ShowControlForWirelessLock(isLock, lockTypeString);
        }
    }

    #endregion SetDataBindings



    #region BusinessRules

    /// <summary>
    /// Shown/Hide Controls respective to business rules.
    /// </summary>
    private void SetupBusinessRules()
    {
        // The activity-link editor and both its labels follow the UseAlp setting;
        // PanelTypeSelectionChanged does not touch them, so only this and field security decide
        // their visibility.
        lblMaxActivityLinks.Visible = _controller.SystemSettings.UseAlp;
        this.seMaxActivityLinks.Visible = _controller.SystemSettings.UseAlp;
        lblMaxActivityLinks_Actual.Visible = _controller.SystemSettings.UseAlp;
        if (this.IsMappingEnabled)
        {
            // Index 2 is the maps tab, shown only when mapping is enabled.
            tbPanel.Tabs[2].Hidden = false;
            
        }
        else
        {
            tbPanel.Tabs[2].Hidden = true;
        }

        maxAg = 1000;
        totMem = 27190;
        AGBase = 2;
        xBase = 8;
    }

    #endregion


    #region Station

    /// <summary>
    /// This method is use to trigger cboStationName_ValueChanged, 
    /// in which cboStationName_ValueChanged has no value on 1st run
    /// </summary>
    private void DoCboStationName_ValueChanged()
    {
        // On first load the station dropdown has no selection, so the COM port list is filtered by
        // the stored ZENMEZONo and the stored COM port is reselected.
        if (_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0)
        {
            StationChanged();

            cboComPort.SelectedValue = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"].ToString();
        }
    }

    /// <summary>
    /// Station's changes
    /// </summary>
    protected void cboStationName_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        if (cboStationName.SelectedItem != null)
        {
            // TryParse sets zenmezoNo to 0 when parsing fails, so the current ZENMEZONo is kept only as
            // the default.
            int zenmezoNo = _controller.ZENMEZONo;
            Int32.TryParse(cboStationName.SelectedValue.ToString(), out zenmezoNo);
            if (zenmezoNo != _controller.ZENMEZONo)
            {
                _controller.ZENMEZONo = zenmezoNo;
                if (_controller.bc != null)
                {
                    // Row 0 is updated at once so methods that read the station from the row
                    // rather than the dropdown, such as StationChanged() and
                    // SetExpanderDescription, see the new value before save.
                    _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"] = zenmezoNo;
                }
            }
            // The port list is filtered again even when the station has not changed; when the
            // lookup is configured this clears the port selection, so a port has to be picked
            // again.
            StationChanged(zenmezoNo.ToString());
        }
        else
        {
            // With no station selected, the stored station and port from row 0 are used again.
            DoCboStationName_ValueChanged();
        }
    }

    private void StationChanged()
    {
        // Skips filtering when there is no COM port lookup or the row has no station yet, as on a
        // new device before binding.
        if (!string.IsNullOrEmpty(this.GetComportLookupTable) &&
            !Convert.IsDBNull(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]))
        {
            StationChanged(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"].ToString());

            int zenmeZoNo = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]);
            int comPort = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"]);


            // ShowIPAddress writes ZoneId, comport and sometimes UTCOffset into row 0, so binding
            // alone can change the row before the user saves.
            ShowIPAddress(zenmeZoNo, comPort);
        }
    }

    /// <summary>
    /// Filters the DefaultView of the shared static lookup table with the first filter column
    /// registered for that table; for pZENMEZONo "3" the expression is "&lt;filter column&gt; = 3".
    /// A RowFilter stays on the view, so later readers of that DefaultView see the same filter.
    /// </summary>
    private void StationChanged(string pZENMEZONo)
    {
        string tableName = GetComportLookupTable;

        if (!string.IsNullOrEmpty(tableName) &&
            _controller.bc.StaticData.Filter1NameHash[tableName] != null &&
            _controller.bc.StaticData.Filter1ValueHash[tableName] != null)
        {
            // The filter is built by joining strings, so pZENMEZONo must be numeric for the expression
            // to parse.
            _controller.bc.StaticData.Data.Tables[tableName].DefaultView.RowFilter =
                _controller.bc.StaticData.Filter1NameHash[tableName].ToString() + " = " + pZENMEZONo;
            cboComPort.Items.Clear();
            cboComPort.DataSource = _controller.bc.StaticData.Data.Tables[tableName].DefaultView;
            cboComPort.TextField = "DisplayMember";
            cboComPort.ValueField = "ValueMember";
            cboComPort.DataBind();

            // Clears the selection after rebinding; callers reselect the stored port if they need
            // it.
            cboComPort.SelectedItemIndex = -1;
        }
    }

    private string GetComportLookupTable
    {
        get
        {
            // The lookup table name is cached for the request once found; it stays null until bc
            // is available.
            if (String.IsNullOrEmpty(comportLookupTable) && _controller.bc != null)
            {
                string fieldName = "ComPort";
                string tableName = _controller.bc.WriteData.MainTable;

                // The lookup table name comes from the GuiFieldObj for the ComPort field of the
                // main table; if that field is not configured the property returns null, and each
                // caller then skips port filtering.
                GuiFieldObj guiFieldObj = _controller.bc.StaticData.GuiFieldList.Item(fieldName, tableName);

                if (guiFieldObj != null)
                {
                    comportLookupTable = guiFieldObj.LookUp;
                }
            }

            return comportLookupTable;
        }
    }

    #endregion Station

    #region Panel Type

    /// <summary>
    /// Works from cboPanelType.SelectedValue and runs both during binding and on each panel type
    /// postback. It only narrows visibility set by security, except for the option boxes that are
    /// decided here outright.
    /// </summary>
    private void PanelTypeSelectionChanged()
    {
        int panelType = System.Convert.ToInt32(this.cboPanelType.SelectedValue);
        // The elevator checkbox can only be narrowed here, never re-shown, since it ANDs with its
        // current visibility.
        this.chkUsingElevatorReaders.Visible = (this.chkUsingElevatorReaders.Visible && panelType > 2);
        // The cabinet lock box is hidden for every type; after the switch only its Checked value
        // is set. The OSDP clock box is hidden first and decided again below.
        this.chkCabinetLock.Visible = false;
        this.chkOSDPReaderClock.Visible = false;
        // Resets the group limit to 1000 so a previous type's 30000 does not carry over when the
        // type changes.
        maxAg = 1000;
        this.lblMaxBadges.Visible = false;
        this.lblMaxBadgeValue.Visible = false;

        bool remotClockVisible = false;

        // The bolt option is hidden for every type here; only the lock-type switch in
        // ShowControlForWirelessLock shows it, and that runs only while binding, so a type change
        // postback leaves it hidden.
        chkFreeAccessExitByBolt.Visible = false;

        // The AC power text is restored each time. While binding, HidePriorities runs later and
        // relabels it as low battery for locks, but on a type change postback this text stays.
        this.lblAcPowerFail.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_AC_Power_Fail_Priority);

        // Each memory-type case sets totMem, AGBase and xBase before calling CalcMaxBadges,
        // because the estimate reads these fields; the badge labels stay hidden for types that do
        // not set them.
        switch ((PanelOption.PanelTypeMnemonic)panelType)
        {
            // For TELRATIXPanel these are the same values the fields start with.
            case PanelOption.PanelTypeMnemonic.TELRATIXPanel:
                totMem = 27190;
                AGBase = 2;
                xBase = 8;
                lblMaxBadges.Visible = true;
                lblMaxBadgeValue.Visible = true;
                CalcMaxBadges();
                break;
            case PanelOption.PanelTypeMnemonic.LanPanel:
                totMem = 60416;
                AGBase = 2;
                xBase = 8;
                lblMaxBadges.Visible = true;
                lblMaxBadgeValue.Visible = true;
                CalcMaxBadges();
                break;
            case PanelOption.PanelTypeMnemonic.ExpandedMemoryControlPanel:
                // Only when NoExpandedMemory is true does this type get a fixed memory budget and
                // a badge estimate; otherwise the labels stay hidden.
                if (this._controller.NoExpandedMemory)
                {
                    totMem = 50700;
                    AGBase = 4;
                    xBase = 11;
                    lblMaxBadges.Visible = true;
                    lblMaxBadgeValue.Visible = true;
                    CalcMaxBadges();
                }
                break;
            // These two types only allow the remote clock; maxAg keeps the 1000 limit set above.
            case PanelOption.PanelTypeMnemonic.Fargo8300ReleaseDevice:
            case PanelOption.PanelTypeMnemonic.Fargo8320ReleaseDevice:
                remotClockVisible = true;
                break;
            // These types allow the remote clock and also get SetHiddenByPanelType's 30000 group
            // limit and its calendar and link narrowing.
            case PanelOption.PanelTypeMnemonic.Sargent6000MD0:
            case PanelOption.PanelTypeMnemonic.Sargent6000MD1:
            case PanelOption.PanelTypeMnemonic.Sargent6200MD0:
            case PanelOption.PanelTypeMnemonic.CNetPanel:
            case PanelOption.PanelTypeMnemonic.MatrixComandPanel:
                remotClockVisible = true;
                SetHiddenByPanelType();
                break;
            // Same treatment as the group above, without the remote clock option.
            case PanelOption.PanelTypeMnemonic.NetPanel:
            case PanelOption.PanelTypeMnemonic.NetVerifyPanel:
            case PanelOption.PanelTypeMnemonic.Additional32Readers:
            case PanelOption.PanelTypeMnemonic.OSDPControlPanel:
            case PanelOption.PanelTypeMnemonic.Galaxy:
            case PanelOption.PanelTypeMnemonic.Fargo8310ReleaseDevice:
            case PanelOption.PanelTypeMnemonic.Fargo8320ReleaseShuntDevice:
            case PanelOption.PanelTypeMnemonic.OSDPSecureChannelControlPanel:
                SetHiddenByPanelType();
                break;
            // PPAD hides the AC power, low battery and modem priority rows and keeps the 1000
            // group limit.
            case PanelOption.PanelTypeMnemonic.PPAD:
                this.lblAcPowerFail.Visible = this.chkACPowerFailPriority.Visible = this.spnACPowerFailPriority.Visible = false;
                this.spnLowBatteryPriority.Visible = this.chkLowBatteryPriority.Visible = false;
                this.lblModemActivity.Visible = this.spnModemActivityPriority.Visible = this.chkModemActivityPriority.Visible = false;
                break;
            default:
                break;
        }

        // Example: NetPanel goes through SetHiddenByPanelType, so the editor accepts up to 30000;
        // switching to LanPanel sets the limit back to 1000. Only MaxValue changes here, not the
        // editor's current value.
        this.seMaxAccessGroups.MaxValue = maxAg;

        // The remote clock option shows only if field security allowed it and the selected type
        // allows it.
        this.chkRemoteClock.Visible = !false.Equals(this.ViewState["remoteClockAllowed"]) && remotClockVisible;
        // As with the remote clock, a missing ViewState entry counts as allowed because
        // false.Equals(null) is false. This type list differs from the remote-clock cases, so the
        // two options can appear independently of each other.
        this.chkOSDPReaderClock.Visible = !false.Equals(this.ViewState["osdpReaderClockAllowed"]) && (panelType == (int)PanelOption.PanelTypeMnemonic.Fargo8320ReleaseDevice ||
            panelType == (int)PanelOption.PanelTypeMnemonic.Sargent6000MD0 ||
            panelType == (int)PanelOption.PanelTypeMnemonic.Sargent6000MD1 ||
            panelType == (int)PanelOption.PanelTypeMnemonic.Sargent6200MD0 ||
            panelType == (int)PanelOption.PanelTypeMnemonic.Fargo8310ReleaseDevice ||
            panelType == (int)PanelOption.PanelTypeMnemonic.Fargo8320ReleaseShuntDevice ||
            panelType == (int)PanelOption.PanelTypeMnemonic.OSDPControlPanel ||
            panelType == (int)PanelOption.PanelTypeMnemonic.OSDPSecureChannelControlPanel ||
            panelType == (int)PanelOption.PanelTypeMnemonic.PPAD);

        // The cabinet lock box is driven by panel type alone; the same Galaxy test sets AperioType
        // and EnableAperio when saving.
        this.chkCabinetLock.Checked= (panelType == (int)PanelOption.PanelTypeMnemonic.Galaxy ||
            panelType == (int)PanelOption.PanelTypeMnemonic.GalaxyDevice);
    }

    /// <summary>
    /// Sets the group limit for its case groups and narrows two dropdowns by system settings.
    /// </summary>
    private void SetHiddenByPanelType()
    {
        // These types allow up to 30000 access groups; the limit is applied to
        // seMaxAccessGroups.MaxValue after the switch, so this must run before that line.
        maxAg = 30000;
        // Visibility is ANDed with the current state, so settings can hide the calendar and link
        // dropdowns but never show what security hid; each label follows its dropdown.
        this.cboDeviceHolidayCalendar.Visible = this.cboDeviceHolidayCalendar.Visible && _controller.SystemSettings.UseHol;
        this.lblDeviceHolidayCalendar.Visible = this.cboDeviceHolidayCalendar.Visible;
        this.cboTelratixPanelLink.Visible = this.lblTELRATIXPanelLink.Visible = (this.cboTelratixPanelLink.Visible && _controller.SystemSettings.UseTelratix && _controller.SystemSettings.UseTELRATIXPermissions);
    }

    /// <summary>
    /// Called only from the memory-type cases of PanelTypeSelectionChanged, after those cases set
    /// totMem, AGBase and xBase, and it writes its result to lblMaxBadgeValue.
    /// </summary>
    private void CalcMaxBadges()
    {
        int panelType = System.Convert.ToInt32(this.cboPanelType.SelectedValue);

        if (panelType != (int)PanelOption.PanelTypeMnemonic.Sargent6000MD0 &&
            panelType != (int)PanelOption.PanelTypeMnemonic.Fargo8300ReleaseDevice &&
            panelType != (int)PanelOption.PanelTypeMnemonic.CNetPanel &&
            panelType != (int)PanelOption.PanelTypeMnemonic.Fargo8320ReleaseDevice &&
            panelType != (int)PanelOption.PanelTypeMnemonic.Sargent6000MD1 &&
            panelType != (int)PanelOption.PanelTypeMnemonic.Sargent6200MD0 &&
            panelType != (int)PanelOption.PanelTypeMnemonic.MatrixComandPanel
            )
        {
            // BadgeLen maps odd digit counts 5..17 to 3..9 units (roughly two digits per unit);
            // any other setting falls back to 10.
            int badgeLength = 10;
            switch (_controller.SystemSettings.BadgeLen)
            {
                case 5:
                    badgeLength = 3;
                    break;
                case 7:
                    badgeLength = 4;
                    break;
                case 9:
                    badgeLength = 5;
                    break;
                case 11:
                    badgeLength = 6;
                    break;
                case 13:
                    badgeLength = 7;
                    break;
                case 15:
                    badgeLength = 8;
                    break;
                case 17:
                    badgeLength = 9;
                    break;
            }

            // An empty editor has a null Value, which Convert.ToInt32 turns into 0, so a blank
            // field takes no memory in the estimate.
            int divisor = 0;
            // Estimated badge capacity: memory left after schedules (8 each), access groups
            // (AGBase each) and transactions (xBase plus badge length each), divided by a
            // per-badge cost of 14 plus badge length. Example for a LanPanel with 9-digit badges
            // (badgeLength 5), 10 schedule blocks, 100 groups, 1000 transactions: 60416 - (80 +
            // 200 + 13000) = 47136, and 47136 / 19 = 2480 badges.
            divisor = this.totMem - ((Convert.ToInt32(this.seTimeSchedBlocks.Value) * 8) + (Convert.ToInt32(this.seMaxAccessGroups.Value) * AGBase) + (Convert.ToInt32(this.seTransBuffSize.Value) * (this.xBase + badgeLength)));

            int remainder;
            int devisorBase = 14 + badgeLength;
            // Integer division is used; the remainder is discarded, so the estimate always rounds
            // down.
            divisor = System.Math.DivRem(divisor, devisorBase, out remainder);  //lets do this with the remainder to get the base number value we need.

            // Zero or negative means the requested buffers already use all of totMem, so the
            // overflow text is shown instead of a number.
            if (divisor < 1)
            {
                // Example for overflow: a TELRATIXPanel with the default badge length 10, 10
                // schedule blocks, 1000 groups and 2000 transactions uses 80 + 2000 + 36000 =
                // 38080, leaving 27190 - 38080 = -10890; dividing by 24 gives -453, so this text
                // is shown in red.
                this.lblMaxBadgeValue.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_MemoryOverflow);
                this.lblMaxBadgeValue.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblMaxBadgeValue.Text = divisor.ToString();
                this.lblMaxBadgeValue.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }
    }

    /// <summary>
    /// Only type-dependent visibility and the badge estimate are recomputed; the row's PanelType is
    /// written on save by BindDataFromControls, and the lock layout is not revisited.
    /// </summary>
    protected void cmbPanelType_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        PanelTypeSelectionChanged();
    }
    #endregion Panel Type

    #region Panel Zone

    /// <summary>
    /// Runs after DoCboStationName_ValueChanged, so when the static "zonebyid1" table has rows its
    /// first description replaces the text ShowIPAddress put in the zone label; otherwise the label
    /// keeps that text.
    /// </summary>
    private void DisplayPanelZone()
    {
        //load zone for zone label
        if (_controller.bc.StaticData.Data != null && _controller.bc.StaticData.Data.Tables.Count > 0)
        {
            DataTable zoneDataTable = _controller.bc.StaticData.Data.Tables["zonebyid1"];
            if (zoneDataTable != null && zoneDataTable.Rows.Count > 0)
            {
                this.lblPanelZone.Text = zoneDataTable.Rows[0]["Description"].ToString();
            }
        }
    }

    #endregion Panel Zone

    #region ComPort

    /// <summary>
    /// Comport's changes
    /// </summary>
    protected void cboComPort_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        if (cboComPort.SelectedItem != null)
        {
            Int32 comPort = Convert.ToInt32(cboComPort.SelectedValue);
            // The station is resolved again only when the selected port differs from the stored
            // one; the matching lookup row supplies the zone.
            if (MiscUtils.CheckIntNull("Comport", _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]).Equals(comPort) == false)
            {
                /// if comport change then hcsno might change too, need to determine zenmezo no and set the selectindex properly
                string tableName = this.GetComportLookupTable;
                if (!string.IsNullOrEmpty(tableName))
                {
                    DataTable compTable = _controller.bc.StaticData.Data.Tables[tableName];
                    if (compTable != null)
                    {
                        // When no lookup row matches both the selected station and port, nothing
                        // in the row or the labels changes.
                        int hcsno = 0;
                        int _comport = 0;
                        Int32 _stationName = Convert.ToInt32(cboStationName.SelectedValue);
                        Int32 _comPort = Convert.ToInt32(cboComPort.SelectedValue);
                        int zoneId = 0;
                        foreach (DataRow row in compTable.Rows)
                        {
                            hcsno = MiscUtils.CheckIntNull("ZENMEZONo", row);
                            // The port number is matched against the lookup's display column, not
                            // its value column.
                            _comport = MiscUtils.CheckIntNull("displaymember", row);
                            // Example: station 2 and port 3 select the first lookup row whose
                            // ZENMEZONo is 2 and whose display column holds 3; its zoneId and the
                            // port go into row 0.
                            if (_comPort.Equals(_comport) && _stationName.Equals(hcsno))
                            {
                                zoneId = MiscUtils.CheckIntNull("zoneId", row);
                                _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZoneId"] = zoneId;
                                _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["comport"] = comPort;
                                cboComPort.SelectedValue = comPort.ToString();
                                ShowIPAddress(_stationName, _comPort);
                                // ShowIPAddress on the line above also sets the zone label from
                                // its own query, so the controller's description is the one that
                                // remains.
                                lblPanelZone.Text = _controller.GetTimeZoneDecription(zoneId);
                                break;
                            }
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks up the IP address, zone and UTC bias for one station and port pair and writes ZoneId,
    /// comport and, when a bias exists, UTCOffset into row 0. With no result only the IP label is
    /// hidden; the zone label and the row stay as they were.
    /// </summary>
    private void ShowIPAddress(int hcsno, int comport)
    {
        DataSet ds = _controller.GetIPFromCom(hcsno, comport);

        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            lblIPAddress.Text = LanguageLoader.GetText(LanguageConstantsList.String_IP_Address) + ": " +
                                            Convert.ToString(ds.Tables[0].Rows[0]["IPAddress"]);
            // The IP label is shown only when the station/port pair has a non-empty IP address.
            lblIPAddress.Visible = (Convert.ToString(ds.Tables[0].Rows[0]["IPAddress"]) != "") ? true : false;

            lblPanelZone.Text = Convert.ToString(ds.Tables[0].Rows[0]["Description"]);
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZoneId"] = Convert.ToString(ds.Tables[0].Rows[0]["ZoneId"]);
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["comport"] = comport;

            if (!string.IsNullOrEmpty(MiscUtils.CheckNull("UTCBias", ds.Tables[0].Rows[0])))
            {
                // UTCOffset comes from the station's bias when there is one, but
                // BindDataFromControls later overwrites it with the local offset.
                _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.CheckNull("UTCBias", ds.Tables[0].Rows[0]);
            }
        }
        else
            lblIPAddress.Visible = false;
    }

    #endregion PopulateIPAddress


    #region Page Events

    /// <summary>
    /// SetUpData runs in OnInit so that _controller is ready before Page_Load and before postback
    /// event handlers, all of which use it.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        SetUpData();

        //set up security keys
        if (!this.IsPostBack)
            SetSecurityKeys();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Label lblPageName = (Label)this.Page.Master.FindControl("pageName");
        this.Title = lblPageName.Text = LanguageLoader.GetText(LanguageConstantsList.String_Panel) + " " + LanguageLoader.GetText(LanguageConstantsList.String_Insert) + "/" + LanguageLoader.GetText(LanguageConstantsList.Mapping_Update);
        ((MasterPage)this.Master).ImagePageName.ImageUrl = this.ResolveClientUrl(@"Images/Panel.ico");

                // Set on every request, postbacks included, because GetSecurityLevel at the end of
                // Page_Load needs it.
                ScreenDeviceType = (int)DeviceTypes.PANEL;

        if (!this.IsPostBack)
        {
            LoadWorkstationSystemSettings();

            FieldSecurity fieldSecure = this.ViewState["fieldSecurity"] as FieldSecurity;

            // An existing panel is chosen by the caObjectID query value, which must be Guid text
            // or the Guid constructor throws.
            if (Request.QueryString["caObjectID"] != null)
            {
                Controller.CurrentObjectId = CurrentObjectId = new Guid(Request.QueryString["caObjectID"].ToString());

                // This branch does not call SetDataBindings itself; the controls are filled only
                // through the setDataBindings handler that SetUpData attached to this controller.
                if (_controller.bc == null)
                {
                    _controller.bc = _controller.LoadBusinessLayerClassObjectFromId(CurrentObjectId);
                }

                _controller.LoadObjectFromId(CurrentObjectId);

                if (fieldSecure != null)
                    fieldSecure.AddingNew = false;
            }
            else
            {
                if (fieldSecure != null)
                    fieldSecure.AddingNew = true;

                //this one insists something, other wise bc is null
                nePanelAddress.Value = 1;
                this._controller.ZENMEZONo = 1;
                this._controller.ComPort = 1;

                // CreateNewDevice returns the new object id, which is stored on the controller and
                // on the page before the controls are bound.
                Controller.CurrentObjectId = CurrentObjectId = _controller.CreateNewDevice();

                SetDataBindings();
            }

            String actualTbSize = null;
            String maxActual = null;
            String maxAlpActual = null;

            // If the main table is empty, PnlNo keeps the controller's current value for the
            // "actual" lookup below.
            DataTable dt = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
            if (dt.Rows.Count > 0)
            {
                _controller.PnlNo = Convert.ToInt32(dt.Rows[0]["PnlNo"]);
            }

            // The "actual" values come from the stored panel number, so a new device shows
            // whatever exists for its assigned number.
            ClientData.GetActualInitParams(Convert.ToInt32(_controller.PnlNo), ref actualTbSize, ref maxActual, ref maxAlpActual);

            lblTransactionBufferSize_Actual.Text = actualTbSize;
            lblMaxAccessGroups_Actual.Text = maxActual;
            lblMaxActivityLinks_Actual.Text = maxAlpActual;

            Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
        }

        // Runs on every request; the resulting level decides whether the editor toolbar buttons
        // are disabled.
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);

        // Panels that are unavailable or inoperative always lose the toolbar; view-only removes it
        // only when editing an existing panel.
        switch (securityLevel)
        {

            case (int)DataRestriction.PanelNotAvailable:
            case (int)DataRestriction.PanelNotOperative:
                ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;
            default:
                if ((!this.AddingNew) && (securityLevel == (int)DataRestriction.PanelViewOnly))
                    ConfigurationEditorToolBar1.EnableDisableButton(false);
                break;

        }
    }

    /// <summary>
    /// In one client callback request ASP.NET calls RaiseCallbackEvent first and then
    /// GetCallbackResult, so callback_PanelNo carries the number between the two; a non-numeric
    /// argument makes Convert.ToInt32 throw.
    /// </summary>
    public void RaiseCallbackEvent(String eventArgument)
    {
        // The client sends a panel number; GetCallbackResult answers "1" if a panel with that
        // number exists and "0" otherwise, for the duplicate warning.
        callback_PanelNo = Convert.ToInt32(eventArgument);
    }

    int callback_PanelNo = 0;

    /// <summary>
    /// The answer comes from the static PanelExists check for the number stored by
    /// RaiseCallbackEvent.
    /// </summary>
    public String GetCallbackResult()
    {
        if (PanelController.PanelExists(callback_PanelNo))
            return "1";
        else
            return "0";
    }

    /// <summary>
    /// Save changes
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e)
    {
        if (_controller == null)
            return;

        // Checked before anything is written so a duplicate address on the same station and port
        // is refused without changing the row.
        if (PanelController.CheckPanelByAddressComZenmezo(Convert.ToInt32(nePanelNo.Value), Convert.ToInt32(nePanelAddress.Value), Convert.ToInt32(cboComPort.SelectedValue), Convert.ToInt32(cboStationName.SelectedValue), this.AddingNew))
        {
            ShowMessage(LanguageLoader.GetText(LanguageConstantsList.String_PanelAddressDuplicated));
            return;
        }

        // At least one partition is required; otherwise the device could not be placed in any
        // partition.
        if (cboPartitionGroup.SelectedItems.Count == 0)
        {
            ShowMessage(LanguageLoader.GetText(LanguageConstantsList.String_At_Least_One_Partition_Must_Be_Checked_While_Edit));
            return;
        }

        // writeData is the session controller's own data object, so BindDataFromControls edits the
        // session-held row directly and those edits remain there even when a later check stops the
        // save.
        BusinessLayerDataClass writeData = _controller.bc.WriteData;
        string status = null;

        // The holiday check reads the Current DefaultCalendar version, so the controls must be
        // copied into the row first.
        BindDataFromControls(writeData);

        // A true result means too many calendars; the message was already shown inside the check
        // and nothing is saved.
        if (CheckHolidaysAssignedCount())
            return;

        // Partitions are written only after the panel saves; a new device is added to them and an
        // existing one is updated against the partitions it had when loaded.
        if (_controller.SaveChanges(writeData, ref status))
        {
            String erroMsg = string.Empty;
            List<Guid> checkedPartitionIds = GetCheckedPartitionIDs(cboPartitionGroup);

            if (this.AddingNew)
            {
                // If adding to partitions fails, the new panel is already saved, but the page
                // stays open with the message instead of redirecting.
                erroMsg = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIds);
                if (!string.IsNullOrEmpty(erroMsg))
                {
                    ShowMessage(erroMsg);
                    return;
                }
            }
            else
            {
                BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIds, Controller.LoadedCheckedPartitionIds);
            }

            clearSessions();
            Session["IU"] = true;

            // The session controller is removed before redirecting, so the next visit starts a
            // fresh controller.
            Response.Redirect("PanelsBrowser.aspx");
        }
        else
        {
            // status is filled by SaveChanges through its ref parameter and shown as the failure
            // message.
            ShowMessage(status);
        }
    }

    /// <summary>
    /// Cancel changes
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        clearSessions();
        // Cancel reloads the same URL after the session controller is dropped, so the page builds
        // a fresh controller and loses any unsaved edits.
        Response.Redirect(Page.Request.Url.ToString());
    }

    #region BindDataFromControls

    /// <summary>
    /// Copies the controls into row 0 of the main table. Dropdowns without a selection and the
    /// nullable memory and low-battery editors leave their columns as they are, while checkboxes
    /// and text boxes always overwrite theirs.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData)
    {
        string tableName = writeData.MainTable;
        int panelType = 0;

        // panelType stays 0 when no type is selected; it decides the two cabinet-lock columns
        // written below.
        if (cboPanelType.SelectedItem != null)
        {
            panelType = Convert.ToInt32(cboPanelType.SelectedValue);
            writeData.Data.Tables[tableName].Rows[0]["PanelType"] = cboPanelType.SelectedValue;
        }
        // Names such as panelName, pnlNo and comport differ only in letter case from PanelName,
        // PnlNo and ComPort elsewhere; DataRow lookups by column name ignore case, so they reach
        // the same columns.
        writeData.Data.Tables[tableName].Rows[0]["panelName"] = txtPanelName.Text;

        if (this.AddingNew)
        {
            // The panel number is written only when adding; for existing panels it cannot be
            // changed.
            writeData.Data.Tables[tableName].Rows[0]["pnlNo"] = nePanelNo.Value;
        }

        if (cboTelratixPanelLink.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["TELRATIXPanel"] = cboTelratixPanelLink.SelectedValue;

        if (cboDeviceHolidayCalendar.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["DefaultCalendar"] = cboDeviceHolidayCalendar.SelectedValue;

        // An empty address is saved as 1, the same default used for new devices.
        writeData.Data.Tables[tableName].Rows[0]["Address"] = (nePanelAddress.Value == null) ? 1 : nePanelAddress.Value;

        if (cboStationName.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["ZENMEZONo"] = cboStationName.SelectedValue;

        if (cboComPort.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["ComPort"] = cboComPort.SelectedValue;

        writeData.Data.Tables[tableName].Rows[0]["Enabled"] = chkEnabled.Checked;
        writeData.Data.Tables[tableName].Rows[0]["Interactive"] = chkInteractiveBadges.Checked;
        writeData.Data.Tables[tableName].Rows[0]["NoFail"] = chkRepeatOfflineAlert.Checked;
        writeData.Data.Tables[tableName].Rows[0]["Elevators"] = chkUsingElevatorReaders.Checked;

        if (ddEleControlType.SelectedItem != null)
            writeData.Data.Tables[tableName].Rows[0]["EleControlType"] = ddEleControlType.SelectedValue;

        writeData.Data.Tables[tableName].Rows[0]["Passwrd"] = chkEnablePassword.Checked;

        writeData.Data.Tables[tableName].Rows[0]["DegradeMode"] = chkDegradeMode.Checked;

        writeData.Data.Tables[tableName].Rows[0]["CommPrior"] = spnOnOffLinePriority.Value;
        writeData.Data.Tables[tableName].Rows[0]["RespOffOnLine"] = chkOnOffLinePriority.Checked;
        writeData.Data.Tables[tableName].Rows[0]["DwnloadPrior"] = spnDownLoadsPriority.Value;
        writeData.Data.Tables[tableName].Rows[0]["RespDownloads"] = chkDownLoadsPriority.Checked;
        writeData.Data.Tables[tableName].Rows[0]["PwrPrior"] = spnACPowerFailPriority.Value;

        if (this.spnLowBatteryPriority.Value != null)
        {
            writeData.Data.Tables[tableName].Rows[0]["LowBatPrior"] = spnLowBatteryPriority.Value;
        }

        writeData.Data.Tables[tableName].Rows[0]["RespAcPowerFail"] = chkACPowerFailPriority.Checked;
        writeData.Data.Tables[tableName].Rows[0]["RespLowBattery"] = chkLowBatteryPriority.Checked;
        writeData.Data.Tables[tableName].Rows[0]["ModemPrior"] = spnModemActivityPriority.Value;
        writeData.Data.Tables[tableName].Rows[0]["RespModemActivity"] = chkModemActivityPriority.Checked;

        writeData.Data.Tables[tableName].Rows[0]["Location"] = txtLocation.Text;
        writeData.Data.Tables[tableName].Rows[0]["Remarks"] = txtRemarks.Text;

        if (this.seTransBuffSize.Value != null)
            writeData.Data.Tables[tableName].Rows[0]["XactSize"] = seTransBuffSize.Value;

        if (this.seTimeSchedBlocks.Value != null)
            writeData.Data.Tables[tableName].Rows[0]["Schedules"] = seTimeSchedBlocks.Value;

        if (this.seMaxAccessGroups.Value != null)
            writeData.Data.Tables[tableName].Rows[0]["AGSize"] = seMaxAccessGroups.Value;

        if (this.seMaxActivityLinks.Value != null)
            writeData.Data.Tables[tableName].Rows[0]["MaxAlp"] = seMaxActivityLinks.Value;

        writeData.Data.Tables[tableName].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;
        writeData.Data.Tables[tableName].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

        // Hidden checkboxes still write their Checked state, so a type that hides the remote clock
        // or OSDP clock saves whatever value that box holds.
        writeData.Data.Tables[tableName].Rows[0]["RemoteDevice"] = this.chkRemoteClock.Checked;

        writeData.Data.Tables[tableName].Rows[0]["OSDPReaderClock"] = this.chkOSDPReaderClock.Checked;
        writeData.Data.Tables[tableName].Rows[0]["AperioType"] = (panelType == (int)PanelOption.PanelTypeMnemonic.Galaxy ||
            panelType == (int)PanelOption.PanelTypeMnemonic.GalaxyDevice);
        writeData.Data.Tables[tableName].Rows[0]["EnableAperio"] = (panelType == (int)PanelOption.PanelTypeMnemonic.Galaxy ||
            panelType == (int)PanelOption.PanelTypeMnemonic.GalaxyDevice);

        writeData.Data.Tables[tableName].Rows[0]["FreeAccessExitBolt"]= this.chkFreeAccessExitByBolt.Checked;

        // The schedule fields are written only for wireless locks: update schedule 0 manual or 1
        // real time; retrieval 0 immediate, 1 daily, 2 weekly, 3 on demand.
        if (this.ViewState["isLock"] != null && Convert.ToBoolean(this.ViewState["isLock"]))
        {
            int sUpdates = 0;
            // The manual button is not read; anything other than real time is saved as 0.
            if (this.rdoRealTime.Checked)
            {
                sUpdates = 1;
            }
            writeData.Data.Tables[tableName].Rows[0]["LockUpdateSchedule"] = sUpdates;

            int sRtval = 0;
            // Immediate is the fallback: with none of the other three buttons checked, 0 is saved.
            if (this.rbDaily.Checked)
            {
                sRtval = 1;
            }
            else if (this.rbWeekly.Checked)
            {
                sRtval = 2;
            }
            else if (this.rbOnDemand.Checked)
            {
                sRtval = 3;
            }
            writeData.Data.Tables[tableName].Rows[0]["RetrievalSchedule"] = sRtval;
        }
    }

    #endregion BindDataFromControls
    #endregion Page Events

    #region UpdatePartition

    /// <summary>
    /// Returns true only when the simulated count shows more than 4 calendars for the panel. It
    /// needs BindDataFromControls to have set the Current DefaultCalendar, and it compares that
    /// with the Original version from load.
    /// </summary>
    private bool CheckHolidaysAssignedCount()
    {
        bool alreadyExceedMaxHol = false;
        try
        {
            //CHECK HOLIDAYS
            Int32 panelNo = Convert.ToInt32(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["PnlNo"]);
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("pPanelNo", System.Data.DbType.Int32, panelNo);

            // When GotData finds no result rows, no count is simulated and the method returns
            // false.
            System.Data.DataSet holidaysAssigned = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("GetAssingedHolidays", parameters);
            if (MiscUtils.GotData(holidaysAssigned))
            {
                // The count is simulated: the panel's original calendar is removed (dropping the
                // row when it reaches zero), then the new one is added. Saving is refused if more
                // than 4 distinct calendars remain.
                Int32 originalHolidayNo = Convert.ToInt32(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["DefaultCalendar", DataRowVersion.Original]);
                if (originalHolidayNo > 0)
                {
                    // The numbers go straight into Select, so they must be integers, which
                    // Convert.ToInt32 ensures.
                    DataRow[] foundHolidaysAssigned = holidaysAssigned.Tables[0].Select("Holiday=" + originalHolidayNo);
                    if (foundHolidaysAssigned != null && foundHolidaysAssigned.Length > 0)
                    {
                        if (MiscUtils.CheckIntNull("CntHolidayAssigned", foundHolidaysAssigned[0]) > 0)
                        {
                            foundHolidaysAssigned[0]["CntHolidayAssigned"] = (MiscUtils.CheckIntNull("CntHolidayAssigned", foundHolidaysAssigned[0]) - 1);
                        }
                        if (MiscUtils.CheckIntNull("CntHolidayAssigned", foundHolidaysAssigned[0]) == 0)
                        {
                            holidaysAssigned.Tables[0].Rows.Remove(foundHolidaysAssigned[0]);
                        }
                    }
                }

                //add new holidays back
                Int32 newHolidayNo = Convert.ToInt32(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["DefaultCalendar", DataRowVersion.Current]);
                if (newHolidayNo > 0)
                {
                    DataRow[] foundHolidaysAssigned = holidaysAssigned.Tables[0].Select("Holiday=" + newHolidayNo);
                    if (foundHolidaysAssigned != null && foundHolidaysAssigned.Length > 0)
                    {
                        foundHolidaysAssigned[0]["CntHolidayAssigned"] = (MiscUtils.CheckIntNull("CntHolidayAssigned", foundHolidaysAssigned[0]) + 1);
                    }
                    else
                    {
                        // A calendar not yet assigned gets a new row with count 1, which the limit
                        // test below then counts.
                        DataRow row = holidaysAssigned.Tables[0].NewRow();
                        row["PnlNo"] = panelNo; row["Holiday"] = newHolidayNo; row["CntHolidayAssigned"] = 1;
                        holidaysAssigned.Tables[0].Rows.Add(row);
                    }
                }
                // Example: calendars 1, 2, 3 and 4 each have count 1 and the panel moves from 4 to
                // 5. Calendar 4 drops to 0 and its row is removed, 5 is added with count 1, and 4
                // rows remain, so saving goes ahead. Adding 5 without a calendar to remove would
                // make 5 rows and block the save.
                if (holidaysAssigned.Tables[0].Rows.Count > 4)
                {
                    alreadyExceedMaxHol = true;
                    ShowMessage(VelriRex.Languages.LanguageLoader.GetText(VelriRex.Languages.LanguageConstantsList.PersonnelView_Hol_Confi_More_Then));
                }
            }
        }
        catch (Exception ex)
        {
            // On a lookup error the message is shown but false is returned, so the save still goes
            // ahead.
            alreadyExceedMaxHol = false;
            ShowMessage(ex.Message);
        }
        return alreadyExceedMaxHol;
    }
    #endregion UpdatePartition
    #region Misc

    /// <summary>
    /// Only the controller key is removed; OnSave sets Session["IU"] after this call.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
    }

    /// <summary>
    /// Show Facility Map
    /// </summary>
    private void DisplayFacilityMap()
    {
        // Page 4 and ItsORF 0 are passed to the map helper as they are; the panel number selects
        // the device shown.
        int page = 4, PnlNo = Convert.ToInt32(nePanelNo.Value), ItsORF = 0;
        ShowFacilityMapImageWithDevice(page, PnlNo, ItsORF, this.map_cell_image);

        //show name of thr map and description
        DataSet DS = FacilityMapDS;
        // Map name and description come from the first row of FacilityMapDS, read right after the
        // image call; with no rows the text boxes keep their values.
        if (DS != null && DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0)
        {
            this.txtFacilityMap.Text = Convert.ToString(DS.Tables[0].Rows[0]["MapName"]);
            this.txtMapDescription.Text = Convert.ToString(DS.Tables[0].Rows[0]["MapDescription"]);
        }
    }

    #endregion

    #region LockPanel

    /// <summary>
    /// Can only disable, never enable: a control stays enabled only if it already was and the
    /// argument is true. ShowControlForWirelessLock passes false for locks and true for other
    /// panels.
    /// </summary>
    private void ReadOnlyControls(bool isLock)
    {
        this.cboPanelType.Enabled = this.cboPanelType.Enabled && isLock;
        this.nePanelAddress.Enabled = this.nePanelAddress.Enabled && isLock;
        this.cboStationName.Enabled = this.cboStationName.Enabled && isLock;
        this.cboComPort.Enabled = this.cboComPort.Enabled && isLock;
    }

    /// <summary>
    /// ShowControlForWirelessLock passes true for ordinary panels and false for locks. Unlike
    /// ReadOnlyControls, these assignments set visibility outright, so for ordinary panels the
    /// on/offline and modem rows are made visible here, and PPAD then loses the modem row again.
    /// </summary>
    private void HidePriorities(bool isLock)
    {
        this.lblOffOnLine.Visible = isLock;
        this.spnOnOffLinePriority.Visible = isLock;
        this.chkOnOffLinePriority.Visible = isLock;

        this.lblModemActivity.Visible = isLock;
        this.spnModemActivityPriority.Visible = isLock;
        this.chkModemActivityPriority.Visible = isLock;

        int panelType = System.Convert.ToInt32(this.cboPanelType.SelectedValue);
        if (panelType == (int)PanelOption.PanelTypeMnemonic.PPAD)
        {
            this.lblModemActivity.Visible = this.spnModemActivityPriority.Visible = this.chkModemActivityPriority.Visible = false;
        }

        // For locks the AC power row is reused as Low Battery: the label is relabelled and only
        // the low-battery controls are shown.
        if (!isLock)
        {
            //set to low battery
            this.lblAcPowerFail.Text = LanguageLoader.GetText(LanguageConstantsList.String_Low_Battery);
            this.chkLowBatteryPriority.Visible = this.spnLowBatteryPriority.Visible = true;
            this.chkACPowerFailPriority.Visible = this.spnACPowerFailPriority.Visible = false;
        }
        else
        {
            this.lblAcPowerFail.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_AC_Power_Fail_Priority);
        }
    }

    private void ReLoadPanelType()
    {
        if (!isLock)
        {
            DataTable paneltypelookup1 = _controller.bc.StaticData.Data.Tables["paneltypelookup1"];
            if (paneltypelookup1 != null)
            {
                // For non-lock panels the type list is cut in place to values up to 100, excluding
                // 15, so lock types cannot be chosen. This changes the shared static table, so it
                // must run before cboPanelType is bound.
                DataRow[] extractedCollection = paneltypelookup1.Select("ValueMember <= 100 AND ValueMember <> 15");

                if (extractedCollection != null && extractedCollection.Length > 0)
                {
                    // The matched rows are copied out first because Clear empties the very table
                    // they belong to; ImportRow then adds copies back. If nothing matches, the
                    // table is left whole.
                    DataTable dt = extractedCollection.CopyToDataTable();
                    paneltypelookup1.Clear();
                    foreach (DataRow row in dt.Rows)
                        paneltypelookup1.ImportRow(row);
                }
            }
        }
    }

    private void ShowControlForWirelessLock(bool b, string lockType)
    {
        // b is true for a wireless lock. Each line ANDs with the current visibility, so only locks
        // lose these options and nothing hidden earlier comes back.
        this.chkEnabled.Visible = chkEnabled.Visible && (!b);
        this.chkInteractiveBadges.Visible = chkInteractiveBadges.Visible && (!b);
        this.chkRepeatOfflineAlert.Visible = chkRepeatOfflineAlert.Visible && (!b);
        this.chkUsingElevatorReaders.Visible = chkUsingElevatorReaders.Visible && (!b);
        this.chkEnablePassword.Visible = chkEnablePassword.Visible && (!b);
        this.chkRemoteClock.Visible = chkRemoteClock.Visible && (!b);
        this.chkOSDPReaderClock.Visible = chkOSDPReaderClock.Visible && (!b);

        this.gboInitializationParameters.Visible = gboInitializationParameters.Visible && (!b);

        // Lock-only panels can only be hidden here, never shown; SetPanelType is what makes them
        // visible for locks.
        this.pnlLockUpateSch.Visible = pnlLockUpateSch.Visible && b;
        this.pnlLockInfo.Visible = pnlLockInfo.Visible && b;
        this.gbXactRetrieval.Visible = gbXactRetrieval.Visible && b;

        // Passing !b disables type, address, station and COM port for locks; for other panels
        // their enabled state is left as it was.
        ReadOnlyControls(!b);
        HidePriorities(!b);

        switch (lockType)
        {
            // CNetPanel locks drop degrade mode, battery and event retrieval, and keep the
            // on/offline priority row because b is true for locks.
            case "CNetPanel":
                this.chkDegradeMode.Visible = false;
                this.lblBatteryLevel.Visible = false;
                this.gbXactRetrieval.Visible = false;
                this.lblOffOnLine.Visible = this.spnOnOffLinePriority.Visible = this.chkOnOffLinePriority.Visible = b;
                break;
            case "CPDL8600":
                // The lock type string comes from the lock mapping, not from the panel type; an
                // empty string matches neither case.
                chkFreeAccessExitByBolt.Visible = true;
                break;
        }
    }

    /// <summary>
    /// Relay control with value "0" is always listed; the "1" entry is added only when software
    /// elevator control is configured. Columns created without a type hold strings, so the values
    /// are text.
    /// </summary>
    private DataTable ElevatorControlTypes()
    {
        DataTable dt = new DataTable();

        dt.Columns.Add(new DataColumn("ValueMember"));
        dt.Columns.Add(new DataColumn("DisplayMember"));

        DataRow row = dt.NewRow();
        row["ValueMember"] = "0";
        row["DisplayMember"] = LanguageLoader.GetText(LanguageConstantsList.PanelView_RelayControl);

        dt.Rows.Add(row);

        if (EnableSoftwareElevCtrl)
        {
            row = dt.NewRow();
            row["ValueMember"] = "1";
            row["DisplayMember"] = LanguageLoader.GetText(LanguageConstantsList.PanelView_OTIS);

            dt.Rows.Add(row);
        }

        return dt;
    }

    /// <summary>
    /// Does nothing for non-locks. For a lock it reads lock status by station and port from row 0,
    /// picks the result row whose PnlRef equals the panel number, and shows its battery level.
    /// </summary>
    private void UpdateLockBatteryStatus(bool isLock)
    {
        DataSet DS = null;
        if (isLock)
        {
            int hcNo = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]);
            int comPort = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"]);
            DS = VelriRex.BL.ClientDataHandler.ClientData.GetLockWithStatusByComNo(hcNo, comPort);
            if (MiscUtils.GotData(DS))
            {
                try
                {
                    // Any failure in the conversion or the Select filter ends the method through
                    // the empty catch, leaving the battery label as it was.
                    int panelNo = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["PnlNo"]);
                    DataRow[] foundRows = DS.Tables[0].Select("PnlRef = " + panelNo);
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        DataRow RowCurrent = foundRows[0];
                        // These lock types report no battery level, so the label is cleared.
                        if (RowCurrent["LockType"].ToString() == "CNetPanel" ||
                            RowCurrent["LockType"].ToString() == "NetPanel")
                        {
                            this.lblBatteryLevel.Text = "";
                            return;
                        }
                        // Example: a Battery value of "3.2" shows the localized battery text
                        // followed by ": 3.2 Volts"; an empty value shows 0.
                        this.lblBatteryLevel.Text = string.Format("{0}: {1} Volts", LanguageLoader.GetText(LanguageConstantsList.String_BatteryLevel),
                                                                                            ((string.IsNullOrEmpty(MiscUtils.CheckNull("Battery", RowCurrent))) ? "0" : MiscUtils.CheckNull("Battery", RowCurrent)));
                    }
                }
                catch { return; }
            }
        }
    }

    private void SetPanelType(DataRow row)
    {
        // Panel types above 100 are treated as wireless locks; the flag is stored in ViewState
        // because isLock is a field that resets on every request and BindDataFromControls reads
        // ViewState on save.
        isLock = (MiscUtils.CheckIntNull("PanelType", row) > 100) ? true : false;
        this.ViewState["isLock"] = isLock;

        if (isLock)//lock
        {
            string lockTypeString = string.Empty;
            int lockType = MiscUtils.CheckIntNull("LockType", row);
            LockTypeMapping lockMap = AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(lockType);
            lockTypeString = (lockMap == null) ? string.Empty : lockMap.Input.LockTypeString;
            lblType.Text = LanguageLoader.GetText(LanguageConstantsList.String_Type) + ":  " + lockTypeString;
            lblSN.Text = LanguageLoader.GetText(LanguageConstantsList.PanelView_LockSN) + ":  " + MiscUtils.CheckNull("LockId", row);
            SetExpanderDescription(row);
            this.pnlLockInfo.GroupingText = LanguageLoader.GetText(LanguageConstantsList.PanelView_LockInfo);
            this.pnlLockUpateSch.GroupingText = LanguageLoader.GetText(LanguageConstantsList.PanelView_UpdateSchedule);

            // Any update schedule other than REALTIME checks the manual button.
            Int32 sUpdates = MiscUtils.CheckIntNull("LockUpdateSchedule", row);
            if (sUpdates == (int)PanelView.UPDATE_SCHEDULE_BUTTONS.REALTIME)
            {
                this.rdoRealTime.Checked = true;
            }
            else
            {
                this.rdoManually.Checked = true;
            }

            this.gbXactRetrieval.Visible = isLock;
            this.pnlLockUpateSch.Visible = isLock;
            this.pnlLockInfo.Visible = isLock;

            if (this.gbXactRetrieval.Visible)
            {
                int sRtval = MiscUtils.CheckIntNull("RetrievalSchedule", row);
                // Unknown retrieval values check Immediate, which is also what save stores as 0
                // when no other button is checked.
                switch (sRtval)
                {
                    case (int)PanelView.RETRIEVAL_SCHEDULE_BUTTONS.DAILY:
                        this.rbDaily.Checked = true;
                        break;
                    case (int)PanelView.RETRIEVAL_SCHEDULE_BUTTONS.WEEKLY:
                        this.rbWeekly.Checked = true;
                        break;
                    case (int)PanelView.RETRIEVAL_SCHEDULE_BUTTONS.ONDEMAND:
                        this.rbOnDemand.Checked = true;
                        break;
                    default:
                        this.rbImmediate.Checked = true;
                        break;
                }
            }
        }
        // Also called for non-locks, where UpdateLockBatteryStatus does nothing.
        UpdateLockBatteryStatus(isLock);
    }

    /// <summary>
    /// IU Station name 1, Com1, Wireless Lock 1: (Remote 1)
    /// </summary>
    private void SetExpanderDescription(DataRow row)
    {
        int hcNo = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]);
        int comPort = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"]);
        int expAddr = MiscUtils.NullableIntToInt(row["LockExpAddress"]);
        string StrRemoteDescription = string.Empty;
        QueryParamList queryDataList = new QueryParamList();
        // The station and port come from the main table's row 0 while the panel number comes from
        // the given row; SetPanelType passes that same row 0, so all three describe one panel.
        queryDataList.AddParam("PnlNo", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlNo"]));
        queryDataList.AddParam("ZenmezoNo", DbType.Int32, hcNo);
        queryDataList.AddParam("ComPort", DbType.Int32, comPort);
        System.Data.DataSet DataDS = ClientData.GetResultSet("GetRepeaterDescription", queryDataList);
        if (MiscUtils.GotData(DataDS))
        {
            // A repeater row from the query overrides the lock's own expander address and adds its
            // description.
            expAddr = MiscUtils.NullableIntToInt(DataDS.Tables[0].Rows[0]["RepeaterAddress"]);
            StrRemoteDescription = MiscUtils.CheckStringNull("Description", DataDS.Tables[0].Rows[0]);
        }
        if (!string.IsNullOrEmpty(StrRemoteDescription))
            StrRemoteDescription = " : " + StrRemoteDescription;
        // Example: with a repeater description "East" the label reads "( <expander text> : East
        // )"; without a description it reads "( <expander text> )".
        lblExpAddr.Text = string.Format("( {0}{1} )",
            WirelessLockUtility.GetExpanderString(expAddr), StrRemoteDescription);
    }

    #endregion LockPanel

    /// <summary>
    /// Sets up Security keys
    /// </summary>
    private void SetSecurityKeys()
    {
        // Each label and its input get the same key text, so one permission governs both; the map
        // built here is stored under "fieldSecurity" and read back by SetDataBindings and
        // Page_Load.
        FieldSecurity fieldSecurity = new FieldSecurity();

        fieldSecurity.ScreenKey = SecreenName;
        fieldSecurity.SetSecurityKey(this.lblPanelName, "Device Name");
        fieldSecurity.SetSecurityKey(this.txtPanelName, "Device Name");

        fieldSecurity.SetSecurityKey(this.lblRemarks, "Remarks");
        fieldSecurity.SetSecurityKey(this.txtRemarks, "Remarks");

        fieldSecurity.SetSecurityKey(this.lblLocation, "Location");
        fieldSecurity.SetSecurityKey(this.txtLocation, "Location");


        fieldSecurity.SetSecurityKey(this.gbPanelZone, "Panel Zone");
        fieldSecurity.SetSecurityKey(this.lblPanelZone, "Panel Zone");

        fieldSecurity.SetSecurityKey(this.gboInitializationParameters, "Initialization Parameters");
        fieldSecurity.SetSecurityKey(this.lblActual, "Actual");
        fieldSecurity.SetSecurityKey(this.lblMaxBadges, "Max Badges (Est):");
        fieldSecurity.SetSecurityKey(this.lblMaxBadgeValue, "Max Badges (Est):");
        fieldSecurity.SetSecurityKey(this.lblMaxActivityLinks_Actual, "Max Activity Links");
        fieldSecurity.SetSecurityKey(this.lblMaxAccessGroups_Actual, "Max Access Groups");
        fieldSecurity.SetSecurityKey(this.lblTransactionBufferSize_Actual, "Transaction Buffer Size");
        fieldSecurity.SetSecurityKey(this.lblMaxActivityLinks, "Max Activity Links");
        fieldSecurity.SetSecurityKey(this.seMaxActivityLinks, "Max Activity Links");
        fieldSecurity.SetSecurityKey(this.lblMaxAccessGroups, "Max Access Groups");
        fieldSecurity.SetSecurityKey(this.seMaxAccessGroups, "Max Access Groups");
        fieldSecurity.SetSecurityKey(this.lblTimeScheduleBlocks, "Time Schedule Blocks");
        fieldSecurity.SetSecurityKey(this.seTimeSchedBlocks, "Time Schedule Blocks");
        fieldSecurity.SetSecurityKey(this.lblTransactionBufferSize, "Transaction Buffer Size");
        fieldSecurity.SetSecurityKey(this.seTransBuffSize, "Transaction Buffer Size");

        fieldSecurity.SetSecurityKey(this.chkEnabled, "Enabled");

        fieldSecurity.SetSecurityKey(this.gboConnection, "Connection");
        fieldSecurity.SetSecurityKey(this.lblComPort, "COM Port");
        fieldSecurity.SetSecurityKey(this.cboComPort, "COM Port");
        fieldSecurity.SetSecurityKey(this.lblStationName, "Station Name");
        fieldSecurity.SetSecurityKey(this.cboStationName, "Station Name");
        fieldSecurity.SetSecurityKey(this.lblPanelAddress, "Panel Address");
        fieldSecurity.SetSecurityKey(this.nePanelAddress, "Panel Address");
        fieldSecurity.SetSecurityKey(this.lblDeviceHolidayCalendar, "Device Holiday Calendar");
        fieldSecurity.SetSecurityKey(this.cboDeviceHolidayCalendar, "Device Holiday Calendar");
        fieldSecurity.SetSecurityKey(this.lblTELRATIXPanelLink, "TELRATIX Panel Link");
        fieldSecurity.SetSecurityKey(this.cboTelratixPanelLink, "TELRATIX Panel Link");

        fieldSecurity.SetSecurityKey(this.lblPanelType, "Panel Type");
        fieldSecurity.SetSecurityKey(this.cboPanelType, "Panel Type");
        fieldSecurity.SetSecurityKey(this.lblPanelNo, "Panel #");
        fieldSecurity.SetSecurityKey(this.nePanelNo, "Panel #");

        fieldSecurity.SetSecurityKey(this.chkEnablePassword, "Enable Password");
        fieldSecurity.SetSecurityKey(this.chkUsingElevatorReaders, "Using Elevator Readers");
        fieldSecurity.SetSecurityKey(this.gbEleControlType, "Elevator Control Type");
        fieldSecurity.SetSecurityKey(this.chkRepeatOfflineAlert, "Repeat Offline Alert");
        fieldSecurity.SetSecurityKey(this.chkInteractiveBadges, "Interactive Badges");
        fieldSecurity.SetSecurityKey(this.chkDegradeMode, "Degrade Mode");
        fieldSecurity.SetSecurityKey(this.chkRemoteClock, "Enable Remote Clock");
        fieldSecurity.SetSecurityKey(this.chkOSDPReaderClock, "OSDP Reader Clock");

        fieldSecurity.SetSecurityKey(this.wgbPriorities, "Priorities");

        fieldSecurity.SetSecurityKey(this.gbXactRetrieval, "Event Retrieval Schedule");
        fieldSecurity.SetSecurityKey(this.pnlLockUpateSch, "Lock Update Schedule");
        fieldSecurity.SetSecurityKey(this.pnlLockInfo, "Lock Info");

        fieldSecurity.SetSecurityKey(this.txtFacilityMap, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(this.lblMapName, "Facility Map for This Device");
        fieldSecurity.SetSecurityKey(this.lblMapDescription, "Map Description");
        fieldSecurity.SetSecurityKey(this.txtMapDescription, "Map Description");

        fieldSecurity.SetSecurityKey(this.lblPartitionGroup, "Partition Groups");
        fieldSecurity.SetSecurityKey(this.cboPartitionGroup, "Partition Groups");

        // Security keys are kept in ViewState so SetDataBindings and later postbacks reuse the
        // same map; they are created only on first load.
        this.ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Returns security restriction level
    /// page and panel restriction
    /// </summary>
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen permission for "Panels". Page_Load passes Guid text, which is
        // never empty, so the object restriction is checked on every call from there.
        int securityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            // Any object-level restriction makes the panel unavailable, overriding the
            // screen-level permission.
            if (BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
                securityLevel = (int)DataRestriction.PanelNotAvailable;
        }

        return securityLevel;
    }
}
