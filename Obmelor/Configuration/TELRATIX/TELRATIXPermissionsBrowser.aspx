<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXPermissionsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="toolbar" runat="server" ClientSideEventButton="telratixPermissionsButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="gridPersmissions" runat="server" OnInitializeRow="gridPersmissions_OnInitializeRow" OnCustomDataBinding="gridPersmissions_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <uc:AdvancedSearch ID="ucAdvancedSearch" runat="server" ScreenName="telratixMPermissions" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <asp:Label ID="lblDescription" runat="server" />
    <asp:Label ID="lblNo" runat="server" />
    <ig:WebTextEditor ID="srcDesription" runat="server" />
    <ig:WebTextEditor ID="srcNo" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <script type="text/javascript">
    function telratixPermissionsButton(key) {
        return browserButton(key, 'TELRATIXPermissionsInsertUpdate.aspx', { PermissionId: 'PermissionID' }, { PermissionId: 'PermissionID' }, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
