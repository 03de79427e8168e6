<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="View_Status" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <igmisc:WebGroupBox ID="groupLiveEvents" runat="server" />
</asp:Content>
