<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Operators_OperatorsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbOperator" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <igmisc:WebGroupBox ID="gboLoginInformation" runat="server" />
    <asp:Label ID="lblLoginName" runat="server" />
    <ig:WebTextEditor ID="txtLoginName" runat="server" />
    <asp:Label ID="lblPassword" runat="server" />
    <ig:WebTextEditor ID="txtPassword" runat="server" />
    <asp:Label ID="lblConfirmPassword" runat="server" />
    <ig:WebTextEditor ID="txtConfirmPassword" runat="server" />
    <asp:Label ID="lblLogoffTime" runat="server" />
    <ig:WebNumericEditor ID="txtLogoffTime" runat="server" />
    <asp:Label ID="lblLogoffMinutes" runat="server" />
    <asp:Label ID="lblAutoAckTime" runat="server" />
    <ig:WebNumericEditor ID="txtAutoAckTime" runat="server" />
    <asp:Label ID="lblAutoAckTimeSeconds" runat="server" />
    <asp:Label ID="lblRole" runat="server" />
    <ig:WebDropDown ID="cboRole" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:CheckBox ID="chkEnabled" runat="server" />
    <asp:CheckBox ID="chkAdministrator" runat="server" />
    <asp:CheckBox ID="chkDisableAutoLogoff" runat="server" />
    <div id="divChangeInvalidatePass" runat="server"></div>
    <asp:LinkButton ID="btnChangeInvalidatePassword" runat="server" />
    <asp:Label ID="lblChangeInvlidatePasswordMessage" runat="server" />
    <igmisc:WebGroupBox ID="grbManualControlPriv" runat="server" />
    <asp:CheckBoxList ID="chkListManualControlPriv" runat="server" />
    <igmisc:WebGroupBox ID="gboPersonalInformation" runat="server" />
    <asp:Label ID="lblFirstName" runat="server" />
    <ig:WebTextEditor ID="txtFirstName" runat="server" />
    <asp:Label ID="lblLastName" runat="server" />
    <ig:WebTextEditor ID="txtLastName" runat="server" />
    <asp:LinkButton ID="btnImportPersonalInformation" runat="server" />
    <asp:Label ID="lblPhoneNo" runat="server" />
    <ig:WebTextEditor ID="txtPhoneNo" runat="server" />
    <asp:CheckBox ID="chkEnableSMS" runat="server" AutoPostBack="true" OnCheckedChanged="chkEnableSMS_CheckedChanged" />
    <igmisc:WebGroupBox ID="gboEnableSMS" runat="server" />
    <asp:Label ID="lblSMSProvider" runat="server" />
    <ig:WebDropDown ID="cboSMSProvider" runat="server" />
    <asp:CheckBox ID="chkEnablePaging" runat="server" AutoPostBack="true" OnCheckedChanged="chkEnablePaging_CheckedChanged" />
    <igmisc:WebGroupBox ID="gboEnablePaging" runat="server" />
    <asp:Label ID="lblPagerNo" runat="server" />
    <ig:WebTextEditor ID="txtPagerNo" runat="server" />
    <asp:Label ID="lblPagingProvider" runat="server" />
    <ig:WebDropDown ID="cboPagingProvider" runat="server" />
    <asp:CheckBox ID="chkEnableEmail" runat="server" AutoPostBack="true" OnCheckedChanged="chkEnableEmail_CheckedChanged" />
    <igmisc:WebGroupBox ID="gboEnableEmail" runat="server" />
    <asp:Label ID="lblEmail" runat="server" />
    <ig:WebTextEditor ID="txtEmail" runat="server" />
    <igmisc:WebGroupBox ID="gboAvailablePartitions" runat="server" />
    <ig:WebDataGrid ID="grdAvailablePartitions" runat="server" OnInitializeRow="grdAvailablePartitions_OnInitializeRow" />
    <asp:LinkButton ID="btnNext" runat="server" OnClick="btnNext_Click" />
    <asp:LinkButton ID="btnPrevious" runat="server" OnClick="btnPrevious_Click" />
    <igmisc:WebGroupBox ID="gboAssignedPartitions" runat="server" />
    <ig:WebDataGrid ID="grdAssignedPartitions" runat="server" OnInitializeRow="grdAssignedPartitions_OnInitializeRow" />
    <igmisc:WebGroupBox ID="gboEventViewing" runat="server" />
    <asp:Label ID="lblNoRetainView" runat="server" />
    <ig:WebNumericEditor ID="txtNoRetainView" runat="server" />
</asp:Content>
