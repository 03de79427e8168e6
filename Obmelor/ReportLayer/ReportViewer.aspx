<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReportLayer_ReportViewer" %>
<%@ Register TagPrefix="CR" Namespace="CrystalDecisions.Web" Assembly="CrystalReports" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label ID="lblStatus" runat="server" />
    <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
  </form>
</body>
</html>
