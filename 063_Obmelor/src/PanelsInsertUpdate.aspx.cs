/*
 * Creates or edits one panel record in an ASP.NET page. A PanelController kept in Session under
 * "Controller" holds the business-layer data set. OnInit restores or creates it, and Page_Load
 * either loads an existing object from the caObjectID query value or creates a new device.
 * SetDataBindings copies the first row of the main table into the controls, then applies the
 * panel-type, lock and field-security visibility rules. The dropdown change handlers write the
 * chosen station, COM port and panel type back into that same row. On save, BindDataFromControls
 * copies the controls back, the duplicate, partition and holiday-count checks run, the row is
 * saved, the partition mappings are updated and the browser is redirected.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.WebUI.Misc;
using Telratix.Common;

#endregion

public partial class Configuration_Panels_PanelsInsertUpdate : BasePage, ICallbackEventHandler {
  #region Fields

  /// <summary>
  /// Each of the message fields below is filled only by SetLanguageResource, which runs on the
  /// first request only. On postbacks they keep their string.Empty start value, because the page
  /// object is rebuilt for every request.
  /// </summary>
  private string _comportRequired = string.Empty;
  private string _panelNameRequired = string.Empty;
  private string _elevatorReadersChecked = string.Empty;
  private string _elevatorReadersUnchecked = string.Empty;
  private string _existMessage = string.Empty;
  private string _save = string.Empty;
  private string _cancel = string.Empty;
  /// <summary>
  /// maxAg, totMem, AGBase and xBase feed the estimate in CalcMaxBadges and the upper limit of
  /// seMaxAccessGroups. PanelTypeSelectionChanged and SetHiddenByPanelType change them for each
  /// panel type, and SetupBusinessRules resets them to the same values as the DP2200 case.
  /// </summary>
  private int maxAg = 1000;
  private int totMem = 27190;
  private int AGBase = 2;
  private int xBase = 8;
  /// <summary>
  /// Set by SetPanelType when the row's PanelType is above 100. ReLoadPanelType and
  /// ShowControlForWirelessLock read it later in the same request, so SetPanelType has to run
  /// first.
  /// </summary>
  private bool isLock;

  protected Configuration_UserControl_ConfigurationEditorToolBar ConfigurationEditorToolBar1;
  protected HiddenField hdnTelratixPanelLink;
  protected HiddenField hdnAddingNew;
  protected UpdatePanel upEditorToolbar;
  protected Label lblPanelNo;
  protected WebNumericEditor nePanelNo;
  protected Label lblPanelName;
  protected WebTextEditor txtPanelName;
  protected Label lblPartitionGroup;
  protected WebDropDown cboPartitionGroup;
  protected Label lblPanelType;
  protected WebDropDown cboPanelType;
  protected CheckBox chkCabinetLock;
  protected Label lblTELRATIXPanelLink;
  protected WebDropDown cboTelratixPanelLink;
  protected Label lblDeviceHolidayCalendar;
  protected WebDropDown cboDeviceHolidayCalendar;
  protected Label lblPanelAddress;
  protected WebNumericEditor nePanelAddress;
  protected Label lblStationName;
  protected WebDropDown cboStationName;
  protected Label lblComPort;
  protected WebDropDown cboComPort;
  protected Label lblIPAddress;
  protected WebGroupBox gboConnection;
  protected Label lblPanelZone;
  protected WebGroupBox gbPanelZone;
  protected CheckBox chkEnabled;
  protected CheckBox chkInteractiveBadges;
  protected RadioButton rdoManually;
  protected RadioButton rdoRealTime;
  protected Label lblType;
  protected Label lblSN;
  protected Label lblBatteryLevel;
  protected Panel pnlLockInfo;
  protected Panel pnlLockUpateSch;
  protected CheckBox chkRepeatOfflineAlert;
  protected CheckBox chkUsingElevatorReaders;
  protected WebDropDown ddEleControlType;
  protected WebGroupBox gbEleControlType;
  protected CheckBox chkEnablePassword;
  protected CheckBox chkDegradeMode;
  protected CheckBox chkRemoteClock;
  protected RadioButton rbImmediate;
  protected RadioButton rbDaily;
  protected RadioButton rbWeekly;
  protected RadioButton rbOnDemand;
  protected Panel gbXactRetrieval;
  protected Label lblActual;
  protected Label lblTransactionBufferSize;
  protected WebNumericEditor seTransBuffSize;
  protected Label lblTransactionBufferSize_Actual;
  protected Label lblTimeScheduleBlocks;
  protected WebNumericEditor seTimeSchedBlocks;
  protected Label lblMaxAccessGroups;
  protected WebNumericEditor seMaxAccessGroups;
  protected Label lblMaxAccessGroups_Actual;
  protected Label lblMaxActivityLinks;
  protected WebNumericEditor seMaxActivityLinks;
  protected Label lblMaxActivityLinks_Actual;
  protected Label lblMaxBadges;
  protected Label lblMaxBadgeValue;
  protected WebGroupBox gboInitializationParameters;
  protected Label lblRequiresOperatorResponse;
  protected Label lblOffOnLine;
  protected WebNumericEditor spnOnOffLinePriority;
  protected CheckBox chkOnOffLinePriority;
  protected Label lblDownloads;
  protected WebNumericEditor spnDownLoadsPriority;
  protected CheckBox chkDownLoadsPriority;
  protected Label lblAcPowerFail;
  protected WebNumericEditor spnACPowerFailPriority;
  protected WebNumericEditor spnLowBatteryPriority;
  protected CheckBox chkACPowerFailPriority;
  protected CheckBox chkLowBatteryPriority;
  protected Label lblModemActivity;
  protected WebNumericEditor spnModemActivityPriority;
  protected CheckBox chkModemActivityPriority;
  protected WebGroupBox wgbPriorities;
  protected Label lblMapName;
  protected WebTextEditor txtFacilityMap;
  protected HtmlTableCell map_cell_image;
  protected Label lblMapDescription;
  protected WebTextEditor txtMapDescription;
  protected Label lblLocation;
  protected WebTextEditor txtLocation;
  protected Label lblRemarks;
  protected TextBox txtRemarks;
  protected WebTab tbPanel;
  protected UpdatePanel WebAsyncRefreshPanel1;
  #endregion

  #region Properties
  protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
  protected ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
  public string ComportRequired => _comportRequired;

  /// <summary>
  /// Unlike the other message properties, this text is built again on every access, so it is
  /// available on postbacks as well.
  /// </summary>
  public string ComServerRequired => string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_StationName") + " " + LanguageLoader.GetText("String_IsRequired"));

  public string PanelNameRequired => _panelNameRequired;

  public string ElevatorReadersChecked => _elevatorReadersChecked;

  public string ElevatorReadersUnchecked => _elevatorReadersUnchecked;

  public string PanelExistMessage => _existMessage;

  public string Save => _save;

  public string Cancel => _cancel;

  public string TelratixChangeWarning { get; set; }
  /// <summary>
  /// Calls HasConfiguredSoftwareElevCtrl on every read. Both ElevatorControlTypes and the
  /// elevator-control-type visibility check in SetDataBindings read it.
  /// </summary>
  public bool EnableSoftwareElevCtrl { get { return HasConfiguredSoftwareElevCtrl(); } }

  #endregion

  /// <summary>
  /// Translated texts are applied only on the first request. On later postbacks the controls keep
  /// the texts they already have, and the private message fields stay empty.
  /// </summary>
  protected void Page_PreRender(object sender, EventArgs e) {
    if (!Page.IsPostBack) {
      SetLanguageResource();
    }
  }

  /// <summary>
  /// PanelsBrowser Controller
  /// </summary> 
  public PanelController Controller => _controller;

  private PanelController _controller;
  /// <summary>
  /// Runs from OnInit, before Page_Load. On a postback it reuses the controller stored in Session.
  /// If that entry is missing or of another type, it sends the user to the login page instead of
  /// going on without data.
  /// </summary>
  private void SetUpData() {
    if (Page.IsPostBack) {
      var session = Session["Controller"];
      if (session != null && session is PanelController) {
        _controller = (PanelController)session;
      }
      else {
        (Master as MasterPage).redirectToLogin();
      }
    }
    else {
      //Create a new controller and place it into the Session for storage

      _controller = new PanelController();
      Session["Controller"] = _controller;
      _controller.setDataBindings += SetDataBindings;
    }
  }

  /// <summary>
  /// Builds the validation messages as "&lt;validation failed&gt;: &lt;field&gt; &lt;is
  /// required&gt;" and sets the label, check box and tab captions. Tabs are addressed by index: 0
  /// General, 1 Priorities, 2 Maps and 3 Location/Remarks. SetupBusinessRules also hides tab 2 by
  /// index, so the tab order in the markup must match.
  /// </summary>
  private void SetLanguageResource() {
    _comportRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_ComPort") + " " + LanguageLoader.GetText("String_IsRequired"));
    _panelNameRequired = string.Format("{0}: {1}", LanguageLoader.GetText("String_ValidationFailed"), LanguageLoader.GetText("String_Panel_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
    _elevatorReadersChecked = LanguageLoader.GetText("PanelView_ElevatorReadersChecked");
    _elevatorReadersUnchecked = LanguageLoader.GetText("PanelView_ElevatorReadersUnchecked");
    TelratixChangeWarning = LanguageLoader.GetText("PanelView_TelratixChangeWarning");
    _existMessage = LanguageLoader.GetText("PanelView_PanelExists");
    _save = LanguageLoader.GetText("String_Toolbar_Save");
    _cancel = LanguageLoader.GetText("String_Toolbar_Cancel");

    gboInitializationParameters.Text = LanguageLoader.GetText("PanelView_InitializationParameters");
    lblPanelName.Text = LanguageLoader.GetText("String_Panel_Name");
    wgbPriorities.Text = LanguageLoader.GetText("String_Priorities");
    lblRequiresOperatorResponse.Text = LanguageLoader.GetText("PanelView_Requires_Operator_Response");
    lblOffOnLine.Text = LanguageLoader.GetText("PanelView_Off_On_Line_Priority");
    lblDownloads.Text = LanguageLoader.GetText("PanelView_Downloads_Priority");
    lblModemActivity.Text = LanguageLoader.GetText("PanelView_Modem_Activity_Priority");
    lblLocation.Text = LanguageLoader.GetText("String_Location");
    lblRemarks.Text = LanguageLoader.GetText("String_Remarks");
    lblActual.Text = LanguageLoader.GetText("String_Actual");
    chkOnOffLinePriority.Text = chkLowBatteryPriority.Text = chkACPowerFailPriority.Text = LanguageLoader.GetText("String_Yes");
    chkDownLoadsPriority.Text = LanguageLoader.GetText("String_Yes");
    chkModemActivityPriority.Text = LanguageLoader.GetText("String_Yes");

    string tab1 = LanguageLoader.GetText("String_General");
    tbPanel.Tabs[0].Text = tab1;
    string tab2 = LanguageLoader.GetText("String_Priorities");
    tbPanel.Tabs[1].Text = tab2;
    string tab3 = LanguageLoader.GetText("String_LocationRemarks");
    tbPanel.Tabs[3].Text = tab3;
    
    tbPanel.Tabs[2].Text = LanguageLoader.GetText("String_Maps");
    lblMaxActivityLinks.Text = LanguageLoader.GetText("String_MaxActivityLinks");
    lblMaxAccessGroups.Text = LanguageLoader.GetText("PanelView_MaxAccessGroups");
    lblTimeScheduleBlocks.Text = LanguageLoader.GetText("PanelView_TimeScheduleBlocks");
    lblTransactionBufferSize.Text = LanguageLoader.GetText("PanelView_TransactionBufferSize");
    chkDegradeMode.Text = LanguageLoader.GetText("PanelView_DegradeMode");
    chkRemoteClock.Text = LanguageLoader.GetText("String_Enable_Remote_Clock");
    chkEnablePassword.Text = LanguageLoader.GetText("PanelView_EnablePassword");
    chkUsingElevatorReaders.Text = LanguageLoader.GetText("PanelView_UsingElevatorReaders");
    gbEleControlType.Text = LanguageLoader.GetText("PanelView_EleControlType");
    chkRepeatOfflineAlert.Text = LanguageLoader.GetText("PanelView_RepeatOfflineAlert");
    chkInteractiveBadges.Text = LanguageLoader.GetText("PanelView_InteractiveBadges");
    chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
    gboConnection.Text = LanguageLoader.GetText("String_Connection");
    lblComPort.Text = LanguageLoader.GetText("String_ComPort");
    lblStationName.Text = LanguageLoader.GetText("String_StationName");
    lblPanelAddress.Text = LanguageLoader.GetText("String_PanelAddress");
    lblDeviceHolidayCalendar.Text = LanguageLoader.GetText("String_DeviceHolidayCalendar");
    lblTELRATIXPanelLink.Text = LanguageLoader.GetText("String_TELRATIXPanelLink");
    lblPanelType.Text = LanguageLoader.GetText("String_Panel_Type");
    lblPanelNo.Text = LanguageLoader.GetText("PanelView_PanelNo");
    lblMaxBadges.Text = LanguageLoader.GetText("PanelView_MaxBadges");
    gbPanelZone.Text = LanguageLoader.GetText("PanelView_PanelZone");
    chkCabinetLock.Text = LanguageLoader.GetText("PanelView_CabinetLock");
    gbXactRetrieval.GroupingText = LanguageLoader.GetText("PanelView_XactRetrieval");
    rbImmediate.Text = LanguageLoader.GetText("PanelView_Immediate");
    rbDaily.Text = LanguageLoader.GetText("String_Daily");
    rbWeekly.Text = LanguageLoader.GetText("PanelView_Weekly");
    rbOnDemand.Text = LanguageLoader.GetText("PanelView_OnDemand");
    lblMapName.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_FacilityMapForThisDevice");
    lblMapDescription.Text = LanguageLoader.GetText("ReadOnlyMapViewWithDetails_MapDescription");
    lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");
  }

  /// <summary>
  /// Does nothing until the controller has a business-layer object with write data. The order of
  /// steps matters. The lock flag comes from SetPanelType before the panel-type lookup is trimmed
  /// and bound. The station is bound before the COM port list is filtered. Field security is
  /// applied before the remote-clock permission is recorded and before PanelTypeSelectionChanged,
  /// which can only narrow what security left visible.
  /// </summary>
  private void SetDataBindings() {
    if (_controller.bc != null && _controller.bc.WriteData != null) {
      //Default the ScreenDeviceType to Panels
      ScreenDeviceType = 1;
      //Shortcut
      BusinessLayerClass blclass = _controller.bc;
      DataSet adm = _controller.bc.WriteData.Data;
      string mainTable = _controller.bc.WriteData.MainTable;

      #region === Set Data bindings ===
      SetUpControls(txtPanelName, blclass, mainTable, "PanelName"); //Panel Name

      DataTable panelTable = adm.Tables[mainTable]; //Bit of a shortcut
      //Set the Panel Type here so that we can determine whether or not to bind the LockType.
      if (panelTable.Rows.Count > 0) {
        SetPanelType(panelTable.Rows[0]);
        ReLoadPanelType();      
      }

      SetUpControls(cboPanelType, blclass, mainTable, "panelType"); //Panel Type
      SetUpControls(nePanelNo, blclass, mainTable, "PnlNo"); //Panel #

      // When the TELRATIXPanel field has a lookup table, that table is translated in place before
      // the dropdown is bound, so the link choices show localized text.
      GuiFieldObj g = blclass.StaticData.GuiFieldList.Item("TELRATIXPanel", mainTable);

      if (g != null) {
        DataTable dt = blclass.StaticData.Data.Tables[g.LookUp];
        LanguageHelper.TranslateTable(ref dt);
      }

      SetUpControls(cboTelratixPanelLink, blclass, mainTable, "TELRATIXPanel"); //TELRATIX Panel Link
      // The selected link is copied to a hidden field so the value loaded from the row is still on
      // hand on the client.
      if (cboTelratixPanelLink.SelectedItem != null) {
        hdnTelratixPanelLink.Value = cboTelratixPanelLink.SelectedValue;
      }

      SetUpControls(cboDeviceHolidayCalendar, blclass, mainTable, "DefaultCalendar"); //Holiday Calendar
      SetUpControls(nePanelAddress, blclass, mainTable, "Address"); //Panel Address
      SetUpControls(chkCabinetLock, blclass, mainTable, "AperioType");

      SetUpControls(cboStationName, blclass, mainTable, "ZENMEZONo"); //Station Name
      SetUpControls(cboComPort, blclass, mainTable, "ComPort"); //Com Port

      // Filters the COM port list down to the ports of the station stored in the row. It also
      // looks up the IP address and zone for that station and port.
      StationChanged();

      SetUpControls(chkEnabled, blclass, mainTable, "Enabled"); //Enable
      SetUpControls(chkInteractiveBadges, blclass, mainTable, "Interactive");
      SetUpControls(chkRepeatOfflineAlert, blclass, mainTable, "NoFail"); //Repeat offline alert
      SetUpControls(chkUsingElevatorReaders, blclass, mainTable, "Elevators"); //Using Elevator Readers

      // The list always holds "0" (relay control). It holds "1" only when software elevator
      // control is configured.
      var ds1 = ElevatorControlTypes();
      DoComboEditor(blclass, ds1, mainTable, "EleControlType", ddEleControlType); //ddEleControlType

      SetUpControls(chkEnablePassword, blclass, mainTable, "Passwrd"); //EnablePassword
      SetUpControls(chkDegradeMode, blclass, mainTable, "DegradeMode"); //DegradeMode
      SetUpControls(chkRemoteClock, blclass, mainTable, "RemoteDevice"); //Remote Clock

      SetUpControls(seTransBuffSize, blclass, mainTable, "XactSize"); //Transaction Buffer Size
      SetUpControls(seTimeSchedBlocks, blclass, mainTable, "Schedules"); //Time Schedule Blocks
      SetUpControls(seMaxAccessGroups, blclass, mainTable, "AGSize"); //Max Access Groups
      SetUpControls(seMaxActivityLinks, blclass, mainTable, "MaxAlp"); //Max Activity Links
      SetUpControls(spnOnOffLinePriority, blclass, mainTable, "CommPrior"); //Off On Line Priority
      SetUpControls(chkOnOffLinePriority, blclass, mainTable, "RespOffOnLine"); 
      SetUpControls(spnDownLoadsPriority, blclass, mainTable, "DwnloadPrior"); //Down Loads Priority
      SetUpControls(chkDownLoadsPriority, blclass, mainTable, "RespDownloads");
      SetUpControls(spnACPowerFailPriority, blclass, mainTable, "PwrPrior"); //AC Power Fail Priority
      SetUpControls(spnLowBatteryPriority, blclass, mainTable, "LowBatPrior"); //LowBatteryPriority
      SetUpControls(chkACPowerFailPriority, blclass, mainTable, "RespAcPowerFail");
      SetUpControls(chkLowBatteryPriority, blclass, mainTable, "RespLowBattery");
      SetUpControls(spnModemActivityPriority, blclass, mainTable, "ModemPrior"); //ModemActivity Priority
      SetUpControls(chkModemActivityPriority, blclass, mainTable, "RespModemActivity");
      SetUpControls(txtLocation, blclass, mainTable, "Location"); //Panel Location
      SetUpControls(txtRemarks, blclass, mainTable, "Remarks"); //Remarks

      #endregion

      // If the parse fails, TryParse sets panelType to 0, not to -1. The dropdown is then set to
      // "0".
      int panelType = -1;
      int.TryParse(_controller.bc.WriteData.Data.Tables[mainTable].Rows[0]["PanelType"].ToString(), out panelType);

      //set panel type item
      cboPanelType.SelectedValue = panelType.ToString();

      // The partition IDs that were checked at load time are kept on the controller. On save,
      // UpdatePartitionNoIds compares the new selection with them.
      LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
      _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

      SetupBusinessRules();

      // StationChanged clears the COM port selection, so this call selects the row's ComPort value
      // again.
      DoCboStationName_ValueChanged();

      DisplayPanelZone();

      // leave the last as it needs the rest of the databinding done before being called
      var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
      if (fieldSecurity != null) {
        fieldSecurity.ApplySecurity();
        fieldSecurity.CheckedPartitionList = LoadedCheckedPartitionList;
        fieldSecurity.ApplySubPrivilegeLevelSecurity();
      }

      // Records whether remote clock survived the security rules. PanelTypeSelectionChanged then
      // shows it only if it was allowed here and the panel type supports it.
      ViewState["remoteClockAllowed"] = chkRemoteClock.Visible;
      PanelTypeSelectionChanged();

      // Hide the elevator control type unless elevator readers are used and software control is configured
      if (!chkUsingElevatorReaders.Checked || !EnableSoftwareElevCtrl) {
        gbEleControlType.Style.Add("display", "none");
      }
      
      // if Mapping feature is licensed
      if (IsMappingEnabled) {
        //Set the Map that the Device is on.
        DisplayFacilityMap();

        // SECURITY FOR THE MAP
        if (fieldSecurity.SecurityLevels != null && fieldSecurity.SecurityLevels.ContainsKey("Map Viewer")) {
          var image = map_cell_image.FindControl("map_image") as HtmlGenericControl;
          if (image != null) {
            FieldSecurityLevel level = fieldSecurity.SecurityLevels["Map Viewer"];
            SetSecurityToHtmlControl(level, image);
          }
        }

        ApplySubPrivLevel(map_cell_image);
      }

      // Only a new panel gets an editable panel number. The controller's AddingNew flag is then
      // cleared, so that later requests handle the record as existing.
      if (AddingNew) {
        // only when adding new panel
        nePanelNo.ReadOnly = false;
        nePanelNo.Enabled = nePanelNo.Enabled;

        _controller.AddingNew = false;
      }

      this.hdnAddingNew.Value = AddingNew.ToString();


      // The numeric LockType is resolved through the lock mapping to a type string. No mapping
      // gives an empty string, which matches no special case in ShowControlForWirelessLock.
      int lockType = MiscUtils.CheckIntNull("LockType", panelTable.Rows[0]);
      VelriRex.KnownObjects.LockTypeMapping lType = VelriRex.KnownObjects.AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(lockType);
      string mType = lType == null ? string.Empty : lType.Input.LockTypeString;

      ShowControlForWirelessLock(isLock, mType);
    }
  }

    /// <summary>
    /// Max activity links are visible only when the system setting UseAlp is on. The map tab, index
    /// 2, is hidden without the mapping license. The memory constants are reset to the DP2200
    /// values until PanelTypeSelectionChanged picks the values for the actual type.
    /// </summary>
    private void SetupBusinessRules() {
      // Max Activity Links can only be used if UseAlp flag is set 
      lblMaxActivityLinks.Visible = _controller.SystemSettings.UseAlp;
      seMaxActivityLinks.Visible = _controller.SystemSettings.UseAlp;
      lblMaxActivityLinks_Actual.Visible = _controller.SystemSettings.UseAlp;

      // only hide the map tab if there is no license
      tbPanel.Tabs[2].Hidden = !IsMappingEnabled;

      // based on panel type
      maxAg = 1000;
      totMem = 27190;
      AGBase = 2;
      xBase = 8;
    }

    /// <summary>
    /// Only runs when the main table has a row. It filters the COM port list for the stored station
    /// and then selects the COM port stored in the row, because the filter step leaves nothing
    /// selected.
    /// </summary>
    private void DoCboStationName_ValueChanged() {
      if (_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows.Count > 0) {
        StationChanged();
        cboComPort.SelectedValue = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"].ToString();
      }
    }

    /// <summary>
    /// zenmezoNo starts as the controller's current station, so a value that cannot be parsed
    /// leaves it unchanged. A real change is written both to the controller and to the station
    /// column of the row. In every case the COM port list is filtered again for the chosen station.
    /// With no selection, the list is rebuilt from the values in the row.
    /// </summary>
    protected void cboStationName_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e) {
      if (cboStationName.SelectedItem != null) {
        int zenmezoNo = _controller.ZENMEZONo;
        int.TryParse(cboStationName.SelectedValue.ToString(), out zenmezoNo);
        if (zenmezoNo != _controller.ZENMEZONo) {
          _controller.ZENMEZONo = zenmezoNo;
          if (_controller.bc != null)
            _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"] = zenmezoNo;
        }

        StationChanged(zenmezoNo.ToString());
      } else {
        DoCboStationName_ValueChanged();
      }
    }

    /// <summary>
    /// Needs a ComPort lookup table and a non-null station in row 0. It filters the port list, then
    /// shows the IP address and zone for the station and port stored in the row. Convert.ToInt32 on
    /// ComPort assumes that column is set whenever the station is.
    /// </summary>
    private void StationChanged() {
      string sComportLookupTable = GetComportLookupTable;
      if (!string.IsNullOrEmpty(sComportLookupTable)) {
        if (!Convert.IsDBNull(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"])) {
          StationChanged(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"].ToString());
          int hcsno = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]);
          int comport = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"]);
          ShowIPAddress(hcsno, comport);
        }
      }
    }

    /// <summary>
    /// Sets a RowFilter of the form "&lt;filter column&gt; = &lt;station&gt;" on the lookup table's
    /// DefaultView, for example "ZENMEZONo = 3" if that is the filter column name, and rebinds the
    /// port dropdown to that view. The selection is cleared afterwards, so callers must pick a port
    /// again. The station value goes into the filter text directly, so it has to be numeric.
    /// </summary>
    private void StationChanged(string pZENMEZONo) {
      string sComportLookupTable = GetComportLookupTable;
      if (!string.IsNullOrEmpty(sComportLookupTable) &&
                _controller.bc.StaticData.Filter1NameHash[sComportLookupTable] != null
                && _controller.bc.StaticData.Filter1ValueHash[sComportLookupTable] != null) {
        _controller.bc.StaticData.Data.Tables[sComportLookupTable].DefaultView.RowFilter = _controller.bc.StaticData.Filter1NameHash[sComportLookupTable].ToString() + " = " + pZENMEZONo;
        cboComPort.Items.Clear();
        cboComPort.DataSource = _controller.bc.StaticData.Data.Tables[sComportLookupTable].DefaultView;
        cboComPort.TextField = "DisplayMember";
        cboComPort.ValueField = "ValueMember";
        cboComPort.DataBind();
        cboComPort.SelectedItemIndex = -1;
      }
    }

    /// <summary>
    /// The lookup table name is cached for the life of this page object. It is read from the GUI
    /// field metadata of the ComPort column in the main table and stays null when that metadata is
    /// missing.
    /// </summary>
    private string comportLookupTable;
    private string GetComportLookupTable {
      get {
        if (string.IsNullOrEmpty(comportLookupTable) && _controller.bc != null) {
          string curFieldColumnName = "ComPort";
          string curTableName = _controller.bc.WriteData.MainTable;
          GuiFieldObj guif = _controller.bc.StaticData.GuiFieldList.Item(curFieldColumnName, curTableName);
          if (guif != null) {
            comportLookupTable = guif.LookUp;
          }
        }
        return comportLookupTable;
      }
    }

    /// <summary>
    /// Sets the memory constants, badge estimate, access-group limit and remote-clock visibility
    /// for the selected panel type. Elevator readers can only stay visible for type values above 2.
    /// maxAg is 1000 unless SetHiddenByPanelType raises it to 30000. A DP4400 with expanded memory
    /// keeps the badge estimate hidden.
    /// </summary>
    private void PanelTypeSelectionChanged() {
      int panelType = Convert.ToInt32(cboPanelType.SelectedValue);

      chkUsingElevatorReaders.Visible = (chkUsingElevatorReaders.Visible && (panelType > 2));

      maxAg = 1000;
      lblMaxBadges.Visible = false;
      lblMaxBadgeValue.Visible = false;
      bool bShowRemoteClock = false;
      // The AC power fail caption is reset for every type. HidePriorities later replaces it with
      // the low battery text for locks.
      lblAcPowerFail.Text = LanguageLoader.GetText("PanelView_AC_Power_Fail_Priority");

      switch (panelType) {
        case (int)KnownPanelTypes.PANEL_DP2200: //dp2200
          totMem = 27190;
          AGBase = 2;
          xBase = 8;
          lblMaxBadges.Visible = true;
          lblMaxBadgeValue.Visible = true;
          CalcMaxBadges();
          break;
        case (int)KnownPanelTypes.PANEL_DP2100: //dp2100
          totMem = 60416;
          AGBase = 2;
          xBase = 8;
          lblMaxBadges.Visible = true;
          lblMaxBadgeValue.Visible = true;
          CalcMaxBadges();
          break;
        case (int)KnownPanelTypes.PANEL_DP4400: //dp4400 xte
          if (_controller.NoExpandedMemory) { // not XTEMemory
            totMem = 50700;
            AGBase = 4;
            xBase = 11;
            lblMaxBadges.Visible = true;
            lblMaxBadgeValue.Visible = true;
            CalcMaxBadges();
          }
          break;
        case (int)KnownPanelTypes.PANEL_LMC: // lmc
        case (int)KnownPanelTypes.PANEL_LMC2E: // lmc2e
        bShowRemoteClock = true;
        break;
        case (int)KnownPanelTypes.PANEL_EXM8: // expander module
        case (int)KnownPanelTypes.PANEL_LCI: // line control interface
        case (int)KnownPanelTypes.PANEL_EIM: // elevator interface module
        case (int)KnownPanelTypes.PANEL_DP225: //dp225
        case (int)KnownPanelTypes.PANEL_DP225E: //dp225e
          bShowRemoteClock = true;
          SetHiddenByPanelType();
          break;
        case (int)KnownPanelTypes.PANEL_T_WX16:
        case (int)KnownPanelTypes.PANEL_T_WX8:
        case (int)KnownPanelTypes.PANEL_T_WGDRS:
        case (int)KnownPanelTypes.PANEL_T_LM72X:
        case (int)KnownPanelTypes.PANEL_T_INTELLIREADER:
        case (int)KnownPanelTypes.PANEL_T_INTELLIREADERXE:
          SetHiddenByPanelType();
          break;
        case (int)KnownPanelTypes.PANEL_T_WGFFR:
          lblAcPowerFail.Visible = chkACPowerFailPriority.Visible = spnACPowerFailPriority.Visible = false;
          spnLowBatteryPriority.Visible = chkLowBatteryPriority.Visible = false;
          lblModemActivity.Visible = spnModemActivityPriority.Visible = chkModemActivityPriority.Visible = false;
          break;
        case (int)KnownPanelTypes.PANEL_T_TS: // t-shirt
        case (int)KnownPanelTypes.PANEL_T_MC: // mini controller
          SetHiddenByPanelType();
          break;
      }

      // The access-group spinner's upper limit follows the panel type, for example 30000 for the
      // types that call SetHiddenByPanelType and 1000 otherwise.
      seMaxAccessGroups.MaxValue = maxAg;
      chkRemoteClock.Visible = !false.Equals(ViewState["remoteClockAllowed"]) ? bShowRemoteClock : false; // shown only for LMC, LMC2e, DP225/DP225e and the expander/interface modules

      // The cabinet lock option stays visible only if it was visible already and the type value
      // lies in the inclusive range from PANEL_T_WX8 to PANEL_T_WX16.
      chkCabinetLock.Visible = chkCabinetLock.Visible && panelType >= (int)KnownPanelTypes.PANEL_T_WX8 && panelType <= (int)KnownPanelTypes.PANEL_T_WX16;
    }

    /// <summary>
    /// Raises the access-group limit to 30000. The holiday calendar stays visible only when
    /// holidays are in use, and its label follows the dropdown. The TELRATIX link is shown only
    /// when TELRATIX and TELRATIX permissions are both enabled. Each control stays hidden if it was
    /// hidden already.
    /// </summary>
    private void SetHiddenByPanelType() {
      maxAg = 30000;

      cboDeviceHolidayCalendar.Visible = cboDeviceHolidayCalendar.Visible && _controller.SystemSettings.UseHol;
      lblDeviceHolidayCalendar.Visible = cboDeviceHolidayCalendar.Visible;
      cboTelratixPanelLink.Visible = lblTELRATIXPanelLink.Visible = cboTelratixPanelLink.Visible && _controller.SystemSettings.UseTelratix && _controller.SystemSettings.UseTELRATIXPermissions;
    }

    /// <summary>
    /// Estimates badge capacity from panel memory. Free = totMem - (schedules*8 +
    /// accessGroups*AGBase + transactions*(xBase + b)), where b comes from BadgeLen (5→3 through
    /// 17→9, otherwise 10), and each badge costs 14 + b bytes. Example: a DP2200 with BadgeLen 9
    /// gives b = 5. With 10 schedules, 100 groups and 500 transactions the sum is 27190 - (80 + 200
    /// + 6500) = 20410, and 20410 / 19 = 1074 badges.
    /// </summary>
    private void CalcMaxBadges() {
      int panelType = Convert.ToInt32(cboPanelType.SelectedValue);

      switch (panelType) {
        case (int)KnownPanelTypes.PANEL_DP225: // DP225
        case (int)KnownPanelTypes.PANEL_DP225E: // DP225E
        case (int)KnownPanelTypes.PANEL_EXM8: // Expander Module
        case (int)KnownPanelTypes.PANEL_LCI: // Line Control Interface
        case (int)KnownPanelTypes.PANEL_EIM: // Elevator Interface Module
        case (int)KnownPanelTypes.PANEL_LMC: // LMC
        case (int)KnownPanelTypes.PANEL_LMC2E: // LMC2E
          break;
        default:
          int b = 10;
          switch (_controller.SystemSettings.BadgeLen) {
            case 5:
              b = 3;
              break;
            case 7:
              b = 4;
              break;
            case 9:
              b = 5;
              break;
            case 11:
              b = 6;
              break;
            case 13:
              b = 7;
              break;
            case 15:
              b = 8;
              break;
            case 17:
              b = 9;
              break;
          }

          int pBadges = 0;
          pBadges = totMem - ((Convert.ToInt32(seTimeSchedBlocks.Value) * 8) + (Convert.ToInt32(seMaxAccessGroups.Value) * AGBase) + (Convert.ToInt32(seTransBuffSize.Value) * (xBase + b)));
          int bytesOnEachBadge = (14 + b);
          int remainder;
          pBadges = Math.DivRem(pBadges, bytesOnEachBadge, out remainder);

          // An estimate below one badge, including a negative one when the configured blocks use
          // more than totMem, is shown in red as a memory overflow.
          if (pBadges < 1) {
            lblMaxBadgeValue.Text = LanguageLoader.GetText("PanelView_MemoryOverflow");
            lblMaxBadgeValue.ForeColor = Color.Red;
          } else {
            lblMaxBadgeValue.Text = pBadges.ToString();
            lblMaxBadgeValue.ForeColor = SystemColors.WindowText;
          }

          break;
      }
    }

    protected void cmbPanelType_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e) {
      PanelTypeSelectionChanged();
    }

    /// <summary>
    /// The zone text comes from the first row of the "zonebyid1" static table. Without that table
    /// or its rows, the label keeps its current text.
    /// </summary>
    private void DisplayPanelZone() {
      if (_controller.bc.StaticData.Data != null && _controller.bc.StaticData.Data.Tables.Count > 0) {
        DataTable dt = _controller.bc.StaticData.Data.Tables["zonebyid1"];
        if (dt != null && dt.Rows.Count > 0) {
          lblPanelZone.Text = dt.Rows[0]["Description"].ToString();
        }
      }
    }

    /// <summary>
    /// Does nothing when the chosen port equals the row's current Comport. Otherwise it searches
    /// the lookup table for the row with the selected station and port, and stores that row's
    /// zoneId and the new port in the main row. It then shows the IP address and zone. Without a
    /// matching lookup row, nothing is written.
    /// </summary>
    protected void cboComPort_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e) {
      if (cboComPort.SelectedItem != null) {
        int iNewValue = Convert.ToInt32(cboComPort.SelectedValue);

        if (MiscUtils.CheckIntNull("Comport",
                                       _controller.bc.WriteData.Data.Tables[
                                           _controller.bc.WriteData.MainTable].Rows[0]).Equals(iNewValue)) return;
        string sComportLookupTable = GetComportLookupTable;
        if (!string.IsNullOrEmpty(sComportLookupTable)) {
          DataTable dtComportLookupTable = _controller.bc.StaticData.Data.Tables[sComportLookupTable];
          if (dtComportLookupTable != null) {
            int iZenmezoNo = 0;
            int iComPort = 0;
            int iZenmezoNoCurr = Convert.ToInt32(cboStationName.SelectedValue);
            int iComPortCurr = Convert.ToInt32(cboComPort.SelectedValue);
            int iZoneId = 0;
            foreach (DataRow dataRow in dtComportLookupTable.Rows) {
              iZenmezoNo = MiscUtils.CheckIntNull("ZENMEZONo", dataRow);
              // The port number is read from the displaymember column, so the shown text must be
              // the numeric port.
              iComPort = MiscUtils.CheckIntNull("displaymember", dataRow);
              if (!iComPortCurr.Equals(iComPort) || !iZenmezoNoCurr.Equals(iZenmezoNo))
                continue;
              iZoneId = MiscUtils.CheckIntNull("zoneId", dataRow);
              _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZoneId"] = iZoneId;
              _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["comport"] = iNewValue;
              cboComPort.SelectedValue = iNewValue.ToString();
              ShowIPAddress(iZenmezoNoCurr, iComPortCurr);
              lblPanelZone.Text = _controller.GetTimeZoneDecription(iZoneId);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads only the first row that GetIPFromCom returns for the station and port. The IP label is
    /// shown only for a non-empty address. The zone and port are written into the main row, and
    /// UTCOffset is written only when UTCBias is present. BindDataFromControls writes UTCOffset
    /// again from MiscUtils.GetUTCOffset before any save.
    /// </summary>
    private void ShowIPAddress(int hcsno, int comport) {
      DataSet ds = _controller.GetIPFromCom(hcsno, comport);
      if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
        lblIPAddress.Text = LanguageLoader.GetText("String_IP_Address") + ": " + Convert.ToString(ds.Tables[0].Rows[0]["IPAddress"]);
        lblIPAddress.Visible = Convert.ToString(ds.Tables[0].Rows[0]["IPAddress"]) != "";
        lblPanelZone.Text = Convert.ToString(ds.Tables[0].Rows[0]["Description"]);
        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZoneId"] = Convert.ToString(ds.Tables[0].Rows[0]["ZoneId"]);
        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["comport"] = comport;
        if (string.IsNullOrEmpty(MiscUtils.CheckNull("UTCBias", ds.Tables[0].Rows[0]))) return;
        _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.CheckNull("UTCBias", ds.Tables[0].Rows[0]);
      } else {
        lblIPAddress.Visible = false;
      }
    }

    #region "Web Form Designer generated code"
    /// <summary>
    /// SetUpData has to run here, before Page_Load and the event handlers, because all of them use
    /// _controller. Security keys are registered in ViewState only on the first request, and
    /// ViewState keeps them across postbacks.
    /// </summary>
    protected override void OnInit(EventArgs e) {
      base.OnInit(e);
      SetUpData();
      if (!IsPostBack) SetSecurityKeys();
    }
    #endregion

    /// <summary>
    /// The title and icon are set on every request. Loading data happens only on the first request.
    /// Later requests rely on the controller in Session and on ViewState.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
      //set up title
      {
        var imagePageName = Page.Master.FindControl("pageName") as Label;
        imagePageName.Text = Title = LanguageLoader.GetText("String_Panel") + " " + LanguageLoader.GetText("String_Insert") + "/" + LanguageLoader.GetText("Mapping_Update");
      }
      (Master as MasterPage).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Panel.ico");


      //Default the ScreenDeviceType to Panels
      ScreenDeviceType = 1;
      if (!IsPostBack) {
        LoadWorkstationSystemSettings();
        FieldSecurity fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;

        // With a caObjectID in the query, the existing panel is loaded. The business-layer object
        // is built from the ID only when the controller does not already have one.
        if (Request.QueryString["caObjectID"] != null) {
          //Checks for the caObjectID passed in from the PanelsBrowser
          CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["caObjectID"]);
          if (_controller.bc == null)
            _controller.bc = _controller.LoadBusinessLayerClassObjectFromId(CurrentObjectId);
          _controller.LoadObjectFromId(CurrentObjectId);
          if (fieldSecurity != null)
             fieldSecurity.AddingNew = false;
        } else {
          // Without caObjectID, a new device is created with station 1, COM port 1 and address 1.
          // SetDataBindings is then called directly to fill the form.
          if (fieldSecurity != null)
              fieldSecurity.AddingNew = true;

          // Change default address to odd number
          nePanelAddress.Value = 1;
          _controller.ZENMEZONo = 1;
          _controller.ComPort = 1;

          //Create a new device and store its CaObjectId in the page's state
          CurrentObjectId = Controller.CurrentObjectId = _controller.CreateNewDevice();

          //Set the Form's Data
          SetDataBindings();
        }

        //Load the actual initialization parameters of the panel
        string o = null, m = null, v = null;
        // PnlNo is taken from the row when the row exists. Otherwise the controller keeps its
        // previous value. The actual transaction-buffer, access-group and activity-link values are
        // then fetched for that number and shown next to the configured ones.
        var dt = _controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable];
        if (dt.Rows.Count > 0)
          _controller.PnlNo = Convert.ToInt32(dt.Rows[0]["PnlNo"]);
        ClientData.GetActualInitParams(Convert.ToInt32(_controller.PnlNo), ref o, ref m, ref v);
        lblTransactionBufferSize_Actual.Text = o;
        lblMaxAccessGroups_Actual.Text = m;
        lblMaxActivityLinks_Actual.Text = v;

        Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");
      }

      // Security level from GetSecurityLevel: ReadWrite and NoAccess fall through to the toolbar
      // call below. ReadOnly returns early when adding a new panel. Any other level returns
      // without touching the toolbar.
      Guid objId = CurrentObjectId;
      int securityLevel = GetSecurityLevel(objId.ToString(), ScreenDeviceType);
      switch (securityLevel) {
        case (int)SecurityLevels.ReadWrite:
        case (int)SecurityLevels.NoAccess:
          break;
        case (int)SecurityLevels.ReadOnly:
          if (AddingNew)
            return;
          break;
        default:
          return;
      }

      ConfigurationEditorToolBar1.EnableDisableButton(false);
    }

    int callback_PanelNo;
    /// <summary>
    /// Client callback entry point. ASP.NET calls this with the argument first and then calls
    /// GetCallbackResult, so the panel number is kept in a field between the two calls. A
    /// non-numeric argument makes Convert.ToInt32 throw.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument) {
      callback_PanelNo = Convert.ToInt32(eventArgument);
    }

    /// <summary>
    /// Tells the client "1" when a panel with that number exists and "0" otherwise.
    /// </summary>
    public string GetCallbackResult() {
      if (PanelController.PanelExists(callback_PanelNo)) return "1";
      return "0";
    }

    /// <summary>
    /// The save aborts with a message when the number, address, port and station combination is
    /// taken, or when no partition is checked. Only then are the controls copied into the row.
    /// Holiday limits are checked on the copied row, because CheckHolidaysAssignedCount compares
    /// original and current DefaultCalendar values.
    /// </summary>
    protected void ConfigurationEditorToolBar1_OnSave(object sender, EventArgs e) {
      if (_controller == null) return;
      if (PanelController.CheckPanelByAddressComZenmezo(Convert.ToInt32(nePanelNo.Value), Convert.ToInt32(nePanelAddress.Value), Convert.ToInt32(cboComPort.SelectedValue), Convert.ToInt32(cboStationName.SelectedValue), AddingNew)) {
        ShowMessage(LanguageLoader.GetText("String_PanelAddressDuplicated"));
        return;
      }

      /* No check box in Partition Group List is Checked -> no action */
      if (cboPartitionGroup.SelectedItems.Count == 0) {
        ShowMessage(LanguageLoader.GetText("String_At_Least_One_Partition_Must_Be_Checked_While_Edit"));
        return;
      }

      //Make the call to the DB and set the return message viability....
      BusinessLayerDataClass writeData = _controller.bc.WriteData;
      string errMsg = null;

      BindDataFromControls(writeData);

      if(CheckHolidaysAssignedCount()) return;

      if (_controller.SaveChanges(writeData,
                                  ref errMsg)) {
        string rtnMsg = string.Empty;
        var checkedPIDs = GetCheckedPartitionIDs(cboPartitionGroup);
        // A new panel gets partition mappings for the checked IDs. If that call returns a message,
        // the page stays open even though the panel row is already saved. An existing panel has
        // its mappings updated against the IDs recorded at load time.
        if (AddingNew == true) {
          //Create a new partition mapping
          rtnMsg = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPIDs);
          if (!string.IsNullOrEmpty(rtnMsg)) {
            ShowMessage(rtnMsg);
            return;
          }
        } else
          BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPIDs,Controller.LoadedCheckedPartitionIds);

        // Removing the controller from Session makes a later postback on this page send the user
        // to login. Session["IU"] signals the insert or update to whatever page reads that key.
        clearSessions();
        Session["IU"] = true;
        Response.Redirect("PanelsBrowser.aspx");
      } else {
        //Insert was unsuccessful. Show the cool little popup window....
        ShowMessage(errMsg);
      }
    }

    /// <summary>
    /// Drops the session controller and reloads the same URL, query string included. The next
    /// request is a first request and builds a new controller from the database.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e) {
      clearSessions();
      Response.Redirect(Page.Request.Url.ToString());
    }

    #region === Internal Methods ===
    /// <summary>
    /// Copies the control values into row 0 of the main table. Dropdown and numeric values are
    /// written only when something is selected or set, so empty controls keep the stored value.
    /// Address falls back to 1 when empty. The panel number is written only when adding. The lock
    /// schedule columns are written only when ViewState marks the panel as a lock.
    /// </summary>
    protected void BindDataFromControls(BusinessLayerDataClass writeData) {

      #region === Bind Data ===
      string mainTable = writeData.MainTable;

      if (cboPanelType.SelectedItem != null)
        writeData.Data.Tables[mainTable].Rows[0]["PanelType"] = cboPanelType.SelectedValue; //Panel Type

      writeData.Data.Tables[mainTable].Rows[0]["panelName"] = txtPanelName.Text; //PanelName

      if (AddingNew) writeData.Data.Tables[mainTable].Rows[0]["pnlNo"] = nePanelNo.Value; //Panel Number

      writeData.Data.Tables[mainTable].Rows[0]["AperioType"] = chkCabinetLock.Checked;

      if (cboTelratixPanelLink.SelectedItem != null)
        writeData.Data.Tables[mainTable].Rows[0]["TELRATIXPanel"] = cboTelratixPanelLink.SelectedValue;  //TELRATIXPanelLink

      if (cboDeviceHolidayCalendar.SelectedItem != null)
        writeData.Data.Tables[mainTable].Rows[0]["DefaultCalendar"] = cboDeviceHolidayCalendar.SelectedValue; //Holiday Calendar

      writeData.Data.Tables[mainTable].Rows[0]["Address"] = nePanelAddress.Value == null ? (object)1 : nePanelAddress.Value; //Panel Address

      if (cboStationName.SelectedItem != null)
        writeData.Data.Tables[mainTable].Rows[0]["ZENMEZONo"] = cboStationName.SelectedValue; //StationName

      if (cboComPort.SelectedItem != null)
        writeData.Data.Tables[mainTable].Rows[0]["ComPort"] = cboComPort.SelectedValue; //Com Port

      writeData.Data.Tables[mainTable].Rows[0]["Enabled"] = chkEnabled.Checked; //Enabled

      writeData.Data.Tables[mainTable].Rows[0]["Interactive"] = chkInteractiveBadges.Checked;
      writeData.Data.Tables[mainTable].Rows[0]["NoFail"] = chkRepeatOfflineAlert.Checked; //RepeatOfflineAlert
      writeData.Data.Tables[mainTable].Rows[0]["Elevators"] = chkUsingElevatorReaders.Checked; //UsingElevatorReaders
      if (ddEleControlType.SelectedItem != null)
        writeData.Data.Tables[mainTable].Rows[0]["EleControlType"] = ddEleControlType.SelectedValue; //Elevator Control Type

      writeData.Data.Tables[mainTable].Rows[0]["Passwrd"] = chkEnablePassword.Checked; //EnablePassword
      writeData.Data.Tables[mainTable].Rows[0]["DegradeMode"] = chkDegradeMode.Checked; //DegradeMode

      writeData.Data.Tables[mainTable].Rows[0]["CommPrior"] = spnOnOffLinePriority.Value; //Off On Line Priority
      writeData.Data.Tables[mainTable].Rows[0]["RespOffOnLine"] = chkOnOffLinePriority.Checked;

      writeData.Data.Tables[mainTable].Rows[0]["DwnloadPrior"] = spnDownLoadsPriority.Value; //Down Load Priority
      writeData.Data.Tables[mainTable].Rows[0]["RespDownloads"] = chkDownLoadsPriority.Checked;

      writeData.Data.Tables[mainTable].Rows[0]["PwrPrior"] = spnACPowerFailPriority.Value; //AC Power Fail Priority

      if (spnLowBatteryPriority.Value != null)
        writeData.Data.Tables[mainTable].Rows[0]["LowBatPrior"] = spnLowBatteryPriority.Value; //Low Battery Priority

      writeData.Data.Tables[mainTable].Rows[0]["RespAcPowerFail"] = chkACPowerFailPriority.Checked;
      writeData.Data.Tables[mainTable].Rows[0]["RespLowBattery"] = chkLowBatteryPriority.Checked;

      writeData.Data.Tables[mainTable].Rows[0]["ModemPrior"] = spnModemActivityPriority.Value; //Modem Activity Priority
      writeData.Data.Tables[mainTable].Rows[0]["RespModemActivity"] = chkModemActivityPriority.Checked;

      writeData.Data.Tables[mainTable].Rows[0]["Location"] = txtLocation.Text; //Panel Location
      writeData.Data.Tables[mainTable].Rows[0]["Remarks"] = txtRemarks.Text; //Remarks

      if (seTransBuffSize.Value != null)
        writeData.Data.Tables[mainTable].Rows[0]["XactSize"] = seTransBuffSize.Value; //Transaction buffer

      if (seTimeSchedBlocks.Value != null)
        writeData.Data.Tables[mainTable].Rows[0]["Schedules"] = seTimeSchedBlocks.Value; //Sched Count

      if (seMaxAccessGroups.Value != null)
        writeData.Data.Tables[mainTable].Rows[0]["AGSize"] = seMaxAccessGroups.Value; //AG Size

      if (seMaxActivityLinks.Value != null)
        writeData.Data.Tables[mainTable].Rows[0]["MaxAlp"] = seMaxActivityLinks.Value; //ALP Size

      writeData.Data.Tables[mainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
      writeData.Data.Tables[mainTable].Rows[0]["RemoteDevice"] = chkRemoteClock.Checked; //LMC remote clock

      // only for lock 
      if (ViewState["isLock"] != null)
        if (Convert.ToBoolean(ViewState["isLock"])) {
          // Uses the same codes as SetPanelType: real-time update is 1 and manual is 0. Retrieval
          // is daily 1, weekly 2, on demand 3, and 0 when none of those is checked (immediate).
          int updateMode = 0;
          int retMode = 0;

          if (rdoRealTime.Checked) updateMode = 1;
          writeData.Data.Tables[mainTable].Rows[0]["LockUpdateSchedule"] = updateMode;

          if (rbDaily.Checked) retMode = 1;
          else if (rbWeekly.Checked) retMode = 2;
          else if (rbOnDemand.Checked) retMode = 3;

          writeData.Data.Tables[mainTable].Rows[0]["RetrievalSchedule"] = retMode;
        }

      #endregion
    }

    /// <summary>
    /// Returns true to block the save when the panel would use more than four distinct holiday
    /// calendars. It takes the stored counts, removes one use of the original DefaultCalendar
    /// (dropping that row once its count reaches 0) and adds one use of the new one. Example: rows
    /// for 3 and 5, changing 3 to 7, leaves 5 and 7, which is 2 rows, so the save goes on.
    /// </summary>
    private bool CheckHolidaysAssignedCount() 
    {
      bool willExceed = false;
      try {
        int pnlNo = Convert.ToInt32(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["PnlNo"]);
        VelriRex.KnownObjects.QueryParamList query = new VelriRex.KnownObjects.QueryParamList();
        query.AddParam("pPanelNo", DbType.Int32, pnlNo);
        var ds = ClientData.GetResultSet("GetAssingedHolidays", query);
        // With no result rows, nothing is checked and the save goes on.
        if(MiscUtils.GotData(ds)) {
          var oldHoliday = Convert.ToInt32(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["DefaultCalendar", DataRowVersion.Original]);
          if(oldHoliday > 0) {
            var dr = ds.Tables[0].Select("Holiday=" + oldHoliday);
            if(dr != null && dr.Length > 0) {
              if(MiscUtils.CheckIntNull("CntHolidayAssigned", dr[0]) > 0)
                dr[0]["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", dr[0]) - 1;
              if(MiscUtils.CheckIntNull("CntHolidayAssigned", dr[0]) == 0)
                ds.Tables[0].Rows.Remove(dr[0]);
            }
          }
          var newHoliday = Convert.ToInt32(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["DefaultCalendar", DataRowVersion.Current]);
          if(newHoliday > 0) {
            var dr = ds.Tables[0].Select("Holiday=" + newHoliday);
            if(dr != null && dr.Length > 0) 
              dr[0]["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", dr[0]) + 1;
            else {
              var nr = ds.Tables[0].NewRow();
              nr["PnlNo"] = pnlNo;
              nr["Holiday"] = newHoliday;
              nr["CntHolidayAssigned"] = 1;
              ds.Tables[0].Rows.Add(nr);
            }
          }
          // More than four calendar rows after the adjustment blocks the save with a message.
          if(ds.Tables[0].Rows.Count > 4) {
            willExceed = true;
            ShowMessage(LanguageLoader.GetText("PersonnelView_Hol_Confi_More_Then"));
          }
        }
      } catch(Exception ex)
      {
        willExceed = false;
        ShowMessage(ex.Message);
      }

      return willExceed;
    }

    private void clearSessions() {
      Session.Remove("Controller");
    }

    /// <summary>
    /// Shows the map for this panel number, using the panels device type and door 0. The map name
    /// and description are then read from the first row of FacilityMapDS, if it has one.
    /// </summary>
    private void DisplayFacilityMap() {
      int iDeviceType = (int)DeviceTypesInMapping.PanelsBrowserView;
      int pPanelNo = Convert.ToInt32(nePanelNo.Value);
      int pDoorId = 0;
      ShowFacilityMapImageWithDevice(iDeviceType, pPanelNo, pDoorId, map_cell_image);

      DataSet FacilityMap = FacilityMapDS;
      if (FacilityMap != null && FacilityMap.Tables.Count > 0 && FacilityMap.Tables[0].Rows.Count > 0) {
        txtFacilityMap.Text = Convert.ToString(FacilityMap.Tables[0].Rows[0]["MapName"]);
        txtMapDescription.Text = Convert.ToString(FacilityMap.Tables[0].Rows[0]["MapDescription"]);
      }
    }
    #endregion

    #region lock

    /// <summary>
    /// Receives the negated lock flag from ShowControlForWirelessLock, so for locks (false here)
    /// the type, address, station and port controls are disabled. A control that was already
    /// disabled stays disabled in either case.
    /// </summary>
    private void ReadOnlyControls(bool isLock) {
      cboPanelType.Enabled = cboPanelType.Enabled ? isLock : false;
      nePanelAddress.Enabled = nePanelAddress.Enabled ? isLock : false;
      cboStationName.Enabled = cboStationName.Enabled ? isLock : false;
      cboComPort.Enabled = cboComPort.Enabled ? isLock : false;
    }

    /// <summary>
    /// Receives the negated lock flag. For a lock (false here), the off/on-line and modem
    /// priorities are hidden, low battery is shown in place of AC power fail and the caption
    /// switches to low battery. Otherwise they are shown with the AC power fail caption. WGFFR
    /// always hides modem activity.
    /// </summary>
    private void HidePriorities(bool isLock) {
      lblOffOnLine.Visible = isLock;
      spnOnOffLinePriority.Visible = isLock;
      chkOnOffLinePriority.Visible = isLock;

      lblModemActivity.Visible = isLock;
      spnModemActivityPriority.Visible = isLock;
      chkModemActivityPriority.Visible = isLock;

      int panelType = Convert.ToInt32(cboPanelType.SelectedValue);
      switch (panelType) {
        case (int)KnownPanelTypes.PANEL_T_WGFFR: // WGFFR
          lblModemActivity.Visible = spnModemActivityPriority.Visible = chkModemActivityPriority.Visible = false;
          break;
      }


      if (!isLock) { //If Wired/Direct Connect, replace AC Power Fail with Low Battery
        lblAcPowerFail.Text = LanguageLoader.GetText("String_Low_Battery");
        chkLowBatteryPriority.Visible = spnLowBatteryPriority.Visible = true;
        chkACPowerFailPriority.Visible = spnACPowerFailPriority.Visible = false;
      }
      else {
        lblAcPowerFail.Text = LanguageLoader.GetText("PanelView_AC_Power_Fail_Priority");
      }
    }

    /// <summary>
    /// For a non-lock panel, the shared "paneltypelookup1" static table is trimmed in place to
    /// values of 100 or less, the same line at which SetPanelType marks a lock. The matching rows
    /// are copied out first, because Clear would otherwise detach the very rows being re-imported.
    /// If nothing matches, the table is left as it is.
    /// </summary>
    private void ReLoadPanelType() {
      if(!isLock) {
        // remove lock from panel type
        var dt = Controller.bc.StaticData.Data.Tables["paneltypelookup1"];
        if(dt != null) {
          var drs = dt.Select("ValueMember <= 100");
          if(drs != null && drs.Length > 0) {
            var dtNew = drs.CopyToDataTable();
            dt.Clear();
            foreach(DataRow dr in dtNew.Rows)
              dt.ImportRow(dr);
          }
        }
      }
    }

    /// <summary>
    /// b is the lock flag. For locks it hides the general check boxes and the initialization
    /// parameters. The lock panels and the retrieval schedule can stay visible only for locks, and
    /// only if they are visible already. A "CNetPanel" lock also hides degrade mode, retrieval and
    /// battery level, but shows the off/on-line priority again.
    /// </summary>
    private void ShowControlForWirelessLock(bool b, string lockType) {
      chkEnabled.Visible = chkEnabled.Visible && !b;
      chkInteractiveBadges.Visible = chkInteractiveBadges.Visible && !b;
      chkRepeatOfflineAlert.Visible = chkRepeatOfflineAlert.Visible && !b;
      chkUsingElevatorReaders.Visible = chkUsingElevatorReaders.Visible && !b;
      chkEnablePassword.Visible = chkEnablePassword.Visible && !b;
      chkRemoteClock.Visible = chkRemoteClock.Visible && !b;
      gboInitializationParameters.Visible = gboInitializationParameters.Visible && !b;

      pnlLockUpateSch.Visible = pnlLockUpateSch.Visible ? b : false;
      pnlLockInfo.Visible = pnlLockInfo.Visible ? b : false;

      gbXactRetrieval.Visible = gbXactRetrieval.Visible ? b : false;

      ReadOnlyControls(!b);

      HidePriorities(!b);

      switch (lockType) {
        case "CNetPanel": // Network lock
          chkDegradeMode.Visible = false;
          gbXactRetrieval.Visible = false;
          lblOffOnLine.Visible = spnOnOffLinePriority.Visible = chkOnOffLinePriority.Visible = b;
          lblBatteryLevel.Visible = false;
          break;
      }
    }

    /// <summary>
    /// Builds an in-memory ValueMember/DisplayMember table for the elevator control type dropdown.
    /// Option "1" is added only when software elevator control is configured.
    /// </summary>
    private DataTable ElevatorControlTypes() {
      DataTable dt = new DataTable();
      dt.Columns.Add(new DataColumn("ValueMember"));
      dt.Columns.Add(new DataColumn("DisplayMember"));
      DataRow dr = dt.NewRow();
      dr["ValueMember"] = "0";
      dr["DisplayMember"] = LanguageLoader.GetText("PanelView_RelayControl"); //"Relay Control";
      dt.Rows.Add(dr);
      if (EnableSoftwareElevCtrl)  {
        dr = dt.NewRow();
        dr["ValueMember"] = "1";
        dr["DisplayMember"] = LanguageLoader.GetText("PanelView_OTIS"); //"OTIS";
        dt.Rows.Add(dr);
      }

      return dt;
    }

    /// <summary>
    /// Only runs for locks. It fetches the lock status rows for the stored station and port and
    /// finds the row whose PnlRef equals this panel number. Network lock types get a blank battery
    /// label. Others show the Battery value in volts, or "0" when it is empty. Any error leaves the
    /// label unchanged.
    /// </summary>
    private void UpdateLockBatteryStatus(bool isLock) {
      DataSet ds = null;

      if (isLock) {
        int hcsno = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ZENMEZONo"]);
        int comport = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["ComPort"]);
        ds = ClientData.GetLockWithStatusByComNo(hcsno, comport);

        if (MiscUtils.GotData(ds)) {
          try {
            int panelNo = Convert.ToInt32(_controller.bc.WriteData.Data.Tables[_controller.bc.WriteData.MainTable].Rows[0]["PnlNo"]);
            System.Data.DataRow[] drs = ds.Tables[0].Select("PnlRef = " + panelNo);
            if (drs != null && drs.Length > 0) {
              System.Data.DataRow dr = drs[0];
              if (dr["LockType"].ToString() == "CNetPanel" || dr["LockType"].ToString() == "NetPanel") // no battery level for network lock
                lblBatteryLevel.Text = "";
              else
                lblBatteryLevel.Text = string.Format("{0}: {1} Volts", LanguageLoader.GetText("String_BatteryLevel"), string.IsNullOrEmpty(MiscUtils.CheckNull("Battery", dr)) ? "0" : MiscUtils.CheckNull("Battery", dr));
            }
          } catch {
            // do nothing if battery level cannot be found
          }
        }
      }
    }

    /// <summary>
    /// Sets isLock when PanelType is above 100 and stores it in ViewState for BindDataFromControls
    /// on save. For locks it fills the type, serial number and group captions and selects the radio
    /// buttons for the stored update and retrieval schedules. The battery status is refreshed in
    /// every case and returns at once for non-locks.
    /// </summary>
    private void SetPanelType(DataRow row) {
      isLock = Telratix.Common.MiscUtils.CheckIntNull("PanelType", row) > 100;

      ViewState["isLock"] = isLock;
      if (isLock) {
        string sType = string.Empty;
        int lockType = Telratix.Common.MiscUtils.CheckIntNull("LockType", row);
        VelriRex.KnownObjects.LockTypeMapping lType = VelriRex.KnownObjects.AlarmLockToTallatraMapping.Instance.GetLockTypeMapping(lockType);
        string mType = lType == null ? string.Empty : lType.Input.LockTypeString;
        sType = mType;
        lblType.Text = LanguageLoader.GetText("String_Type") + ":  " + sType;
        lblSN.Text = LanguageLoader.GetText("PanelView_LockSN") + ":  " + MiscUtils.CheckNull("LockId", row);

        pnlLockInfo.GroupingText = LanguageLoader.GetText("PanelView_LockInfo");
        pnlLockUpateSch.GroupingText = LanguageLoader.GetText("PanelView_UpdateSchedule");

        int lockUpdate = Telratix.Common.MiscUtils.CheckIntNull("LockUpdateSchedule", row);

        // Update schedule 1 selects real time. Every other value, including null read as 0,
        // selects manual.
        if (lockUpdate == 1)
          rdoRealTime.Checked = true;
        else
          rdoManually.Checked = true;

        gbXactRetrieval.Visible = isLock;
        pnlLockUpateSch.Visible = isLock;
        pnlLockInfo.Visible = isLock;

        if (gbXactRetrieval.Visible) {
          switch (Telratix.Common.MiscUtils.CheckIntNull("RetrievalSchedule", row)) {
            case 1:
              rbDaily.Checked = true;
              break;
            case 2:
              rbWeekly.Checked = true;
              break;
            case 3:
              rbOnDemand.Checked = true;
              break;
            default:
              rbImmediate.Checked = true;
              break;
          }
        }
      }

      UpdateLockBatteryStatus(isLock);
    }
    #endregion

    /// <summary>
    /// The same key is used for the field-security screen and for the base-page security level
    /// lookup, so both refer to the same privilege set.
    /// </summary>
    private static string SecreenName {
      get {
        return "Panels";
      }
    }

    /// <summary>
    /// Maps each control to a security item name and stores the resulting FieldSecurity in
    /// ViewState. SetDataBindings applies it later. A label and its input share a name, so both
    /// follow the same level.
    /// </summary>
    private void SetSecurityKeys() {
      FieldSecurity fieldSecurity = new FieldSecurity();
      fieldSecurity.ScreenKey = SecreenName;

      // General Info
      fieldSecurity.SetSecurityKey(lblPanelName, "Device Name");
      fieldSecurity.SetSecurityKey(txtPanelName, "Device Name");
      fieldSecurity.SetSecurityKey(lblRemarks, "Remarks");
      fieldSecurity.SetSecurityKey(txtRemarks, "Remarks");
      fieldSecurity.SetSecurityKey(lblLocation, "Location");
      fieldSecurity.SetSecurityKey(txtLocation, "Location");
      fieldSecurity.SetSecurityKey(gbPanelZone, "Panel Zone");
      fieldSecurity.SetSecurityKey(lblPanelZone, "Panel Zone");

      // Initialization Parameters
      fieldSecurity.SetSecurityKey(gboInitializationParameters, "Initialization Parameters");
      fieldSecurity.SetSecurityKey(lblActual, "Actual");
      fieldSecurity.SetSecurityKey(lblMaxBadges, "Max Badges (Est):");
      fieldSecurity.SetSecurityKey(lblMaxBadgeValue, "Max Badges (Est):");
      fieldSecurity.SetSecurityKey(lblMaxActivityLinks_Actual, "Max Activity Links");
      fieldSecurity.SetSecurityKey(lblMaxAccessGroups_Actual, "Max Access Groups");
      fieldSecurity.SetSecurityKey(lblTransactionBufferSize_Actual, "Transaction Buffer Size");
      fieldSecurity.SetSecurityKey(lblMaxActivityLinks, "Max Activity Links");
      fieldSecurity.SetSecurityKey(seMaxActivityLinks, "Max Activity Links");
      fieldSecurity.SetSecurityKey(lblMaxAccessGroups, "Max Access Groups");
      fieldSecurity.SetSecurityKey(seMaxAccessGroups, "Max Access Groups");
      fieldSecurity.SetSecurityKey(lblTimeScheduleBlocks, "Time Schedule Blocks");
      fieldSecurity.SetSecurityKey(seTimeSchedBlocks, "Time Schedule Blocks");
      fieldSecurity.SetSecurityKey(lblTransactionBufferSize, "Transaction Buffer Size");
      fieldSecurity.SetSecurityKey(seTransBuffSize, "Transaction Buffer Size");

      // Connection
      fieldSecurity.SetSecurityKey(chkEnabled, "Enabled");
      fieldSecurity.SetSecurityKey(gboConnection, "Connection");
      fieldSecurity.SetSecurityKey(lblComPort, "COM Port");
      fieldSecurity.SetSecurityKey(cboComPort, "COM Port");
      fieldSecurity.SetSecurityKey(lblStationName, "Station Name");
      fieldSecurity.SetSecurityKey(cboStationName, "Station Name");
      fieldSecurity.SetSecurityKey(lblPanelAddress, "Panel Address");
      fieldSecurity.SetSecurityKey(nePanelAddress, "Panel Address");
      fieldSecurity.SetSecurityKey(lblDeviceHolidayCalendar, "Device Holiday Calendar");
      fieldSecurity.SetSecurityKey(cboDeviceHolidayCalendar, "Device Holiday Calendar");
      fieldSecurity.SetSecurityKey(lblTELRATIXPanelLink, "TELRATIX Panel Link");
      fieldSecurity.SetSecurityKey(cboTelratixPanelLink, "TELRATIX Panel Link");

      // Panel
      fieldSecurity.SetSecurityKey(lblPanelType, "Panel Type");
      fieldSecurity.SetSecurityKey(cboPanelType, "Panel Type");
      fieldSecurity.SetSecurityKey(lblPanelNo, "Panel #");
      fieldSecurity.SetSecurityKey(nePanelNo, "Panel #");
      fieldSecurity.SetSecurityKey(chkEnablePassword, "Enable Password");
      fieldSecurity.SetSecurityKey(chkUsingElevatorReaders, "Using Elevator Readers");
      fieldSecurity.SetSecurityKey(gbEleControlType, "Elevator Control Type");
      fieldSecurity.SetSecurityKey(chkRepeatOfflineAlert, "Repeat Offline Alert");
      fieldSecurity.SetSecurityKey(chkInteractiveBadges, "Interactive Badges");
      fieldSecurity.SetSecurityKey(chkDegradeMode, "Degrade Mode");
      fieldSecurity.SetSecurityKey(chkRemoteClock, "Enable Remote Clock");

      // Priorities
      fieldSecurity.SetSecurityKey(wgbPriorities, "Priorities");

      // lock only
      fieldSecurity.SetSecurityKey(gbXactRetrieval, "Event Retrieval Schedule"); // the actual controls are shared with other devices - cannot be set by fieldSecurity object
      fieldSecurity.SetSecurityKey(pnlLockUpateSch, "Lock Update Schedule");
      fieldSecurity.SetSecurityKey(pnlLockInfo, "Lock Info");

      // Facility map
      fieldSecurity.SetSecurityKey(txtFacilityMap, "Facility Map for This Device");
      fieldSecurity.SetSecurityKey(lblMapName, "Facility Map for This Device");
      fieldSecurity.SetSecurityKey(lblMapDescription, "Map Description");
      fieldSecurity.SetSecurityKey(txtMapDescription, "Map Description");
      fieldSecurity.SetSecurityKey(lblPartitionGroup, "Partition Groups");
      fieldSecurity.SetSecurityKey(cboPartitionGroup, "Partition Groups");

      ViewState["fieldSecurity"] = fieldSecurity;
    }

    /// <summary>
    /// Starts from the level for the "Panels" screen. Any restriction level above 0 on the given
    /// object overrides it with NoAccess. For example, ReadWrite on the screen with restriction 1
    /// gives NoAccess. An empty object ID skips the restriction check.
    /// </summary>
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType) {
      int level = BasePage.GetSecurityLevel(SecreenName);
      if (!string.IsNullOrEmpty(caObjectId)) {
        // Check restriction level
        int restrictLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
        if (restrictLevel > 0) {
          level = (int)SecurityLevels.NoAccess;
        }
      }
      return level;
    }
}
