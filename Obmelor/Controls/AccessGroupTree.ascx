<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_AccessGroupTree" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:Panel ID="pnlTreeContainer" runat="server" Visible="false" />
