<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Operators_SetupPartitions" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Toolbar ID="PartitionsToolbar" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="PartitionsToolbar_OnCancel" />
    <asp:LinkButton ID="btnNext" runat="server" OnClick="btnNext_Click" />
    <asp:LinkButton ID="btnPrevious" runat="server" OnClick="btnPrevious_Click" />
    <igmisc:WebGroupBox ID="gbAssignedPartition" runat="server" />
    <igmisc:WebGroupBox ID="gbAvailablePartition" runat="server" />
    <ig:WebDataGrid ID="grdAssignedPartitions" runat="server" OnInitializeRow="grdAssignedPartitions_OnInitializeRow" />
    <ig:WebDataGrid ID="grdAvailablePartitions" runat="server" OnInitializeRow="grdAvailablePartitions_OnInitializeRow" />
    <input type="hidden" id="hdnRoleId" runat="server" />
    <asp:Label ID="lblRoleName" runat="server" />
    <ig:WebTextEditor ID="txtRoleName" runat="server" />
</asp:Content>
