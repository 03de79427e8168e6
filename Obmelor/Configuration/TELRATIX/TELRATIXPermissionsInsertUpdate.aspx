<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_TELRATIX_TELRATIXPermissionsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbPanel" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblDeviceName" runat="server" />
    <ig:WebTextEditor ID="txtDeviceName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <asp:Label ID="lblPermissionNo" runat="server" />
    <ig:WebNumericEditor ID="nePermissionNo" runat="server" />
    <ig:WebHierarchicalDataGrid ID="telratixPermissionsTree" runat="server" AutoGenerateColumns="false" OnInitializeRow="telratixPermissionsTree_InitializeRow">
        <Columns><ig:BoundDataField Key="AlarmPanelId" DataFieldName="AlarmPanelId" Hidden="true" /><ig:BoundDataField Key="PanelName" DataFieldName="PanelName" /></Columns>
        <Bands><ig:Band Key="PanelArea" DataMember="napcopermissiontree1"><Columns>
            <ig:BoundDataField Key="AlarmPanelId" DataFieldName="AlarmPanelId" Hidden="true" />
            <ig:BoundDataField Key="PanelName" DataFieldName="PanelName" Hidden="true" />
            <ig:BoundDataField Key="AreaNumber" DataFieldName="AreaNumber" Hidden="true" />
            <ig:BoundDataField Key="AreaName" DataFieldName="AreaName" />
            <ig:TemplateDataField Key="CanArm"><ItemTemplate><asp:CheckBox ID="chkCanArm" runat="server" Checked='<%# Eval("CanArm") %>' /></ItemTemplate></ig:TemplateDataField>
            <ig:TemplateDataField Key="CanDisarm"><ItemTemplate><asp:CheckBox ID="chkCanDisarm" runat="server" Checked='<%# Eval("CanDisarm") %>' /></ItemTemplate></ig:TemplateDataField>
        </Columns></ig:Band></Bands>
    </ig:WebHierarchicalDataGrid>
</asp:Content>
