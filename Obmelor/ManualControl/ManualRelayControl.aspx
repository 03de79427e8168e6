<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_ManualRelayControl" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="grpMain" runat="server" />
    <table id="tblManualDoor" runat="server"></table>
    <igmisc:WebGroupBox ID="gbRAParent" runat="server" />
    <igmisc:WebGroupBox ID="gbRelayAction" runat="server" />
    <asp:RadioButtonList ID="rdoRelayAction" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rdoRelayAction_SelectedIndexChanged"><asp:ListItem Value="0" Selected="True" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /></asp:RadioButtonList>
    <igmisc:WebGroupBox ID="gbExecuteRelayAction" runat="server" />
    <igtxt:WebImageButton ID="btnExecuteRelayAction" runat="server" OnClick="btnExecuteRelayAction_Click" />
    <igmisc:WebGroupBox ID="pnlUnlockTime" runat="server" />
    <table id="tblUnlockTime" runat="server"></table>
    <asp:Label ID="lblRelayEnergizeTimeOverride" runat="server" />
    <ig:WebNumericEditor ID="txtUnlockTime" runat="server" />
    <asp:Label ID="ControlUnlockTimeLabel" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:Label ID="lblDoorStrikeWarn" runat="server" />
    <asp:Label ID="lblWarn" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <table id="Table1" runat="server"></table>
    <asp:Label ID="lblPartitions" runat="server" />
    <ig:WebDropDown ID="cboPartitons" runat="server" AutoPostBack="true" OnSelectionChanged="cboPartitons_SelectedRowChanged" />
    <igmisc:WebGroupBox ID="WebGroupBox3" runat="server" />
    <table id="Table3" runat="server"></table>
    <asp:CheckBox ID="chkAlphaSort" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlphaSort_CheckedChanged" />
    <igmisc:WebGroupBox ID="pnlChkReaders" runat="server" />
    <asp:CheckBoxList ID="clbRelay" runat="server" AutoPostBack="true" OnSelectedIndexChanged="clbRelay_SelectedIndexChanged" />
    <igmisc:WebGroupBox ID="btnGroup" runat="server" />
    <igtxt:WebImageButton ID="btnSelectAll" runat="server" OnClick="btnSelectAll_Click" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" OnClick="btnClearAll_Click" />
</asp:Content>
