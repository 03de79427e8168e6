<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="View_EventsPendingAlerts" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Grid ID="EventsGrid" runat="server" OnInitializeRow="EventsGrid_OnInitializeRow" OnCustomDataBinding="EventsGrid_CustomDataBinding" />
    <uc:Grid ID="PendingAlertsGrid" runat="server" OnInitializeRow="PendingAlertsGrid_OnInitializeRow" OnCustomDataBinding="PendingAlertsGrid_CustomDataBinding" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <asp:Button ID="btnRefreshEvents" runat="server" OnClick="btnRefreshEvents_Click" />
    <asp:Label ID="lblPendingAlerts" runat="server" />
</asp:Content>
