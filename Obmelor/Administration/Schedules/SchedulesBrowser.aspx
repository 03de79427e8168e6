<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Schedules_SchedulesBrowser" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="SchedulesToolbar" runat="server" ClientSideEventButton="schedulesButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="SchedulesGrid" runat="server" OnInitializeRow="ScheudlesGrid_OnInitializeRow" OnCustomDataBinding="ScheudlesGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <asp:Label ID="lblNo" runat="server" />
    <asp:Label ID="lblDescription" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <ig:WebTextEditor ID="srcDesription" runat="server" />
    <ig:WebTextEditor ID="srcNo" runat="server" />
    <ig:WebDropDown ID="cboTimeFormat" runat="server" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
    <script type="text/javascript">
    function schedulesButton(key) {
        return browserButton(key, 'SchedulesInsertUpdate.aspx', { tzNo: 'No:' }, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
