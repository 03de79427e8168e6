<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Configuration_ComPorts_ComportsInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="ConfigurationEditorToolBar1_OnCancel" />
    <ig:WebDataGrid ID="GridComportDetail" runat="server" />
    <asp:UpdatePanel ID="WARPGrid" runat="server" />
    <ig:WebNumericEditor ID="neWorkstationnumber" runat="server" />
    <ig:WebTextEditor ID="txtComServerDescription" runat="server" />
    <ig:WebTextEditor ID="txtUNCName" runat="server" />
    <asp:Button ID="btnAssignAsThisPC" runat="server" OnClick="btnAssignAsThisPC_Click" />
    <asp:Button ID="btnNewBlock" runat="server" OnClick="btnNewBlock_Click" />
    <asp:Button ID="btnDeleteBlock" runat="server" OnClick="btnDeleteBlock_Click" />
</asp:Content>
