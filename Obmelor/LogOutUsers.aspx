<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="LogOutUsers" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="updLogout" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <asp:LinkButton ID="lnkLogOut" runat="server" OnClick="lnkLogOut_Click" />
    <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click" />
    <ig:WebDataGrid ID="grdLoggedIn" runat="server" AutoGenerateColumns="false">
      <Columns>
        <ig:TemplateDataField Key="Check"><ItemTemplate><asp:CheckBox ID="chkItemCheck" runat="server" /></ItemTemplate></ig:TemplateDataField>
        <ig:BoundDataField Key="Operator" DataFieldName="Operator" />
        <ig:BoundDataField Key="UNCNameModified" DataFieldName="UNCNameModified" />
        <ig:BoundDataField Key="LastUpdated" DataFieldName="LastUpdated" />
        <ig:BoundDataField Key="NetStationId" DataFieldName="NetStationId" Hidden="true" />
        <ig:BoundDataField Key="Device" DataFieldName="Device" Hidden="true" />
      </Columns>
    </ig:WebDataGrid>
</asp:Content>
