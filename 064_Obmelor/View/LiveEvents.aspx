<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="View_LiveEvents" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <igmisc:WebGroupBox ID="groupLiveEvents" runat="server" />
    <igmisc:WebGroupBox ID="groupPendingAlerts" runat="server" />
</asp:Content>
