<%@ Page Language="C#" AutoEventWireup="true" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
  <form id="frmLogIn" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
    <asp:HiddenField ID="hfUTCOffset" runat="server" />
    <h2><asp:Label ID="lblTitle" runat="server" /></h2>
    <asp:Label ID="lblSesstionExpiresMsg" runat="server" ForeColor="Red" />
    <table>
      <tr><td><asp:Label ID="lblUName" runat="server" /></td>
          <td><ig:WebTextEditor ID="txtUserName" runat="server" />
              <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="*" EnableClientScript="false" /></td></tr>
      <tr><td><asp:Label ID="lblPass" runat="server" /></td>
          <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
              <asp:CustomValidator ID="csVal" runat="server" /></td></tr>
      <tr><td></td><td><asp:CheckBox ID="chkRememberMe" runat="server" /></td></tr>
      <tr><td></td><td><igtxt:WebImageButton ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></td></tr>
    </table>
    <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
    <div id="changePassword" style="display:none">
      <asp:TextBox ID="txtCPass" runat="server" TextMode="Password" />
      <asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
      <asp:TextBox ID="txtConf" runat="server" TextMode="Password" />
    </div>
    <script type="text/javascript">
      // The page asks for the licence check when it loads; until it answers valid, the login is not sent.
      var licenseValid = false;
      Sys.Application.add_load(function () {
        PageMethods.CheckValidLicense(function (result) {
          licenseValid = result.IsValid;
          document.getElementById('<%= btnLogin.ClientID %>').disabled = !licenseValid;
        });
      });
      document.getElementById('<%= frmLogIn.ClientID %>').addEventListener('submit', function (e) { if (!licenseValid) e.preventDefault(); });
    </script>
  </form>
</body>
</html>
