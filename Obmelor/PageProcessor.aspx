<%@ Page Language="C#" AutoEventWireup="true" Inherits="PageProcessor" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label ID="lblPlsWait" runat="server" />
    <script type="text/javascript">window.location.href = '<%= PageToLoad %>';</script>
    <asp:Literal ID="BuildNumber" runat="server" />
  </form>
</body>
</html>
