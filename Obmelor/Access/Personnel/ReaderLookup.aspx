<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Personnel_ReaderLookup" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="gbReaderList" runat="server">
        <asp:CheckBoxList ID="chkListReaders" runat="server" />
        <asp:LinkButton ID="lnkCheckAll" runat="server" OnClick="lnkCheckAll_OnClick" />
        <asp:LinkButton ID="lnkUnCheckAll" runat="server" OnClick="lnkUnCheckAll_OnClick" />
    </igmisc:WebGroupBox>
    <asp:LinkButton ID="lnkSendSMS" runat="server" OnClick="lnkSendSMS_OnClick" />
    <asp:LinkButton ID="lnkShowQRCode" runat="server" OnClick="lnkShowQRCode_OnClick" />
    <asp:LinkButton ID="lnkSendEmail" runat="server" OnClick="lnkSendEmail_OnClick" />
    <asp:LinkButton ID="lnkSendUploadFile" runat="server" OnClick="lnkSendUploadFile_OnClick" />
    <asp:LinkButton ID="lnkBack" runat="server" OnClientClick="window.close(); return false;" />
    <asp:Image ID="imgQRCode" runat="server" Width="200" />
    <asp:Label ID="lblCloudPinTxt" runat="server" />
    <asp:Label ID="lblCloudPINVal" runat="server" />
</asp:Content>
