<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Floors_FloorsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="FloorToolbar" runat="server" ClientSideEventButton="floorButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="FloorGrid" runat="server" OnInitializeRow="FloorGrid_OnInitializeRow" OnCustomDataBinding="FloorGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <ig:WebTextEditor ID="srcFloorName" runat="server" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <asp:Label ID="lblFloorName" runat="server" />
    <script type="text/javascript">
    function floorButton(key) {
        return browserButton(key, 'FloorInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
