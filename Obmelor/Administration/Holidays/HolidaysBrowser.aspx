<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Holidays_HolidaysBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="HolidaysToolbar" runat="server" ClientSideEventButton="holidaysButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="HolidaysGrid" runat="server" OnInitializeRow="HolidaysGrid_OnInitializeRow" OnCustomDataBinding="HolidaysGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <ig:WebTextEditor ID="srcDesription" runat="server" />
    <asp:Label ID="lblDescription" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <script type="text/javascript">
    function holidaysButton(key) {
        return browserButton(key, 'HolidaysInsertUpdate.aspx', { calendarNo: 'CalendarNo' }, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
