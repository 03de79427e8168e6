<%@ Page Language="C#" AutoEventWireup="true" Inherits="ChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
    <head id="Head1" runat="server" />
    <asp:TextBox ID="txtCPass" runat="server" />
    <asp:TextBox ID="txtPass" runat="server" />
    <asp:TextBox ID="txtConf" runat="server" />
    <asp:Button ID="btnOk" runat="server" OnClick="btnOk_Click" />
    <asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
    <form id="form1" runat="server"></form>
</body>
</html>
