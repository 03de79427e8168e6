<%@ Control Language="C#" AutoEventWireup="true" Inherits="Configuration_UserControl_AdvancedSearch" %>
    <asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
    <asp:Panel ID="Panel3" runat="server" />
    <igmisc:WebGroupBox ID="pnlFieldSelection" runat="server" />
    <asp:Label ID="lblField" runat="server" />
    <asp:Label ID="lblCondition" runat="server" />
    <asp:Label ID="lblValue" runat="server" />
    <ig:WebDropDown ID="cmbFields" runat="server" OnSelectionChanged="cmbFields_SelectedIndexChanged" />
    <ig:WebDropDown ID="cmbConditions" runat="server" />
    <ig:WebTextEditor ID="tbFieldValue" runat="server" />
    <ig:WebDropDown ID="cmbFieldValue" runat="server" />
    <ig:WebDatePicker ID="dateFieldValue" runat="server" />
    <ig:WebNumericEditor ID="spinFieldValue" runat="server" />
    <asp:Label ID="lblValueInfo" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <igmisc:WebGroupBox ID="pnlLogicalOperation" runat="server" />
    <asp:RadioButtonList ID="rgOperators" runat="server">
        <asp:ListItem Value="-1" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" />
    </asp:RadioButtonList>
    <igtxt:WebImageButton ID="btnAccept" runat="server" OnClick="btnAccept_Click" />
    <igmisc:WebGroupBox ID="gpConditions" runat="server" />
    <asp:ListBox ID="lbConditions" runat="server" />
    <igtxt:WebImageButton ID="btnClearSelected" runat="server" OnClick="btnClearSelected_Click" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" OnClick="btnClearAll_Click" />
    <igtxt:WebImageButton ID="btnOK" runat="server" OnClick="btnOK_Click" />
