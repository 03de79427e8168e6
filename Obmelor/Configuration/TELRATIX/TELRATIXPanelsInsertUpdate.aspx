<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXPanelsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbPanel" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <igmisc:WebGroupBox ID="grpGeneralInformation" runat="server" />
    <asp:Label ID="lblDeviceName" runat="server" />
    <ig:WebTextEditor ID="txtDeviceName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <asp:Label ID="lblPanelType" runat="server" />
    <ig:WebDropDown ID="cboPanelType" runat="server" OnSelectionChanged="cboPanelType_SelectionChanged" AutoPostBack="true" />
    <asp:CheckBox ID="chkEnabled" runat="server" />
    <asp:Label ID="lblSecurityCode" runat="server" />
    <ig:WebTextEditor ID="txtSecurityCode" runat="server" />
    <igmisc:WebGroupBox ID="grpConnectionInformation" runat="server" />
    <asp:Label ID="lblWorkstation" runat="server" />
    <ig:WebDropDown ID="cboWorkstation" runat="server" />
    <asp:Label ID="lblConnectionType" runat="server" />
    <ig:WebDropDown ID="cboConnectionType" runat="server" OnValueChanged="cboConnectionType_OnValueChanged" AutoPostBack="true" />
    <asp:Label ID="lblPort" runat="server" />
    <asp:Label ID="lblNetworkAddress" runat="server" />
    <ig:WebNumericEditor ID="nePort" runat="server" />
    <ig:WebMaskEditor ID="neNetworkaddress" runat="server" />
    <ig:WebTextEditor ID="neNetworkaddressZRemote" runat="server" />
    <asp:Label ID="lblSocketNumber" runat="server" />
    <ig:WebNumericEditor ID="neSocketNumber" runat="server" />
    <igmisc:WebGroupBox ID="grpNetLinkInformation" runat="server" />
    <asp:Label ID="lblPCSecurityCode" runat="server" />
    <ig:WebNumericEditor ID="nePCSecurityCode1" runat="server" />
    <ig:WebNumericEditor ID="nePCSecurityCode2" runat="server" />
    <ig:WebNumericEditor ID="nePCSecurityCode3" runat="server" />
    <asp:Label ID="lblInformation" runat="server" />
    <asp:LinkButton ID="lnkApplyToAll" runat="server" OnClick="lnkApplyToAll_OnClick" />
    <asp:LinkButton ID="lnkRestoreDefault" runat="server" OnClick="lnkRestoreDefault_OnClick" />
    <ig:WebDataGrid ID="grdEventDefinitions" runat="server" OnInitializeRow="grdEventDefinitions_OnInitializeRow" />
    <asp:LinkButton ID="lnkAddUser" runat="server" OnClick="lnkAddUser_OnClick" />
    <asp:LinkButton ID="lnkDeleteUser" runat="server" OnClick="lnkDeleteUser_OnClick" />
    <ig:WebDataGrid ID="grdPanelUsers" runat="server" AutoGenerateColumns="false" OnInitializeRow="grdPanelUsers_OnInitializeRow" OnRowUpdating="grdPanelUsers_RowUpdating">
        <Columns><ig:BoundDataField Key="Facility" DataFieldName="Facility" /><ig:BoundDataField Key="BadgeStr" DataFieldName="BadgeStr" /><ig:BoundDataField Key="UserNumber" DataFieldName="UserNumber" /><ig:BoundDataField Key="caObjectId" DataFieldName="caObjectId" /></Columns>
        <EditorProviders><ig:NumericEditorProvider ID="neFacility" /><ig:TextEditorProvider ID="neBadgeStr" /><ig:NumericEditorProvider ID="neUserNumber" /></EditorProviders>
        <Behaviors><EditingCore><Behaviors><CellEditing><ColumnSettings><ig:EditingColumnSetting ColumnKey="Facility" EditorID="neFacility" /><ig:EditingColumnSetting ColumnKey="BadgeStr" EditorID="neBadgeStr" /><ig:EditingColumnSetting ColumnKey="UserNumber" EditorID="neUserNumber" /></ColumnSettings></CellEditing></Behaviors></EditingCore></Behaviors>
    </ig:WebDataGrid>
</asp:Content>
