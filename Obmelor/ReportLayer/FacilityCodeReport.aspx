<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_FacilityCodeReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <ig:WebDropDown ID="ddlTimeFormat" runat="server" />
    <asp:Label ID="lblPartition" runat="server" />
    <ig:WebDropDown ID="ddlPartition" runat="server" />
    <div id="divConfiguration" runat="server"></div>
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server">
        <asp:Label ID="lblReportTitle" runat="server" />
        <ig:WebTextEditor ID="tbReportTitle" runat="server" />
        <asp:CheckBox ID="chkReportStructure" runat="server" />
        <asp:CheckBox ID="chk24HourTimeFormat" runat="server" />
    </igmisc:WebGroupBox>
</asp:Content>
