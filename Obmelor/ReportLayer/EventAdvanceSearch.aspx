<%@ Page Language="C#" MasterPageFile="~/ReportLayer/ReportLayerMaster.Master" AutoEventWireup="true" Inherits="ReportLayer_EventAdvanceSearch" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <igtxt:WebImageButton ID="btnAccept" runat="server" OnClick="btnAccept_Click" />
    <igtxt:WebImageButton ID="btnClearAll" runat="server" OnClick="btnClearAll_Click" />
    <igtxt:WebImageButton ID="btnClearSelected" runat="server" OnClick="btnClearSelected_Click" />
    <igtxt:WebImageButton ID="btnOK" runat="server" />
    <ig:WebDropDown ID="cmbConditions" runat="server" />
    <ig:WebDropDown ID="cmbFieldValue" runat="server" />
    <ig:WebDropDown ID="cmbFields" runat="server" AutoPostBack="true" OnSelectionChanged="cmbFields_SelectedIndexChanged" />
    <ig:WebDatePicker ID="dateFieldValue" runat="server" />
    <igmisc:WebGroupBox ID="gboConditions" runat="server" />
    <asp:ListBox ID="lbConditions" runat="server" />
    <asp:Label ID="lblCondition" runat="server" />
    <asp:Label ID="lblField" runat="server" />
    <asp:Label ID="lblValue" runat="server" />
    <asp:Label ID="lblValueInfo" runat="server" />
    <asp:RadioButtonList ID="rgOperators" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" /></asp:RadioButtonList>
    <ig:WebNumericEditor ID="spinFieldValue" runat="server" />
    <ig:WebTextEditor ID="txtFieldValue" runat="server" />
</asp:Content>
