<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_TELRATIXArmDisarmControl" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <asp:Table ID="tblLink" runat="server" />
    <igmisc:WebGroupBox ID="btnGroup1" runat="server" />
    <igtxt:WebImageButton ID="btnExecuteTELRATIXAlarmAction" runat="server" OnClick="btnExecuteTELRATIXAlarmAction_Click" />
    <igmisc:WebGroupBox ID="WebGroupBox2" runat="server" />
    <table id="Table1" runat="server"></table>
    <asp:Label ID="lblPartitions" runat="server" />
    <ig:WebDropDown ID="cboPartitons" runat="server" AutoPostBack="true" OnSelectionChanged="cboPartitons_SelectedRowChanged" />
    <igmisc:WebGroupBox ID="gbTELRATIXPanel" runat="server" />
    <table id="Table3" runat="server"></table>
    <asp:Label ID="lblTELRATIXPanel" runat="server" />
    <ig:WebDropDown ID="cboTELRATIXPanel" runat="server" AutoPostBack="true" OnSelectionChanged="cboTELRATIXPanel_SelectedRowChanged" />
    <asp:CheckBox ID="chkAll" runat="server" Checked="true" AutoPostBack="true" OnCheckedChanged="chkAll_CheckedChanged" />
    <igmisc:WebGroupBox ID="gbTELRATIXPanelAction" runat="server" />
    <asp:RadioButtonList ID="rdoTELRATIXPanelAction" runat="server"><asp:ListItem Value="0" Selected="True" /><asp:ListItem Value="1" /></asp:RadioButtonList>
    <igmisc:WebGroupBox ID="grpLinks" runat="server" />
    <asp:Table ID="Table2" runat="server" />
    <asp:CheckBox ID="chkAlphaSort" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlphaSort_CheckedChange" />
    <igmisc:WebGroupBox ID="pnlChkLstAreas" runat="server" />
    <asp:CheckBoxList ID="clbArea" runat="server" />
    <igmisc:WebGroupBox ID="btnGroup" runat="server" />
    <igtxt:WebImageButton ID="btnSelectAll" runat="server" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" />
</asp:Content>
