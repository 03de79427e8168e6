<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_ShuntGroups_ShuntGroupsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" />
    <asp:Label ID="lblDeviceName" runat="server" />
    <ig:WebTextEditor ID="txtDeviceName" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDeviceName" ErrorMessage="*" />
    <ig:WebTab ID="editorTab" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:CheckBoxList ID="clbInputs" runat="server" />
</asp:Content>
