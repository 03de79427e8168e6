<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_LinkReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem Key="tabPreview1" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview2" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview3" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview4" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview5" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview6" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview7" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview8" Enabled="false" Hidden="true" /></Tabs></ig:WebTab>
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <ig:WebDropDown ID="ddlTimeFormat" runat="server" />
    <asp:Label ID="lblPartition" runat="server" />
    <ig:WebDropDown ID="ddlPartition" runat="server" />
    <div id="divConfiguration" runat="server"></div>
    <igmisc:WebGroupBox ID="gboPanelSelection" runat="server">
        <asp:CheckBox ID="chkShowPanel" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowPanel_CheckedChanged" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboPanel" runat="server">
        <asp:Label ID="lblPanelStart" runat="server" />
        <ig:WebNumericEditor ID="nePanelStart" runat="server" />
        <asp:Label ID="lblPanelEnd" runat="server" />
        <ig:WebNumericEditor ID="nePanelEnd" runat="server" />
        <asp:Label ID="lblPanelName" runat="server" />
        <ig:WebDropDown ID="cboPanel" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboLinkSelection" runat="server">
        <asp:CheckBox ID="chkShowLink" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowLink_CheckedChanged" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboLink" runat="server">
        <asp:Label ID="lblLinkStart" runat="server" />
        <ig:WebNumericEditor ID="neLinkStart" runat="server" />
        <asp:Label ID="lblLinkEnd" runat="server" />
        <ig:WebNumericEditor ID="neLinkEnd" runat="server" />
        <asp:Label ID="lblcboLink" runat="server" />
        <ig:WebDropDown ID="cboLink" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server">
        <asp:Label ID="lblReportTitle" runat="server" />
        <ig:WebTextEditor ID="tbReportTitle" runat="server" />
        <asp:CheckBox ID="chkReportStructure" runat="server" />
        <asp:CheckBox ID="chk24HourTimeFormat" runat="server" />
    </igmisc:WebGroupBox>
</asp:Content>
