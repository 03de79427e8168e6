<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Relays_RelayInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upConfigurationEditorToolBar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbRelays" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblRelayNo" runat="server" />
    <ig:WebNumericEditor ID="neRelayNo" runat="server" />
    <asp:Label ID="lblPanel" runat="server" />
    <ig:WebDropDown ID="cboPanelType" runat="server" />
    <asp:Label ID="lblRelayName" runat="server" />
    <ig:WebTextEditor ID="txtRelayName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:Label ID="lblManualControlPrivillage" runat="server" />
    <ig:WebDropDown ID="cboManualControlPrivillage" runat="server" />
    <igmisc:WebGroupBox ID="Times" runat="server" />
    <asp:Label ID="lblTrackSchedule" runat="server" />
    <ig:WebDropDown ID="cboTrackSchedule" runat="server" />
    <asp:Label ID="lblEnergizeTime" runat="server" />
    <ig:WebNumericEditor ID="neEnergizeTime" runat="server" />
    <asp:Label ID="lblSeconds" runat="server" />
    <asp:CheckBox ID="chkEnabled" runat="server" />
    <asp:CheckBox ID="chkoffstateEnergized" runat="server" />
    <asp:CheckBox ID="chkAlertOnChange" runat="server" />
    <asp:CheckBox ID="chkAlertRequiresResponse" runat="server" />
    <asp:CheckBox ID="chkDialuponChange" runat="server" />
    <asp:Label ID="lblAlertPriority" runat="server" />
    <ig:WebNumericEditor ID="neAlertPriority" runat="server" />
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
