<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Access_FindUsage_FindUsage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="grpCounts" runat="server" />
    <asp:Label ID="lblPanel" runat="server" />
    <ig:WebDropDown ID="cboPanel" runat="server" AutoPostBack="true" OnSelectionChanged="cboPanel_SelectionChanged" />
    <asp:Label ID="lblPanelNo" runat="server" />
    <ig:WebTextEditor ID="txtpanel" runat="server" AutoPostBack="true" OnTextChanged="txtPanel_Leave" />
    <igtxt:WebImageButton ID="btnLoad" runat="server" OnClick="btnLoadPanelUsages_Click" />
    <asp:Label ID="lbltotalBadges" runat="server" />
    <ig:WebTextEditor ID="txtTotalBadges" runat="server" />
    <asp:Label ID="lblTotalAccGroups" runat="server" />
    <ig:WebTextEditor ID="txtTotalAccGroups" runat="server" />
    <asp:Label ID="lblTotalAGBlocks" runat="server" />
    <ig:WebTextEditor ID="txtTotalAGBlocks" runat="server" />
    <igmisc:WebGroupBox ID="grpTimeSchedules" runat="server" />
    <ig:WebDropDown ID="cboTimeschedules" runat="server" />
    <igtxt:WebImageButton ID="btnShowScheduleUsages" runat="server" OnClick="btnShowScheduleUsages_Click" />
    <igmisc:WebGroupBox ID="grpUnusedTimeSchedules" runat="server" />
    <igtxt:WebImageButton ID="btnUnusedTimeSchedules" runat="server" OnClick="btnUnUsedTimeSchedules_Click" />
    <igmisc:WebGroupBox ID="grpAccessGroups" runat="server" />
    <ig:WebDropDown ID="cboAccessGroups" runat="server" />
    <igtxt:WebImageButton ID="btnShowAccessGrpUsages" runat="server" OnClick="btnShowAccessGrpUsages_Click" />
    <igmisc:WebGroupBox ID="grpUnusedAccessGroups" runat="server" />
    <igtxt:WebImageButton ID="btnUnusedAccessGroups" runat="server" OnClick="btnUnusedAccessGroups_Click" />
    <table id="tlbNoData" runat="server">
        <tr runat="server"><td runat="server"><asp:Label ID="lblFindUtility" runat="server" /></td></tr>
        <tr runat="server"><td id="NoData" runat="server"><asp:Label ID="lblNoData" runat="server" /></td></tr>
    </table>
    <ig:WebDataGrid ID="gridFindUsage" runat="server" OnPageIndexChanged="gridFindUsage_PageIndexChanged" OnInitializeRow="gridFindUsage_InitializeRow" />
    <asp:ListView ID="lstListBox" runat="server">
        <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
        <ItemTemplate><li><b><%# Eval("GroupName") %></b><asp:Repeater runat="server" DataSource='<%# Eval("Items") %>'><HeaderTemplate><ul></HeaderTemplate><ItemTemplate><li><%# Eval("DisplayMember") %></li></ItemTemplate><FooterTemplate></ul></FooterTemplate></asp:Repeater></li></ItemTemplate>
    </asp:ListView>
</asp:Content>
