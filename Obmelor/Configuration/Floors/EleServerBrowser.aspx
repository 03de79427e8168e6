<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Floors_EleServerBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Toolbar ID="EleServerToolbar" runat="server" ClientSideEventButton="eleServerButton" />
    <asp:Label ID="lblServerName" runat="server" />
    <ig:WebTextEditor ID="srcServerName" runat="server" />
    <asp:Label ID="lblServerIP" runat="server" />
    <ig:WebTextEditor ID="srcServerIP" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <uc:Grid ID="EleServerGrid" runat="server" OnInitializeRow="EleServerGrid_OnInitializeRow" OnCustomDataBinding="EleServerGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <script type="text/javascript">
    function eleServerButton(key) {
        return browserButton(key, 'EleServerInsertUpdate.aspx', { ServerID: 'ServerId' }, { ServerID: 'ServerId' }, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
