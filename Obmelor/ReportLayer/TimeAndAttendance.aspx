<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_TimeAndAttendance" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <igtxt:WebImageButton ID="btnDeleteTemplate" runat="server" OnClick="btnDeleteTemplate_Click" />
    <igtxt:WebImageButton ID="btnHelp" runat="server" />
    <igtxt:WebImageButton ID="btnSaveTemplate" runat="server" OnClick="btnSaveTemplate_Click" />
    <asp:CheckBox ID="chkIncludeAPBReaders" runat="server" OnCheckedChanged="chkIncludeAPBReaders_CheckedChanged" AutoPostBack="true" />
    <asp:CheckBox ID="chkIncludeReaderDescInReport" runat="server" />
    <asp:CheckBox ID="chkReportStructure" runat="server" />
    <asp:CheckBox ID="chkTimeFormat" runat="server" />
    <asp:CheckBox ID="chkUserAlternetDatabase" runat="server" OnCheckedChanged="chkUserAlternetDatabase_CheckedChanged" AutoPostBack="true" />
    <ig:WebDropDown ID="cmbAlternetDatabase" runat="server" />
    <ig:WebDropDown ID="cmbAlternetServer" runat="server" AutoPostBack="true" OnSelectionChanged="cmbAlternetServer_SelectedIndexChanged" />
    <ig:WebDropDown ID="cmbEventDB" runat="server" />
    <ig:WebDropDown ID="cmbField" runat="server" AutoPostBack="true" OnSelectionChanged="cmbField_SelectedRowChanged" />
    <ig:WebDropDown ID="cmbFieldValue" runat="server" />
    <ig:WebDropDown ID="cmbRetrieveTemplate" runat="server" AutoPostBack="true" OnSelectionChanged="cmbRetrieveTemplate_EditValueChanged" />
    <ig:WebDropDown ID="cmbStartOfWeek" runat="server" />
    <ig:WebDropDown ID="ddlPartition" runat="server" />
    <ig:WebDropDown ID="ddlTimeFormat" runat="server" />
    <ig:WebDatePicker ID="dtpDateFrom" runat="server" />
    <ig:WebDatePicker ID="dtpDateTo" runat="server" />
    <igmisc:WebGroupBox ID="gboAlternateDB" runat="server" />
    <igmisc:WebGroupBox ID="gboDateRange" runat="server" />
    <igmisc:WebGroupBox ID="gboPeriod" runat="server" />
    <igmisc:WebGroupBox ID="gboReportCriteria" runat="server" />
    <igmisc:WebGroupBox ID="gboSelectTAReaders" runat="server" />
    <igmisc:WebGroupBox ID="gboSelectionCriteria" runat="server" />
    <igmisc:WebGroupBox ID="gboSortOrder" runat="server" />
    <igmisc:WebGroupBox ID="gboTimeSpan" runat="server" />
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <asp:Label ID="lblAlternetServer" runat="server" />
    <asp:Label ID="lblConEvent" runat="server" />
    <asp:Label ID="lblDatabase" runat="server" />
    <asp:Label ID="lblEventDBName" runat="server" />
    <asp:Label ID="lblField" runat="server" />
    <asp:Label ID="lblFieldValue" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <asp:Label ID="lblNamePattern" runat="server" />
    <asp:Label ID="lblNewTemplateName" runat="server" />
    <asp:Label ID="lblPartition" runat="server" />
    <asp:Label ID="lblReportTitle" runat="server" />
    <asp:Label ID="lblRetriveTemplate" runat="server" />
    <asp:Label ID="lblStartOfWeek" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <asp:Label ID="lblWindowOpen" runat="server" />
    <asp:LinkButton ID="lnkPreview" runat="server" OnClick="LinkPreview_Click" />
    <asp:ListBox ID="lstReaders" runat="server" />
    <asp:Panel ID="pnlFieldValue" runat="server" />
    <igmisc:WebGroupBox ID="pnlGrpTemplate" runat="server" />
    <asp:Panel ID="pnlReaders" runat="server" />
    <asp:RadioButtonList ID="rgrpPeriod" runat="server" OnSelectedIndexChanged="rgrpPeriod_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /></asp:RadioButtonList>
    <asp:RadioButtonList ID="rgrpReportSortOrder" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="1" /></asp:RadioButtonList>
    <ig:WebTextEditor ID="tbReportTitle" runat="server" />
    <ig:WebTextEditor ID="txtFieldValue" runat="server" />
    <ig:WebTextEditor ID="txtNewTemplateName" runat="server" />
    <ig:WebTab ID="uwtTimeAdnAttendance" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
</asp:Content>
