<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXRelaysInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbPanel" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblDeviceName" runat="server" />
    <ig:WebTextEditor ID="txtDeviceName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <asp:Label ID="lblAlarmPanel" runat="server" />
    <ig:WebDropDown ID="cboAlarmPanel" runat="server" />
    <asp:Label ID="lblRelayNo" runat="server" />
    <ig:WebNumericEditor ID="neRelayNo" runat="server" />
    <asp:CheckBox ID="chkConfigured" runat="server" />
    <ig:WebDataGrid ID="grdEventDefinitions" runat="server" OnInitializeRow="grdEventDefinitions_OnInitializeRow" />
</asp:Content>
