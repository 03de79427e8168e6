<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_ActivityLinks_ActivityLinksInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="tpGeneral" runat="server" />
    <asp:Label ID="lblPanel" runat="server" />
    <asp:DropDownList ID="cboPanel" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboPanel_SelectedIndexChanged" />
    <asp:Label ID="lblProgNo" runat="server" />
    <ig:WebNumericEditor ID="seProgNo" runat="server" />
    <asp:Label ID="lbllDescription" runat="server" />
    <ig:WebTextEditor ID="txtDescription" runat="server" />
    <asp:Label ID="lblAlertPriority" runat="server" />
    <ig:WebNumericEditor ID="seAlertPriority" runat="server" />
    <asp:CheckBox ID="chkUndoALP" runat="server" AutoPostBack="true" OnCheckedChanged="chkUndoALP_CheckedChanged" />
    <asp:Label ID="lblALPToUnDo" runat="server" />
    <ig:WebDropDown ID="cboALPToUndo" runat="server" />
    <igmisc:WebGroupBox ID="gbEventToLink" runat="server" />
    <asp:Label ID="ulEventName" runat="server" />
    <asp:DropDownList ID="cboEventName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="EventCM_CurrentChanged" />
    <asp:Label ID="lblControlBySchedule" runat="server" />
    <ig:WebDropDown ID="cboControlBySchedule" runat="server" />
    <asp:Label ID="lblDevice" runat="server" />
    <asp:DropDownList ID="cboDevice" runat="server" />
    <asp:Label ID="lblCategory" runat="server" />
    <ig:WebNumericEditor ID="seCategory" runat="server" />
    <asp:Label ID="lblCategoryWarning" runat="server" />
    <asp:Label ID="lblOutput" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel2" runat="server" />
    <ig:WebDataGrid ID="grdPanels" runat="server" OnInitializeRow="grdPanels_OnInitializeRow" />
    <ig:WebTab ID="tcDeviceControl" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <ig:WebDataGrid ID="grdRelays" runat="server" OnInitializeRow="grdRelays_OnInitializeRow" />
    <ig:WebDropDown ID="cboRelays" runat="server" />
    <ig:WebDataGrid ID="grdReaders" runat="server" OnInitializeRow="grdReaders_OnInitializeRow" />
    <ig:WebDropDown ID="cboReaders" runat="server" />
    <ig:WebDataGrid ID="grdInputs" runat="server" OnInitializeRow="grdInputs_OnInitializeRow" />
    <ig:WebDropDown ID="cboInputs" runat="server" />
    <igtxt:WebImageButton ID="btnAddPanel" runat="server" OnClick="btnAddPanel_Click" />
    <igtxt:WebImageButton ID="btnRemovePanel" runat="server" OnClick="btnRemovePanel_Click" />
    <asp:Label ID="lblLastUpdate" runat="server" />
</asp:Content>
