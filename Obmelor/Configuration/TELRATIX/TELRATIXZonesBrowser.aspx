<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXZonesBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <uc:Grid ID="gridZones" runat="server" OnInitializeRow="gridZones_OnInitializeRow" OnCustomDataBinding="gridZones_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <uc:Toolbar ID="pnlToolbar" runat="server" ClientSideEventButton="telratixZonesButton" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="telratixPanelZones" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <script type="text/javascript">
    function telratixZonesButton(key) {
        return browserButton(key, 'TELRATIXZonesInsertUpdate.aspx', { alarmPanelId: 'AlarmPanelID', zoneNumber: 'ZoneNumber' }, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
