<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Links_LinksBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Toolbar ID="pnlToolbar" runat="server" ClientSideEventButton="linkButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="Link" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <asp:UpdatePanel ID="WARPAdvanced" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="linkGrid" runat="server" OnInitializeRow="linkGrid_OnInitializeRow" OnCustomDataBinding="linkGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <script type="text/javascript">
    function linkButton(key) {
        return browserButton(key, 'LinksInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
