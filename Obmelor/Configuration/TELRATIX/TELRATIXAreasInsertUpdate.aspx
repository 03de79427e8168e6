<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXAreasInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <ig:WebDropDown ID="cboAlarmPanel" runat="server" />
    <ig:WebDropDown ID="cboAreaType" runat="server" />
    <ig:WebDropDown ID="cboManualControlPriv" runat="server" />
    <ig:WebDropDown ID="cboPanel" runat="server" OnSelectionChanged="cboPanel_OnSelectionChanged" AutoPostBack="true" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <ig:WebDropDown ID="cboRelay" runat="server" />
    <asp:CheckBox ID="chkConfigured" runat="server" />
    <asp:CheckBox ID="chkUseAccessControlPanel" runat="server" OnCheckedChanged="chkUseAccessControlPanel_OnCheckedChanged" AutoPostBack="true" />
    <asp:CheckBox ID="chkUseRelayControl" runat="server" OnCheckedChanged="chkUseRelayControl_OnCheckedChanged" AutoPostBack="true" />
    <ig:WebDataGrid ID="grdEventDefinitions" runat="server" OnInitializeRow="grdEventDefinitions_OnInitializeRow" />
    <asp:Label ID="lblAlarmPanel" runat="server" />
    <asp:Label ID="lblAreaNo" runat="server" />
    <asp:Label ID="lblAreaType" runat="server" />
    <asp:Label ID="lblDeviceName" runat="server" />
    <asp:Label ID="lblManualControlPriv" runat="server" />
    <asp:Label ID="lblPanel" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <asp:Label ID="lblRelay" runat="server" />
    <asp:LinkButton ID="lnkApplyToAll" runat="server" OnClick="lnkApplyToAll_OnClick" />
    <ig:WebNumericEditor ID="neAreaNo" runat="server" />
    <asp:Panel ID="pnlAccessControl" runat="server" />
    <ig:WebTab ID="tbPanel" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <ig:WebTextEditor ID="txtDeviceName" runat="server" />
</asp:Content>
