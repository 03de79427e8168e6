<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_ManualActivityLinkControl" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <asp:Table ID="tblActivityLink" runat="server" />
    <igmisc:WebGroupBox ID="btnGroup1" runat="server" />
    <igtxt:WebImageButton ID="btnExecuteLinkActivate" runat="server" OnClick="btnExecuteLinkActivate_Click" />
    <igmisc:WebGroupBox ID="WebGroupBox2" runat="server" />
    <table id="Table1" runat="server"></table>
    <asp:Label ID="lblPartitions" runat="server" />
    <ig:WebDropDown ID="cboPartitons" runat="server" AutoPostBack="true" OnSelectionChanged="cboPartitons_SelectedRowChanged" />
    <igmisc:WebGroupBox ID="grpLinks" runat="server" />
    <asp:Table ID="Table2" runat="server" />
    <asp:CheckBox ID="chkAlphaSort" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlphaSort_CheckedChange" />
    <asp:CheckBox ID="chkSendAsUnDO" runat="server" AutoPostBack="true" OnCheckedChanged="chkSendAsUnDO_CheckedChange" />
    <igmisc:WebGroupBox ID="pnlChkLstLinks" runat="server" />
    <asp:CheckBoxList ID="clbActivityLink" runat="server" />
    <igmisc:WebGroupBox ID="btnGroup" runat="server" />
    <igtxt:WebImageButton ID="btnSelectAll" runat="server" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" />
</asp:Content>
