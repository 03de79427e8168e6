<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ReportLayer_Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <asp:HiddenField ID="hidReportPageUrl" runat="server" />
    <asp:Panel ID="pnlReportList" runat="server" />
    <%-- a report's settings page (its div's onclick) opens below the list --%>
    <iframe id="reportSetting" style="width:100%;height:700px;border:0"></iframe>
    <script type="text/javascript">
        function showReportSetting(url) {
            document.getElementById('<%= hidReportPageUrl.ClientID %>').value = url;
            document.getElementById('reportSetting').src = url;
        }
    </script>
</asp:Content>
