<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Floors_FloorInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <ig:WebTab ID="tbFloor" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblFloorNo" runat="server" />
    <ig:WebNumericEditor ID="txtFloorNo" runat="server" />
    <asp:CheckBox ID="chkFrontDoor" runat="server" />
    <asp:CheckBox ID="chkRearDoor" runat="server" />
    <asp:Label ID="lblFloorName" runat="server" />
    <ig:WebTextEditor ID="txtFloorName" runat="server" />
    <asp:Label ID="lblElevServerFacilities" runat="server" />
    <ig:WebDropDown ID="cboElevServerFacilities" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
</asp:Content>
