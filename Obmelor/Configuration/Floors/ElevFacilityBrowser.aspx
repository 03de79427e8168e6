<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_Floors_ElevFacilityBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <uc:Toolbar ID="FacilityToolbar" runat="server" ClientSideEventButton="facilityButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="FacilityGrid" runat="server" OnInitializeRow="FloorGrid_OnInitializeRow" OnCustomDataBinding="FloorGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <asp:Label ID="lblFacilityName" runat="server" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <ig:WebTextEditor ID="srcFacilityName" runat="server" />
    <script type="text/javascript">
    function facilityButton(key) {
        return browserButton(key, 'ElevFacilityInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
