<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Panels_PanelsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="Panel" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <uc:Toolbar ID="pnlToolbar" runat="server" ClientSideEventButton="panelButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <asp:UpdatePanel ID="WARPAdvanced" runat="server" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="pnlGrid" runat="server" OnInitializeRow="pnlGrid_OnInitializeRow" OnCustomDataBinding="pnlGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <script type="text/javascript">
    function panelButton(key) {
        return browserButton(key, 'PanelsInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
