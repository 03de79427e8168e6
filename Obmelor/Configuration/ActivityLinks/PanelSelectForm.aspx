<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_ActivityLinks_PanelSelectForm" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Grid ID="pnlSelectGrid" runat="server" OnInitializeRow="pnlSelectGrid_OnInitializeRow" OnCustomDataBinding="pnlSelectGrid_CustomDataBinding" />
</asp:Content>
