<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_ScheduledChanges" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WARPToolbar" runat="server" />
    <uc:Toolbar ID="ScheduledChangesToolbar" runat="server" ClientSideEventButton="scheduledChangeButton" />
    <asp:HiddenField ID="SelectRowData" runat="server" />
    <ig:WebExplorerBar ID="WebPanel1" runat="server"><Groups><ig:ExplorerBarGroup /></Groups></ig:WebExplorerBar>
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <asp:Literal ID="litMsg" runat="server" />
    <uc:Grid ID="ScheduledChangesGrid" runat="server" OnInitializeRow="ScheduledChangesGrid_OnInitializeRow" OnCustomDataBinding="ScheduledChangesGrid_CustomDataBinding" ClientSideEvent="browserRowSelected" />
    <ig:WebTextEditor ID="srcDeivceName" runat="server" />
    <ig:WebTextEditor ID="srcDesription" runat="server" />
    <asp:Label ID="lblDeviceName" runat="server" />
    <asp:Label ID="lblDescription" runat="server" />
    <igtxt:WebImageButton ID="btnFind" runat="server" OnClick="btnFind_Click" />
    <igtxt:WebImageButton ID="btnClear" runat="server" OnClick="btnClear_Click" />
    <igtxt:WebImageButton ID="btnShowAll" runat="server" OnClick="btnShowAll_Click" />
    <script type="text/javascript">
    function scheduledChangeButton(key) {
        return browserButton(key, 'ScheduledChangesInsertUpdate.aspx', {}, {}, '<%= HttpUtility.JavaScriptStringEncode(NullValueCheck) %>',
            '<%= HttpUtility.JavaScriptStringEncode(DeletePrompt) %>', '<%= HttpUtility.JavaScriptStringEncode(SuccessMessage) %>');
    }
    </script>
</asp:Content>
