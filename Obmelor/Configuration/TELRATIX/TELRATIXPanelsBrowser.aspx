<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXPanelsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="pnlToolbar" runat="server" ClientSideEventButton="telratixPanelsButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <asp:UpdatePanel ID="WARPAdvanced" runat="server" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="pnlGrid" runat="server" OnInitializeRow="pnlGrid_OnInitializeRow" OnCustomDataBinding="pnlGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="telratixPanels" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <script type="text/javascript">
    function telratixPanelsButton(key) {
        return browserButton(key, 'TELRATIXPanelsInsertUpdate.aspx', { panelNo: 'AlarmPanelID', panelType: 'PanelType' }, { panelNo: 'AlarmPanelID', panelType: 'PanelType' }, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
