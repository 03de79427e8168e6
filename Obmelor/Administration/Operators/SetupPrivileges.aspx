<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Operators_SetupPrivileges" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="PrivilegesToolbar" runat="server" />
    <input type="hidden" id="hdnRoleId" runat="server" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="privilegesGrid" runat="server" OnInitializeRow="privilegesGrid_OnInitializeRow" OnCustomDataBinding="privilegesGrid_CustomDataBinding" />
</asp:Content>
