<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_InListReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <div id="divConfiguration" runat="server"></div>
    <asp:Timer ID="Timer1" runat="server" Enabled="false" OnTick="Timer1_Tick" />
    <igmisc:WebGroupBox ID="gboSelectFilter" runat="server">
        <asp:Panel ID="Panel2" runat="server">
            <ig:WebDropDown ID="cboFilter" runat="server" AutoPostBack="true" OnSelectionChanged="cboFilter_SelectedRowChanged" />
        </asp:Panel>
        <asp:Panel ID="Panel4" runat="server">
            <ig:WebDropDown ID="cmdUserField" runat="server" AutoPostBack="true" OnSelectionChanged="cmdUserField_SelectedIndexChanged" />
        </asp:Panel>
        <asp:Panel ID="Panel3" runat="server">
            <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedIndexChanged" />
        </asp:Panel>
        <asp:Panel ID="pnlPartition" runat="server">
            <ig:WebDropDown ID="ddlPartition" runat="server" AutoPostBack="true" OnSelectionChanged="ddlPartition_SelectedIndexChanged" />
        </asp:Panel>
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server">
        <asp:RadioButton ID="rdoShowAll" runat="server" Checked="true" GroupName="filter" AutoPostBack="true" OnCheckedChanged="radioFilter_OnCheckedChanged" />
        <asp:RadioButton ID="rdoShowAPBAreasOnly" runat="server" GroupName="filter" AutoPostBack="true" OnCheckedChanged="radioFilter_OnCheckedChanged" />
        <asp:RadioButton ID="rdoShowAPBOnly" runat="server" GroupName="filter" AutoPostBack="true" OnCheckedChanged="radioFilter_OnCheckedChanged" />
        <asp:RadioButton ID="rdoShowTAOnly" runat="server" GroupName="filter" AutoPostBack="true" OnCheckedChanged="radioFilter_OnCheckedChanged" />
        <asp:RadioButton ID="rdoDoNotShowTA" runat="server" GroupName="filter" AutoPostBack="true" OnCheckedChanged="radioFilter_OnCheckedChanged" />
        <ig:WebDataGrid ID="grdBadgeHolders" runat="server" AutoGenerateColumns="false"><Columns><ig:BoundDataField Key="Name" DataFieldName="Name" /><ig:BoundDataField Key="APBArea" DataFieldName="APBArea" /><ig:BoundDataField Key="APBIn" DataFieldName="APBIn" /><ig:BoundDataField Key="Time" DataFieldName="Time" /><ig:BoundDataField Key="TAIn" DataFieldName="TAIn" /><ig:BoundDataField Key="Reader" DataFieldName="Reader" /><ig:BoundDataField Key="UTCOffset" DataFieldName="UTCOffset" /><ig:BoundDataField Key="UserField" DataFieldName="UserField" /></Columns></ig:WebDataGrid>
        <asp:Label ID="lblTotalBadgeHolders" runat="server" />
        <asp:CheckBox ID="chkAutoRefresh" runat="server" AutoPostBack="true" OnCheckedChanged="chkAutoRefresh_SelectedIndexChanged" />
        <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click">&#8635;</asp:LinkButton>
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server">
        <asp:Label ID="lblReportTitle" runat="server" />
        <ig:WebTextEditor ID="tbReportTitle" runat="server" />
        <asp:CheckBox ID="chkReportStructure" runat="server" />
        <asp:CheckBox ID="chkInListGeneralReport" runat="server" />
        <asp:CheckBox ID="chk24HourTimeFormat" runat="server" />
    </igmisc:WebGroupBox>
</asp:Content>
