<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Personnel_PersonnelInsertUpdate" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:UpdatePanel ID="upEditorToolbar" runat="server" />
    <uc:EditorToolbar ID="editorToolbar" runat="server" OnSave="editorToolbar_OnSave" OnCancel="editorToolbar_OnCancel" />
    <asp:LinkButton ID="lnkSave" runat="server" OnClick="lnkSave_OnClick" />
    <asp:LinkButton ID="lnkCancel" runat="server" OnClick="lnkCancel_OnClick" />
    <asp:LinkButton ID="lnkBack" runat="server" PostBackUrl="PersonnelSearch.aspx" />
    <asp:UpdatePanel ID="asyncPanel" runat="server" />
    <asp:HiddenField ID="timeZonesForPanelReaders" runat="server" />
    <asp:HiddenField ID="hfBadgeType" runat="server" />
    <asp:HiddenField ID="hfMessage" runat="server" />
    <ig:WebTab ID="UltraWebTab1" runat="server"><Tabs><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /><ig:ContentTabItem /></Tabs></ig:WebTab>
    <table>
        <tr id="PIVTab" runat="server"><td>
            <asp:RadioButton ID="btnStd" runat="server" GroupName="BadgeType" />
            <asp:RadioButton ID="btnPiv" runat="server" GroupName="BadgeType" />
            <asp:RadioButton ID="btnPivi" runat="server" GroupName="BadgeType" />
        </td></tr>
        <tr id="PIVIRow" runat="server"><td>
            <asp:Label ID="lblPIVIData" runat="server" />
            <ig:WebTextEditor ID="txtPIVIData" runat="server" />
        </td></tr>
        <tr id="BadgeRow" runat="server"><td>
            <asp:Label ID="lblBadgeNumber" runat="server" />
            <ig:WebTextEditor ID="txtBadgeNumber" runat="server" />
            <asp:LinkButton ID="btnNewMobileCredential" runat="server" OnClick="btnNewMobileCredential_Click" />
        </td></tr>
        <tr id="FacBadgeRow" runat="server"><td>
            <igmisc:WebGroupBox ID="gboFacBadge" runat="server">
                <asp:Label ID="lblFacBadge" runat="server" />
                <ig:WebNumericEditor ID="txtFacBadgeFacility" runat="server" />
                <ig:WebNumericEditor ID="txtFacBadgeBadge" runat="server" />
            </igmisc:WebGroupBox>
        </td></tr>
    </table>
    <asp:Label ID="lblFirstName" runat="server" />
    <ig:WebTextEditor ID="txtFirstName" runat="server" />
    <asp:Label ID="lblLastName" runat="server" />
    <ig:WebTextEditor ID="txtLastName" runat="server" />
    <asp:Label ID="lblMiddleName" runat="server" />
    <ig:WebTextEditor ID="txtMiddleName" runat="server" />
    <asp:Label ID="lblHolidayCalendar" runat="server" />
    <ig:WebDropDown ID="cboHolidayCalendar" runat="server" />
    <asp:Label ID="lblBadgeUseLimit" runat="server" />
    <ig:WebNumericEditor ID="seBadgeUseLimit" runat="server" />
    <asp:Label ID="lblAccessTime" runat="server" />
    <ig:WebNumericEditor ID="seAccessTime" runat="server" />
    <table>
        <tr id="PersonRow" runat="server"><td>
            <asp:Label ID="lblPersonId" runat="server" />
            <ig:WebTextEditor ID="txtPersonId" runat="server" />
            <asp:Label ID="lblPersOrg" runat="server" />
            <ig:WebDropDown ID="cmbPersOrg" runat="server" />
        </td></tr>
        <tr id="OrgRow" runat="server"><td>
            <asp:Label ID="lblOrgCategory" runat="server" />
            <ig:WebDropDown ID="cmbOrgCategory" runat="server" />
            <asp:Label ID="lblOrdId" runat="server" />
            <ig:WebTextEditor ID="txtOrgId" runat="server" />
        </td></tr>
    </table>
    <asp:Label ID="lblActivationDate" runat="server" />
    <ig:WebDatePicker ID="deActivationDate" runat="server" />
    <ig:WebMonthCalendar ID="ActivationDateCalendarView" runat="server" />
    <asp:Label ID="lblExpirationDate" runat="server" />
    <ig:WebDatePicker ID="deExpirationDate" runat="server" />
    <ig:WebMonthCalendar ID="ExpirationDateCalendarView" runat="server" />
    <asp:Label ID="lblPartitionGroup" runat="server" />
    <ig:WebDropDown ID="cboPartitionGroup" runat="server" EnableMultipleSelection="true" />
    <table>
        <tr id="FacilityRow" runat="server"><td>
            <asp:Label ID="lblFacility" runat="server" />
            <ig:WebNumericEditor ID="seFacility" runat="server" />
        </td></tr>
        <tr id="SiteNoRow" runat="server"><td>
            <asp:Label ID="lblSiteNo" runat="server" />
            <ig:WebTextEditor ID="txtSiteNo" runat="server" />
            <asp:Label ID="lblAgencyCell" runat="server" />
            <ig:WebTextEditor ID="txtAgencyCode" runat="server" />
        </td></tr>
        <tr id="ReIssueRow" runat="server"><td>
            <asp:Label ID="lblReIssue" runat="server" />
            <ig:WebNumericEditor ID="seReIssue" runat="server" />
        </td></tr>
        <tr id="CredSeriesRow" runat="server"><td>
            <asp:Label ID="lblCrdSeries" runat="server" />
            <ig:WebNumericEditor ID="txtCrdSeries" runat="server" />
        </td></tr>
        <tr id="EmbrossRowId" runat="server"><td>
            <asp:Label ID="lblEmbossedID" runat="server" />
            <ig:WebTextEditor ID="txtEmbossedID" runat="server" />
        </td></tr>
    </table>
    <asp:Label ID="lblPINCode" runat="server" />
    <ig:WebTextEditor ID="txtPINCode" runat="server" />
    <div id="reTypePinRow" runat="server">
        <asp:Label ID="lblrePINCode" runat="server" />
        <ig:WebTextEditor ID="txtrePINCode" runat="server" />
        <asp:Label ID="lblRePinCodeWarning" runat="server" />
    </div>
    <asp:Label ID="lblTELRATIXPermissions" runat="server" />
    <ig:WebDropDown ID="cboTELRATIXPermissions" runat="server" />
    <asp:CheckBox ID="chkEnabled" runat="server" />
    <asp:CheckBox ID="chkStayonPanel" runat="server" />
    <asp:CheckBox ID="chkTracked" runat="server" />
    <asp:CheckBox ID="chkInitialDownload" runat="server" />
    <asp:CheckBox ID="chkEscorted" runat="server" />
    <asp:CheckBox ID="chkVehicleTag" runat="server" />
    <asp:CheckBox ID="chkFirstInControl" runat="server" />
    <asp:CheckBox ID="chkSupervisor" runat="server" />
    <asp:CheckBox ID="chkExcludeFromPrivacyMode" runat="server" />
    <igmisc:WebGroupBox ID="gboLastValidAccess" runat="server">
        <asp:Label ID="lblTimeFormat" runat="server" />
        <ig:WebDropDown ID="cboTimeFormat" runat="server" AutoPostBack="true" OnSelectionChanged="cboTimeFormat_SelectedRowChangedEventArgs" />
        <asp:Label ID="lblAt" runat="server" />
        <ig:WebTextEditor ID="txtAt" runat="server" />
        <asp:Label ID="lblOn" runat="server" />
        <ig:WebTextEditor ID="txtOn" runat="server" />
    </igmisc:WebGroupBox>
    <asp:LinkButton ID="lnkSendMobileCredential" runat="server" />
    <asp:Label ID="lblPartitionInfo" runat="server" />
    <asp:UpdatePanel ID="asyncAGD" runat="server" />
    <igmisc:WebGroupBox ID="gboAccessGroups" runat="server">
        <ig:WebDataGrid ID="grdAccessGroups" runat="server" OnInitializeRow="grdAccessGroups_OnInitializeRow" OnRowUpdating="grdAccessGroups_OnRowUpdating"><EditorProviders><ig:DropDownProvider ID="ddlAGroupNo" /><ig:DatePickerProvider ID="dppAGroupActivationDate" /><ig:DatePickerProvider ID="dppAGroupExpirationDate" /></EditorProviders>
            <Behaviors><EditingCore><Behaviors><CellEditing><ColumnSettings><ig:EditingColumnSetting ColumnKey="AGroupNo" EditorID="ddlAGroupNo" /><ig:EditingColumnSetting ColumnKey="AGroupActivationDate" EditorID="dppAGroupActivationDate" /><ig:EditingColumnSetting ColumnKey="AGroupExpirationDate" EditorID="dppAGroupExpirationDate" /></ColumnSettings></CellEditing></Behaviors></EditingCore></Behaviors></ig:WebDataGrid>
        <igtxt:WebImageButton ID="btnNewAG" runat="server" Text="+" OnClick="btnNewAG_Click" />
        <igtxt:WebImageButton ID="btnDeleteAG" runat="server" Text="-" OnClick="btnDeleteAG_Click" />
    </igmisc:WebGroupBox>
    <ig:WebMonthCalendar ID="AGroupActivationDateCalendarView" runat="server" />
    <ig:WebMonthCalendar ID="AGroupExpirationDateCalendarView" runat="server" />
    <asp:CheckBox ID="chkDedicatedAccess" runat="server" AutoPostBack="true" OnCheckedChanged="chkDedicatedAccess_CheckedChanged" />
    <igmisc:WebGroupBox ID="gboDedicated" runat="server">
        <asp:Label ID="lblAccessGroupName" runat="server" />
        <ig:WebTextEditor ID="txtAccessGroupName" runat="server" />
        <ig:WebHierarchicalDataGrid ID="accessGroupTree" runat="server" AutoGenerateColumns="false" DataKeyFields="PnlNo" OnInitializeRow="accessGroupTree_OnInitializeRow">
            <Columns><ig:BoundDataField Key="PnlNo" DataFieldName="PnlNo" Hidden="true" /><ig:BoundDataField Key="Panel" DataFieldName="Panel" /></Columns>
            <Bands><ig:Band Key="PanelReader"><Columns><ig:BoundDataField Key="PnlNo" DataFieldName="PnlNo" Hidden="true" /><ig:BoundDataField Key="Panel" DataFieldName="Panel" Hidden="true" /><ig:BoundDataField Key="RdrNo" DataFieldName="RdrNo" Hidden="true" /><ig:BoundDataField Key="Reader" DataFieldName="Reader" /><ig:BoundDataField Key="TimeZone" DataFieldName="TimeZone" /></Columns>
                <Behaviors><EditingCore><Behaviors><CellEditing><ColumnSettings><ig:EditingColumnSetting ColumnKey="TimeZone" EditorID="ddlTimeZone" /></ColumnSettings></CellEditing></Behaviors></EditingCore></Behaviors></ig:Band></Bands>
            <EditorProviders><ig:DropDownProvider ID="ddlTimeZone" /></EditorProviders></ig:WebHierarchicalDataGrid>
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboApbControl" runat="server">
        <asp:CheckBox ID="chkDurationUse" runat="server" />
        <asp:RadioButton ID="rbSetINOUTonNextUse" runat="server" GroupName="Apb" />
        <asp:RadioButton ID="rbAPBOut" runat="server" GroupName="Apb" />
        <asp:RadioButton ID="rbAPBIn" runat="server" GroupName="Apb" />
        <asp:RadioButton ID="rbExemptfromAPB" runat="server" GroupName="Apb" />
        <asp:Label ID="lblInArea" runat="server" />
        <ig:WebDropDown ID="cboInArea" runat="server" />
        <asp:CheckBox ID="chkExemptfromAPBAreaChecking" runat="server" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboAlarmShuntControl" runat="server">
        <asp:Label ID="lblShuntGroup" runat="server" />
        <ig:WebDropDown ID="cboShuntGroup" runat="server" AutoPostBack="true" OnSelectionChanged="cboShuntGroup_OnSelectionChanged" />
        <asp:CheckBox ID="chkShuntByDesignatedReader" runat="server" />
        <asp:LinkButton ID="lnkCurrentState" runat="server" OnClick="lnkCurrentState_OnClick" />
        <asp:RadioButton ID="rbInactive" runat="server" GroupName="Shunt" />
        <asp:RadioButton ID="rbShunting" runat="server" GroupName="Shunt" />
    </igmisc:WebGroupBox>
    <igmisc:WebGroupBox ID="gboCategoryCounters" runat="server">
        <asp:CheckBox ID="chkCategory1" runat="server" />
        <asp:CheckBox ID="chkCategory2" runat="server" />
        <asp:CheckBox ID="chkCategory3" runat="server" />
        <asp:CheckBox ID="chkCategory4" runat="server" />
        <asp:CheckBox ID="chkCategory5" runat="server" />
        <asp:CheckBox ID="chkCategory6" runat="server" />
        <asp:CheckBox ID="chkCategory7" runat="server" />
        <asp:CheckBox ID="chkCategory8" runat="server" />
        <asp:CheckBox ID="chkCategory9" runat="server" />
        <asp:CheckBox ID="chkCategory10" runat="server" />
        <asp:CheckBox ID="chkCategory11" runat="server" />
        <asp:CheckBox ID="chkCategory12" runat="server" />
        <asp:CheckBox ID="chkCategory13" runat="server" />
        <asp:CheckBox ID="chkCategory14" runat="server" />
        <asp:CheckBox ID="chkCategory15" runat="server" />
        <asp:CheckBox ID="chkCategory16" runat="server" />
    </igmisc:WebGroupBox>
    <asp:Label ID="lblSocSecNum" runat="server" />
    <ig:WebTextEditor ID="txtSocSecNum" runat="server" />
    <div id="ReTypeSSNDiv" runat="server">
        <asp:Label ID="lblReTypeSSN" runat="server" />
        <ig:WebTextEditor ID="txtreSSN" runat="server" />
        <asp:Label ID="lblReTypeSSNError" runat="server" />
    </div>
    <asp:Label ID="lblCompanyID" runat="server" />
    <ig:WebDropDown ID="cboCompanyID" runat="server" />
    <asp:Label ID="lblDepartment" runat="server" />
    <ig:WebDropDown ID="cboDepartment" runat="server" />
    <asp:Label ID="lblLocation" runat="server" />
    <ig:WebDropDown ID="cboLocation" runat="server" />
    <asp:Label ID="lblHireDate" runat="server" />
    <ig:WebDatePicker ID="deHireDate" runat="server" />
    <ig:WebMonthCalendar ID="HireDateCalendarView" runat="server" />
    <asp:Label ID="lblSupervisor" runat="server" />
    <ig:WebDropDown ID="cboSupervisor" runat="server" />
    <asp:Label ID="lblPhone" runat="server" />
    <ig:WebTextEditor ID="txtPhone" runat="server" />
    <asp:Label ID="lblGender" runat="server" />
    <ig:WebDropDown ID="cboGender" runat="server" />
    <asp:Label ID="lblPhoneExt" runat="server" />
    <ig:WebTextEditor ID="txtPhoneExt" runat="server" />
    <asp:Label ID="lblMiddleNamePersonal" runat="server" />
    <ig:WebTextEditor ID="txtMiddleNamePersonal" runat="server" />
    <asp:Label ID="lblDateofBirth" runat="server" />
    <ig:WebDatePicker ID="deDateofBirth" runat="server" />
    <ig:WebMonthCalendar ID="DateofBirthCalendarView" runat="server" />
    <asp:Label ID="lblVehicleMake" runat="server" />
    <ig:WebTextEditor ID="txtVehicleMake" runat="server" />
    <asp:Label ID="lblLicensePlate" runat="server" />
    <ig:WebTextEditor ID="txtLicensePlate" runat="server" />
    <asp:Label ID="lblRemarks" runat="server" />
    <asp:TextBox ID="txtRemarks" runat="server" />
    <igmisc:WebGroupBox ID="WebGroupBox1" runat="server">
        <asp:FileUpload ID="fileUploadPhoto" runat="server" />
        <asp:RegularExpressionValidator ID="regexValidator" runat="server" ControlToValidate="fileUploadPhoto" />
        <asp:LinkButton ID="lnkImportPhoto" runat="server" OnClick="lnkImportPhoto_OnClick" />
        <asp:LinkButton ID="lnkClearPhoto" runat="server" OnClick="lnkClearPhoto_OnClick" />
        <asp:LinkButton ID="lnkExportPhoto" runat="server" OnClick="lnkExportPhoto_OnClick" />
        <asp:Image ID="imgPhoto" runat="server" />
    </igmisc:WebGroupBox>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" />
    <asp:Label ID="lblDefaultFloor" runat="server" />
    <ig:WebNumericEditor ID="seDefaultFloor" runat="server" />
    <asp:Label ID="lblDoor" runat="server" />
    <ig:WebDropDown ID="cboElevetorDoorType" runat="server" />
    <igmisc:WebGroupBox ID="gbFeatures" runat="server">
        <asp:CheckBoxList ID="chkFeatures" runat="server" />
    </igmisc:WebGroupBox>
    <script type="text/javascript">
        // Send Mobile Credential: the reader lookup for this person's badge, the phone number as the mobile number.
        function openReaderLookup() {
            window.open('ReaderLookup.aspx?personId=<%= Controller.CurrentObjectId %>&FCode=<%= Controller.Facility %>&BNo=<%= Controller.Badge %>&mob='
                + encodeURIComponent(document.getElementById('<%= txtPhone.ClientID %>').value), 'ReaderLookup');
        }
    </script>
</asp:Content>
