<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Operators_OperatorsBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="OperatorsToolbar" runat="server" ClientSideEventButton="operatorsButton" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="operatorGrid" runat="server" OnInitializeRow="operatorGrid_OnInitializeRow" OnCustomDataBinding="operatorGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <ig:WebTextEditor ID="srcFirstName" runat="server" />
    <ig:WebTextEditor ID="srcLastName" runat="server" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <asp:Label ID="lblFirstName" runat="server" />
    <asp:Label ID="lblLastName" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <script type="text/javascript">
    function operatorsButton(key) {
        return browserButton(key, 'OperatorsInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
