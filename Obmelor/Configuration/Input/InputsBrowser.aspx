<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Input_InputsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Grid ID="InputGrid" runat="server" OnInitializeRow="InputGrid_OnInitializeRow" OnCustomDataBinding="InputGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <uc:Toolbar ID="InputToolbar" runat="server" ClientSideEventButton="inputButton" />
    <uc:QuickSearch ID="QuickSearch1" runat="server" OnTimeFormat="QuickSearch1_TimeFormat" OnApplySearch="QuickSearch1_ApplySearch" OnShowAllData="QuickSearch1_ShowAllData" />
    <ig:WebExplorerBar ID="SearchPanel" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="Input" OnApplyFilter="ucAdvancedSearch_ApplyFilter" />
    <script type="text/javascript">
    function inputButton(key) {
        return browserButton(key, 'InputInsertUpdate.aspx', {}, { PnlRef: 'PnlRef', InpNo: 'InpNo' }, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
