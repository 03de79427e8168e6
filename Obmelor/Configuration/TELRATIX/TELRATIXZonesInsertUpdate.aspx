<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXZonesInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbPanel" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <igmisc:WebGroupBox ID="grpBoxGeneral" runat="server" />
    <asp:Label ID="lblDeviceName" runat="server" />
    <ig:WebTextEditor ID="txtDeviceName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <asp:Label ID="lblAlarmPanel" runat="server" />
    <ig:WebDropDown ID="cboAlarmPanel" runat="server" />
    <asp:Label ID="lblZoneNo" runat="server" />
    <ig:WebNumericEditor ID="neZoneNo" runat="server" />
    <asp:Label ID="lblArea" runat="server" />
    <ig:WebDropDown ID="cboArea" runat="server" />
    <asp:CheckBox ID="chkConfigured" runat="server" />
    <igmisc:WebGroupBox ID="grpBoxDVR" runat="server" />
    <asp:Label ID="lblDVRServerName" runat="server" />
    <ig:WebDropDown ID="cboDVRServerName" runat="server" />
    <asp:Label ID="lblCamera" runat="server" />
    <ig:WebDropDown ID="cboCamera" runat="server" />
    <asp:Label ID="lblPreEventTime" runat="server" />
    <ig:WebNumericEditor ID="nePreEventTime" runat="server" />
    <asp:Label ID="lblPostEventTime" runat="server" />
    <ig:WebNumericEditor ID="nePostEventTime" runat="server" />
    <asp:Label ID="lblPriorityFrom" runat="server" />
    <ig:WebNumericEditor ID="nePriorityFrom" runat="server" />
    <asp:Label ID="lblPriorityTo" runat="server" />
    <ig:WebNumericEditor ID="nePriorityTo" runat="server" />
    <asp:Label ID="lblEnableDVRRecording" runat="server" />
    <asp:CheckBox ID="chkEnableDVRRecording" runat="server" />
    <asp:Label ID="lblDVRRecordingSchedule" runat="server" />
    <ig:WebDropDown ID="cboDVRRecordingSchedule" runat="server" />
    <asp:Label ID="lblNoOfSecondToRecord" runat="server" />
    <ig:WebNumericEditor ID="neNoOfSecondToRecord" runat="server" />
    <asp:LinkButton ID="lnkApplyToAll" runat="server" OnClick="lnkApplyToAll_OnClick" />
    <ig:WebDataGrid ID="grdEventDefinitions" runat="server" OnInitializeRow="grdEventDefinitions_OnInitializeRow" />
</asp:Content>
