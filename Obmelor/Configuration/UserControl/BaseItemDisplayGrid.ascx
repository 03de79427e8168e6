<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_UserControl_BaseItemDisplayGrid" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <ig:WebDataGrid ID="grdConfiguration" runat="server" OnCustomDataBinding="grdConfiguration_CustomDataBinding" OnInitializeRow="grdConfiguration_InitializeRow" OnDataBound="grdConfiguration_DataBound" />
