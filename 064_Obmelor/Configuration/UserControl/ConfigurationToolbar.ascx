<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_UserControl_ConfigurationToolbar" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <ig:WebDataMenu ID="tlbConfiguration" runat="server" OnItemClick="tlbConfiguration_ButtonClicked">
      <Items><ig:DataMenuItem Key="btnNew" /><ig:DataMenuItem Key="btnEdit" /><ig:DataMenuItem Key="btnDelete" /><ig:DataMenuItem Key="btnUserRoles" /><ig:DataMenuItem Key="btnSetupPartitions" /><ig:DataMenuItem Key="btnNewMobileCredential" /><ig:DataMenuItem Key="btnCancelActive" /><ig:DataMenuItem Key="btnSave" /><ig:DataMenuItem Key="btnCancel" /><ig:DataMenuItem Key="btnBack" /></Items>
    </ig:WebDataMenu>
    <asp:Label ID="lblBrowserName" runat="server" />
