<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_ManualLinkControl" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <asp:Table ID="tblLink" runat="server" />
    <asp:Label ID="lblNote" runat="server" />
    <igmisc:WebGroupBox ID="btnGroup1" runat="server" />
    <igtxt:WebImageButton ID="btnExecuteLinkAction" runat="server" OnClick="btnExecuteLinkAction_Click" />
    <igmisc:WebGroupBox ID="gbLinkAction" runat="server" />
    <asp:RadioButtonList ID="rdoLinkAction" runat="server"><asp:ListItem Value="0" Selected="True" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /></asp:RadioButtonList>
    <igmisc:WebGroupBox ID="WebGroupBox2" runat="server" />
    <table id="Table1" runat="server"></table>
    <asp:Label ID="lblPartitions" runat="server" />
    <ig:WebDropDown ID="cboPartitons" runat="server" AutoPostBack="true" OnSelectionChanged="cboPartitons_SelectedRowChanged" />
    <igmisc:WebGroupBox ID="grpLinks" runat="server" />
    <asp:Table ID="Table2" runat="server" />
    <asp:CheckBox ID="chkAlphaSort" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlphaSort_CheckedChange" />
    <igmisc:WebGroupBox ID="pnlChkLstLinks" runat="server" />
    <asp:CheckBoxList ID="clbLink" runat="server" />
    <igmisc:WebGroupBox ID="btnGroup" runat="server" />
    <igtxt:WebImageButton ID="btnSelectAll" runat="server" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" />
</asp:Content>
