<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Access_AccessGroups_AccessGroupsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="AccessGroupsToolbar" runat="server" ClientSideEventButton="accessGroupsButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="AccessGroupsGrid" runat="server" OnInitializeRow="AccessGroupsGrid_OnInitializeRow" OnCustomDataBinding="AccessGroupsGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <ig:WebTextEditor ID="srcAGNo" runat="server" />
    <ig:WebTextEditor ID="srcAGName" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <asp:Label ID="lblAGNo" runat="server" />
    <asp:Label ID="lblAGName" runat="server" />
    <script type="text/javascript">
    function accessGroupsButton(key) {
        return browserButton(key, 'AccessGroupsInsertUpdate.aspx', { AGNo: 'KeyValue1' }, { agNo: 'KeyValue1' }, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
