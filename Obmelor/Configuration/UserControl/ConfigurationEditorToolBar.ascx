<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_UserControl_ConfigurationEditorToolBar" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <ig:WebDataMenu ID="tlbInsertUpdate" runat="server" OnItemClick="tlbInsertUpdate_ButtonClicked">
      <Items><ig:DataMenuItem Key="btnSave" /><ig:DataMenuItem Key="btnCancel" /><ig:DataMenuItem Key="btnBack" /><ig:DataMenuItem Key="btnUserRoles" /><ig:DataMenuItem Key="btnSetupPartitions" /></Items>
    </ig:WebDataMenu>
    <asp:Label ID="lblBrowserName" runat="server" />
