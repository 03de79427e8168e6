/*
 * Backs the badge report screen. On the first request it loads lookup tables, caching them in
 * session under "BadgeParameterData". It then fills the criteria combos, disables the optional
 * editors and sets localized texts; on later postbacks the CheckedChanged and SelectedIndexChanged
 * handlers switch editors on and off. LinkPreview_Click reads the selected inner tab (access list,
 * personnel or first-in areas), fetches rows through ReportController and shapes them. It fills a
 * ReportParameter, stores it in session under a fresh GUID key and opens a preview tab that loads
 * ReportViewer.aspx with that key. OnInit registers field security into ViewState before Page_Load
 * applies it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Collections;
using Telratix.Common;
using System.Drawing;
using System.Text;
using Infragistics.WebUI.WebDataInput;
using System.Linq;
using VelriRex.Languages;
using CardAccess.Settings;
using VelriRex.KnownObjects;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.ListControls;
using VelriRex.BL.ClientDataHandler;

using VelriRex.Reports;
using VelriRex.Reports.Controllers;

using CrystalDecisions.CrystalReports.Engine;

using System.Xml.Linq;

using System.Data.SqlClient;

public partial class ReportLayer_BadgeReport : BasePage
{
    #region Member Variable
    /// <summary>
    /// Created on demand by CreateOjbect; a new page instance starts with it null on every request,
    /// so each path that reads it calls CreateOjbect, SetUpData or SetUpQuery first.
    /// </summary>
    VelriRex.Reports.Controllers.ReportController _ReportController;
    /// <summary>
    /// Lookup tables for the screen (access groups, badges, departments, locations, shunt groups,
    /// readers), taken from session when present and loaded by SetUpData otherwise.
    /// </summary>
    DataSet staticDataSet;
    public Boolean goToStatus;
    /// <summary>
    /// Rebuilt on every preview click in LinkPreview_Click and filled by setReportData before being
    /// stored in session for the viewer.
    /// </summary>
    ReportParameter rp;
    CardAccessSettings _caSettings;
    private string[] previewTabs= new string[] { "tabPreview1", "tabPreview2", "tabPreview3", "tabPreview4", "tabPreview5", "tabPreview6", "tabPreview7", "tabPreview8" };
    #endregion
    #region "Properties"
    /// <summary>
    /// Kept in ViewState so it survives postbacks; reads as 1 until first set, and
    /// LinkPreview_Click adds one after each preview tab it opens.
    /// </summary>
    public int TabCount
    {
        get
        {
            if (this.ViewState["TabCount"] != null)
            {
                // ViewState holds the value as an object, so it is turned back into text and
                // parsed.
                return int.Parse(this.ViewState["TabCount"].ToString());
            }
            else
            {
                return 1;
            }
        }
        set
        {
            this.ViewState["TabCount"] = value;
        }

    }
    #endregion
    #region "Events"
    protected void Page_Unload(Object sender, System.EventArgs e)
    {
    }


    /// <summary>
    /// Per-request setup: make sure the lookup DataSet is available, do the one-time filling on the
    /// first request, rebind the badge-holder combo on postbacks, then apply field security.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The lookup set is fetched once per session; later requests reuse the cached copy, so
        // lookup changes made elsewhere show only in a new session.
        if (Session["BadgeParameterData"] == null)
            SetUpData();
        else
            staticDataSet = Session["BadgeParameterData"] as DataSet;
        // First request only: combos are bound before formFieldState disables them, and texts are
        // set after the lists exist so the indexed items in SetLanguageResource are present.
        if (!IsPostBack)
        {

            populateReportCriteria();
            formFieldState();
            LoadFirstInAreas();
            SetDefaultValue();
            LoadIncludeReportDropDown();
            LoadBadgePropertyDropDown();
            LoadIncludeDB();
            SetLanguageResource();
            lblTableHeader.Text = LanguageLoader.GetText("String_Badges");
            // Publishes the sort box's client id in session; LinkPreview_Click later takes
            // txtSortCriteria.Text as the sort expression for the personnel reports.
            Session["txtSortCriteria"] = txtSortCriteria.ClientID;
            // The first format entry becomes the default; LinkPreview_Click parses the selected
            // value as an int, so every ValueMember here must be numeric.
            BasePage.DoComboEditor(ReportController.GetTimeFormatType(), "DisplayMember", "ValueMember", ddlTimeFormat);
            ddlTimeFormat.SelectedItemIndex = 0;
            Boolean isPartitioned;
            // The call returns both the partition list and, through the out flag, whether
            // partitions are in use; only then is the operator's admin partition preselected.
            DataTable partitionDataset = ReportController.GetPartitionData(out isPartitioned, 9);
            
            BasePage.DoComboEditor(partitionDataset, "DisplayMember", "ValueMember", ddlPartition);
            if (isPartitioned)
            {
                ddlPartition.SelectedValue = AdminPartitionId.ToString();
            }

            // Date-with-time format for the activation, deactivation, last-edit, unused and
            // first-in range editors; hire date alone gets the date-only format.
            dateActivation.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            dateDeactivation.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            dateHire.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE;
            dateLastEdit.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            dateUnused.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            dtpDateFrom.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            dtpDateTo.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
        }
        else
        {
            // On postback the badge-holder combo is rebound from the Badges table that
            // populateReportCriteria placed in session, together with its computed FullName and
            // BadgeFacility columns.
            SetDropDownDataBindings();
        }
        // SetSecurityKeys runs only on the first request and keeps the object in ViewState, so it
        // is read back and applied on every load, postbacks included.
        FieldSecurity fieldSecurity = this.ViewState["fieldSecurity"] as FieldSecurity;
        if (fieldSecurity != null)
        {
            fieldSecurity.ApplySecurity();
        }
        // Queues a client script that calls endRequestHandler() after the page or callback
        // response is processed.
        Infragistics.WebUI.Shared.CallBackManager.AddScriptBlock(this, null, "<script type='text/javascript'>endRequestHandler();</script>");


    }

    #region "Set Security Keys"
    /// <summary>
    /// Security keys are registered once, early in the first request; ViewState carries them to
    /// later postbacks.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack)
            this.SetSecurityKeys();
    }
    #endregion

    /// <summary>
    /// Sets localized captions. Item positions are fixed: clbAditionalCriteria holds eight items,
    /// rgReportContent five and rgAccessList three, and LinkPreview_Click branches on the same
    /// positions, so their order in the markup must not change.
    /// </summary>
    private void SetLanguageResource()
    {
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_Configuration");
        gboBadgeCriteria.Text = LanguageLoader.GetText("Report_BadgesCriteria");

        UltraWebTab11.Tabs[0].Text = LanguageLoader.GetText("String_Personnel");
        UltraWebTab11.Tabs[1].Text = LanguageLoader.GetText("Report_Badges_AccessList");
        // Third inner tab caption joins two resource strings with a space.
        UltraWebTab11.Tabs[2].Text = LanguageLoader.GetText("APBAreaView_FirstIn") + " " + LanguageLoader.GetText("String_Report");

        chkBadges.Text = LanguageLoader.GetText("String_Badges");
        lblFrom.Text = LanguageLoader.GetText("String_From");
        lblTo.Text = LanguageLoader.GetText("String_To");
        chkAccessGroup.Text = LanguageLoader.GetText("String_AccessGroup");
        chkDepartment.Text = LanguageLoader.GetText("String_Department");
        chkLocation.Text = LanguageLoader.GetText("String_Location");
        chkAlarmShuntGroup.Text = LanguageLoader.GetText("Report_Badges_AlarmShuntGroup");

        clbAditionalCriteria.Items[0].Text = LanguageLoader.GetText("String_Enabled");
        clbAditionalCriteria.Items[1].Text = LanguageLoader.GetText("String_Disabled");
        clbAditionalCriteria.Items[2].Text = LanguageLoader.GetText("String_Tracked");
        clbAditionalCriteria.Items[3].Text = LanguageLoader.GetText("Report_Badges_Resident");
        clbAditionalCriteria.Items[4].Text = LanguageLoader.GetText("Report_Badges_NonResident");
        clbAditionalCriteria.Items[5].Text = LanguageLoader.GetText("String_Escort");
        clbAditionalCriteria.Items[6].Text = LanguageLoader.GetText("String_DoorShunting");
        clbAditionalCriteria.Items[7].Text = LanguageLoader.GetText("String_DedicatedAccess");


        gboDateRanges.Text = LanguageLoader.GetText("Report_Badges_DateRanges");
        chkDateActivation.Text = LanguageLoader.GetText("Report_Badges_Activation");
        chkDateDeactivation.Text = LanguageLoader.GetText("Report_Badges_Deactivation");
        chkDateHire.Text = LanguageLoader.GetText("Report_Badges_DateHired");
        chkDateLastEdit.Text = LanguageLoader.GetText("String_Last_Edit");
        chkDateUnused.Text = LanguageLoader.GetText("Report_Badges_UnusedBadgesSince");

        gboAdvanceOption.Text = LanguageLoader.GetText("Report_Badges_OutputConditions");
        lblSprtCriteria.Text = LanguageLoader.GetText("Report_Badges_SortCriteria");
        btnSortCriteria.Text = LanguageLoader.GetText("Report_Badges_ChangeSortCriteria");
        btnAdvanceSearch.Text = LanguageLoader.GetText("Report_Badges_OtherSearchCriteria");

        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        rgReportContent.Items[0].Text = LanguageLoader.GetText("Report_Badges_Minimum");
        rgReportContent.Items[1].Text = LanguageLoader.GetText("Report_Badges_WithPersonnelData");
        rgReportContent.Items[2].Text = LanguageLoader.GetText("String_AllData");
        rgReportContent.Items[3].Text = LanguageLoader.GetText("Report_Badges_UserFields");
        rgReportContent.Items[4].Text = LanguageLoader.GetText("String_Compressed");

        lblReportTitle.Text = LanguageLoader.GetText("Report_ReportTitle");
        chkPersonnelRportStructure.Text = LanguageLoader.GetText("Report_ShowReportStructure");

        gboAccessListSelection.Text = LanguageLoader.GetText("Report_Badges_Selectreporttype");
        rgAccessList.Items[0].Text = LanguageLoader.GetText("Report_Badges_ReaderAccessList");
        rgAccessList.Items[1].Text = LanguageLoader.GetText("Report_Badges_AccessGroupList");
        rgAccessList.Items[2].Text = LanguageLoader.GetText("Report_Badges_PersonnelAccessList");
        lblReaderDescription.Text = LanguageLoader.GetText("Report_Badges_ReaderDescription");
        lblAccessGroups.Text = LanguageLoader.GetText("String_AccessGroup");
        lblBadgeHolderName.Text = LanguageLoader.GetText("Report_Badges_BadgeholderName");

        // Report criteria caption is set a second time with the same text.
        gboReportCriteria.Text = LanguageLoader.GetText("Report_ReportCriteria");
        lnkPreview.Text = LanguageLoader.GetText("Report_Preview") + " " + LanguageLoader.GetText("String_Report");
        chk24HourTimeFormat.Text = LanguageLoader.GetText("Report_TimeSchedules_HourFormat");
        lblPartition.Text = LanguageLoader.GetText("String_Partition");

        //First in Lockdown Areas
        WebGroupBox1.Text = LanguageLoader.GetText("String_Areas_Include_Report");
        WebGroupBox2.GroupingText = LanguageLoader.GetText("Report_First_In_Lockdown_Areas");
        WebGroupBox3.Text = LanguageLoader.GetText("String_DateRange");
        Label1.Text = LanguageLoader.GetText("String_FromColon");
        Label2.Text = LanguageLoader.GetText("TimeAndAttendance_To");
        lblBadgeProperty.Text = LanguageLoader.GetText("String_Badge_Property");
        lblPropertyValue.Text = LanguageLoader.GetText("String_PropertyValue");
        chkBadgeFilter.Text = LanguageLoader.GetText("String_BadgeFilter");
        chkIncludeReport.Text = LanguageLoader.GetText("String_Include_Report");
        lblIncludeDatabase.Text = LanguageLoader.GetText("String_Include_Database");
        lblInclude.Text = LanguageLoader.GetText("String_Include");
        chkIncludeBadgeNumberReader.Text = LanguageLoader.GetText("String_BadgeNumber");
        chkIncludeBadgeDisabledNumberReader.Text = LanguageLoader.GetText("String_Disabled_Badge");
        chkIncludeBadgeNumberAG.Text = LanguageLoader.GetText("String_BadgeNumber");
        chkIncludeDisabledBadgeNumberAG.Text = LanguageLoader.GetText("String_Disabled_Badge");

    } 
    #region Set Langauge Resource
    /// <summary>
    /// Builds the Crystal document for a ReportParameter through ReportFactory, then recolors
    /// sections and relabels header text objects according to the badge report type. Every named
    /// object must exist in the template's section with the cast type, otherwise the as-cast yields
    /// null and setting its property throws.
    /// </summary>
    void SetLanguageResource(ReportParameter rp, BadgeReportType ReportType)
    {
        ReportFactory repFac = new ReportFactory();
        ReportDocument doc = repFac.GetReportDocument(rp);
        int[] objSectionIndex;
        Color[] colorCollection;
        switch (ReportType)
        {
            case BadgeReportType.AccessGroupListReport:
                // showing body header report title
                objSectionIndex = new int[] { 1, 3, 4 };
                // The index and color arrays are kept the same length, one color per listed
                // section: for this report sections 1 and 4 get green and section 3 white.
                colorCollection = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                
                SetColor(ref doc, objSectionIndex, colorCollection);
                
                (doc.ReportDefinition.Sections[1].ReportObjects["txtBadgeID"] as TextObject).Text = LanguageLoader.GetText("String_BadgeID");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                break;
            // All-data and with-personnel reports share one template layout here, so they share
            // the same recoloring and header texts.
            case BadgeReportType.AllDataBadgeReport:
            case BadgeReportType.WithPersonnelBadgeReport:

                // Four sections, 1, 3, 5 and 6, all set to green.
                objSectionIndex = new int[] { 1, 3, 5, 6 };
                colorCollection = new Color[] { _ReportController.Green, _ReportController.Green, _ReportController.Green, _ReportController.Green };
                SetColor(ref doc, objSectionIndex, colorCollection);



                //header
                TextObject lblTempPersonHeader = doc.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"] as TextObject;
                lblTempPersonHeader.Text = LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                lblTempPersonHeader.Color = _ReportController.White;
                
                //setting color personal information
                (doc.ReportDefinition.Sections[3].ReportObjects["txtPersonalInfo"] as TextObject).Color = _ReportController.DarkBlue;
                (doc.ReportDefinition.Sections[3].ReportObjects["txtLastNameFrstName"] as TextObject).Color = _ReportController.White;

                //make text dark blue
                TextObject txtTempCategories = doc.ReportDefinition.Sections[5].ReportObjects["txtCategories"] as TextObject;
                txtTempCategories.Color = _ReportController.DarkBlue;
                txtTempCategories.Color = _ReportController.DarkBlue;

                // short term fixed SetColor
                (doc.ReportDefinition.Sections[3].ReportObjects["BadgeID1"] as FieldObject).Color = _ReportController.White;
                (doc.ReportDefinition.Sections[3].ReportObjects["FacilityID1"] as FieldObject).Color = _ReportController.White;

                
                TextObject lblTempFacilityBadge = doc.ReportDefinition.Sections[1].ReportObjects["txtFacilityBadge"] as TextObject;
                lblTempFacilityBadge.Text = LanguageLoader.GetText("Report_Badges_FacilityBadge");
                lblTempFacilityBadge.Color = _ReportController.White;

                (doc.ReportDefinition.Sections[1].ReportObjects["txtBasicInformation"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtBasicInformationOther"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                
                (doc.ReportDefinition.Sections[1].ReportObjects["txtAccessGroups"] as TextObject).Text = LanguageLoader.GetText("String_Access_Groups");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtHireDate"] as TextObject).Text = LanguageLoader.GetText("String_HireDate");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtCagegories"] as TextObject).Text = LanguageLoader.GetText("String_Categories");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtPersonalInformation"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_PersonnelInformation");
                break;
            // The minimal report repeats most headers of the personnel layout but also labels the
            // last-access column, and section 3 gets white instead of green.
            case BadgeReportType.MinimalBadgeReport:
                objSectionIndex = new int[] { 1, 3, 5, 6 };
                colorCollection = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green, _ReportController.Green };
                SetColor(ref doc, objSectionIndex, colorCollection);


                TextObject txtTemp = doc.ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"] as TextObject;
                txtTemp.Text = LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                txtTemp.Color = _ReportController.White;

                TextObject txtTempFacilityBadge = doc.ReportDefinition.Sections[1].ReportObjects["txtFacilityBadge"] as TextObject;
                txtTempFacilityBadge.Text = LanguageLoader.GetText("Report_Badges_FacilityBadge");
                txtTempFacilityBadge.Color = _ReportController.White;

                (doc.ReportDefinition.Sections[1].ReportObjects["txtBasicInformation"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtBasicInformationOther"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtAccessGroups"] as TextObject).Text = LanguageLoader.GetText("String_Access_Groups");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtCagegories"] as TextObject).Text = LanguageLoader.GetText("String_Categories");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtLastAccess"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_LastAccessInformation");
                

                (doc.ReportDefinition.Sections[3].ReportObjects["Text2"] as TextObject).Color = _ReportController.White;
                (doc.ReportDefinition.Sections[3].ReportObjects["facilityID"] as FieldObject).Color = _ReportController.White;
                (doc.ReportDefinition.Sections[3].ReportObjects["BadgeID"] as FieldObject).Color = _ReportController.White;

                (doc.ReportDefinition.Sections[5].ReportObjects["txtlasAccess"] as TextObject).Color = _ReportController.DarkBlue;
                (doc.ReportDefinition.Sections[6].ReportObjects["txtAccGroups"] as TextObject).Color = _ReportController.DarkBlue;
                break;

            // Panel report headers are the panel/reader and time-schedule columns only.
            case BadgeReportType.PanelReport:
                // short term fixed SetColor
                objSectionIndex = new int[] { 1, 3, 4 };
                colorCollection = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref doc, objSectionIndex, colorCollection);


                // setting heading
                (doc.ReportDefinition.Sections[1].ReportObjects["txtPanelNoReaderNo"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_PanelNoReaderNoReaderName");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject).Text = LanguageLoader.GetText("String_TimeSchedule");
                break;

            // Reader access list headers: badge with name, access group and time zone.
            case BadgeReportType.ReaderAccessListReport:
                // short term fixed SetColor
                objSectionIndex = new int[] { 1, 3, 4 };
                colorCollection = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref doc, objSectionIndex, colorCollection);


                // set heading
                (doc.ReportDefinition.Sections[1].ReportObjects["txtBadgeIDLastName"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtAccessGroupName"] as TextObject).Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");
                (doc.ReportDefinition.Sections[1].ReportObjects["txtTimeZoneName"] as TextObject).Text = LanguageLoader.GetText("Report_Badges_TimeZoneName");
                break;

            // Only the section colors change; this template keeps its own header texts.
            case BadgeReportType.BadgeHolderNameReport:
                // short term fixed SetColor
                objSectionIndex = new int[] { 1, 3, 4 };
                colorCollection = new Color[] { _ReportController.Green, _ReportController.White, _ReportController.Green };
                SetColor(ref doc, objSectionIndex, colorCollection);

               
                break;
            // Section 1 is not in the list, so the user-fields report keeps its template colors
            // there.
            case BadgeReportType.UserFieldsBadgeReport:
                objSectionIndex = new int[] {3, 5, 6 };
                colorCollection = new Color[] { _ReportController.Green, _ReportController.Green, _ReportController.Green };
                SetColor(ref doc, objSectionIndex, colorCollection);
                break;
        }
    } 
    #endregion
    #endregion
    #region "Functions"
    #region "Set Up Query"
    /// <summary>
    /// Loads the screen's lookup tables in one call and caches them for the session; Page_Load
    /// calls this only when the session entry is missing.
    /// </summary>
    void SetUpData()
    {
        CreateOjbect();
        staticDataSet = _ReportController.GetLookkupData("BadgeReportScreen");
        Session.Add("BadgeParameterData", staticDataSet);
    }
    /// <summary>
    /// Idempotent: the controller is created at most once per request.
    /// </summary>
    void CreateOjbect()
    {
        if (_ReportController == null)
        {
            _ReportController = new VelriRex.Reports.Controllers.ReportController();
        }
    }


    /// <summary>
    /// Only guarantees the controller exists before LinkPreview_Click sets its time-format and
    /// partition values.
    /// </summary>
    void SetUpQuery()
    {
        CreateOjbect();
    } 
    #endregion

    #region "Set DropDownDataBindings"
    /// <summary>
    /// Rebinds the badge-holder combo on postbacks; nothing happens if the session table was never
    /// stored, which happens when the lookup set had no Badges table.
    /// </summary>
    void SetDropDownDataBindings()
    {
        if (Session[TableName.Badges.ToString()] != null)
        {
            DoComboEditor((DataTable)Session[TableName.Badges.ToString()], "FullName", "BadgeFacility", cmbBadgeHolderName, false);
        }
    } 
    #endregion
    #region "Populate Criteria"
    /// <summary>
    /// Binds every criteria combo from staticDataSet and adds the computed key columns the preview
    /// code later splits apart.
    /// </summary>
    private void populateReportCriteria()
    {

        // Translates the Description column of the access group table in place before it is bound
        // to both access-group combos.
        VelriRex.Languages.LanguageLoader.TranslateTable(staticDataSet.Tables[TableName.AccessGroups.ToString()], "List", "Description");
        DoComboEditor(staticDataSet.Tables[TableName.AccessGroups.ToString()], "Description", "AccessGroupNo", cmbAccessGroup);
        DoComboEditor(staticDataSet.Tables[TableName.AccessGroups.ToString()], "Description", "AccessGroupNo", cmbAccessGroupList);
        CreateOjbect();
        SetDropDownPagingSetting(cmbBadgeHolderName);
        DataTable dtBadges = staticDataSet.Tables[TableName.Badges.ToString()];

        if (dtBadges != null)
        {
            // Expression columns are added once; on a later call they are already there. Example:
            // LastName "Doe", FirstName "Jane", Badge 123, Facility 7 give FullName "Doe, Jane
            // (123, 7)" and BadgeFacility "123,7".
            if (!dtBadges.Columns.Contains("FullName"))
                dtBadges.Columns.Add("FullName", typeof(string), "LastName + ', ' + FirstName + ' (' + Badge + ', ' + Facility + ')'");

            if (!dtBadges.Columns.Contains("BadgeFacility"))
                dtBadges.Columns.Add("BadgeFacility", typeof(string), "Badge + ',' + Facility");

            // Fifteen names per page with numeric and next/previous pager links, three quick
            // pages, and no filtering while typing.
            cmbBadgeHolderName.PageSize = 15;
            cmbBadgeHolderName.PagerSettings.PagerMode = DropDownPagerMode.NextPrevAndNumeric;
            cmbBadgeHolderName.PagerSettings.QuickPages = 3;
            cmbBadgeHolderName.EnableAutoFiltering = AutoFiltering.Off;
            DoComboEditor(dtBadges, "FullName", "BadgeFacility", cmbBadgeHolderName, false);
            // Paging is switched on only when the bound list spans more than one page, e.g. 16
            // badges at 15 per page give 2 pages.
            cmbBadgeHolderName.EnablePaging = (cmbBadgeHolderName.PageCount > 1) ? true : false;
            // Kept in session so SetDropDownDataBindings can rebind the combo on each postback.
            Session[TableName.Badges.ToString()] = dtBadges;

        }
        
        DoComboEditor(staticDataSet.Tables[TableName.Departments.ToString()], "DepartmentName", "DeptID", cmbDepartment);
        DoComboEditor(staticDataSet.Tables[TableName.Locations.ToString()], "Location", "LocationID", cmbLocation);
        // Shunt groups use the generic DisplayMember/ValueMember columns instead of named ones.
        DoComboEditor(staticDataSet.Tables["ShuntGroups"], "DisplayMember", "ValueMember", cmbAlarmShuntGroup);
        if (staticDataSet.Tables[TableName.Readers.ToString()] != null)
        {
            DataTable dt = staticDataSet.Tables[TableName.Readers.ToString()];
            // Adds a "PanelNo,ReaderNo" key, e.g. panel 2 reader 5 gives "2,5"; the reader branch
            // of LinkPreview_Click splits it back on the comma.
            if (!dt.Columns.Contains("ReaderPK"))
            {
                DataColumn dc = new DataColumn("ReaderPK");
                dc.Expression = "PanelNo+','+ReaderNo";
                dt.Columns.Add(dc);
            }
            DataView dvReader = dt.DefaultView;
            // The sorted view is copied with ToTable so the combo lists readers ordered by panel,
            // then reader.
            dvReader.Sort = "PanelNo asc, ReaderNo asc";
            DoComboEditor(dvReader.ToTable(), "ReaderName", "ReaderPK", cmbReaderDescription);
            // Puts the lookup set, now carrying the added ReaderPK column, back under the same
            // session key.
            Session["BadgeParameterData"] = staticDataSet;
        }
    } 
    #endregion
    #region "Form Field State"
    /// <summary>
    /// Starts every optional editor disabled; the matching CheckedChanged handlers and
    /// rgAccessList_SelectedIndexChanged enable them when the user opts in.
    /// </summary>
    private void formFieldState()
    {
        cmbAccessGroup.Enabled = false;
        cmbDepartment.Enabled = false;
        cmbLocation.Enabled = false;
        cmbReaderDescription.Enabled = false;
        cmbAccessGroupList.Enabled = false;
        cmbBadgeHolderName.Enabled = false;
        dateActivation.Enabled = false;
        dateDeactivation.Enabled = false;
        dateHire.Enabled = false;
        dateLastEdit.Enabled = false;
        dateUnused.Enabled = false;
        chkIncludeBadgeNumberAG.Enabled = chkIncludeBadgeNumberReader.Enabled = false;
        chkIncludeDisabledBadgeNumberAG.Enabled = chkIncludeBadgeDisabledNumberReader.Enabled = false;

        spinBadgeFrom.Enabled=false;
        spinBadgeTo.Enabled=false;
        
    } 
    #endregion

    #region "Event Configuration"
    /// <summary>
    /// Position 0 is reader access, 1 access-group access and 2 badge-holder access. Only the
    /// controls of the chosen type are enabled. Checkboxes of the other types are cleared so their
    /// state cannot change the report LinkPreview_Click builds.
    /// </summary>
    protected void rgAccessList_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (rgAccessList.SelectedIndex == 0)
        {
            cmbReaderDescription.Enabled = chkIncludeBadgeNumberReader.Enabled = chkIncludeBadgeDisabledNumberReader.Enabled = true;

            cmbAccessGroupList.Enabled = chkIncludeBadgeNumberAG.Enabled = chkIncludeDisabledBadgeNumberAG.Enabled = false;
            cmbBadgeHolderName.Enabled = false;

            if (chkIncludeBadgeNumberAG.Checked)
                chkIncludeBadgeNumberAG.Checked = false;
            if (chkIncludeDisabledBadgeNumberAG.Checked)
                chkIncludeDisabledBadgeNumberAG.Checked = false;
        }
        else if (rgAccessList.SelectedIndex == 1)
        {
            cmbReaderDescription.Enabled = chkIncludeBadgeNumberReader.Enabled = chkIncludeBadgeDisabledNumberReader.Enabled = false;

            cmbAccessGroupList.Enabled = chkIncludeBadgeNumberAG.Enabled = chkIncludeDisabledBadgeNumberAG.Enabled  = true;
            cmbBadgeHolderName.Enabled = false;

            if (chkIncludeBadgeNumberReader.Checked)
                chkIncludeBadgeNumberReader.Checked = false;
            if (chkIncludeBadgeDisabledNumberReader.Checked)
                chkIncludeBadgeDisabledNumberReader.Checked = false;
        }
        else
        {
            cmbReaderDescription.Enabled = chkIncludeBadgeNumberReader.Enabled = chkIncludeBadgeDisabledNumberReader.Enabled = false;

            cmbAccessGroupList.Enabled = chkIncludeBadgeNumberAG.Enabled = chkIncludeDisabledBadgeNumberAG.Enabled = false;
            cmbBadgeHolderName.Enabled = true;

            if (chkIncludeBadgeNumberReader.Checked)
                chkIncludeBadgeNumberReader.Checked = false;
            if (chkIncludeBadgeDisabledNumberReader.Checked)
                chkIncludeBadgeDisabledNumberReader.Checked = false;
            if (chkIncludeBadgeNumberAG.Checked)
                chkIncludeBadgeNumberAG.Checked = false;
            if (chkIncludeDisabledBadgeNumberAG.Checked)
                chkIncludeDisabledBadgeNumberAG.Checked = false;
        }
    }
    /// <summary>
    /// One checkbox drives both ends of the badge-number range.
    /// </summary>
    protected void chkBadges_CheckedChanged(object sender, System.EventArgs e)
    {
        spinBadgeFrom.Enabled =
        spinBadgeTo.Enabled = chkBadges.Checked;
    }
    protected void chkAccessGroup_CheckedChanged(object sender, System.EventArgs e)
    {
        cmbAccessGroup.Enabled = chkAccessGroup.Checked;
    }
    protected void chkAlarmShuntGroup_CheckedChanged(object sender, System.EventArgs e)
    {
        cmbAlarmShuntGroup.Enabled = chkAlarmShuntGroup.Checked;
    }
    protected void chkDepartment_CheckedChanged(object sender, System.EventArgs e)
    {
        cmbDepartment.Enabled = chkDepartment.Checked;
    }
    protected void chkLocation_CheckedChanged(object sender, System.EventArgs e)
    {
        cmbLocation.Enabled = chkLocation.Checked;
    }
    protected void chkDateActivation_CheckedChanged(object sender, System.EventArgs e)
    {
        dateActivation.Enabled = chkDateActivation.Checked;
    }
    protected void chkDateDeactivation_CheckedChanged(object sender, System.EventArgs e)
    {
        dateDeactivation.Enabled = chkDateDeactivation.Checked;
    }
    protected void chkDateHire_CheckedChanged(object sender, System.EventArgs e)
    {
        dateHire.Enabled = chkDateHire.Checked;
    }
    protected void chkDateLastEdit_CheckedChanged(object sender, System.EventArgs e)
    {
        dateLastEdit.Enabled = chkDateLastEdit.Checked;
    }
    protected void chkDateUnused_CheckedChanged(object sender, System.EventArgs e)
    {
        dateUnused.Enabled = chkDateUnused.Checked;
    }
    /// <summary>
    /// Stores the chosen report content in session for the advanced search form, then registers
    /// client script in the async panel that opens that form.
    /// </summary>
    protected void btnAdvanceSearch_Click(object sender, System.EventArgs e)
    {
        // Reads SelectedItem directly, so one report content option has to be selected when the
        // button is pressed.
        Session["Temp_RL_AS-Badge_ReportContent"] = rgReportContent.SelectedItem.Value;
        this.RegisterClientScriptBlockInWARP("openBadgeAdvanceSearchForm();", WebAsyncRefreshPanel1);

    }
    /// <summary>
    /// The report title box and its label are hidden while the second tab of this control is shown
    /// and visible on every other tab.
    /// </summary>
    protected void igMyTabs_SelectedIndexChanged(object sender, TabSelectedIndexChangedEventArgs e)
    {
        if (e.NewIndex == 1)
        {
            tbReportTitle.Visible = false;
            lblReportTitle.Visible = false;
        }
        else
        {
            tbReportTitle.Visible = true;
            lblReportTitle.Visible = true;
        }
    } 
    #endregion
    #region "Functions For First In Lockdown Report"

    /// <summary>
    /// Fills the first-in area list from the "apbfirstinlookup" result; an empty result leaves the
    /// list unbound, and LinkPreview_Click then refuses to run that report.
    /// </summary>
    private void LoadFirstInAreas()
    {
        DataSet dsFirstinLookup = ClientData.GetResultSet("apbfirstinlookup");
        if (dsFirstinLookup != null && dsFirstinLookup.Tables[0].Rows.Count > 0)
        {
            lstFirstInLockdownAreas.DataSource = dsFirstinLookup.Tables[0];
            lstFirstInLockdownAreas.DataTextField = "DisplayMember";
            lstFirstInLockdownAreas.DataValueField = "ValueMember";
            lstFirstInLockdownAreas.DataBind();
        }
    }

    /// <summary>
    /// Uses the same key/label pairs as the badge property filter; the key goes to the value field
    /// and the localized label is shown.
    /// </summary>
    private void LoadIncludeReportDropDown()
    {

        ddlIncludeReport.DataSource = PropertyList;
        ddlIncludeReport.ValueField = "Key";
        ddlIncludeReport.TextField = "Value";
        ddlIncludeReport.DataBind();
        ddlIncludeReport.SelectedItemIndex = 0;
    }


    /// <summary>
    /// Builds a new dictionary with freshly translated labels on each access.
    /// ddlBadgeProperty_OnSelectionChanged maps item positions 0 to 3 to company, department,
    /// location and supervisor lookups, so this entry order must stay in step with that switch.
    /// </summary>
    private Dictionary<string, string> PropertyList
    {
        get
        {
            Dictionary<string, string> Properties = new Dictionary<string, string>()
            {
                {"CompanyID",LanguageLoader.GetText("String_CompanyID")},
                {"Department",LanguageLoader.GetText("String_Dept")},
                {"Location",LanguageLoader.GetText("String_Location")},
                {"Supervisor",LanguageLoader.GetText("String_Supervisor")}
            };
            return Properties;
        }
    }

    private void LoadBadgePropertyDropDown()
    {

        ddlBadgeProperty.DataSource = PropertyList;
        ddlBadgeProperty.ValueField = "Key";
        ddlBadgeProperty.TextField = "Value";
        ddlBadgeProperty.DataBind();
        ddlBadgeProperty.SelectedItemIndex = 0;
    }

    /// <summary>
    /// Both first-in range editors start at today's date; LinkPreview_Click also falls back to the
    /// current time when either is left empty.
    /// </summary>
    private void SetDefaultValue()
    {
        dtpDateFrom.Text = dtpDateTo.Text = System.DateTime.Now.ToShortDateString();
    }

    /// <summary>
    /// Enabling the filter loads the value list at once by calling the selection handler directly;
    /// the handler ignores its sender and event arguments, so nulls are passed.
    /// </summary>
    protected void chkBadgeFilter_CheckedChanged(object sender, System.EventArgs e)
    {
        ddlBadgeProperty.Enabled = ddlBadgePropertyValue.Enabled = chkBadgeFilter.Checked;
        if (chkBadgeFilter.Checked)
        {
            ddlBadgeProperty_OnSelectionChanged(null, null);
        }
    }

    protected void chkIncludeReport_CheckedChanged(object sender, System.EventArgs e)
    {
        ddlIncludeReport.Enabled = chkIncludeReport.Checked;
    }

    /// <summary>
    /// Loads the values for the selected badge property from a lookup procedure chosen by item
    /// position; only the supervisor lookup is scoped to the current operator.
    /// </summary>
    protected void ddlBadgeProperty_OnSelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        bool getData = false;
        int index = Convert.ToInt32(ddlBadgeProperty.SelectedItemIndex);
        string sprocName = "";
        switch (index)
        {
            case 0:
                sprocName = "companyidlookup";
                break;
            case 1:
                sprocName = "departmentlookup";
                break;
            case 2:
                sprocName = "locationlookup";
                break;
            case 3:
                sprocName = "supervisorlookup";
                // Only this lookup takes a parameter, the current operator's id.
                getData = true;
                break;
        }

        DataSet ds = new DataSet();
        if (getData)
        {
            QueryParamList queryParams = new VelriRex.KnownObjects.QueryParamList();
            queryParams.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            ds = ClientData.GetResultSet(sprocName, queryParams);
        }
        else
            ds = ClientData.GetResultSet(sprocName);
        // Clearing before rebinding stops values of the previous property from lingering when the
        // new lookup returns nothing.
        ddlBadgePropertyValue.DataSource = null;
        ddlBadgePropertyValue.Items.Clear();
        if (ds != null && ds.Tables.Count > 0)
        {

            ddlBadgePropertyValue.DataSource = ds;
            ddlBadgePropertyValue.TextField = "DisplayMember";
            ddlBadgePropertyValue.ValueField = "ValueMember";
            ddlBadgePropertyValue.DataBind();
            // With data present the first value becomes the default, so the filter is never left
            // with no value while rows exist.
            ddlBadgePropertyValue.SelectedItemIndex = 0;
        }
    }

    protected void chkIncludeDatabase_CheckedChanged(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Fills the include-database list only when live configuration reports a database name; the
    /// server name from the same call becomes the procedure's parameter.
    /// </summary>
    private void LoadIncludeDB()
    {

        string serverName = string.Empty;
        string intSecDB = string.Empty;
        string dbName = string.Empty;
        QueryParamList sqlParameters = new QueryParamList();
        ClientData.GetLiveConfigDBSettings(ref serverName, ref intSecDB);
        if (!string.IsNullOrEmpty(intSecDB))
        {

            sqlParameters.AddParam("@ServerName", DbType.String, serverName);
            sqlParameters.AddParam("@DatabaseType", DbType.Int32, 0);
            DataSet ds = new DataSet();
            // The procedure name is passed with a ref dbName that starts empty; the returned
            // Databasename column serves as both text and value.
            ds = ClientData.GetResultSet("databasename", sqlParameters, ref dbName);
            if (ds != null)
            {
                ddlIncludeDatabase.DataSource = ds;
                ddlIncludeDatabase.TextField = "Databasename";
                ddlIncludeDatabase.ValueField = "Databasename";
                ddlIncludeDatabase.DataBind();
                ddlIncludeDatabase.SelectedItemIndex = 0;
            }
        }


    }


    /// <summary>
    /// Reports whether the personnel tab has at least one criterion set. Each of the eleven
    /// criteria (ten checkboxes plus the extra-criteria list) adds one to Count when unset, and
    /// only a total of 11 means nothing was chosen. Example: with only chkDepartment checked, Count
    /// is 10 and the result is true.
    /// </summary>
    private bool IsUserSelectReportCriteria()
    {
        int Count = 0;
        if (!chkBadges.Checked)
            Count++;
        if (!chkAccessGroup.Checked)
            Count++;
        if (!chkAlarmShuntGroup.Checked)
            Count++;
        if (!chkDepartment.Checked)
            Count++;
        if (!chkLocation.Checked)
            Count++;
        if (!chkDateActivation.Checked)
            Count++;
        if (!chkDateDeactivation.Checked)
            Count++;
        if (!chkDateHire.Checked)
            Count++;
        if (clbAditionalCriteria.SelectedItem == null)
            Count++;
        if (!chkDateLastEdit.Checked)
            Count++;
        if (!chkDateUnused.Checked)
            Count++;

        if (Count.Equals(11))
            return false;
        else
            return true;

    }

    /// <summary>
    /// Implementation to filter the badge list depending on enabled or disabled (checkbox clicked or not)
    /// Also translate string value column to help reporting data readable
    /// </summary>
    /// <param name="dsData">report dataset</param>
    /// <param name="isDisabled">disabled filter agreement</param>
    /// <returns>filtered data</returns>
    private DataSet EnabledBadgeFilter(DataSet dsData, bool isDisabled)
    {
        // Starts empty, so input without a table returns a DataSet with no tables and the caller's
        // IsDataExist check stops the report.
        DataSet dsResult = new DataSet();
        if (MiscUtils.GotTable(dsData))
        {
            if (!isDisabled)
            {
                // Keeps rows whose Enabled column is 1. CopyToDataTable throws on an empty row
                // array, so the length check leaves dsResult with no tables when no badge is
                // enabled.
                DataRow[] rows = dsData.Tables[0].Select("Enabled = 1");
                if(rows.Length > 0)
                    dsResult.Tables.Add(rows.CopyToDataTable());
            }
            else
            {
                // When disabled badges are included, the caller's set is used as is, so the
                // translation below changes that same set.
                dsResult = dsData;
            }

            if (MiscUtils.GotData(dsResult))
            {
                // Translates the DisableStr column so the enabled/disabled state reads in the
                // operator's language.
                LanguageLoader.TranslateTable(dsResult.Tables[0], "string", "DisableStr");
            }
        }
        return dsResult;

    }

    /// <summary>
    /// Validates the form, builds report data for the selected inner tab and opens it in the next
    /// free preview tab. Each validation failure shows a message and returns before anything is
    /// stored in session.
    /// </summary>
    protected void LinkPreview_Click(object sender, System.EventArgs e)
    {
            if (ddlPartition.SelectedItem == null)
            {
                ShowMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"));
                return;
            }


            // Counts every enabled outer tab, the configuration tab included, and refuses when
            // more than eight are open. Example: configuration plus eight previews gives 9 and is
            // refused.
            int c = 0;
            for (int ctab = 0; ctab < UltraWebTab1.Tabs.Count; ctab++)
            {
                if (UltraWebTab1.Tabs[ctab].Enabled)
                {
                    c = c + 1;
                }
            }
            if (c > 8)
            {
                ShowMessage("More than 8 report is not allowed", asyncPanel);
                return;
            }
            // The title box feeds the default title. Each branch below sets _sreportTitle again,
            // and the access-list branches put their own generated text in its place.
            _sreportTitle = "";
            if (tbReportTitle.Text == null || !tbReportTitle.Text.Equals(""))
                _sreportTitle = tbReportTitle.Text;
            DataSet oSet = null;
            SetUpQuery();
            // The format value must parse as an int; the 24-hour flag is kept on both the
            // controller and the page, and setReportData reads the controller's copy for the print
            // time.
            _ReportController.TimeFormatType = int.Parse(ddlTimeFormat.SelectedValue);
            _ReportController.Is24HourTimeFormat = chk24HourTimeFormat.Checked;
            Is24HourTimeFormat = chk24HourTimeFormat.Checked;

        // A selected partition is guaranteed by the check at the top; Guid.Parse throws if its
        // value is not a GUID string.
        if (ddlPartition.SelectedItem != null)
        {
            this._ReportController.PartitionId = Guid.Parse(ddlPartition.SelectedValue);
        }
        else
        {
            this._ReportController.PartitionId = Guid.Empty;
        }
            cmbBadgeHolderName.SelectedItemIndex = cmbBadgeHolderName.SelectedItemIndex;
            // A fresh parameter object per click, so a preview never shares state with one opened
            // earlier.
            rp = new ReportParameter();

            // UltraWebTab11 positions: 0 personnel criteria, 1 access lists, 2 first-in areas.
            if (UltraWebTab11.SelectedIndex == 1)// Access list selected
            {
                if (rgAccessList.SelectedIndex < 0)
                {
                    ShowMessage(LanguageLoader.GetText("Report_Badges_Selectreporttype"), asyncPanel);
                    return;
                }
                _bShowReportStructure = chkPersonnelRportStructure.Checked;
                // Reader report: the "PanelNo,ReaderNo" key from populateReportCriteria is split
                // and both parts are parsed as ints.
                if (rgAccessList.SelectedIndex == 0 && cmbReaderDescription.SelectedItemIndex != -1) // Reader selected
                {
                    string strReaderPk = cmbReaderDescription.SelectedValue.ToString();
                    int iPanelNo = Convert.ToInt32(strReaderPk.Split(',')[0]);
                    int iReaderNo = Convert.ToInt32(strReaderPk.Split(',')[1]);
                    string strReaderName = cmbReaderDescription.SelectedItem.Text;
                    // The disabled-badge checkbox is passed as isDisabled; when it is checked
                    // every row is kept, otherwise only enabled badges.
                    oSet = EnabledBadgeFilter(_ReportController.GetReaderAccessListReport(iPanelNo, iReaderNo), this.chkIncludeBadgeDisabledNumberReader.Checked);
                    if (!IsDataExist(oSet, asyncPanel)) return;

                    // The generated English title with the reader name replaces any title typed by
                    // the user.
                    _sreportTitle = "Badge Holders having access to: " + strReaderName;
                    this.rp.InvludeBadgeNumber = this.chkIncludeBadgeNumberReader.Checked;
                    setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.ReaderAccessListReport", BadgeReportType.ReaderAccessListReport);
                }
                else if (rgAccessList.SelectedIndex == 1 && cmbAccessGroupList.SelectedItemIndex != -1) // Access Group selected
                {
                    int iAccessGroup = Convert.ToInt32(cmbAccessGroupList.SelectedValue);
                    string strAccessGroupName = cmbAccessGroupList.SelectedItem.Text;
                    // Same enabled-badge filtering as the reader report, driven by the
                    // access-group checkbox pair.
                    oSet = EnabledBadgeFilter(_ReportController.GetAccessGroupListReport(iAccessGroup), chkIncludeDisabledBadgeNumberAG.Checked);
                    if (!IsDataExist(oSet, asyncPanel)) return;

                    _sreportTitle = "Badge Holders having Access Group: " + strAccessGroupName;
                    rp.InvludeBadgeNumber = chkIncludeBadgeNumberAG.Checked;
                    setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.AccessGroupListReport", BadgeReportType.AccessGroupListReport);
                }
                else if (rgAccessList.SelectedIndex == 2 && cmbBadgeHolderName.SelectedItemIndex != -1) // Badge holder selected
                {
                    // Badge-holder report. The combo value "Badge,Facility", e.g. "123,7", is
                    // split into badge 123 and facility 7, and the name is the text before "(",
                    // e.g. "Doe, Jane". The rows fetched for the badge are narrowed to that
                    // facility.
                    ulong iHandleNo = 0;
                    uint iFacility = 0;
                    string strBadgeName = string.Empty;
                    try
                    {
                        string strHandleNoAndFacility = cmbBadgeHolderName.SelectedValue;
                        if (!string.IsNullOrEmpty(strHandleNoAndFacility))
                        {
                            iHandleNo = Convert.ToUInt64(strHandleNoAndFacility.Split(",".ToCharArray())[0]);
                            iFacility = Convert.ToUInt32(strHandleNoAndFacility.Split(",".ToCharArray())[1]);
                            strBadgeName = cmbBadgeHolderName.SelectedItem.Text.Split('(')[0].Trim();

                            DataSet dsTempResult = _ReportController.GetBadgeHolderNameReport(iHandleNo);
                            if (MiscUtils.GotData(dsTempResult))
                            {
                                oSet = new DataSet();
                                // The lookup is by badge number alone, so rows are narrowed to the
                                // chosen facility; no match leaves oSet with no tables.
                                DataRow[] rows = dsTempResult.Tables[0].Select("BadgeID=" + iHandleNo + " AND Facility=" + iFacility);
                                if (rows != null && rows.Length > 0)
                                {
                                    oSet.Tables.Add(rows.CopyToDataTable());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse or lookup failure shows the exception text and abandons the
                        // preview.
                        ShowMessage(ex.Message, asyncPanel);
                        return;
                    }

                    if (!IsDataExist(oSet, asyncPanel)) return;

                    // The title is the localized prefix followed by name, badge and facility, e.g.
                    // "Doe, Jane (123, 7)".
                    _sreportTitle = string.Format("{0} {1} ({2}, {3})", LanguageLoader.GetText("String_Rdr_Access_List"), strBadgeName, iHandleNo, iFacility);
                    setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.BadgeHolderNameReport", BadgeReportType.BadgeHolderNameReport);
                }
                else
                {
                    // Reached when the chosen access-list type has no item selected in its combo.
                    ShowMessage("No such record in the system", asyncPanel);
                    return;
                }
            }
            else if (UltraWebTab11.SelectedIndex == 0)
            {
                // Personnel report: at least one criterion is required before any query runs.
                if (!this.IsUserSelectReportCriteria())
                {
                    ShowMessage(LanguageLoader.GetText("Report_Badges_PleaseSelectReportCriteria"), asyncPanel);
                    return;
                }
                _bShowReportStructure = chkPersonnelRportStructure.Checked;
                // Personnel Badges Report Selected

                Hashtable htSearchCriterias = new Hashtable();
                // With the range checkbox on, each non-empty bound is added as an unsigned number;
                // with it off both bounds are added as 0.
                if (chkBadges.Checked)
                {
                    if (!string.IsNullOrEmpty(spinBadgeFrom.Value.ToString()))
                    {
                        htSearchCriterias.Add("Badge From", Convert.ToUInt64(spinBadgeFrom.Value));
                    }
                    if (!string.IsNullOrEmpty(spinBadgeTo.Value.ToString()))
                    {
                        htSearchCriterias.Add("Badge To", Convert.ToUInt64(spinBadgeTo.Value));
                    }
                }
                else
                {
                    htSearchCriterias.Add("Badge From", 0);
                    htSearchCriterias.Add("Badge To", 0);
                }
                // For each combo criterion, -1 is passed when its checkbox is off or nothing is
                // selected, otherwise the selected id.
                htSearchCriterias.Add("Access Group", (chkAccessGroup.Checked && cmbAccessGroup.SelectedItemIndex != -1) ? Convert.ToInt32(cmbAccessGroup.SelectedValue) : -1);
                htSearchCriterias.Add("Shunt Group", (chkAlarmShuntGroup.Checked && cmbAlarmShuntGroup.SelectedItemIndex != -1) ? Convert.ToInt32(cmbAlarmShuntGroup.SelectedValue) : -1);
                htSearchCriterias.Add("DepartmentID", (chkDepartment.Checked && cmbDepartment.SelectedItemIndex != -1) ? Convert.ToInt32(cmbDepartment.SelectedValue) : -1);
                htSearchCriterias.Add("LocationID", (chkLocation.Checked && cmbLocation.SelectedItemIndex != -1) ? Convert.ToInt32(cmbLocation.SelectedValue) : -1);


                // All eight flags are added as false first so every key always exists, then
                // flipped below for selected items.
                htSearchCriterias.Add("Or Enabled", false);
                htSearchCriterias.Add("Or Disabled", false);
                htSearchCriterias.Add("Or Tracked", false);
                htSearchCriterias.Add("Or Resident", false);
                htSearchCriterias.Add("Or Nonresident", false);
                htSearchCriterias.Add("Or Escort", false);
                htSearchCriterias.Add("Or Door Shunt", false);
                htSearchCriterias.Add("Or Dedicated", false);

                foreach (System.Web.UI.WebControls.ListItem wli in clbAditionalCriteria.Items)
                {
                    if (wli.Selected)
                    {
                        // Item values 1 to 8 select the flag; a value outside that range sets
                        // nothing, and a non-numeric value throws.
                        switch (Convert.ToInt32(wli.Value))
                        {
                            case 1:
                                htSearchCriterias["Or Enabled"] = true;
                                break;
                            case 2:
                                htSearchCriterias["Or Disabled"] = true;
                                break;
                            case 3:
                                htSearchCriterias["Or Tracked"] = true;
                                break;
                            case 4:
                                htSearchCriterias["Or Resident"] = true;
                                break;
                            case 5:
                                htSearchCriterias["Or Nonresident"] = true;
                                break;
                            case 6:
                                htSearchCriterias["Or Escort"] = true;
                                break;
                            case 7:
                                htSearchCriterias["Or Door Shunt"] = true;
                                break;
                            case 8:
                                htSearchCriterias["Or Dedicated"] = true;
                                break;
                        }
                    }
                }
                if (chkDateActivation.Checked)
                {
                    dateActivation.Nullable = false;
                }
                if (chkDateDeactivation.Checked)
                {
                    dateDeactivation.Nullable = false;
                }
                if (chkDateHire.Checked)
                {
                    dateHire.Nullable = false;
                }
                if (chkDateLastEdit.Checked)
                {
                    dateLastEdit.Nullable = false;
                }
                if (chkDateUnused.Checked)
                {
                    dateUnused.Nullable = false;
                }

                // Checked dates are formatted with an explicit en-US culture as "MM/dd/yyyy
                // HH:mm:ss", so the string does not depend on the server's culture; unchecked
                // dates are passed as empty strings.
                htSearchCriterias.Add("Date Activation", (chkDateActivation.Checked && dateActivation.Text != null) ? Convert.ToDateTime(dateActivation.Value).ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                htSearchCriterias.Add("Date Deactivation", (chkDateDeactivation.Checked && dateDeactivation.Text != null) ? Convert.ToDateTime(dateDeactivation.Value).ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                htSearchCriterias.Add("Date Hire", (chkDateHire.Checked && dateHire.Text != null) ? Convert.ToDateTime(dateHire.Value).ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                htSearchCriterias.Add("Date Last Edit", (chkDateLastEdit.Checked && dateLastEdit.Text != null) ? Convert.ToDateTime(dateLastEdit.Value).ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");
                htSearchCriterias.Add("Date Unused", (chkDateUnused.Checked && dateUnused.Text != null) ? Convert.ToDateTime(dateUnused.Value).ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-us")) : "");



                // The extra conditions from the advanced search are read from session and their
                // ListText values joined with no separator.
                string strAdditionalCriteria = "";
                if (Session["RL_Badge_AS-Conditions"] != null)
                {
                    DataTable dt = Session["RL_Badge_AS-Conditions"] as DataTable;
                    if (dt != null)
                    {
                        StringBuilder sbCrit = new StringBuilder("");
                        foreach (DataRow dr in dt.Rows)
                        {
                            sbCrit.Append(dr["ListText"].ToString());
                        }
                        strAdditionalCriteria = sbCrit.ToString();
                    }
                }

                // The sort text becomes DataView.Sort in MakeReportDataByChunk, so it must name
                // columns of the report table; empty means the returned order is kept.
                string strOrderCriteria = "";
                if (!String.IsNullOrEmpty(txtSortCriteria.Text))
                    strOrderCriteria = txtSortCriteria.Text;

                // Content positions pick the template: 0 minimal, 1 with personnel, 2 all data, 3
                // user fields, 4 compressed. Each case fetches through MakeReportDataByChunk with
                // the same position and takes the title from the title box.
                switch (rgReportContent.SelectedIndex)
                {
                    case 0: //Minimum Badge Report
                        oSet = MakeReportDataByChunk(this.rgReportContent.SelectedIndex, htSearchCriterias, strAdditionalCriteria, strOrderCriteria);
                        if (!IsDataExist(oSet, asyncPanel)) return;

                        _sreportTitle = tbReportTitle.Text.Equals(string.Empty) ? "" : tbReportTitle.Text;
                        setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.MinimalBadgeReport", BadgeReportType.MinimalBadgeReport);

                        break;
                    case 1: //With Personnel
                        oSet = MakeReportDataByChunk(this.rgReportContent.SelectedIndex, htSearchCriterias, strAdditionalCriteria, strOrderCriteria);
                        if (!IsDataExist(oSet, asyncPanel)) return;

                        _sreportTitle = tbReportTitle.Text.Equals(string.Empty) ? "" : tbReportTitle.Text;
                        setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.WithPersonnelBadgeReport", BadgeReportType.WithPersonnelBadgeReport);

                        break;
                    case 2: //All Data
                        oSet = MakeReportDataByChunk(this.rgReportContent.SelectedIndex, htSearchCriterias, strAdditionalCriteria, strOrderCriteria);
                        if (!IsDataExist(oSet, asyncPanel)) return;
                        // The all-data template is told whether user fields exist by checking for
                        // the UFieldSet1 column, which MakeCustomFields adds only when custom
                        // field rows were found.
                        rp.UserField = oSet.Tables[0].Columns.Contains("UFieldSet1") ? 1 : 0;
                        _sreportTitle = tbReportTitle.Text.Equals(string.Empty) ? "" : tbReportTitle.Text;
                        setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.AllDataBadgeReport", BadgeReportType.AllDataBadgeReport);
                        break;
                    case 3://UserField
                        oSet = MakeReportDataByChunk(this.rgReportContent.SelectedIndex, htSearchCriterias, strAdditionalCriteria, strOrderCriteria);
                        if (!IsDataExist(oSet, asyncPanel)) return;

                        _sreportTitle = tbReportTitle.Text.Equals(string.Empty) ? "" : tbReportTitle.Text;
                        setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.UserFieldsBadgeReport", BadgeReportType.UserFieldsBadgeReport);
                        break;
                    case 4:
                        oSet = MakeReportDataByChunk(this.rgReportContent.SelectedIndex, htSearchCriterias, strAdditionalCriteria, strOrderCriteria);
                        if (!IsDataExist(oSet, asyncPanel)) return;
                        _sreportTitle = tbReportTitle.Text.Equals(string.Empty) ? "" : tbReportTitle.Text;
                        
                        setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.CompressedReport", BadgeReportType.CompressedReport);
                        break;

                }
            }
            else if (UltraWebTab11.SelectedIndex == 2)
            {
                // First In Areas

                if (lstFirstInLockdownAreas.SelectedIndex < 0)
                {
                    ShowMessage(LanguageLoader.GetText("String_No_Areas_selected"), asyncPanel);
                    return;
                }

                _bShowReportStructure = chkPersonnelRportStructure.Checked;
                string areas = string.Empty;
                string areaCriteria = string.Empty;
                string badgeProperty = string.Empty;
                string badgePropertyValue = string.Empty;
                foreach (System.Web.UI.WebControls.ListItem wli in lstFirstInLockdownAreas.Items)
                {
                    if (wli.Selected)
                    {
                        // Each selected area adds " OR (Area.AreaNo = n)", and the leading " OR "
                        // is cut off when the query is built. Example: areas 3 and 5 give
                        // "(Area.AreaNo = 3) OR (Area.AreaNo = 5)". Area names build
                        // ",North,South", trimmed to "North,South" for rp.Areas.
                        areaCriteria = String.Format("{0} OR (Area.AreaNo = {1})", areaCriteria, wli.Value);
                        areas = areas + "," + wli.Text;
                    }
                }

                if (chkBadgeFilter.Checked)
                {
                    // The filter passes the property key, e.g. "Department", and the shown text of
                    // the value rather than its ValueMember.
                    badgeProperty = ddlBadgeProperty.SelectedItemIndex != -1 ? ddlBadgeProperty.SelectedItem.Value : "";
                    if (ddlBadgePropertyValue.SelectedItem != null)
                        badgePropertyValue = ddlBadgePropertyValue.SelectedItemIndex != -1 ? ddlBadgePropertyValue.SelectedItem.Text : "";
                    else
                        badgePropertyValue = string.Empty;
                }

                // An empty editor falls back to the current time. The "/" in the format is the
                // current culture's date separator, and ParseExact below uses the same culture, so
                // the text converts back to the same date.
                string dateFrom = string.Format("{0:MM/dd/yyyy}", string.IsNullOrEmpty(dtpDateFrom.Text) ? System.DateTime.Now : Convert.ToDateTime(dtpDateFrom.Value));
                string dateTo = string.Format("{0:MM/dd/yyyy}", string.IsNullOrEmpty(dtpDateTo.Text) ? System.DateTime.Now : Convert.ToDateTime(dtpDateTo.Value));

                // The selection check above guarantees at least one area, so areaCriteria is long
                // enough for Substring(4).
                oSet = _ReportController.GetAreaAccessListReport(areaCriteria.Substring(4), dateFrom, dateTo, badgeProperty, badgePropertyValue);
                if (!IsDataExist(oSet, asyncPanel)) return;
                _sreportTitle = tbReportTitle.Text.Equals(string.Empty) ? "" : tbReportTitle.Text;
                setReportData(ref rp, oSet, _sreportTitle, "VelriRex.Reports", "VelriRex.Reports.Badges.CrystalTemplate.FirstInAreaAccessReport", BadgeReportType.FirstInAreaReport);
                

                // These values are set after setReportData, which does not touch them; the
                // include-report text is the shown label of the chosen property, or empty.
                rp.IncludeReport = chkIncludeReport.Checked && ddlIncludeReport.SelectedItemIndex != -1 ? ddlIncludeReport.SelectedItem.Text : string.Empty;
                rp.Areas = areas.Substring(1);
                rp.DateFrom = DateTime.ParseExact(dateFrom, "MM/dd/yyyy", CultureInfo.CurrentCulture);
                rp.DateTo = DateTime.ParseExact(dateTo, "MM/dd/yyyy", CultureInfo.CurrentCulture);

            }

            // Each preview gets its own session entry under a new GUID, passed to
            // ReportViewer.aspx as the Name query value.
            Guid guid = Guid.NewGuid();
            string rpName = "ReportDocument" + guid.ToString();
            this.rp.TimeFormat = _ReportController.TimeFormatType;
            Session[rpName] = this.rp;
            int tabCount;
            // tbCount returns the position of the first disabled tab after the configuration tab,
            // which becomes the new preview tab.
            tabCount = tbCount();
            ContentTabItem tabPreview = UltraWebTab1.Tabs[tabCount];
            tabPreview.Enabled = true;
            tabPreview.Hidden = false;
            tabPreview.Key = "key" + tabCount;
            // The tab caption embeds a close button whose handler calls closeTab with this tab's
            // key; the key is wrapped in &quot; entities because the attribute itself is
            // single-quoted.
            tabPreview.Text = LanguageLoader.GetText("Report_Preview") + "<button type='button' style='color:black;border-style:none;background-color:rgb(228, 236, 247);cursor:pointer;' onclick='closeTab(&quot;" + tabPreview.Key + "&quot;)' ontouchend='closeTab(&quot;" + tabPreview.Key + "&quot;)'>X</button>";
            tabPreview.ContentUrl = "ReportViewer.aspx?Name=" + rpName;
            tabPreview.CssClass = "iPadScroll";
            UltraWebTab1.SelectedIndex = tabCount;
            // Stored in ViewState; tbCount does not read it and finds the free tab by scanning
            // enabled states.
            TabCount++;

    }

    /// <summary>
    /// Fetches personnel badge data for one report type and prepares it for the template. Rows
    /// start at the "Badge From" value when the range is on, else at badge 1. The first table is
    /// sorted, access-group and user-field text columns are added, and the result is returned with
    /// the prepared table appended last.
    /// </summary>
    private DataSet MakeReportDataByChunk(int PersonnelReportType, Hashtable searchCriteria, string additionalSearchCriteria, string orderCriteria)
    {
        DataSet resultDataset = null;
        long initialPageBadge = 1;

        if (chkBadges.Checked)
        {
            long currentPageBadgeId = 1;

            // Reads the spin editor's text; text that does not parse as a long keeps the start at
            // 1.
            if (long.TryParse(spinBadgeFrom.Text, out currentPageBadgeId))
                initialPageBadge = currentPageBadgeId;
        }

        DataSet returnSet = null;
        int chunkCount = 0;
        // Hashtable.Add throws on a duplicate key, so any earlier PageBadge entry is removed
        // first.
        if(searchCriteria.ContainsKey("PageBadge"))
            searchCriteria.Remove("PageBadge");
        searchCriteria.Add("PageBadge", initialPageBadge);

        // Types 0 and 1 share one query and differ only in template; 2, 3 and 4 each have their
        // own, and any other value leaves returnSet null.
        switch (PersonnelReportType)
        {
            case 0:
                returnSet = _ReportController.GetPersonnelBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                break;
            case 1:
                returnSet = _ReportController.GetPersonnelBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                break;
            case 2:
                returnSet = _ReportController.GetPersonnelBadgeReportAll(searchCriteria, additionalSearchCriteria, orderCriteria);
                break;
            case 3:
                returnSet = _ReportController.GetUserFieldBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                break;
            case 4:
                returnSet = _ReportController.GetCompressedBadgeReport(searchCriteria, additionalSearchCriteria, orderCriteria);
                break;
        }
        

        // chunkCount is 0 here, so the result becomes resultDataset directly; the merge path
        // appends the first two tables (and a third when present) onto an earlier result.
        if (MiscUtils.GotData(returnSet))
        {
            // Continue collecting data
            if (chunkCount > 0 && PersonnelReportType < 4)
            {
                resultDataset.Tables[0].Merge(returnSet.Tables[0]);
                resultDataset.Tables[1].Merge(returnSet.Tables[1]);
                if (returnSet.Tables.Count > 2)
                    resultDataset.Tables[2].Merge(returnSet.Tables[2]);
                // Records the highest BadgeID returned; one is added after this block.
                initialPageBadge = Convert.ToInt64(returnSet.Tables[0].AsEnumerable().Max(row => row["BadgeID"]));
            }
            else
            {
                resultDataset = returnSet;
                initialPageBadge = Convert.ToInt64(returnSet.Tables[0].AsEnumerable().Max(row => row["BadgeID"]));
            }
        }

        chunkCount++;
        initialPageBadge = initialPageBadge + 1;

        // With no rows returned the null result reaches LinkPreview_Click, whose IsDataExist check
        // stops the preview.
        if (resultDataset == null)
            return resultDataset;

        try
        {
            // DataView.ToTable yields a new, sorted table that belongs to no DataSet, so it can be
            // added back to resultDataset at the end.
            resultDataset.Tables[0].DefaultView.Sort = orderCriteria;
            DataTable dtReportData = resultDataset.Tables[0].DefaultView.ToTable();
            // Copies are taken before the originals are removed below. Type 4 takes no
            // panel/reader copy, and only types 2 and 3 look for a CustomFields table.
            DataTable dtPanelReaderNo = PersonnelReportType.Equals(4) ? null : resultDataset.Tables[1].Copy();
            DataTable dtCustomFields = null;
            if (PersonnelReportType.Equals(2) || PersonnelReportType.Equals(3))
            {
                if (resultDataset.Tables.Contains("CustomFields"))
                {
                    dtCustomFields = resultDataset.Tables["CustomFields"].Copy();
                }
            }

            // The first two tables are dropped (a third for type 2), each removal only while
            // tables remain, and the sorted report table is appended afterwards.
            if (resultDataset.Tables.Count > 0)
                resultDataset.Tables.RemoveAt(0);   //except dtReportData
            if (resultDataset.Tables.Count > 0)
                resultDataset.Tables.RemoveAt(0);   // except dtPanelReaderNo;
            if (PersonnelReportType.Equals(2))
            {
                if (resultDataset.Tables.Count > 0)
                    resultDataset.Tables.RemoveAt(0);
            }
            // Holiday and shunt names are translated in the report table itself, since it is the
            // one bound to the template.
            VelriRex.Languages.LanguageLoader.TranslateTable(dtReportData, "String", "HolidayName");
            VelriRex.Languages.LanguageLoader.TranslateTable(dtReportData, "String", "ShuntName");

            // Types 0 to 2 get access-group text columns; types 2 and 3 get user-field text
            // columns.
            if (PersonnelReportType < 3)
            {
                if (dtReportData != null)
                {
                    MakeAccessGroups(dtReportData);
                }
            }

            if (PersonnelReportType.Equals(2) || PersonnelReportType.Equals(3))
            {
                if (dtCustomFields != null)
                {
                    MakeCustomFields(dtReportData, dtCustomFields);
                }
            }

            resultDataset.Tables.Add(dtReportData);
        }
        catch
        {
            // Pass the error on to the caller
            throw;
        }

        return resultDataset;
    }

    /// <summary>
    /// Adds UFieldSet1 and UFieldSet2 and fills them per badge from the custom field rows whose
    /// Badge and Facility equal the row's BadgeID and FacilityID. Fields alternate between the two
    /// columns, joined with &lt;br&gt;. Example: fields A, B, C go A and C to UFieldSet1 ("A  :
    /// a&lt;br&gt;C  : c") and B to UFieldSet2. Badges with no fields keep null.
    /// </summary>
    private void MakeCustomFields(DataTable dtSorted, DataTable dtCustomFields)
    {
        // Nothing is added when either table is empty.
        if (dtCustomFields.Rows.Count > 0 && dtSorted.Rows.Count > 0)
        {
            if (!dtSorted.Columns.Contains("UFieldSet1"))
                dtSorted.Columns.Add("UFieldSet1", typeof(string));

            if (!dtSorted.Columns.Contains("UFieldSet2"))
                dtSorted.Columns.Add("UFieldSet2", typeof(string));

            foreach (DataRow drCompleteData in dtSorted.Rows)
            {
                long iBadgeNo = MiscUtils.CheckInt64Null("BadgeID", drCompleteData);
                int iFacilityNo = MiscUtils.CheckIntNull("FacilityID", drCompleteData);
                StringBuilder sbCustomFieldList = new StringBuilder();
                StringBuilder sbCustomFieldList2 = new StringBuilder();

                // BadgeID and FacilityID are read with null-tolerant helpers before being placed
                // in the filter expression.
                DataRow[] drsInfo = dtCustomFields.Select("Badge=" + iBadgeNo + " and Facility=" + iFacilityNo);
                if (drsInfo.Length > 0)
                {
                    // not tested on how much user field can fit in the report pdf.
                    int iLength = drsInfo.Length;
                    for (int i = 0; i < drsInfo.Length; i++)
                    {
                        if (i % 2 == 0)
                        {
                            if (!string.IsNullOrEmpty(sbCustomFieldList.ToString()))
                                sbCustomFieldList.Append("<br>");
                            sbCustomFieldList.Append(MiscUtils.CheckStringNull("UserFieldName", drsInfo[i]) + "  : " + MiscUtils.CheckStringNull("UserFieldValue", drsInfo[i]));
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(sbCustomFieldList2.ToString()))
                                sbCustomFieldList2.Append("<br>");
                            sbCustomFieldList2.Append(MiscUtils.CheckStringNull("UserFieldName", drsInfo[i]) + "  : " + MiscUtils.CheckStringNull("UserFieldValue", drsInfo[i]));
                        }
                    }

                    drCompleteData["UFieldSet1"] = sbCustomFieldList.ToString();
                    drCompleteData["UFieldSet2"] = sbCustomFieldList2.ToString();
                }
            }

        }
    }
    /// <summary>
    /// Adds AccGrpSet1 and AccGrpSet2 listing each numbered access group slot from 1 to the
    /// configured maximum. Odd slots go to the first column and even slots to the second, each
    /// entry "n  name" followed by a red "expired" marker when its expiration date has passed.
    /// Example: with a maximum of 4, slots 1 and 3 fill the first column. Any exception is
    /// swallowed, leaving the columns as far as they were filled.
    /// </summary>
    private void MakeAccessGroups(DataTable dtReportData)
    {
        try
        {
            if (dtReportData != null && dtReportData.Rows.Count > 0)
            {
                // The slot count and the access group name list are fetched once per call, not per
                // row.
                int iMaxAg = VelriRex.BL.ClientDataHandler.ClientData.MaxAccessGroups();
                DataSet dsAgList = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet("AccessGroupList");
                if (!dtReportData.Columns.Contains("AccGrpSet1"))
                    dtReportData.Columns.Add("AccGrpSet1", typeof(string));

                if (!dtReportData.Columns.Contains("AccGrpSet2"))
                    dtReportData.Columns.Add("AccGrpSet2", typeof(string));
                foreach (DataRow drCompleteData in dtReportData.Rows)
                {
                    StringBuilder sbCustomFieldList1 = new StringBuilder();
                    StringBuilder sbCustomFieldList2 = new StringBuilder();

                    for (int i = 1; i <= iMaxAg; i++)
                    {
                        // Each slot reads its own accessgroupN and AGExpirationDateN columns, e.g.
                        // accessgroup3 and AGExpirationDate3.
                        int value = MiscUtils.CheckIntNull(String.Format("accessgroup{0}", i), drCompleteData);
                        string sExp = MiscUtils.CheckStringNull(String.Format("AGExpirationDate{0}", i), drCompleteData);
                        string strExpired = string.Empty;
                        //Access group is expired if the expiration date is set and the date is lesser than the current time
                        if (!string.IsNullOrEmpty(sExp.ToString()) &&
                            DateTime.Compare(Convert.ToDateTime(sExp), DateTime.UtcNow) < 0)
                        {
                            strExpired = "<font size='2' color='red'>" + VelriRex.Languages.LanguageLoader.GetText("String_Expired") + "</font>";
                        }
                        // Slot value 0 shows the localized no-access text; other values are looked
                        // up by number, and an unknown number gives an empty name.
                        string agName = value == 0 ? VelriRex.Languages.LanguageLoader.GetText("String_No_Access") : GetAgName(dsAgList, value);
                        if (i % 2 == 1)
                        {

                            if (!string.IsNullOrEmpty(sbCustomFieldList1.ToString()))
                                sbCustomFieldList1.Append("<br>");
                            sbCustomFieldList1.Append(i + "  " + agName + " " + strExpired);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(sbCustomFieldList2.ToString()))
                                sbCustomFieldList2.Append("<br>");
                            sbCustomFieldList2.Append(i + "  " + agName + " " + strExpired);
                        }
                    }
                    drCompleteData["AccGrpSet1"] = sbCustomFieldList1.ToString();
                    drCompleteData["AccGrpSet2"] = sbCustomFieldList2.ToString();
                }
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Returns the DisplayMember of the row whose ValueMember equals the number, cut to 30
    /// characters plus "..." when longer, so a 45-character name comes back 33 characters long.
    /// Missing data or no match gives an empty string.
    /// </summary>
    private string GetAgName(DataSet dsAg, int agNo)
    {
        string returnVal = string.Empty;
        if (MiscUtils.GotData(dsAg))
        {
            DataRow[] drs = dsAg.Tables[0].Select("ValueMember = " + agNo);
            if (drs != null && drs.Length > 0)
            {
                returnVal = MiscUtils.CheckNull("DisplayMember", drs[0]);
                if (returnVal.Length > 30)
                    returnVal = returnVal.Substring(0, 30) + "...";
            }
        }
        return returnVal;
    }
    /// <summary>
    /// Counts the enabled tabs from position 1 upward and stops at the first disabled one,
    /// returning that position. Example: tabs 1 and 2 enabled and tab 3 disabled gives 3, the tab
    /// LinkPreview_Click opens next.
    /// </summary>
    private int tbCount()
    {
        int tabCount = 1;
        for (int ctab = 1; ctab <= UltraWebTab1.Tabs.Count; ctab++)
        {

            if (UltraWebTab1.Tabs[ctab] != null)
            {
                if (UltraWebTab1.Tabs[ctab].Enabled == false)
                    break;
                else
                    tabCount = tabCount + 1;
            }
        }
        return tabCount;
    }
    /// <summary>
    /// Reformats date columns row by row through FormatDateTimeExt, then copies data, title,
    /// template and report type into the parameter. Each date pair is formatted only when both of
    /// its columns exist, so templates without them are left as they are. A null or empty set is
    /// still assigned to rp.ReportData.
    /// </summary>
    private void setReportData(ref ReportParameter rp, DataSet oSet, string reportTitle, string reportDllName, string reportTemplateName, BadgeReportType reportName)
    {
        if (oSet != null)
        {
            if (oSet.Tables.Count > 0)
            {
                if (oSet.Tables[0].Rows.Count > 0)
                {
                    // ValidateOn and InvalidateOn are handled only as a pair, as are LVAccessDate
                    // and HireDate; LastEdited stands alone.
                    bool hasValidateOn = oSet.Tables[0].Columns.Contains("ValidateOn") && oSet.Tables[0].Columns.Contains("InvalidateOn");
                    bool hasLastCedentialEdited = oSet.Tables[0].Columns.Contains("LastEdited");
                    bool hasLVDateHireDate = oSet.Tables[0].Columns.Contains("LVAccessDate") && oSet.Tables[0].Columns.Contains("HireDate");

                    foreach (DataRow drForValidateDateTime in oSet.Tables[0].Rows)
                    {
                        if (hasValidateOn)
                        {
                            FormatDateTimeExt(drForValidateDateTime, "ValidateOn");
                            FormatDateTimeExt(drForValidateDateTime, "InvalidateOn");
                        }

                        if (hasLastCedentialEdited)
                        {
                            FormatDateTimeExt(drForValidateDateTime, "LastEdited");
                        }

                        if (hasLVDateHireDate)
                        {
                            FormatDateTimeExt(drForValidateDateTime, "LVAccessDate");
                            FormatDateTimeExt(drForValidateDateTime, "HireDate");
                        }
                    }
                }
            }

        }
        rp.ReportData = oSet;
        rp.ReportTitle = reportTitle;
        rp.ReportDllName = reportDllName;
        rp.ReportTemplateName = reportTemplateName;
        // Every report from this screen is tagged as a badge report; the badge report type tells
        // templates apart.
        rp.ReportName = ReportName.Badge;
        rp.ShowReportStructure = _bShowReportStructure;
        rp.BadgeReportType = reportName;

        // The print time uses the 24-hour or 12-hour report format according to the flag
        // LinkPreview_Click set on the controller.
        rp.PrintDateTime = _ReportController.Is24HourTimeFormat ? 
            System.DateTime.Now.ToString(VelriRex.Languages.LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND) :
            System.DateTime.Now.ToString(VelriRex.Languages.LanguageHelper.GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND);
    }
    #endregion

    #region "Set Security"
    /// <summary>
    /// Screen key that FieldSecurity uses to look up the permissions of this page's controls.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Report Badges";
        }
    }
    /// <summary>
    /// Registers each guarded control under a permission name, then stores the object in ViewState
    /// so Page_Load can apply it on every request. Several controls share "Report Criteria" or
    /// "Badge Filter" and are therefore switched together. Objects kept in ViewState must be
    /// serializable.
    /// </summary>
    private void SetSecurityKeys()
    {

        FieldSecurity fieldSecurity = new FieldSecurity();

        fieldSecurity.ScreenKey = SecreenName;

        fieldSecurity.SetSecurityKey(this.gboBadgeCriteria, "Badge Criteria");
        fieldSecurity.SetSecurityKey(this.chkBadges, "Badges");
        fieldSecurity.SetSecurityKey(this.chkAccessGroup, "Access Group");
        fieldSecurity.SetSecurityKey(this.chkDepartment, "Department");
        fieldSecurity.SetSecurityKey(this.chkLocation, "Location");
        fieldSecurity.SetSecurityKey(this.chkAlarmShuntGroup, "Alarm Shunt Group");
        fieldSecurity.SetSecurityKey(this.clbAditionalCriteria, "Aditional Criteria List");

        fieldSecurity.SetSecurityKey(this.gboDateRanges, "Date Ranges");
        fieldSecurity.SetSecurityKey(this.chkDateActivation, "Activation");
        fieldSecurity.SetSecurityKey(this.chkDateDeactivation, "Deactivation");
        fieldSecurity.SetSecurityKey(this.chkDateHire, "Date Hired");
        fieldSecurity.SetSecurityKey(this.chkDateLastEdit, "Last Edit");
        fieldSecurity.SetSecurityKey(this.chkDateUnused, "Unused Badges Since");

        fieldSecurity.SetSecurityKey(this.gboAdvanceOption, "Output Conditions");
        fieldSecurity.SetSecurityKey(this.btnAdvanceSearch, "Other Search Criteria");
        fieldSecurity.SetSecurityKey(this.btnSortCriteria, "Change Sort Criteria");

        fieldSecurity.SetSecurityKey(this.gboReportCriteria, "Report Criteria");
        fieldSecurity.SetSecurityKey(this.gboAccessListSelection, "Select a report type");
        fieldSecurity.SetSecurityKey(this.lblReportTitle, "Report Criteria");
        fieldSecurity.SetSecurityKey(this.tbReportTitle, "Report Criteria");
        fieldSecurity.SetSecurityKey(this.chkPersonnelRportStructure, "Report Criteria");
        fieldSecurity.SetSecurityKey(this.lblWindowOpen, "Report Criteria");
        fieldSecurity.SetSecurityKey(this.chk24HourTimeFormat, "Report Criteria");
        fieldSecurity.SetSecurityKey(this.WebGroupBox3, "Date Range");
        fieldSecurity.SetSecurityKey(this.WebGroupBox2, "First-In Lockdown Areas");
        fieldSecurity.SetSecurityKey(this.chkBadgeFilter, "Badge Filter");
        fieldSecurity.SetSecurityKey(this.ddlBadgeProperty, "Badge Filter");
        fieldSecurity.SetSecurityKey(this.ddlBadgePropertyValue, "Badge Filter");
        fieldSecurity.SetSecurityKey(this.chkIncludeReport, "Include in Report");
        fieldSecurity.SetSecurityKey(this.ddlIncludeReport, "Include in Report");
        fieldSecurity.SetSecurityKey(this.ddlIncludeDatabase, "Include Database");
        fieldSecurity.SetSecurityKey(this.lblIncludeDatabase, "Include Database");
        fieldSecurity.SetSecurityKey(this.WebGroupBox1, "Area Include in Report");
        fieldSecurity.SetSecurityKey(this.lblBadgeProperty, "Badge Property");
        fieldSecurity.SetSecurityKey(this.lblPropertyValue, "Property Value");
        this.ViewState["fieldSecurity"] = fieldSecurity;

    }
    #endregion 
    #endregion
}
