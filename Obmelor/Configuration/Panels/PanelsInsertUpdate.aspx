<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Panels_PanelsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:HiddenField ID="hdnTelratixPanelLink" runat="server" />
    <asp:HiddenField ID="hdnAddingNew" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbPanel" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblPanelNo" runat="server" />
    <ig:WebNumericEditor ID="nePanelNo" runat="server" />
    <asp:Label ID="lblPanelName" runat="server" />
    <ig:WebTextEditor ID="txtPanelName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:Label ID="lblPanelType" runat="server" />
    <ig:WebDropDown ID="cboPanelType" runat="server" AutoPostBack="true" OnSelectionChanged="cmbPanelType_SelectedRowChanged" />
    <asp:CheckBox ID="chkCabinetLock" runat="server" />
    <asp:Label ID="lblTELRATIXPanelLink" runat="server" />
    <ig:WebDropDown ID="cboTelratixPanelLink" runat="server" />
    <asp:Label ID="lblDeviceHolidayCalendar" runat="server" />
    <ig:WebDropDown ID="cboDeviceHolidayCalendar" runat="server" />
    <igmisc:WebGroupBox ID="gboConnection" runat="server" />
    <asp:Label ID="lblPanelAddress" runat="server" />
    <ig:WebNumericEditor ID="nePanelAddress" runat="server" />
    <asp:Label ID="lblStationName" runat="server" />
    <ig:WebDropDown ID="cboStationName" runat="server" AutoPostBack="true" OnSelectionChanged="cboStationName_SelectedRowChanged" />
    <asp:Label ID="lblComPort" runat="server" />
    <ig:WebDropDown ID="cboComPort" runat="server" AutoPostBack="true" OnSelectionChanged="cboComPort_SelectedRowChanged" />
    <asp:Label ID="lblIPAddress" runat="server" />
    <igmisc:WebGroupBox ID="gbPanelZone" runat="server" />
    <asp:Label ID="lblPanelZone" runat="server" />
    <asp:CheckBox ID="chkEnabled" runat="server" />
    <asp:CheckBox ID="chkInteractiveBadges" runat="server" />
    <asp:Panel ID="pnlLockUpateSch" runat="server" />
    <asp:RadioButton ID="rdoManually" runat="server" />
    <asp:RadioButton ID="rdoRealTime" runat="server" />
    <asp:Panel ID="pnlLockInfo" runat="server" />
    <asp:Label ID="lblType" runat="server" />
    <asp:Label ID="lblSN" runat="server" />
    <asp:Label ID="lblBatteryLevel" runat="server" />
    <asp:Label ID="lblExpAddr" runat="server" />
    <asp:CheckBox ID="chkRepeatOfflineAlert" runat="server" />
    <asp:CheckBox ID="chkUsingElevatorReaders" runat="server" />
    <igmisc:WebGroupBox ID="gbEleControlType" runat="server" />
    <ig:WebDropDown ID="ddEleControlType" runat="server" />
    <asp:CheckBox ID="chkEnablePassword" runat="server" />
    <asp:CheckBox ID="chkDegradeMode" runat="server" />
    <asp:CheckBox ID="chkRemoteClock" runat="server" />
    <asp:CheckBox ID="chkOSDPReaderClock" runat="server" />
    <asp:CheckBox ID="chkFreeAccessExitByBolt" runat="server" />
    <asp:Panel ID="gbXactRetrieval" runat="server" />
    <asp:RadioButton ID="rbImmediate" runat="server" />
    <asp:RadioButton ID="rbDaily" runat="server" />
    <asp:RadioButton ID="rbWeekly" runat="server" />
    <asp:RadioButton ID="rbOnDemand" runat="server" />
    <igmisc:WebGroupBox ID="gboInitializationParameters" runat="server" />
    <asp:Label ID="lblActual" runat="server" />
    <asp:Label ID="lblTransactionBufferSize" runat="server" />
    <ig:WebNumericEditor ID="seTransBuffSize" runat="server" />
    <asp:Label ID="lblTransactionBufferSize_Actual" runat="server" />
    <asp:Label ID="lblTimeScheduleBlocks" runat="server" />
    <ig:WebNumericEditor ID="seTimeSchedBlocks" runat="server" />
    <asp:Label ID="lblMaxAccessGroups" runat="server" />
    <ig:WebNumericEditor ID="seMaxAccessGroups" runat="server" />
    <asp:Label ID="lblMaxAccessGroups_Actual" runat="server" />
    <asp:Label ID="lblMaxActivityLinks" runat="server" />
    <ig:WebNumericEditor ID="seMaxActivityLinks" runat="server" />
    <asp:Label ID="lblMaxActivityLinks_Actual" runat="server" />
    <asp:Label ID="lblMaxBadges" runat="server" />
    <asp:Label ID="lblMaxBadgeValue" runat="server" />
    <igmisc:WebGroupBox ID="wgbPriorities" runat="server" />
    <asp:Label ID="lblRequiresOperatorResponse" runat="server" />
    <asp:Label ID="lblOffOnLine" runat="server" />
    <ig:WebNumericEditor ID="spnOnOffLinePriority" runat="server" />
    <asp:CheckBox ID="chkOnOffLinePriority" runat="server" />
    <asp:Label ID="lblDownloads" runat="server" />
    <ig:WebNumericEditor ID="spnDownLoadsPriority" runat="server" />
    <asp:CheckBox ID="chkDownLoadsPriority" runat="server" />
    <asp:Label ID="lblAcPowerFail" runat="server" />
    <ig:WebNumericEditor ID="spnACPowerFailPriority" runat="server" />
    <ig:WebNumericEditor ID="spnLowBatteryPriority" runat="server" />
    <asp:CheckBox ID="chkACPowerFailPriority" runat="server" />
    <asp:CheckBox ID="chkLowBatteryPriority" runat="server" />
    <asp:Label ID="lblModemActivity" runat="server" />
    <ig:WebNumericEditor ID="spnModemActivityPriority" runat="server" />
    <asp:CheckBox ID="chkModemActivityPriority" runat="server" />
    <asp:Label ID="lblMapName" runat="server" />
    <ig:WebTextEditor ID="txtFacilityMap" runat="server" />
    <td id="map_cell_image" runat="server"></td>
    <asp:Label ID="lblMapDescription" runat="server" />
    <ig:WebTextEditor ID="txtMapDescription" runat="server" />
    <asp:Label ID="lblLocation" runat="server" />
    <ig:WebTextEditor ID="txtLocation" runat="server" />
    <asp:Label ID="lblRemarks" runat="server" />
    <asp:TextBox ID="txtRemarks" runat="server" />
</asp:Content>
