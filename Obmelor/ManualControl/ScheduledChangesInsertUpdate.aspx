<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ManualControl_ScheduledChangesInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upConfigurationEditorToolBar" runat="server" />
    <uc:EditorToolbar ID="ConfigurationEditorToolBar1" runat="server" OnSave="ConfigurationEditorToolBar1_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:UpdatePanel ID="WebAsyncRefreshPanel1" runat="server" />
    <ig:WebTab ID="tbScheduledChanges" runat="server"><Tabs><ig:ContentTabItem /></Tabs></ig:WebTab>
    <asp:Label ID="lblDescription" runat="server" />
    <ig:WebTextEditor ID="txtDescription" runat="server" />
    <igmisc:WebGroupBox ID="grpDeviceToChange" runat="server" />
    <asp:Label ID="lblDevice" runat="server" />
    <ig:WebDropDown ID="cboDevice" runat="server" OnSelectionChanged="cboDevice_SelectionChanged" AutoPostBack="true" />
    <igmisc:WebGroupBox ID="grbPartitions" runat="server" />
    <asp:Label ID="lblPartitionFilter" runat="server" />
    <ig:WebDropDown ID="cboPartition" runat="server" OnSelectionChanged="cboPartition_SelectionChanged" AutoPostBack="true" />
    <igmisc:WebGroupBox ID="gbItem" runat="server" />
    <asp:Label ID="lblDeviceType" runat="server" />
    <ig:WebDropDown ID="cboDeviceType" runat="server" />
    <asp:Label ID="lblField" runat="server" />
    <ig:WebDropDown ID="cboField" runat="server" />
    <igmisc:WebGroupBox ID="grpChangeToMadge" runat="server" />
    <asp:Label ID="lblNewTimeSchedule" runat="server" />
    <ig:WebDropDown ID="cboNewTimeSchedule" runat="server" />
    <igmisc:WebGroupBox ID="grEffectiveDateRange" runat="server" />
    <asp:Label ID="lblFrom" runat="server" />
    <ig:WebDatePicker ID="deFrom" runat="server" />
    <ig:WebMonthCalendar ID="FromDateCalendarView" runat="server" />
    <asp:Label ID="lblStartDay" runat="server" />
    <asp:Label ID="lblTo" runat="server" />
    <ig:WebDatePicker ID="deTo" runat="server" />
    <asp:Label ID="lblEndDay" runat="server" />
    <ig:WebMonthCalendar ID="ToDateCalendarView" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" />
    <asp:Label ID="lblActivatedMsg" runat="server" />
</asp:Content>
