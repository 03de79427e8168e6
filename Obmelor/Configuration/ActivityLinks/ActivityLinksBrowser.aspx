<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_ActivityLinks_ActivityLinksBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="pnlToolbar" runat="server" OnbtnEdit_Click="pnlToolbar_btnEdit_Click" OnbtnNew_Click="btnNew_Click" OnbtnDelete_Click="btnDelete_Click" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="ActivityLink" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="pnlGrid" runat="server" OnInitializeRow="pnlGrid_OnInitializeRow" OnCustomDataBinding="pnlGrid_CustomDataBinding" />
</asp:Content>
