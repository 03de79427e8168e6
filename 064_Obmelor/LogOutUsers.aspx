<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="LogOutUsers" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="updLogout" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click" />
    <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click" />
    <ig:WebDataGrid ID="grdLoggedIn" runat="server" />
</asp:Content>
