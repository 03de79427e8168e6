<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_ComPorts_ComportsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="comportToolbar" runat="server" OnbtnEdit_Click="comportToolbar_btnEdit_Click" OnbtnNew_Click="btnNew_Click" OnbtnDelete_Click="btnDelete_Click" />
    <uc:Grid ID="comportGrid" runat="server" OnInitializeRow="comportGrid_OnInitializeRow" OnCustomDataBinding="comportGrid_CustomDataBinding" />
</asp:Content>
