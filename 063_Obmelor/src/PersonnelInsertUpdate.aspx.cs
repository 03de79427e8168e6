/*
 * Drives the page that creates or edits one person and badge record. On first load it builds a
 * PersonnelController, stores it in Session["Controller"] and binds the DataSet held in the
 * controller's WriteData (Person, Badge, BadgeAccess, AccGrp and lookup tables) to the tabs.
 * Postbacks reuse that session controller. Save copies every control back into the same DataSet,
 * checks dates, badge uniqueness, holiday counts and access groups, then saves through the
 * controller. After that it adjusts partitions, the dedicated access group's panels and the badge
 * photo. A client callback checks for duplicate badge and facility numbers while the user types,
 * and SetUpData must run first in each request because every other member reads _controller.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using UI = System.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.EditorControls;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

using VelriRex.KnownObjects;
using Infragistics.WebUI.WebDataInput;
using Infragistics.WebUI.Misc;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using CardAccess.Cache;
using Infragistics.Web.UI.LayoutControls;

using Infragistics.Web.UI.MiscControls;
using VelriRex.Languages;
using System.Text;

using System.Web.Script.Serialization;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


public partial class Personnel_PersonnelInsertUpdate : BasePage, System.Web.SessionState.IRequiresSessionState, ICallbackEventHandler
{
    #region Enums

    /// <summary>
    /// Both is 3, which is the bitwise OR of Person (1) and Badge (2), so the values can be tested
    /// as flags.
    /// </summary>
    private enum EditModeType
    {
        None = 0,
        Person = 1,
        Badge = 2,
        Both = 3
    }

    #endregion

    #region BasePage Override

    #region Properties

    /// <summary>
    /// Hides the base Profile with a cast of Context.Profile; the cast throws InvalidCastException
    /// when the profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Casts Context.ApplicationInstance to the generated global application class; the cast throws
    /// if the running application object is of another type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }


    #endregion Properties
    #region Methods

    #endregion Methods

    #endregion BasePage Override

    #region Properties

    /// <summary>
    /// Set by SetUpData on every request: a new instance on first load, the session instance on
    /// postbacks. It stays null when a postback finds no controller in the session.
    /// </summary>
    private Obmelor.Web.Controllers.PersonnelController _controller = null;

    /// <summary>
    /// Number of the dedicated access group. As a page field it starts at 0 on every request, so
    /// the methods that need it across postbacks read it back from Session["nextAccessGroupNo"] or
    /// from the badge access table.
    /// </summary>
    private int nextAccessGroupNo;
    /// <summary>
    /// Display name of the dedicated access group. DoDedicatedAccess builds it as "Badge " plus the
    /// badge number, and SetDedicatedAccess reads it from the controller, falling back to the group
    /// number.
    /// </summary>
    private string dedicatedAccessGroupName;
    /// <summary>
    /// Together with facilityBeforeNew, holds the controller's badge and facility as
    /// PreAddNewToView captured them just before a new record is prepared.
    /// </summary>
    private long badgeBeforeNew;
    private int facilityBeforeNew;

    /// <summary>
    /// Read from ClientData once per request, when the page object is constructed, and exposed to
    /// the markup through BadgeLen.
    /// </summary>
    int _badgeLen = ClientData.BadgeLen();
    public int BadgeLen
    {
        get { return _badgeLen; }
    }

    /// <summary>
    /// This and the following message fields start empty. SetLanguageResource fills them only on
    /// the first load, from Page_PreRender, so on postbacks the properties return empty strings.
    /// </summary>
    string _validPIVIData = string.Empty;
    public string ValidPIVIData
    {
        get { return _validPIVIData; }
    }

    string badgeTooLarge = string.Empty;
    public string BadgeTooLarge
    {
        get { return badgeTooLarge; }
    }

    /// <summary>
    /// Filled by SetupBusinessRules on every load; when true, the matching text boxes are switched
    /// to password mode.
    /// </summary>
    protected bool hideSSN;
    protected bool hidePinCode;

    /// <summary>
    /// Reads the system setting on every call rather than caching it. SetupFacBadge and
    /// BindDataFromControls both test it to choose between the split facility/badge boxes and the
    /// plain badge box.
    /// </summary>
    public bool FacBadge
    {
        get { return ClientData.SystemSettings().FacBadge; }
    }

    string maxDigit = string.Empty;
    public string MaxDigit
    { get { return maxDigit; } }

    string facLarge = string.Empty;
    public string FACLarge
    {
        get { return facLarge; }
    }

    string _zeroBadge = string.Empty;
    public string ZeroBadge
    {
        get { return _zeroBadge; }
    }

    string _badgeExist = string.Empty;
    public string BadgeExist
    {
        get { return _badgeExist; }
    }

    private string _deleteAccGrp = string.Empty;
    public string DeleteAccGrp { get { return _deleteAccGrp; } }

    string _SSNCfmMsg = string.Empty;
    public string SSNCfmMsg
    {
        get { return _SSNCfmMsg; }
    }

    string _pinCodecfmMsg = string.Empty;
    public string PinCodecfmMsg
    {
        get { return _pinCodecfmMsg; }
    }

    string _reEnterPin = string.Empty;
    public string ReEnterPin
    {
        get { return _reEnterPin; }
    }

    string _reEnterSSN = string.Empty;
    public string ReEnterSSN
    {
        get { return _reEnterSSN; }
    }

    string _lastNameErrMsg = string.Empty;
    public string LastNameErrMsg
    {
        get { return _lastNameErrMsg; }
    }

    string _badgeNo = string.Empty;
    public string BadgeNo
    {
        get { return _badgeNo; }
    }

    string _badgeCredential = string.Empty;
    public string BadgeCredential
    {
        get { return _badgeCredential; }
    }

    /// <summary>
    /// Unlike the cached message fields above, this and the following text properties are
    /// translated anew on every get, so they also return text on postbacks.
    /// </summary>
    public string Expiration
    {
        get { return LanguageLoader.GetText(LanguageConstants.PersonnelView_Expiration); }
    }


    public string ExpirationPassed
    {
        get { return LanguageLoader.GetText(LanguageConstants.PersonnelView_Expiration_Passed); }
    }


    public string Activation
    {
        get { return LanguageLoader.GetText(LanguageConstants.PersonnelView_Activation); }
    }

    public string DisableEnable
    {
        get { return LanguageLoader.GetText(LanguageConstants.PersonnelView_Badge_DisableEnable); }
    }

    public string ActivationDate
    {
        get { return LanguageLoader.GetText(LanguageConstants.PersonnelView_ActivationDate); }
    }

    public string ExpirationDate
    {
        get { return LanguageLoader.GetText(LanguageConstants.String_ExpirationDate); }
    }

    /// <summary>
    /// Assigned in SetLanguageResource. Because that runs only on the first load, the value is null
    /// on postbacks.
    /// </summary>
    public string DeactivateAlarmShunts { get; set; }

    public string ActivateAlarmShunts { get; set; }

    public string DedicatedAccessWarn
    {
        get { return LanguageLoader.GetText(LanguageConstants.PersoalView_String_DedicatedAccessWarn); }
    }
    #endregion Properties



    #region Controller

    /// <summary>
    /// Read-only access to the controller that SetUpData placed in _controller; it is null until
    /// SetUpData has run in the current request.
    /// </summary>
    public Obmelor.Web.Controllers.PersonnelController Controller
    {
        get { return _controller; }
    }

    /// <summary>
    /// Must run before any other member touches the controller. A postback takes the controller
    /// that the first load stored in the session. The first load starts from a flushed cache,
    /// builds a fresh controller and stores it. All later requests for this page therefore share
    /// one controller and its DataSet until clearSessions removes it.
    /// </summary>
    private void SetUpData()
    {
        if (Page.IsPostBack)
        {
            // The type test rejects both a missing entry and an entry of another type; either case
            // sends the user to the login page and leaves _controller null.
            if (Session["Controller"] != null && Session["Controller"] is Obmelor.Web.Controllers.PersonnelController)
                _controller = (Obmelor.Web.Controllers.PersonnelController)Session["Controller"];
            else
            {
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            // The cache is flushed before the system settings are reloaded, so the new controller
            // and the page see current settings rather than cached ones.
            ClientData.Cache.Flush();
            ClientData.LoadSystemSettings();
            _controller = new Obmelor.Web.Controllers.PersonnelController();
            Session["Controller"] = _controller;
            // The handler is attached only on the first load. On postbacks the session controller
            // keeps its subscription, which is bound to the page instance of that first request.
            _controller.setDataBindings += SetDataBindings;
        }
    }



    #endregion Controller

    #region OnLoad

    /// <summary>
    /// Called from Page_PreRender on the first load only. Control texts set here survive postbacks
    /// through view state, but the plain string fields do not, which is why the client messages are
    /// empty after a postback. The later assignment in PreRender also replaces label texts that
    /// PIVSetting wrote during Page_Load.
    /// </summary>
    private void SetLanguageResource()
    {
        _validPIVIData = LanguageLoader.GetText(LanguageConstants.PersonnelView_ValidPIVIData);
        badgeTooLarge = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeErrorTooLarge);
        maxDigit = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeErrorMaxDigits);
        facLarge = LanguageLoader.GetText(LanguageConstants.PersonnelView_FacilityTooLarge);
        _zeroBadge = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeZeroError);
        _badgeExist = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeExists);
        _deleteAccGrp = LanguageLoader.GetText(LanguageConstants.PersonnelView_DeleteAccessGroupPrompt);
        DeactivateAlarmShunts = LanguageLoader.GetText(LanguageConstants.PersonnelView_DeactivateAlarmShunts);
        ActivateAlarmShunts = LanguageLoader.GetText(LanguageConstants.PersonnelView_ActivateAlarmShunts);
        _SSNCfmMsg = LanguageLoader.GetText(LanguageConstants.PersonnelView_SSNNotConfirmed);
        _pinCodecfmMsg = LanguageLoader.GetText(LanguageConstants.PersonnelView_PINCodeNotConfirmed);
        _reEnterPin = LanguageLoader.GetText(LanguageConstants.PersonnelView_ReEnterPIN);
        _reEnterSSN = LanguageLoader.GetText(LanguageConstants.PersonnelView_ReEnterSSN);
        // The message comes out as the translated "validation failed" text, then " : ", then the
        // translated last-name label followed by the "is required" text.
        _lastNameErrMsg = string.Format(LanguageLoader.GetText(LanguageConstants.String_ValidationFailed) + " : {0}", LanguageLoader.GetText(LanguageConstants.String_Last_Name) + " " + LanguageLoader.GetText(LanguageConstants.String_IsRequired));

        //for tabs
        this.UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText(LanguageConstants.String_General);
        // The tab indexes follow their order in the markup. Index 4 is also the photo tab that
        // SetVisiblePhtoTab hides, so adding or moving a tab must keep these numbers in step.
        this.UltraWebTab1.Tabs[1].Text = LanguageLoader.GetText(LanguageConstants.String_Access_Groups);

        this.UltraWebTab1.Tabs[2].Text = LanguageLoader.GetText(LanguageConstants.String_Control);
        this.UltraWebTab1.Tabs[3].Text = LanguageLoader.GetText(LanguageConstants.String_Personal);
        this.UltraWebTab1.Tabs[4].Text = LanguageLoader.GetText(LanguageConstants.String_Photo);
        this.UltraWebTab1.Tabs[5].Text = LanguageLoader.GetText(LanguageConstants.ReaderView_Elevator);//Elevator

        // The chained assignment puts the same translated text on the label and into _badgeNo,
        // which the BadgeNo property exposes.
        lblBadgeNumber.Text = _badgeNo = LanguageLoader.GetText(LanguageConstants.String_BadgeNumber);
        lnkSendMobileCredential.Text = LanguageLoader.GetText(LanguageConstants.String_SendMobileCredential);
        _badgeCredential = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeCredential);
        lblFirstName.Text = LanguageLoader.GetText(LanguageConstants.String_First_Name);
        lblMiddleName.Text = LanguageLoader.GetText(LanguageConstants.String_MiddleName);
        lblLastName.Text = LanguageLoader.GetText(LanguageConstants.String_Last_Name);
        lblEmbossedID.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_EmbossedID);
        lblReIssue.Text = LanguageLoader.GetText(LanguageConstants.String_ReIssue);
        lblPINCode.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_PINCode);
        lblAccessTime.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_AccessTime);
        lblTELRATIXPermissions.Text = LanguageLoader.GetText(LanguageConstants.String_TELRATIX_Permissions);
        lblFacility.Text = LanguageLoader.GetText(LanguageConstants.String_Facility);
        lblBadgeUseLimit.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeUseLimit);
        lblHolidayCalendar.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_HolidayCalendar);
        lblActivationDate.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_ActivationDate);
        lblExpirationDate.Text = LanguageLoader.GetText(LanguageConstants.String_ExpirationDate);
        chkEnabled.Text = LanguageLoader.GetText(LanguageConstants.String_Enabled);
        chkTracked.Text = LanguageLoader.GetText(LanguageConstants.String_Tracked);
        chkEscorted.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_Escorted);
        chkStayonPanel.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_StayonPanel);
        chkInitialDownload.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_InitialDownload);
        chkVehicleTag.Text = LanguageLoader.GetText(LanguageConstants.String_VehicleTag);
        chkFirstInControl.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_FirstInControl);
        chkSupervisor.Text = LanguageLoader.GetText(LanguageConstants.String_Supervisor);
        chkExcludeFromPrivacyMode.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_ExcludeFromPrivacyMode);
        lblrePINCode.Text = LanguageLoader.GetText(LanguageConstants.String_ReType);
        lblReTypeSSN.Text = LanguageLoader.GetText(LanguageConstants.String_ReType);
        gboLastValidAccess.Text = LanguageLoader.GetText(LanguageConstants.Web_PersonnelView_LastValidAccess);
        lblAt.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_At);
        lblOn.Text = LanguageLoader.GetText(LanguageConstants.String_On);

        lblFacBadge.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_FacBadge);
        gboApbControl.Text = LanguageLoader.GetText(LanguageConstants.String_APBControl);
        gboAlarmShuntControl.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_AlarmShuntControl);
        gboCategoryCounters.Text = LanguageLoader.GetText(LanguageConstants.String_Category_Counters);
        chkDurationUse.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_DurationUse);
        chkExemptfromAPBAreaChecking.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_ExemptfromAPBAreaChecking);
        chkShuntByDesignatedReader.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_ShuntByDesignatedReader);
        rbSetINOUTonNextUse.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_SetINOUTonNextUse);
        rbAPBIn.Text = LanguageLoader.GetText(LanguageConstants.String_APBIn);
        rbAPBOut.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_APBOut);
        rbExemptfromAPB.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_ExemptfromAPB);
        rbInactive.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_Inactive);
        rbShunting.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_Shunting);
        lblInArea.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_InArea);
        lblShuntGroup.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_ShuntGroup);
        lnkCurrentState.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_CurrentState);

        lblSocSecNum.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_SocSecNum);
        lblCompanyID.Text = LanguageLoader.GetText(LanguageConstants.String_Company);
        lblDepartment.Text = LanguageLoader.GetText(LanguageConstants.String_Department);
        lblLocation.Text = LanguageLoader.GetText(LanguageConstants.String_Location);
        lblHireDate.Text = LanguageLoader.GetText(LanguageConstants.String_HireDate);
        lblSupervisor.Text = LanguageLoader.GetText(LanguageConstants.String_Supervisor);
        lblDateofBirth.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_DateofBirth);
        lblGender.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_Gender);

        lblPhone.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_Phone);
        lblPhoneExt.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_PhoneExt);
        lblVehicleMake.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_VehicleMake);
        lblLicensePlate.Text = LanguageLoader.GetText(LanguageConstants.PersonnelView_LicensePlate);
        lblRemarks.Text = LanguageLoader.GetText(LanguageConstants.String_Remarks);
        lblMiddleNamePersonal.Text = LanguageLoader.GetText(LanguageConstants.String_MiddleName);

        chkDedicatedAccess.Text = LanguageLoader.GetText(LanguageConstants.String_DedicatedAccess);
        lblAccessGroupName.Text = LanguageLoader.GetText(LanguageConstants.AccessGroupsView_AccessGroupName);
        lblTimeFormat.Text = LanguageLoader.GetText(LanguageConstants.String_TimeFormat);

        lblPartitionGroup.Text = LanguageLoader.GetText(LanguageConstants.String_Partitions);

        lnkImportPhoto.Text = LanguageLoader.GetText(LanguageConstants.PhotosOnlyView_ImportPhoto);
        lnkClearPhoto.Text = LanguageLoader.GetText(LanguageConstants.PhotosOnlyView_ClearPhoto);
        lnkExportPhoto.Text = LanguageLoader.GetText(LanguageConstants.PhotosOnlyView_ExportPhoto);
    }

    /// <summary>
    /// Gives the 16 category check boxes their default translated names. SetupCategories calls it
    /// first, so that threat-level descriptions can then replace some of these labels.
    /// </summary>
    private void SetCategoryCountersLanguage()
    {
        chkCategory1.Text = LanguageLoader.GetText(LanguageConstants.String_Category1);
        chkCategory2.Text = LanguageLoader.GetText(LanguageConstants.String_Category2);
        chkCategory3.Text = LanguageLoader.GetText(LanguageConstants.String_Category3);
        chkCategory4.Text = LanguageLoader.GetText(LanguageConstants.String_Category4);
        chkCategory5.Text = LanguageLoader.GetText(LanguageConstants.String_Category5);
        chkCategory6.Text = LanguageLoader.GetText(LanguageConstants.String_Category6);
        chkCategory7.Text = LanguageLoader.GetText(LanguageConstants.String_Category7);
        chkCategory8.Text = LanguageLoader.GetText(LanguageConstants.String_Category8);
        chkCategory9.Text = LanguageLoader.GetText(LanguageConstants.String_Category9);
        chkCategory10.Text = LanguageLoader.GetText(LanguageConstants.String_Category10);
        chkCategory11.Text = LanguageLoader.GetText(LanguageConstants.String_Category11);
        chkCategory12.Text = LanguageLoader.GetText(LanguageConstants.String_Category12);
        chkCategory13.Text = LanguageLoader.GetText(LanguageConstants.String_Category13);
        chkCategory14.Text = LanguageLoader.GetText(LanguageConstants.String_Category14);
        chkCategory15.Text = LanguageLoader.GetText(LanguageConstants.String_Category15);
        chkCategory16.Text = LanguageLoader.GetText(LanguageConstants.String_Category16);
    }

    /// <summary>
    /// Fills every tab from the controller's write DataSet and is the page's only binding step.
    /// Page_Load calls it for new records, AddNewBadge calls it for new badges, and the
    /// controller's setDataBindings event can also trigger it. Field security is applied last, so
    /// that its hiding and disabling wins over the visibility this method sets.
    /// </summary>
    private void SetDataBindings()
    {
        // With no controller or no write data there is nothing to bind, so the method leaves
        // without redirecting.
        if (_controller == null || _controller.bc.WriteData == null)
            return;
        // Partition loading and the security checks use this device type as the screen key.
        this.ScreenDeviceType = (int)Obmelor.LicenseHandler.DoorType.con;
        BusinessLayerClass bl = _controller.bc;
        DataSet ds = _controller.bc.WriteData.Data;
        bool facBadgeVisible = false;
        // When the main table has no rows the record cannot be shown, and the user is sent back to
        // the search page (the else at the end).
        if (MiscUtils.GotData(ds, bl.WriteData.MainTable))
        {
            DataTable typeTable;
            // Inside this block formatedResultSet first turns the stored UTC dates into local
            // time, so the editors show local values; BindDataFromControls converts them back with
            // ToUniversalTime when saving.
            if (ds.Tables.Count > 0)
            {
                //=============Convert Date Formats=============
                formatedResultSet(ds);

                // General Rgt Tab
                SetUpControls(txtFirstName, bl, "Person", "FrstName");
                SetUpControls(txtLastName, bl, "Person", "LastName");
                SetUpControls(txtMiddleName, bl, "Person", "MiddleName");
                SetUpControls(txtSocSecNum, bl, "Person", "SSN");
                // SSN and its re-typed copy are limited to 9 characters, and both phone fields to
                // 30.
                txtSocSecNum.MaxLength = 9;
                txtreSSN.MaxLength = 9;
                SetUpControls(txtPhone, bl, "Person", "ContPhone");
                txtPhone.MaxLength = 30;
                SetUpControls(txtPhoneExt, bl, "Person", "Phone");
                txtPhoneExt.MaxLength = 30;
                SetUpControls(txtVehicleMake, bl, "Person", "Vehicle");
                SetUpControls(txtLicensePlate, bl, "Person", "License");
                SetUpControls(txtRemarks, bl, "Person", "Remarks");
                // The personal-tab middle name shows the same Person.MiddleName column as the
                // general tab. On save only txtMiddleName is written back, so edits made in this
                // second box are not stored.
                SetUpControls(txtMiddleNamePersonal, bl, "Person", "MiddleName");
                SetUpControls(deDateofBirth, bl, "Person", "DateOfBirth");


                // Lookup tables are translated in place before binding, so the combo shows
                // translated DisplayMember text while keeping the stored values.
                typeTable = GetTableZero("napcompermissionslookup");
                LanguageLoader.TranslateTable(typeTable, "List", "DisplayMember");

                DoComboEditor(bl, typeTable, "Badge", "TELRATIXPermissionId", cboTELRATIXPermissions);

                DoComboEditor(bl, GetTableZero("companyidlookup"), "Person", "CompanyID", cboCompanyID);
                DoComboEditor(bl, GetTableZero("departmentlookup"), "Person", "DeptID", cboDepartment);
                typeTable = GetTableZero("locationlookup");
                LanguageLoader.TranslateTable(typeTable, "List", "DisplayMember");
                DoComboEditor(bl, typeTable, "Person", "LocationId", cboLocation);

                // The supervisor lookup can be missing, in which case the supervisor combo is left
                // unbound.
                typeTable = _controller.GetSupervisorLookup();
                if (typeTable != null)
                    DoComboEditor(bl, typeTable, "Person", "SupervisorID", cboSupervisor);


                typeTable = _controller.GetCachedResultSet("genderlist");
                LanguageLoader.TranslateTable(typeTable, "List", "DisplayMember");
                DoComboEditor(bl, typeTable, "Person", "Gender", cboGender);
                

                //Facility Badge Tab
                SetupFacBadge();

                // The badge tab's fields are bound from the Badge table. The facility/badge split
                // boxes were already filled by SetupFacBadge just above.
                SetUpControls(txtPIVIData, bl, "Badge", "PIVI");
                SetUpControls(txtBadgeNumber, bl, "Badge", "Badge");
                SetUpControls(seFacility, bl, "Badge", "Facility");
                SetUpControls(txtEmbossedID, bl, "Badge", "Embossed");
                SetUpControls(seReIssue, bl, "Badge", "Issue");
                SetUpControls(txtPINCode, bl, "Badge", "Pin");
                SetUpControls(seAccessTime, bl, "Badge", "AccessTime");
                SetUpControls(seBadgeUseLimit, bl, "Badge", "UseCount");
                DoComboEditor(bl, GetTableZero("mholidaylookup"), "Badge", "HolidayCalendar", cboHolidayCalendar);

                SetUpControls(deActivationDate, bl, "Badge", "ActvDate");
                SetUpControls(deExpirationDate, bl, "Badge", "ExprDate");

                SetUpControls(chkEnabled, bl, "Badge", "Enabled");
                SetUpControls(chkTracked, bl, "Badge", "Track");
                SetUpControls(chkEscorted, bl, "Badge", "Escort");
                SetUpControls(chkVehicleTag, bl, "Badge", "VehicleTag");
                SetUpControls(chkStayonPanel, bl, "Badge", "Resident");
                SetUpControls(chkInitialDownload, bl, "Badge", "InitLoad");
                SetUpControls(chkFirstInControl, bl, "Badge", "FirstInControl");
                SetUpControls(chkSupervisor, bl, "Person", "Supervisor");

                SetUpControls(chkExcludeFromPrivacyMode, bl, "Person", "ExcludeFromPrivacyMode");
                
                // SetupPIV also writes hfBadgeType, which later lines of this method and the save
                // path read to decide how PIV data and mobile-credential fields are handled.
                SetupCategories();
                SetupPIV();

                //Control
                SetUpControls(chkDurationUse, bl, "Badge", "DurUse");
                SetUpControls(chkExemptfromAPBAreaChecking, bl, "Badge", "MApbExempt");
                SetUpControls(chkShuntByDesignatedReader, bl, "Badge", "Shunt");
                SetUpControls(seDefaultFloor, bl, "Badge", "DefaultFloor");
               
                // The elevator door type combo is bound only when the controller returns a lookup
                // table for it.
                typeTable = _controller.SetElevetorDoorType();
                if (typeTable != null)
                    DoComboEditor(bl, typeTable, "Badge", "DoorType", cboElevetorDoorType);

                // SetFeatures looks items up by value, so it needs chkFeatures to be data-bound
                // already; Page_Load binds it on the first load before any record is loaded.
                SetFeatures();
                
                // The APB area lookup is found through the static data's field list entry for the
                // Badge.APBArea column. It is translated before cboInArea is bound so the combo
                // shows translated names.
                LanguageLoader.TranslateTable(bl.StaticData.Data.Tables[bl.StaticData.GuiFieldList["APBArea", "Badge"].LookUp], "List", "DisplayMember");
                SetUpControls(cboInArea, bl, "Badge", "APBArea");
                cboInArea.DropDownContainerWidth = new Unit(300);
                typeTable = GetTableZero("mshuntlookup");
                LanguageLoader.TranslateTable(typeTable, "List", "DisplayMember");

                DoComboEditor(bl, typeTable, "Badge", "ShuntId", cboShuntGroup);
                // The hire date editor is bound to Badge.SDate, not to a Person column, and is
                // saved back to the same Badge column.
                SetUpControls(deHireDate, bl, "Badge", "SDate");

                //Apb Area Options
                GetApbBits();

                //Access Groups
                AddingNew = _controller.AddingNew;

                // AddingNew was copied from the controller just above. SetupAccessGroupsGrid then
                // fills every access group sequence slot before binding the grid.
                SetupAccessGroupsGrid();
                SetShuntingRadioButtons();
                // The last valid access time is shown in local time first; Page_Load selects combo
                // index 1 to match this choice.
                SetLastValidAccess((int)CardAccess.Enums.TimeFormatType.LocalTime);

                // SetDedicatedAccess returns whether the first badge access row is marked as
                // dedicated. Only then is the group name box filled from the first row of the
                // controller's access group DataSet.
                if (SetDedicatedAccess())
                {
                    DataSet accGrpDs = _controller.AccessGroupDataSet;
                    if (MiscUtils.GotData(accGrpDs))
                        txtAccessGroupName.Text = accGrpDs.Tables[0].Rows[0]["Description"].ToString();
                }
                // SetShuntingRadioButtons already ran above; this call repeats it only when a
                // shunt group is selected.
                DoCboShuntGroup_ValueChanged();

                // Each of these visibility switches follows a system setting read through
                // ClientData on this request.
                chkExcludeFromPrivacyMode.Visible = ClientData.EnablePrivacySettings();

                //Access Group Tab
                cboTELRATIXPermissions.Visible = lblTELRATIXPermissions.Visible = ClientData.UseTELRATIXPermissions();
                cboHolidayCalendar.Visible = ClientData.UseHol();
                lblHolidayCalendar.Visible = ClientData.UseHol();
                //Category Counters
                gboCategoryCounters.Visible = ClientData.UseCatCounters();


                // Photos Tab
                SetVisiblePhtoTab();

                // GetPhoto also stores the photo DataSet in the session, where SaveBadgePhoto
                // later finds it.
                GetPhoto();

                // The partition combo is loaded with the checked partitions of this object. The
                // controller keeps the loaded IDs so that the save can compare them with the new
                // selection in UpdatePartitionNoIds.
                LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
                cboPartitionGroup.DropDownContainerWidth = new Unit(250);
                _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;

                // Defaults for a new badge: enabled, kept on the panel and marked for initial
                // download, with zero reissue, credential series and use limit. The default floor
                // is set to -127.
                if (_controller.AddingNew)
                {
                    chkInitialDownload.Checked = true;
                    chkEnabled.Checked = true;
                    chkStayonPanel.Checked = true;
                    seReIssue.Value = 0;
                    txtCrdSeries.Value = 0;
                    seBadgeUseLimit.Value = 0;
                    seDefaultFloor.Value = -127;
                }

                // The mobile-credential button appears only when all three hold: the controller's
                // badge format check passes, a new record is being added, and the badge text is
                // shorter than 2 characters. For example, an empty box or "0" qualifies, while
                // "42" does not.
                facBadgeVisible = _controller.CheckConfiguredBadgeFormat64Len();
                var badgeNoVisible = (txtBadgeNumber.Text.Trim().Length < 2) ? true : false;
                btnNewMobileCredential.Visible = ((facBadgeVisible && Controller.AddingNew == true ) && badgeNoVisible == true) ? true : false;

                //Set Facility,Embossed,ReIssue visibility for mobile credential badges.
                //BadgeType  0 - Standard,1 - PIV,2- PIVI,3- Mobile
                var badgeType = MiscUtils.NullableIntToInt(_controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"]);
                // Type 3 badges hide facility, embossed ID and reissue, since mobile credentials
                // use only the badge number. The same badgeNoVisible test then disables editing of
                // the badge number once it holds 2 or more characters.
                lblFacility.Visible = seFacility.Visible = (badgeType == 3) ? false : true;
                lblEmbossedID.Visible = txtEmbossedID.Visible = (badgeType == 3) ? false : true;
                lblReIssue.Visible = seReIssue.Visible = (badgeType == 3) ? false : true;

                //Disable badge number edit field in edit mode for MC badges.
                txtBadgeNumber.Enabled = badgeNoVisible;
            }

            // The FieldSecurity object was created by SetSecurityKeys on the first request and
            // kept in view state. Applying it here, after all binding, lets it override the
            // visibility and enabled state set above.
            FieldSecurity fsPerson = ViewState["fieldSecurity"] as FieldSecurity;
            if (fsPerson != null)
            {
                fsPerson.ApplySecurity();
                fsPerson.CheckedPartitionList = LoadedCheckedPartitionList;
                fsPerson.ApplySubPrivilegeLevelSecurity();
            }

            // A disabled link gets an onclick that returns false, so the browser does not follow
            // it. An enabled link opens the reader lookup on the client.
            if (lnkSendMobileCredential.Enabled == true)
                lnkSendMobileCredential.Attributes.Add("onclick", "openReaderLookup();");
            else
                lnkSendMobileCredential.Attributes.Add("onclick", "return false;");

            // hfBadgeType was filled by SetupPIV above. When editing, a type 3 badge shows the
            // send link if the format check passed, and any other type hides it. A type 3 badge
            // whose check failed keeps the visibility it already had.
            if (!_controller.AddingNew && hfBadgeType.Value.Equals("3") && facBadgeVisible != false)
                lnkSendMobileCredential.Visible = true;
            else if (!_controller.AddingNew && !hfBadgeType.Value.Equals("3"))
                lnkSendMobileCredential.Visible = false;
            

            // A record being added never offers sending a mobile credential, whatever the checks
            // above decided.
            if (_controller.AddingNew)
            {
                lnkSendMobileCredential.Visible = false;
            }
        }
        else
            Response.Redirect("PersonnelSearch.aspx");
    }

    /// <summary>
    /// Reads the Features bit mask of the first badge row and mirrors it onto the eight feature
    /// check boxes. GetFeatures performs the reverse when saving.
    /// </summary>
    private void SetFeatures()
    {
        if (_controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            // For example, Features = 5 (4 + 1) selects the items with values "1" and "4" and
            // clears the others.
            int tempFeatures = (int)MiscUtils.CheckIntNull("Features", _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]);

            // Maps the Features bit mask onto the checkbox items. Each item is found by its bit
            // value, so the order of the translated labels does not matter.
            chkFeatures.Items.FindByValue("1").Selected = ((tempFeatures & 1) == 1) ? true : false;
            chkFeatures.Items.FindByValue("2").Selected = ((tempFeatures & 2) == 2) ? true : false;
            chkFeatures.Items.FindByValue("4").Selected = ((tempFeatures & 4) == 4) ? true : false;
            chkFeatures.Items.FindByValue("8").Selected = ((tempFeatures & 8) == 8) ? true : false;
            chkFeatures.Items.FindByValue("16").Selected = ((tempFeatures & 16) == 16) ? true : false;
            chkFeatures.Items.FindByValue("32").Selected = ((tempFeatures & 32) == 32) ? true : false;
            chkFeatures.Items.FindByValue("64").Selected = ((tempFeatures & 64) == 64) ? true : false;
            chkFeatures.Items.FindByValue("128").Selected = ((tempFeatures & 128) == 128) ? true : false;
        }
    }

    /// <summary>
    /// Rebuilds the category counter check boxes: labels are set first, then every box is enabled
    /// and cleared, and boxes are checked again for each CatNumber found in the controller's
    /// BadgeCategories table. Category numbers with no matching check box are skipped.
    /// </summary>
    private void SetupCategories()
    {
        SetCategoryCountersLanguage();

        for (int catNumber = 1; catNumber <= 16; catNumber++)
        {
            var chk = this.gboCategoryCounters.FindControl("chkCategory" + catNumber.ToString()) as CheckBox;
            if (chk != null)
            {
                chk.Enabled = true;
                chk.Checked = false;
            }
        }

        // Only the presence of a row counts here: a CatNumber row checks its box, whatever the
        // row's other values are.
        DataTable catCounters = this.Controller.BadgeCategories;
        if (catCounters != null && catCounters.Rows.Count > 0)
        {
            foreach (DataRow rw in catCounters.Rows)
            {
                int catNumber = MiscUtils.CheckIntNull("CatNumber", rw);
                CheckBox chk = this.gboCategoryCounters.FindControl("chkCategory" + catNumber.ToString()) as CheckBox;
                if (chk != null)
                {
                    chk.Checked = true;
                }
            }
        }

        // Threat-level rows rename their category boxes. The label comes from the translation key
        // "String_" plus the description with spaces removed, so "Level One" would look up
        // "String_LevelOne". When no translation exists, the description itself is used, also with
        // its spaces removed.
        DataTable threatLevels = this.ThreatLevelSelect;
        if (threatLevels != null && threatLevels.Rows.Count > 0)
        {
            foreach (DataRow rw in threatLevels.Rows)
            {
                int catNumber = MiscUtils.CheckIntNull("CatNumber", rw);
                CheckBox chk = this.gboCategoryCounters.FindControl("chkCategory" + catNumber.ToString()) as CheckBox;
                if (chk != null)
                {
                    chk.Text = LanguageLoader.GetText("String_" + MiscUtils.CheckNull("Description", rw).Replace(" ", "")); //Replacing the Space.
                    if (string.IsNullOrEmpty(chk.Text)) chk.Text = MiscUtils.CheckNull("Description", rw).Replace(" ", "");
                }
            }
        }
    }

    /// <summary>
    /// Syncs the 16 category check boxes into BadgeCategories. A checked box without a row gets a
    /// new row for the controller's current badge and facility, and an unchecked box has all of its
    /// rows marked deleted. Nothing happens when the table is null.
    /// </summary>
    private void SaveCategories()
    {
        DataTable catCounters = Controller.BadgeCategories;

        if (catCounters != null)
        {
            for (int catNumber = 1; catNumber <= 16; catNumber++)
            {
                var chk = this.gboCategoryCounters.FindControl("chkCategory" + catNumber.ToString()) as CheckBox;
                if (chk != null)
                {
                    // Select with only a filter string returns current rows, so rows already
                    // marked deleted are not found. Re-checking a box after unchecking it
                    // therefore adds a new row.
                    DataRow[] existingRows = catCounters.Select("CatNumber = " + catNumber.ToString());
                    if (chk.Checked == true)
                    {
                        if (existingRows.Length.Equals(0))
                        {
                            //Add new category to data table								
                            DataRow newCategory = catCounters.NewRow();
                            newCategory["CatNumber"] = catNumber;
                            newCategory["Badge"] = this.Controller.Badge;
                            newCategory["Facility"] = this.Controller.Facility;
                            catCounters.Rows.Add(newCategory);
                        }
                    }
                    else
                    {
                        if (existingRows.Length > 0)
                            foreach (DataRow deleteRow in existingRows) deleteRow.Delete();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the first table of the cached "ThreatLevelSelect" result set; SetupCategories uses its
    /// CatNumber and Description columns.
    /// </summary>
    private DataTable ThreatLevelSelect
    {
        get
        {
            return GetTableZero("ThreatLevelSelect");
        }
    }

    /// <summary>
    /// Column captions exposed to the markup; they are fixed strings and are not translated.
    /// </summary>
    public string BadgeColumn
    {
        get
        {
            return "Badge No";
        }
    }

    public string FacilityColumn
    {
        get
        {
            return "Facility";
        }
    }

    #region OnSave

    private void NullControls()
    {
    }

    #endregion OnSave

    /// <summary>
    /// Runs at the end of every Page_Load. It applies settings that are not stored in view state:
    /// password masking, PIN length, number formatting of the facility/badge boxes, and the
    /// visibility of the vehicle tag and first-in checks.
    /// </summary>
    private void SetupBusinessRules()
    {
        // As well-known ASP.NET behavior, a text box in password mode does not render its value
        // back, so masked PIN and SSN boxes come back empty after each postback.
        hidePinCode = ClientData.HidePinCode();
        hideSSN = ClientData.HideSSN();

        txtPINCode.TextMode = hidePinCode == true ? TextBoxMode.Password : TextBoxMode.SingleLine;
        txtrePINCode.TextMode = hidePinCode == true ? TextBoxMode.Password : TextBoxMode.SingleLine;
        txtSocSecNum.TextMode = hideSSN == true ? TextBoxMode.Password : TextBoxMode.SingleLine;
        txtreSSN.TextMode = hideSSN == true ? TextBoxMode.Password : TextBoxMode.SingleLine;
        // Keypad option 1 allows 4 PIN characters and option 2 allows 9. Any other value sets
        // MaxLength to 0, which for a text box means no limit.
        switch (ClientData.SystemSettings().KeypadOption)
        {
            case 1:
                txtPINCode.MaxLength = 4;
                txtrePINCode.MaxLength = 4;
                break;

            case 2:
                txtPINCode.MaxLength = 9;
                txtrePINCode.MaxLength = 9;
                break;

            default:
                txtPINCode.MaxLength = 0;
                txtrePINCode.MaxLength = 0;
                break;
        }

        //Fix for the newline tag issue in the page.
        CultureInfo Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        // An en-US culture with group sizes of {0} turns off digit grouping, so for example 12345
        // is shown as "12345" rather than "12,345" in the two facility/badge boxes.
        System.Globalization.NumberFormatInfo Format = Culture.NumberFormat;
        Format.NumberGroupSizes = new[] { 0 };
        txtFacBadgeBadge.Culture = Culture;
        txtFacBadgeFacility.Culture = Culture;

        //Enable/Disable Vehicle Tags
        if (Controller != null)
        {
            // Both checks are ANDed with the current visibility, so they can only hide a box; a
            // box already hidden here stays hidden even when the setting allows it.
            chkVehicleTag.Visible = chkVehicleTag.Visible && Controller.SystemSettings.TagType.Equals(Convert.ToInt32(CardAccess.Enums.TagType.Vehicle));
            chkFirstInControl.Visible = chkFirstInControl.Visible && Controller.SystemSettings.UseMultiApb;
        }
    }

    /// <summary>
    /// In facility-badge mode the plain badge box is hidden and the combined badge number is split
    /// across the facility and badge boxes. Otherwise the split row is hidden.
    /// FacBadgeFacilityChange recombines the two parts when saving.
    /// </summary>
    private void SetupFacBadge()
    {

        if (FacBadge)
        {
            lblBadgeNumber.Visible = false;
            txtBadgeNumber.Visible = false;
            FacBadgeRow.Style["display"] = "table-row";
            // SetFacBadgeString splits the combined number by position; its own comment traces the
            // digits kept for each box.
            SetFacBadgeString(Controller.Badge.ToString(), txtFacBadgeBadge, txtFacBadgeFacility);

        }
        else
        {
            FacBadgeRow.Style["display"] = "none";
        }
    }

    /// <summary>
    /// Returns a script block that defines ClientCallback, which receives the badge callback
    /// result. The result is split on '#', and the script acts only on the
    /// "BadgeNumberDuplicateValidation" tag when the second part is "True". It then alerts,
    /// refocuses the badge box, and either restores a third-part value or clears the box. The
    /// client IDs of the badge and facility controls are embedded into the script text.
    /// </summary>
    public string GetClientCallBackFunction()
    {

        StringBuilder sb = new StringBuilder();
        sb.Append("<script language='javascript' type='text/javascript'>\n");
        sb.Append("var ErrorOnPage=false; var ErrorDetail=\"\"; \n");
        sb.Append("function ClientCallback(result, context)\n");
        sb.Append("{\n");
        sb.Append("  ErrorOnPage=false;\n");
        // The alert texts in this script are fixed English strings, not translations.
        sb.Append("var resultData=result.split('#');\n");

        sb.Append("if (resultData[0]==\"BadgeNumberDuplicateValidation\")\n");
        sb.Append(" {\n");
        sb.Append(" if (resultData.length>1)\n");
        sb.Append(" {\n");
        sb.Append(" if (resultData[1]==\"True\")\n");
        sb.Append(" {\n");
        sb.Append("    ErrorOnPage=true;");
        sb.Append("    ErrorDetail =\"Entered Badge and Facility No. already exists.\\nPlease enter a different Badge or Facility No.\"; \n");
        sb.Append(" if (resultData.length>=3)\n");
        sb.Append(" {   \n");
        // This branch needs at least three parts. GetCallbackResult as shown returns only
        // "tag#True" or "tag#False", so a duplicate takes the else branch below and clears the
        // badge box.
        sb.Append("     var val =  document.getElementById(\"" + txtBadgeNumber.ClientID + "\").value; \n");
        sb.Append("     var val2 =  document.getElementById(\"" + seFacility.ClientID + "\").value; \n");
        sb.Append("     ErrorDetail ='You Entered Badge: {'+  val +'} and Facility No: {'+  val2 +'} already exists.\\nPlease enter a different Badge or Facility No.\\nYour Entered value is replaced with the original value.'; \n");
        sb.Append("     document.getElementById(\"" + txtBadgeNumber.ClientID + "\").value = resultData[2];\n");
        sb.Append(" }   \n");
        sb.Append(" else document.getElementById(\"" + txtBadgeNumber.ClientID + "\").value = '';\n");
        sb.Append(" document.getElementById(\"" + txtBadgeNumber.ClientID + "\").focus();\n");
        sb.Append(" document.getElementById(\"" + txtBadgeNumber.ClientID + "\").select();\n");
        sb.Append(" alert(ErrorDetail); \n");
        sb.Append("}//if (resultData[1]==\"false\")\n");
        sb.Append(" }// if (resultData.length>1)\n");
        sb.Append("}//if (resultData[0]==\"BadgeNumberDuplicateValidation\")\n");
        sb.Append("}\n");
        sb.Append("</script>");
        return sb.ToString();
    }

    /// <summary>
    /// Holds the argument between the two ICallbackEventHandler calls: the framework calls
    /// RaiseCallbackEvent and then GetCallbackResult within the same callback request.
    /// </summary>
    string m_EventArgument = string.Empty;

    public void RaiseCallbackEvent(string eventArgument)
    {
        m_EventArgument = eventArgument;
    }

    /// <summary>
    /// Handles the badge duplicate callback, whose argument has the form
    /// "BadgeNumberDuplicateValidation#badge,facility,pivi,series". An empty argument, fewer than
    /// four comma parts, or an empty badge or facility yields an empty result, which the client
    /// ignores. For a badge that is not a duplicate, the controller's badge fields are also updated
    /// to the typed number.
    /// </summary>
    public string GetCallbackResult()
    {
        string stringResult = string.Empty;
        if (!string.IsNullOrEmpty(m_EventArgument))
        {
            // The switch reads callBackArgument[1] without checking the length, so the tag must
            // always be followed by '#'.
            string[] callBackArgument = m_EventArgument.Split('#');
            if (callBackArgument.Length > 0)
            {
                switch (callBackArgument[0])
                {
                    case "BadgeNumberDuplicateValidation":
                        string[] callBackResulValues = callBackArgument[1].Split(',');
                        string val = string.Empty;
                        string val2 = string.Empty;
                        string val3 = string.Empty;
                        string val4 = string.Empty;
                        if (callBackResulValues.Length > 3)
                        {
                            val = callBackResulValues[0];
                            val2 = callBackResulValues[1];
                            val3 = callBackResulValues[2];
                            val4 = callBackResulValues[3];
                            if (!string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(val2))
                            {
                                bool r = false;
                                // Adding a new record checks any typed badge. Editing first
                                // compares the typed values with the stored badge and facility and
                                // skips the lookup when they are unchanged.
                                if (AddingNew)
                                {
                                    try
                                    {
                                        // When the credential series is 1, the PIVI string is
                                        // rebuilt from the parts before the duplicate lookup.
                                        if (Convert.ToInt32(val4) == 1)//Credential series is set, Update the PIVI data with new BadgeNumber
                                        {
                                            if (string.IsNullOrEmpty(txtAgencyCode.Text)) txtAgencyCode.Text = "0";
                                            if (string.IsNullOrEmpty(txtSiteNo.Text)) txtSiteNo.Text = "0";
                                            // The PIVI string is agency (4), site (4), badge (6),
                                            // series (1) and reissue (1), each zero-padded: agency
                                            // "12", site "3", badge "456", series "1", reissue "0"
                                            // give "0012000300045610". PadLeft(1, '0') turns an
                                            // empty part into "0" and leaves any other part
                                            // unchanged.
                                            val3 = txtAgencyCode.Text.Trim().PadLeft(4, '0') + txtSiteNo.Text.Trim().PadLeft(4, '0') + val.Trim().PadLeft(6, '0') + txtCrdSeries.Text.Trim().PadLeft(1, '0') + seReIssue.Text.Trim().PadLeft(1, '0');
                                            r = Controller.BadgeExists((Int64)Convert.ToInt64(val), Convert.ToInt32(val2), val3);
                                        }
                                        else
                                            r = Controller.BadgeExists((Int64)Convert.ToInt64(val), Convert.ToInt32(val2), val3);
                                        // Only a free number updates the controller's badge
                                        // fields, so a duplicate leaves the stored badge as it
                                        // was.
                                        if (!r)
                                            Controller.UpdateBadgeFields(Convert.ToInt64(val));

                                        // bool.ToString gives "True" or "False", which is exactly
                                        // what the client script compares against.
                                        stringResult = callBackArgument[0] + "#" + r.ToString();
                                    }

                                    catch
                                    {
                                        // Any parse or lookup failure returns the too-large
                                        // message instead of the duplicate answer.
                                        stringResult = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeErrorTooLarge);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // An unchanged badge and facility return the bare text
                                        // "false" without the tag, which ClientCallback does not
                                        // act on.
                                        if (_controller.Badge == Convert.ToInt64(val) && _controller.Facility == Convert.ToInt32(val2))//No Change in BadgeNumber
                                            return r.ToString().ToLower();

                                        r = Controller.BadgeExists((Int64)Convert.ToInt64(val), Convert.ToInt32(val2), val3);
                                        if (!r)
                                            Controller.UpdateBadgeFields(Convert.ToInt64(val));

                                        stringResult = callBackArgument[0] + "#" + r.ToString();
                                    }

                                    catch
                                    {
                                        stringResult = LanguageLoader.GetText(LanguageConstants.PersonnelView_BadgeErrorTooLarge);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        return stringResult;
    }

    /// <summary>
    /// Translations are applied only on the first render; controls keep their texts through view
    /// state afterwards.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
            SetLanguageResource();
    }

    /// <summary>
    /// Sets up each request: controller first, then the auto-add lookup values, page title and
    /// client callback wiring. The first load also builds the record for one of three query-string
    /// cases: new badge for an existing person, edit of an existing person, or a wholly new person.
    /// Every request then applies the save/cancel security, custom field tabs and business rules.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Everything after this line reads _controller, so this call must stay first.
        SetUpData();
        // Runs on every load before any save handler, so SetLookUpData sees the company,
        // department and location the user selected before this postback.
        htAutoAddData();
        ((MasterPage)Master).PageName.Text = Title = LanguageLoader.GetText(LanguageConstants.String_Personnel_Insert_Update);
        ((MasterPage)Master).ImagePageName.ImageUrl = ResolveClientUrl("Images/Personnel.ico");
        // The event reference passes the client expression Client as the callback argument, names
        // ClientCallback as the result handler, and uses null as the context.
        string clientValidateBadgeNoCallbackFn = Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null");


        // A badge change calls the client FireCallback function, while a facility change starts
        // the callback directly through the event reference.
        txtBadgeNumber.Attributes.Add("onchange", "FireCallback();");

        seFacility.Attributes.Add("onchange", clientValidateBadgeNoCallbackFn);
        this.ScreenDeviceType = (int)Obmelor.LicenseHandler.DoorType.con;


        // This first security level uses the object ID from before this request assigns one. Only
        // the new-person branch below reads it; the level is computed again further down once
        // CurrentObjectId is set.
        var caObjectId = CurrentObjectId;
        var securityLevelDT = GetSecurityLevel(caObjectId.ToString(), ScreenDeviceType);

        if (!IsPostBack)
        {
            // Both badge date editors use the global date-and-hour format for editing.
            deActivationDate.EditModeFormat = deExpirationDate.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            PIVSetting();
            
            // The feature list is bound before any record is loaded, because SetFeatures, called
            // from SetDataBindings, finds its items by value.
            this.chkFeatures.DataSource = this.PopulateElevFeaturs();
            this.chkFeatures.DataTextField = "DisplayMember";
            this.chkFeatures.DataValueField = "ValueMember";
            this.chkFeatures.DataBind();

            var fsPersonnel = ViewState["fieldSecurity"] as FieldSecurity;
            // NewBadge adds a badge to an existing person and takes effect only when personId is
            // also given. The optional mc flag makes that badge a mobile credential with a
            // generated number.
            if (Request.QueryString["NewBadge"] != null)
            {
                if (Request.QueryString["personId"] != null)
                {
                    AddNewBadge();
                    _controller.AddingNew = true;//True for the New Badge for existing second user(person) but false for entire new pers and badge.


                    // NewMobileCredential writes the generated number into the badge box and sets
                    // hfBadgeType to "3". The next line copies that number back into the
                    // controller.
                    if (Request.QueryString["mc"] != null)
                    {
                        NewMobileCredential();
                        //Hide Numeric edit fields when UI datasource is empty.
                        _controller.Badge = Convert.ToInt64(txtBadgeNumber.Text);
                        // These settings repeat what btnNewMobileCredential_Click does, so both
                        // ways of creating a mobile credential end with the same fields hidden.
                        txtBadgeNumber.Enabled = false;
                        lblFacility.Visible = seFacility.Visible = false;
                        lblEmbossedID.Visible = txtEmbossedID.Visible = false;
                        lblReIssue.Visible = seReIssue.Visible = false;
                        btnNewMobileCredential.Visible = false;
                    }
                }
            }
            else
            {
                // Edit mode needs personId; BNo and FCode identify the badge. A missing BNo or
                // FCode converts to 0, since Convert of a null string returns 0, while an invalid
                // personId makes the Guid constructor throw.
                if (Request.QueryString["personId"] != null)
                {
                    if (fsPersonnel != null)
                        fsPersonnel.AddingNew = false;

                    // aGroupNo, when present, sets the access group the controller works with;
                    // SetupAccessGroupLookup and the dedicated access methods use it.
                    if (Request.QueryString["aGroupNo"] != null)
                        _controller.AccessGroupNo = Convert.ToInt32(Request.QueryString["aGroupNo"]);

                    CurrentObjectId = Controller.CurrentObjectId = new Guid(Request.QueryString["personId"].ToString());
                    _controller.Badge = Convert.ToInt64(Request.QueryString["BNo"]);
                    _controller.Facility = Convert.ToInt32(Request.QueryString["FCode"]);
                    // When CheckBadgeType returns true for the loaded badge and facility, the
                    // badge number cannot be edited.
                    if (!Controller.AddingNew)
                        txtBadgeNumber.Enabled = !(Controller.CheckBadgeType(Controller.Badge, Controller.Facility));
                    // No SetDataBindings call follows here; binding for the edit case happens
                    // through the controller's setDataBindings event, which SetUpData subscribed.
                    _controller.LoadObjectFromId(CurrentObjectId);
                }
                else
                {
                    // With no personId a wholly new person is created. Field security treats the
                    // screen as adding unless the first security level read 4, in which case it is
                    // treated as an edit.
                    if (fsPersonnel != null)
                    {
                        fsPersonnel.AddingNew = true;
                        if (securityLevelDT == 4)
                            fsPersonnel.AddingNew = false;
                    }
                    // The new object ID is stored on both the page and the controller before
                    // binding, so SetDataBindings and the partition loading use it.
                    AddingNew = true;
                    CurrentObjectId = Controller.CurrentObjectId = Controller.CreateNewDevice();
                    SetDataBindings();
                }
            }
            // Selecting index 1 matches the local-time display chosen in SetDataBindings.
            // cboTimeFormat_SelectedRowChangedEventArgs passes the index as the time format value,
            // so the list order must follow those values.
            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            cboTimeFormat.SelectedItemIndex = 1;
        }

        // Recomputed with the object ID set on this request. In any of the listed cases the save
        // and cancel links are disabled.
        securityLevelDT = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);
        if (securityLevelDT == 4 ||             //No Access
            securityLevelDT == 99  ||           //Restricted
            (securityLevelDT == 6 &&     //Add New Partition - No Access
                AddingNew) ||
            (!(AddingNew) && securityLevelDT == 5))
        {
            // pointer-events none blocks clicks in the browser and the default cursor hides the
            // link look, while Enabled false also stops the server-side events.
            lnkSave.Attributes.CssStyle.Add("pointer-events", "none");
            lnkSave.Attributes.CssStyle.Add("cursor", "default");
            lnkCancel.Attributes.CssStyle.Add("pointer-events", "none");
            lnkCancel.Attributes.CssStyle.Add("cursor", "default");
            lnkSave.Enabled = lnkCancel.Enabled = false;
        }

        // Custom field grids are added to the control tree in code, so they must be created again
        // on every request, postbacks included, for their values to be read back on save.
        SetupCustomFields();
        SetupBusinessRules();
    }


    /// <summary>
    /// Security keys are registered only on the first request; the FieldSecurity object then
    /// travels in view state, so it must be something view state can serialize.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (!IsPostBack)
            SetSecurityKeys();
    }

    /// <summary>
    /// Prepare the New Badge scenario.
    /// </summary>
    private void AddNewBadge()
    {
        // The page and the controller are both marked as adding before the controller creates the
        // badge, and SetDataBindings then shows the new badge. DelayedLookups is switched on
        // before AddNewBadge runs.
        AddingNew = true;

        Guid pers = new Guid(Request.QueryString["personId"].ToString());
        Controller.DelayedLookups = true;
        Controller.AddingNew = true;
        Controller.AddNewBadge(pers);
        SetDataBindings();
    }

    /// <summary>
    /// On every load, stores the selected company, department and location in the session, with an
    /// empty selection stored as null. SetLookUpData moves them into the auto-add hash during save.
    /// </summary>
    private void htAutoAddData()
    {
        Session["CompanyId"] = String.IsNullOrEmpty(cboCompanyID.CurrentValue) ? null : cboCompanyID.CurrentValue;
        Session["DeptId"] = String.IsNullOrEmpty(cboDepartment.CurrentValue) ? null : cboDepartment.CurrentValue;
        Session["LocationId"] = String.IsNullOrEmpty(cboLocation.CurrentValue) ? null : cboLocation.CurrentValue;
    }

    /// <summary>
    /// Removes the three auto-add keys again once SetLookUpData has copied them.
    /// </summary>
    private void htAutoRemoveData()
    {
        if (Session["CompanyId"] != null) Session.Remove("CompanyId");
        if (Session["DeptId"] != null) Session.Remove("DeptId");
        if (Session["LocationId"] != null) Session.Remove("LocationId");
    }
    #endregion OnLoad

    #region Events

    #region Save/Cancel


    /// <summary>
    /// The toolbar save link and the editor toolbar share one save routine.
    /// </summary>
    protected void lnkSave_OnClick(object sender, EventArgs e)
    {
        editorToolbar_OnSave(sender, e);
    }

    /// <summary>
    /// Runs the whole save. It validates the badge dates and access group dates and sets the
    /// disabled date and the dedicated group name. If the badge is not a duplicate, it copies the
    /// controls into the DataSet and saves through the controller. After a successful save it
    /// downloads dedicated group changes, rekeys access rows for a changed badge number, saves the
    /// photo, removes a deferred dedicated group and updates partitions, then clears the session
    /// and returns to the search page.
    /// </summary>
    protected void editorToolbar_OnSave(object sender, EventArgs e)
    {
        // With both dates set, activation must be earlier than expiration and expiration must be
        // later than now. With activation tomorrow and expiration today, the first test fails and
        // the save stops with a message.
        if (deActivationDate.Date > DateTime.MinValue && deExpirationDate.Date > DateTime.MinValue)
        {
            if (!(DateTime.Compare(deActivationDate.Date, deExpirationDate.Date) < 0 &&
                  DateTime.Compare(deExpirationDate.Date, DateTime.Now) > 0))
            {
                ShowMessage(LanguageLoader.GetText("String_Expiration_grater_current_date"));
                return;
            }
        }
        else if ((deExpirationDate.Date > DateTime.MinValue && deExpirationDate.Date < DateTime.Now))
        {
            // With only an expiration date, a date already in the past stops the save.
            ShowMessage(LanguageLoader.GetText("PersonnelView_expiration_grater_current_date"));
            return;
        }

        // A controller without write data cannot be saved, so the user is asked to try later.
        BusinessLayerDataClass data = Controller.bc.WriteData;
        if (data == null)
        {
            ShowMessage(LanguageLoader.GetText("String_TryLater"));
            return;
        }

        // ActExpAccessGroupDateCompare writes its message into hfMessage, which is then shown.
        if (ActExpAccessGroupDateCompare())
        {
            ShowMessage(hfMessage.Value);
            return;
        }

        //Disabled badge Date
        if (chkEnabled.Checked)
        {
            // Enabling clears the disabled date and resets PrivacyModeStatus to 0, but only when a
            // disabled date was set. Disabling stamps the current UTC time only when no date is
            // set, so the first disable time is kept across saves.
            if (Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] != DBNull.Value)
            {
                Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] = DBNull.Value;

                Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["PrivacyModeStatus"] = 0;
            }
        }
        else
            if (Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] == DBNull.Value)
                Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] = DateTime.UtcNow;


        // The name "Badge 0" arises when DoDedicatedAccess ran while the controller's badge was
        // still 0. If the name box still holds it, it is renamed to "Badge " plus the typed number
        // before being written to the group's Description.
        if (chkDedicatedAccess.Checked && MiscUtils.GotData(Controller.AccessGroupDataSet))
        {
            if ((txtAccessGroupName.Text.Trim() == "Badge 0") || (Controller.AccessGroupDataSet.Tables[0].Rows[0]["Description"].ToString() == "Badge 0"))
                if (txtAccessGroupName.Text.Trim() == "Badge 0")
                    txtAccessGroupName.Text = "Badge " + txtBadgeNumber.Text;
            Controller.AccessGroupDataSet.Tables[0].Rows[0]["Description"] = txtAccessGroupName.Text;
        }

        string ErrString = null;
        // BadgeExists shows its own message for a duplicate, and in that case nothing below runs.
        if (!BadgeExists())
        {
            DataTable dtAccGrp = null;
            // The dedicated group's panel rows are read before saving, so
            // DownloadDedicatedAccessGroup can compare them with the rows after the save.
            if (chkDedicatedAccess.Checked)
                dtAccGrp = GetAccessGroupData(Controller.AccessGroupNo);

            // BindDataFromControls shows its own message before returning false, so the save
            // simply stops here.
            if (!BindDataFromControls(data))
                return;

            List<Int32> deletedAccessGorupNo = new List<Int32>();

            // For edits, the original access group number of every row that is not newly added is
            // collected; UpdateBadgeAccessKeys receives this list if the badge number changed.
            if (!AddingNew)
            {
                OverrideKeyValues overRideKeyValue = null;
                Controller.bc.WriteData.OverrideKeyValuesList.Clear();
                foreach (DataRow dr in Controller.bc.WriteData.Data.Tables["BadgeAccess"].Rows)
                {
                    // Reading DataRowVersion.Original works for deleted, modified and unchanged
                    // rows; added rows have no original version and are skipped by this test.
                    if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Modified || dr.RowState == DataRowState.Unchanged)
                        deletedAccessGorupNo.Add(MiscUtils.NullableIntToInt(dr["AGroupNo", DataRowVersion.Original]));

                    // At most one override entry is added, and the key-value list is cleared just
                    // before the loop. The entry is created when every BadgeAccess row is marked
                    // deleted, or when the current row is a newly added one.
                    if (overRideKeyValue == null)
                    {
                        try
                        {
                            var result = Controller.bc.WriteData.Data.Tables["BadgeAccess"].
                                                      AsEnumerable().Where(x => x.RowState == DataRowState.Deleted).Count();

                            if (result == Controller.bc.WriteData.Data.Tables["BadgeAccess"].Rows.Count || dr.RowState == DataRowState.Added)
                            {
                                overRideKeyValue = new OverrideKeyValues();
                                overRideKeyValue.Operation = data.Operation;
                                overRideKeyValue.Key3 = 1; //indicates delete all rows from badgeAccess table where GUID match to person table.
                                Controller.bc.WriteData.OverrideKeyValuesList.Add(overRideKeyValue);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            // SaveChanges reports failure through its return value and puts the error text into
            // ErrString, which the else branch shows.
            if (Controller.SaveChanges(ref ErrString))
            {
                // Panel downloads for the dedicated group use the snapshot taken before the save.
                if (chkDedicatedAccess.Checked)
                    DownloadDedicatedAccessGroup(dtAccGrp);//Handle download dedicated acc group Id and DedicatedDoor JobCode.
                // BADGE_NUMBER_CHANGED was set by GetBadgeNoChanged during BadgeExists. The
                // original and new badge and facility numbers, plus the old group numbers, go to
                // UpdateBadgeAccessKeys, and the flag is then reset.
                if (!AddingNew && ((ViewState["BADGE_NUMBER_CHANGED"] != null) && System.Convert.ToBoolean(ViewState["BADGE_NUMBER_CHANGED"].ToString())))
                {
                    long badgeNumber = System.Convert.ToInt64(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge", DataRowVersion.Original]);
                    int facilityNumber = System.Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility", DataRowVersion.Original]);
                    ErrString = ClientData.UpdateBadgeAccessKeys(System.Convert.ToInt64(txtBadgeNumber.Text), badgeNumber,
                        System.Convert.ToInt32(seFacility.Text), facilityNumber, deletedAccessGorupNo);
                    ViewState["BADGE_NUMBER_CHANGED"] = false;
                }

                // The photo is written only after the main data saved, from the DataSet that
                // GetPhoto or the photo links left in the session.
                SaveBadgePhoto(); // Save photo

                // A dedicated group is removed only after an error-free save and only when
                // DeleteDedicatedAccessGroup set both session flags. The group's panel rows are
                // read before removal, so each of those panels can still be told about the change.
                if (string.IsNullOrEmpty(ErrString) && Session["nextAccessGroupNo"] != null && Session["doDeleteDedicatedAccessGroup"] != null)
                {
                    int deleteDedicatedAccessGroupNo = Convert.ToInt32(Session["nextAccessGroupNo"]);
                    Boolean deleteDedicatedAccessGroup = Convert.ToBoolean(Session["doDeleteDedicatedAccessGroup"]);
                    if (deleteDedicatedAccessGroup && deleteDedicatedAccessGroupNo > 0)
                    {
                        DataTable accGrpData = GetAccessGroupData(deleteDedicatedAccessGroupNo);
                        ErrString = ClientData.RemoveDedicatedAccessGroup(deleteDedicatedAccessGroupNo);
                        InvokeZenmezoCallBackDedicatedAGRemove(accGrpData, deleteDedicatedAccessGroupNo);
                        Session["nextAccessGroupNo"] = null;
                        Session["doDeleteDedicatedAccessGroup"] = null;
                    }
                }

                string err = string.Empty;
                // A new object is added to the checked partitions. An existing one is updated
                // against the partition IDs loaded when the page was bound.
                List<System.Guid> partitionNoIds = GetCheckedPartitionIDs(cboPartitionGroup);

                if (AddingNew)
                {
                    err = Obmelor.Web.Controllers.BaseController.AddToPartition(Controller.CurrentObjectId, partitionNoIds);
                    if (!string.IsNullOrEmpty(err)) ShowMessage(err);
                    // CreatedSuccessfully is set only for new records.
                    Session["CreatedSuccessfully"] = true;
                }
                else
                {
                    Obmelor.Web.Controllers.BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, partitionNoIds,
                        Controller.LoadedCheckedPartitionIds);
                }
                // An error from the steps after the save keeps the user on the page with the
                // session still intact.
                if (!string.IsNullOrEmpty(ErrString))
                {
                    ShowMessage(ErrString);
                    return;
                }
                // The session is cleared before the redirect. Response.Redirect ends the response,
                // so nothing after it runs.
                clearSessions();
                Session["IU"] = true;
                Response.Redirect("PersonnelSearch.aspx");
            }
            else
                ShowMessage(ErrString);
        }
    }

    protected void lnkCancel_OnClick(object sender, EventArgs e)
    {
        editorToolbar_OnCancel(sender, e);
    }

    /// <summary>
    /// On cancel clear the page's session data and reload the page.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
        // Removing the session controller and redirecting to the same URL makes the browser issue
        // a fresh GET. The page then starts again as a first load with a new controller and
        // discards all unsaved edits.
        clearSessions();
        Response.Redirect(this.Page.Request.Url.ToString());
    }

    #endregion Save/Cancel

    protected void cmbPanelType_SelectedRowChanged(object sender, System.EventArgs e)
    {
    }

    #endregion Events

    #region Methods

    /// <summary>
    /// Copies every control into the Person and Badge rows of the given write data, then runs the
    /// checks that need the copied values. Returns false after showing a message when there is no
    /// controller data, the badge number cannot be stored, the holiday limit is exceeded, access
    /// groups are duplicated, dedicated schedules are over their limit, or any exception occurs.
    /// Values written before the failure stay in the DataSet.
    /// </summary>
    protected bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        bool result = true;
        BusinessLayerClass bl = Controller.bc;
        // Without controller data result stays false and nothing is copied.
        if (bl == null)
            result = false;
        else
        {
            DataSet ds = bl.WriteData.Data;
            if (ds.Tables.Count > 0)
            {
                //Update FieldControls with Data
                try
                {

                    #region Person

                    writeData.Data.Tables["Person"].Rows[0]["FrstName"] = txtFirstName.Text;
                    writeData.Data.Tables["Person"].Rows[0]["LastName"] = txtLastName.Text;
                    writeData.Data.Tables["Person"].Rows[0]["MiddleName"] = txtMiddleName.Text;
                    writeData.Data.Tables["Person"].Rows[0]["Gender"] = cboGender.SelectedItem == null ? null : cboGender.SelectedValue;
                    // An empty date editor reports DateTime.MinValue, which is stored as DBNull;
                    // the same rule is used for the hire date below.
                    writeData.Data.Tables["Person"].Rows[0]["DateOfBirth"] = deDateofBirth.Date == DateTime.MinValue ? DBNull.Value : deDateofBirth.Value;
                    object TELRATIXPermissionId = GetControlValue(cboTELRATIXPermissions);
                    // The permission is written only when one is selected, so an empty combo keeps
                    // the stored value.
                    if (TELRATIXPermissionId != DBNull.Value)
                        writeData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = TELRATIXPermissionId;

                    // Must run before the company, department and location columns are written, so
                    // the auto-add hash holds the values from the session.
                    SetLookUpData();

                    writeData.Data.Tables["Person"].Rows[0]["CompanyID"] = GetControlValue(cboCompanyID);
                    writeData.Data.Tables["Person"].Rows[0]["DeptID"] = GetControlValue(cboDepartment);
                    writeData.Data.Tables["Person"].Rows[0]["LocationID"] = GetControlValue(cboLocation);
                    writeData.Data.Tables["Person"].Rows[0]["SupervisorID"] =  GetControlValue(cboSupervisor);
                    writeData.Data.Tables["Person"].Rows[0]["SSN"] = txtSocSecNum.Text;
                    writeData.Data.Tables["Person"].Rows[0]["ContPhone"] = txtPhone.Text;
                    writeData.Data.Tables["Person"].Rows[0]["Phone"] = txtPhoneExt.Text;
                    writeData.Data.Tables["Person"].Rows[0]["Vehicle"] = txtVehicleMake.Text;
                    writeData.Data.Tables["Person"].Rows[0]["License"] = txtLicensePlate.Text;
                    writeData.Data.Tables["Person"].Rows[0]["Remarks"] = txtRemarks.Text;

                    writeData.Data.Tables["Person"].Rows[0]["ExcludeFromPrivacyMode"] = chkExcludeFromPrivacyMode.Checked;

                    #endregion Person

                    // Any non-zero badge type goes through GetPIVData. For type 3 neither PIV
                    // rebuild branch applies, but the PIV columns are still written from the PIV
                    // boxes.
                    if (Convert.ToInt32(hfBadgeType.Value) != 0) GetPIVData();

                    #region Badge

                    // Written after GetPIVData, which may have just rebuilt the PIVI text from the
                    // PIV boxes.
                    writeData.Data.Tables["Badge"].Rows[0]["PIVI"] = this.txtPIVIData.Text;


                    // Any exception while storing the badge number, such as text that does not fit
                    // the column, is reported as a badge that is too large.
                    try
                    {
                        if (FacBadge)
                            FacBadgeFacilityChange();
                        else
                            writeData.Data.Tables["Badge"].Rows[0]["Badge"] = txtBadgeNumber.Text;
                    }
                    catch
                    {
                        ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                        return false;
                    }

                    // The GetBadgeFacility result decides the facility of a new PIV or PIVI badge.
                    // The first row's Facility plus one is used, so a returned 4 gives 5, and an
                    // empty value gives 0.
                    QueryParamList queryParams = new QueryParamList();
                    queryParams.AddParam("@Badge", DbType.Int64, writeData.Data.Tables["Badge"].Rows[0]["Badge"]);

                    DataSet badgeFacility = ClientData.GetResultSet("GetBadgeFacility", queryParams);

                    bool facilityAssigned = false;
                    if (MiscUtils.GotData(badgeFacility))
                        if ((Convert.ToInt32(hfBadgeType.Value) == 1) || (Convert.ToInt32(hfBadgeType.Value) == 2))
                            if (AddingNew)
                            {
                                writeData.Data.Tables["Badge"].Rows[0]["Facility"] =
                                    (badgeFacility.Tables[0].Rows[0]["Facility"].ToString() != "") ?
                                        Convert.ToInt32(badgeFacility.Tables[0].Rows[0]["Facility"]) + 1 : 0;
                                facilityAssigned = true;
                            }

                    // Every other case takes the facility editor's value, which GetControlValue
                    // returns as 0 when the box is empty.
                    if (!facilityAssigned)
                        writeData.Data.Tables["Badge"].Rows[0]["Facility"] = GetControlValue(seFacility);

                    // An empty embossed ID is stored as "0".
                    writeData.Data.Tables["Badge"].Rows[0]["Embossed"] =
                        string.IsNullOrEmpty(txtEmbossedID.Text.Trim()) ? "0" : txtEmbossedID.Text.Trim();

                    writeData.Data.Tables["Badge"].Rows[0]["Issue"] = GetControlValue(seReIssue);

                    writeData.Data.Tables["Badge"].Rows[0]["Pin"] = GetControlValue(txtPINCode);
                    writeData.Data.Tables["Badge"].Rows[0]["AccessTime"] = GetControlValue(seAccessTime);
                    writeData.Data.Tables["Badge"].Rows[0]["UseCount"] = GetControlValue(seBadgeUseLimit);
                    // No holiday calendar selected is stored as 0; the shunt group below follows
                    // the same rule.
                    writeData.Data.Tables["Badge"].Rows[0]["HolidayCalendar"] = GetControlValue(cboHolidayCalendar) == DBNull.Value ? (Object)0 : GetControlValue(cboHolidayCalendar);

                    // Dates are converted back to UTC before storing. ToUniversalTime treats a
                    // value of unspecified kind as local time.
                    if (deActivationDate.Date == DateTime.MinValue)
                        writeData.Data.Tables["Badge"].Rows[0]["ActvDate"] = DBNull.Value;
                    else
                        writeData.Data.Tables["Badge"].Rows[0]["ActvDate"] = System.Convert.ToDateTime(deActivationDate.Value).ToUniversalTime();

                    if (deExpirationDate.Date == DateTime.MinValue)
                        writeData.Data.Tables["Badge"].Rows[0]["ExprDate"] = DBNull.Value;
                    else
                        writeData.Data.Tables["Badge"].Rows[0]["ExprDate"] = System.Convert.ToDateTime(deExpirationDate.Value).ToUniversalTime();

                    writeData.Data.Tables["Badge"].Rows[0]["Enabled"] = chkEnabled.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["Track"] = chkTracked.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["Escort"] = chkEscorted.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["Resident"] = chkStayonPanel.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["InitLoad"] = chkInitialDownload.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["VehicleTag"] = chkVehicleTag.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["FirstInControl"] = chkFirstInControl.Checked;
                    writeData.Data.Tables["Person"].Rows[0]["Supervisor"] = chkSupervisor.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["BadgeType"] = Convert.ToInt32(hfBadgeType.Value);
                    // Categories are synced into BadgeCategories with the controller's current
                    // badge and facility.
                    SaveCategories();

                    writeData.Data.Tables["Badge"].Rows[0]["DefaultFloor"] = GetControlValue(seDefaultFloor);
                    writeData.Data.Tables["Badge"].Rows[0]["DoorType"] = GetControlValue(cboElevetorDoorType);
                    // GetFeatures writes the sum of the selected feature values into
                    // Badge.Features.
                    GetFeatures();
                    //Control
                    writeData.Data.Tables["Badge"].Rows[0]["DurUse"] = chkDurationUse.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["MApbExempt"] = chkExemptfromAPBAreaChecking.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["Shunt"] = chkShuntByDesignatedReader.Checked;
                    writeData.Data.Tables["Badge"].Rows[0]["APBArea"] = GetControlValue(cboInArea);
                    writeData.Data.Tables["Badge"].Rows[0]["ShuntId"] = GetControlValue(cboShuntGroup) == DBNull.Value ? (Object)0 : GetControlValue(cboShuntGroup);
                    writeData.Data.Tables["Badge"].Rows[0]["SDate"] = deHireDate.Date == DateTime.MinValue ? DBNull.Value : deHireDate.Value;
                    // The current UTC offset is stored with the badge on every save.
                    writeData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    // Must follow the VehicleTag assignment above, since SetApbBits ORs the
                    // vehicle flag into ApbSet from the same check box.
                    SetApbBits();

                    // AddingNew is refreshed from the controller before the access group rows are
                    // bound and the holiday check runs.
                    AddingNew = Controller.AddingNew;

                    // Update/bind Access Group Values
                    BindAccessGroup();

                    bool isBadgeNumberChanged = false;
                    if (ViewState["BADGE_NUMBER_CHANGED"] != null)
                        isBadgeNumberChanged = System.Convert.ToBoolean(ViewState["BADGE_NUMBER_CHANGED"].ToString());
                    // CheckHolidaysAssignedCount shows its own message when a panel would carry
                    // too many holiday calendars.
                    if (CheckHolidaysAssignedCount(isBadgeNumberChanged))
                        return false;

                    // AccessGroupsValid also removes the placeholder rows whose access group
                    // number is empty or 0.
                    if (!AccessGroupsValid())
                        return false;

                    // For a dedicated badge the time zones edited in the tree are copied into
                    // AccGrp first. The panels those changes touch are then checked for schedule
                    // capacity.
                    if (chkDedicatedAccess.Checked)
                    {
                        BindDedicatedAccessGroupChanges(writeData);
                        List<int> modifiedPanels = Controller.GetModifiedPanels(Controller.GetAccessGroupDetail);
                        if (Controller.CheckScheduleExists(modifiedPanels))
                        {
                            ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));
                            return false;
                        }
                    }

                    //Apply the Custom Fields DataSet
                    UpdateCustomFieldsDataSet();
                    #endregion Badge
                }
                catch (Exception ex)
                {
                    // The exception's own message is shown and the copy stops, leaving earlier
                    // writes in place.
                    ShowMessage(ex.Message);
                    result = false;
                }

            }
        }
        return result;
    }
    /// <summary>
    /// Sums the values of the selected feature items into Badge.Features, the reverse of
    /// SetFeatures. Items "1" and "4" selected give 5, and nothing selected gives 0.
    /// </summary>
    private void GetFeatures()
    {
        int totalFeaturVal = 0;
        foreach (ListItem feature in chkFeatures.Items)
        {
            if (feature.Selected)
                totalFeaturVal += Convert.ToInt32(feature.Value);
        }
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Features"] = totalFeaturVal;
    }

    /// <summary>
    /// Compares the dedicated group's panels before the save (dtAccGrp) with its panels after it.
    /// For each panel that left the group, it sends the badge change, refreshes that panel's time
    /// schedule and sends an access group modify with the schedule metadata. A panel that joined
    /// only gets the access group modify call. With panels {1, 2} before and {2, 3} after, panel 1
    /// is treated as removed, panel 3 as added, and panel 2 gets no call.
    /// </summary>
    private void DownloadDedicatedAccessGroup(DataTable dtAccGrp)
    {
        if (dtAccGrp != null)
        {
            // Panel numbers come from each row's PnlRef, and a HashSet drops repeated panels.
            HashSet<int> hsChangedGrp = new HashSet<int>(dtAccGrp.AsEnumerable().Select(row => MiscUtils.NullableIntToInt(row["PnlRef"])).ToList());
            DataTable dtAGAfterUpdate = GetAccessGroupData(Controller.AccessGroupNo);
            HashSet<int> hsAddedGrp = new HashSet<int>(dtAGAfterUpdate.AsEnumerable().Select(row => MiscUtils.NullableIntToInt(row["PnlRef"])).ToList());
            HashSet<int> panelNoAdded = new HashSet<int>(hsAddedGrp.Except(hsChangedGrp));
            HashSet<int> panelNoDeleted = new HashSet<int>(hsChangedGrp.Except(hsAddedGrp));
            // The first call passes the controller's facility and badge for the removed panel; the
            // later calls use the schedule refresh result held in hasChanged.
            foreach (int panelNo in panelNoDeleted)
            {
                ClientData.InvokeZenmezoCallBack(panelNo, 5, Controller.Facility, -1, -1, Controller.Badge, -1);
                bool hasChanged = false;
                ClientData.InsertUpdatePanelTimeSchdule(panelNo, ref hasChanged);
                CommunicationMetadata comMetaData = GetCommunicationMetadata(panelNo, hasChanged);
                ClientData.InvokeZenmezoCallBack(panelNo, false, (int)CardAccess.Enums.CommOperations.AccessGroupModify, Controller.AccessGroupNo, -1, 1, -1, -1, false, comMetaData);
            }
            foreach (int panelNo in panelNoAdded)
            {
                ClientData.InvokeZenmezoCallBack(panelNo, (int)CardAccess.Enums.CommOperations.AccessGroupModify, Controller.AccessGroupNo, -1, 1, -1, -1);
            }
        }
    }

    /// <summary>
    /// Runs when a dedicated group is removed after a save. For every panel row of that group it
    /// refreshes the panel's time schedule and sends an access group modify for the removed group
    /// number, with the schedule metadata. An empty or null table sends nothing.
    /// </summary>
    private void InvokeZenmezoCallBackDedicatedAGRemove(DataTable dtAccGrp, int deleteDedicatedAccessGroupNo)
    {
        if (dtAccGrp != null && dtAccGrp.Rows.Count > 0)
        {
            foreach (DataRow row in dtAccGrp.Rows)
            {
                bool hasChanged = false;
                int panelNo = MiscUtils.CheckIntNull("PnlRef", row);
                ClientData.InsertUpdatePanelTimeSchdule(panelNo, ref hasChanged);
                CommunicationMetadata comMetaData = GetCommunicationMetadata(panelNo, hasChanged);
                ClientData.InvokeZenmezoCallBack(panelNo, true, (int)CardAccess.Enums.CommOperations.AccessGroupModify, deleteDedicatedAccessGroupNo, -1, -1, -1, -1, false, comMetaData);
            }
        }
    }

    /// <summary>
    /// Wraps the panel number and whether its schedule must be downloaded into a ScheduleMetadata
    /// object stored in Extra2 of a new metadata object.
    /// </summary>
    private CommunicationMetadata GetCommunicationMetadata(int pnlNo, bool hasChanged)
    {
        CommunicationMetadata cm = new CommunicationMetadata();
        ScheduleMetadata schMetaData = new ScheduleMetadata()
        {
            PanelNo = pnlNo,
            RequireDownload = hasChanged
        };
        cm.Extra2 = schMetaData;
        return cm;

    }

    /// <summary>
    /// Moves the company, department and location saved by htAutoAddData from the session into the
    /// controller's auto-add hash, then removes them from the session. A key that is missing leaves
    /// any earlier hash entry in place.
    /// </summary>
    private void SetLookUpData()
    {
        if (Session["CompanyId"] != null) htAutoAdd["CompanyId"] = Session["CompanyId"].ToString();
        if (Session["DeptId"] != null) htAutoAdd["DeptId"] = Session["DeptId"].ToString();
        if (Session["LocationId"] != null) htAutoAdd["LocationId"] = Session["LocationId"].ToString();

        htAutoRemoveData();
    }

    /// <summary>
    /// Copies the access group grid back into the badge access table. Grid row i is written into
    /// DefaultView row i, so the grid must list the rows in the same order as the view. Rows whose
    /// group cell is null are skipped, but their index still advances.
    /// </summary>
    private void BindAccessGroup()
    {
        if (Controller.bc == null)
            return;

        DataSet ds = Controller.bc.WriteData.Data;
        int index = 0;
        int itemCount = grdAccessGroups.Rows.Count;

        if (ds.Tables.Count > 0)
        {
            // PopulateDefaultAGSeq first makes sure a row exists for every sequence slot, so the
            // view has at least as many rows as the grid binds.
            PopulateDefaultAGSeq();

            while (index < itemCount)
            {
                object o = grdAccessGroups.Rows[index].Items.FindItemByKey("AGroupNo").Value;
                if (o != null && ds.Tables[Controller.BadgeAccessTableName].Rows.Count > 0)
                {
                    // Only the group number, the two dates converted to UTC, the dedicated flag,
                    // the badge and the facility are copied back from each row.
                    ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["AGroupNo"] = o;

                    o = grdAccessGroups.Rows[index].Items.FindItemByKey("AGroupActivationDate").Value;
                    if (o == null || o.ToString().Length == 0)
                        o = DBNull.Value;
                    else
                        o = System.Convert.ToDateTime(o).ToUniversalTime();
                    ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["AGroupActivationDate"] = o;
                    
                    o = grdAccessGroups.Rows[index].Items.FindItemByKey("AGroupExpirationDate").Value;
                    if (o == null || o.ToString().Length == 0)
                        o = DBNull.Value;
                    else
                        o = System.Convert.ToDateTime(o).ToUniversalTime();
                    ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["AGroupExpirationDate"] = o;
                    // Only the first view row carries the dedicated flag, taken from the check
                    // box; every other row is cleared.
                    if (index == 0) //update main index on all AGs
                        ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["PointAccess"] = chkDedicatedAccess.Checked;
                    else
                        ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["PointAccess"] = false;

                    ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["Badge"] = this.txtBadgeNumber.Text;
                    ds.Tables[Controller.BadgeAccessTableName].DefaultView[index]["Facility"] = GetControlValue(seFacility);
                }
                index++;
            }
        }
    }

    /// <summary>
    /// Tells whether an edited badge got a new number, and stores the answer in
    /// ViewState["BADGE_NUMBER_CHANGED"] for the save. New records, an empty badge box or an empty
    /// facility give false. With the controller holding badge 100 and facility 2, typing 101 gives
    /// true. When the typed values match the controller, the row's original Badge and Facility are
    /// compared with the controller instead.
    /// </summary>
    private bool GetBadgeNoChanged()
    {
        bool b = false;
        if (this.Controller.AddingNew == false && !string.IsNullOrEmpty(this.txtBadgeNumber.Text) && seFacility.Value != null)
        {
            b = (this.Controller.Badge != (System.Convert.ToInt64(this.txtBadgeNumber.Text)) ||
                 this.Controller.Facility != (System.Convert.ToInt32(this.seFacility.Text.Trim())));

            if (b == false) //now check the Original badge and facility
            {
                b = (System.Convert.ToInt64(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge", DataRowVersion.Original]) != this.Controller.Badge);
                if (b == false)
                    b = (System.Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility", DataRowVersion.Original]) != this.Controller.Facility);
            }            
        }
        else
            b = false;

        ViewState["BADGE_NUMBER_CHANGED"] = b;
        return b;
    }

    /// <summary>
    /// Blocks a save that would leave a panel with more than four holiday calendars. For each panel
    /// of the badge's access groups it loads the assigned holiday counts. For an edit it takes one
    /// off the badge's original calendar and drops that row when it reaches 0, then adds one for
    /// the current calendar or adds a row for it. A panel already holding four calendars that gets
    /// a fifth from this badge leaves five rows and stops the save. Any exception returns false, so
    /// the save goes on.
    /// </summary>
    private bool CheckHolidaysAssignedCount(bool isBadgeNumberChanged)
    {
        bool IsExceed = false;
        try
        {
            //get all the Access Groups for the badge
            List<int> accessGroupNos = ClientData.GetAllAccessGroupForTheBadge(Controller.bc.WriteData, isBadgeNumberChanged);
            if (accessGroupNos != null && accessGroupNos.Count > 0)
            {
                string panelNo = string.Empty;
                string accessGroup = string.Join(",", accessGroupNos);
                // The access group numbers are joined with commas and passed in one call that
                // returns the panel rows.
                DataSet dsPanels = ClientData.GetPanelNosByAccessGroup(accessGroup, ref panelNo);
                if (MiscUtils.GotData(dsPanels))
                {
                    foreach (DataRow dr in dsPanels.Tables[0].Rows)
                    {
                        int panNo = MiscUtils.NullableIntToInt(dr["PnlRef"]);
                        QueryParamList queryParams = new QueryParamList();
                        queryParams.AddParam("pPanelNo", DbType.Int32, panNo);

                        DataSet holidayData = ClientData.GetResultSet("GetAssingedHolidays", queryParams);

                        if (MiscUtils.GotData(holidayData))
                        {
                            if (!AddingNew)
                            {
                                int origHolidayCalendar = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Original]);
                                if (origHolidayCalendar > 0)
                                {
                                    DataRow[] origDataRows = holidayData.Tables[0].Select("Holiday=" + origHolidayCalendar);
                                    if (origDataRows != null && origDataRows.Length > 0)
                                    {
                                        if (MiscUtils.CheckIntNull("CntHolidayAssigned", origDataRows[0]) > 0)
                                            origDataRows[0]["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", origDataRows[0]) - 1;

                                        if (MiscUtils.CheckIntNull("CntHolidayAssigned", origDataRows[0]) == 0)
                                            holidayData.Tables[0].Rows.Remove(origDataRows[0]);
                                    }
                                }
                            }

                            // The current calendar is counted for new records too, since only the
                            // decrement step above needs an original row version.
                            int currectHolidayCalendarId = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Current]);

                            if (currectHolidayCalendarId > 0)
                            {
                                DataRow[] currDataRows = holidayData.Tables[0].Select("Holiday=" + currectHolidayCalendarId);
                                if (currDataRows != null && currDataRows.Length > 0)
                                    currDataRows[0]["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", currDataRows[0]) + 1;
                                else
                                {
                                    DataRow row = holidayData.Tables[0].NewRow();
                                    row["PnlNo"] = panNo;
                                    row["Holiday"] = currectHolidayCalendarId;
                                    row["CntHolidayAssigned"] = 1;
                                    holidayData.Tables[0].Rows.Add(row);
                                }
                            }

                            if (holidayData.Tables[0].Rows.Count > 4)
                            {
                                IsExceed = true;

                                StringBuilder message = new StringBuilder();
                                message.AppendLine(LanguageLoader.GetText("PersonnelView_Hol_Confi_More_Then") + " :");
                                message.AppendLine("\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"");
                                message.AppendLine(LanguageLoader.GetText("String_Panel") + "\t\t " + LanguageLoader.GetText("String_Count"));
                                message.AppendLine("\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"");

                                // The access group numbers go into the IN list of this query text.
                                // The query returns per-panel holiday counts, and only panels with
                                // five or more are listed in the message.
                                string sql = @"SELECT DISTINCT TAB.PanelNo, TAB.PanelName, TAB.HolidayCount FROM
                                             ( 
                                             SELECT distinct PH.PanelNo, P.PanelName, COUNT(PH.caObjectId) HolidayCount FROM PanelHoliday PH 
                                             INNER JOIN Panel P ON P.PnlNo = PH.PanelNo 
                                             GROUP BY 
                                             PH.PanelNo, P.PanelName 
                                             ) TAB 
                                             INNER JOIN AccGrp A ON A.PnlRef = TAB.PanelNo AND A.Agno IN(" + accessGroup + ") ";
                                DataSet panelHolidayData = ClientData.SqlQuery(sql);

                                if (MiscUtils.GotData(panelHolidayData))
                                {
                                    DataRow[] dataRow = panelHolidayData.Tables[0].Select("HolidayCount >= 5 ");
                                    if (dataRow != null && dataRow.Count() > 0)
                                    {
                                        foreach (DataRow dr1 in dataRow)
                                        {
                                            message.AppendLine(dr1["PanelName"] + "(" + dr1["PanelNo"] + ")" + "\t\t " + dr1["HolidayCount"]);
                                        }
                                    }
                                    else
                                        message.AppendLine(LanguageLoader.GetText("String_Panel") + " - " + panNo + "\t\t " + holidayData.Tables[0].Rows.Count);
                                }
                                else
                                    message.AppendLine(LanguageLoader.GetText("String_Panel") + " - " + panNo + "\t\t " + holidayData.Tables[0].Rows.Count);

                                ShowMessage(message.ToString());
                                // The message is shown for the first panel over the limit only,
                                // and the loop stops there.
                                break;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception exc)
        {            
            //Do not affect normal flow.
            IsExceed = false;
        }
        return IsExceed;
    }

    /// <summary>
    /// Returns true and shows a message when a new badge, or an edited one whose number changed,
    /// already exists for the same facility and PIVI value. An empty badge box or a null facility
    /// returns false without any check. An empty PIVI column is first set to "0" in the row, so the
    /// lookup and the later save use "0".
    /// </summary>
    private bool BadgeExists()
    {
        bool b = false;
        if (seFacility.Value != null && !string.IsNullOrEmpty(txtBadgeNumber.Text))
        {
            long badge = Convert.ToInt64(txtBadgeNumber.Text);
            int fcode = Convert.ToInt32(seFacility.Value);

            string pivi = Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"].ToString();
            if (string.IsNullOrEmpty(pivi))
            {
                Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = "0";
                pivi = "0";
            }

            // GetBadgeNoChanged runs only for edits and also records BADGE_NUMBER_CHANGED, which
            // the save reads later.
            if (Controller.AddingNew || GetBadgeNoChanged())
            {
                b = Controller.BadgeExists(badge, fcode, pivi);
                if (b)
                    ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeExists"));
            }
        }
        return b;
    }

    /// <summary>
    /// Copies the time zones edited in the dedicated access tree into AccGrp. Each panel row holds
    /// its panel number in item 0, and each reader row holds the reader number in item 2 and the
    /// time zone in item 4. An existing AccGrp row for the panel gets the changed reader column.
    /// Without a row, one is created only for a non-zero time zone, with all 16 columns at 0 except
    /// the edited reader. For example, panel 3, reader 2, time zone 5 with no row creates PnlRef 3
    /// with Tz2 = 5.
    /// </summary>
    private void BindDedicatedAccessGroupChanges(BusinessLayerDataClass writeData)
    {
        string panelRdrColumn = string.Empty;
        // Loop through the PanelIndex
        foreach (ContainerGridRecord panelRec in accessGroupTree.GridView.Rows)
        {
            bool dataUpdated = false;
            DataRow dr = null;
            int panelIndex = Convert.ToInt32(((ControlDataItem)panelRec.Items[0]).Value);

            // Get dependent list of Access Group
            foreach (ContainerGrid grdReader in panelRec.RowIslands)
            {
                // Loop through the T and Z updated on screen and indicate that a database record should exist if one does not already
                foreach (GridRecord row in grdReader.Rows)
                {
                    int rdrIndex = Convert.ToInt32(((ControlDataItem)row.Items[2]).Value);
                    int Tz = Convert.ToInt32(((ControlDataItem)row.Items[4]).Value);

                    // The column name is built in lower case ("tz2"); DataRow column lookup falls
                    // back to a case-insensitive match, so it finds Tz2.
                    panelRdrColumn = "tz" + rdrIndex.ToString();

                    // The same first row for the panel is looked up again for every reader row, so
                    // all readers of a panel write into one row.
                    DataRow[] accGroupRows = writeData.Data.Tables["AccGrp"].Select("PnlRef=" + panelIndex);

                    if (accGroupRows.Length > 0)
                    {
                        dr = accGroupRows[0];
                        // The comparison ignores case and writes only a value that differs, so
                        // unchanged readers leave the row's state as it was.
                        if (!string.Compare(dr[panelRdrColumn].ToString(), Tz.ToString(), true).Equals(0))
                            dr[panelRdrColumn] = Tz;
                        // dataUpdated starts as false for each panel and becomes true once any
                        // reader of that panel has a non-zero time zone.
                        dataUpdated |= (Tz != 0);
                    }
                    else if (Tz > 0)
                    {
                        // New rows belong to the controller's access group and get a fresh object
                        // ID.
                        dr = writeData.Data.Tables["AccGrp"].NewRow();
                        dr["PnlRef"] = panelIndex;
                        dr["AgNo"] = Controller.AccessGroupNo;
                        dr["caObjectId"] = Guid.NewGuid();
                        dr["Tz1"] = 0;
                        dr["Tz2"] = 0;
                        dr["Tz3"] = 0;
                        dr["Tz4"] = 0;
                        dr["Tz5"] = 0;
                        dr["Tz6"] = 0;
                        dr["Tz7"] = 0;
                        dr["Tz8"] = 0;
                        dr["Tz9"] = 0;
                        dr["Tz10"] = 0;
                        dr["Tz11"] = 0;
                        dr["Tz12"] = 0;
                        dr["Tz13"] = 0;
                        dr["Tz14"] = 0;
                        dr["Tz15"] = 0;
                        dr["Tz16"] = 0;
                        dr[panelRdrColumn] = Tz;
                        writeData.Data.Tables["AccGrp"].Rows.Add(dr);
                        dataUpdated = true;
                    }
                }

                // A panel whose readers are all 0 has its row removed from the table and the panel
                // removed from the group through ClientData. Rows.Remove drops the row outright
                // rather than marking it deleted.
                if (!dataUpdated && dr != null)
                {
                    writeData.Data.Tables["AccGrp"].Rows.Remove(dr);
                    ClientData.RemovePanelFromAG(Controller.AccessGroupNo, panelIndex);
                }

            }
        }
    }

    /// <summary>
    /// Reads a control's value for storing. A dropdown yields its selected value, or DBNull when
    /// nothing is selected. A numeric or text editor yields 0 for empty text and otherwise the text
    /// parsed as an Int32, which throws for non-numeric or out-of-range text. The type test is an
    /// exact match, so any other control type, subclasses included, returns DBNull.
    /// </summary>
    private object GetControlValue(WebControl wControl)
    {
        object val = DBNull.Value;
        Type wControlType = wControl.GetType();
        if (wControlType == typeof(Infragistics.Web.UI.ListControls.WebDropDown))
        {
            Infragistics.Web.UI.ListControls.WebDropDown ctrl = wControl as Infragistics.Web.UI.ListControls.WebDropDown;
            if (ctrl.SelectedItem != null && !string.IsNullOrEmpty(ctrl.SelectedValue))
                val = ctrl.SelectedValue;
        }
        else if (wControlType == typeof(System.Web.UI.WebControls.DropDownList))
        {
            System.Web.UI.WebControls.DropDownList ctrl = wControl as System.Web.UI.WebControls.DropDownList;
            if (ctrl.SelectedValue != null && !string.IsNullOrEmpty(ctrl.SelectedValue))
                val = ctrl.SelectedValue;
        }
        else if (wControlType == typeof(Infragistics.Web.UI.EditorControls.WebNumericEditor))
        {
            Infragistics.Web.UI.EditorControls.WebNumericEditor ctrl = wControl as Infragistics.Web.UI.EditorControls.WebNumericEditor;
            if (string.IsNullOrEmpty(ctrl.Text))
                return 0;
            else
                val = Convert.ToInt32(ctrl.Text);
        }
        else if (wControlType == typeof(Infragistics.Web.UI.EditorControls.WebTextEditor))
        {
            Infragistics.Web.UI.EditorControls.WebTextEditor ctrl = wControl as Infragistics.Web.UI.EditorControls.WebTextEditor;
            if (string.IsNullOrEmpty(ctrl.Text))
                return 0;
            else
                val = Convert.ToInt32(ctrl.Text);
        }
        else if (wControlType == typeof(AELControls.WebNumericEditor))
        {
            AELControls.WebNumericEditor ctrl = wControl as AELControls.WebNumericEditor;
            if (string.IsNullOrEmpty(ctrl.Text))
                return 0;
            else
                val = Convert.ToInt32(ctrl.Text);
        }
        return val;
    }

    /// <summary>
    /// Returns true and puts a message in hfMessage when any access group row has both dates set
    /// and an activation that is not earlier than its expiration. Equal dates count as an error.
    /// Any exception, such as an unparseable grid value, also returns true with the exception text,
    /// which blocks the save.
    /// </summary>
    private bool ActExpAccessGroupDateCompare()
    {
        DataTable dt;
        DataRow dRow; DataRow[] dr;
        try
        {
            dt = new DataTable();
            dt.Columns.Add(new DataColumn("AGSeq", typeof(System.Int32)));
            dt.Columns.Add(new DataColumn("AGroupActivationDate", typeof(System.DateTime)));
            dt.Columns.Add(new DataColumn("AGroupExpirationDate", typeof(System.DateTime)));
            foreach (GridRecord dwRow in grdAccessGroups.Rows)
            {
                dRow = dt.NewRow();
                dRow["AGSeq"] = ((ControlDataItem)dwRow.Items.FindItemByKey("AGSeq")).Value;
                dRow["AGroupActivationDate"] = GridDateValue(((ControlDataItem)dwRow.Items.FindItemByKey("AGroupActivationDate")).Value);
                dRow["AGroupExpirationDate"] = GridDateValue(((ControlDataItem)dwRow.Items.FindItemByKey("AGroupExpirationDate")).Value);

                dt.Rows.Add(dRow);
            }
            // Rows with either date empty are never flagged, so a single date on a row is
            // accepted.
            dr = dt.Rows.Cast<DataRow>().
                   Where(drLocalDate => (drLocalDate.RowState != DataRowState.Deleted) &&
                                        (drLocalDate["AGroupExpirationDate"] != DBNull.Value) && (drLocalDate["AGroupActivationDate"] != DBNull.Value) &&
                                        (((DateTime.Compare(Convert.ToDateTime(drLocalDate["AGroupActivationDate"]), Convert.ToDateTime(drLocalDate["AGroupExpirationDate"])) > 0) ||
                                        (DateTime.Compare(Convert.ToDateTime(drLocalDate["AGroupActivationDate"]), Convert.ToDateTime(drLocalDate["AGroupExpirationDate"])) == 0)))).ToArray();
            if (dr != null && dr.Length > 0)
            {
                StringBuilder sbMessage = new StringBuilder();
                sbMessage.Append(Environment.NewLine);
                foreach (DataRow dataRow in dr)
                {
                    sbMessage.Append(Environment.NewLine);
                    sbMessage.Append(LanguageLoader.GetText("String_AccessGroup") + " " + LanguageLoader.GetText("String_Seq_No") + " : " + dataRow["AGSeq"].ToString());
                    sbMessage.Append(Environment.NewLine);
                    sbMessage.Append("-------------------------------------------------");
                    sbMessage.Append(Environment.NewLine);
                    sbMessage.Append(LanguageLoader.GetText("String_Activation_Date") + " : " + dataRow["AGroupActivationDate"].ToString());
                    sbMessage.Append(Environment.NewLine);
                    sbMessage.Append(LanguageLoader.GetText("String_Expiration_Date") + " : " + dataRow["AGroupExpirationDate"].ToString());
                    sbMessage.Append(Environment.NewLine);
                }
                // The message starts with the translated heading and then lists each flagged row's
                // sequence number and both dates.
                hfMessage.Value = LanguageLoader.GetText("String_AccessGroup_Expiration_Grater_Activation_Date") + "\n\n" + sbMessage.ToString();
                return true;
            }
        }
        catch (Exception exc)
        {
            hfMessage.Value = exc.Message;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Turns a null or empty grid cell value into DBNull, so the typed DateTime columns of the
    /// check table accept it.
    /// </summary>
    private static object GridDateValue(object value)
    {
        return (value == null || value.ToString().Length == 0) ? DBNull.Value : value;
    }

    /// <summary>
    /// index 0 - UTC time
    /// index 1 - local time
    /// </summary>
    /// <param name="index"></param>
    private void SetLastValidAccess(int index)
    {
        // Shows the first row of the static lastvalidaccess1 table: its Description goes to txtAt
        // and its LVDate to txtOn. The UTC choice shows LVDate as stored. The local choice adds
        // MiscUtils.GetUTCOffset minutes, so an offset of 120 turns 12:00 into 14:00. Any other
        // index leaves txtOn unchanged.
        DataTable dt = Controller.bc.StaticData.Data.Tables["lastvalidaccess1"];
        if (dt != null && dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];

            if (dr != null)
            {
                txtAt.Text = dr["Description"].ToString();
                DateTime transactionTimeUTC = Convert.ToDateTime(dr["LVDate"]);

                switch (index)
                {
                    case (int)CardAccess.Enums.TimeFormatType.UTC:
                        txtOn.Text = transactionTimeUTC.ToString();
                        break;
                    case (int)CardAccess.Enums.TimeFormatType.LocalTime:
                        txtOn.Text = transactionTimeUTC.AddMinutes(MiscUtils.GetUTCOffset).ToString();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Every column is hidden first, and only sequence, group, activation and expiration are shown
    /// again.
    /// </summary>
    protected void grdAccessGroups_OnInitializeRow(object sender, RowEventArgs e)
    {
        HideAllColumns(e.Row);
        initializegrdAccessGroupsGrid(e.Row, "AGSeq", "AGroupNo", "AGroupActivationDate", "AGroupExpirationDate");
    }

    protected void grdAccessGroups_OnRowUpdating(object sender, RowUpdatingEventArgs e)
    {

    }

    /// <summary>
    /// Binds the access group grid to the badge access table. Every sequence slot is filled first,
    /// the dropdown editors are loaded, and then the grid binds. It is called again after rows are
    /// added or deleted, so the grid always shows the table's current rows.
    /// </summary>
    public void SetupAccessGroupsGrid()
    {
        PopulateDefaultAGSeq();

        DataTable dt = Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName];
        // PopulateDefaultAGSeq has just added a row for each sequence up to
        // ClientData.MaxAccessGroups(), so an empty table is possible here only when that maximum
        // is below 1.
        if (dt != null && dt.Rows.Count == 0)
        {
            Controller.AddNewAccessGroup((int)1);
            dt.Rows[0]["AGroupNo"] = 0;  //set access group to 0 in new record
        }

        // The grid binds to the whole DataSet with the badge access table as its member, and
        // caObjectId as the row key that btnDeleteAG_Click reads.
        grdAccessGroups.DataSource = Controller.bc.WriteData.Data;
        grdAccessGroups.DataMember = Controller.BadgeAccessTableName;
        grdAccessGroups.DataKeyFields = "caObjectId";

        grdAccessGroups.Width = Unit.Pixel(630);
        SetupAccessGroupLookup();
        grdAccessGroups.DataBind();
    }

    /// <summary>
    /// Adds a placeholder row for each sequence from 1 to ClientData.MaxAccessGroups() that has no
    /// current row. Each row is inserted at position seq - 1, so with a maximum of 4 and existing
    /// sequences 1 and 3, sequence 2 goes to index 1 and sequence 4 to index 3, giving 1, 2, 3, 4.
    /// </summary>
    private void PopulateDefaultAGSeq()
    {
        int maxAccessGroup = ClientData.MaxAccessGroups();
        for (int i = 1; i <= maxAccessGroup; i++)
        {
            // The filter finds current rows only, so a sequence whose row was marked deleted gets
            // a new placeholder.
            DataRow[] drNew = Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName].Select("AGSeq = " + i);
            if (drNew != null && drNew.Length == 0)
                AddRowIntoBadgeAccessTable(i);
        }
    }
    /// <summary>
    /// Placeholder rows carry access group 0, no dates, the controller's badge and facility, and
    /// the current operator, workstation and offset. AccessGroupsValid removes the rows still at 0
    /// before saving.
    /// </summary>
    private void AddRowIntoBadgeAccessTable(int pos)
    {
        DataRow dr = Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName].NewRow();
        dr["AGroupActivationDate"] = DBNull.Value;
        dr["AGroupExpirationDate"] = DBNull.Value;
        dr["AGroupNo"] = 0;
        dr["AGSeq"] = pos;
        dr["Badge"] = Controller.Badge;
        dr["caObjectID"] = System.Guid.NewGuid();
        dr["Facility"] = Controller.Facility;
        dr["LastOperator"] = ClientData.CurrentOperator.OperatorId;
        dr["LastUpdated"] = DateTime.UtcNow;
        dr["LastWorkStation"] = VelriRex.BL.ClientDataHandler.ClientData.WorkStationName;
        dr["PointAccess"] = 0;
        dr["UTCOffset"] = MiscUtils.GetUTCOffset;
        // InsertAt adds the row at the end when the position is past the last row.
        Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName].Rows.InsertAt(dr, pos - 1);
    }

    /// <summary>
    /// Binds the access group lookup to a given dropdown, skipping when the controller names no
    /// lookup.
    /// </summary>
    private void SetupAccessGroupLookup(WebDropDown pCbo)
    {
        string lookUp = Controller.AccessGroupLookupName();
        if (!string.IsNullOrEmpty(lookUp))
            DoComboEditor(Controller.GetStaticTable(lookUp), "DisplayMember", "ValueMember", pCbo);
    }
    /// <summary>
    /// When dedicated access is checked, adds the dedicated group to the dropdown table if no row
    /// has its number. This lets the grid show the group's name before the group exists in the
    /// stored lookup. It reads the page fields, so the caller must have set nextAccessGroupNo and
    /// dedicatedAccessGroupName in this request.
    /// </summary>
    private void PushDedicatedAGToAGDropdown(DataTable dt)
    {
        if (chkDedicatedAccess.Checked)
        {
            if (dt != null)
            {
                DataRow[] drs = dt.Select("ValueMember =" + nextAccessGroupNo);
                if (drs != null && drs.Length == 0)
                {
                    DataRow newDedicatedAccessGroupRow = dt.NewRow();
                    newDedicatedAccessGroupRow["ValueMember"] = nextAccessGroupNo;
                    newDedicatedAccessGroupRow["DisplayMember"] = dedicatedAccessGroupName;
                    dt.Rows.Add(newDedicatedAccessGroupRow);
                }
            }
        }
    }

    /// <summary>
    /// Fills the access group dropdown of the grid from three sources, then translates the table
    /// and binds it. The sources are the controller's static lookup, the groups returned for this
    /// badge, facility, operator and access group number, and the dedicated group. It also sets the
    /// edit format of the grid's two date pickers.
    /// </summary>
    private void SetupAccessGroupLookup()
    {
        string lookUp = Controller.AccessGroupLookupName();
        if (!string.IsNullOrEmpty(lookUp))
        {
            DataTable dt = Controller.GetStaticTable(lookUp);
            if (dt != null)
            {
                //Combine the Badge Access Groups in AccessGroup Templates List
                string spName = "templateaccessgroupslookupbyAgrpNo";
                DataTable dtAccessGroup = null;
                QueryParamList queryParams = new QueryParamList();

                queryParams.AddParam("Badge", DbType.Int64, _controller.Badge);
                queryParams.AddParam("Facility", DbType.Int32, _controller.Facility);
                queryParams.AddParam("OperatorID", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
                queryParams.AddParam("AgrpNo", DbType.Int32, _controller.AccessGroupNo);

                // The returned rows are appended to the static lookup table itself, on each call.
                DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.GetResultSet(spName, queryParams);
                if (MiscUtils.GotData(ds))
                    dtAccessGroup = ds.Tables[0];

                if (dtAccessGroup != null)
                {
                    foreach (DataRow drow in dtAccessGroup.Rows)
                    {
                        DataRow newAccessGroupRow = dt.NewRow();
                        newAccessGroupRow["ValueMember"] = drow["ValueMember"];
                        newAccessGroupRow["DisplayMember"] = drow["DisplayMember"];
                        dt.Rows.Add(newAccessGroupRow);
                    }
                }
                // End - Combine the Badge Access Groups in AccessGroup Templates List
                PushDedicatedAGToAGDropdown(dt);
            }

            // The editor provider keys ("ddlAGroupNo" and the two date pickers) must match the
            // grid markup; a missing provider is skipped.
            LanguageLoader.TranslateTable(dt, "ValueMember", "DisplayMember");
            Infragistics.Web.UI.GridControls.DropDownProvider ddlLookup = (Infragistics.Web.UI.GridControls.DropDownProvider)grdAccessGroups.EditorProviders["ddlAGroupNo"];
            if (ddlLookup != null)
            {
                ddlLookup.EditorControl.DropDownContainerWidth = Unit.Pixel(250);
                ddlLookup.EditorControl.DataSource = dt;
                ddlLookup.EditorControl.TextField = "DisplayMember";
                ddlLookup.EditorControl.ValueField = "ValueMember";
                ddlLookup.EditorControl.DataBind();
            }

            Infragistics.Web.UI.GridControls.DatePickerProvider dppLookup = (Infragistics.Web.UI.GridControls.DatePickerProvider)grdAccessGroups.EditorProviders["dppAGroupActivationDate"];
            if (dppLookup != null)
                dppLookup.EditorControl.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;

            dppLookup = (Infragistics.Web.UI.GridControls.DatePickerProvider)grdAccessGroups.EditorProviders["dppAGroupExpirationDate"];
            if (dppLookup != null)
                dppLookup.EditorControl.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
        }
    }

    /// <summary>
    /// Marks the page as adding and keeps the controller's current badge and facility in the page
    /// fields.
    /// </summary>
    public void PreAddNewToView()
    {
        AddingNew = true;
        badgeBeforeNew = Controller.Badge;
        facilityBeforeNew = Controller.Facility;
    }

    /// <summary>
    /// Finds the first modified Badge row whose APBArea differs from its original value, stores the
    /// new area on the controller and returns true. Unchanged or newly added rows are ignored.
    /// </summary>
    private bool ApbAreaChanged()
    {
        bool result = false;
        foreach (DataRow row in Controller.bc.WriteData.Data.Tables["Badge"].Rows)
            if (((object)row.RowState).Equals(DataRowState.Modified))
                if (!(Convert.ToInt32(row["APBArea", DataRowVersion.Original])).Equals(row["APBArea", DataRowVersion.Current]))
                {
                    Controller.APBArea = MiscUtils.CheckIntNull("ApbArea", row);
                    result = true;
                    break;
                }
        return result;
    }

    protected bool InternalSaveChanges(ref string pErrString)
    {
        return false;
    }

    /// <summary>
    /// After a new record is saved, both the page and the controller are switched back to edit
    /// mode.
    /// </summary>
    protected void PostSave()
    {
        if (AddingNew)
        {
            AddingNew = false;
            Controller.AddingNew = false;
        }
    }

    /// <summary>
    /// Reads the PIN box as hexadecimal and stores its decimal text in Badge.Pin when different, so
    /// "1F" is stored as "31". Text that is not hexadecimal makes Int32.Parse throw.
    /// </summary>
    private void HexPINToInt()
    {
        string hexPIN = txtPINCode.Text.ToString();
        if (!string.IsNullOrEmpty(hexPIN))
        {
            int decNumber = Int32.Parse(hexPIN, System.Globalization.NumberStyles.HexNumber);
            string intPIN = decNumber.ToString();
            if (!string.Compare(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"].ToString(), intPIN, true).Equals(0))
                Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"] = intPIN;
        }
    }


    /// <summary>
    /// Same parse as HexPINToInt, but it returns the number instead of storing it, and returns
    /// DBNull for an empty box.
    /// </summary>
    private object HexPINToStringCon()
    {
        object val = DBNull.Value;
        string hexPIN = txtPINCode.Text.ToString();
        if (!string.IsNullOrEmpty(hexPIN))
        {
            int decNumber = Int32.Parse(hexPIN, System.Globalization.NumberStyles.HexNumber);
            val = decNumber;
        }
        return val;
    }

    /// <summary>
    /// Shows the stored decimal PIN as uppercase hexadecimal, the reverse of HexPINToInt: 31
    /// becomes "1F".
    /// </summary>
    private void IntPINToHex()
    {
        if (Controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            string intPIN = Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"].ToString();
            if (!string.IsNullOrEmpty(intPIN))
            {
                int n = Convert.ToInt32(intPIN);
                string hex = String.Format("{0:X}", n);
                txtPINCode.Text = hex;
            }
        }
    }

    /// <summary>
    /// Adds one access group row. The session's dedicated group number is cleared first, and the
    /// grid's edits are saved into the table before rebinding, so typed values are kept. The new
    /// row gets sequence rows + 1 and is selected.
    /// </summary>
    protected void btnNewAG_Click(object sender, ButtonEventArgs e)
    {
        Session["nextAccessGroupNo"] = null;
        // The limit is compared with the grid's row count, and the message is shown through the
        // access group panel's async target.
        if (grdAccessGroups.Rows.Count >= Controller.SystemSettings.MaxAccessGroups)
        {
            ShowMessage(LanguageLoader.GetText("PersonnelView_MaxAccessGroup"), asyncAGD);
            return;
        }

        BindAccessGroup();
        Controller.AddNewAccessGroup(grdAccessGroups.Rows.Count + 1);
        SetupAccessGroupsGrid();
        grdAccessGroups.Behaviors.Selection.SelectedRows.Add(grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1]);
    }

    /// <summary>
    /// Deletes the selected access group row after saving the grid's edits into the table. A row
    /// whose group cell is DBNull is left alone. A row whose group is 0 first undoes dedicated
    /// access. The grid is then rebound and its last row selected.
    /// </summary>
    protected void btnDeleteAG_Click(object sender, ButtonEventArgs e)
    {
        if (grdAccessGroups.Behaviors.Selection.SelectedRows[0] != null)
        {
            if (grdAccessGroups.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("AGroupNo").Value == DBNull.Value)
                return;

            this.BindAccessGroup();
            
            if (Convert.ToInt32(grdAccessGroups.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("AGroupNo").Value).Equals(0))
                UndoDedicatedAccess();

            string caObjectID = grdAccessGroups.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectID").Value.ToString();
            // The row is found by its caObjectID, the grid's key field.
            Controller.DeleteAG(caObjectID);
            SetupAccessGroupsGrid();
            if (grdAccessGroups.Rows.Count > 0)
            {
                grdAccessGroups.Behaviors.Selection.SelectedRows.Add(grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1]);
            }
        }
        else
            ShowMessage("Please Select a Row to Delete", asyncAGD);

    }

    /// <summary>
    /// Rejects the save when the same non-zero access group appears in two rows, and otherwise
    /// removes every placeholder row. Rows whose group is empty are marked deleted, and rows whose
    /// group is 0 go through the controller's DeleteAG. It always returns true once the duplicate
    /// check passes.
    /// </summary>
    private bool AccessGroupsValid()
    {
        var returnValue = false;
        FlashAndReload();
        returnValue = false;
        DataTable accessGroupsDataTable = Controller.bc.WriteData.Data.Tables[_controller.BadgeAccessTableName];
        // Rows with an empty group fail the "<> 0" filter, so only real group numbers take part in
        // the duplicate count; for example groups 3, 5, 3 give a distinct count of 2 against 3
        // rows.
        DataRow[] drAccessDataRows = accessGroupsDataTable.Select("AGroupNo <> 0");
        if (drAccessDataRows != null && drAccessDataRows.Length >0)
        {
            var count = drAccessDataRows.Select(s => s.Field<int>("AGroupNo")).Distinct().Count();
            if (count != drAccessDataRows.Count())
            {
                ShowMessage(LanguageLoader.GetText("PersonnelView_DuplicateAccessGroup"));
                return false;
            }
        }
        // Each pass removes one row and breaks out, because changing the rows while a foreach
        // walks them throws. The scan then starts again, until a full pass removes nothing.
        do
        {
            returnValue = false;
            foreach (DataRow dr in accessGroupsDataTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string theAccessGroup = dr["AGroupNo"].ToString();
                    if (string.IsNullOrEmpty(theAccessGroup))
                    {
                        dr.Delete();
                        returnValue = true;
                        break;
                    }
                    else if (string.Compare(theAccessGroup, "0") == 0)
                    {
                        Controller.DeleteAG((int)dr["AGroupNo"]);
                        returnValue = true;
                        break;
                    }
                }
            }
        } while (returnValue == true);
        return true;
    }

    private void FlashAndReload()
    {
    }

    /// <summary>
    /// Sets the APB radio buttons from the first badge row's ApbSet; a null value counts as INSET.
    /// A value matching none of the four cases leaves every radio button as it was.
    /// </summary>
    private void GetApbBits()
    {
        if (Controller.bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
        {
            int apb = (int)CardAccess.Enums.APB.INSET;
            if (Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] != DBNull.Value)
                apb = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"]);

            // The AND keeps only the bits inside INSET's value and drops any other flag bits
            // before the state is compared.
            apb = apb & (int)CardAccess.Enums.APB.INSET;

            switch (apb)
            {
                case (int)CardAccess.Enums.APB.IN:
                    rbAPBIn.Checked = true;
                    break;
                case (int)CardAccess.Enums.APB.OUT:
                    rbAPBOut.Checked = true;
                    break;
                case (int)CardAccess.Enums.APB.EXEMPT:
                    rbExemptfromAPB.Checked = true;
                    break;
                case (int)CardAccess.Enums.APB.INSET:
                    rbSetINOUTonNextUse.Checked = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Picks the APB state from the first checked radio button in the order INSET, IN, OUT, EXEMPT,
    /// or NONE when none is checked. The result is written into ApbSet only when it differs from
    /// what is stored, and the method then returns true.
    /// </summary>
    private bool SetApbBits()
    {
        bool result = false;
        if (Controller.bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
        {
            // The vehicle tag flag is combined by OR with the APB state. A null ApbSet reads as
            // INSET, so it is filled in only when another state is chosen.
            int apb = (int)CardAccess.Enums.APB.NONE;

            if (rbSetINOUTonNextUse.Checked) apb = (int)CardAccess.Enums.APB.INSET;
            else if (rbAPBIn.Checked) apb = (int)CardAccess.Enums.APB.IN;
            else if (rbAPBOut.Checked) apb = (int)CardAccess.Enums.APB.OUT;
            else if (rbExemptfromAPB.Checked) apb = (int)CardAccess.Enums.APB.EXEMPT;

            if (chkVehicleTag.Checked == true)
                apb = apb | (int)CardAccess.Enums.APB.VEHICLE;

            if ((Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] == DBNull.Value && apb != (int)CardAccess.Enums.APB.INSET) ||
                ((Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] != DBNull.Value) &&
                (Convert.ToInt32(Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"]) != apb)))
            {
                Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] = apb;
                result = true;
            }
        }
        return result;
    }

    protected void cboShuntGroup_OnSelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        DoCboShuntGroup_ValueChanged();
    }

    /// <summary>
    /// Refreshes the shunt radio buttons only when a shunt group is selected.
    /// </summary>
    private void DoCboShuntGroup_ValueChanged()
    {
        if (!string.IsNullOrEmpty(cboShuntGroup.SelectedValue))
            SetShuntingRadioButtons();
    }


    private void SetShuntingRadioButtonsEnableDisable(bool enableDesable)
    {
        rbInactive.Enabled = enableDesable;
        rbShunting.Enabled = enableDesable;
    }

    /// <summary>
    /// Shows whether the selected shunt group is active; no selection asks about group 0. An active
    /// group checks Shunting and locks the combo, and an inactive one checks Inactive and unlocks
    /// it. Both radio buttons are always disabled, so they only display the state.
    /// </summary>
    private void SetShuntingRadioButtons()
    {
        string pShuntName = null;

        _controller.DelayedLookups = true; //No saving of lookup data

        bool isShuntActive = Controller.ShuntActive(
            string.IsNullOrEmpty(cboShuntGroup.SelectedValue) ? 0 : Convert.ToInt32(cboShuntGroup.SelectedValue),
            ref pShuntName);

        _controller.DelayedLookups = false; // restore lookup edit

        if (isShuntActive)
        {
            rbInactive.Checked = false;
            rbShunting.Checked = true;
            cboShuntGroup.Enabled = false;
        }
        else
        {
            rbInactive.Checked = true;
            rbShunting.Checked = false;
            cboShuntGroup.Enabled = true;
        }
        SetShuntingRadioButtonsEnableDisable(false);
    }

    /// <summary>
    /// Reads the dedicated flag from the first badge access row, sets the check box, and returns
    /// the flag. For a dedicated badge it takes the group number from that row and stores it on the
    /// controller and in the session. It then resolves the group name, adds the group to the lookup
    /// and shows the tree. A group number of 0 gets no name, so nothing is added to the lookup.
    /// </summary>
    private bool SetDedicatedAccess()
    {
        bool dedicatedAccess = false;
        DataTable dt = Controller.BadgeAccessTable();
        if (dt != null && dt.Rows.Count > 0)
            dedicatedAccess = Convert.ToBoolean(dt.Rows[0]["PointAccess"]);

        chkDedicatedAccess.Checked = dedicatedAccess;
        if (dedicatedAccess)
        {
            nextAccessGroupNo = Convert.ToInt32(dt.Rows[0]["AGroupNo"]);
            _controller.DedicatedAccessGroupNo = nextAccessGroupNo;  //Assign AccessGroupNo, used in partition selection.
            Session["nextAccessGroupNo"] = nextAccessGroupNo;
            if (nextAccessGroupNo.Equals(0))
                dedicatedAccessGroupName = null;
            else
            {
                // When the controller gives no name, the group number itself is used as the name.
                dedicatedAccessGroupName = Controller.GetDedicatedAccessGroupName;
                if (dedicatedAccessGroupName == null) dedicatedAccessGroupName = nextAccessGroupNo.ToString();
            }
            AddDedicatedGroupToLookup();
            gboDedicated.Visible = true;
            SetupDedicatedAccessGrid();
        }
        else
        {
            gboDedicated.Visible = false;
        }
        return dedicatedAccess;
    }

    /// <summary>
    /// Checking the box creates or reuses a dedicated group and refreshes the group dropdown.
    /// Unchecking undoes it and rebinds the grid.
    /// </summary>
    protected void chkDedicatedAccess_CheckedChanged(object sender, EventArgs e)
    {
        if (chkDedicatedAccess != null)
        {
            if (chkDedicatedAccess.Checked)
            {
                Controller.DelayedLookups = true;
                DoDedicatedAccess();

                SetupAccessGroupLookup();
            }
            else
            {
                UndoDedicatedAccess();
                SetupAccessGroupsGrid();
            }
        }
    }

    /// <summary>
    /// Turns dedicated access off: it schedules the group's removal, clears the page fields, resets
    /// the first live badge access row to no group, no dates and no dedicated flag, and empties the
    /// tree.
    /// </summary>
    private void UndoDedicatedAccess()
    {
        //Delete Newly Created Dedicated Access Group - Even If we Create and Untick it will be deleted
        DeleteDedicatedAccessGroup();

        nextAccessGroupNo = 0;
        dedicatedAccessGroupName = null;
        DataTable dt = Controller.BadgeAccessTable();
        if (dt != null && dt.Rows.Count > 0)
        {
            // The row is found by index, skipping rows marked deleted, because deleted rows keep
            // their place in the table.
            int rowIndex = GetNotDeletedDataTableRowIndex(dt);
            dt.Rows[rowIndex]["PointAccess"] = false;
            dt.Rows[rowIndex]["AGroupNo"] = 0;
            dt.Rows[rowIndex]["AGroupExpirationDate"] = DBNull.Value;
            dt.Rows[rowIndex]["AGroupActivationDate"] = DBNull.Value;
        }
        accessGroupTree.DataSource = null;
        accessGroupTree.DataBind();

        gboDedicated.Visible = false;
    }
    /// <summary>
    /// Removes the session's dedicated group from the dropdown lookup and flags it for deletion.
    /// The group itself is removed only after a later successful save, in editorToolbar_OnSave.
    /// Without a number in the session nothing is scheduled.
    /// </summary>
    private void DeleteDedicatedAccessGroup()
    {
        if (Session["nextAccessGroupNo"] != null)
        {
            nextAccessGroupNo = Convert.ToInt32(Session["nextAccessGroupNo"]);
            Controller.DeleteAccessGroupLookup(nextAccessGroupNo, false);
            SetupAccessGroupLookup();
            Session["doDeleteDedicatedAccessGroup"] = true;
        }
    }

    /// <summary>
    /// Turns dedicated access on for the first live badge access row. It adds a row when the table
    /// is empty, names the group "Badge " plus the controller's badge, and uses the group number
    /// from CheckDedicatedAG when it has a row or the controller's next free number when it does
    /// not. It then registers the name, rebinds the grid to the table view, shows the tree and
    /// cancels any pending group deletion.
    /// </summary>
    private void DoDedicatedAccess()
    {
        DataTable dt = Controller.BadgeAccessTable();
        if (dt != null)
        {
            if (dt.Rows.Count.Equals(0))
            {
                Controller.AddNewAccessGroup(grdAccessGroups.Rows.Count + 1);//Add AccessGroup record to Badge Table in Add New AccessGroup for DedicatedAccess
                grdAccessGroups.Behaviors.Selection.SelectedRows.Add(grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1]);
            }
            if (dt.Rows.Count > 0)
            {
                // With the controller's badge still 0 this gives "Badge 0", which the save renames
                // to the typed badge number.
                dedicatedAccessGroupName = "Badge " + Controller.Badge;
                txtAccessGroupName.Text = dedicatedAccessGroupName;
                int rowIndex = GetNotDeletedDataTableRowIndex(dt);
                DataTable chkDedicatedAGTable = Controller.CheckDedicatedAG.Tables[0];
                // For a new record any existing CheckDedicatedAG rows are cleared, so a fresh
                // group number is always taken from GetNextAccessGroupNo.
                if (AddingNew && chkDedicatedAGTable != null && chkDedicatedAGTable.Rows.Count > 0)
                {
                    chkDedicatedAGTable.Rows.Clear();
                    chkDedicatedAGTable.AcceptChanges();
                }

                dt.Rows[rowIndex]["PointAccess"] = true;
                if (chkDedicatedAGTable != null && chkDedicatedAGTable.Rows.Count > 0)
                {
                    dt.Rows[rowIndex]["AGroupNo"] = Controller.AccessGroupNo = nextAccessGroupNo = Convert.ToInt32(chkDedicatedAGTable.Rows[0]["AgrpNo"]);
                    AddDedicatedGroupToLookup();
                    // After reusing the group, the page field is replaced by the controller's
                    // DedicatedAccessGroupNo, which is then what SetDedicatedAccessGroupName and
                    // the tree use.
                    nextAccessGroupNo = _controller.DedicatedAccessGroupNo;
                }
                else
                {
                    nextAccessGroupNo = Controller.GetNextAccessGroupNo;
                    dt.Rows[rowIndex]["AGroupNo"] = nextAccessGroupNo;
                    Controller.AccessGroupNo = nextAccessGroupNo;
                    AddDedicatedGroupToLookup();
                }
            }
            Controller.SetDedicatedAccessGroupName(dedicatedAccessGroupName, nextAccessGroupNo);
            grdAccessGroups.DataSource = dt.DefaultView;
            grdAccessGroups.DataBind();
        }
        SetupDedicatedAccessGrid();
        gboDedicated.Visible = true;
        // false here cancels a deletion that an earlier uncheck scheduled in this session.
        Session["doDeleteDedicatedAccessGroup"] = false;
    }

    /// <summary>
    /// Adds the dedicated group to the controller's lookup and refreshes the dropdown, but only
    /// when there is both a name and a non-zero number.
    /// </summary>
    private void AddDedicatedGroupToLookup()
    {
        if (!string.IsNullOrEmpty(dedicatedAccessGroupName) && !nextAccessGroupNo.Equals(0))
        {
            Controller.AddNewAccessGroupToLookup(nextAccessGroupNo, dedicatedAccessGroupName, false);
            SetupAccessGroupLookup();
        }
    }

    private void SetupAccessGroupsControls(bool pEnabled)
    {
        grdAccessGroups.Enabled = pEnabled;
        chkDedicatedAccess.Enabled = pEnabled;
    }

    /// <summary>
    /// Runs the accessgroupquery procedure for one group number and returns its first table, which
    /// may have no rows, or null when no table came back.
    /// </summary>
    private DataTable GetAccessGroupData(int pAccessGroupNo)
    {
        DataTable dt = null;
        QueryParamList queryParams = new QueryParamList();

        queryParams.AddParam("AgNo", DbType.Int32, pAccessGroupNo);

        DataSet ds = ClientData.GetResultSet("accessgroupquery", queryParams);
        if (ds != null && ds.Tables.Count > 0)
            dt = ds.Tables[0];
        return dt;
    }


    /// <summary>
    /// Loads the tree for the group in nextAccessGroupNo and binds the translated time zone lookup
    /// to the tree's ddlTimeZone editor.
    /// </summary>
    private void SetupDedicatedAccessGrid()
    {
        if (Controller.bc != null)
        {
            var accessGroupData = GetAccessGroupData(nextAccessGroupNo);
            loadAccessGroupTree(accessGroupData);

            // Translate time zones
            DataTable dtl = Controller.bc.StaticData.Data.Tables["mtimezonlookup12"];
            LanguageLoader.TranslateTable(dtl, "List", "DisplayMember");

            Infragistics.Web.UI.GridControls.DropDownProvider ddlLookup =
                (Infragistics.Web.UI.GridControls.DropDownProvider)accessGroupTree.EditorProviders["ddlTimeZone"];
            if (ddlLookup != null)
            {
                ddlLookup.EditorControl.DropDownContainerWidth = Unit.Pixel(200);
                ddlLookup.EditorControl.DataSource = dtl;
                ddlLookup.EditorControl.TextField = "DisplayMember";
                ddlLookup.EditorControl.ValueField = "ValueMember";
                ddlLookup.EditorControl.DataBind();
            }
        }
    }

    /// <summary>
    /// The column indexes (1 at top level, 3 and 4 in the first band) must match the tree's column
    /// layout.
    /// </summary>
    private void loadAccessGroupTree(DataTable pAccGrpData)
    {
        accessGroupTree.DataSource = GetDedicatedAccessDataSet(pAccGrpData);
        accessGroupTree.Columns[1].Width = System.Web.UI.WebControls.Unit.Percentage(100);
        accessGroupTree.Columns[1].Header.Text = LanguageLoader.GetText("String_Panel");

        accessGroupTree.Bands[0].Columns[3].Width = System.Web.UI.WebControls.Unit.Percentage(40);
        accessGroupTree.Bands[0].Columns[3].Header.Text = LanguageLoader.GetText("String_Reader");

        accessGroupTree.Bands[0].Columns[4].Width = System.Web.UI.WebControls.Unit.Percentage(60);
        accessGroupTree.Bands[0].Columns[4].Header.Text = LanguageLoader.GetText("String_TimeSchedule");
        accessGroupTree.DataBind();
    }

    /// <summary>
    /// When a reader row has a time zone above 0, its parent panel row is expanded so the
    /// assignment is visible.
    /// </summary>
    protected void accessGroupTree_OnInitializeRow(object sender, RowEventArgs e)
    {
        GridRecordItem arIndex = e.Row.Items.FindItemByKey("Panel");
        if (arIndex != null)
            arIndex.Column.Header.Text = LanguageLoader.GetText("String_Panel");
        arIndex = e.Row.Items.FindItemByKey("TimeZone");
        if (arIndex != null && ((int)((ControlDataItem)arIndex).Value) > 0)
            // expand corresponding panel when time zone assigned to reader
            (((ControlDataRecord)e.Row).Owner as ContainerGridRecordCollection).ControlMain.ParentRow.Expanded = true;
    }

    /// <summary>
    /// Builds a two-level DataSet for the tree: a parent table of distinct Panel and PnlNo pairs
    /// and a child copy of the controller's reader table, related on PnlNo. The child is a copy
    /// because a DataTable can belong to only one DataSet. Adding the relation needs unique parent
    /// PnlNo values, so each panel number must carry a single panel name.
    /// </summary>
    private DataSet GetDedicatedAccessDataSet(DataTable pAccGrpData)
    {
        DataSet ds = new DataSet();
        DataTable dt = Controller.GetDedicatedAccessDataSet;
        DoPopulateAccessGroupDetail(dt, pAccGrpData);

        DataTable panelDt = dt.DefaultView.ToTable(true, new string[] { "Panel", "PnlNo" });
        panelDt.TableName = "panel";
        ds.Tables.Add(panelDt);
        ds.Tables.Add(dt.Copy());
        ds.Relations.Add(new DataRelation("PanelReader", ds.Tables[0].Columns["PnlNo"], ds.Tables[1].Columns["PnlNo"]));
        return ds;
    }

    /// <summary>
    /// Marks each reader with the group's time zone. For every group row and reader column Tz1 to
    /// Tz16 holding a non-zero value, the reader row with the same PnlNo and rdrNo gets that
    /// TimeZone. Group row PnlRef 7 with Tz3 = 2 sets TimeZone 2 on reader 3 of panel 7.
    /// </summary>
    private void DoPopulateAccessGroupDetail(DataTable pDataTable, DataTable pAccessGroupDataTable)
    {
        if (pAccessGroupDataTable != null)
        {
            foreach (DataRow dr in pAccessGroupDataTable.Rows)
            {
                string columnName = null;
                for (int i = 1; i < 17; i++)
                {
                    columnName = "Tz" + i.ToString();
                    if (dr[columnName] != DBNull.Value)
                    {
                        //get schedule for that panel and reader
                        int timeZoneNo = Convert.ToInt32(dr[columnName]);
                        if (!timeZoneNo.Equals(0))
                        {
                            int panelNo = Convert.ToInt32(dr["PnlRef"]);
                            if (pDataTable != null)
                            {
                                DataRow[] drs = pDataTable.Select("PnlNo=" + panelNo + " and rdrNo = " + i);
                                if (drs.Length > 0)
                                {
                                    DataRow selectedRow = drs[0];
                                    selectedRow["TimeZone"] = timeZoneNo;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// In deletion the row will be remove from the DataView, not from the DataSet.
    /// True DataRow Index is get from the DataSet.
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private int GetNotDeletedDataTableRowIndex(DataTable dt)
    {
        // Returns 0 when no row qualifies, including for an empty table.
        int result = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
            if (dt.Rows[i].RowState != DataRowState.Deleted)
            {
                result = i;
                break;
            }
        return result;
    }

    /// <summary>
    /// Generate the DataTable for the End-User configured values,
    /// Hidden Field Name - ID, Display Name - Value.
    /// </summary>
    private void UpdateCustomFieldsDataSet()
    {
        // The three columns are untyped, so they hold the grid values as strings.
        DataTable tempTable = new DataTable();
        tempTable.Columns.Add("UserFieldName");
        tempTable.Columns.Add("UserFieldID");
        tempTable.Columns.Add("UserFieldvalue");

        // Tabs are numbered by their position in the custom tab list starting at 1. The same
        // numbering builds the "CustomTab" keys and "CustomGrd" IDs in SetupCustomFields, so both
        // methods must walk the list in the same order.
        DataTable dtCustomFieldTabs = GetCustomFieldTabs;
        int currentTab = 0;

        if (dtCustomFieldTabs != null)
        {
            foreach (DataRow dr in dtCustomFieldTabs.Rows)
            {
                Infragistics.Web.UI.GridControls.WebDataGrid grdCustomField = null;

                currentTab++;
                foreach (Infragistics.Web.UI.LayoutControls.ContentTabItem tb in this.UltraWebTab1.Tabs)
                    if (tb.Key == "CustomTab" + currentTab.ToString())
                    {
                        grdCustomField = tb.FindControl("CustomGrd" + currentTab.ToString()) as Infragistics.Web.UI.GridControls.WebDataGrid;
                        break;
                    }
                if (grdCustomField != null)
                {
                    int gridIndex = grdCustomField.Rows.Count;
                    for (int i = 0; i < gridIndex; i++)
                    {
                        DataRow row = tempTable.NewRow();
                        row["UserFieldName"] = ((ControlDataItem)grdCustomField.Rows[i].Items.FindItemByKey("UserFieldName")).Value;
                        row["UserFieldID"] = ((ControlDataItem)grdCustomField.Rows[i].Items.FindItemByKey("UserFieldId")).Value;
                        row["UserFieldvalue"] = ((ControlDataItem)grdCustomField.Rows[i].Items.FindItemByKey("userfieldvalue")).Value;
                        tempTable.Rows.Add(row);
                    }
                }
            }
            // The controller receives the rows only when the tab list exists; with no list nothing
            // is passed.
            Controller.UpdateCustomFieldsDataSet(tempTable);
        }
    }

    /// <summary>
    /// Setup the Custom User-Configured Fields for Badge table.
    /// </summary>
    private void SetupCustomFields()
    {
        // Builds one tab per row of the custom tab list. The first load creates each tab with a
        // "CustomTab" key and adds it to the tab control. A postback finds the existing tab by
        // that key and only adds the grid again.
        if (Controller == null) return;
        DataTable dtCustomData = Controller.BadgeCustomData;

        Infragistics.Web.UI.LayoutControls.ContentTabItem rgtab = null;
        int currentTab = 0;

        DataTable dtCustomFieldTabs = GetCustomFieldTabs;
        if (dtCustomFieldTabs != null)
        {
            foreach (DataRow customFieldTab in dtCustomFieldTabs.Rows)
            {
                currentTab++;

                // Tab items persist through the tab control's state, while the grids inside them
                // are new on every request.
                if (!IsPostBack)
                {
                    rgtab = new Infragistics.Web.UI.LayoutControls.ContentTabItem();
                    rgtab.Text = MiscUtils.CheckNull("userfieldtabname", customFieldTab);
                    rgtab.Key = "CustomTab" + currentTab.ToString();
                }
                else
                {
                    foreach (Infragistics.Web.UI.LayoutControls.ContentTabItem tb in this.UltraWebTab1.Tabs)
                        if (tb.Key == "CustomTab" + currentTab.ToString())
                        {
                            rgtab = tb;
                            break;
                        }
                }

                if (rgtab != null)
                {
                    // Grids are added to each tab on every request, so their posted cell values
                    // can be read during save.
                    LoadCustomFieldsGrid(currentTab, dtCustomData, customFieldTab, rgtab);

                    if (!IsPostBack)
                        UltraWebTab1.Tabs.Add(rgtab);
                }
            }
        }
    }

    /// <summary>
    /// Apply User Security Privilege for Custom Fields
    /// </summary>
    /// <param name="grid"></param>
    private void ApplyPrivLevel(Infragistics.Web.UI.GridControls.WebDataGrid grid)
    {
        // The screen privilege comes first: read-only disables the grid and no access hides it.
        int privLevel = ToolbarHelper.GetCustomButtonSecurity("grdCustom", SecreenName);
        if (privLevel == Convert.ToInt32(CardAccess.Enums.CedentialPrivilege.ReadOnly))
            grid.Enabled = false;
        else if (privLevel == Convert.ToInt32(CardAccess.Enums.CedentialPrivilege.NoAccess))
            grid.Visible = false;

        // Partitions then apply their own limit. No loaded partitions, or any partition with
        // restriction 0, gives 0, and otherwise the highest restriction counts. Restrictions {1,
        // 2} give 2 and hide the grid, while {0, 2} give 0 and change nothing.
        var PartitionPrivilage = ((LoadedCheckedPartitionList == null || LoadedCheckedPartitionList.Count == 0) ? 0 :
            (LoadedCheckedPartitionList.Where(w => w.Restriction == 0).FirstOrDefault() == null ? LoadedCheckedPartitionList.Max(w => w.Restriction) : 0));
        if (PartitionPrivilage == 1)
            grid.Enabled = false;
        else if (PartitionPrivilage == 2)
            grid.Visible = false;
    }

    /// <summary>
    /// Load the User Custom Field Column Data.
    /// </summary>
    /// <param name="tabID"></param>
    /// <param name="customData"></param>
    /// <param name="dr"></param>
    /// <param name="tb"></param>
    private void LoadCustomFieldsGrid(int tabID, DataTable customData, DataRow dr, Infragistics.Web.UI.LayoutControls.ContentTabItem tb)
    {
        // Wraps the grid in a one-cell HTML table whose IDs carry the tab number, so controls on
        // different tabs get distinct IDs.
        System.Web.UI.HtmlControls.HtmlTable tbl = new System.Web.UI.HtmlControls.HtmlTable();

        tbl.ID = "tbl" + tabID.ToString();
        tbl.Height = "350";

        System.Web.UI.HtmlControls.HtmlTableRow tr = new System.Web.UI.HtmlControls.HtmlTableRow();

        tr.ID = "tr" + tabID.ToString();
        tr.VAlign = "Top";

        System.Web.UI.HtmlControls.HtmlTableCell td = new System.Web.UI.HtmlControls.HtmlTableCell();
        td.ID = "td" + tabID.ToString();

        tr.Cells.Add(td);
        tbl.Rows.Add(tr);

        Infragistics.Web.UI.GridControls.WebDataGrid grid = new Infragistics.Web.UI.GridControls.WebDataGrid();
        grid.ID = "CustomGrd" + tabID.ToString();
        // UserFieldId is the grid's key, and UpdateCustomFieldsDataSet reads it back with the name
        // and value.
        grid.DataKeyFields = "UserFieldId";

        grid.EnableDataViewState = true;
        grid.EnableViewState = true;

        grid.Behaviors.CreateBehavior<Infragistics.Web.UI.GridControls.Selection>();
        grid.Behaviors.Selection.CellClickAction = Infragistics.Web.UI.GridControls.CellClickAction.Cell;
        grid.Behaviors.Selection.RowSelectType = Infragistics.Web.UI.GridControls.SelectType.Single;

        grid.Behaviors.CreateBehavior<Infragistics.Web.UI.GridControls.EditingCore>();
        grid.Behaviors.EditingCore.Behaviors.CreateBehavior<Infragistics.Web.UI.GridControls.CellEditing>();

        grid.Behaviors.CreateBehavior<Infragistics.Web.UI.GridControls.Activation>();
        grid.Behaviors.Activation.Enabled = true;

        // The view shows only the custom data rows of this tab, filtered on its userfieldtabid and
        // limited to current rows.
        DataView dvBadgeCustomData = new DataView(customData, "UserFieldTabId = " + MiscUtils.CheckNull("userfieldtabid", dr), "", DataViewRowState.CurrentRows);
        grid.DataSource = dvBadgeCustomData;
        grid.DataBind();

        td.Controls.Add(grid);
        tb.Controls.Add(tbl);

        // Column settings are applied while walking the rows, so a tab with no rows keeps its
        // generated columns visible and untitled.
        foreach (Infragistics.Web.UI.GridControls.GridRecord row in grid.Rows)
        {
            for (int i = 0; i < row.Items.Count; i++)
                ((Infragistics.Web.UI.GridControls.ControlDataField)row.Items[i].Column).Hidden = true;

            Infragistics.Web.UI.GridControls.GridRecordItem gri = row.Items.FindItemByKey("UserFieldName");
            if (gri != null)
            {
                ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("PersonnelView_UserFieldNameColumn");
                ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).VisibleIndex = 0;
                gri.Column.Width = Unit.Pixel(150);
            }

            gri = row.Items.FindItemByKey("userfieldvalue");
            if (gri != null)
            {
                ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_FieldValue");
                ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).VisibleIndex = 1;
                gri.Column.Width = Unit.Pixel(150);
            }
        }

        // Create Column Editors for Each Column
        Infragistics.Web.UI.GridControls.EditingColumnSetting editingColumnSetting1 = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
        // The field name column is read-only, while the value column can be edited.
        editingColumnSetting1.ColumnKey = "UserFieldName";
        editingColumnSetting1.ReadOnly = true;

        Infragistics.Web.UI.GridControls.EditingColumnSetting editingColumnSetting3 = new Infragistics.Web.UI.GridControls.EditingColumnSetting();
        editingColumnSetting3.ColumnKey = "userfieldvalue";
        editingColumnSetting3.ReadOnly = false;

        grid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(editingColumnSetting1);
        grid.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(editingColumnSetting3);
        ApplyPrivLevel(grid);
    }

    /// <summary>
    /// Combines a facility and a badge part into one number as facility × 100000 + badge. Facility
    /// "12" and badge "345" give 1200345. A non-numeric part counts as 0, and the badge part is
    /// parsed as Int32, so a larger value throws.
    /// </summary>
    private long GetFacBadgeValue(string pBadge, string pFac)
    {
        int iFac = 0;
        long iBadge = 0;
        if (MiscUtils.IsNumeric(pFac)) iFac = Convert.ToInt32(pFac);
        if (MiscUtils.IsNumeric(pBadge)) iBadge = Convert.ToInt32(pBadge);
        iBadge = ((long)iFac * 100000) + iBadge;
        return iBadge;
    }

    /// <summary>
    /// Pad the Badge value in order to get the complete/full badge on to the Fully
    /// Cohensive Text box.
    /// </summary>
    /// <param name="pFullBadge">Combined Numeric value of the badge</param>
    /// <param name="pBadge">Preallocated Badge Value</param>
    /// <param name="pFac">Preallocated Facility Value</param>
    private void SetFacBadgeString(string pFullBadge, Infragistics.Web.UI.EditorControls.WebNumericEditor pBadge, Infragistics.Web.UI.EditorControls.WebNumericEditor pFac)
    {
        // Splits by position from the right: with "1200345" the last five digits "00345" lose
        // their leading zeros to give "345", and "12" stays as the facility. Exactly five digits
        // give facility "0", and four or fewer put the whole text, untrimmed, in the badge box.
        int numLen = pFullBadge.Length;
        if (numLen > 4)
        {
            // Five zeros, as in "1200000", trim to an empty badge box.
            pBadge.Text = pFullBadge.Substring(numLen - 5, 5);
            pBadge.Text = pBadge.Text.TrimStart('0');
        }
        else
            pBadge.Text = pFullBadge;
        if (numLen > 5)
            pFac.Text = pFullBadge.Substring(0, numLen - 5);
        else
            pFac.Text = string.Format("0");
    }

    /// <summary>
    /// Invoke this Method when facility change or Fac- Full-Badge change events are triggered,
    /// Recombine the badge number from the facility and badge parts.
    /// </summary>
    private void FacBadgeFacilityChange()
    {
        // Returns early when the plain concatenation of the facility and badge texts equals the
        // stored badge text.
        string oldFullBadge = txtFacBadgeFacility.Text + txtFacBadgeBadge.Text;
        if (oldFullBadge.Equals(Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["Badge"].ToString())) return;

        if (Controller.bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
        {
            long badgeNumber = GetFacBadgeValue(txtFacBadgeBadge.Text, txtFacBadgeFacility.Text);
            // A combined value of 0 is not stored, so the badge number stays as it was.
            if (!badgeNumber.Equals(0))
            {
                Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["Badge"] = badgeNumber;
                txtBadgeNumber.Text = badgeNumber.ToString();
                Controller.UpdateBadgeFields(badgeNumber);
            }
        }
    }

    private void BadgeNumberLeave()
    {

    }

    private void seFacility_Leave(object sender, EventArgs e)
    {

    }

    private void lblInArea_Click(object sender, EventArgs e)
    {
        ShuntOnChange();
    }

    /// <summary>
    /// Toggles the selected shunt group: an active group is switched off and an inactive one on.
    /// The radio buttons are then refreshed and the manual change is written to the audit log.
    /// Group 0 does nothing, and an empty selection makes Convert.ToInt32 throw.
    /// </summary>
    protected void lnkCurrentState_OnClick(object sender, EventArgs e)
    {
        string pShuntName = null;

        int shuntId = Convert.ToInt32(cboShuntGroup.SelectedValue);

        if (shuntId > 0)
        {
            _controller.DelayedLookups = true; //No saving of lookup data

            // DelayedLookups is held true only around the state read and the update, as in
            // SetShuntingRadioButtons.
            if (Controller.ShuntActive(shuntId, ref pShuntName))
                ClientData.UpdateShuntGroup(0, shuntId, 0);
            else
                ClientData.UpdateShuntGroup(1, shuntId, 0);

            _controller.DelayedLookups = false; // restore lookup edit

            DoCboShuntGroup_ValueChanged();

            ClientData.LogAudit(LanguageLoader.GetText("String_Badge"), LanguageLoader.GetText("PersonnelView_ManualAlarmShunt") + " - " + pShuntName);
        }
    }

    /// <summary>
    /// Page method the client can call directly: returns the Active flag of the shunt group from
    /// the mshuntbyid query, or false when no row is found.
    /// </summary>
    [WebMethod]
    public static bool CheckShuntActive(int shunt)
    {
        bool returnvalue = false;
        QueryParamList queryParams = new QueryParamList();
        queryParams.AddParam("ShuntId", DbType.Int32, (Int32)shunt);

        var dataSet = ClientData.GetResultSet("mshuntbyid", queryParams);
        if (MiscUtils.GotData(dataSet))
            returnvalue = MiscUtils.CheckBooleanNull("Active", dataSet.Tables[0].Rows[0]);
        return returnvalue;
    }

    private void ShuntOnChange()
    {

        string pShuntName = null;
        string deActivateShunt = LanguageLoader.GetText(LanguageConstants.PersonnelView_DeactivateAlarmShunts);
        string activateShunt = LanguageLoader.GetText(LanguageConstants.PersonnelView_ActivateAlarmShunts);
        string badge = LanguageLoader.GetText(LanguageConstants.String_Badge);
        string manualShunt = LanguageLoader.GetText(LanguageConstants.PersonnelView_ManualAlarmShunt);

        int shuntId = Convert.ToInt32(cboShuntGroup.SelectedValue);

        if (shuntId > 0)
        {
            bool shuntActive = false;

            Controller.ShuntActive(shuntId, ref pShuntName);

            if (shuntActive)
            {
                DoCboShuntGroup_ValueChanged();

                Controller.LogAudit(badge, manualShunt + " - " + pShuntName);
            }
        }
    }


    #region PIV_PIVI
    /// <summary>
    /// Sets the badge-type radio buttons and row visibility from the first badge row's BadgeType,
    /// and copies the type into hfBadgeType for the save. Type 0 (standard) and type 3 both hide
    /// the PIV rows. Type 1 hides facility, embossed and PIVI rows and binds the PIV fields. Type 2
    /// shows only the PIVI row and button. Any other value leaves the rows as they are.
    /// </summary>
    private void SetupPIV()
    {
        DataTable dt = Controller.bc.WriteData.Data.Tables["Badge"];
        int badgeType = MiscUtils.CheckIntNull("BadgeType", dt.Rows[0]);
        hfBadgeType.Value = badgeType.ToString();
        // The PIVI button shows only while adding; type 2 makes it visible anyway below.
        btnPivi.Visible = AddingNew;

        if (badgeType == 0)
        {
            btnStd.Checked = true;
            SiteNoRow.Style["display"] = "none";
            PersonRow.Style["display"] = "none";
            CredSeriesRow.Style["display"] = "none";
            OrgRow.Style["display"] = "none";
            PIVIRow.Style["display"] = "none";
        }
        else if (badgeType == 1) // PIV
        {
            btnPiv.Checked = true;
            FacilityRow.Style["display"] = "none";
            EmbrossRowId.Style["display"] = "none";
            PIVIRow.Style["display"] = "none";
            SetUpControls(txtAgencyCode, Controller.bc, "Badge", "AgencyCode");
            SetUpControls(txtSiteNo, Controller.bc, "Badge", "SiteNo");
            SetUpControls(txtCrdSeries, Controller.bc, "Badge", "Series");
            // The stored category and association numbers are used directly as list indexes, which
            // works because PopulateData adds items whose ID equals their position.
            cmbOrgCategory.SelectedItemIndex = (int)Convert.ToInt16(dt.Rows[0]["OrgCategory"]);
            cmbPersOrg.SelectedItemIndex = (int)Convert.ToInt16(dt.Rows[0]["OrgAssoc"]);
            SetUpControls(txtOrgId, Controller.bc, "Badge", "OrgId");
            // The stored person PIV number is shown in hexadecimal; GetPIVData parses it back with
            // base 16.
            IntPersPIVToHex(MiscUtils.CheckIntNull("PersPIVId", dt.Rows[0]));
        }
        else if (badgeType == 2)
        {

            btnStd.Visible = btnPiv.Visible = false;
            btnPivi.Checked = btnPivi.Visible = true;
            PIVIRow.Style["display"] = "";
            BadgeRow.Style["display"] = "none";
            PersonRow.Style["display"] = "none";
            OrgRow.Style["display"] = "none";
            SiteNoRow.Style["display"] = "none";
            CredSeriesRow.Style["display"] = "none";
            FacilityRow.Style["display"] = "none";
            EmbrossRowId.Style["display"] = "none";
            ReIssueRow.Style["display"] = "none";
        }
        else if (badgeType == 3)//Mobile Credentials
        {
            btnStd.Checked = true;
            SiteNoRow.Style["display"] = "none";
            PersonRow.Style["display"] = "none";
            CredSeriesRow.Style["display"] = "none";
            OrgRow.Style["display"] = "none";
            PIVIRow.Style["display"] = "none";
        }
    }


    /// <summary>
    /// Splits the PIVI text by fixed positions and converts each piece from hexadecimal to decimal
    /// text. The positions are agency 0–3, site 4–7, badge 8–13, series 14, reissue 15, person ID
    /// 16–25 (kept as it is), organization category 26, organization ID 27–30 and association 31.
    /// Each piece is read only when the text is long enough to hold it, so "0012" as the first four
    /// characters gives agency "18".
    /// </summary>
    private void DoPiviPropertySet()
    {
        int decVal = 0;
        string PIVI = txtPIVIData.Text;

        if (PIVI.Length > 3) txtAgencyCode.Text = HexToDecimal(PIVI.Substring(0, 4));
        if (PIVI.Length > 7) txtSiteNo.Text = HexToDecimal(PIVI.Substring(4, 4));
        if (PIVI.Length > 14) txtBadgeNumber.Text = HexToDecimal(PIVI.Substring(8, 6));
        // The series test uses the same length as the badge, so a 15-character text sets both.
        if (PIVI.Length > 14) txtCrdSeries.Text = HexToDecimal(PIVI.Substring(14, 1)).Trim();
        if (PIVI.Length > 15)
            seReIssue.Text = HexToDecimal(PIVI.Substring(15, 1)).Trim();
        if (PIVI.Length > 25) txtPersonId.Text = (PIVI.Substring(16, 10));
        // Category and association values of 10 or more fall back to index 0, since the lists hold
        // indexes 0 to 9.
        if (PIVI.Length > 26)
        {
            decVal = Convert.ToInt32(HexToDecimal(PIVI.Substring(26, 1)));
            cmbOrgCategory.SelectedItemIndex = (decVal < 10) ? decVal : 0;
        }
        if (PIVI.Length > 30) txtOrgId.Text = HexToDecimal(PIVI.Substring(27, 4));
        if (PIVI.Length > 31)
        {
            decVal = Convert.ToInt32(HexToDecimal(PIVI.Substring(31, 1)));
            cmbPersOrg.SelectedItemIndex = (decVal < 10) ? decVal : 0;
        }
    }

    /// <summary>
    /// Type 2 splits the PIVI text into the PIV boxes, and type 1 rebuilds the PIVI text from them.
    /// Empty person, agency and site boxes are then set to "0" and all PIV columns are written. The
    /// person ID is parsed as hexadecimal, so "1F" is stored as 31.
    /// </summary>
    private void GetPIVData()
    {
        if (Convert.ToInt32(hfBadgeType.Value) == 2) DoPiviPropertySet();
        else if (Convert.ToInt32(hfBadgeType.Value) == 1) UpdatePiviColumnForPiv();
        if (string.IsNullOrEmpty(txtPersonId.Text)) txtPersonId.Text = "0";
        if (string.IsNullOrEmpty(txtAgencyCode.Text)) txtAgencyCode.Text = "0";
        if (string.IsNullOrEmpty(txtSiteNo.Text)) txtSiteNo.Text = "0";
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = Convert.ToInt64(txtPersonId.Text, 16);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = System.Convert.ToInt32(txtAgencyCode.Text);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = System.Convert.ToInt32(txtSiteNo.Text);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Series"] = GetControlValue(txtCrdSeries);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = GetControlValue(cmbPersOrg);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = GetControlValue(cmbOrgCategory);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = GetControlValue(txtOrgId);
    }

    /// <summary>
    /// Set PIVI Data for Badge Table
    /// </summary>
    private void UpdatePiviColumnForPiv()
    {
        if (string.IsNullOrEmpty(txtAgencyCode.Text)) txtAgencyCode.Text = "0";
        if (string.IsNullOrEmpty(txtSiteNo.Text)) txtSiteNo.Text = "0";
        // Uses the same 16-character layout as GetCallbackResult: each part is zero-padded to 4,
        // 4, 6, 1 and 1 characters and joined in that order.
        string piv = txtAgencyCode.Text.Trim().PadLeft(4, '0')
                        + txtSiteNo.Text.Trim().PadLeft(4, '0')
                        + txtBadgeNumber.Text.Trim().PadLeft(6, '0')
                        + txtCrdSeries.Text.Trim().PadLeft(1, '0')
                        + seReIssue.Text.Trim().PadLeft(1, '0');

        txtPIVIData.Text = piv;
    }

    /// <summary>
    /// Converts a hexadecimal string of any length to decimal text. Decimal digits are kept least
    /// significant first, and each hex digit multiplies the list by 16 and adds itself with
    /// carries. "1F" goes from [1] to 1 × 16 + 15 = 31, stored as [1, 3], which reverses to "31".
    /// An empty string gives "0", and a non-hex character makes Convert throw.
    /// </summary>
    private string HexToDecimal(string hex)
    {

        List<int> dec = new List<int> { 0 };

        Action<char> extendDec = (c) =>
        {
            int cDec = Convert.ToInt32(c.ToString(), 16);
            for (int j = 0; j < dec.Count; j++)
            {
                int temp = dec[j] * 16 + cDec;
                dec[j] = temp % 10;
                cDec = temp / 10;
            }
            // The leftover carry adds new high decimal digits, one per loop turn.
            for (; cDec > 0; cDec /= 10) dec.Add(cDec % 10);
        };

        foreach (char c in hex)
            extendDec(c);

        IEnumerable<char> chars = dec.Select(d => (char)(d + '0'));
        char[] array = chars.Reverse().ToArray();
        return new string(array);
    }

    /// <summary>
    /// Shows the person PIV number in uppercase hexadecimal.
    /// </summary>
    private void IntPersPIVToHex(int intPERS)
    {
        Int64 n = Convert.ToInt64(intPERS);
        string hex = String.Format("{0:X}", n);
        txtPersonId.Text = hex;
    }

    /// <summary>
    /// Parses the site box as hexadecimal and stores the decimal text in Badge.SiteNo when
    /// different; invalid hex throws.
    /// </summary>
    private void HexSiteNoToInt()
    {
        string hexSiteNo = txtSiteNo.Text.ToString();
        if (!string.IsNullOrEmpty(hexSiteNo))
        {
            int decNumber = Int32.Parse(hexSiteNo, System.Globalization.NumberStyles.HexNumber);
            string intSitedNo = decNumber.ToString();
            if (!string.Compare(_controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"].ToString(), intSitedNo, true).Equals(0))
                _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = intSitedNo;
        }
    }
    /// <summary>
    /// Shows the stored site number in hexadecimal, the reverse of HexSiteNoToInt.
    /// </summary>
    private void IntSiteNoToHex()
    {
        if (_controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            string intSiteNo = _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"].ToString();
            if (!string.IsNullOrEmpty(intSiteNo))
            {
                int decNumber = Convert.ToInt32(intSiteNo);
                string hex = String.Format("{0:X}", decNumber);
                txtSiteNo.Text = hex;
            }
        }
    }

    /// <summary>
    /// Same hex-to-decimal step as HexSiteNoToInt, for Badge.AgencyCode.
    /// </summary>
    private void HexAgencyCodeToInt()
    {
        string hexAgencyCode = txtAgencyCode.Text.ToString();
        if (!string.IsNullOrEmpty(hexAgencyCode))
        {
            Int32 decNumber = Int32.Parse(hexAgencyCode, System.Globalization.NumberStyles.HexNumber);
            string intAgencyCode = decNumber.ToString();
            if (!string.Compare(_controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"].ToString(), intAgencyCode, true).Equals(0))
                _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = intAgencyCode;
        }
    }

    /// <summary>
    /// Reads the value four bits at a time from the low end, appends each nibble's decimal value to
    /// a string, reverses the characters and parses the result. 0x25 gives nibbles 5 then 2, "52",
    /// reversed to "25", so 25. Nibble values above 9 add two characters. The right shift of a
    /// negative Int64 keeps the sign bit, so the loop also ends when the value reaches -1.
    /// </summary>
    private long ConvertHexToInt64(Int64 Hex)
    {
        if (Hex == 0)
            return 0;

        Int64 t = Hex;
        string Temp = string.Empty;

        while ((t != -1) && (t != 0))
        {
            Int64 rems = Convert.ToInt16(t & 0xF);
            Temp = Temp + rems;
            t = Convert.ToInt64(t >> 4);
        }

        char[] n = Temp.ToCharArray();
        Array.Reverse(n);

        return Convert.ToInt64(new string(n));
    }

    /// <summary>
    /// Applies the UsePIV setting on the first load. Any value above 0 shows the PIV tab, and 2 or
    /// more also shows the embossed row and fills the organization lists. The English label texts
    /// set here are replaced by the translated ones when SetLanguageResource runs in Page_PreRender
    /// later on the same first load.
    /// </summary>
    private void PIVSetting()
    {
        int ival = VelriRex.BL.ClientDataHandler.ClientData.SystemSettings().UsePIV;
        /*
         piv 0 - No PIV/I
         piv 1 - PIV Card Data
         piv 2 - Personal Identifier Verification – Interoperability Card
         */
        if (ival > 0)
        {
            PIVTab.Visible = true;

            if (ival >= 1)
                lblBadgeNumber.Text = "Badge Number:";

            if (ival >= 2)
            {
                lblReIssue.Text = "Re-Issue:";
                EmbrossRowId.Style["display"] = "table-row";
                lblReIssue.Text = "Re-Issue:";
                PopulateData();
            }
        }
    }

    /// <summary>
    /// Builds the eight elevator feature items, one per bit value from 1 to 128, with translated
    /// names.
    /// </summary>
    private DataTable PopulateElevFeaturs()
    {
        DataTable dt = null;
        dt = new DataTable("ElevFeaturs");
        // The columns are untyped and hold strings, so the value 1 becomes "1", which is what
        // SetFeatures passes to FindByValue.
        dt.Columns.Add("ValueMember");
        dt.Columns.Add("DisplayMember");

        dt.Rows.Add(new object[] { 1, LanguageLoader.GetText(LanguageConstants.String_Standard) });
        dt.Rows.Add(new object[] { 2, LanguageLoader.GetText(LanguageConstants.String_Disability) });
        dt.Rows.Add(new object[] { 4, LanguageLoader.GetText(LanguageConstants.String_VIP) });
        dt.Rows.Add(new object[] { 8, LanguageLoader.GetText(LanguageConstants.String_Vertigo) });
        dt.Rows.Add(new object[] { 16, LanguageLoader.GetText(LanguageConstants.String_Vertigo2) });
        dt.Rows.Add(new object[] { 32, LanguageLoader.GetText(LanguageConstants.String_Split_Group_Operation) });
        dt.Rows.Add(new object[] { 64, LanguageLoader.GetText(LanguageConstants.String_Cart_Svc) });
        dt.Rows.Add(new object[] { 128, LanguageLoader.GetText(LanguageConstants.String_CIM_override) });
        // The list is sorted by translated text. Saving and SetFeatures both work through item
        // values.
        dt = new DataView(dt) { Sort = "DisplayMember" }.ToTable();
        return dt;
    }

    /// <summary>
    /// Fills the person/organization and organization category combos with fixed English items 0 to
    /// 9. Items are added in ID order, so an item's ID equals its index, which SetupPIV and
    /// DoPiviPropertySet rely on when they set SelectedItemIndex from a stored number.
    /// </summary>
    private void PopulateData()
    {
        DataTable dt = new DataTable("OrgId");
        dt.Columns.Add("ID");
        dt.Columns.Add("Name");

        DataRow r = dt.NewRow();
        r["ID"] = 0;
        r["Name"] = "Not Used";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 1;
        r["Name"] = "Employee";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 2;
        r["Name"] = "Civil";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 3;
        r["Name"] = "Pers/Org 3";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 4;
        r["Name"] = "Pers/Org 4";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 5;
        r["Name"] = "Pers/Org 5";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 6;
        r["Name"] = "Pers/Org 6";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 7;
        r["Name"] = "Pers/Org 7";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 8;
        r["Name"] = "Pers/Org 8";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 9;
        r["Name"] = "Pers/Org 9";
        dt.Rows.Add(r);

        DoComboEditor(dt, "Name", "ID", cmbPersOrg);

        dt = new DataTable("OrgCategory");

        dt.Columns.Add("ID");
        dt.Columns.Add("Name");

        r = dt.NewRow();
        r["ID"] = 0;
        r["Name"] = "Not Used";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 1;
        r["Name"] = "Federal Gov't Agency";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 2;
        r["Name"] = "State Gov't Agency";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 3;
        r["Name"] = "Commercial Enterprise";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 4;
        r["Name"] = "Foreign Gov't";
        dt.Rows.Add(r);
        r = dt.NewRow();
        r["ID"] = 5;
        r["Name"] = "Category 5";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 6;
        r["Name"] = "Category 6";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 7;
        r["Name"] = "Category 7";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 8;
        r["Name"] = "Category 8";
        dt.Rows.Add(r);

        r = dt.NewRow();
        r["ID"] = 9;
        r["Name"] = "Category 9";
        dt.Rows.Add(r);

        DoComboEditor(dt, "Name", "ID", cmbOrgCategory);

    }


    /// <summary>
    /// Shows the stored agency code in hexadecimal, the reverse of HexAgencyCodeToInt.
    /// </summary>
    private void IntAgencyCodeToHex()
    {
        if (Controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            string intAgencyCode = Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"].ToString();
            if (!string.IsNullOrEmpty(intAgencyCode))
            {
                int decNumber = Convert.ToInt32(intAgencyCode);
                string hex = String.Format("{0:X}", decNumber);
                txtAgencyCode.Text = hex;
            }
        }
    }
    #endregion
    #endregion

    #region Auto Add Lookup

    /// <summary>
    /// Hash Table container for session based Auto Add LookUp Data.
    /// </summary>
    System.Collections.Hashtable htAutoAdd
    {
        // Creates the controller's auto-add hash on first use, so SetLookUpData can always write
        // into it.
        get
        {
            if (this.Controller.bc.WriteData.AutoAddLookupHash == null)
                Controller.bc.WriteData.AutoAddLookupHash = new System.Collections.Hashtable();

            return _controller.bc.WriteData.AutoAddLookupHash;
        }
    }

    #endregion Auto Add Lookup

    #region CustomTabs

    /// <summary>
    /// Get User Configured Fields that is fetched from persontabs1 Lookup.
    /// </summary>
    private DataTable GetCustomFieldTabs
    {
        // Prefers the persontabs1 table from the controller's static data. It falls back to the
        // persontabs result set, and returns null when neither has data.
        get
        {
            DataTable customFieldTab = null;

            if (Controller.bc != null)
                customFieldTab = Controller.bc.StaticData.Data.Tables["persontabs1"];

            if (customFieldTab == null)
            {
                DataSet ds = ClientData.GetResultSet("persontabs");
                if (MiscUtils.GotData(ds)) customFieldTab = ds.Tables[0];
            }
            return customFieldTab;
        }
    }
    #endregion

    #region Custom Method
    /// <summary>
    /// Removes the controller, the dedicated group keys and the photo from the session. A postback
    /// after this finds no controller and goes to login, so it is called only just before a
    /// redirect.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
        Session.Remove("nextAccessGroupNo");
        Session.Remove("doDeleteDedicatedAccessGroup");
        Session.Remove("PhotoDataSet");
    }

    #endregion

    protected void cboAccessGroup_ValueChanged(object sender, Infragistics.Web.UI.ListControls.DropDownValueChangedEventArgs e)
    {
    }

    protected void cboAccessGroup_SelectedRowChanged(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
    }

    /// <summary>
    /// Passes the selected index as the time format value, so index 0 and 1 must match UTC and
    /// local time.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, Infragistics.Web.UI.ListControls.DropDownSelectionChangedEventArgs e)
    {
        SetLastValidAccess(cboTimeFormat.SelectedItemIndex);
    }

    /// <summary>
    /// Shows and titles the four given columns of the access group grid and fixes their widths and
    /// order. The two date columns get the global date-and-hour format string. It runs for every
    /// row, but the settings apply to the shared columns.
    /// </summary>
    private void initializegrdAccessGroupsGrid(GridRecord gr, string column0, string column1, string column2, string column3)
    {
        // initializes several columns with appearance and attributes
        // not using the CellsAppearance 'issue with selected rows/cells and inheritance.
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Seq_No");
            gri.Column.Width = Unit.Pixel(60);
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_AccessGroup");
            gri.Column.Width = Unit.Pixel(245);
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("PersonnelView_ActivationDate");
            gri.Column.Width = Unit.Pixel(140);
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).VisibleIndex = 2;
            if (gri.Column is BoundDataField)
            {
                BoundDataField bdf = gri.Column as BoundDataField;
                if (bdf != null) bdf.DataFormatString = "{0:" + LanguageHelper.GLOBAL_FORMAT_DATE_HOUR + "}";
            }
        }

        gri = gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_ExpirationDate");
            gri.Column.Width = Unit.Pixel(140);
            ((Infragistics.Web.UI.GridControls.ControlDataField)gri.Column).VisibleIndex = 3;
            if (gri.Column is BoundDataField)
            {
                BoundDataField bdf = gri.Column as BoundDataField;
                if (bdf != null) bdf.DataFormatString = "{0:" + LanguageHelper.GLOBAL_FORMAT_DATE_HOUR + "}";
            }
        }
    }

    /// <summary>
    /// Converts the four named DateTime columns to local time in every table of the DataSet and
    /// returns the same DataSet. ToLocalTime treats a value of unspecified kind as UTC. Writing the
    /// converted value also marks an unchanged row as modified.
    /// </summary>
    private DataSet formatedResultSet(DataSet ds)
    {
        if (ds != null && ds.Tables.Count > 0)
        {
            foreach (DataTable dtTable in ds.Tables)
            {
                foreach (DataColumn column in dtTable.Columns)
                {
                    if (column.DataType == typeof(DateTime))
                    {
                        switch (column.ColumnName)
                        {
                            case "ActvDate":
                                foreach (DataRow row in dtTable.Rows)
                                    if (row["ActvDate"] != DBNull.Value)
                                        row["ActvDate"] = Convert.ToDateTime(row["ActvDate"]).ToLocalTime();
                                break;
                            case "ExprDate":
                                foreach (DataRow row in dtTable.Rows)
                                    if (row["ExprDate"] != DBNull.Value)
                                        row["ExprDate"] = Convert.ToDateTime(row["ExprDate"]).ToLocalTime();
                                break;
                            case "AGroupActivationDate":
                                foreach (DataRow row in dtTable.Rows)
                                    if (row["AGroupActivationDate"] != DBNull.Value)
                                        row["AGroupActivationDate"] = Convert.ToDateTime(row["AGroupActivationDate"]).ToLocalTime();
                                break;
                            case "AGroupExpirationDate":
                                foreach (DataRow row in dtTable.Rows)
                                    if (row["AGroupExpirationDate"] != DBNull.Value)
                                        row["AGroupExpirationDate"] = Convert.ToDateTime(row["AGroupExpirationDate"]).ToLocalTime();
                                break;

                        }
                    }
                }
            }
        }
        return ds;
    }

    /// <summary>
    /// The photo tab (index 4) shows only when badging is on and its option is the badge photo.
    /// </summary>
    private void SetVisiblePhtoTab()
    {
        UltraWebTab1.Tabs[4].Hidden = !ClientData.UseBadging() || !(ClientData.BadgingOption() == (int)CardAccess.Enums.BadgingOption.BadgePhoto);
    }

    /// <summary>
    /// Loads the person's photo into the session, where SaveBadgePhoto finds it, and shows it as a
    /// base64 data URI. When badging is off nothing changes. A missing person ID, no data or an
    /// empty image shows the default icon and disables export.
    /// </summary>
    private void GetPhoto()
    {
        if (ClientData.UseBadging() && ClientData.BadgingOption() == (int)CardAccess.Enums.BadgingOption.BadgePhoto)
        {
            if (Request.QueryString["personId"] != null)
            {
                Guid pers = new Guid(Request.QueryString["personId"].ToString());
                DataSet ds = ClientData.GetPhoto(pers);
                if (MiscUtils.GotData(ds))
                {
                    Session["PhotoDataSet"] = ds;

                    // An empty photo cell shows the default icon. The data set is kept in the
                    // session until the save writes it.
                    byte[] MyData = ds.Tables[0].Rows[0]["BadgeImage"] as byte[];
                    if (MyData != null)
                    {
                        string base64String = Convert.ToBase64String(MyData, 0, MyData.Length);
                        imgPhoto.ImageUrl = "data:image/png;charset=utf-8;base64," + base64String;
                    }
                    else
                    {
                        lnkExportPhoto.Enabled = false;
                        imgPhoto.ImageUrl = "~/Images/Personnel.ico";
                    }
                }
                else
                {
                    lnkExportPhoto.Enabled = false;
                    imgPhoto.ImageUrl = "~/Images/Personnel.ico";
                }
            }
            else
            {
                lnkExportPhoto.Enabled = false;
                imgPhoto.ImageUrl = "~/Images/Personnel.ico";
            }
        }
    }

    private void SaveBadgePhoto()
    {
        if (Session["PhotoDataSet"] != null)
        {
            DataSet ds = ((DataSet)Session["PhotoDataSet"]);
            if (MiscUtils.GotData(ds))
                ClientData.UpdatePhoto(ds);
        }
    }

    /// <summary>
    /// Reads the uploaded file into the person's photo row, creating the row when none exists. The
    /// DataSet is stored in the session and the image shown. Nothing is written to the database
    /// until the next successful save. The preview always uses an image/png data URI, whatever the
    /// file type.
    /// </summary>
    protected void lnkImportPhoto_OnClick(object sender, EventArgs e)
    {
        if (fileUploadPhoto.HasFile)
        {
            // set export image enable 
            lnkExportPhoto.Enabled = true;

            // The person ID comes from the main table's first row, so the record must already be
            // bound.
            Stream stream = fileUploadPhoto.PostedFile.InputStream;
            BinaryReader binaryReader = new BinaryReader(stream);
            byte[] MyData = binaryReader.ReadBytes((int)stream.Length);
            Guid pers = Guid.Parse(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["PersonID"].ToString());
            DataSet ds = ClientData.GetPhoto(pers);

            if (ds != null && ds.Tables[0] != null)
            {
                DataRow dr;
                if (ds.Tables[0].Rows.Count > 0)
                    dr = ds.Tables[0].Rows[0];
                else
                {
                    dr = ds.Tables[0].NewRow();
                    dr["PersonID"] = pers;
                    dr["ImageTypeID"] = 0;
                    ds.Tables[0].Rows.Add(dr);
                }
                dr["BadgeImage"] = MyData;

                stream.Close();
                stream.Dispose();

                Session["PhotoDataSet"] = ds;
            }

            string base64String = Convert.ToBase64String(MyData, 0, MyData.Length);
            imgPhoto.ImageUrl = "data:image/png;base64," + base64String;
        }
    }

    /// <summary>
    /// Clears the image in the session photo DataSet; the database keeps the old photo until the
    /// next successful save writes the cleared value.
    /// </summary>
    protected void lnkClearPhoto_OnClick(object sender, EventArgs e)
    {
        lnkExportPhoto.Enabled = false;
        imgPhoto.ImageUrl = "~/Images/Personnel.ico";

        if (Session["PhotoDataSet"] != null)
        {
            DataSet ds = ((DataSet)Session["PhotoDataSet"]);
            if (MiscUtils.GotData(ds))
                ds.Tables[0].Rows[0]["BadgeImage"] = DBNull.Value;
        }
    }

    /// <summary>
    /// Export runs only when a real image is shown, sending the browser to the download handler
    /// with the person ID.
    /// </summary>
    protected void lnkExportPhoto_OnClick(object sender, EventArgs e)
    {
        if (!imgPhoto.ImageUrl.Contains("Personnel.ico"))
        {
            if (MiscUtils.GotData(Controller.bc.WriteData.Data, Controller.bc.WriteData.MainTable))
            {
                string photoName = Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["personId"].ToString();
                Response.Redirect("../../DownloadFile.ashx?PersonID=" + photoName);
            }
        }
    }

    #region HBP_Security

    #region Screen Security
    /// <summary>
    /// Screen key shared by field security, custom grid privileges and GetSecurityLevel.
    /// </summary>
    private static string SecreenName
    { get { return "Personnel"; } }
    #endregion

    #region Field Security
    /// <summary>
    /// Registers a security field name for each control. A label and its input share one name, so
    /// they are shown, hidden or locked together. The object is kept in view state, and
    /// SetDataBindings applies it after binding.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fsPersonnel = new FieldSecurity();
        fsPersonnel.ScreenKey = SecreenName;

        fsPersonnel.SetSecurityKey(lblBadgeNumber, "Badge Number");
        fsPersonnel.SetSecurityKey(txtBadgeNumber, "Badge Number");
        fsPersonnel.SetSecurityKey(lnkSendMobileCredential, "Send Mobile Credential");
        fsPersonnel.SetSecurityKey(gboFacBadge, "Fac Badge Group");
        fsPersonnel.SetSecurityKey(lblFacBadge, "Facility Code/Badge No");
        fsPersonnel.SetSecurityKey(txtFacBadgeFacility, "Facility Code/Badge No");
        fsPersonnel.SetSecurityKey(txtFacBadgeBadge, "Facility Code/Badge No");
        fsPersonnel.SetSecurityKey(lblFirstName, "First Name");
        fsPersonnel.SetSecurityKey(txtFirstName, "First Name");
        fsPersonnel.SetSecurityKey(lblLastName, "Last Name");
        fsPersonnel.SetSecurityKey(txtLastName, "Last Name");
        fsPersonnel.SetSecurityKey(lblMiddleName, "Middle Name");
        fsPersonnel.SetSecurityKey(txtMiddleName, "Middle Name");
        fsPersonnel.SetSecurityKey(lblHolidayCalendar, "Holiday Calendar");
        fsPersonnel.SetSecurityKey(cboHolidayCalendar, "Holiday Calendar");
        fsPersonnel.SetSecurityKey(lblBadgeUseLimit, "Badge Use Limit");
        fsPersonnel.SetSecurityKey(seBadgeUseLimit, "Badge Use Limit");
        fsPersonnel.SetSecurityKey(lblAccessTime, "Access Time");
        fsPersonnel.SetSecurityKey(seAccessTime, "Access Time");
        fsPersonnel.SetSecurityKey(txtPersonId, "Person Id PIV");
        fsPersonnel.SetSecurityKey(lblPersonId, "Embossed Id PIV");
        fsPersonnel.SetSecurityKey(lblPersOrg, "Pers Org");
        fsPersonnel.SetSecurityKey(cmbPersOrg, "Pers Org");
        fsPersonnel.SetSecurityKey(lblOrgCategory, "Org Category");
        fsPersonnel.SetSecurityKey(cmbOrgCategory, "Org Category");
        fsPersonnel.SetSecurityKey(lblOrdId, "Org Id");
        fsPersonnel.SetSecurityKey(txtOrgId, "Org Id");
        fsPersonnel.SetSecurityKey(lblActivationDate, "Activation Date");
        fsPersonnel.SetSecurityKey(deActivationDate, "Activation Date");
        fsPersonnel.SetSecurityKey(ActivationDateCalendarView, "Activation Date");
        fsPersonnel.SetSecurityKey(lblExpirationDate, "Expiration Date");
        fsPersonnel.SetSecurityKey(deExpirationDate, "Expiration Date");
        fsPersonnel.SetSecurityKey(ExpirationDateCalendarView, "Expiration Date");
        fsPersonnel.SetSecurityKey(lblFacility, "Facility");
        fsPersonnel.SetSecurityKey(seFacility, "Facility");
        fsPersonnel.SetSecurityKey(lblSiteNo, "Site No");
        fsPersonnel.SetSecurityKey(txtSiteNo, "Site No");
        fsPersonnel.SetSecurityKey(lblAgencyCell, "Agency Code");
        fsPersonnel.SetSecurityKey(txtAgencyCode, "Agency Code");
        fsPersonnel.SetSecurityKey(lblReIssue, "Re-Issue");
        fsPersonnel.SetSecurityKey(seReIssue, "Re-Issue");
        fsPersonnel.SetSecurityKey(lblCrdSeries, "Credential. Series");
        fsPersonnel.SetSecurityKey(txtCrdSeries, "Credential. Series");
        fsPersonnel.SetSecurityKey(lblEmbossedID, "Embossed ID");
        fsPersonnel.SetSecurityKey(txtEmbossedID, "Embossed ID");
        fsPersonnel.SetSecurityKey(lblPINCode, "PIN Code");
        fsPersonnel.SetSecurityKey(txtPINCode, "PIN Code");
        fsPersonnel.SetSecurityKey(lblTELRATIXPermissions, "TELRATIX Permissions");
        fsPersonnel.SetSecurityKey(cboTELRATIXPermissions, "TELRATIX Permissions");
        fsPersonnel.SetSecurityKey(chkEnabled, "Enabled");
        fsPersonnel.SetSecurityKey(chkStayonPanel, "Stay on Panel");
        fsPersonnel.SetSecurityKey(chkTracked, "Tracked");
        fsPersonnel.SetSecurityKey(chkInitialDownload, "InitialDownload");
        fsPersonnel.SetSecurityKey(chkEscorted, "Escorted");
        fsPersonnel.SetSecurityKey(chkVehicleTag, "Vehicle Tag");
        fsPersonnel.SetSecurityKey(chkSupervisor, "Supervisor Option");
        fsPersonnel.SetSecurityKey(chkExcludeFromPrivacyMode, "ExcludeFromPrivacyMode");
        fsPersonnel.SetSecurityKey(chkFirstInControl, "First-In Control");
        fsPersonnel.SetSecurityKey(gboLastValidAccess, "Last Valid Access");
        fsPersonnel.SetSecurityKey(lblAt, "At");
        fsPersonnel.SetSecurityKey(txtAt, "At");
        fsPersonnel.SetSecurityKey(lblOn, "On");
        fsPersonnel.SetSecurityKey(lblOn, "On");
        fsPersonnel.SetSecurityKey(grdAccessGroups, "Access Groups Grid");
        fsPersonnel.SetSecurityKey(AGroupActivationDateCalendarView, "Access Groups Grid");
        fsPersonnel.SetSecurityKey(AGroupExpirationDateCalendarView, "Access Groups Grid");
        fsPersonnel.SetSecurityKey(chkDedicatedAccess, "Dedicated Access");
        fsPersonnel.SetSecurityKey(lblAccessGroupName, "Access Group Name");
        fsPersonnel.SetSecurityKey(txtAccessGroupName, "Access Group Name");
        fsPersonnel.SetSecurityKey(accessGroupTree, "Dedicated AG Tree");
        fsPersonnel.SetSecurityKey(gboApbControl, "Apb Control");
        fsPersonnel.SetSecurityKey(chkDurationUse, "Duration Use");
        fsPersonnel.SetSecurityKey(rbSetINOUTonNextUse, "Set IN/OUT on Next Use");
        fsPersonnel.SetSecurityKey(rbAPBOut, "APB Out");
        fsPersonnel.SetSecurityKey(rbAPBIn, "APB IN");
        fsPersonnel.SetSecurityKey(rbExemptfromAPB, "Exempt from APB");
        fsPersonnel.SetSecurityKey(lblInArea, "In Area");
        fsPersonnel.SetSecurityKey(cboInArea, "In Area");
        fsPersonnel.SetSecurityKey(chkExemptfromAPBAreaChecking, "Exempt from APB Area Checking");
        fsPersonnel.SetSecurityKey(gboAlarmShuntControl, "Alarm Shunt Control");
        fsPersonnel.SetSecurityKey(lblShuntGroup, "Shunt Group");
        fsPersonnel.SetSecurityKey(cboShuntGroup, "Shunt Group");
        fsPersonnel.SetSecurityKey(chkShuntByDesignatedReader, "Shunt By Designated Reader");
        fsPersonnel.SetSecurityKey(lnkCurrentState, "Current State");
        fsPersonnel.SetSecurityKey(rbInactive, "Inactive");
        fsPersonnel.SetSecurityKey(rbShunting, "Shunting");
        fsPersonnel.SetSecurityKey(gboCategoryCounters, "Category Counters");
        fsPersonnel.SetSecurityKey(chkCategory1, "Category 1");
        fsPersonnel.SetSecurityKey(chkCategory2, "Category 2");
        fsPersonnel.SetSecurityKey(chkCategory3, "Category 3");
        fsPersonnel.SetSecurityKey(chkCategory4, "Category 4");
        fsPersonnel.SetSecurityKey(chkCategory5, "Category 5");
        fsPersonnel.SetSecurityKey(chkCategory6, "Category 6");
        fsPersonnel.SetSecurityKey(chkCategory7, "Category 7");
        fsPersonnel.SetSecurityKey(chkCategory8, "Category 8");
        fsPersonnel.SetSecurityKey(chkCategory9, "Category 9");
        fsPersonnel.SetSecurityKey(chkCategory10, "Category 10");
        fsPersonnel.SetSecurityKey(chkCategory11, "Category 11");
        fsPersonnel.SetSecurityKey(chkCategory12, "Category 12");
        fsPersonnel.SetSecurityKey(chkCategory13, "Category 13");
        fsPersonnel.SetSecurityKey(chkCategory14, "Category 14");
        fsPersonnel.SetSecurityKey(chkCategory15, "Category 15");
        fsPersonnel.SetSecurityKey(chkCategory16, "Category 16");
        fsPersonnel.SetSecurityKey(lblSocSecNum, "Soc Sec #");
        fsPersonnel.SetSecurityKey(txtSocSecNum, "Soc Sec #");
        fsPersonnel.SetSecurityKey(lblCompanyID, "Company");
        fsPersonnel.SetSecurityKey(cboCompanyID, "Company");
        fsPersonnel.SetSecurityKey(lblDepartment, "Department");
        fsPersonnel.SetSecurityKey(cboDepartment, "Department");
        fsPersonnel.SetSecurityKey(lblLocation, "Location");
        fsPersonnel.SetSecurityKey(cboLocation, "Location");
        fsPersonnel.SetSecurityKey(lblHireDate, "Hire Date");
        fsPersonnel.SetSecurityKey(deHireDate, "Hire Date");
        fsPersonnel.SetSecurityKey(HireDateCalendarView, "Hire Date");
        fsPersonnel.SetSecurityKey(lblSupervisor, "Supervisor");
        fsPersonnel.SetSecurityKey(cboSupervisor, "Supervisor");
        fsPersonnel.SetSecurityKey(lblDateofBirth, "Date of Birth");
        fsPersonnel.SetSecurityKey(deDateofBirth, "Date of Birth");
        fsPersonnel.SetSecurityKey(DateofBirthCalendarView, "Date of Birth");
        fsPersonnel.SetSecurityKey(lblPhone, "Phone");
        fsPersonnel.SetSecurityKey(txtPhone, "Phone");
        fsPersonnel.SetSecurityKey(lblGender, "Gender");
        fsPersonnel.SetSecurityKey(cboGender, "Gender");
        fsPersonnel.SetSecurityKey(lblPhoneExt, "Phone Ext.");
        fsPersonnel.SetSecurityKey(txtPhoneExt, "Phone Ext.");
        fsPersonnel.SetSecurityKey(lblMiddleNamePersonal, "Middle Name");
        fsPersonnel.SetSecurityKey(txtMiddleNamePersonal, "Middle Name");
        fsPersonnel.SetSecurityKey(lblVehicleMake, "Vehicle/Make");
        fsPersonnel.SetSecurityKey(txtVehicleMake, "Vehicle/Make");
        fsPersonnel.SetSecurityKey(lblLicensePlate, "License Plate");
        fsPersonnel.SetSecurityKey(txtLicensePlate, "License Plate");
        fsPersonnel.SetSecurityKey(lblRemarks, "Remarks");
        fsPersonnel.SetSecurityKey(txtRemarks, "Remarks");

        fsPersonnel.SetSecurityKey(WebGroupBox1, "Badging");
        fsPersonnel.SetSecurityKey(lblDefaultFloor, "Default Floor");
        fsPersonnel.SetSecurityKey(seDefaultFloor, "Default Floor");
        fsPersonnel.SetSecurityKey(lblDoor, "Elevetor Door");
        fsPersonnel.SetSecurityKey(cboElevetorDoorType, "Elevetor Door");
        fsPersonnel.SetSecurityKey(gbFeatures, "Features");
        fsPersonnel.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fsPersonnel.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        ViewState["fieldSecurity"] = fsPersonnel;
    }

    /// <summary>
    /// Returns the Security Access for the Partition and the Object Level.
    /// </summary>
    /// <param name="caObjectId"></param>
    /// <param name="screenDeviceType"></param>
    /// <returns></returns>
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        // Starts from the screen's security level and returns 99 when the object ID is not empty
        // and its partition restriction level is above 0.
        var securityLevelDT = GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId))
        {
            int restrictionLevel = GetRestrictionLevel(screenDeviceType, caObjectId);
            if (restrictionLevel > 0) securityLevelDT = 99;
        }
        return securityLevelDT;

    }
    #endregion

    #endregion

    /// <summary>
    /// Page method that returns true when an enabled badge's expiration hour is already past. The
    /// month argument is zero-based, since one is added. An impossible date, such as day 31 with
    /// month 1 (February), makes the DateTime constructor throw, and the method returns false.
    /// </summary>
    [WebMethod]
    public static bool CheckExpiration(int expDateDay, int expDateMon, int expDateYear, int expDateHour,bool enabledChecked)
    {
        try
        {
            DateTime expirationDate = new DateTime(expDateYear, expDateMon+1, expDateDay, expDateHour, 0, 0);
            if (expirationDate < DateTime.Now && enabledChecked ==true)
            {
                return true;
            }
        }
        catch (Exception exc) { }

        return false;
    }

    /// <summary>
    /// Returns true when the enabled flag disagrees with the activation time: enabled with an
    /// activation still ahead, or disabled with the activation already reached. The month is
    /// zero-based as in CheckExpiration, and invalid dates return false.
    /// </summary>
    [WebMethod]
    public static bool CheckActivation(int actDateDay, int actDateMon, int actDateYear, int actDateHour, bool enabledChecked)
    {
        try
        {
            DateTime actDate = new DateTime(actDateYear,actDateMon+1, actDateDay, actDateHour, 0, 0);
            if (actDate > DateTime.Now)
            {
                if (enabledChecked==true)
                    return true;
            }

            if (actDate <= DateTime.Now)
            {
                if (enabledChecked == false)
                    return true;
            }
        }
        catch (Exception exc) { }

        return false;
    }

    /// <summary>
    /// Creates a mobile credential in an already open page and hides the same fields as the mc path
    /// in Page_Load. NewMobileCredential has already set the controller's badge.
    /// </summary>
    protected void btnNewMobileCredential_Click(object sender, EventArgs e)
    {
        NewMobileCredential();
        txtBadgeNumber.Enabled = false;
        lblFacility.Visible = seFacility.Visible = false;
        lblEmbossedID.Visible = txtEmbossedID.Visible = false;
        lblReIssue.Visible = seReIssue.Visible = false;
        btnNewMobileCredential.Visible = false;

    }

    /// <summary>
    /// Makes a random badge number for a mobile credential from 8 bytes of the cryptographic
    /// generator. The number goes to the controller and the badge box, and the badge type becomes
    /// "3". Any exception is swallowed, leaving the previous badge and type in place.
    /// </summary>
    void NewMobileCredential()
    {
        try
        {
           byte[] data = new byte[8];
           using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
               rng.GetBytes(data);

           UInt64 a = 0;
           UInt64 ab = BitConverter.ToUInt64(data, 0);
           a = ab;
           // After the mask and the right shift by one the value is below 2^63, so the cast to
           // Int64 is never negative.
           a = a & 0xFFFFFFFFFFFFFFF;
           a = a >> 1;

           _controller.Badge = (Int64)a;
           txtBadgeNumber.Text = a.ToString();

           hfBadgeType.Value = "3";
        }

        catch (Exception exc)
        {

        }
    }
}
