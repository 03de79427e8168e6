<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_HardwareReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <ig:WebDropDown ID="cboComPort" runat="server" />
    <ig:WebDropDown ID="cboDialupNode" runat="server" />
    <ig:WebDropDown ID="cboPanel" runat="server" />
    <ig:WebDropDown ID="cboTELRATIXPanel" runat="server" />
    <asp:CheckBox ID="chkReportStructure" runat="server" />
    <tr id="comRow" runat="server"></tr>
    <div id="divConfiguration" runat="server"></div>
    <asp:CheckBox ID="eleChkBox" runat="server" />
    <tr id="eleRow" runat="server"></tr>
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server" />
    <asp:Label ID="lblCOMPort" runat="server" />
    <asp:Label ID="lblDialupNode" runat="server" />
    <asp:Label ID="lblEnd" runat="server" />
    <asp:Label ID="lblReportTitle" runat="server" />
    <asp:Label ID="lblSelected" runat="server" />
    <asp:Label ID="lblStart" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebNumericEditor ID="numEnd" runat="server" />
    <ig:WebNumericEditor ID="numStart" runat="server" />
    <asp:CheckBox ID="pnlChkBox" runat="server" OnCheckedChanged="pnlChkBox_CheckedChanged" AutoPostBack="true" />
    <igmisc:WebGroupBox ID="pnlGroupBox" runat="server" />
    <tr id="pnlRow" runat="server"></tr>
    <div id="tabConfiguration" runat="server"></div>
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <ig:WebTab ID="tbPanel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="tbPanel_TabClick"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <ig:WebTextEditor ID="tbReportTitle" runat="server" />
    <tr id="telratixRow" runat="server"></tr>
</asp:Content>
