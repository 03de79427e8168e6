<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_PersonnelReport" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:Label ID="lblTableHeader" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:LinkButton ID="LinkPreview" runat="server" OnClick="LinkPreview_Click" />
    <ig:WebDropDown ID="ddlTimeFormat" runat="server" />
    <ig:WebDropDown ID="ddlPartition" runat="server" />
    <asp:Label ID="lblRptTitle" runat="server" />
    <ig:WebTextEditor ID="txtRptTitle" runat="server" />
    <asp:CheckBox ID="chkPhoto" runat="server" />
    <asp:CheckBox ID="chkFilter" runat="server" />
    <asp:ListBox ID="lstFirstColumnList" runat="server" />
    <igtxt:WebImageButton ID="btnAdd" runat="server" Text="&gt;" OnClick="btnAdd_Click" />
    <igtxt:WebImageButton ID="btnRemove" runat="server" Text="&lt;" OnClick="btnRemove_Click" />
    <asp:ListBox ID="lstFinalColumnList" runat="server" />
    <igmisc:WebGroupBox ID="gbConditions" runat="server">
        <asp:Label ID="lblField" runat="server" />
        <ig:WebDropDown ID="cboField" runat="server" AutoPostBack="true" OnSelectionChanged="cboField_ValueChanged" />
        <asp:Label ID="lblCondition" runat="server" />
        <ig:WebDropDown ID="cboCondition" runat="server" />
        <asp:Label ID="lblValue" runat="server" />
        <ig:WebTextEditor ID="txtValue" runat="server" />
        <ig:WebDropDown ID="cboValue" runat="server" />
        <ig:WebNumericEditor ID="numFieldValue" runat="server" />
        <ig:WebDatePicker ID="dateFieldValue" runat="server" />
        <asp:Label ID="lblValueInfo" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gbLogicalOperation" runat="server">
        <asp:RadioButton ID="rbNone" runat="server" GroupName="LogicalOperation" />
        <asp:RadioButton ID="rbNot" runat="server" GroupName="LogicalOperation" />
        <asp:RadioButton ID="rbAnd" runat="server" GroupName="LogicalOperation" />
        <asp:RadioButton ID="rbOr" runat="server" GroupName="LogicalOperation" />
        <asp:RadioButton ID="rbAndNot" runat="server" GroupName="LogicalOperation" />
        <asp:RadioButton ID="rbOrNot" runat="server" GroupName="LogicalOperation" />
        <igtxt:WebImageButton ID="btnAccept" runat="server" OnClick="btnAccept_Click" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gbExpression" runat="server">
        <asp:ListBox ID="lbFilter" runat="server" />
        <igtxt:WebImageButton ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
        <igtxt:WebImageButton ID="btnClearAll" runat="server" OnClick="btnClearAll_Click" />
    </igmisc:WebGroupBox>
</asp:Content>
