<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Relays_RelaysBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="RelayToolbar" runat="server" ClientSideEventButton="relayButton" OnbtnDelete_Click="btnDelete_Click" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="Relay" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <asp:UpdatePanel ID="WARPAdvanced" runat="server" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="RelayGrid" runat="server" OnInitializeRow="RelayGrid_OnInitializeRow" OnCustomDataBinding="RelayGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <script type="text/javascript">
    function relayButton(key) {
        return browserButton(key, 'RelayInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
