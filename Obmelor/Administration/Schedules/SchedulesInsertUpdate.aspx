<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Administration_Schedules_SchedulesInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:LinkButton ID="lnkSave" runat="server" OnClick="lnkSave_OnClick" Text="Save" />
    <asp:LinkButton ID="lnkCancel" runat="server" OnClick="lnkCancel_OnClick" Text="Cancel" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblScheduleNo" runat="server" />
    <ig:WebNumericEditor ID="neScheduleNo" runat="server" />
    <asp:Label ID="lblScheduleName" runat="server" />
    <ig:WebTextEditor ID="txtScheduleName" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server" />
    <ig:WebDataGrid ID="grdTimeBlocks" runat="server" OnInitializeRow="grdTimeBlocks_OnInitializeRow" />
    <igtxt:WebImageButton ID="btnNewBlock" runat="server" OnClick="btnNewBlock_Click" />
    <igtxt:WebImageButton ID="btnDeleteBlock" runat="server" OnClick="btnDeleteBlock_Click" />
</asp:Content>
