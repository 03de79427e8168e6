<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_AttendanceReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <ig:WebDropDown ID="ddlTimeFormat" runat="server" />
    <asp:Label ID="lblPartition" runat="server" />
    <ig:WebDropDown ID="ddlPartition" runat="server" />
    <div id="divConfiguration" runat="server"></div>
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server">
        <asp:Label ID="lblBadgeNo" runat="server" />
        <ig:WebTextEditor ID="txtBadgeNo" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="WebGroupBox2" runat="server">
        <asp:RadioButtonList ID="rgPeriod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rgPeriod_SelectedIndexChanged"><asp:ListItem Value="0" Selected="true" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /></asp:RadioButtonList>
        <asp:Panel ID="pnlStartOfWeek" runat="server">
            <asp:Label ID="lblStartOfWeek" runat="server" />
            <ig:WebDropDown ID="cmbStartOfWeek" runat="server" />
        </asp:Panel>
        <asp:Panel ID="pnlDateRange" runat="server">
            <asp:Label ID="lblFrom" runat="server" />
            <ig:WebDatePicker ID="dateFrom" runat="server" />
            <asp:Label ID="lblTo" runat="server" />
            <ig:WebDatePicker ID="dateTo" runat="server" />
        </asp:Panel>
        <asp:CheckBox ID="chkInTime" runat="server" AutoPostBack="true" OnCheckedChanged="chkInTime_CheckedChanged" />
        <asp:Panel ID="pnlInTime" runat="server">
            <ig:WebDropDown ID="ddlHour" runat="server" />
            <ig:WebDropDown ID="ddlMinutes" runat="server" />
        </asp:Panel>
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server">
        <asp:Label ID="lblReportTitle" runat="server" />
        <ig:WebTextEditor ID="tbReportTitle" runat="server" />
        <asp:CheckBox ID="chkReportStructure" runat="server" />
        <asp:CheckBox ID="chk24HourTimeFormat" runat="server" />
    </igmisc:WebGroupBox>
</asp:Content>
