/*
 * Creates or edits a person and one of their badges. A PersonnelController is kept in Session so
 * that its DataSet (Person, Badge, BadgeAccess, AccGrp and lookup tables) survives postbacks. On
 * the first request, Page_Load reads the query string to pick one of three modes: a new person, a
 * new badge for an existing person, or editing an existing badge. SetDataBindings then fills every
 * tab from the controller's data, turning stored UTC dates into local time. On save,
 * editorToolbar_OnSave checks dates, badge uniqueness, access groups and holiday limits.
 * BindDataFromControls then writes every control back into the DataSet, the controller saves, and
 * follow-up steps update access keys, the photo, any dedicated access group and partitions before
 * redirecting to the search page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Obmelor.Web.Controllers;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Zenmezo.Remoting;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Web.UI;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.WebUI.WebDataInput;
using Infragistics.WebUI.Misc;
using Telratix.Common;
using System.Web.Services;
using Infragistics.Web.UI.ListControls;
using Newtonsoft.Json;
using CardAccess.Settings;
using System.Globalization;
using System.Web.UI.WebControls.WebParts;
using VelriRex.WebApp.UI;

/// <summary>
/// The page implements ICallbackEventHandler, so ASP.NET can run the badge and facility duplicate
/// check as a script callback. The framework calls RaiseCallbackEvent with the client's argument
/// and then GetCallbackResult for the reply string, both in the same lightweight request, with no
/// full postback.
/// </summary>
public class Personnel_PersonnelInsertUpdate : BasePage, System.Web.UI.ICallbackEventHandler

{
    #region Private Members
    /// <summary>
    /// Holds the whole editing state between requests. SetUpData creates it on the first request
    /// and puts it in Session["Controller"], and every postback reads it back from there. Its
    /// bc.WriteData.Data DataSet is the single place where loaded values, user edits and pending
    /// row changes live until SaveChanges writes them.
    /// </summary>
    private PersonnelController _controller;
    private enum EditModeType { None, Person, Badge, Both }
    /// <summary>
    /// Set by RaiseCallbackEvent and read by GetCallbackResult within one callback request. The
    /// text has the form "name#badge,facility,piv,usePIV".
    /// </summary>
    private string m_EventArgument = string.Empty;
    /// <summary>
    /// Evaluated when the page object is constructed, so each request reads the current badge
    /// length from ClientData.
    /// </summary>
    private int _badgeLen = ClientData.BadgeLen();
    /// <summary>
    /// These message texts start empty and are filled by SetLanguageResource. That method runs only
    /// when the page is not a postback, so on postbacks the properties that return these fields
    /// give empty strings.
    /// </summary>
    private string _validPIVIData = string.Empty;
    private string badgeTooLarge = string.Empty;
    private string maxDigit = string.Empty;
    private string facLarge = string.Empty;
    private string _zeroBadge = string.Empty;
    private string _badgeExist = string.Empty;
    private string _deleteAccGrp = string.Empty;
    private string _SSNCfmMsg = string.Empty;
    private string _pinCodecfmMsg = string.Empty;
    private string _reEnterPin = string.Empty;
    private string _reEnterSSN = string.Empty;
    private string _lastNameErrMsg = string.Empty;
    private string _badgeNo = string.Empty;
    private string _badgeCredential = string.Empty;
    #endregion
    #region Protected Members

    /// <summary>
    /// SetupBusinessRules sets this on every load from ClientData. When true, both SSN boxes render
    /// as password inputs, so the typed digits are masked.
    /// </summary>
    protected bool hideSSN;
    /// <summary>
    /// When true, both PIN boxes render as password inputs. Like hideSSN, it is set on each load by
    /// SetupBusinessRules.
    /// </summary>
    protected bool hidePinCode;

    #endregion
    #region redundant variable decls
    /// <summary>
    /// The dedicated access group number for the current request only. It resets to 0 with every
    /// new page object, so SetDedicatedAccess and DeleteDedicatedAccessGroup reload it from
    /// Session["nextAccessGroupNo"] when they need the value from an earlier request.
    /// </summary>
    private int nextAccessGroupNo;
    /// <summary>
    /// Display name pushed into the access group lookup by PushDedicatedAGToAGDropdown.
    /// DoDedicatedAccess and SetDedicatedAccess set it, and UndoDedicatedAccess clears it.
    /// </summary>
    private string dedicatedAccessGroupName;
    /// <summary>
    /// Written only by PreAddNewToView together with facilityBeforeNew. They keep the badge key
    /// that was loaded before a new record began.
    /// </summary>
    private long badgeBeforeNew;
    private int facilityBeforeNew;
    #endregion
    #region UI declarations
    protected UpdatePanel upEditorToolbar;
    protected LinkButton lnkSave;
    protected LinkButton lnkCancel;
    protected LinkButton lnkBack;
    protected UpdatePanel asyncPanel;
    protected HiddenField timeZonesForPanelReaders;
    #region Tab2 Security
    /// <summary>
    /// The badge type as text. SetupPIV writes it from the Badge row; NewMobileCredential writes
    /// "3". BindDataFromControls, GetPIVData and SetDataBindings read it back. Type 0 goes with the
    /// standard radio button, 1 with the PIV radio and 2 with the PIVI radio. As a hidden field it
    /// round-trips through the browser, so client script can change the type between posts.
    /// </summary>
    protected HiddenField hfBadgeType;
    /// <summary>
    /// ActExpAccessGroupDateCompare puts its error text here, and editorToolbar_OnSave then shows
    /// it.
    /// </summary>
    protected HiddenField hfMessage;
    protected WebTab UltraWebTab1;
    //Tab1-2
    protected HtmlTableRow PIVTab;
    /// <summary>
    /// The three badge type choices. SetupPIV checks and hides them to match the stored BadgeType.
    /// </summary>
    protected RadioButton btnStd, btnPiv, btnPivi;
    protected HtmlTableRow PIVIRow;
    protected Label lblPIVIData;
    protected WebTextEditor txtPIVIData;
    protected HtmlTableRow BadgeRow;
    protected Label lblBadgeNumber;
    protected WebTextEditor txtBadgeNumber;
    protected LinkButton btnNewMobileCredential;
    protected HtmlTableRow FacBadgeRow;
    protected WebGroupBox gboFacBadge;
    protected Label lblFacBadge;
    protected WebNumericEditor txtFacBadgeFacility;
    protected WebNumericEditor txtFacBadgeBadge;
    protected Label lblFirstName;
    protected WebTextEditor txtFirstName;
    protected Label lblLastName;
    protected WebTextEditor txtLastName;
    protected Label lblMiddleName;
    protected WebTextEditor txtMiddleName;
    protected Label lblHolidayCalendar;
    protected WebDropDown cboHolidayCalendar;
    protected Label lblBadgeUseLimit;
    protected WebNumericEditor seBadgeUseLimit;
    protected Label lblAccessTime;
    protected WebNumericEditor seAccessTime;

    //Tab4
    protected HtmlTableRow PersonRow;
    protected Label lblPersonId;
    protected WebTextEditor txtPersonId;
    protected Label lblPersOrg;
    protected WebDropDown cmbPersOrg;
    protected HtmlTableRow OrgRow;
    protected Label lblOrgCategory;
    protected WebDropDown cmbOrgCategory;
    protected Label lblOrdId;
    protected WebTextEditor txtOrgId;
    protected Label lblActivationDate;
    protected WebDatePicker deActivationDate;
    protected WebMonthCalendar ActivationDateCalendarView;
    protected Label lblExpirationDate;
    protected WebDatePicker deExpirationDate;
    protected WebMonthCalendar ExpirationDateCalendarView;
    protected Label lblPartitionGroup;
    protected WebDropDown cboPartitionGroup;
    protected HtmlTableRow FacilityRow;
    protected Label lblFacility;
    protected WebNumericEditor seFacility;
    protected HtmlTableRow SiteNoRow;
    protected Label lblSiteNo;
    protected WebTextEditor txtSiteNo;
    protected Label lblAgencyCell;
    protected WebTextEditor txtAgencyCode;
    protected HtmlTableRow ReIssueRow;
    protected Label lblReIssue;
    protected WebNumericEditor seReIssue;
    protected HtmlTableRow CredSeriesRow;
    protected Label lblCrdSeries;
    protected WebNumericEditor txtCrdSeries;
    protected HtmlTableRow EmbrossRowId;
    protected Label lblEmbossedID;
    protected WebTextEditor txtEmbossedID;
    protected Label lblPINCode;
    protected WebTextEditor txtPINCode;
    protected HtmlGenericControl reTypePinRow;
    protected Label lblrePINCode;
    protected WebTextEditor txtrePINCode;
    protected Label lblRePinCodeWarning;
    protected Label lblTELRATIXPermissions;
    protected WebDropDown cboTELRATIXPermissions;

    protected CheckBox chkEnabled;
    protected CheckBox chkStayonPanel;
    protected CheckBox chkTracked;
    protected CheckBox chkInitialDownload;
    protected CheckBox chkEscorted;
    protected CheckBox chkVehicleTag;
    protected CheckBox chkFirstInControl;
    protected CheckBox chkSupervisor;
    protected CheckBox chkExcludeFromPrivacyMode;

    
    protected WebGroupBox gboLastValidAccess;
    protected Label lblTimeFormat;
    protected WebDropDown cboTimeFormat;
    protected Label lblAt;
    protected WebTextEditor txtAt;
    protected Label lblOn;
    protected WebTextEditor txtOn;

    protected LinkButton lnkSendMobileCredential;

    protected Label lblPartitionInfo;
    #endregion

    #region AccessGroup - Access Group Details

    protected UpdatePanel asyncAGD;
    protected WebGroupBox gboAccessGroups;
    /// <summary>
    /// Lists the badge's access group rows from the BadgeAccess table. PopulateDefaultAGSeq pads it
    /// to one row per sequence number, and BindAccessGroup copies the edited cells back into the
    /// table by row position.
    /// </summary>
    protected WebDataGrid grdAccessGroups;
    protected DropDownProvider ddlAGroupNo;
    protected DatePickerProvider dppAGroupActivationDate;
    protected DatePickerProvider dppAGroupExpirationDate;
    protected WebMonthCalendar AGroupActivationDateCalendarView;
    protected WebMonthCalendar AGroupExpirationDateCalendarView;

    #endregion

    #region AccessGroup - Dedicated Access
    protected CheckBox chkDedicatedAccess;
    protected WebGroupBox gboDedicated;
    protected Label lblAccessGroupName;
    protected WebTextEditor txtAccessGroupName;
    /// <summary>
    /// Two-level grid for dedicated access. Parent rows are panels and child rows are their readers
    /// with a time zone. GetDedicatedAccessDataSet builds it, and BindDedicatedAccessGroupChanges
    /// reads it back into AccGrp rows.
    /// </summary>
    protected WebHierarchicalDataGrid accessGroupTree;
    protected DropDownProvider ddlTimeZone;
    #endregion

    #region Controls Tab3
    protected WebGroupBox gboApbControl;
    protected CheckBox chkDurationUse;
    protected RadioButton rbSetINOUTonNextUse, rbAPBOut, rbAPBIn, rbExemptfromAPB;
    protected Label lblInArea;
    protected WebDropDown cboInArea;
    protected CheckBox chkExemptfromAPBAreaChecking;
    protected WebGroupBox gboAlarmShuntControl;
    protected Label lblShuntGroup;
    protected WebDropDown cboShuntGroup;
    protected CheckBox chkShuntByDesignatedReader;
    protected LinkButton lnkCurrentState;
    protected RadioButton rbInactive, rbShunting;
    protected WebGroupBox gboCategoryCounters;
    protected CheckBox chkCategory1;
    protected CheckBox chkCategory2;
    protected CheckBox chkCategory3;
    protected CheckBox chkCategory4;
    protected CheckBox chkCategory5;
    protected CheckBox chkCategory6;
    protected CheckBox chkCategory7;
    protected CheckBox chkCategory8;
    protected CheckBox chkCategory9;
    protected CheckBox chkCategory10;
    protected CheckBox chkCategory11;
    protected CheckBox chkCategory12;
    protected CheckBox chkCategory13;
    protected CheckBox chkCategory14;
    protected CheckBox chkCategory15;
    protected CheckBox chkCategory16;
    #endregion
    #region Controls Tab4
    protected Label lblSocSecNum;
    protected WebTextEditor txtSocSecNum;
    protected HtmlGenericControl ReTypeSSNDiv;
    protected Label lblReTypeSSN;
    protected WebTextEditor txtreSSN;
    protected Label lblReTypeSSNError;
    protected Label lblCompanyID;
    protected WebDropDown cboCompanyID;
    protected Label lblDepartment;
    protected WebDropDown cboDepartment;
    protected Label lblLocation;
    protected WebDropDown cboLocation;
    protected Label lblHireDate;
    protected WebDatePicker deHireDate;
    protected WebMonthCalendar HireDateCalendarView;
    protected Label lblSupervisor;
    protected WebDropDown cboSupervisor;
    protected Label lblPhone;
    protected WebTextEditor txtPhone;
    protected Label lblGender;
    protected WebDropDown cboGender;
    protected Label lblPhoneExt;
    protected WebTextEditor txtPhoneExt;
    protected Label lblMiddleNamePersonal;
    protected WebTextEditor txtMiddleNamePersonal;
    protected Label lblDateofBirth;
    protected WebDatePicker deDateofBirth;
    protected WebMonthCalendar DateofBirthCalendarView;
    protected Label lblVehicleMake;
    protected WebTextEditor txtVehicleMake;
    protected Label lblLicensePlate;
    protected WebTextEditor txtLicensePlate;
    protected Label lblRemarks;
    protected TextBox txtRemarks;

    //PIV_START
    protected WebGroupBox WebGroupBox1;
    protected UpdatePanel UpdatePanel1;
    protected FileUpload fileUploadPhoto;
    protected RegularExpressionValidator regexValidator;
    protected LinkButton lnkImportPhoto;
    protected LinkButton lnkClearPhoto;
    protected LinkButton lnkExportPhoto;
    protected Image imgPhoto;
    //PIV_END

    #endregion
    #region Controls Tab5
    protected Label lblDefaultFloor;
    protected WebNumericEditor seDefaultFloor;
    protected Label lblDoor;
    protected WebDropDown cboElevetorDoorType;
    protected WebGroupBox gbFeatures;
    /// <summary>
    /// Bound in Page_Load from PopulateElevFeaturs. Each item's value is one bit (1, 2, 4 … 128) of
    /// the Badge "Features" column.
    /// </summary>
    protected CheckBoxList chkFeatures;
    #endregion
    #endregion
    #region Public Property Delegation
    public int BadgeLen
    {
        get
        {
            return _badgeLen;
        }
    }

    public string ValidPIVIData
    {
        get
        {
            return _validPIVIData;
        }
    }

    public string BadgeTooLarge
    {
        get
        {
            return badgeTooLarge;
        }
    }

    /// <summary>
    /// Read from system settings on each access. When true, the badge number is entered as separate
    /// facility and badge parts (txtFacBadgeFacility and txtFacBadgeBadge). The parts are combined
    /// by FacBadgeFacilityChange and split again by SetFacBadgeString.
    /// </summary>
    public bool FacBadge
    {
        get
        {
            return ClientData.SystemSettings().FacBadge;
        }
    }

    public string MaxDigit
    {
        get
        {
            return maxDigit;
        }
    }

    public string FACLarge
    {
        get
        {
            return facLarge;
        }
    }

    public string ZeroBadge
    {
        get
        {
            return _zeroBadge;
        }
    }

    public string BadgeExist
    {
        get
        {
            return _badgeExist;
        }
    }

    public string DeleteAccGrp
    {
        get
        {
            return _deleteAccGrp;
        }
    }

    public string SSNCfmMsg
    {
        get
        {
            return _SSNCfmMsg;
        }
    }

    public string PinCodecfmMsg
    {
        get
        {
            return _pinCodecfmMsg;
        }
    }

    public string ReEnterPin
    {
        get
        {
            return _reEnterPin;
        }
    }

    public string ReEnterSSN
    {
        get
        {
            return _reEnterSSN;
        }
    }

    public string LastNameErrMsg
    {
        get
        {
            return _lastNameErrMsg;
        }
    }

    public string BadgeNo
    {
        get
        {
            return _badgeNo;
        }
    }
    public string BadgeCredential
    {
        get
        {
            return _badgeCredential;
        }
    }

    /// <summary>
    /// These label texts are looked up on every access, unlike the fields above. So they return
    /// translated text on postbacks as well.
    /// </summary>
    public string Expiration
    {
        get
        {
            return LanguageLoader.GetText("PersonnelView_Expiration");
        }
    }

    public string ExpirationPassed
    {
        get
        {
            return LanguageLoader.GetText("PersonnelView_Expiration_Passed");
        }
    }

    public string Activation
    {
        get
        {
            return LanguageLoader.GetText("PersonnelView_Activation");
        }
    }
    public string DisableEnable
    {
        get
        {
            return LanguageLoader.GetText("PersonnelView_Badge_DisableEnable");
        }
    }

    public string ActivationDate
    {
        get
        {
            return LanguageLoader.GetText("PersonnelView_ActivationDate");
        }
    }
    public string ExpirationDate
    {
        get
        {
            return LanguageLoader.GetText("String_ExpirationDate");
        }
    }

    /// <summary>
    /// Filled in SetLanguageResource. Like the other language fields, they stay null on postbacks.
    /// </summary>
    public string DeactivateAlarmShunts { get; set; }
    public string ActivateAlarmShunts { get; set; }
    public string DedicatedAccessWarn
    {
        get
        {
            return LanguageLoader.GetText("PersoalView_String_DedicatedAccessWarn");
        }
    }
    public PersonnelController Controller
    {
        get
        {
            return _controller;
        }
    }
    /// <summary>
    /// Set in Page_Load from the person's badge count. It is raised by one while a new badge is
    /// being added, so the count includes that badge.
    /// </summary>
    public int BadgeCount { get; set; }
    private bool isPartitionUpdated { get; set; }
    #endregion

    /// <summary>
    /// On a postback, restores the controller from the session or sends the user to login when none
    /// is there. On the first request, it flushes the client cache, reloads system settings,
    /// creates a fresh controller and stores it. It also subscribes SetDataBindings to the
    /// controller's setDataBindings event, so the controller can make this page rebind its
    /// controls.
    /// </summary>
    private void SetUpData()
    {
        if (this.Page.IsPostBack)
        {
            // Both the null check and the type check guard the cast below. Any other object under
            // this key is treated the same as a missing controller.
            if (Session["Controller"] != null && Session["Controller"] is PersonnelController)
            {
                    _controller = (PersonnelController)Session["Controller"];
            }
            else
            {
                //redirect to login 
                ((MasterPage)Master).redirectToLogin();
            }
        }
        else
        {
            ClientData.Cache.Flush();
            ClientData.LoadSystemSettings();
            _controller = new PersonnelController();
            // Storing the new controller now, before any binding, lets later postbacks of this
            // edit session find the same instance and the same pending DataSet changes.
            Session["Controller"] = _controller;
            _controller.setDataBindings += SetDataBindings;
        }
    }

    /// <summary>
    /// Sets tab captions by position. The tab control's order must therefore be General, Access
    /// Groups, Control, Personal, Photo and Elevator at indexes 0 to 5, or captions land on the
    /// wrong tabs. Called only on the first request from Page_PreRender.
    /// </summary>
    private void SetLanguageResource()
    {
        // for some reason - the control must be translated here
        _validPIVIData = LanguageLoader.GetText("PersonnelView_ValidPIVIData");
        badgeTooLarge = LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge");
        maxDigit = LanguageLoader.GetText("PersonnelView_BadgeErrorMaxDigits");
        facLarge = LanguageLoader.GetText("PersonnelView_FacilityTooLarge");
        _zeroBadge = LanguageLoader.GetText("PersonnelView_BadgeZeroError");
        _badgeExist = LanguageLoader.GetText("PersonnelView_BadgeExists");
        _deleteAccGrp = LanguageLoader.GetText("PersonnelView_DeleteAccessGroupPrompt");
        DeactivateAlarmShunts = LanguageLoader.GetText("PersonnelView_DeactivateAlarmShunts");
        ActivateAlarmShunts = LanguageLoader.GetText("PersonnelView_ActivateAlarmShunts");
        _SSNCfmMsg = LanguageLoader.GetText("PersonnelView_SSNNotConfirmed");
        _pinCodecfmMsg = LanguageLoader.GetText("PersonnelView_PINCodeNotConfirmed");
        _reEnterPin = LanguageLoader.GetText("PersonnelView_ReEnterPIN");
        _reEnterSSN = LanguageLoader.GetText("PersonnelView_ReEnterSSN");
        // Builds a single message of the form "<validation failed> : <last name> <is required>"
        // from three translated pieces.
        _lastNameErrMsg = string.Format(LanguageLoader.GetText("String_ValidationFailed") + " : {0}", LanguageLoader.GetText("String_Last_Name") + " " + LanguageLoader.GetText("String_IsRequired"));
        UltraWebTab1.Tabs[0].Text = LanguageLoader.GetText("String_General");
        UltraWebTab1.Tabs[1].Text = LanguageLoader.GetText("String_Access_Groups");
        UltraWebTab1.Tabs[2].Text = LanguageLoader.GetText("String_Control");
        UltraWebTab1.Tabs[3].Text = LanguageLoader.GetText("String_Personal");
        //PIV_START
        UltraWebTab1.Tabs[4].Text = LanguageLoader.GetText("String_Photo");
        //PIV_END
        UltraWebTab1.Tabs[5].Text = LanguageLoader.GetText("ReaderView_Elevator");
        
        // The chained assignment both labels the badge box and keeps the same text for the BadgeNo
        // property.
        lblBadgeNumber.Text = _badgeNo = LanguageLoader.GetText("String_BadgeNumber");
        lnkSendMobileCredential.Text = LanguageLoader.GetText("String_SendMobileCredential");
        _badgeCredential = LanguageLoader.GetText("PersonnelView_BadgeCredential");
        lblFirstName.Text = LanguageLoader.GetText("String_First_Name");
        lblMiddleName.Text = LanguageLoader.GetText("String_MiddleName");
        lblLastName.Text = LanguageLoader.GetText("String_Last_Name");
        lblEmbossedID.Text = LanguageLoader.GetText("PersonnelView_EmbossedID");
        lblReIssue.Text = LanguageLoader.GetText("String_ReIssue");
        lblPINCode.Text = LanguageLoader.GetText("PersonnelView_PINCode");
        lblAccessTime.Text = LanguageLoader.GetText("PersonnelView_AccessTime");
        lblTELRATIXPermissions.Text = LanguageLoader.GetText("String_TELRATIX_Permissions");
        lblFacility.Text = LanguageLoader.GetText("String_Facility");
        lblBadgeUseLimit.Text = LanguageLoader.GetText("PersonnelView_BadgeUseLimit");
        lblHolidayCalendar.Text = LanguageLoader.GetText("PersonnelView_HolidayCalendar");
        lblActivationDate.Text = LanguageLoader.GetText("PersonnelView_ActivationDate");
        lblExpirationDate.Text = LanguageLoader.GetText("String_ExpirationDate");

        chkEnabled.Text = LanguageLoader.GetText("String_Enabled");
        chkTracked.Text = LanguageLoader.GetText("String_Tracked");
        chkEscorted.Text = LanguageLoader.GetText("PersonnelView_Escorted");
        chkStayonPanel.Text = LanguageLoader.GetText("PersonnelView_StayonPanel");
        chkInitialDownload.Text = LanguageLoader.GetText("PersonnelView_InitialDownload");
        chkVehicleTag.Text = LanguageLoader.GetText("String_VehicleTag");
        chkFirstInControl.Text = LanguageLoader.GetText("PersonnelView_FirstInControl");
        chkSupervisor.Text = LanguageLoader.GetText("String_Supervisor");
        chkExcludeFromPrivacyMode.Text = LanguageLoader.GetText("PersonnelView_ExcludeFromPrivacyMode");

        lblrePINCode.Text = LanguageLoader.GetText("String_ReType");
        lblReTypeSSN.Text = LanguageLoader.GetText("String_ReType");
        gboLastValidAccess.Text = LanguageLoader.GetText("Web_PersonnelView_LastValidAccess");
        lblAt.Text = LanguageLoader.GetText("PersonnelView_At");
        lblOn.Text = LanguageLoader.GetText("String_On");
        lblFacBadge.Text = LanguageLoader.GetText("PersonnelView_FacBadge");
        
        gboApbControl.Text = LanguageLoader.GetText("String_APBControl");
        gboAlarmShuntControl.Text = LanguageLoader.GetText("PersonnelView_AlarmShuntControl");
        gboCategoryCounters.Text = LanguageLoader.GetText("String_Category_Counters");
        chkDurationUse.Text = LanguageLoader.GetText("PersonnelView_DurationUse");
        chkExemptfromAPBAreaChecking.Text = LanguageLoader.GetText("PersonnelView_ExemptfromAPBAreaChecking");
        chkShuntByDesignatedReader.Text = LanguageLoader.GetText("PersonnelView_ShuntByDesignatedReader");
        rbSetINOUTonNextUse.Text = LanguageLoader.GetText("PersonnelView_SetINOUTonNextUse");
        rbAPBIn.Text = LanguageLoader.GetText("String_APBIn");
        rbAPBOut.Text = LanguageLoader.GetText("PersonnelView_APBOut");
        rbExemptfromAPB.Text = LanguageLoader.GetText("PersonnelView_ExemptfromAPB");
        rbInactive.Text = LanguageLoader.GetText("PersonnelView_Inactive");
        rbShunting.Text = LanguageLoader.GetText("PersonnelView_Shunting");
        lblInArea.Text = LanguageLoader.GetText("PersonnelView_InArea");
        lblShuntGroup.Text = LanguageLoader.GetText("PersonnelView_ShuntGroup");
        lnkCurrentState.Text = LanguageLoader.GetText("PersonnelView_CurrentState");

        lblSocSecNum.Text = LanguageLoader.GetText("PersonnelView_SocSecNum");
        lblCompanyID.Text = LanguageLoader.GetText("String_Company");
        lblDepartment.Text = LanguageLoader.GetText("String_Department");
        lblLocation.Text = LanguageLoader.GetText("String_Location");
        lblHireDate.Text = LanguageLoader.GetText("String_HireDate");
        lblSupervisor.Text = LanguageLoader.GetText("String_Supervisor");
        lblDateofBirth.Text = LanguageLoader.GetText("PersonnelView_DateofBirth");
        lblGender.Text = LanguageLoader.GetText("PersonnelView_Gender");
        lblPhone.Text = LanguageLoader.GetText("PersonnelView_Phone");
        lblPhoneExt.Text = LanguageLoader.GetText("PersonnelView_PhoneExt");
        lblVehicleMake.Text = LanguageLoader.GetText("PersonnelView_VehicleMake");
        lblLicensePlate.Text = LanguageLoader.GetText("PersonnelView_LicensePlate");
        lblRemarks.Text = LanguageLoader.GetText("String_Remarks");
        lblMiddleNamePersonal.Text = LanguageLoader.GetText("String_MiddleName");

        chkDedicatedAccess.Text = LanguageLoader.GetText("String_DedicatedAccess");
        lblAccessGroupName.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");

        lblTimeFormat.Text = LanguageLoader.GetText("String_TimeFormat");
        lblPartitionGroup.Text = LanguageLoader.GetText("String_Partitions");

        //PIV_START
        lnkImportPhoto.Text = LanguageLoader.GetText("PhotosOnlyView_ImportPhoto");
        lnkClearPhoto.Text = LanguageLoader.GetText("PhotosOnlyView_ClearPhoto");
        lnkExportPhoto.Text = LanguageLoader.GetText("PhotosOnlyView_ExportPhoto");
        lblPartitionInfo.Text = LanguageLoader.GetText("String_partition_the_person");
        //PIV_END
    }

    /// <summary>
    /// Gives all sixteen category check boxes their default translated labels. SetupCategories
    /// calls this first and may then replace labels with descriptions from the ThreatLevelSelect
    /// table.
    /// </summary>
    private void SetCategoryCountersLanguage()
    {
        chkCategory1.Text = LanguageLoader.GetText("String_Category1");
        chkCategory2.Text = LanguageLoader.GetText("String_Category2");
        chkCategory3.Text = LanguageLoader.GetText("String_Category3");
        chkCategory4.Text = LanguageLoader.GetText("String_Category4");
        chkCategory5.Text = LanguageLoader.GetText("String_Category5");
        chkCategory6.Text = LanguageLoader.GetText("String_Category6");
        chkCategory7.Text = LanguageLoader.GetText("String_Category7");
        chkCategory8.Text = LanguageLoader.GetText("String_Category8");
        chkCategory9.Text = LanguageLoader.GetText("String_Category9");
        chkCategory10.Text = LanguageLoader.GetText("String_Category10");
        chkCategory11.Text = LanguageLoader.GetText("String_Category11");
        chkCategory12.Text = LanguageLoader.GetText("String_Category12");
        chkCategory13.Text = LanguageLoader.GetText("String_Category13");
        chkCategory14.Text = LanguageLoader.GetText("String_Category14");
        chkCategory15.Text = LanguageLoader.GetText("String_Category15");
        chkCategory16.Text = LanguageLoader.GetText("String_Category16");
    }

    #region private
    /// <summary>
    /// Copies the controller's WriteData DataSet into every control on every tab. It also decides
    /// visibility for badge-type, mobile-credential and feature-flag controls and applies field
    /// security. It returns at once when there is no controller or no data. It redirects to the
    /// search page when the main table has no data.
    /// </summary>
    private void SetDataBindings()
    {
        #region Set Up Data Bindings
        if (_controller == null || _controller.bc.WriteData == null)
            return;

        // The same screen type value that Page_Load uses. LoadPartitionts and the security lookups
        // read it.
        ScreenDeviceType = 9;

        BusinessLayerClass businessClass = this._controller.bc;
        System.Data.DataSet aDataSet = _controller.bc.WriteData.Data;

        bool isConfigured = false;

        // Without a row in the main table there is nothing to edit, so the else branch at the end
        // sends the user back to PersonnelSearch.aspx.
        if (MiscUtils.GotData(aDataSet, businessClass.WriteData.MainTable))
        {

            if (aDataSet.Tables.Count > 0)
            {
                // Changes the DataSet in place, turning the stored UTC activation and expiration
                // columns into local time. The save path turns them back with ToUniversalTime.
                formatedResultSet(aDataSet);

                #region Bind Dropdowns
                SetUpControls(this.txtFirstName, businessClass, "Person", "FrstName");
                SetUpControls(this.txtLastName, businessClass, "Person", "LastName");
                SetUpControls(this.txtMiddleName, businessClass, "Person", "MiddleName");
                SetUpControls(this.txtSocSecNum, businessClass, "Person", "SSN");
                // These MaxLength values are set after SetUpControls, so they override whatever
                // length that call applied to the SSN and phone boxes.
                txtSocSecNum.MaxLength = 12;
                txtreSSN.MaxLength = 12;
                SetUpControls(this.txtPhone, businessClass, "Person", "ContPhone");
                txtPhone.MaxLength = 30;
                SetUpControls(this.txtPhoneExt, businessClass, "Person", "Phone");
                txtPhoneExt.MaxLength = 30;
                SetUpControls(this.txtVehicleMake, businessClass, "Person", "Vehicle");
                SetUpControls(this.txtLicensePlate, businessClass, "Person", "License");
                SetUpControls(this.txtRemarks, businessClass, "Person", "Remarks");
                SetUpControls(this.txtMiddleNamePersonal, businessClass, "Person", "MiddleName");
                SetUpControls(this.deDateofBirth, businessClass, "Person", "DateOfBirth");

                // Lookup tables are translated before binding, so the drop-downs show translated
                // DisplayMember text while keeping the stored values.
                var tb = GetTableZero("napcompermissionslookup");
                LanguageLoader.TranslateTable(tb, "List", "DisplayMember");
                DoComboEditor(businessClass, tb, "Badge", "TELRATIXPermissionId", cboTELRATIXPermissions);

                DoComboEditor(businessClass, GetTableZero("companyidlookup"), "Person", "CompanyID", this.cboCompanyID);
                DoComboEditor(businessClass, GetTableZero("departmentlookup"), "Person", "DeptID", this.cboDepartment);
                tb = GetTableZero("locationlookup");
                LanguageLoader.TranslateTable(tb, "List", "DisplayMember");
                DoComboEditor(businessClass, tb, "Person", "LocationId", this.cboLocation);

                // The supervisor lookup may be missing. In that case the supervisor combo is left
                // unbound, not bound to null.
                tb = _controller.GetSupervisorLookup();
                if (tb != null)
                {
                    DoComboEditor(businessClass, tb, "Person", "SupervisorID", this.cboSupervisor);
                }
                tb = _controller.GetCachedResultSet("genderlist");
                LanguageLoader.TranslateTable(tb, "List", "DisplayMember");
                DoComboEditor(businessClass, tb, "Person", "Gender", this.cboGender);
                #endregion

                // Must run before txtBadgeNumber is bound. It hides the single badge box when
                // split facility/badge entry is on, and splits Controller.Badge into the two
                // parts.
                SetupFacBadge();
                SetUpControls(txtPIVIData, businessClass, "Badge", "PIVI");
                SetUpControls(txtBadgeNumber, businessClass, "Badge", "Badge");
                SetUpControls(seFacility, businessClass, "Badge", "Facility");
                SetUpControls(txtEmbossedID, businessClass, "Badge", "Embossed");
                SetUpControls(seReIssue, businessClass, "Badge", "Issue");
                SetUpControls(txtPINCode, businessClass, "Badge", "Pin");
                SetUpControls(seAccessTime, businessClass, "Badge", "AccessTime");
                SetUpControls(seBadgeUseLimit, businessClass, "Badge", "UseCount");
                DoComboEditor(businessClass, GetTableZero("mholidaylookup"), "Badge", "HolidayCalendar", this.cboHolidayCalendar);
                SetUpControls(deActivationDate, businessClass, "Badge", "ActvDate");
                SetUpControls(deExpirationDate, businessClass, "Badge", "ExprDate");
                SetUpControls(chkEnabled, businessClass, "Badge", "Enabled");
                SetUpControls(chkTracked, businessClass, "Badge", "Track");
                SetUpControls(chkEscorted, businessClass, "Badge", "Escort");
                SetUpControls(chkVehicleTag, businessClass, "Badge", "VehicleTag");
                SetUpControls(chkStayonPanel, businessClass, "Badge", "Resident");
                SetUpControls(chkInitialDownload, businessClass, "Badge", "InitLoad");
                SetUpControls(chkFirstInControl, businessClass, "Badge", "FirstInControl");
                SetUpControls(chkSupervisor, businessClass, "Person", "Supervisor");
                SetUpControls(chkExcludeFromPrivacyMode, businessClass, "Person", "ExcludeFromPrivacyMode");

                // SetupPIV also sets hfBadgeType. The mobile-credential checks near the end of
                // this method rely on that value being current.
                SetupCategories();
                SetupPIV();

                SetUpControls(chkDurationUse, businessClass, "Badge", "DurUse");
                SetUpControls(chkExemptfromAPBAreaChecking, businessClass, "Badge", "MApbExempt");
                SetUpControls(chkShuntByDesignatedReader, businessClass, "Badge", "Shunt");
                SetUpControls(this.seDefaultFloor, businessClass, "Badge", "DefaultFloor");
                tb = _controller.SetElevetorDoorType();
                if (tb != null)
                    DoComboEditor(businessClass, tb, "Badge", "DoorType", this.cboElevetorDoorType);
                SetFeatures();


                // The APBArea field's lookup table name comes from GuiFieldList. That table is
                // translated before cboInArea is bound to it.
                LanguageLoader.TranslateTable(businessClass.StaticData.Data.Tables[businessClass.StaticData.GuiFieldList["APBArea", "Badge"].LookUp], "List", "DisplayMember");
                SetUpControls(cboInArea, businessClass, "Badge", "APBArea");
                cboInArea.DropDownContainerWidth = new Unit(300);

                tb = GetTableZero("mshuntlookup");
                LanguageLoader.TranslateTable(tb, "List", "DisplayMember");
                DoComboEditor(businessClass, tb, "Badge", "ShuntId", this.cboShuntGroup);

                SetUpControls(deHireDate, businessClass, "Badge", "SDate");

                // Sets the APB radio buttons from the low two bits of ApbSet. AddingNew is then
                // copied from the controller, so later steps see the same mode.
                GetApbBits();
                AddingNew = _controller.AddingNew;

                // Pads the BadgeAccess table to one row per access group sequence and binds the
                // grid.
                SetupAccessGroupsGrid();

                SetShuntingRadioButtons();

                // Index 1 shows the last valid access time shifted by the UTC offset. It matches
                // the default index 1 that Page_Load selects in cboTimeFormat.
                SetLastValidAccess(1);

                // When the first access group row is marked as dedicated, the dedicated group's
                // description is shown as its editable name.
                if (SetDedicatedAccess())
                {
                    System.Data.DataSet ds = _controller.AccessGroupDataSet;
                    if (MiscUtils.GotData(ds))
                    {
                        txtAccessGroupName.Text = ds.Tables[0].Rows[0]["Description"].ToString();
                    }
                }

                DoCboShuntGroup_ValueChanged();

                chkExcludeFromPrivacyMode.Visible = ClientData.EnablePrivacySettings();
                cboTELRATIXPermissions.Visible = lblTELRATIXPermissions.Visible = ClientData.UseTELRATIXPermissions();
                cboHolidayCalendar.Visible = ClientData.UseHol();
                lblHolidayCalendar.Visible = ClientData.UseHol();
                gboCategoryCounters.Visible = ClientData.UseCatCounters();

                #region PIV_START
                SetVisiblePhtoTab();
                GetPhoto();
                #endregion
                // Loads the partition choices for this object. The ids checked now are kept on the
                // controller, so the save can compare them with the user's final selection.
                LoadPartitionts(cboPartitionGroup, ScreenDeviceType, _controller.CurrentObjectId);
                cboPartitionGroup.DropDownContainerWidth = new Unit(250);
                _controller.LoadedCheckedPartitionIds = LoadedCheckedPartitionIds;
                // A new badge starts enabled, resident on panels and set for initial download. Its
                // numeric fields start at 0, and exactly one feature is selected.
                if (_controller.AddingNew)
                {
                    chkInitialDownload.Checked = true;
                    chkEnabled.Checked = true;
                    chkStayonPanel.Checked = true;
                    seReIssue.Value = 0;
                    txtCrdSeries.Value = 0;
                    seBadgeUseLimit.Value = 0;
                    seDefaultFloor.Value = 0;
                    // Selects the feature item that GetItemIndex returns for "standard". When that
                    // index is negative, the first item is used instead.
                    int chkItem = GetItemIndex(chkFeatures, "standard");
                    if (chkItem < 0)
                        chkFeatures.Items[0].Selected = true;
                    else
                    chkFeatures.Items[chkItem].Selected = true;
                }
                // The new mobile credential button shows only when the badge format check passes,
                // a badge is being added, and the badge box holds fewer than two characters,
                // meaning no number has been typed yet.
                isConfigured = _controller.CheckConfiguredBadgeFormat64Len();
                bool mobileCredEdited = txtBadgeNumber.Text.Trim().Length < 2;
                btnNewMobileCredential.Visible = isConfigured && Controller.AddingNew && mobileCredEdited;
                // Badge type 3 (set by NewMobileCredential) hides facility, embossed id and
                // re-issue. For an existing badge of that type the number is locked; any other
                // existing badge keeps an editable number.
                var usePIV = MiscUtils.NullableIntToInt(_controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["BadgeType"]);
                lblFacility.Visible = seFacility.Visible = !(usePIV == 3);
                lblEmbossedID.Visible = txtEmbossedID.Visible = !(usePIV == 3);
                lblReIssue.Visible = seReIssue.Visible = !(usePIV == 3);

                txtBadgeNumber.Enabled = mobileCredEdited;
                if (!_controller.AddingNew)
                {
                    txtBadgeNumber.Enabled = !(usePIV == 3);
                }

            }

            // The FieldSecurity object was built in SetSecurityKeys on the first request and kept
            // in ViewState. Id-based security is applied first. Then the loaded partition list is
            // handed over before the sub-privilege rules, which depend on it, are applied.
            FieldSecurity fs = ViewState["fieldSecurity"] as FieldSecurity;

            if (fs != null)
            {
                // apply id based security
                fs.ApplySecurity();
                fs.CheckedPartitionList = LoadedCheckedPartitionList;
                // apply subprivileve level security
                fs.ApplySubPrivilegeLevelSecurity();
            }
            // A disabled link still renders, so its onclick is replaced with "return false;" to
            // stop the reader lookup script from opening.
            if (lnkSendMobileCredential.Enabled)
            {
                lnkSendMobileCredential.Attributes.Add("onclick", "openReaderLookup();");
            }
            else
            {
                lnkSendMobileCredential.Attributes.Add("onclick", "return false;");
            }
            // The send link shows for an existing type 3 badge when the format check passes, and
            // hides for an existing badge of any other type. It is always hidden while adding. An
            // existing type 3 badge whose format check fails keeps its current visibility.
            if (!_controller.AddingNew && hfBadgeType.Value.Equals("3") && isConfigured)
            {
                lnkSendMobileCredential.Visible = true;
            }
            else if (!_controller.AddingNew && !hfBadgeType.Value.Equals("3"))
            { 
                lnkSendMobileCredential.Visible = false;
            }
            if (_controller.AddingNew)
            {
                lnkSendMobileCredential.Visible = false;
            }
        }
        else
        {
            Response.Redirect("PersonnelSearch.aspx");
        }

        #endregion
    }
    /// <summary>
    /// Turns the Badge row's Features bitmask into check box selections. Item order must match the
    /// bit order built by PopulateElevFeaturs. For example, Features = 5 (1 + 4) selects items 0
    /// and 2, Standard and VIP, and clears the rest. A null column is read as 0 by CheckIntNull, so
    /// nothing is selected.
    /// </summary>
    private void SetFeatures()
    {
        if (_controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            int feature = MiscUtils.CheckIntNull("Features", _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]);
            chkFeatures.Items[0].Selected = (feature & 0x1) == 1;
            chkFeatures.Items[1].Selected = (feature & 0x2) == 2;
            chkFeatures.Items[2].Selected = (feature & 0x4) == 4;
            chkFeatures.Items[3].Selected = (feature & 0x8) == 8;
            chkFeatures.Items[4].Selected = (feature & 0x10) == 0x10;
            chkFeatures.Items[5].Selected = (feature & 0x20) == 0x20;
            chkFeatures.Items[6].Selected = (feature & 0x40) == 0x40;
            chkFeatures.Items[7].Selected = (feature & 0x80) == 0x80;
        }
    }

    /// <summary>
    /// Rebuilds the sixteen category check boxes. All are enabled and cleared first, then those
    /// whose CatNumber appears in Controller.BadgeCategories are checked. Finally, labels are
    /// replaced with translated ThreatLevelSelect descriptions.
    /// </summary>
    private void SetupCategories()
    {
        SetCategoryCountersLanguage();


        for (int i = 1; i <= 16; i++)
        {
            CheckBox chk = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;
            if (chk != null)
            {
                chk.Enabled = true; 
                chk.Checked = false;
            }
        }

        DataTable dt = Controller.BadgeCategories;
        if (dt != null && dt.Rows.Count > 0)
        {
            foreach (DataRow r in dt.Rows)
            {
                int i = MiscUtils.CheckIntNull("CatNumber", r);
                CheckBox chk = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;
                chk.Checked = (chk != null);
            }
        }

        // Now we need to get the text of the check boxes.
        dt = ThreatLevelSelect;
        if (dt != null && dt.Rows.Count > 0)
        {
            foreach (DataRow r in dt.Rows)
            {
                int i = MiscUtils.CheckIntNull("CatNumber", r);
                CheckBox chk = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;

                if (chk != null)
                {
                    // The language key is "String_" plus the description with spaces removed; for
                    // example, "Category A" looks up "String_CategoryA". When that lookup returns
                    // empty text, the space-free description itself becomes the label.
                    chk.Text = LanguageLoader.GetText("String_" + MiscUtils.CheckNull("Description", r).Replace(" ", ""));

                    if (string.IsNullOrEmpty(chk.Text))
                        chk.Text = MiscUtils.CheckNull("Description", r).Replace(" ", "");
                }
            }
        }
    }

    /// <summary>
    /// Brings Controller.BadgeCategories in line with the check boxes. A checked box without a row
    /// for its number gets a new row, and an unchecked box has its rows deleted. Rows already
    /// matching are left alone. BindDataFromControls calls this after it updates Controller.Badge
    /// and Controller.Facility, so new rows carry the badge key being saved.
    /// </summary>
    private void SaveCategories()
    {
        DataTable dt = Controller.BadgeCategories;

        if (dt != null)
        {
            for (int i = 1; i <= 16; i++)
            {
                CheckBox chk = gboCategoryCounters.FindControl("chkCategory" + i.ToString()) as CheckBox;
                if (chk != null)
                {
                    // For box 3 the filter is "CatNumber = 3". The returned array decides whether
                    // a row must be added or removed.
                    DataRow[] drs = dt.Select("CatNumber = " + i.ToString());

                    if (chk.Checked)
                    {
                        if (drs.Length.Equals(0))
                        {
                            DataRow newR = dt.NewRow();
                            newR["CatNumber"] = i;
                            newR["Badge"] = Controller.Badge;
                            newR["Facility"] = Controller.Facility;
                            dt.Rows.Add(newR);
                        }
                    }
                    else
                    {
                        if (drs.Length > 0)
                        {
                            foreach (DataRow r in drs)
                            {
                                r.Delete();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Table of category descriptions used only for the check box labels in SetupCategories.
    /// </summary>
    private DataTable ThreatLevelSelect
    {
        get
        {
            return GetTableZero("ThreatLevelSelect");
        }
    }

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

    private void NullControls()
    {
        
    }

    /// <summary>
    /// Runs on every load. It masks PIN and SSN inputs according to the settings and limits PIN
    /// length by the keypad option. It also formats the split facility/badge editors and hides the
    /// vehicle tag and first-in controls when their features are off.
    /// </summary>
    private void SetupBusinessRules()
    {
        hidePinCode = ClientData.HidePinCode();
        hideSSN = ClientData.HideSSN();

        txtPINCode.TextMode = hidePinCode ? TextBoxMode.Password : TextBoxMode.SingleLine;
        txtrePINCode.TextMode = hidePinCode ? TextBoxMode.Password : TextBoxMode.SingleLine;
        txtSocSecNum.TextMode = hideSSN ? TextBoxMode.Password : TextBoxMode.SingleLine;
        txtreSSN.TextMode = hideSSN ? TextBoxMode.Password : TextBoxMode.SingleLine;
       
        int keypadOption = ClientData.SystemSettings().KeypadOption; 
        // Keypad option 1 allows 4 PIN characters and option 2 allows 9. Any other value sets
        // MaxLength to 0. The re-type box always gets the same limit, so both entries can match.
        switch (keypadOption)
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

        // A group size array of {0} turns off digit grouping. The split facility and badge editors
        // then show a value such as 12345 without a thousands separator.
        CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        ci.NumberFormat.NumberGroupSizes = new int[] { 0 };
       
        txtFacBadgeBadge.Culture = ci;
        txtFacBadgeFacility.Culture = ci;


        if (Controller != null)
        {
            // The AND with the current Visible value means this can only hide these boxes, never
            // show one that something else hid.
            chkVehicleTag.Visible = (chkVehicleTag.Visible) && (Controller.SystemSettings.TagType == 1);
            chkFirstInControl.Visible = (chkFirstInControl.Visible) && (Controller.SystemSettings.UseMultiApb);
        }
    }

    /// <summary>
    /// With split facility/badge entry on, it hides the single badge box, shows the split row and
    /// fills both parts from Controller.Badge. Otherwise it hides the split row.
    /// </summary>
    private void SetupFacBadge()
    {
        if (FacBadge)
        {
            lblBadgeNumber.Visible = false;
            txtBadgeNumber.Visible = false;
            FacBadgeRow.Style[HtmlTextWriterStyle.Display] = "table-row";
            // For a stored badge of 1200345, SetFacBadgeString puts 12 in the facility editor and
            // 345 in the badge editor.
            SetFacBadgeString(Controller.Badge.ToString(), txtFacBadgeBadge, txtFacBadgeFacility);
        }
        else
        {
            FacBadgeRow.Style[HtmlTextWriterStyle.Display] = "none";
        }
    }

    /// <summary>
    /// Returns the client script that handles callback replies. A reply is split on '#'. When the
    /// first part is "BadgeNumberDuplicateValidation" and the second is "True", the script alerts
    /// the user and resets the badge box. With a third part it puts that value back; otherwise it
    /// clears the box. The replies built in GetCallbackResult carry two parts, so the clearing
    /// branch is the one they reach.
    /// </summary>
    public string GetClientCallBackFunction()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.Append("<script language='javascript' type='text/javascript'>\n");
        sb.Append("var ErrorOnPage=false; var ErrorDetail=\"\"; \n");
        sb.Append("function ClientCallback(result, context)\n");
        sb.Append("{\n");
        sb.Append("  ErrorOnPage=false;\n");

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
    /// ASP.NET calls this first in a callback request. The argument is only stored here;
    /// GetCallbackResult does the work when the framework asks for the reply.
    /// </summary>
    public void RaiseCallbackEvent(string eventArgument)
    {
        m_EventArgument = eventArgument;
    }

    /// <summary>
    /// Handles "BadgeNumberDuplicateValidation#badge,facility,piv,usePIV". The data part needs at
    /// least four comma-separated items, and badge and facility must be non-empty, or the reply is
    /// empty. When the key is free, the controller's badge fields are updated at once. The reply is
    /// "name#True" or "name#False".
    /// </summary>
    public string GetCallbackResult()
    {
        string returnVal = string.Empty;

        if (!string.IsNullOrEmpty(m_EventArgument))
        {
            char[] splitter = { '#' };
            string[] allArgs = m_EventArgument.Split(splitter);

            if (allArgs.Length > 0)
            {
                string callbackName = allArgs[0];

                switch (callbackName)
                {
                    case "BadgeNumberDuplicateValidation":
                        {
                            char[] dataSplitter = { ',' };

                            string badgeNo = string.Empty;
                            string facilityNo = string.Empty;
                            string pivNo = string.Empty;
                            string usePIV = string.Empty;

                            // For example "1234,5,0,0" gives badge 1234, facility 5, piv "0" and
                            // usePIV "0".
                            string[] dataArgs = allArgs[1].Split(dataSplitter);
                            if (dataArgs.Length > 3)
                            {
                                badgeNo = dataArgs[0];
                                facilityNo = dataArgs[1];
                                pivNo = dataArgs[2];
                                usePIV = dataArgs[3];

                                if (!string.IsNullOrEmpty(badgeNo) && !string.IsNullOrEmpty(facilityNo))
                                {
                                    bool badgeExists = false;
                                    if (AddingNew)
                                    {
                                        try
                                        {
                                            // For a PIV badge (usePIV 1) the PIVI text is rebuilt
                                            // from the page fields, the same way
                                            // UpdatePiviColumnForPiv does it. Agency 12, site 3,
                                            // badge 4567, series 1 and re-issue 0 give
                                            // "0012000300456710". Empty agency and site boxes are
                                            // set to "0" first.
                                            if (System.Convert.ToInt32(usePIV) == 1)
                                            {

                                                if (string.IsNullOrEmpty(txtAgencyCode.Text))
                                                    txtAgencyCode.Text = "0";
                                                if (string.IsNullOrEmpty(txtSiteNo.Text))
                                                    txtSiteNo.Text = "0";

                                                pivNo = txtAgencyCode.Text.Trim().PadLeft(4, '0') +
                                                          txtSiteNo.Text.Trim().PadLeft(4, '0') +
                                                          badgeNo.Trim().PadLeft(6, '0') +
                                                          txtCrdSeries.Text.Trim().PadLeft(1, '0') +
                                                          seReIssue.Text.Trim().PadLeft(1, '0');
                                                badgeExists = Controller.BadgeExists(Convert.ToInt64(badgeNo), Convert.ToInt32(facilityNo), pivNo);
                                            }
                                            else
                                            {
                                                badgeExists = Controller.BadgeExists(Convert.ToInt64(badgeNo), Convert.ToInt32(facilityNo), pivNo);
                                            }

                                            if (!badgeExists)
                                            {
                                                Controller.UpdateBadgeFields(Convert.ToInt64(badgeNo));
                                            }

                                            returnVal = callbackName + "#" + badgeExists.ToString();

                                        }
                                        catch
                                        {
                                            // Any failure, such as a badge beyond Int64 or
                                            // non-numeric text, replies with the translated
                                            // too-large message. It has no "name#" prefix, so the
                                            // client script matches nothing and shows no alert.
                                            returnVal = LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge");
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Editing and keeping the loaded badge and facility is
                                            // not a duplicate. The reply is the plain text "false"
                                            // without the callback name.
                                            if (_controller.Badge == Convert.ToInt64(badgeNo) && _controller.Facility == Convert.ToInt32(facilityNo))
                                            {
                                                return badgeExists.ToString().ToLower();
                                            }

                                            badgeExists = Controller.BadgeExists(Convert.ToInt64(badgeNo), Convert.ToInt32(facilityNo), pivNo);
                                            if (!badgeExists)
                                            {
                                                Controller.UpdateBadgeFields(Convert.ToInt64(badgeNo));
                                            }
                                            returnVal = callbackName + "#" + badgeExists.ToString();

                                        }
                                        catch
                                        {
                                            returnVal = LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge");
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        return returnVal;
    }

    #endregion

    #region Page Events

    /// <summary>
    /// Translations applied here on the first request are kept by the controls' ViewState, so
    /// postbacks skip this work.
    /// </summary>
    protected void Page_PreRender(object sender, System.EventArgs e)
    {
        // Skip this on PostBack to avoid hidden tranlations regeneration.
        if (!this.Page.IsPostBack)
        {
            // Translate language resources for controls that could not be handled/translated from base page.
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Runs on every request. It restores or creates the controller and saves the lookup combo
    /// values into the session. It wires the callback, loads the right record on the first request,
    /// disables save and cancel for restricted security levels, and then rebuilds custom field tabs
    /// and business rules.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        SetUpData();

        htAutoAddData();

        Title = ((MasterPage)Master).PageName.Text = LanguageLoader.GetText("String_Personnel_Insert_Update");
        ((MasterPage)Master).ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Personnel.ico");
        // For making one time call back from client-side to server and 
        // prepare our callback script. Pass the current control into our funcion
        // and not null as the documentation tells because it ISN'T working with null.    
        string cbReference =
            Page.ClientScript.GetCallbackEventReference(this, "Client", "ClientCallback", "null", false);

        // Set the event on leave
        this.txtBadgeNumber.Attributes.Add("onchange", "FireCallback();");
        // The facility box fires the callback directly on change. The badge box calls FireCallback
        // instead.
        this.seFacility.Attributes.Add("onchange", cbReference);

        ScreenDeviceType = 9;
        int securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);

        if (!IsPostBack)
        {
            // Both date pickers use the same global date-and-hour format that the access group
            // grid uses, so dates look the same in all three places.
            deActivationDate.EditModeFormat
                = deExpirationDate.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;

            // Must run before binding. It shows the PIV tab and, when UsePIV is 2 or more, fills
            // the org combos that SetupPIV later selects by index.
            PIVSetting();
            chkFeatures.DataSource = PopulateElevFeaturs();
            chkFeatures.DataTextField = "DisplayMember";
            chkFeatures.DataValueField = "ValueMember";
            chkFeatures.DataBind();

            // ViewState already holds the FieldSecurity object because OnInit calls
            // SetSecurityKeys earlier in the same first request.
            FieldSecurity fs = ViewState["fieldSecurity"] as FieldSecurity;
           

            // NewBadge together with personId adds a badge to an existing person. With "mc" as
            // well, a random mobile credential number fills the badge box, which is then locked
            // along with the facility, embossed and re-issue fields.
            if (Request.QueryString["NewBadge"] != null)
            {
                if (Request.QueryString["personId"] != null)
                {
                    AddNewBadge();
                    _controller.AddingNew = true;
                    if (Request.QueryString["mc"] != null)
                    {
                        NewMobileCredential();
                        // Copies the generated number into the controller, so duplicate checks and
                        // saves use it even though the badge box is now disabled.
                        _controller.Badge = Convert.ToInt64(txtBadgeNumber.Text);
                        txtBadgeNumber.Enabled = false;
                        lblFacility.Visible = seFacility.Visible = false;
                        lblEmbossedID.Visible = txtEmbossedID.Visible = false;
                        lblReIssue.Visible = seReIssue.Visible = false;
                        btnNewMobileCredential.Visible = false;
                    }
                }
            }
            else if (Request.QueryString["personId"] != null)
            {
                if (fs != null)
                {
                    fs.AddingNew = false;
                }

                if (Request.QueryString["aGroupNo"] != null)
                    _controller.AccessGroupNo = Convert.ToInt32(Request.QueryString["aGroupNo"]);

                Controller.CurrentObjectId = CurrentObjectId = new System.Guid(Request.QueryString["personId"].ToString());
                _controller.Badge = Convert.ToInt64(Request.QueryString["BNo"]);
                _controller.Facility = Convert.ToInt32(Request.QueryString["FCode"]);

                if (!_controller.AddingNew)
                {
                    // The number is locked when CheckBadgeType returns true for this badge and
                    // facility.
                    txtBadgeNumber.Enabled = !Controller.CheckBadgeType(Controller.Badge, Controller.Facility);
                }

                _controller.LoadObjectFromId(CurrentObjectId);


            }
            else
            {
                // No person id: a brand new person. An object id is created and the empty record
                // is bound directly.
                if (fs != null)
                {
                    fs.AddingNew = true;
                    //RW-543 context fix
                    if (securityLevel == 4)
                    {
                        // At security level 4 field security is applied as in edit mode, even for
                        // a new record.
                        fs.AddingNew = false;
                    }

                }
                AddingNew = true;
                Controller.CurrentObjectId = CurrentObjectId = Controller.CreateNewDevice();
                SetDataBindings();
            }

            DoComboEditor(GetTimeFormatTypes(), "DisplayMember", "ValueMember", cboTimeFormat);
            // Index 1 matches SetLastValidAccess(1) in SetDataBindings, so the combo and the shown
            // time agree on first display.
            cboTimeFormat.SelectedItemIndex = 1;
        }

        // Counted on every request for an existing person. For example, two stored badges plus a
        // NewBadge request give a BadgeCount of 3.
        if (Request.QueryString["personId"] != null)
        {
            BadgeCount = _controller.GetBadgeCount(new Guid(Request.QueryString["personId"]));
            if (BadgeCount > 0 && Request.QueryString["NewBadge"] != null)
                BadgeCount = BadgeCount + 1;
        }
        //RW-543 -- Disable save and cancel buttons in access denied mode
        securityLevel = GetSecurityLevel(CurrentObjectId.ToString(), ScreenDeviceType);
        // Levels 4 and 99 always disable save and cancel. Level 6 disables them only while adding
        // and level 5 only while editing. The CSS blocks clicks in the browser as well as
        // disabling the server controls.
        switch (securityLevel)
        {
            case 4:
            case 99:
            case 6 when AddingNew: 
            case 5 when !AddingNew:
                lnkSave.Attributes.CssStyle.Add("pointer-events", "none");
                lnkSave.Attributes.CssStyle.Add("cursor", "default");
                lnkCancel.Attributes.CssStyle.Add("pointer-events", "none");
                lnkCancel.Attributes.CssStyle.Add("cursor", "default");
                lnkSave.Enabled = lnkCancel.Enabled = false;
                break;
            default:
                break;
        }

       

        // application fields including custom fields
        SetupCustomFields();

        // business rules
        SetupBusinessRules();
    }

    /// <summary>
    /// Security keys are set once per page visit. The FieldSecurity object then travels in
    /// ViewState.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
         base.OnInit(e);
        if (!IsPostBack)
        {
            // for security
            SetSecurityKeys();
        }
    }
    #endregion
    #region
    /// <summary>
    /// Switches the controller to adding a badge for the person in the query string, with delayed
    /// lookups on, and then binds the new empty badge.
    /// </summary>
    private void AddNewBadge()
    {
        AddingNew = true;

        Guid PersonID = new System.Guid(Request.QueryString["personId"].ToString());

        Controller.CurrentObjectId = PersonID;
        Controller.DelayedLookups = true;
        Controller.AddingNew = true;
        Controller.AddNewBadge(PersonID);
        SetDataBindings();
    }
    #endregion

    /// <summary>
    /// On every load, stores the selected company, department and location values in the session,
    /// or null when nothing is selected. SetLookUpData moves them into the auto-add lookup table
    /// during save.
    /// </summary>
    private void htAutoAddData()
    {
        Session["CompanyId"] = (string.IsNullOrEmpty(cboCompanyID.CurrentValue) ? null : cboCompanyID.CurrentValue);
        Session["DeptId"] = (string.IsNullOrEmpty(cboDepartment.CurrentValue) ? null : cboDepartment.CurrentValue);
        Session["LocationId"] = (string.IsNullOrEmpty(cboLocation.CurrentValue) ? null : cboLocation.CurrentValue);
    }

    /// <summary>
    /// Removes the three lookup keys once SetLookUpData has copied them.
    /// </summary>
    private void htAutoRemoveData()
    {
        if (Session["CompanyId"] != null)
            Session.Remove("CompanyId");
        if (Session["DeptId"] != null)
            Session.Remove("DeptId");
        if (Session["LocationId"] != null)
            Session.Remove("LocationId");
    }

    protected void lnkSave_OnClick(object sender, EventArgs e)
    {
        editorToolbar_OnSave(sender, e);
    }

    /// <summary>
    /// Saves in a fixed order. Each check that fails shows a message and returns without saving.
    /// The order is: date checks, access group date checks, badge uniqueness, control binding, then
    /// SaveChanges. After a successful save it updates access keys for a changed badge number,
    /// saves the photo, removes a dedicated group marked for deletion and updates partitions, then
    /// clears the session and redirects.
    /// </summary>
    protected void editorToolbar_OnSave(object sender, EventArgs e)
    {
        #region SaveToolBarAction

        #region Validate Expiration and Activation Date
        // With both dates set, the activation must be strictly before the expiration and the
        // expiration must be later than now. Equal dates are rejected. With only an expiration, it
        // must not be earlier than now.
        if (deActivationDate.Date > DateTime.MinValue && deExpirationDate.Date > DateTime.MinValue)
        {
            int dateCompare = DateTime.Compare(deActivationDate.Date, deExpirationDate.Date);
            int dateCurent = DateTime.Compare(deExpirationDate.Date, DateTime.Now);

            if (dateCompare > 0 || dateCompare == 0 || dateCurent <= 0)
            {
                ShowMessage(LanguageLoader.GetText("String_Expiration_grater_current_date"));
                return;
            }
        }
        else if (deExpirationDate.Date > DateTime.MinValue && deExpirationDate.Date < DateTime.Now)
        {
            ShowMessage(LanguageLoader.GetText("PersonnelView_expiration_grater_current_date"));
            return;
        }
        #endregion
        BusinessLayerDataClass writeData = Controller.bc.WriteData;

        if (writeData == null)
        {
            //alert
            ShowMessage(LanguageLoader.GetText("String_TryLater"));
            return;
        }

        // ActExpAccessGroupDateCompare returns true when any access group row is invalid. The text
        // built for that case in hfMessage is shown here.
        if (ActExpAccessGroupDateCompare())
        {
            ShowMessage(hfMessage.Value);
            return;
        }

        // The boxes checked now are passed to the partition updates after the save, along with the
        // ids recorded at load for existing records. addPartitionIds is their symmetric
        // difference; for example, a loaded set {A, B} and a checked set {B, C} give {A, C}.
        List<Guid> checkedPartitionIds = GetCheckedPartitionIDs(cboPartitionGroup);
        List<Guid> addPartitionIds = checkedPartitionIds.Union(Controller.LoadedCheckedPartitionIds).Except(checkedPartitionIds.Intersect(Controller.LoadedCheckedPartitionIds)).ToList();


        // Enabling clears BadgeDisabledDate and resets PrivacyModeStatus to 0. Disabling stamps
        // the UTC time only when no date is stored, so the first time the badge was disabled is
        // kept.
        if (chkEnabled.Checked)
        {
            if (Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] != DBNull.Value)
            {
                Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] = DBNull.Value;
                Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["PrivacyModeStatus"] = 0;
            }
        }
        else
        {
            if (Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] == DBNull.Value)
            {
                Controller.bc.WriteData.Data.Tables["Person"].Rows[0]["BadgeDisabledDate"] = DateTime.UtcNow;
            }
        }

        #region Dedicated Access
        // DoDedicatedAccess names the group "Badge " plus Controller.Badge, which is "Badge 0" if
        // it ran before a number existed. In that case the name is rebuilt from the badge box
        // before being written to the group's Description.
        if (chkDedicatedAccess.Checked && MiscUtils.GotData(_controller.AccessGroupDataSet))
        {
            if ((txtAccessGroupName.Text.Trim() == "Badge 0") || (_controller.AccessGroupDataSet.Tables[0].Rows[0]["Description"].ToString() == "Badge 0"))
            {
                if (txtAccessGroupName.Text.Trim() == "Badge 0")
                {
                    txtAccessGroupName.Text = "Badge " + txtBadgeNumber.Text;
                }
            }

            _controller.AccessGroupDataSet.Tables[0].Rows[0]["Description"] = txtAccessGroupName.Text;
        }
        #endregion

        string errString = null;

        // BadgeExists shows its own message when the key is taken. It also records in ViewState
        // whether an existing badge's key changed, which later steps read.
        if (!BadgeExists())
        {
            if (chkDedicatedAccess.Checked)
            {
                GetAccessGroupData(Controller.AccessGroupNo);
            }

            if (!BindDataFromControls(writeData))
                return;
            #region PIV_START_18WIEGAND
            // For an existing badge, collects the original AGroupNo of every BadgeAccess row that
            // existed before this edit, including deleted ones. The Original version is read
            // because a deleted row's Current values cannot be accessed. The list goes to
            // UpdateBadgeAccessKeys when the badge number changed.
            List<int> agrpOldItems = new List<int>();
            if (!AddingNew)
            {
                OverrideKeyValues overRideKeyValues = null;
                Controller.bc.WriteData.OverrideKeyValuesList.Clear();
                foreach (DataRow r in Controller.bc.WriteData.Data.Tables["BadgeAccess"].Rows)
                {

                    if (r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Modified ||
                        r.RowState == DataRowState.Unchanged)
                    {
                        agrpOldItems.Add(MiscUtils.NullableIntToInt(r["AGroupNo", DataRowVersion.Original]));

                    }
                    // At most one OverrideKeyValues entry with Key3 = 1 is added. That happens
                    // when every BadgeAccess row is deleted or when the row being visited was
                    // added in this edit. Once one is created, later rows skip this block.
                    if (overRideKeyValues == null)
                    {
                        try
                        {
                            if (Controller.bc.WriteData.Data.Tables["BadgeAccess"].AsEnumerable()
                                    .Count(c => (c.RowState == DataRowState.Deleted)) ==
                                Controller.bc.WriteData.Data.Tables["BadgeAccess"].Rows.Count
                                || r.RowState == DataRowState.Added)
                            {
                                overRideKeyValues = new OverrideKeyValues();
                                overRideKeyValues.Operation = Controller.bc.WriteData.Operation;
                                overRideKeyValues.Key3 = 1;
                                Controller.bc.WriteData.OverrideKeyValuesList.Add(overRideKeyValues);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            #endregion PIV_END_18WIEGAND

            if (Controller.SaveChanges(ref errString))
            {
                #region PIV_START_18WIEGAND
                if (!AddingNew)
                {
                    // When the badge or facility of an existing badge changed, the access keys are
                    // moved from the original key to the new one. The flag is then reset, so a
                    // later save on the same page does not repeat the move.
                    if ((this.ViewState["BADGE_NUMBER_CHANGED"] != null) && bool.Parse(this.ViewState["BADGE_NUMBER_CHANGED"].ToString()))
                    {
                        long orgBadge = Convert.ToInt64(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge", DataRowVersion.Original]);
                        int orgFacility = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility", DataRowVersion.Original]);
                        errString = ClientData.UpdateBadgeAccessKeys(Convert.ToInt64(txtBadgeNumber.Text),
                                                                     orgBadge,
                                                            Convert.ToInt32(seFacility.Text), orgFacility, agrpOldItems);
                        this.ViewState["BADGE_NUMBER_CHANGED"] = false;
                    }
                }
                #endregion PIV_START_18WIEGAND

                #region PIV_START - update badge image
               
                // Writes the photo DataSet kept in Session["PhotoDataSet"], if any, after the
                // badge record itself is saved.
                SaveBadgePhoto();
                #endregion

                if (String.IsNullOrEmpty(errString))
                {
                    // An earlier uncheck of dedicated access leaves the group number and a true
                    // delete flag in the session. Only then, and only after a clean save with a
                    // group number above 0, is that group removed.
                    if (Session["nextAccessGroupNo"] != null && Session["doDeleteDedicatedAccessGroup"] != null)
                    {
                        int accessGroupNo = Convert.ToInt32(Session["nextAccessGroupNo"]);

                        if (Convert.ToBoolean(Session["doDeleteDedicatedAccessGroup"]) && accessGroupNo > 0)
                        {
                            // The group's panel rows are read before the group is removed, so
                            // every panel that held it can be told about the deletion.
                            DataTable dtAccGrp = GetAccessGroupData(accessGroupNo);

                            errString = ClientData.RemoveDedicatedAccessGroup(accessGroupNo);

                            InvokeZenmezoCallBackDedicatedAGRemove(dtAccGrp, accessGroupNo);
                            Session["nextAccessGroupNo"] = null;
                            Session["doDeleteDedicatedAccessGroup"] = null;
                        }
                    }
                }
                string partitionErrString = string.Empty;
                // A new record is added to the checked partitions. An existing one is updated
                // against the partition ids recorded when it was loaded.
                if (AddingNew)
                {
                    partitionErrString = BaseController.AddToPartition(Controller.CurrentObjectId, checkedPartitionIds);

                    if (!string.IsNullOrEmpty(partitionErrString))
                    {
                        ShowMessage(partitionErrString);
                    }
                    Session["CreatedSuccessfully"] = true;
                }
                else
                {
                    BaseController.UpdatePartitionNoIds(Controller.CurrentObjectId, checkedPartitionIds, Controller.LoadedCheckedPartitionIds);             
                }
                if (!String.IsNullOrEmpty(errString))
                {
                    ShowMessage(errString);
                    return;
                }
                // Clearing the session drops the controller. The next visit to this page then
                // starts fresh instead of reusing this save's DataSet.
                clearSessions();
                Session["IU"] = true;
                Response.Redirect("PersonnelSearch.aspx");

            }
            else
            {
                ShowMessage(errString);
            }
        }
        #endregion


    }
    protected void lnkCancel_OnClick(object sender, EventArgs e)
    {
        editorToolbar_OnCancel(sender, e);
    }
    /// <summary>
    /// Drops the session state and reloads the same URL as a fresh GET, so SetUpData builds a new
    /// controller and all edits are discarded.
    /// </summary>
    protected void editorToolbar_OnCancel(object sender, EventArgs e)
    {
            clearSessions();
            Response.Redirect(this.Page.Request.Url.ToString());
    }

    protected void cmbPanelType_SelectedRowChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Copies every control value into the Person, Badge and BadgeAccess tables of writeData. It
    /// then runs the holiday, access group and dedicated schedule checks. It returns false, after
    /// showing a message, when a check fails or anything throws; otherwise true. When the DataSet
    /// has no tables it binds nothing and still returns true.
    /// </summary>
    protected bool BindDataFromControls(BusinessLayerDataClass writeData)
    {
        bool result = true;

        string tableName = writeData.MainTable;

        BusinessLayerClass busClass = Controller.bc;

        if (busClass == null)
        {
            result = false;
            return result;
        }

        if (busClass.WriteData.Data.Tables.Count > 0)
        {

            try
            {

                #region Bind Columns from Controls

                #region Person
                writeData.Data.Tables["Person"].Rows[0]["FrstName"] = txtFirstName.Text;
                writeData.Data.Tables["Person"].Rows[0]["LastName"] = txtLastName.Text;
                writeData.Data.Tables["Person"].Rows[0]["MiddleName"] = txtMiddleName.Text;
                // Gender stays null when nothing is selected. A blank date of birth, read as
                // DateTime.MinValue, is stored as DBNull.
                writeData.Data.Tables["Person"].Rows[0]["Gender"] = cboGender.SelectedItem == null ? (object)null : cboGender.SelectedValue;
                writeData.Data.Tables["Person"].Rows[0]["DateOfBirth"] = (deDateofBirth.Date == DateTime.MinValue ? DBNull.Value : deDateofBirth.Value);

                // The permission column is changed only when a value is selected. An empty combo
                // leaves the stored permission as it was.
                object opCode = GetControlValue(cboTELRATIXPermissions);
                if (opCode != DBNull.Value)
                    writeData.Data.Tables["Badge"].Rows[0]["TELRATIXPermissionId"] = opCode;

                #region Lookups
                //// Bind the values of the lookup fieldss
                SetLookUpData();
                writeData.Data.Tables["Person"].Rows[0]["CompanyID"] = GetControlValue(cboCompanyID);
                writeData.Data.Tables["Person"].Rows[0]["DeptID"] = GetControlValue(cboDepartment);
                writeData.Data.Tables["Person"].Rows[0]["LocationID"] = GetControlValue(cboLocation);
                writeData.Data.Tables["Person"].Rows[0]["SupervisorID"] = GetControlValue(cboSupervisor);
                #endregion
                writeData.Data.Tables["Person"].Rows[0]["SSN"] = txtSocSecNum.Text;
                writeData.Data.Tables["Person"].Rows[0]["ContPhone"] = txtPhone.Text;
                writeData.Data.Tables["Person"].Rows[0]["Phone"] = txtPhoneExt.Text;
                writeData.Data.Tables["Person"].Rows[0]["Vehicle"] = txtVehicleMake.Text;
                writeData.Data.Tables["Person"].Rows[0]["License"] = txtLicensePlate.Text;
                writeData.Data.Tables["Person"].Rows[0]["Remarks"] = txtRemarks.Text;

                writeData.Data.Tables["Person"].Rows[0]["ExcludeFromPrivacyMode"] = chkExcludeFromPrivacyMode.Checked;
                #endregion

                #region Badge
                // Badge types other than 0 refresh the PIV fields first. For type 2 the boxes are
                // filled from the PIVI text; for type 1 the PIVI text is rebuilt from the boxes.
                if (Convert.ToInt32(hfBadgeType.Value) != 0)
                    GetPIVData();
                writeData.Data.Tables["Badge"].Rows[0]["PIVI"] = txtPIVIData.Text;
                try
                {
                    // In split mode the facility part may be at most 65535 and the badge part at
                    // most 99999, because FacBadgeFacilityChange multiplies the facility by
                    // 100000. For example, facility 12 and badge 345 become 1200345.
                    if (FacBadge)
                    {
                        if (NullParsers.ParseInteger(this.txtFacBadgeFacility.Text) > 65535)
                        {
                            ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                            return false;
                        }
                        else if (NullParsers.ParseInteger(this.txtFacBadgeBadge.Text) > 99999)
                        {
                            ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                            return false;
                        }
                        else
                        {
                            FacBadgeFacilityChange();
                        }
                    }
                    else
                    {
                        writeData.Data.Tables["Badge"].Rows[0]["Badge"] = txtBadgeNumber.Text;

                    }
                }
                catch
                {
                    ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeErrorTooLarge"));
                    return false;
                }

                // Looks up facility data for this badge number. For PIV and PIVI types on a new
                // badge, the facility becomes the first returned row's Facility plus 1 (3 becomes
                // 4), or 0 when that value is empty. All other cases take the facility box.
                QueryParamList pmList = new QueryParamList();
                pmList.AddParam("@Badge", DbType.Int64, writeData.Data.Tables["Badge"].Rows[0]["Badge"]);
                var dsResult = ClientData.GetResultSet("GetBadgeFacility", pmList);
                if (MiscUtils.GotData(dsResult))
                {
                    if (Convert.ToInt32(hfBadgeType.Value) == 1 || Convert.ToInt32(hfBadgeType.Value) == 2)
                    {
                        if (AddingNew)
                        {
                            writeData.Data.Tables["Badge"].Rows[0]["Facility"] = dsResult.Tables[0].Rows[0]["Facility"].ToString() != "" ? Convert.ToInt32(dsResult.Tables[0].Rows[0]["Facility"]) + 1 : 0;
                        }
                        else
                        {
                            writeData.Data.Tables["Badge"].Rows[0]["Facility"] = GetControlValue(seFacility);
                        }
                    }
                    else
                        writeData.Data.Tables["Badge"].Rows[0]["Facility"] = GetControlValue(seFacility);
                }
                else
                {
                    writeData.Data.Tables["Badge"].Rows[0]["Facility"] = GetControlValue(seFacility);
                }
                // The controller's key is updated here. SaveCategories, the duplicate check and
                // the access group rows use the values being saved, not the ones loaded.
                _controller.Badge = MiscUtils.CheckInt64Null("Badge", writeData.Data.Tables["Badge"].Rows[0]);
                _controller.Facility = MiscUtils.CheckIntNull("Facility", writeData.Data.Tables["Badge"].Rows[0]);

                // An empty embossed id is stored as "0". Numeric editors go through
                // GetControlValue, which turns empty text into 0.
                writeData.Data.Tables["Badge"].Rows[0]["Embossed"] = string.IsNullOrEmpty(txtEmbossedID.Text.Trim()) ? "0" : txtEmbossedID.Text.Trim();
                writeData.Data.Tables["Badge"].Rows[0]["Issue"] = GetControlValue(seReIssue);
                writeData.Data.Tables["Badge"].Rows[0]["Pin"] = GetControlValue(txtPINCode);
                writeData.Data.Tables["Badge"].Rows[0]["AccessTime"] = GetControlValue(seAccessTime);
                writeData.Data.Tables["Badge"].Rows[0]["UseCount"] = GetControlValue(seBadgeUseLimit);
                // No holiday calendar or shunt group selected is stored as 0 instead of DBNull.
                writeData.Data.Tables["Badge"].Rows[0]["HolidayCalendar"] = GetControlValue(cboHolidayCalendar) == DBNull.Value ? 0 : GetControlValue(cboHolidayCalendar);

                // Local picker values are converted to UTC for storage, mirroring
                // formatedResultSet on load. A blank picker stores DBNull.
                if (deActivationDate.Date == DateTime.MinValue)
                    writeData.Data.Tables["Badge"].Rows[0]["ActvDate"] = DBNull.Value;
                else
                    writeData.Data.Tables["Badge"].Rows[0]["ActvDate"] = Convert.ToDateTime(deActivationDate.Value).ToUniversalTime();

                if (deExpirationDate.Date == DateTime.MinValue)
                    writeData.Data.Tables["Badge"].Rows[0]["ExprDate"] = DBNull.Value;
                else
                    writeData.Data.Tables["Badge"].Rows[0]["ExprDate"] = Convert.ToDateTime(deExpirationDate.Value).ToUniversalTime();
                writeData.Data.Tables["Badge"].Rows[0]["Enabled"] = chkEnabled.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["Track"] = chkTracked.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["Escort"] = chkEscorted.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["Resident"] = chkStayonPanel.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["InitLoad"] = chkInitialDownload.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["VehicleTag"] = chkVehicleTag.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["FirstInControl"] = chkFirstInControl.Checked;
                writeData.Data.Tables["Person"].Rows[0]["Supervisor"] = chkSupervisor.Checked;

                // The type posted in hfBadgeType wins over the one loaded, so a change made in the
                // page, such as to a mobile credential, is saved.
                writeData.Data.Tables["Badge"].Rows[0]["BadgeType"] = Convert.ToInt32(hfBadgeType.Value);

                SaveCategories();
                writeData.Data.Tables["Badge"].Rows[0]["DefaultFloor"] = GetControlValue(seDefaultFloor);
                writeData.Data.Tables["Badge"].Rows[0]["DoorType"] = GetControlValue(cboElevetorDoorType);

                //write Ele badge features from cbList
                GetFeatures();

                writeData.Data.Tables["Badge"].Rows[0]["DurUse"] = chkDurationUse.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["MApbExempt"] = chkExemptfromAPBAreaChecking.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["Shunt"] = chkShuntByDesignatedReader.Checked;
                writeData.Data.Tables["Badge"].Rows[0]["APBArea"] = GetControlValue(cboInArea);
                writeData.Data.Tables["Badge"].Rows[0]["ShuntId"] = GetControlValue(cboShuntGroup) == DBNull.Value ? 0 : GetControlValue(cboShuntGroup);
                writeData.Data.Tables["Badge"].Rows[0]["SDate"] = (deHireDate.Date == DateTime.MinValue ? DBNull.Value : deHireDate.Value);
                // The offset is stored with the row, next to the UTC dates above.
                writeData.Data.Tables["Badge"].Rows[0]["UTCOffset"] = Telratix.Common.MiscUtils.GetUTCOffset;

                // Writes ApbSet from the APB radio buttons and the vehicle tag bit.
                SetApbBits();

                AddingNew = Controller.AddingNew;
                #endregion

                #region Access Group Data


                // Grid cell values are copied into the BadgeAccess rows before the holiday and
                // duplicate checks read them.
                BindAccessGroup();
                #endregion

                #region AccessGroupDetailChanges

                // GetBadgeNoChanged stored this flag in ViewState during BadgeExists, which
                // editorToolbar_OnSave calls before this method.
                bool isBadgeNumberChanged = false;

                if (this.ViewState["BADGE_NUMBER_CHANGED"] != null)
                    isBadgeNumberChanged = bool.Parse(this.ViewState["BADGE_NUMBER_CHANGED"].ToString());

                // True means some panel would exceed its holiday calendar limit; the message has
                // already been shown.
                if (CheckHolidaysAssignedCount(isBadgeNumberChanged))
                    return false;

                if (!this.AccessGroupsValid())
                    return false;

                // Writes the dedicated grid's schedules into AccGrp. The save is then refused if
                // the panels touched already have too many schedules.
                if (chkDedicatedAccess.Checked)
                {
                    BindDedicatedAccessGroupChanges(writeData);

                    List<int> modifiedPanelList = Controller.GetModifiedPanels(_controller.GetAccessGroupDetail);
                    if (Controller.CheckScheduleExists(modifiedPanelList))
                    {
                        ShowMessage(LanguageLoader.GetText("AccessGroupsView_Sch_Confi_More_Then"));

                        return false;
                    }
                }
                #endregion

                #region Custom Fields
                UpdateCustomFieldsDataSet();
                #endregion
                #endregion

            }
            catch (Exception exc)
            {
                ShowMessage(exc.Message);
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds up the values of the selected feature items into the Features bitmask. For example,
    /// Standard (1) and VIP (4) give 5. No selection stores 0.
    /// </summary>
    private void GetFeatures()
    {
        int elevatorFeatures = 0;
        foreach (ListItem item in chkFeatures.Items)
        {
            if (item.Selected) 
                elevatorFeatures += Convert.ToInt32(item.Value);
        }

        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Features"] = elevatorFeatures;
    }

    /// <summary>
    /// download dedicated access group to panels
    /// </summary>
    private void DownloadDedicatedAccessGroup(DataTable dtAccGrp)
    {
        // Compares the panels in dtAccGrp with those currently in the dedicated group. Panels only
        // in dtAccGrp get a badge-edit call, a panel schedule update and an access-group add event
        // with the schedule metadata. Panels only in the current group get an access-group call.
        // Panels in both get nothing. A null table does nothing.
        if (dtAccGrp != null)
        {
            // A HashSet drops repeated panel numbers, so each panel is called at most once.
            HashSet<int> panelsFromModify = new HashSet<int>(dtAccGrp.AsEnumerable().Select(row => MiscUtils.NullableIntToInt(row["PnlRef"])));

            DataTable currentPanels = GetAccessGroupData(Controller.AccessGroupNo);

            HashSet<int> toDownLoadPanels = new HashSet<int>(panelsFromModify.Except(new HashSet<int>(from row in currentPanels.AsEnumerable()
                                                                                                      select MiscUtils.NullableIntToInt(row["PnlRef"]))));

            HashSet<int> toDeletePanels = new HashSet<int>(new HashSet<int>(from row in currentPanels.AsEnumerable()
                                                                            select MiscUtils.NullableIntToInt(row["PnlRef"])).Except(panelsFromModify));


            foreach (int pnlNo in toDownLoadPanels)
            {
                ClientData.InvokeZenmezoCallBack(pnlNo, KnownConstants.BadgeEdit, Controller.Facility, -1, -1, Controller.Badge, -1);

                bool panelScheduleHasChanged = false;

                ClientData.InsertUpdatePanelTimeSchdule(pnlNo, ref panelScheduleHasChanged);

                CommunicationMetadata commMetaData = GetCommunicationMetadata(pnlNo, panelScheduleHasChanged);

                ClientData.InvokeZenmezoCallBack(pnlNo, false, KnownConstants.AccessGroupEdit, Controller.AccessGroupNo, -1, (int)AccessGroupEventTypes.add, -1L, -1, false, commMetaData);
            }


            foreach (int pnlNo in toDeletePanels)
            {
                ClientData.InvokeZenmezoCallBack(pnlNo, KnownConstants.AccessGroupEdit, Controller.AccessGroupNo, -1, (int)AccessGroupEventTypes.add, -1L, -1);
            }

        }
    }

    /// <summary>
    /// Tells each panel that held the removed dedicated group about the deletion. For each panel
    /// the time schedule is refreshed first, and its changed flag goes into the metadata sent with
    /// the delete event.
    /// </summary>
    private void InvokeZenmezoCallBackDedicatedAGRemove(DataTable dtAccGrp, int deleteDedicatedAccessGroupNo)
    {
        if (dtAccGrp != null && dtAccGrp.Rows.Count > 0)
        {
            foreach (DataRow r in dtAccGrp.Rows)
            {
                bool panelScheduleHasChanged = false;

                //Creating CommunicationMetadata
                int panelNo = MiscUtils.CheckIntNull("PnlRef", r);

                ClientData.InsertUpdatePanelTimeSchdule(panelNo, ref panelScheduleHasChanged);
                CommunicationMetadata commMetaData = GetCommunicationMetadata(panelNo, panelScheduleHasChanged);

                ClientData.InvokeZenmezoCallBack(panelNo, true,
                                       KnownConstants.AccessGroupEdit, deleteDedicatedAccessGroupNo, -1, (int)AccessGroupEventTypes.delete, -1L, -1, false, commMetaData);
            }
        }
    }

    /// <summary>
    /// Wraps the panel number and the schedule-changed flag in a ScheduleMetadata stored in Extra2.
    /// The receiver can then tell whether that panel needs its schedules downloaded.
    /// </summary>
    private CommunicationMetadata GetCommunicationMetadata(int pnlNo, bool hasChanged)
    {
        CommunicationMetadata commMeta = new CommunicationMetadata();
        ScheduleMetadata scheMeta = new ScheduleMetadata { PanelNo = pnlNo, RequireDownload = hasChanged };
        commMeta.Extra2 = scheMeta;
        return commMeta;
    }

    /// <summary>
    /// Copies the company, department and location ids saved in the session by htAutoAddData into
    /// the auto-add table, then removes them from the session. The next save starts from the values
    /// stored at that request's load.
    /// </summary>
    private void SetLookUpData()
    {
        if (Session["CompanyId"] != null)
            htAutoAdd["CompanyId"] = Session["CompanyId"].ToString();
        if (Session["DeptId"] != null)
            htAutoAdd["DeptId"] = Session["DeptId"].ToString();
        if (Session["LocationId"] != null)
            htAutoAdd["LocationId"] = Session["LocationId"].ToString();

        htAutoRemoveData();
    }

    #region Access Group

    /// <summary>
    /// Copies the grid into the BadgeAccess table by position. Grid row n updates DefaultView row
    /// n, so both must be in the same order, which PopulateDefaultAGSeq and the grid binding
    /// provide. Dates become UTC or DBNull. Only row 0 takes the dedicated checkbox state for
    /// PointAccess, and every row takes the current badge and facility.
    /// </summary>
    private void BindAccessGroup()
    {
        if (Controller.bc == null)
            return;
        DataSet aDataSet = Controller.bc.WriteData.Data;

        int pos = 0;

        int index = grdAccessGroups.Rows.Count;

        if (aDataSet.Tables.Count > 0)
        {
            // Makes sure a row exists for every sequence number before the positional copy, so a
            // grid row never points past the table.
            PopulateDefaultAGSeq();

            for (; pos < index; pos++)
            {
                object o = grdAccessGroups.Rows[pos].Items.FindItemByKey("AGroupNo").Value;
                if ((o != null) && (aDataSet.Tables[Controller.BadgeAccessTableName].Rows.Count > 0))
                {
                    aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["AGroupNo"] = o;
                    o = grdAccessGroups.Rows[pos].Items.FindItemByKey("AGroupActivationDate").Value;
                    if ((o == null) || ((o.ToString().Length == 0)))
                    {
                        o = DBNull.Value;
                    }
                    else
                    {
                        o = Convert.ToDateTime(o).ToUniversalTime();
                    }
                    aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["AGroupActivationDate"] = o;
                    o = grdAccessGroups.Rows[pos].Items.FindItemByKey("AGroupExpirationDate").Value;
                    if ((o == null) || ((o.ToString().Length == 0)))
                    {
                        o = DBNull.Value;
                    }
                    else
                    {
                        o = Convert.ToDateTime(o).ToUniversalTime();
                    }
                    aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["AGroupExpirationDate"] = o;
                    if (pos == 0)
                    {
                        aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["PointAccess"] = chkDedicatedAccess.Checked;
                    }
                    else
                    {
                        aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["PointAccess"] = false;
                    }
                    aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["Badge"] = txtBadgeNumber.Text;
                    aDataSet.Tables[Controller.BadgeAccessTableName].DefaultView[pos]["Facility"] = GetControlValue(seFacility);
                }
            }
        }
    }

    /// <summary>
    /// Used only for an existing badge. It reports a change when the boxes differ from
    /// Controller.Badge and Facility, or when those differ from the row's Original values. The
    /// second test catches a change already pushed into the controller, for example by the
    /// callback. The result is also stored in ViewState for the save steps. Empty boxes count as
    /// unchanged.
    /// </summary>
    private bool GetBadgeNoChanged()
    {
        bool badgeNoChanged = false;
        if (!Controller.AddingNew)
        {
            if (!string.IsNullOrEmpty(txtBadgeNumber.Text) && seFacility.Value != null)
            {
                badgeNoChanged = Controller.Badge != Convert.ToInt64(txtBadgeNumber.Text) || Controller.Facility != Convert.ToInt32(seFacility.Text.Trim());

                if (!badgeNoChanged)
                {
                    badgeNoChanged = Convert.ToInt64(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Badge", DataRowVersion.Original]) != Controller.Badge;

                    if (!badgeNoChanged)
                        badgeNoChanged = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Facility", DataRowVersion.Original]) != Controller.Facility;
                }
            }
            else
            {
                badgeNoChanged = false;
            }
        }
        this.ViewState["BADGE_NUMBER_CHANGED"] = badgeNoChanged;
        return badgeNoChanged;
    }

    /// <summary>
    /// Returns true when saving would give some panel more than four distinct holiday calendars; a
    /// message is then shown. For each panel used by the badge's access groups it loads the
    /// assigned counts and changes them as the edit would. For example, if a panel has A, B, C and
    /// D, and this badge is D's only user and switches to E, D drops to 0 and is removed. E is
    /// added and four remain, so the save is allowed. Any exception returns false.
    /// </summary>
    private bool CheckHolidaysAssignedCount(bool isBadgeNumberChanged)
    {
        bool result = false;

        try
        {
                List<int> agList = ClientData.GetAllAccessGroupForTheBadge(Controller.bc.WriteData, isBadgeNumberChanged);
                if (agList != null && agList.Count > 0)
                {
                    string listStr = string.Empty;
                    string agrpNoList = String.Join(",", agList);
                    DataSet ds = ClientData.GetPanelNosByAccessGroup(agrpNoList, ref listStr);
                    if (MiscUtils.GotData(ds))
                    {
                        foreach (DataRow r in ds.Tables[0].Rows)
                        {
                            #region PanelData
                            int panelNo = MiscUtils.NullableIntToInt(r["PnlRef"]);

                            QueryParamList pmL = new QueryParamList();
                            pmL.AddParam("pPanelNo", DbType.Int32, panelNo);
                            DataSet currentData = ClientData.GetResultSet("GetAssingedHolidays", pmL);

                            if (MiscUtils.GotData(currentData))
                            {
                                if (!AddingNew)
                                {
                                    // For an existing badge, its original calendar's count goes
                                    // down by one, and the row goes away when the count reaches 0,
                                    // because that calendar would no longer be used on this panel.
                                    int origHoliday =
                                        Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Original]);

                                    if (origHoliday > 0)
                                    {

                                        DataRow[] drs = currentData.Tables[0].Select("Holiday=" + origHoliday);

                                        if (drs != null && drs.Length > 0)
                                        {
                                            if ((MiscUtils.CheckIntNull("CntHolidayAssigned", drs[0])) > 0)
                                                drs[0]["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", drs[0]) - 1;

                                            if ((MiscUtils.CheckIntNull("CntHolidayAssigned", drs[0])) == 0)
                                                currentData.Tables[0].Rows.Remove(drs[0]);
                                        }

                                    }

                                }


                                // The Current version already holds the value that
                                // BindDataFromControls copied from the combo, so this counts the
                                // calendar chosen on screen.
                                int newHoliday = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["HolidayCalendar", DataRowVersion.Current]);

                                if (newHoliday > 0)
                                {
                                    DataRow[] drs = currentData.Tables[0].Select("Holiday=" + newHoliday);
                                    if (drs != null && drs.Length > 0)
                                    {
                                        drs[0]["CntHolidayAssigned"] = MiscUtils.CheckIntNull("CntHolidayAssigned", drs[0]) + 1;
                                    }
                                    else
                                    {
                                        DataRow r1 = currentData.Tables[0].NewRow();
                                        r1["PnlNo"] = panelNo;
                                        r1["Holiday"] = newHoliday;
                                        r1["CntHolidayAssigned"] = 1;
                                        currentData.Tables[0].Rows.Add(r1);
                                    }
                                }

                                // More than four rows means more than four distinct calendars on
                                // this panel. The message lists every panel of these access groups
                                // whose stored holiday count is 5 or more. When none is found, it
                                // falls back to this panel and its computed count.
                                if (currentData.Tables[0].Rows.Count > 4)
                                {
                                    result = true;
                                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                    sb.AppendLine(LanguageLoader.GetText("PersonnelView_Hol_Confi_More_Then") + " :");
                                    sb.AppendLine("\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"");
                                    sb.AppendLine(LanguageLoader.GetText("String_Panel") + "\t\t " + LanguageLoader.GetText("String_Count"));
                                    sb.AppendLine("\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"\"");

                                    // the panel names come from the database, the other texts from the language table
                                    DataSet aDataSet = ClientData.SqlQuery("SELECT DISTINCT TAB.PanelNo, TAB.PanelName, TAB.HolidayCount FROM " +
                                       " ( " +
                                       " SELECT distinct PH.PanelNo, P.PanelName, COUNT(PH.caObjectId) HolidayCount FROM PanelHoliday PH " +
                                       " INNER JOIN Panel P ON P.PnlNo = PH.PanelNo " +
                                       " GROUP BY " +
                                       " PH.PanelNo, P.PanelName " +
                                       " ) TAB " +

                                       " INNER JOIN AccGrp A ON A.PnlRef = TAB.PanelNo " +
                                       " AND A.Agno IN(" + agrpNoList + ") ");

                                    if (MiscUtils.GotData(aDataSet))
                                    {
                                        DataRow[] drTab = aDataSet.Tables[0].Select("HolidayCount >= 5 ");

                                        if (drTab != null && drTab.Count() > 0)
                                        {
                                            foreach (DataRow drPanel in drTab)
                                            {
                                                sb.AppendLine(drPanel["PanelName"] + "(" + drPanel["PanelNo"] + ")" + "\t\t " + drPanel["HolidayCount"]);
                                            }
                                        }
                                        else
                                            sb.AppendLine(LanguageLoader.GetText("String_Panel") + " - " + panelNo + "\t\t " + currentData.Tables[0].Rows.Count);

                                    }
                                    else
                                        sb.AppendLine(LanguageLoader.GetText("String_Panel") + " - " + panelNo + "\t\t " + currentData.Tables[0].Rows.Count);
                                    ShowMessage(sb.ToString());

                                    // Stops after the first panel over the limit. That panel's
                                    // message is the one shown.
                                    break;
                                }
                            }

                            #endregion
                        }
                    }
                }
        }
        catch (Exception exc)
        {
            result = false;

        }

        return result;
    }
    /// <summary>
    /// Check to see if badge exists
    /// </summary>
    /// <returns></returns>
    private bool BadgeExists()
    {
        // Checks whether the badge and facility are taken. This runs only when adding, or when
        // GetBadgeNoChanged reports a changed key; it shows the "exists" message when taken. An
        // empty PIVI is replaced with "0" in the row before the check. With either box empty
        // nothing is checked and false is returned.
        bool badgeExists = false;

        if (seFacility.Value != null && !string.IsNullOrEmpty(txtBadgeNumber.Text))
        {
            long badgeNo = Convert.ToInt64(txtBadgeNumber.Text);
            int facilityNo = Convert.ToInt32(seFacility.Value);

            string pivNo = Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"].ToString();

            if (string.IsNullOrEmpty(pivNo))
            {
                Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["PIVI"] = "0";
                pivNo = "0";
            }

            if (Controller.AddingNew || GetBadgeNoChanged())
            {
                    badgeExists = Controller.BadgeExists(badgeNo, facilityNo, pivNo);
                if (badgeExists)
                {
                    ShowMessage(LanguageLoader.GetText("PersonnelView_BadgeExists"));
                }


            }
        }

        return badgeExists;
    }

    /// <summary>
    /// compare the obj to dedicated access group scheduls
    /// </summary>
    private void BindDedicatedAccessGroupChanges(BusinessLayerDataClass writeData)
    {
        // Writes the dedicated grid into AccGrp, one row per panel. Each child reader row gives a
        // column name "tz" plus the value of item 2, and its value is item 4. An existing panel
        // row has that column updated. A missing row is created with all sixteen Tz columns at 0,
        // but only when the value is above 0. A panel row with no nonzero value left is deleted.
        // DataTable column lookup ignores case when no exact match exists, so "tz3" finds Tz3.
        string filter = string.Empty;

        //check the existing rows again
        foreach (ContainerGridRecord parent in ((ContainerGridRecordCollection)accessGroupTree.GridView.Rows))
        {
            bool found = false;
            DataRow pRow = null;

            int pnlNo = Convert.ToInt32(((ControlDataItem)parent.Items[0]).Value);

            foreach (ContainerGrid children in parent.RowIslands)
            {
                foreach (GridRecord child in children.Rows)
                {
                    // get the reader number 
                    int timeZone = Convert.ToInt32(((ControlDataItem)child.Items[2]).Value);

                    int timeSchedule = Convert.ToInt32(((ControlDataItem)child.Items[4]).Value);

                    filter = "tz" + timeZone;

                    DataRow[] dr = writeData.Data.Tables["AccGrp"].Select("PnlRef=" + pnlNo);
                    if (dr.Length != 0)
                    {
                        pRow = dr[0];
                        int ret = string.Compare(pRow[filter].ToString(), timeSchedule.ToString(), true);

                        if (!ret.Equals(0))
                        {
                            pRow[filter] = timeSchedule;
                        }

                        // found turns true as soon as any reader on this panel has a nonzero
                        // value, which keeps the row from being deleted below.
                        found |= (timeSchedule != 0);
                    }
                    else
                    {
                        if (timeSchedule > 0)
                        {
                            pRow = writeData.Data.Tables["AccGrp"].NewRow();
                            pRow["PnlRef"] = pnlNo;
                            pRow["AgNo"] = Controller.AccessGroupNo;
                            pRow["caObjectId"] = System.Guid.NewGuid();
                            pRow["Tz1"] = 0;
                            pRow["Tz2"] = 0;
                            pRow["Tz3"] = 0;
                            pRow["Tz4"] = 0;
                            pRow["Tz5"] = 0;
                            pRow["Tz6"] = 0;
                            pRow["Tz7"] = 0;
                            pRow["Tz8"] = 0;
                            pRow["Tz9"] = 0;
                            pRow["Tz10"] = 0;
                            pRow["Tz11"] = 0;
                            pRow["Tz12"] = 0;
                            pRow["Tz13"] = 0;
                            pRow["Tz14"] = 0;
                            pRow["Tz15"] = 0;
                            pRow["Tz16"] = 0;

                            pRow[filter] = timeSchedule;

                            writeData.Data.Tables["AccGrp"].Rows.Add(pRow);

                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    if (pRow != null)
                        pRow.Delete();
                }
            }
        }
    }

    #endregion

    #region Control Logic
    /// <summary>
    /// Reads a control's value for the DataSet. The type must match exactly: subclasses go to none
    /// of the branches and return DBNull. A drop-down with no selection gives DBNull. An empty
    /// numeric or text editor gives 0; any other text goes through Convert.ToInt32, which throws on
    /// non-numeric input (BindDataFromControls catches that).
    /// </summary>
    private object GetControlValue(WebControl wControl)
    {
        object retVal = DBNull.Value;

        Type ctlType = wControl.GetType();

        // check if the control is a drop downs
        if (ctlType == typeof(WebDropDown))
        {
            WebDropDown wDropDown = wControl as WebDropDown;

            if (wDropDown != null)
            {
                if (wDropDown.SelectedItem != null && !string.IsNullOrEmpty(wDropDown.SelectedValue))
                {
                    retVal = wDropDown.SelectedValue;
                }
            }
        }
        // check if the control is a drop downs
        else if (ctlType == typeof(System.Web.UI.WebControls.DropDownList))
        {
            System.Web.UI.WebControls.DropDownList wDropDown = wControl as System.Web.UI.WebControls.DropDownList;

            if (wDropDown != null)
            {
                if ((wDropDown.SelectedValue != null) && (!string.IsNullOrEmpty(wDropDown.SelectedValue)))
                {
                    retVal = wDropDown.SelectedValue;
                }
            }
        }
        else if (ctlType == typeof(WebNumericEditor))
        {
            WebNumericEditor wEditor = wControl as WebNumericEditor;

            if (wEditor != null)
            {
                if (string.IsNullOrEmpty(wEditor.Text))
                {
                    return 0;
                }

                retVal = Convert.ToInt32(wEditor.Text);
            }
        }
        else if (ctlType == typeof(WebTextEditor))
        {
            WebTextEditor wEditor = wControl as WebTextEditor;

            if (wEditor != null)
            {
                if (string.IsNullOrEmpty(wEditor.Text))
                {
                    return 0;
                }
                retVal = Convert.ToInt32(wEditor.Text);
            }
        }
        else if (ctlType == typeof(DRAVEVIKControls.WebNumericEditor))
        {
            DRAVEVIKControls.WebNumericEditor wEditor = wControl as DRAVEVIKControls.WebNumericEditor;

            if (wEditor != null)
            {
                if (string.IsNullOrEmpty(wEditor.Text))
                {
                    return 0;
                }

                retVal = Convert.ToInt32(wEditor.Text);
            }
        }

        return retVal;
    }
    #endregion

    /// <summary>
    /// Returns true, with a message in hfMessage, when any access group grid row has an activation
    /// date on or after its expiration date. Rows missing either date are skipped. Any exception
    /// also returns true, with the exception text, so the save stops.
    /// </summary>
    private bool ActExpAccessGroupDateCompare()
    {
        try
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("AGSeq", typeof(int)));
            dt.Columns.Add(new DataColumn("AGroupActivationDate", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("AGroupExpirationDate", typeof(DateTime)));

            foreach (GridRecord r in grdAccessGroups.Rows)
            {
                DataRow dr = dt.NewRow();
                dr["AGSeq"] = ((ControlDataItem)r.Items.FindItemByKey("AGSeq")).Value;
                dr["AGroupActivationDate"] = GridDateValue(((ControlDataItem)r.Items.FindItemByKey("AGroupActivationDate")).Value);
                dr["AGroupExpirationDate"] = GridDateValue(((ControlDataItem)r.Items.FindItemByKey("AGroupExpirationDate")).Value);
                dt.Rows.Add(dr);
            }

            DataRow[] drsLocalDate = dt.Rows.Cast<DataRow>().Where(drLocalDate => (drLocalDate.RowState != DataRowState.Deleted && drLocalDate["AGroupExpirationDate"] != DBNull.Value && drLocalDate["AGroupActivationDate"] != DBNull.Value && (System.DateTime.Compare(System.Convert.ToDateTime(drLocalDate["AGroupActivationDate"]), System.Convert.ToDateTime(drLocalDate["AGroupExpirationDate"])) > 0 || System.DateTime.Compare(System.Convert.ToDateTime(drLocalDate["AGroupActivationDate"]), System.Convert.ToDateTime(drLocalDate["AGroupExpirationDate"])) == 0))).ToArray();

            if (drsLocalDate != null && drsLocalDate.Length > 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(Environment.NewLine);
                foreach (DataRow r in drsLocalDate)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(LanguageLoader.GetText("String_AccessGroup") + " " + LanguageLoader.GetText("String_Seq_No") + " : " + r["AGSeq"].ToString());
                    sb.Append(Environment.NewLine);
                    sb.Append("-------------------------------------------------");

                    sb.Append(Environment.NewLine);
                    sb.Append(LanguageLoader.GetText("String_Activation_Date") + " : " + r["AGroupActivationDate"].ToString());
                    sb.Append(Environment.NewLine);
                    sb.Append(LanguageLoader.GetText("String_Expiration_Date") + " : " + r["AGroupExpirationDate"].ToString());
                    sb.Append(Environment.NewLine);
                }
                hfMessage.Value = LanguageLoader.GetText("String_AccessGroup_Expiration_Grater_Activation_Date") + "\n\n" + sb.ToString();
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
    /// Turns a null or empty grid cell into DBNull, because a typed DateTime column will not accept
    /// an empty string.
    /// </summary>
    private static object GridDateValue(object value)
    {
        return (value == null || value.ToString().Length == 0) ? DBNull.Value : value;
    }

    #region Last Valid Access
    /// <summary>
    /// Shows the place and time of the last valid access from the lastvalidaccess1 table. Index 0
    /// shows the stored time as is. Index 1 adds MiscUtils.GetUTCOffset in minutes; an offset of
    /// -300 shows the time five hours earlier. Other indexes fill the place but leave the time box
    /// unchanged.
    /// </summary>
    private void SetLastValidAccess(int index)
    {
        DataTable dt = Controller.bc.StaticData.Data.Tables["lastvalidaccess1"];
        if (dt != null && dt.Rows.Count > 0)
        {
            DataRow r = dt.Rows[0];

            if (r != null)
            {
                txtAt.Text = r["Description"].ToString();
                DateTime dtv = System.Convert.ToDateTime(r["LVDate"]);
                switch (index)
                {
                    case 0:
                        txtOn.Text = dtv.ToString();
                        break;
                    case 1:
                        txtOn.Text = dtv.AddMinutes(MiscUtils.GetUTCOffset).ToString();
                        break;
                }
            }
        }
    }
    #endregion

    #region grdAccessGroups Events and Methods

    protected void grdAccessGroups_OnInitializeRow(object sender, RowEventArgs e)
    {

        // Hides every column, then shows only sequence, access group and the two dates, in that
        // order.
        HideAllColumns(e.Row);

        initializegrdAccessGroupsGrid(e.Row, "AGSeq", "AGroupNo", "AGroupActivationDate", "AGroupExpirationDate");
    }

    protected void grdAccessGroups_OnRowUpdating(object sender, RowUpdatingEventArgs e)
    {

    }

    /// <summary>
    /// Pads the BadgeAccess table with default rows and binds the grid with caObjectId as the key.
    /// It also attaches the access group drop-down. btnNewAG_Click and btnDeleteAG_Click call it
    /// again after changing rows.
    /// </summary>
    public void SetupAccessGroupsGrid()
    {
        // check all the rows 
        PopulateDefaultAGSeq();

        DataTable badgeAccessTable = Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName];
        // PopulateDefaultAGSeq has already added rows for sequences 1 up to MaxAccessGroups. So
        // the table can be empty here only when that maximum is below 1, and then a single row
        // with access group 0 is added.
        if (badgeAccessTable != null && badgeAccessTable.Rows.Count == 0)
        {
            Controller.AddNewAccessGroup(1);

            badgeAccessTable.Rows[0]["AGroupNo"] = 0;
        }

        grdAccessGroups.DataSource = Controller.bc.WriteData.Data;
        grdAccessGroups.DataMember = Controller.BadgeAccessTableName;
        grdAccessGroups.DataKeyFields = "caObjectId";

        grdAccessGroups.Width = Unit.Pixel(630);

        SetupAccessGroupLookup();

        grdAccessGroups.DataBind();
    }

    /// <summary>
    /// Add the default, non actived access groups
    /// </summary>
    private void PopulateDefaultAGSeq()
    {
        // Adds a default row, with access group 0 and no dates, for every sequence from 1 to
        // MaxAccessGroups missing from the table. Each goes in at index sequence − 1. With a
        // maximum of 4 and sequences 1 and 3 present, sequence 2 is inserted at index 1 and then
        // sequence 4 at index 3, giving the order 1, 2, 3, 4.
        int count = ClientData.MaxAccessGroups();
        for (int i = 1; i <= count; i++)
        {

            DataRow[] drs = Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName].Select("AGSeq = " + i.ToString());

            if (drs != null && drs.Length.Equals(0))
            {
                AddRowIntoBadgeAccessTable(i);
            }
        }
    }


    /// <summary>
    /// Creates an empty access group row for a sequence. It gets the current badge key, a new
    /// caObjectID and audit fields for the operator and workstation. InsertAt places it at pos − 1,
    /// or appends it when that index is past the end.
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
        dr["LastWorkStation"] = ClientData.WorkStationName;
        dr["PointAccess"] = 0;
        dr["UTCOffset"] = MiscUtils.GetUTCOffset;

        Controller.bc.WriteData.Data.Tables[Controller.BadgeAccessTableName].Rows.InsertAt(dr, pos - 1);
    }

    /// <summary>
    /// Binds the access group lookup, named by the controller, to any given drop-down using
    /// DisplayMember and ValueMember.
    /// </summary>
    private void SetupAccessGroupLookup(WebDropDown pCbo)
    {
        string lookupName = Controller.AccessGroupLookupName();

        if (!string.IsNullOrEmpty(lookupName))
        {
            DataTable tb = Controller.GetStaticTable(lookupName);
          
            DoComboEditor(tb, "DisplayMember", "ValueMember", pCbo);
        }
    }

    /// <summary>
    /// While dedicated access is checked, adds the dedicated group to the lookup table unless a row
    /// with its number already exists. The grid drop-down can then show its name even before the
    /// group is saved.
    /// </summary>
    private void PushDedicatedAGToAGDropdown(DataTable dt)
    {
        if (chkDedicatedAccess.Checked && dt != null)
        {
            DataRow[] drs = dt.Select("ValueMember =" + nextAccessGroupNo);
            if (drs != null && drs.Length == 0)
            {
                DataRow dr = dt.NewRow();
                dr["ValueMember"] = nextAccessGroupNo;
                dr["DisplayMember"] = dedicatedAccessGroupName;
                dt.Rows.Add(dr);
            }
        }
    }

    /// <summary>
    /// Builds the access group lookup for the grid. It starts from the controller's static table
    /// and appends rows from "templateaccessgroupslookupbyAgrpNo" for this badge, operator and
    /// group number. It adds the dedicated group, translates the table and binds it to the grid's
    /// ddlAGroupNo editor. The two date editors get the global date-and-hour format.
    /// </summary>
    private void SetupAccessGroupLookup()
    {
        string lookupName = Controller.AccessGroupLookupName();

        if (!string.IsNullOrEmpty(lookupName))
        {
            DataTable tb = Controller.GetStaticTable(lookupName);
            if (tb != null)
            {
                string pnameTemp = "templateaccessgroupslookupbyAgrpNo";
                DataTable dt2 = null;
                var p = new QueryParamList();
                p.AddParam("Badge", DbType.Int64, _controller.Badge);
                p.AddParam("Facility", DbType.Int32, _controller.Facility);
                p.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                p.AddParam("AgrpNo", DbType.Int32, _controller.AccessGroupNo);
                var ds = ClientData.GetResultSet(pnameTemp, p);
                if (MiscUtils.GotData(ds)) dt2 = ds.Tables[0];
                if (dt2 != null)
                {
                    foreach (DataRow d in dt2.Rows)
                    {
                        DataRow newR = tb.NewRow();
                        newR["ValueMember"] = d["ValueMember"];
                        newR["DisplayMember"] = d["DisplayMember"];
                        tb.Rows.Add(newR);
                    }
                }

                PushDedicatedAGToAGDropdown(tb);
            }

            LanguageLoader.TranslateTable(tb, "ValueMember", "DisplayMember");

            DropDownProvider ddlAGroupNo = (DropDownProvider)grdAccessGroups.EditorProviders["ddlAGroupNo"];

            if (ddlAGroupNo != null)
            {
                ddlAGroupNo.EditorControl.DropDownContainerWidth = System.Web.UI.WebControls.Unit.Pixel(250);
                ddlAGroupNo.EditorControl.DataSource = tb;
                ddlAGroupNo.EditorControl.TextField = "DisplayMember";
                ddlAGroupNo.EditorControl.ValueField = "ValueMember";
                ddlAGroupNo.EditorControl.DataBind();
            }

            DatePickerProvider dppAGroupActivationDate = (DatePickerProvider)grdAccessGroups.EditorProviders["dppAGroupActivationDate"];

            if (dppAGroupActivationDate != null)
                {
                dppAGroupActivationDate.EditorControl.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR; 
            }

            DatePickerProvider dppAGroupExpirationDate = (DatePickerProvider)grdAccessGroups.EditorProviders["dppAGroupExpirationDate"];
            if (dppAGroupExpirationDate != null)
            {
                dppAGroupExpirationDate.EditorControl.EditModeFormat = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR;
            }

        }
    }

    /// <summary>
    /// Script calls this to warn about an enabled badge whose expiration has passed. The month is
    /// zero-based and 1 is added, so expDateMon 0 means January. An invalid date throws inside the
    /// try and returns false.
    /// </summary>
    [WebMethod]
    public static bool CheckExpiration(int expDateDay, int expDateMon, int expDateYear, int expDateHour, bool enabledChecked)
    {
        try
        {
            bool ret = false;

            if (new DateTime(expDateYear, expDateMon + 1, expDateDay, expDateHour, 0, 0) < DateTime.Now & enabledChecked)
                ret = true;

            return ret;
        }
        catch (Exception exception)
        {

        }
        return false;
    }


    /// <summary>
    /// Returns true when the Enabled box disagrees with the activation time. That is either an
    /// enabled badge whose activation is still in the future, or a disabled badge whose activation
    /// has already passed. The month is zero-based, as in CheckExpiration.
    /// </summary>
    [WebMethod]
    public static bool CheckActivation(int actDateDay, int actDateMon, int actDateYear, int actDateHour, bool enabledChecked)
    {
        try
        {
            DateTime dtResult = new DateTime(actDateYear, actDateMon + 1, actDateDay, actDateHour, 0, 0);

            if ((dtResult > DateTime.Now) && enabledChecked)
            {
                return true;
            }
            else if ((dtResult <= DateTime.Now) && (!enabledChecked))
            {
                return true;
            }
        }
        catch (Exception exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Records the loaded badge and facility before switching to add mode.
    /// </summary>
    public void PreAddNewToView()
    {
        AddingNew = true;

        badgeBeforeNew = Controller.Badge;
        facilityBeforeNew = Controller.Facility;
    }

    /// <summary>
    /// Returns true at the first modified Badge row whose APBArea differs from its original value,
    /// and puts the new area on the controller.
    /// </summary>
    private bool ApbAreaChanged()
    {
        bool retVal = false;

        foreach (DataRow r in Controller.bc.WriteData.Data.Tables["Badge"].Rows)
        {
            if (r.RowState.Equals(DataRowState.Modified))
            {
                if (!Convert.ToInt32(r["APBArea", DataRowVersion.Original]).Equals(r["APBArea", DataRowVersion.Current]))
                {
                    Controller.APBArea = MiscUtils.CheckIntNull("ApbArea", r);
                    retVal = true;
                    break;
                }
            }
        }

        return retVal;
    }

    protected bool InternalSaveChanges(ref string pErrString)
    {
        return false;
    }

    /// <summary>
    /// After a successful insert, switches both the page and the controller back to edit mode, so a
    /// later save updates instead of inserting again.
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
    /// Reads the PIN box as hexadecimal and writes its decimal text to the Pin column when it
    /// differs; "FF" becomes "255". Text that is not hexadecimal makes int.Parse throw.
    /// </summary>
    private void HexPINToInt()
    {
        string strPIN = txtPINCode.Text.ToString();
        if (!string.IsNullOrEmpty(strPIN))
        {
            int intNum = int.Parse(strPIN, System.Globalization.NumberStyles.HexNumber);
            string intStringNum = intNum.ToString();

            if (!string.Compare(Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"].ToString(), intStringNum, true).Equals(0))
            {
                Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"] = intStringNum;
            }
        }
    }

    /// <summary>
    /// Same hexadecimal reading as HexPINToInt, but returns the number, or DBNull for an empty box,
    /// without touching the row.
    /// </summary>
    private object HexPINToStringCon()
    {
        object retVal = DBNull.Value;

        string strPIN = txtPINCode.Text.ToString();
        if (!string.IsNullOrEmpty(strPIN))
        {
            retVal = int.Parse(strPIN, System.Globalization.NumberStyles.HexNumber);
        }

        return retVal;
    }

    /// <summary>
    /// The reverse of HexPINToInt: a stored Pin of 255 is shown as "FF".
    /// </summary>
    private void IntPINToHex()
    {
        if (Controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            string pinStrNum = Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Pin"].ToString();
            if (!string.IsNullOrEmpty(pinStrNum))
            {
                int intNum = Convert.ToInt32(pinStrNum);
                string hexPINNum = String.Format("{0:X}", intNum);

                txtPINCode.Text = hexPINNum;
            }
        }
    }
    #endregion

    /// <summary>
    /// Refuses a new row once the grid holds MaxAccessGroups rows. Otherwise it first copies the
    /// grid into the table (BindAccessGroup) so edits are not lost when the grid rebinds, then adds
    /// a row with the next sequence, rebinds and selects the new last row.
    /// </summary>
    protected void btnNewAG_Click(object sender, ButtonEventArgs e)
    {

        Session["nextAccessGroupNo"] = null;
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
    /// Deletes the selected access group row by caObjectID and selects the last remaining row. When
    /// the selected row's group is 0, dedicated access is undone first. A row with a DBNull group
    /// is ignored. Grid edits are copied to the table before the delete, so other rows keep their
    /// changes.
    /// </summary>
    protected void btnDeleteAG_Click(object sender, ButtonEventArgs e)
    {

        if (grdAccessGroups.Behaviors.Selection.SelectedRows[0] != null)
        {
            if (grdAccessGroups.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("AGroupNo").Value == DBNull.Value)
                return;

            BindAccessGroup();

            if (Convert.ToInt32(grdAccessGroups.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("AGroupNo").Value).Equals(0))
            {
                UndoDedicatedAccess();
            }
            {
                string selCaObjectId = grdAccessGroups.Behaviors.Selection.SelectedRows[0].Items.FindItemByKey("caObjectID").Value.ToString();
                Controller.DeleteAG(selCaObjectId);
                SetupAccessGroupsGrid();

                if (grdAccessGroups.Rows.Count > 0)
                    grdAccessGroups.Behaviors.Selection.SelectedRows.Add(grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1]);
            }
        }
        else
        {
            ShowMessage("Please Select a Row to Delete", asyncAGD);
        }
    }

    /// <summary>
    /// Fails, with a message, when any nonzero access group number appears twice; for example 5, 7
    /// and 5 give two distinct values for three rows. Otherwise it removes rows whose group is
    /// empty or 0 and returns true. Each pass stops at the first row it removes and the scan
    /// restarts, because removing rows changes the collection being enumerated. The loop ends when
    /// a full pass removes nothing.
    /// </summary>
    private bool AccessGroupsValid()
    {
        bool removedRow = false;

        FlashAndReload();

        removedRow = false;

        // find duplicate access groups
        DataTable tb = Controller.bc.WriteData.Data.Tables[_controller.BadgeAccessTableName];
        DataRow[] drs = tb.Select("AGroupNo <> 0");
        if (drs != null && drs.Length > 0)
        {
            if (drs.Select(s => s.Field<int>("AGroupNo")).Distinct().Count() != drs.Count())
            {
                //duplicate access groups
                ShowMessage(LanguageLoader.GetText("PersonnelView_DuplicateAccessGroup"));
                return false;
            }

        }
        while (true)
        {
            removedRow = false;
            foreach (DataRow r in tb.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                {
                    string val = r["AGroupNo"].ToString();

                    if (string.IsNullOrEmpty(val))
                    {
                        r.Delete();
                        removedRow = true;
                        break;
                    }
                    else if (string.Compare(val, "0") == 0)
                    {
                        Controller.DeleteAG((int)(r["AGroupNo"]));
                        removedRow = true;
                        break;
                    }
                }
            }
            if (!removedRow)
                break;
        }

        return true;
    }

    private void FlashAndReload()
    {
    }

    #region Alarm Shunt

    /// <summary>
    /// Selects the APB radio button from the low two bits of ApbSet: 0 is In, 1 is Out, 2 is Exempt
    /// and 3 is set on next use. A null ApbSet is read as 3. The 0x4 vehicle-tag bit is masked off
    /// here.
    /// </summary>
    private void GetApbBits()
    {
        if (Controller.bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
        {
            int apbBits = 3;
            if (Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] != DBNull.Value)
            {
                apbBits = Convert.ToInt32(Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"]);
            }

            apbBits = apbBits & 0x3;
            switch (apbBits)
            {
                case 0:
                    rbAPBIn.Checked = true;
                    break;

                case 1:
                    rbAPBOut.Checked = true;
                    break;

                case 2:
                    rbExemptfromAPB.Checked = true;
                    break;

                case 3:
                    rbSetINOUTonNextUse.Checked = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Builds ApbSet from the radio buttons (3, 0, 1 or 2) and adds 0x4 when vehicle tag is
    /// checked; APB Out with vehicle tag gives 1 | 4 = 5. It writes only when the value differs
    /// from the stored one; a null column with value 3 is left null. Returns whether it wrote.
    /// </summary>
    private bool SetApbBits()
    {
        bool retVal = false;

        if (Controller.bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
        {
            int apbBits = -1;
            if (rbSetINOUTonNextUse.Checked)
            {
                apbBits = 3;
            }
            else if (rbAPBIn.Checked)
            {
                apbBits = 0;
            }
            else if (rbAPBOut.Checked)
            {
                apbBits = 1;
            }
            else if (rbExemptfromAPB.Checked)
            {
                apbBits = 2;
            }

            if (chkVehicleTag.Checked)
            {
                apbBits = apbBits | 0x4;
            }

            if ((Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] == DBNull.Value && apbBits != 3) || (Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] != DBNull.Value && Convert.ToInt32(Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"]) != apbBits))
            {
                Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["ApbSet"] = apbBits;
                retVal = true;
            }
        }

        return retVal;
    }
    #endregion

    #region Shunt Events

    /// <summary>
    /// Refreshes the shunt radio buttons when the user picks another shunt group.
    /// </summary>
    protected void cboShuntGroup_OnSelectionChanged(object sender, DropDownSelectionChangedEventArgs e)
    {
        DoCboShuntGroup_ValueChanged();
    }

    private void DoCboShuntGroup_ValueChanged()
    {
        if (!string.IsNullOrEmpty(cboShuntGroup.SelectedValue))
        {
            SetShuntingRadioButtons();
        }
    }

    private void SetShuntingRadioButtonsEnableDisable(bool enableDesable)
    {
        rbInactive.Enabled = enableDesable;
        rbShunting.Enabled = enableDesable;
    }

    /// <summary>
    /// Shows whether the selected shunt group is active. The group combo is locked while shunting,
    /// so an active group is not swapped out. The two radio buttons are always disabled and only
    /// show the state; lnkCurrentState is what changes it. With no group selected, group 0 is
    /// checked.
    /// </summary>
    private void SetShuntingRadioButtons()
    {
        string strStatus = null;
        _controller.DelayedLookups = true;
        bool actived = Controller.ShuntActive(string.IsNullOrEmpty(cboShuntGroup.SelectedValue) ? 0 : System.Convert.ToInt32(cboShuntGroup.SelectedValue), ref strStatus);
        _controller.DelayedLookups = false;

        if (actived)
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
    #endregion

    #region Dedicated Access
    /// <summary>
    /// Reads the first BadgeAccess row's PointAccess flag to decide whether the badge has dedicated
    /// access, and sets the checkbox to match. When it does, that row's group number is stored on
    /// the controller and in the session, its name is found (falling back to the number as text),
    /// and the group is added to the lookup. The dedicated grid is then shown and loaded. Returns
    /// the flag.
    /// </summary>
    private bool SetDedicatedAccess()
    {
        bool retVal = false;

        DataTable dtAccGrp = Controller.BadgeAccessTable();
        if (dtAccGrp != null && dtAccGrp.Rows.Count > 0)
        {
            retVal = Convert.ToBoolean(dtAccGrp.Rows[0]["PointAccess"]);
        }
        chkDedicatedAccess.Checked = retVal;
        if (retVal)
        {
            nextAccessGroupNo = Convert.ToInt32(dtAccGrp.Rows[0]["AGroupNo"]);

            _controller.DedicatedAccessGroupNo = nextAccessGroupNo;
            Session["nextAccessGroupNo"] = nextAccessGroupNo;

            // lookup the dedicated group name

            if (nextAccessGroupNo.Equals(0))
            {
                dedicatedAccessGroupName = null;
            }
            else
            {
                dedicatedAccessGroupName = Controller.GetDedicatedAccessGroupName;
                if (dedicatedAccessGroupName == null)
                {
                    dedicatedAccessGroupName = nextAccessGroupNo.ToString();
                }
            }
           

            // load here in Edit mode
            AddDedicatedGroupToLookup();

            gboDedicated.Visible = true;

            SetupDedicatedAccessGrid();
        }
        else
        {
            gboDedicated.Visible = false;
        }

        return retVal;
    }

    /// <summary>
    /// Checking sets up the dedicated group and refreshes the lookup. Unchecking marks the group
    /// for deletion, clears it, and rebinds the access group grid.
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
    /// Marks any dedicated group for deletion after the next save. The first non-deleted access
    /// group row is reset to group 0 with no dates and PointAccess false. The tree is emptied and
    /// the dedicated box is hidden.
    /// </summary>
    private void UndoDedicatedAccess()
    {
        // to dedicated access
        DeleteDedicatedAccessGroup();

        nextAccessGroupNo = 0;
        dedicatedAccessGroupName = null;

        // undo dedicated access status - undo everything
        DataTable dtAccGrp = Controller.BadgeAccessTable();
        if (dtAccGrp != null && dtAccGrp.Rows.Count > 0)
        {
            int pos = GetNotDeletedDataTableRowIndex(dtAccGrp);
            dtAccGrp.Rows[pos]["PointAccess"] = false;

            // clear
            dtAccGrp.Rows[pos]["AGroupNo"] = 0;
            dtAccGrp.Rows[pos]["AGroupExpirationDate"] = DBNull.Value;
            dtAccGrp.Rows[pos]["AGroupActivationDate"] = DBNull.Value;
        }

        accessGroupTree.DataSource = null;
        accessGroupTree.DataBind();

        gboDedicated.Visible = false;
    }

    /// <summary>
    /// The actual delete waits for a successful save. Here the group only leaves the lookup and
    /// Session["doDeleteDedicatedAccessGroup"] is set to true, which editorToolbar_OnSave checks.
    /// </summary>
    private void DeleteDedicatedAccessGroup()
    {
        if (Session["nextAccessGroupNo"] != null)
        {
            nextAccessGroupNo = Convert.ToInt32(Session["nextAccessGroupNo"]);

            // remove from access group lookup
            Controller.DeleteAccessGroupLookup(nextAccessGroupNo, false);

            // reset the access group lookup
            SetupAccessGroupLookup();

            // flag for deletion
            Session["doDeleteDedicatedAccessGroup"] = true;

        }
    }

    /// <summary>
    /// Turns on dedicated access. It makes sure a BadgeAccess row exists and names the group "Badge
    /// " plus the current badge number. An already assigned group is reused; otherwise the
    /// controller supplies the next free number. The first non-deleted row becomes dedicated, the
    /// name goes to the controller, and both grids rebind. Clearing the delete flag cancels a
    /// deletion set by an earlier uncheck.
    /// </summary>
    private void DoDedicatedAccess()
    {
        DataTable dtAccGrp = Controller.BadgeAccessTable();
        
        if (dtAccGrp != null)
        {
            int accessGroupCount = dtAccGrp.Rows.Count;

            if (accessGroupCount.Equals(0))
            {
                // Add access group from grid : GetNextAccessGroupNo Property also adds it as shortcut : which we do not need in this  case
                Controller.AddNewAccessGroup(grdAccessGroups.Rows.Count + 1);

                grdAccessGroups.Behaviors.Selection.SelectedRows.Add(grdAccessGroups.Rows[grdAccessGroups.Rows.Count - 1]);
            }


            if (dtAccGrp.Rows.Count > 0)
            {
               
                dedicatedAccessGroupName = "Badge " + Controller.Badge;

                txtAccessGroupName.Text = dedicatedAccessGroupName;

                int pos = GetNotDeletedDataTableRowIndex(dtAccGrp);

                DataTable dtAccessGroupAssigned = Controller.CheckDedicatedAG.Tables[0];
                
                // While adding, any assigned group returned by CheckDedicatedAG is cleared, so a
                // new badge always takes the next free group number below.
                if (AddingNew && dtAccessGroupAssigned != null && dtAccessGroupAssigned.Rows.Count > 0)
                { 
                    dtAccessGroupAssigned.Rows.Clear();
                    dtAccessGroupAssigned.AcceptChanges();
                }
                //default value for FF
                dtAccGrp.Rows[pos]["PointAccess"] = true;
                if (dtAccessGroupAssigned != null && dtAccessGroupAssigned.Rows.Count > 0)
                {
                    dtAccGrp.Rows[pos]["AGroupNo"] = Controller.AccessGroupNo = accessGroupCount = nextAccessGroupNo = Convert.ToInt32(dtAccessGroupAssigned.Rows[0]["AgrpNo"]);

                    AddDedicatedGroupToLookup();

                    nextAccessGroupNo = _controller.DedicatedAccessGroupNo;
                }
                else
                {
                    // get next access groupNo
                    nextAccessGroupNo = Controller.GetNextAccessGroupNo;

                    // set it in controller - Property has - nextAccessGroupNo
                    dtAccGrp.Rows[pos]["AGroupNo"] = nextAccessGroupNo;
                    Controller.AccessGroupNo = nextAccessGroupNo;

                    AddDedicatedGroupToLookup();
                }
               
            }


            Controller.SetDedicatedAccessGroupName(dedicatedAccessGroupName, nextAccessGroupNo);
          
            grdAccessGroups.DataSource = dtAccGrp.DefaultView;
            grdAccessGroups.DataBind();
        }

        SetupDedicatedAccessGrid();

        gboDedicated.Visible = true;

        // undo actions
        Session["doDeleteDedicatedAccessGroup"] = false;
    }

    /// <summary>
    /// Adds the dedicated group to the controller's lookup and rebuilds the grid drop-down, but
    /// only when both a name and a nonzero number are known.
    /// </summary>
    private void AddDedicatedGroupToLookup()
    {
        if (!string.IsNullOrEmpty(dedicatedAccessGroupName) && !nextAccessGroupNo.Equals(0))
        {
            Controller.AddNewAccessGroupToLookup(nextAccessGroupNo, dedicatedAccessGroupName, false);

            // reset the access group lookup
            SetupAccessGroupLookup();
        }
    }

    private void SetupAccessGroupsControls(bool pEnabled)
    {
        grdAccessGroups.Enabled = pEnabled;
        chkDedicatedAccess.Enabled = pEnabled;
    }

    /// <summary>
    /// Returns the AccGrp rows (one per panel) of the given access group from "accessgroupquery",
    /// or null when the query returns no tables.
    /// </summary>
    private System.Data.DataTable GetAccessGroupData(int pAccessGroupNo)
    {
        DataTable retVal = null;

        QueryParamList chkGrp = new QueryParamList();
        chkGrp.AddParam("AgNo", DbType.Int32, pAccessGroupNo);
        DataSet aDataSet = ClientData.GetResultSet("accessgroupquery", chkGrp);

        if (aDataSet != null && aDataSet.Tables.Count > 0)
        {
            retVal = aDataSet.Tables[0];
        }
        return retVal;
    }

    /// <summary>
    /// Loads the dedicated group's panel rows into the tree and binds the translated time zone list
    /// to the tree's ddlTimeZone editor.
    /// </summary>
    private void SetupDedicatedAccessGrid()
    {
        if (Controller.bc != null)
        {
            DataTable dtAccGrp = GetAccessGroupData(nextAccessGroupNo);
          

            loadAccessGroupTree(dtAccGrp);

            DataTable dtTimeZones = Controller.bc.StaticData.Data.Tables["mtimezonlookup12"];

            LanguageLoader.TranslateTable(dtTimeZones, "List", "DisplayMember");

            DropDownProvider ddlTimeZone = (DropDownProvider)accessGroupTree.EditorProviders["ddlTimeZone"];

            if (ddlTimeZone != null)
            {
                ddlTimeZone.EditorControl.DropDownContainerWidth = Unit.Pixel(200);
                ddlTimeZone.EditorControl.DataSource = dtTimeZones;
                ddlTimeZone.EditorControl.TextField = "DisplayMember";
                ddlTimeZone.EditorControl.ValueField = "ValueMember";
                ddlTimeZone.EditorControl.DataBind();
            }
        }
    }

    /// <summary>
    /// Binds the panel/reader DataSet and sets captions and widths by column index. The column
    /// layout must therefore match GetDedicatedAccessDataSet: Panel at index 1, Reader at band
    /// column 3 and Time Schedule at band column 4.
    /// </summary>
    private void loadAccessGroupTree(DataTable pAccGrpData)
    {
        accessGroupTree.DataSource = GetDedicatedAccessDataSet(pAccGrpData);

        accessGroupTree.Columns[1].Width = Unit.Percentage(100);
        accessGroupTree.Columns[1].Header.Text = LanguageLoader.GetText("String_Panel");

        accessGroupTree.Bands[0].Columns[3].Width = Unit.Percentage(40);
        accessGroupTree.Bands[0].Columns[3].Header.Text = LanguageLoader.GetText("String_Reader");

        accessGroupTree.Bands[0].Columns[4].Width = Unit.Percentage(60);
        accessGroupTree.Bands[0].Columns[4].Header.Text = LanguageLoader.GetText("String_TimeSchedule");
        accessGroupTree.DataBind();
    }

    /// <summary>
    /// Expands a panel row as soon as one of its readers has a time zone above 0, so panels already
    /// in use open expanded.
    /// </summary>
    protected void accessGroupTree_OnInitializeRow(object sender, RowEventArgs e)
    {

        GridRecordItem gri = e.Row.Items.FindItemByKey("Panel");

        if (gri != null)
            gri.Column.Header.Text = LanguageLoader.GetText("String_Panel");

        gri = e.Row.Items.FindItemByKey("TimeZone");

        if (gri != null && (int)gri.Value > 0)
            (e.Row.Owner as ContainerGridRecordCollection).ControlMain.ParentRow.Expanded = true;

    }
    /// <summary>
    /// Builds a two-table DataSet for the tree. The parent table holds the distinct Panel and PnlNo
    /// pairs, the child table a copy of the reader list with time zones filled in. A relation on
    /// PnlNo nests each reader under its panel.
    /// </summary>
    private DataSet GetDedicatedAccessDataSet(DataTable pAccGrpData)
    {
        DataSet ds = new DataSet();

        //Elevator Tz's
        DataTable dt = Controller.GetDedicatedAccessDataSet;

        DoPopulateAccessGroupDetail(dt, pAccGrpData);

        DataTable panelDt = dt.DefaultView.ToTable(true, "Panel", "PnlNo");
        panelDt.TableName = "panel";

        ds.Tables.Add(panelDt);
        ds.Tables.Add(dt.Copy());

        ds.Relations.Add(new DataRelation("PanelReader", ds.Tables[0].Columns["PnlNo"], ds.Tables[1].Columns["PnlNo"]));

        return ds;
    }

    /// <summary>
    /// For every AccGrp row and each reader column Tz1 to Tz16, a nonzero value is copied into
    /// TimeZone on the matching panel and reader row. Zero or null values leave the reader
    /// untouched.
    /// </summary>
    private void DoPopulateAccessGroupDetail(DataTable pDataTable, DataTable pAccessGroupDataTable)
    {
       
        if (pAccessGroupDataTable != null)
        {
            foreach (DataRow dr in pAccessGroupDataTable.Rows)
            {
                string readerTimeZone = null;
                //Elevator Tz's
                for (int rdrNo = 1; 17 > rdrNo; rdrNo++)
                {
                    readerTimeZone = "Tz" + rdrNo.ToString();

                    if (dr[readerTimeZone] != DBNull.Value)
                    {
                        int tzNo = Convert.ToInt32(dr[readerTimeZone]);

                        if (!tzNo.Equals(0))   //  return TZ value
                        {
                            int panelNo = Convert.ToInt32(dr["PnlRef"]);

                            if (pDataTable != null)
                            {
                                DataRow[] dtRows = pDataTable.Select("PnlNo=" + panelNo + " and rdrNo = " + rdrNo.ToString());

                                if (dtRows.Length != 0)
                                {
                                    dtRows[0]["TimeZone"] = (object)tzNo;
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Returns the index of the first row not marked deleted. It returns 0 when every row is
    /// deleted or the table is empty, so callers check Rows.Count first.
    /// </summary>
    private int GetNotDeletedDataTableRowIndex(DataTable dt)
    {
        int retVal = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (dt.Rows[i].RowState != DataRowState.Deleted)
            {
                retVal = i;
                break;
            }
        }

        return retVal;
    }

    #endregion

    /// <summary>
    /// Collects name, id and value from each custom field grid. A grid is found by the tab key
    /// "CustomTab" plus a running number, counted the same way as in SetupCustomFields. The rows go
    /// to the controller. Nothing is sent when there is no tab table.
    /// </summary>
    private void UpdateCustomFieldsDataSet()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("UserFieldName");
        dt.Columns.Add("UserFieldID");
        dt.Columns.Add("UserFieldvalue");

        DataRow dr;

        DataTable tabs = GetCustomFieldTabs;

        int tabID = 0;
        if (tabs != null)
        {

            foreach (DataRow r in tabs.Rows)
            {
                tabID++;
                WebDataGrid grd = null;

                foreach (ContentTabItem ti in UltraWebTab1.Tabs)
                {
                    if (ti.Key == "CustomTab" + tabID.ToString())
                    {
                        grd = ti.FindControl("CustomGrd" + tabID.ToString()) as WebDataGrid;
                        break;
                    }
                }
                
                if (grd != null)
                {
                    int rCount = grd.Rows.Count;
                    for (int i = 0; i < rCount; i++)
                    {
                        dr = dt.NewRow();
                        dr["UserFieldName"] = grd.Rows[i].Items.FindItemByKey("UserFieldName").Value;
                        dr["UserFieldID"] = grd.Rows[i].Items.FindItemByKey("UserFieldId").Value;
                        dr["UserFieldvalue"] = grd.Rows[i].Items.FindItemByKey("userfieldvalue").Value;
                        dt.Rows.Add(dr);
                    }
                }
            }

            Controller.UpdateCustomFieldsDataSet(dt);
        }
    }

    /// <summary>
    /// Creates one tab per custom field tab row on the first request. On postbacks it finds the tab
    /// the tab control kept, by key. The fields grid is rebuilt on every request either way, so the
    /// dynamic grid exists again before its values are read.
    /// </summary>
    private void SetupCustomFields()
    {
        if (Controller == null)
            return;

        DataTable customData = Controller.BadgeCustomData;

        ContentTabItem cti = null;

        int tabID = 0;

        DataTable tabs = GetCustomFieldTabs;

        if (tabs != null)
        {
            foreach (DataRow dr in tabs.Rows)
            {
                tabID++;

                if (!IsPostBack)
                {
                    cti = new ContentTabItem();

                    cti.Text = MiscUtils.CheckNull("userfieldtabname", dr);

                    cti.Key = "CustomTab" + tabID.ToString();
                }
                else
                {
                    foreach (ContentTabItem ti in UltraWebTab1.Tabs)
                    {
                        if (ti.Key == "CustomTab" + tabID.ToString())
                        {
                            cti = ti;
                            break;
                        }
                    }
                }

                if (cti != null)
                {
                    LoadCustomFieldsGrid(tabID, customData, dr, cti);
                    if (!IsPostBack)
                    {
                        UltraWebTab1.Tabs.Add(cti);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Limits a custom field grid by toolbar security and by partition restriction: level 1
    /// disables it and level 2 hides it. The partition level counts only when no checked partition
    /// has restriction 0; restrictions {1, 2} give 2 and hide the grid, while {0, 2} leave it
    /// alone.
    /// </summary>
    private void ApplyPrivLevel(WebDataGrid grid)
    {
        // apply tool bar security
        int securityLevel = ToolbarHelper.GetCustomButtonSecurity("grdCustom",SecreenName);
        if (securityLevel == 1)
        {
            grid.Enabled = false;
        }
        else if (securityLevel == 2)
        {
            grid.Visible = false;
        }


        // apply drop down control security
        int nAccessLevel = 0;

        if (LoadedCheckedPartitionList != null && LoadedCheckedPartitionList.Count > 0)
        {
            if (LoadedCheckedPartitionList.Where(w => w.Restriction.Equals(0)).FirstOrDefault() == null)
                nAccessLevel = LoadedCheckedPartitionList.Max(w => w.Restriction); 
        } 
        if (nAccessLevel == 1)
        {
            grid.Enabled = false;
        }
        else if (nAccessLevel == 2)
        {
            grid.Visible = false;
        }

    }

    /// <summary>
    /// populate custom fields to custom tabs
    /// </summary>
    /// <param name="tabID">custom field tab id</param>
    /// <param name="customData">custom fields data</param>
    /// <param name="dr">custom field tab row</param>
    /// <param name="tb">tab that receives the custom fields grid</param>
    private void LoadCustomFieldsGrid(int tabID, DataTable customData, DataRow dr, ContentTabItem tb)
    {

        // Builds a table cell holding an editable grid of this tab's custom fields, filtered on
        // UserFieldTabId. Only the value column can be edited, and only the name and value columns
        // are shown, in that order. Control ids include the tab number, so each tab's grid has a
        // unique id that UpdateCustomFieldsDataSet can find.
        HtmlTable tbl = new HtmlTable();
        tbl.ID = "tbl" + tabID.ToString();
        tbl.Height = "350";

        HtmlTableRow tr = new HtmlTableRow();
        tr.ID = "tr" + tabID.ToString();
        tr.VAlign = "Top";

        HtmlTableCell tc = new HtmlTableCell();
        tc.ID = "td" + tabID.ToString();

        tr.Cells.Add(tc);

        tbl.Rows.Add(tr);

        WebDataGrid wdg = new WebDataGrid();
        wdg.ID = "CustomGrd" + tabID.ToString();
        wdg.DataKeyFields = "UserFieldId";
        wdg.EnableDataViewState = true;
        wdg.EnableAjax = false;
        wdg.EnableViewState = true;
        wdg.Behaviors.CreateBehavior<Selection>();
        wdg.Behaviors.Selection.CellClickAction = CellClickAction.Row;
        wdg.Behaviors.Selection.RowSelectType = SelectType.Single;
        wdg.Behaviors.CreateBehavior<EditingCore>();
        wdg.Behaviors.EditingCore.Behaviors.CreateBehavior<CellEditing>();
        TextEditorProvider textProvider = new TextEditorProvider();
        textProvider.ID = "grdFieldValue";
        textProvider.EditorControl.ClientEvents.KeyPress = "userFieldValue_KeyPress";
        wdg.EditorProviders.Add(textProvider);
        wdg.Behaviors.CreateBehavior<Activation>();
        wdg.Behaviors.Activation.Enabled = true;

        EditingColumnSetting staticColumn = new EditingColumnSetting();
        staticColumn.ColumnKey = "UserFieldName";
        staticColumn.ReadOnly = true;

        EditingColumnSetting writeColumn = new EditingColumnSetting();
        writeColumn.EditorID = textProvider.ID;
        writeColumn.ColumnKey = "userfieldvalue";
        writeColumn.ReadOnly = false;

        wdg.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(staticColumn);
        wdg.Behaviors.EditingCore.Behaviors.CellEditing.ColumnSettings.Add(writeColumn);

        DataView dataView = new DataView(customData, "UserFieldTabId = " + MiscUtils.CheckNull("userfieldtabid", dr), null, DataViewRowState.CurrentRows);
        wdg.DataSource = dataView;
        wdg.DataBind();

        tc.Controls.Add(wdg);


        tb.Controls.Add(tbl);

        foreach (GridRecord r in wdg.Rows)
        {
            for (int i = 0; i < r.Items.Count; i++)
            {
                r.Items[i].Column.Hidden = true;
            }


            GridRecordItem gri = r.Items.FindItemByKey("UserFieldName");
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("PersonnelView_UserFieldNameColumn");
                gri.Column.VisibleIndex = 0;
                gri.Column.Width = Unit.Pixel(150);

            }

            gri = r.Items.FindItemByKey("userfieldvalue");
            if (gri != null)
            {
                gri.Column.Hidden = false;
                gri.Column.Header.Text = LanguageLoader.GetText("String_FieldValue");
                gri.Column.VisibleIndex = 1;
                gri.Column.Width = Unit.Pixel(150);
            }

        }

        ApplyPrivLevel(wdg);
    }

    #region Facility Badge
    /// <summary>
    /// Combines the split parts into one badge number. The facility is multiplied by 100000 and the
    /// badge part added, so facility 12 and badge 345 give 1200345.
    /// </summary>
    private long GetFacBadgeValue(string pBadge, string pFac)
    {
        long retVal = 0;
        long fac = NullParsers.ParseInteger(pFac);
        retVal = NullParsers.ParseInteger(pBadge);
        retVal = (fac * 100000) + retVal;
        return retVal;
    }

    /// <summary>
    /// Splits a full badge number. The last five digits, with leading zeros removed, go to the
    /// badge part and the rest to the facility. "1200345" gives badge 345 and facility 12. Four
    /// digits or fewer, such as "345", go to the badge part with facility 0. Exactly five digits
    /// leave an empty facility.
    /// </summary>
    private void SetFacBadgeString(string pFullBadge, WebNumericEditor pBadge, WebNumericEditor pFac)
    {
        int fullBadgeLength = pFullBadge.Length;

        if (fullBadgeLength > 4)
        {
            pBadge.Text = pFullBadge.Substring(fullBadgeLength - 5, 5);
            pBadge.Text = pBadge.Text.TrimStart('0');
        }
        else
        {
            pBadge.Text = pFullBadge;
        }

        if (fullBadgeLength > 4)
        {
            pFac.Text = pFullBadge.Substring(0, fullBadgeLength - 5);
        }
        else
        {
            pFac.Text = string.Format("0");
        }
    }

    /// <summary>
    /// Joins the split facility and badge parts into the Badge column and the badge box, and
    /// refreshes the controller's badge fields. It returns early when the two texts joined equal
    /// the stored badge text.
    /// </summary>
    private void FacBadgeFacilityChange()
    {
        if ((this.txtFacBadgeFacility.Text + this.txtFacBadgeBadge.Text).Equals(Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["Badge"].ToString()))
            return;
        if (Controller.bc.WriteData.Data.Tables["badge"].Rows.Count > 0)
        {
            // just combine badge number string
            long tBadge = GetFacBadgeValue(this.txtFacBadgeBadge.Text, this.txtFacBadgeFacility.Text);

            Controller.bc.WriteData.Data.Tables["badge"].Rows[0]["Badge"] = tBadge;

            txtBadgeNumber.Text = tBadge.ToString();

            // get the full string and set the right values in Badge Field values
            Controller.UpdateBadgeFields(tBadge);
        }
    }

    private void BadgeNumberLeave()
    {
    }

    private void seFacility_Leave(object sender, EventArgs e)
    {
    }
    #endregion

    #region Apb set bits

    private void lblInArea_Click(object sender, EventArgs e)
    {
        ShuntOnChange();
    }
    #endregion

    /// <summary>
    /// Toggles the selected shunt group: an active group is cleared and an inactive one is set. It
    /// then refreshes the radio buttons and logs the action with the status text from ShuntActive.
    /// Group 0 does nothing.
    /// </summary>
    protected void lnkCurrentState_OnClick(object sender, System.EventArgs e)
    {
        string strStatus = null;
        string msgShuntCode = LanguageLoader.GetText("String_Badge");
        string msgShunt = LanguageLoader.GetText("PersonnelView_ManualAlarmShunt") + " - ";
        int shuntId = Convert.ToInt32(cboShuntGroup.SelectedValue);
        if (shuntId > 0)
        {
            _controller.DelayedLookups = true;
            if (Controller.ShuntActive(shuntId, ref strStatus))
            {
                ClientData.UpdateShuntGroup((int)ShuntCode.Clear, shuntId, 0);
            }
            else
            {
                ClientData.UpdateShuntGroup((int)ShuntCode.Set, shuntId, 0);
            }
            _controller.DelayedLookups = false;

            DoCboShuntGroup_ValueChanged();
            ClientData.LogAudit(msgShuntCode, msgShunt + strStatus);
        }
    }
    /// <summary>
    /// Script calls this to find a shunt group's Active flag from "mshuntbyid". An unknown group
    /// returns false.
    /// </summary>
    [WebMethod]
    public static bool CheckShuntActive(int shunt)
    {
        bool ret = false;
        QueryParamList pmL = new QueryParamList();
        pmL.AddParam("ShuntId", DbType.Int32, shunt);
        DataSet dsResult = ClientData.GetResultSet("mshuntbyid", pmL);
        if (MiscUtils.GotData(dsResult))
        {
            ret = MiscUtils.CheckBooleanNull("Active", dsResult.Tables[0].Rows[0]);
        }
        return ret;
    }
    private void ShuntOnChange()
    {
        // check if the shunt is active - if so, shunt badge out.. other wise shut in
        string msgShuntSet;
        string msgShuntClear;

        msgShuntSet = LanguageLoader.GetText("PersonnelView_DeactivateAlarmShunts");
        msgShuntClear = LanguageLoader.GetText("PersonnelView_ActivateAlarmShunts");

        string strStatus = null;
        string msgShuntCode, msgShunt;

        msgShuntCode = LanguageLoader.GetText("String_Badge");
        msgShunt = LanguageLoader.GetText("PersonnelView_ManualAlarmShunt") + " - ";

        int shuntId = Convert.ToInt32(cboShuntGroup.SelectedValue);
        if (shuntId > 0)
        {
            int result = 0;
            Controller.ShuntActive(shuntId, ref strStatus);

            if (result != 0)
            {
                DoCboShuntGroup_ValueChanged();
                
                Controller.LogAudit(msgShuntCode, msgShunt + strStatus);
            }
        }
    }
    #region PIV Property
    /// <summary>
    /// Shows the rows for the stored badge type and stores the type in hfBadgeType. Type 0 and type
    /// 3 hide all PIV rows. Type 1 (PIV) hides facility and embossed rows and loads agency, site,
    /// series and org fields, showing the person id in hex. Type 2 (PIVI) shows only the PIVI row.
    /// The PIVI radio is offered only while adding, except for a type 2 badge.
    /// </summary>
    private void SetupPIV()
    {
        DataTable dtTab = Controller.bc.WriteData.Data.Tables["Badge"];

        int bType = MiscUtils.CheckIntNull("BadgeType", dtTab.Rows[0]);
        hfBadgeType.Value = bType.ToString();

        btnPivi.Visible = AddingNew;

        if (bType == 0)
        {
            btnStd.Checked = true;
            SiteNoRow.Style[HtmlTextWriterStyle.Display] = "none";
            PersonRow.Style[HtmlTextWriterStyle.Display] = "none";
            CredSeriesRow.Style[HtmlTextWriterStyle.Display] = "none";
            OrgRow.Style[HtmlTextWriterStyle.Display] = "none";
            PIVIRow.Style[HtmlTextWriterStyle.Display] = "none";
        }
        else if (bType == 1)
        {
            btnPiv.Checked = true;
            FacilityRow.Style[HtmlTextWriterStyle.Display] = "none";
            EmbrossRowId.Style[HtmlTextWriterStyle.Display] = "none";
            PIVIRow.Style[HtmlTextWriterStyle.Display] = "none";
            SetUpControls(txtAgencyCode, Controller.bc, "Badge", "AgencyCode");
            SetUpControls(txtSiteNo, Controller.bc, "Badge", "SiteNo");
            SetUpControls(txtCrdSeries, Controller.bc, "Badge", "Series");
            // The org combos are selected by stored index. This relies on PopulateData filling
            // both with ids 0 to 9 in order.
            cmbOrgCategory.SelectedItemIndex = Convert.ToInt16(dtTab.Rows[0]["OrgCategory"]);
            cmbPersOrg.SelectedItemIndex = Convert.ToInt16(dtTab.Rows[0]["OrgAssoc"]);
            SetUpControls(txtOrgId, Controller.bc, "Badge", "OrgId");
            IntPersPIVToHex(MiscUtils.CheckInt64Null("PersPIVId", dtTab.Rows[0]));
        }
        else if (bType == 2)
        {
            btnStd.Visible = btnPiv.Visible = false; btnPivi.Checked = btnPivi.Visible = true;
            PIVIRow.Style[HtmlTextWriterStyle.Display] = "";
            BadgeRow.Style[HtmlTextWriterStyle.Display] = "none";
            PersonRow.Style[HtmlTextWriterStyle.Display] = "none";
            OrgRow.Style[HtmlTextWriterStyle.Display] = "none";
            SiteNoRow.Style[HtmlTextWriterStyle.Display] = "none";
            CredSeriesRow.Style[HtmlTextWriterStyle.Display] = "none";
            FacilityRow.Style[HtmlTextWriterStyle.Display] = "none";
            EmbrossRowId.Style[HtmlTextWriterStyle.Display] = "none";
            ReIssueRow.Style[HtmlTextWriterStyle.Display] = "none";
        }
        else if (bType == 3)
        {

            btnStd.Checked = true;
            SiteNoRow.Style[HtmlTextWriterStyle.Display] = "none";
            PersonRow.Style[HtmlTextWriterStyle.Display] = "none";
            CredSeriesRow.Style[HtmlTextWriterStyle.Display] = "none";
            OrgRow.Style[HtmlTextWriterStyle.Display] = "none";
            PIVIRow.Style[HtmlTextWriterStyle.Display] = "none";
        }
            
    }

    /// <summary>
    /// Splits the hexadecimal PIVI text into fields by position. Characters 0–3 are the agency, 4–7
    /// the site, 8–13 the badge, 14 the series and 15 the re-issue; 16–25 are the person id, kept
    /// as text. Character 26 is the org category, 27–30 the org id and 31 the person/org
    /// association. Each field is read only when the text reaches its end, and all but the person
    /// id are turned into decimal text.
    /// </summary>
    private void DoPiviPropertySet()
    {
               int cboItemIdx = 0;

        string strFGS = txtPIVIData.Text;

        if (strFGS.Length > 3)
        {
            txtAgencyCode.Text = HexToDecimal(strFGS.Substring(0, 4));
        }

        if (strFGS.Length > 7)
        {
            txtSiteNo.Text = HexToDecimal(strFGS.Substring(4, 4));
        }

        if (strFGS.Length > 14)
        {
            txtBadgeNumber.Text = HexToDecimal(strFGS.Substring(8, 6));
        }

        if (strFGS.Length > 14)
        {
            txtCrdSeries.Text = HexToDecimal(strFGS.Substring(14, 1)).Trim();
        }

        if (strFGS.Length > 15)
        {
            seReIssue.Text = HexToDecimal(strFGS.Substring(15, 1)).Trim();
        }

        if (strFGS.Length > 25)
        {
            txtPersonId.Text = (strFGS.Substring(16, 10));
        }

        if (strFGS.Length > 26)
        {
            cboItemIdx = Convert.ToInt32(HexToDecimal(strFGS.Substring(26, 1)));
            // Combo indexes above 9 fall back to 0, because PopulateData fills only ids 0 to 9.
            cmbOrgCategory.SelectedItemIndex = cboItemIdx < 10 ? cboItemIdx : 0;
        }

        if (strFGS.Length > 30)
        {
            txtOrgId.Text = HexToDecimal(strFGS.Substring(27, 4));
        }

        if (strFGS.Length > 31)
        {
            cboItemIdx = Convert.ToInt32(HexToDecimal(strFGS.Substring(31, 1)));
            cmbPersOrg.SelectedItemIndex = cboItemIdx < 10 ? cboItemIdx : 0;
        }
    }

    /// <summary>
    /// Refreshes the PIV fields for the badge type, fills empty person id, agency and site with
    /// "0", and writes all PIV columns of the Badge row. The person id box holds hex, so "1F" is
    /// stored as 31.
    /// </summary>
    private void GetPIVData()
    {
        if (Convert.ToInt32(hfBadgeType.Value) == 2)
        {
            DoPiviPropertySet();
        }
        else if (Convert.ToInt32(hfBadgeType.Value) == 1)
        {
            UpdatePiviColumnForPiv();
        }

        if (string.IsNullOrEmpty(txtPersonId.Text))
        {
            txtPersonId.Text = "0";
        }
        if (string.IsNullOrEmpty(txtAgencyCode.Text)) txtAgencyCode.Text = "0";
        if (string.IsNullOrEmpty(txtSiteNo.Text)) txtSiteNo.Text = "0";
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["PersPIVId"] = Convert.ToInt64(txtPersonId.Text, 16);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = Convert.ToInt32(txtAgencyCode.Text);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = Convert.ToInt32(txtSiteNo.Text);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["Series"] = GetControlValue(txtCrdSeries);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgAssoc"] = GetControlValue(cmbPersOrg);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgCategory"] = GetControlValue(cmbOrgCategory);
        _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["OrgId"] = GetControlValue(txtOrgId);
    }

    /// <summary>
    /// Rebuilds the PIVI text from the boxes as padded decimal pieces: 4 digits of agency, 4 of
    /// site, 6 of badge, then series and re-issue. Agency 12, site 3, badge 4567, series 1 and
    /// re-issue 0 give "0012000300456710". Longer values are not cut, so an overlong piece shifts
    /// everything after it.
    /// </summary>
    private void UpdatePiviColumnForPiv()
    {
        if (string.IsNullOrEmpty(txtAgencyCode.Text)) txtAgencyCode.Text = "0";
        if (string.IsNullOrEmpty(txtSiteNo.Text)) txtSiteNo.Text = "0";
        string pNewPIVI = txtAgencyCode.Text.Trim().PadLeft(4, '0') + txtSiteNo.Text.Trim().PadLeft(4, '0') 
            + txtBadgeNumber.Text.Trim().PadLeft(6, '0') 
            + txtCrdSeries.Text.Trim().PadLeft(1, '0') 
            + seReIssue.Text.Trim().PadLeft(1, '0');
        txtPIVIData.Text = pNewPIVI;
    }

    /// <summary>
    /// Turns hex text of any length into decimal text, keeping decimal digits least significant
    /// first. For every hex digit, each kept digit is multiplied by 16, the carry moves up, and
    /// leftover carry adds new digits. "1A": 1 gives [1]; A gives 1×16+10 = 26, so [6,2], printed
    /// reversed as "26". Empty text gives "0".
    /// </summary>
    private string HexToDecimal(string hex)
    {
        List<int> ListDigit = new List<int> { 0 };

        string hexp = hex;

        for (int i = 0; i < hexp.Length; ++i)
        {
            char current = hexp[i];
            int currentInt = Convert.ToInt32(current.ToString(), 16);

            for (int j = 0; j < ListDigit.Count; ++j)
            {
                int digit = ListDigit[j] * 16 + currentInt;
                ListDigit[j] = digit % 10;

                currentInt = digit / 10;
            }

            while (currentInt > 0)
            {
                ListDigit.Add(currentInt % 10);
                currentInt /= 10;
            }
        }

        return new String(ListDigit.Select(d => (char)(0x30 + d)).Reverse().ToArray());
    }


    /// <summary>
    /// Shows the stored person id in uppercase hex; 31 becomes "1F". GetPIVData reads it back with
    /// base 16.
    /// </summary>
    private void IntPersPIVToHex(long intPERS)
    {
        long lngInt = Convert.ToInt64(intPERS);
        string lngInthex = "";

        lngInthex = String.Format("{0:X}", lngInt);
        txtPersonId.Text = lngInthex;
    }

    /// <summary>
    /// Reads the site box as hex and writes its decimal text to SiteNo when different, like
    /// HexPINToInt.
    /// </summary>
    private void HexSiteNoToInt()
    {
        string strPIN = txtSiteNo.Text.ToString();
        if (!string.IsNullOrEmpty(strPIN))
        {
            int intNum = int.Parse(strPIN, System.Globalization.NumberStyles.HexNumber);
            string intStringNum = intNum.ToString();

            if (!string.Compare(_controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"].ToString(), intStringNum, true).Equals(0))
            {
                _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"] = intStringNum;
            }
        }
    }

    /// <summary>
    /// Shows the stored SiteNo in uppercase hex.
    /// </summary>
    private void IntSiteNoToHex()
    {
        if (_controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            string siteNoStrNum = _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["SiteNo"].ToString();
            if (!string.IsNullOrEmpty(siteNoStrNum))
            {
                int intNum = Convert.ToInt32(siteNoStrNum);
                string hexSiteNum = String.Format("{0:X}", intNum);

                txtSiteNo.Text = hexSiteNum;
            }
        }
    }




    /// <summary>
    /// Reads the agency box as hex and writes its decimal text to AgencyCode when different.
    /// </summary>
    private void HexAgencyCodeToInt()
    {
        string strPIN = txtAgencyCode.Text.ToString();
        if (!string.IsNullOrEmpty(strPIN))
        {
            int intNum = int.Parse(strPIN, System.Globalization.NumberStyles.HexNumber);
            string intStringNum = intNum.ToString();

            if (!string.Compare(_controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"].ToString(), intStringNum, true).Equals(0))
            {
                _controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"] = intStringNum;
            }
        }
    }
    /// <summary>
    /// Rewrites a number's hex digits as decimal digits. It takes the lowest four bits each round
    /// and reverses the collected text. 0x12 (18) gives 12. The loop stops at 0 or −1.
    /// </summary>
    private long ConvertHexToInt64(long Hex)
    {
        if (Hex == 0) return 0;

        long hexNum = Hex;
        string intValue = string.Empty;

        while (hexNum != -1 && hexNum != 0)
        {
            long primeNUm = System.Convert.ToInt16(hexNum & 0x0F);
            intValue = intValue + primeNUm;
            hexNum = System.Convert.ToInt64(hexNum >> 4);
        }

        char[] location = intValue.ToCharArray();
        System.Array.Reverse(location);
        return System.Convert.ToInt64(new string(location));
    }
    /// <summary>
    /// UsePIV above 0 shows the badge type row. At 2 or more, the embossed id row is shown and the
    /// org combos are filled. The labels are fixed English text, not translated.
    /// </summary>
    private void PIVSetting()
    {
        int sUsePIV = ClientData.SystemSettings().UsePIV; //PIV
        if (sUsePIV > 0)
        {
            PIVTab.Visible = true;
            if (sUsePIV >= 1)
            {
                lblBadgeNumber.Text = "Badge Number:";
            }
            if (sUsePIV >= 2)
            {
                lblReIssue.Text = "Re-Issue:";
                EmbrossRowId.Style[HtmlTextWriterStyle.Display] = "table-row";
                lblReIssue.Text = "Re-Issue:";
                PopulateData();
            }
        }
    }

    /// <summary>
    /// Feature list for chkFeatures. Each value is one bit of the Features mask, so item order must
    /// match SetFeatures and GetFeatures, which add up the values of the selected items. The unused
    /// NewRow call adds nothing to the table.
    /// </summary>
    private DataTable PopulateElevFeaturs()
    {
        DataTable retVal = null;
        retVal = new DataTable("ElevFeaturs");
        retVal.Columns.Add("ValueMember");
        retVal.Columns.Add("DisplayMember");
        retVal.NewRow();
        retVal.Rows.Add(1, LanguageLoader.GetText("String_Standard"));
        retVal.Rows.Add(2, LanguageLoader.GetText("String_Disability"));
        retVal.Rows.Add(4, LanguageLoader.GetText("String_VIP"));
        retVal.Rows.Add(8, LanguageLoader.GetText("String_Vertigo"));
        retVal.Rows.Add(16, LanguageLoader.GetText("String_Vertigo2"));
        retVal.Rows.Add(32, LanguageLoader.GetText("String_Split_Group_Operation"));
        retVal.Rows.Add(64, LanguageLoader.GetText("String_Cart_Svc"));
        retVal.Rows.Add(128, LanguageLoader.GetText("String_CIM_override"));

        return retVal;
    }
    /// <summary>
    /// Fills the person/org association and org category combos with fixed English entries, ids 0
    /// to 9. Combo position then equals the stored code.
    /// </summary>
    private void PopulateData()
    {
        DataTable dt = new DataTable("OrgId");
        dt.Columns.AddRange(new DataColumn[] { new DataColumn("ID"), new DataColumn("Name") });
        DataRow dr = dt.NewRow();

        dr["ID"] = 0; dr["Name"] = "Not Used"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 1; dr["Name"] = "Employee"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 2; dr["Name"] = "Civil"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 3; dr["Name"] = "Pers/Org 3"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 4; dr["Name"] = "Pers/Org 4"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 5; dr["Name"] = "Pers/Org 5"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 6; dr["Name"] = "Pers/Org 6"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 7; dr["Name"] = "Pers/Org 7"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 8; dr["Name"] = "Pers/Org 8"; dt.Rows.Add(dr);
        dr = dt.NewRow();
        dr["ID"] = 9; dr["Name"] = "Pers/Org 9"; dt.Rows.Add(dr);
        DoComboEditor(dt, "Name", "ID", cmbPersOrg);

        DataTable dtCategory = new DataTable("OrgCategory");
        dtCategory.Columns.AddRange(new DataColumn[] { new DataColumn("ID"), new DataColumn("Name") });
        dr = dtCategory.NewRow();
        dr["ID"] = 0; dr["Name"] = "Not Used"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 1; dr["Name"] = "Federal Gov't Agency"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 2; dr["Name"] = "State Gov't Agency"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 3; dr["Name"] = "Commercial Enterprise"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 4; dr["Name"] = "Foreign Gov't"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 5; dr["Name"] = "Category 5"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 6; dr["Name"] = "Category 6"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 7; dr["Name"] = "Category 7"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 8; dr["Name"] = "Category 8"; dtCategory.Rows.Add(dr);
        dr = dtCategory.NewRow();
        dr["ID"] = 9; dr["Name"] = "Category 9"; dtCategory.Rows.Add(dr);
        DoComboEditor(dtCategory, "Name", "ID", cmbOrgCategory);


    }

    /// <summary>
    /// Shows the stored AgencyCode in uppercase hex.
    /// </summary>
    private void IntAgencyCodeToHex()
    {
        if (Controller.bc.WriteData.Data.Tables["Badge"].Rows.Count > 0)
        {
            string agencyCodeStrNum = Controller.bc.WriteData.Data.Tables["Badge"].Rows[0]["AgencyCode"].ToString();
            if (!string.IsNullOrEmpty(agencyCodeStrNum))
            {
                int intNum = Convert.ToInt32(agencyCodeStrNum);
                string hexAgencyCodeNum = String.Format("{0:X}", intNum);

                txtAgencyCode.Text = hexAgencyCodeNum;
            }
        }
    }
    #endregion


    /// <summary>
    /// Creates the write data's AutoAddLookupHash the first time it is asked for and returns it.
    /// </summary>
    private System.Collections.Hashtable htAutoAdd
    {
        get
        {
            if (Controller.bc.WriteData.AutoAddLookupHash == null)
                Controller.bc.WriteData.AutoAddLookupHash = new Hashtable();

            return _controller.bc.WriteData.AutoAddLookupHash;
        }
    }

    /// <summary>
    /// Uses the static "persontabs1" table when the controller has one. Otherwise it queries
    /// "persontabs". Returns null when neither has rows.
    /// </summary>
    private System.Data.DataTable GetCustomFieldTabs
    {
        get
        {
            DataTable retTB = null;

            if (Controller.bc != null)
            {
                retTB = Controller.bc.StaticData.Data.Tables["persontabs1"];
            }

            if (retTB == null)
            {
                DataSet aDataSet = ClientData.GetResultSet("persontabs");
                if (MiscUtils.GotData(aDataSet))
                {
                    retTB = aDataSet.Tables[0];
                }
            }
            return retTB;
        }
    }

    /// <summary>
    /// Removes the controller, the dedicated group keys and the photo DataSet from the session, so
    /// the next visit starts fresh. Called after a successful save and on cancel.
    /// </summary>
    private void clearSessions()
    {
        Session.Remove("Controller");
        Session.Remove("nextAccessGroupNo");
        Session.Remove("doDeleteDedicatedAccessGroup");
        Session.Remove("PhotoDataSet"); //PIV_START
    }

    protected void cboAccessGroup_ValueChanged(object sender, DropDownValueChangedEventArgs e)
    {

    }

    protected void cboAccessGroup_SelectedRowChanged(object sender, DropDownSelectionChangedEventArgs e)
    {

    }

    /// <summary>
    /// Redisplays the last valid access time in the chosen format: index 0 raw, index 1 shifted by
    /// the UTC offset.
    /// </summary>
    protected void cboTimeFormat_SelectedRowChangedEventArgs(object sender, DropDownSelectionChangedEventArgs e)
    {
        SetLastValidAccess(cboTimeFormat.SelectedItemIndex);
    }

    /// <summary>
    /// Shows and labels the four given access group columns at fixed positions and widths. Date
    /// columns use the global date-and-hour format string, matching the grid's date editors.
    /// </summary>
    private void initializegrdAccessGroupsGrid(GridRecord gr, string column0, string column1, string column2,
                                               string column3)
    {
        GridRecordItem gri = gr.Items.FindItemByKey(column0);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_Seq_No");
            gri.Column.Width = Unit.Pixel(60);
            gri.Column.VisibleIndex = 0;
        }

        gri = gr.Items.FindItemByKey(column1);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_AccessGroup");
            gri.Column.Width = Unit.Pixel(245);
            gri.Column.VisibleIndex = 1;
        }

        gri = gr.Items.FindItemByKey(column2);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("PersonnelView_ActivationDate");
            gri.Column.Width = Unit.Pixel(140);
            gri.Column.VisibleIndex = 2;

            if (gri.Column is BoundDataField)
            {
                BoundDataField gcf2 = gri.Column as BoundDataField;

                if (gcf2 != null)
                {
                    gcf2.DataFormatString = "{0:" + LanguageHelper.GLOBAL_FORMAT_DATE_HOUR + "}";
                }
            }
        }

        gri = gr.Items.FindItemByKey(column3);
        if (gri != null)
        {
            gri.Column.Hidden = false;
            gri.Column.Header.Text = LanguageLoader.GetText("String_ExpirationDate");
            gri.Column.Width = Unit.Pixel(140);
            gri.Column.VisibleIndex = 3;

            if (gri.Column is BoundDataField)
            {
                BoundDataField gcf2 = gri.Column as BoundDataField;

                if (gcf2 != null)
                {
                    gcf2.DataFormatString = "{0:" + LanguageHelper.GLOBAL_FORMAT_DATE_HOUR + "}";
                }
            }
        }
    }

    /// <summary>
    /// Turns the ActvDate, ExprDate, AGroupActivationDate and AGroupExpirationDate DateTime columns
    /// in every table from UTC to local time; null values stay null. It changes the rows in place
    /// and returns the same DataSet. Running it twice on one DataSet would shift the times twice.
    /// </summary>
    private DataSet formatedResultSet(DataSet ds)
    {
        if (ds != null && ds.Tables.Count > 0)
        {
            foreach (DataTable dt in ds.Tables)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    // apply only to the date columns
                    if (dc.DataType == typeof(System.DateTime))
                    {
                        switch (dc.ColumnName)
                        { 
                            case "ActvDate":
                                foreach (DataRow r in dt.Rows)
                                {
                                    if (r["ActvDate"] != DBNull.Value)
                                        r["ActvDate"] = Convert.ToDateTime(r["ActvDate"]).ToLocalTime();
                                }

                                break;

                            case "ExprDate":
                                foreach (DataRow r in dt.Rows)
                                {
                                    if (r["ExprDate"] != DBNull.Value)
                                        r["ExprDate"] = Convert.ToDateTime(r["ExprDate"]).ToLocalTime();
                                }

                                break;

                            case "AGroupActivationDate":
                                foreach (DataRow r in dt.Rows)
                                {
                                    if (r["AGroupActivationDate"] != DBNull.Value)
                                        r["AGroupActivationDate"] = Convert.ToDateTime(r["AGroupActivationDate"]).ToLocalTime();
                                }

                                break;

                            case "AGroupExpirationDate":
                                foreach (DataRow r in dt.Rows)
                                {
                                    if (r["AGroupExpirationDate"] != DBNull.Value)
                                        r["AGroupExpirationDate"] = Convert.ToDateTime(r["AGroupExpirationDate"]).ToLocalTime();
                                }

                                break;
                        }
                    }
                }
            }
        }
        return ds;
    }


    #region PIV_START

    /// <summary>
    /// The Photo tab, index 4, is shown only when badging is on and its option is 1.
    /// </summary>
    private void SetVisiblePhtoTab()
    {
        if (ClientData.UseBadging() && ClientData.BadgingOption() ==1)
        {
            UltraWebTab1.Tabs[4].Hidden = false;
        }
        else
        {
            UltraWebTab1.Tabs[4].Hidden = true;
        }
    }


    /// <summary>
    /// With badging on, loads the person's photo into the image as a base64 data URL and keeps the
    /// DataSet in the session for a later save. With no photo or no person id, the default icon
    /// shows and export is disabled.
    /// </summary>
    private void GetPhoto()
    {
        
       
        if (ClientData.UseBadging() && ClientData.BadgingOption() == 1)
        {
            if (Request.QueryString["personId"] != null)
            {
                DataSet photoDs = ClientData.GetPhoto(new System.Guid(Request.QueryString["personId"].ToString()));
                if (MiscUtils.GotData(photoDs))
                {
                    //storing in the session for reset/cancel back to original info.
                    Session["PhotoDataSet"] = photoDs;
                    byte[] byteData = (byte[])(photoDs.Tables[0].Rows[0]["BadgeImage"]);
                    string imageBase64Data = System.Convert.ToBase64String(byteData, 0, byteData.Length);
                    imgPhoto.ImageUrl = "data:image/png;charset=utf-8;base64," + imageBase64Data;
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

    /// <summary>
    /// Writes the session photo DataSet, including a cleared image, when it has data. Called only
    /// after the record saves.
    /// </summary>
    private void SaveBadgePhoto()
    {
        if (Session["PhotoDataSet"] != null)
        {
            DataSet photoDs = (DataSet)Session["PhotoDataSet"];
            if (MiscUtils.GotData(photoDs))
            {
                ClientData.UpdatePhoto(photoDs);
            }
        }
    }

    /// <summary>
    /// Reads the whole uploaded file into memory, puts it in BadgeImage on the person's photo row
    /// (creating the row when none exists), keeps the DataSet in the session for SaveBadgePhoto,
    /// and shows a preview. Nothing is stored until the record is saved.
    /// </summary>
    protected void lnkImportPhoto_OnClick(object sender, EventArgs e)
    {
        if (fileUploadPhoto.HasFile)
        {
            lnkExportPhoto.Enabled = true;
            System.IO.Stream stream = fileUploadPhoto.PostedFile.InputStream;

            byte[] imageData = new System.IO.BinaryReader(stream).ReadBytes((int)stream.Length);

            Guid id = System.Guid.Parse(Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["PersonID"].ToString());
            
            DataSet photoDs = ClientData.GetPhoto(id);

            DataRow rowPhoto = null;
            if (photoDs != null && photoDs.Tables[0] != null)
            {
                if (photoDs.Tables[0].Rows.Count > 0)
                {
                    rowPhoto = photoDs.Tables[0].Rows[0];
                }
                else
                {
                    rowPhoto = photoDs.Tables[0].NewRow();
                    rowPhoto["PersonID"] = id;
                    rowPhoto["ImageTypeID"] = 0; // static for now
                    photoDs.Tables[0].Rows.Add(rowPhoto);
                }
                //updating the data to badgePhoto Table;
                rowPhoto["BadgeImage"] = imageData;
                stream.Close();
                stream.Dispose();
                //storing in session to be used for update
                Session["PhotoDataSet"] = photoDs;

            }

            String s = Convert.ToBase64String(imageData, 0, imageData.Length);
            imgPhoto.ImageUrl = "data:image/png;base64," + s;
        }
    }

    /// <summary>
    /// Sets BadgeImage to DBNull in the session copy. The photo is removed only when the record is
    /// saved.
    /// </summary>
    protected void lnkClearPhoto_OnClick(object sender, EventArgs e)
    {
        lnkExportPhoto.Enabled = false;
        imgPhoto.ImageUrl = "~/Images/Personnel.ico";
        //updating ByteData of the photoDs to null, used for update when saved.
        if (Session["PhotoDataSet"] != null)
        {
            DataSet photoDs = (DataSet)Session["PhotoDataSet"];
            if (MiscUtils.GotData(photoDs))
            {
                photoDs.Tables[0].Rows[0]["BadgeImage"] = DBNull.Value;
            }
        }
        
    }

    /// <summary>
    /// Export works only when a real photo is shown, not the default icon. It redirects to the
    /// download handler with the person id.
    /// </summary>
    protected void lnkExportPhoto_OnClick(object sender, EventArgs e)
    {
        if (!imgPhoto.ImageUrl.Contains("Personnel.ico"))
        {
            if (MiscUtils.GotData(Controller.bc.WriteData.Data, Controller.bc.WriteData.MainTable))
            {
                string pPersonId = Controller.bc.WriteData.Data.Tables[Controller.bc.WriteData.MainTable].Rows[0]["personId"].ToString();

                Response.Redirect("../../DownloadFile.ashx?PersonID=" + pPersonId );

            }
        }
    }
    #endregion PIV_END

    #region FieldSecurity
    /// <summary>
    /// Screen key shared by field security, toolbar security and GetSecurityLevel.
    /// </summary>
    private static string SecreenName
    {
        get
        {
            return "Personnel";
        }
    }

    /// <summary>
    /// Registers each control with a field security key, so FieldSecurity can disable or hide
    /// controls by key. Labels share their input's key and so get the same rules. The object is
    /// kept in ViewState, so it lasts only as long as this page across its postbacks.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fs = new FieldSecurity();
        fs.ScreenKey = SecreenName;

        // tab
        fs.SetSecurityKey(lblBadgeNumber, "Badge Number");
        fs.SetSecurityKey(txtBadgeNumber, "Badge Number");
        fs.SetSecurityKey(lnkSendMobileCredential, "Send Mobile Credential");
        fs.SetSecurityKey(gboFacBadge, "Fac Badge Group");
        fs.SetSecurityKey(lblFacBadge, "Facility Code/Badge No");
        fs.SetSecurityKey(txtFacBadgeFacility, "Facility Code/Badge No");
        fs.SetSecurityKey(txtFacBadgeBadge, "Facility Code/Badge No");
        fs.SetSecurityKey(lblFirstName, "First Name");
        fs.SetSecurityKey(txtFirstName, "First Name");
        fs.SetSecurityKey(lblLastName, "Last Name");
        fs.SetSecurityKey(txtLastName, "Last Name");
        fs.SetSecurityKey(lblMiddleName, "Middle Name");
        fs.SetSecurityKey(txtMiddleName, "Middle Name");
        fs.SetSecurityKey(lblHolidayCalendar, "Holiday Calendar");
        fs.SetSecurityKey(cboHolidayCalendar, "Holiday Calendar");

        fs.SetSecurityKey(lblBadgeUseLimit, "Badge Use Limit");
        fs.SetSecurityKey(seBadgeUseLimit, "Badge Use Limit");
        fs.SetSecurityKey(lblAccessTime, "Access Time");
        fs.SetSecurityKey(seAccessTime, "Access Time");

        fs.SetSecurityKey(txtPersonId, "Person Id PIV");
        fs.SetSecurityKey(lblPersonId, "Embossed Id PIV");
        fs.SetSecurityKey(lblPersOrg, "Pers Org");
        fs.SetSecurityKey(cmbPersOrg, "Pers Org");
        fs.SetSecurityKey(lblOrgCategory, "Org Category");
        fs.SetSecurityKey(cmbOrgCategory, "Org Category");
        fs.SetSecurityKey(lblOrdId, "Org Id");
        fs.SetSecurityKey(txtOrgId, "Org Id");
        
        fs.SetSecurityKey(lblActivationDate, "Activation Date");
        fs.SetSecurityKey(deActivationDate, "Activation Date");
        fs.SetSecurityKey(ActivationDateCalendarView, "Activation Date");
        fs.SetSecurityKey(lblExpirationDate, "Expiration Date");
        fs.SetSecurityKey(deExpirationDate, "Expiration Date");
        fs.SetSecurityKey(ExpirationDateCalendarView, "Expiration Date");
        
        fs.SetSecurityKey(lblFacility, "Facility");
        fs.SetSecurityKey(seFacility, "Facility");
        fs.SetSecurityKey(lblSiteNo, "Site No");
        fs.SetSecurityKey(txtSiteNo, "Site No");
        fs.SetSecurityKey(lblAgencyCell, "Agency Code");
        fs.SetSecurityKey(txtAgencyCode, "Agency Code");
        fs.SetSecurityKey(lblReIssue, "Re-Issue");
        fs.SetSecurityKey(seReIssue, "Re-Issue");
        fs.SetSecurityKey(lblCrdSeries, "Credential. Series");
        fs.SetSecurityKey(txtCrdSeries, "Credential. Series");
        fs.SetSecurityKey(lblEmbossedID, "Embossed ID");
        fs.SetSecurityKey(txtEmbossedID, "Embossed ID");
        fs.SetSecurityKey(lblPINCode, "PIN Code");
        fs.SetSecurityKey(txtPINCode, "PIN Code");
        fs.SetSecurityKey(lblTELRATIXPermissions, "TELRATIX Permissions");
        fs.SetSecurityKey(cboTELRATIXPermissions, "TELRATIX Permissions");

        fs.SetSecurityKey(chkEnabled, "Enabled");
        fs.SetSecurityKey(chkStayonPanel, "Stay on Panel");
        fs.SetSecurityKey(chkTracked, "Tracked");
        fs.SetSecurityKey(chkInitialDownload, "InitialDownload");
        fs.SetSecurityKey(chkEscorted, "Escorted");
        fs.SetSecurityKey(chkVehicleTag, "Vehicle Tag");
        fs.SetSecurityKey(chkSupervisor, "Supervisor Option");
        fs.SetSecurityKey(chkExcludeFromPrivacyMode, "ExcludeFromPrivacyMode");
        fs.SetSecurityKey(chkFirstInControl, "First-In Control");

        fs.SetSecurityKey(gboLastValidAccess, "Last Valid Access");
        fs.SetSecurityKey(lblAt, "At");
        fs.SetSecurityKey(txtAt, "At");
        fs.SetSecurityKey(lblOn, "On");
        fs.SetSecurityKey(lblOn, "On");

        // acess groups tab
        fs.SetSecurityKey(grdAccessGroups, "Access Groups Grid");
        fs.SetSecurityKey(AGroupActivationDateCalendarView, "Access Groups Grid");
        fs.SetSecurityKey(AGroupExpirationDateCalendarView, "Access Groups Grid");
        fs.SetSecurityKey(chkDedicatedAccess, "Dedicated Access");
        fs.SetSecurityKey(lblAccessGroupName, "Access Group Name");
        fs.SetSecurityKey(txtAccessGroupName, "Access Group Name");
        fs.SetSecurityKey(accessGroupTree, "Dedicated AG Tree");

        // control tab
        fs.SetSecurityKey(gboApbControl, "Apb Control");
        fs.SetSecurityKey(chkDurationUse, "Duration Use");
        fs.SetSecurityKey(rbSetINOUTonNextUse, "Set IN/OUT on Next Use");
        fs.SetSecurityKey(rbAPBOut, "APB Out");
        fs.SetSecurityKey(rbAPBIn, "APB IN");
        fs.SetSecurityKey(rbExemptfromAPB, "Exempt from APB");
        fs.SetSecurityKey(lblInArea, "In Area");
        fs.SetSecurityKey(cboInArea, "In Area");
        fs.SetSecurityKey(chkExemptfromAPBAreaChecking, "Exempt from APB Area Checking");

        fs.SetSecurityKey(gboAlarmShuntControl, "Alarm Shunt Control");
        fs.SetSecurityKey(lblShuntGroup, "Shunt Group");
        fs.SetSecurityKey(cboShuntGroup, "Shunt Group");
        fs.SetSecurityKey(chkShuntByDesignatedReader, "Shunt By Designated Reader");
        fs.SetSecurityKey(lnkCurrentState, "Current State");
        fs.SetSecurityKey(rbInactive, "Inactive");
        fs.SetSecurityKey(rbShunting, "Shunting");

        fs.SetSecurityKey(gboCategoryCounters, "Category Counters");
        fs.SetSecurityKey(chkCategory1, "Category 1");
        fs.SetSecurityKey(chkCategory2, "Category 2");
        fs.SetSecurityKey(chkCategory3, "Category 3");
        fs.SetSecurityKey(chkCategory4, "Category 4");
        fs.SetSecurityKey(chkCategory5, "Category 5");
        fs.SetSecurityKey(chkCategory6, "Category 6");
        fs.SetSecurityKey(chkCategory7, "Category 7");
        fs.SetSecurityKey(chkCategory8, "Category 8");
        fs.SetSecurityKey(chkCategory9, "Category 9");
        fs.SetSecurityKey(chkCategory10, "Category 10");
        fs.SetSecurityKey(chkCategory11, "Category 11");
        fs.SetSecurityKey(chkCategory12, "Category 12");
        fs.SetSecurityKey(chkCategory13, "Category 13");
        fs.SetSecurityKey(chkCategory14, "Category 14");
        fs.SetSecurityKey(chkCategory15, "Category 15");
        fs.SetSecurityKey(chkCategory16, "Category 16");

        //personal
        fs.SetSecurityKey(lblSocSecNum, "Soc Sec #");
        fs.SetSecurityKey(txtSocSecNum, "Soc Sec #");
        fs.SetSecurityKey(lblCompanyID, "Company");
        fs.SetSecurityKey(cboCompanyID, "Company");
        fs.SetSecurityKey(lblDepartment, "Department");
        fs.SetSecurityKey(cboDepartment, "Department");
        fs.SetSecurityKey(lblLocation, "Location");
        fs.SetSecurityKey(cboLocation, "Location");
        fs.SetSecurityKey(lblHireDate, "Hire Date");
        fs.SetSecurityKey(deHireDate, "Hire Date");
        fs.SetSecurityKey(HireDateCalendarView, "Hire Date");
        fs.SetSecurityKey(lblSupervisor, "Supervisor");
        fs.SetSecurityKey(cboSupervisor, "Supervisor");
        fs.SetSecurityKey(lblDateofBirth, "Date of Birth");
        fs.SetSecurityKey(deDateofBirth, "Date of Birth");
        fs.SetSecurityKey(DateofBirthCalendarView, "Date of Birth");
        fs.SetSecurityKey(lblPhone, "Phone");
        fs.SetSecurityKey(txtPhone, "Phone");
        fs.SetSecurityKey(lblGender, "Gender");
        fs.SetSecurityKey(cboGender, "Gender");
        fs.SetSecurityKey(lblPhoneExt, "Phone Ext.");
        fs.SetSecurityKey(txtPhoneExt, "Phone Ext.");
        fs.SetSecurityKey(lblMiddleNamePersonal, "Middle Name");
        fs.SetSecurityKey(txtMiddleNamePersonal, "Middle Name");
        fs.SetSecurityKey(lblVehicleMake, "Vehicle/Make");
        fs.SetSecurityKey(txtVehicleMake, "Vehicle/Make");
        fs.SetSecurityKey(lblLicensePlate, "License Plate");
        fs.SetSecurityKey(txtLicensePlate, "License Plate");
        fs.SetSecurityKey(lblRemarks, "Remarks");
        fs.SetSecurityKey(txtRemarks, "Remarks");

        //badging
        fs.SetSecurityKey(WebGroupBox1, "Badging");

        fs.SetSecurityKey(lblDefaultFloor, "Default Floor");
        fs.SetSecurityKey(seDefaultFloor, "Default Floor");
        fs.SetSecurityKey(lblDoor, "Elevetor Door");
        fs.SetSecurityKey(cboElevetorDoorType, "Elevetor Door");
        fs.SetSecurityKey(gbFeatures, "Features");

        fs.SetSecurityKey(lblPartitionGroup, "Partition Groups");
        fs.SetSecurityKey(cboPartitionGroup, "Partition Groups");
        // save in session for  addtion security checks
        ViewState["fieldSecurity"] = fs;
    }

    /// <summary>
    /// Starts from the screen-level security. When the object has any partition restriction above 0
    /// for this screen type, SecurityExceptionLevel is used instead.
    /// </summary>
    public static int GetSecurityLevel(string caObjectId, int screenDeviceType)
    {
        int nSecurityLevel = BasePage.GetSecurityLevel(SecreenName);

        if (!string.IsNullOrEmpty(caObjectId) && BasePage.GetRestrictionLevel(screenDeviceType, caObjectId) > 0)
            nSecurityLevel = SecurityExceptionLevel;

        return nSecurityLevel;
    }
    #endregion

    /// <summary>
    /// Gives a new badge a random mobile credential number and locks or hides the fields that do
    /// not apply to it, matching the "mc" branch in Page_Load.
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
    /// Fills 8 random bytes, clears the top four bits and shifts right once, so the result fits in
    /// a non-negative long below 2^59. All bytes 0xFF give 0x07FFFFFFFFFFFFFF = 576460752303423487.
    /// The number goes to the controller and the badge box, and the type becomes 3. On an exception
    /// nothing further is set.
    /// </summary>
    private void NewMobileCredential()
    {
        try
        {
            byte[] mc = new byte[8];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(mc);
            }
            ulong mcId = BitConverter.ToUInt64(mc, 0);
            mcId &= 0x0FFFFFFFFFFFFFFFUL;
            mcId >>= 1;
            Controller.Badge = _controller.Badge = (long)mcId;
            txtBadgeNumber.Text = mcId.ToString();
            hfBadgeType.Value = "3";
        }
        catch(Exception ex)
        {

        }
    }
}
