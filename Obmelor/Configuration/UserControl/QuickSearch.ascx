<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_UserControl_QuickSearch" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:Panel ID="pnlQuickSearch" runat="server" />
    <asp:Label ID="lblDeviceName" runat="server" />
    <ig:WebNumericEditor ID="txtBasicSearchDeviceID" runat="server" />
    <asp:Label ID="lblDescription" runat="server" />
    <ig:WebTextEditor ID="txtBasicSearchDescription" runat="server" />
    <igtxt:WebImageButton ID="btnBasicSearch" runat="server" OnClick="btnBasicSearch_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
