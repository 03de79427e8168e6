<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Access_AccessGroups_AccessGroupsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <asp:LinkButton ID="lnkSave" runat="server" />
    <asp:LinkButton ID="lnkCancel" runat="server" OnClick="lnkCancel_OnClick" />
    <asp:LinkButton ID="lnkBack" runat="server" />
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <ig:WebTab ID="tbAccessGroups" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <igmisc:WebGroupBox ID="gbTimeZone" runat="server" />
    <asp:Label ID="lblAGNo" runat="server" />
    <ig:WebNumericEditor ID="neAGNo" runat="server" />
    <asp:Label ID="lblAGName" runat="server" />
    <ig:WebTextEditor ID="txtAGName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:Label ID="lblGetTemplate" runat="server" />
    <ig:WebDropDown ID="cboTemplate" runat="server" />
    <asp:CheckBox ID="chkNoPanelUpdate" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
</asp:Content>
