<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Readers_ReadersBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="ReaderToolbar" runat="server" ClientSideEventButton="readerButton" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="Reader" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <asp:UpdatePanel ID="WARPAdvanced" runat="server" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="ReaderGrid" runat="server" OnInitializeRow="ReaderGrid_OnInitializeRow" OnCustomDataBinding="ReaderGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <script type="text/javascript">
    function readerButton(key) {
        return browserButton(key, 'ReadersInsertUpdate.aspx', {}, { PnlRef: 'PnlRef', RdrNo: 'RdrNo' }, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
