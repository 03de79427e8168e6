<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Floors_EleServerInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <ig:WebTab ID="tbFloor" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblWorkstationName" runat="server" />
    <ig:WebDropDown ID="cboWorkstation" runat="server" />
    <asp:Label ID="lblServerType" runat="server" />
    <ig:WebDropDown ID="cboServerType" runat="server" />
    <asp:Label ID="lblServerIP" runat="server" />
    <ig:WebMaskEditor ID="txtServerIP" runat="server" />
    <asp:Label ID="lblServerName" runat="server" />
    <ig:WebTextEditor ID="txtServerName" runat="server" />
    <asp:Label ID="lblElevServerFacilities" runat="server" />
    <ig:WebDropDown ID="cboElevServerFacilities" runat="server" AutoPostBack="true" OnSelectionChanged="cboElevServerFacilities_SelectionChanged" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:Panel ID="DECConfiguration" runat="server">
        <asp:Label ID="lblDecMode" runat="server" />
        <ig:WebDropDown ID="cboDecMode" runat="server" />
        <asp:CheckBox ID="chkEnablePinCode" runat="server" />
        <asp:CheckBox ID="chkSecurityAudit" runat="server" />
    </asp:Panel>
    <asp:Panel ID="FloorLIst" runat="server">
        <asp:TreeView ID="trvFloor" runat="server" ShowCheckBoxes="All" />
    </asp:Panel>
</asp:Content>
