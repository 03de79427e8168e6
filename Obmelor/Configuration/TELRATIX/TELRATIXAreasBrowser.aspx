<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXAreasBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="pnlToolbar" runat="server" ClientSideEventButton="telratixAreasButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <asp:UpdatePanel ID="WARPAdvanced" runat="server" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="gridAreas" runat="server" OnInitializeRow="gridAreas_OnInitializeRow" OnCustomDataBinding="gridAreas_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="telratixPanelAreas" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <script type="text/javascript">
    function telratixAreasButton(key) {
        return browserButton(key, 'TELRATIXAreasInsertUpdate.aspx', { alarmPanelId: 'AlarmPanelID', areaNumber: 'AreaNumber' }, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
