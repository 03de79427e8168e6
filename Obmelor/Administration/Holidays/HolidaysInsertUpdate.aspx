<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ACProWeb.Administration.Holidays.Administration_Holidays_HolidaysInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <ig:WebTab ID="tbHoliday" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <igmisc:WebGroupBox ID="gbTimeZone" runat="server" />
    <asp:Label ID="lblHolidayName" runat="server" />
    <ig:WebTextEditor ID="txtHolidayName" runat="server" />
    <asp:Label ID="lblDefaultCalendar" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <igmisc:WebGroupBox ID="grpHolidays" runat="server" />
    <ig:WebDataGrid ID="grdHolidays" runat="server" OnInitializeRow="grdHolidays_OnInitializeRow" />
    <ig:WebMonthCalendar ID="DateCalendarView" runat="server" />
    <igtxt:WebImageButton ID="btnNewBlock" runat="server" OnClick="btnNewBlock_Click" />
    <igtxt:WebImageButton ID="btnDeleteBlock" runat="server" OnClick="btnDeleteBlock_Click" />
</asp:Content>
