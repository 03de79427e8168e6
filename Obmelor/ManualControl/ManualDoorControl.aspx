<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_ManualDoorControl" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:HiddenField ID="hfScrollPosition" runat="server" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <igmisc:WebGroupBox ID="grpMain" runat="server" />
    <asp:Table ID="tblManualDoor" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox5" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox2" runat="server" />
    <asp:CheckBox ID="chkDoorAction" runat="server" AutoPostBack="true" OnCheckedChanged="chkDoorAction_CheckedChanged" />
    <asp:Panel ID="pnlDoorAction" runat="server" />
    <asp:RadioButton ID="rdoLock" runat="server" AutoPostBack="true" OnCheckedChanged="rdoLock_CheckedChanged" />
    <asp:RadioButton ID="rdoUnlock" runat="server" AutoPostBack="true" OnCheckedChanged="rdoUnlock_CheckedChanged" />
    <asp:RadioButton ID="rdoUnlockHold" runat="server" AutoPostBack="true" OnCheckedChanged="rdoUnlockHold_CheckedChanged" />
    <igmisc:WebGroupBox ID="WebGroupBox4" runat="server" />
    <igtxt:WebImageButton ID="btnExecuteDoorAction" runat="server" OnClick="btnExecuteDoorAction_Click" />
    <asp:CheckBox ID="chkReaderAction" runat="server" AutoPostBack="true" OnCheckedChanged="chkReaderAction_CheckedChanged" />
    <asp:Panel ID="pnlReaderActionGroup" runat="server" />
    <asp:RadioButton ID="rdoReaderActionEnable" runat="server" />
    <asp:RadioButton ID="rdoReaderActionDisable" runat="server" />
    <asp:CheckBox ID="chkReaderKeypad" runat="server" AutoPostBack="true" OnCheckedChanged="chkKeypadAction_CheckedChanged" />
    <asp:Panel ID="pnlKeypadAction" runat="server" />
    <asp:RadioButton ID="rdoKeypadActionEnable" runat="server" />
    <asp:RadioButton ID="rdoKeypadActionDisable" runat="server" />
    <igmisc:WebGroupBox ID="pnlUnlockTime" runat="server" />
    <asp:Table ID="tblUnlockTime" runat="server" />
    <asp:Label ID="lblDoorEnergizeTimeOverride" runat="server" />
    <ig:WebNumericEditor ID="txtUnlockTime" runat="server" />
    <asp:Label ID="ControlUnlockTimeLabel" runat="server" />
    <asp:HiddenField ID="HiddenField1" runat="server" />
    <asp:Label ID="lblWarn" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <table id="Table1" runat="server"></table>
    <asp:Label ID="lblPartitions" runat="server" />
    <ig:WebDropDown ID="cboPartitons" runat="server" AutoPostBack="true" OnSelectionChanged="cboPartitons_SelectedRowChanged" />
    <igmisc:WebGroupBox ID="WebGroupBox3" runat="server" />
    <asp:Table ID="Table3" runat="server" />
    <asp:CheckBox ID="chkAlphaSort" runat="server" AutoPostBack="true" OnCheckedChanged="chkAlphaSort_CheckedChanged" />
    <igmisc:WebGroupBox ID="pnlChkReaders" runat="server" />
    <asp:CheckBoxList ID="clbDoor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="clbDoor_SelectedIndexChanged" />
    <igmisc:WebGroupBox ID="btnGroup" runat="server" />
    <igtxt:WebImageButton ID="btnSelectAll" runat="server" OnClick="btnSelectAll_Click" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" OnClick="btnClearAll_Click" />
</asp:Content>
