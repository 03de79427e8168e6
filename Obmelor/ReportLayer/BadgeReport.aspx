<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_BadgeReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem Key="tabPreview1" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview2" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview3" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview4" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview5" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview6" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview7" Enabled="false" Hidden="true" /><ig:ContentTabItem Key="tabPreview8" Enabled="false" Hidden="true" /></Tabs></ig:WebTab>
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <ig:WebDropDown ID="ddlTimeFormat" runat="server" />
    <asp:Label ID="lblPartition" runat="server" />
    <ig:WebDropDown ID="ddlPartition" runat="server" />
    <div id="divConfiguration" runat="server"></div>
    <ig:WebTab ID="UltraWebTab11" runat="server" OnSelectedIndexChanged="igMyTabs_SelectedIndexChanged"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="gboBadgeCriteria" runat="server">
        <asp:CheckBox ID="chkBadges" runat="server" AutoPostBack="true" OnCheckedChanged="chkBadges_CheckedChanged" />
        <asp:Label ID="lblFrom" runat="server" />
        <ig:WebTextEditor ID="spinBadgeFrom" runat="server" />
        <asp:Label ID="lblTo" runat="server" />
        <ig:WebTextEditor ID="spinBadgeTo" runat="server" />
        <asp:CheckBox ID="chkAccessGroup" runat="server" AutoPostBack="true" OnCheckedChanged="chkAccessGroup_CheckedChanged" />
        <ig:WebDropDown ID="cmbAccessGroup" runat="server" />
        <asp:CheckBox ID="chkDepartment" runat="server" AutoPostBack="true" OnCheckedChanged="chkDepartment_CheckedChanged" />
        <ig:WebDropDown ID="cmbDepartment" runat="server" />
        <asp:CheckBox ID="chkLocation" runat="server" AutoPostBack="true" OnCheckedChanged="chkLocation_CheckedChanged" />
        <ig:WebDropDown ID="cmbLocation" runat="server" />
        <asp:CheckBox ID="chkAlarmShuntGroup" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlarmShuntGroup_CheckedChanged" />
        <ig:WebDropDown ID="cmbAlarmShuntGroup" runat="server" />
        <asp:CheckBoxList ID="clbAditionalCriteria" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" /><asp:ListItem Value="6" /><asp:ListItem Value="7" /></asp:CheckBoxList>
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboDateRanges" runat="server">
        <asp:CheckBox ID="chkDateActivation" runat="server" AutoPostBack="true" OnCheckedChanged="chkDateActivation_CheckedChanged" />
        <ig:WebDatePicker ID="dateActivation" runat="server" />
        <asp:CheckBox ID="chkDateLastEdit" runat="server" AutoPostBack="true" OnCheckedChanged="chkDateLastEdit_CheckedChanged" />
        <ig:WebDatePicker ID="dateLastEdit" runat="server" />
        <asp:CheckBox ID="chkDateDeactivation" runat="server" AutoPostBack="true" OnCheckedChanged="chkDateDeactivation_CheckedChanged" />
        <ig:WebDatePicker ID="dateDeactivation" runat="server" />
        <asp:CheckBox ID="chkDateUnused" runat="server" AutoPostBack="true" OnCheckedChanged="chkDateUnused_CheckedChanged" />
        <ig:WebDatePicker ID="dateUnused" runat="server" />
        <asp:CheckBox ID="chkDateHire" runat="server" AutoPostBack="true" OnCheckedChanged="chkDateHire_CheckedChanged" />
        <ig:WebDatePicker ID="dateHire" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboAdvanceOption" runat="server">
        <asp:Label ID="lblSprtCriteria" runat="server" />
        <ig:WebTextEditor ID="txtSortCriteria" runat="server" />
        <igtxt:WebImageButton ID="btnSortCriteria" runat="server" />
        <igtxt:WebImageButton ID="btnAdvanceSearch" runat="server" OnClick="btnAdvanceSearch_Click" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server">
        <asp:RadioButtonList ID="rgReportContent" runat="server"><asp:ListItem Value="0" Selected="true" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /></asp:RadioButtonList>
        <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboAccessListSelection" runat="server">
        <asp:Label ID="lblInclude" runat="server" />
        <asp:RadioButtonList ID="rgAccessList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rgAccessList_SelectedIndexChanged"><asp:ListItem Value="0" Selected="true" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /></asp:RadioButtonList>
        <asp:Label ID="lblReaderDescription" runat="server" />
        <ig:WebDropDown ID="cmbReaderDescription" runat="server" />
        <asp:CheckBox ID="chkIncludeBadgeNumberReader" runat="server" />
        <asp:CheckBox ID="chkIncludeBadgeDisabledNumberReader" runat="server" />
        <asp:Label ID="lblAccessGroups" runat="server" />
        <ig:WebDropDown ID="cmbAccessGroupList" runat="server" />
        <asp:CheckBox ID="chkIncludeBadgeNumberAG" runat="server" />
        <asp:CheckBox ID="chkIncludeDisabledBadgeNumberAG" runat="server" />
        <asp:Label ID="lblBadgeHolderName" runat="server" />
        <ig:WebDropDown ID="cmbBadgeHolderName" runat="server" />
        <asp:UpdatePanel ID="upFirstInArea" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server">
        <asp:Panel ID="WebGroupBox2" runat="server">
            <asp:CheckBoxList ID="lstFirstInLockdownAreas" runat="server" />
        </asp:Panel>
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="WebGroupBox3" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <ig:WebDatePicker ID="dtpDateFrom" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <ig:WebDatePicker ID="dtpDateTo" runat="server" />
        <asp:Label ID="lblBadgeProperty" runat="server" />
        <asp:Label ID="lblPropertyValue" runat="server" />
        <asp:CheckBox ID="chkBadgeFilter" runat="server" AutoPostBack="true" OnCheckedChanged="chkBadgeFilter_CheckedChanged" />
        <ig:WebDropDown ID="ddlBadgeProperty" runat="server" AutoPostBack="true" OnSelectionChanged="ddlBadgeProperty_OnSelectionChanged" />
        <ig:WebDropDown ID="ddlBadgePropertyValue" runat="server" />
        <asp:CheckBox ID="chkIncludeReport" runat="server" AutoPostBack="true" OnCheckedChanged="chkIncludeReport_CheckedChanged" />
        <ig:WebDropDown ID="ddlIncludeReport" runat="server" />
        <asp:Label ID="lblIncludeDatabase" runat="server" />
        <ig:WebDropDown ID="ddlIncludeDatabase" runat="server" />
        <asp:Label ID="lblReportTitle" runat="server" />
        <ig:WebTextEditor ID="tbReportTitle" runat="server" />
        <asp:CheckBox ID="chkPersonnelRportStructure" runat="server" />
        <asp:Label ID="lblWindowOpen" runat="server" />
        <asp:CheckBox ID="chk24HourTimeFormat" runat="server" />
    </igmisc:WebGroupBox>
</asp:Content>
