/*
 * Builds a grid-and-detail editing screen for personnel and badge records on top of
 * PluginGridNoNameTabBase. The constructor creates the designer controls, then, outside design
 * mode, sets tab and control visibility from ClientData settings, fills lookups and attaches
 * value-change handlers. A batch button is added to the base buttons through CustomButtons and
 * handled in HandleButtonClick, and SetButtonState keeps its state in line with the screen
 * security level, edit mode and the button's own field security level. The find code reads a saved
 * comma-separated value list for each search type and appends those values to the value combo,
 * turning facility entries into numbers first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Logging;
using VelriRex.Messaging;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using CardAccess.Settings;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using VelriRex.KnownObjects;
using VelriRex.Paging;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;


namespace VelriRex.Personnel
{
    public partial class PersonnelView : PluginGridNoNameTabBase
    {
        /// <summary>
        /// Assigned in the constructor only after InitializeComponent, so the error handlers below
        /// check it for null before logging.
        /// </summary>
        protected ILog Log;

        private bool hidePinCode;
        private bool hideSSN;
        private bool bPinChanged;
        private bool bSSNChanged;
        private bool shuntEnableDisable;
        private int badgeType;
        private bool isPIVI;
        private bool isPIV;
        private int nextAccessGroupNo;
        private int pinCodeLength;
        private int preAccessGroupNo;
        private string dedicatedAccessGroupName;
        private DataSet dsAG;
        private bool _showMobileCredentials;
        protected DataSet BadgeFormats;
        /// <summary>
        /// Replaced by a new instance on every read of CustomButtons. It stays null until the first
        /// read, and while it is null SetButtonState leaves the batch button alone.
        /// </summary>
        private CustomButtonInfo downloadBtn;
        private Timer timerDiffTZWaring;
        private int securityLevelPartitionFind;
        private bool partitionFindSecurityLevelLoaded;
        private int securityLevelFacBadgeButton;
        private bool facBadgeButtonSecurityLevelLoaded;
        private int securityLevelBadgeField;
        private bool badgeFieldSecurityLevelLoaded;
        private bool badgeNumberChanged;
        private bool pivDataChanged;
        private bool findingAll;
        private long badgeBeforeNew;
        private int facilityBeforeNew;
        private bool settingDedicatedAccess;
        private bool doDeleteDedicatedAccessGroup;
        private bool checkDuplicatDedicatedAG;
        private int deleteDedicatedAccessGroupNo;
        private DataTable fieldID;
        private DataTable noYesDataTable;
        private DataTable holidayCalendarDataTable;
        private DataTable shuntGroupDataTable;
        private DataTable locationDataTable;
        private DataTable accessGroupTable;
        private DataTable companyDataTable;
        private DataTable departmentDatatable;
        private DataTable inAreaDataTable;
        private bool customFieldsAreSetup;
        private int customTabCount;
        private bool bIgnoreChange;
        private bool facBadgeError;
        private bool _badgetPaste;
        private bool pinNotVerified;
        private bool ssnNotVerified;
        private PagedItemResultDataSet pagedItemResultList;
        private IBadging badgingView;
        private Guid badgeObjectId;
        private bool aPBChanged;
        private bool aPBAreaChanged;
        private int aPBArea;
        private int facility;
        private long badge;
        private int accessGroupNo;
        private int showAgrpNo;
        private string agrpName;
        private string badgeName;
        private DataSet accessGroupDataSet;
        private DataSet checkDedicatedAG;
        private DataTable data;
        private SubscriberObject subscriber;
        /// <summary>
        /// Public field rather than a property, so any holder of the view can replace or stop this
        /// timer.
        /// </summary>
        public Timer privacyNotifyTimer;
        private DataTable _tableBackup;
        private QuickSearch quickSearch;
        private bool isPartitionChanged;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls from here on are only usable after InitializeComponent has run
        /// in the constructor.
        /// </summary>
        private UCAccessGroupTree ucAccessGroupTree1;
        private UltraLabel lblLastName;
        private UltraTextEditor txtLastName;
        private UltraLabel lblMiddleName;
        private UltraTextEditor txtMiddleName;
        private UltraLabel lblFirstName;
        private UltraTextEditor txtFirstName;
        private UltraTextEditor txtBadgeNumber;
        private UltraLabel lblBadgeNumber;
        private UltraTextEditor txtEmbossedID;
        private UltraLabel lblEmbossedID;
        private UltraLabel lblFacility;
        private UltraNumericEditor seFacility;
        private UltraCheckEditor chkVehicleTag;
        private UltraCheckEditor chkInitialDownload;
        private UltraCheckEditor chkStayonPanel;
        private UltraCheckEditor chkEscorted;
        private UltraCheckEditor chkTracked;
        private UltraCheckEditor chkEnabled;
        private UltraNumericEditor seAccessTime;
        private UltraLabel lblAccessTime;
        private UltraTextEditor txtPINCode;
        private UltraLabel lblPINCode;
        private UltraNumericEditor seReIssue;
        private UltraLabel lblReIssue;
        private UltraNumericEditor seBadgeUseLimit;
        private UltraLabel lblBadgeUseLimit;
        private UltraLabel lblExpirationDate;
        private UltraDateTimeEditor deExpirationDate;
        private UltraLabel lblActivationDate;
        private UltraDateTimeEditor deActivationDate;
        private UltraLabel lblHolidayCalendar;
        private PagingComboEditor cboHolidayCalendar;
        private UltraTabPageControl tpAccessGroups;
        private UltraTabControl tcAccessGroups;
        private UltraTabPageControl tpAccessGroupsDet;
        private UltraTabPageControl tpDedicatedAccess;
        private UltraTabPageControl tpControl;
        private UltraTabPageControl tpPersonal;
        private UltraTabPageControl tpElevetor;
        private UltraGrid grdAccessGroups;
        private UltraButton btnDeleteAG;
        private UltraButton btnNewAG;
        private PagingComboEditor cboAccessGroup;
        private UltraGroupBox gboApbControl;
        private RadioButton rbExemptfromAPB;
        private RadioButton rbAPBIn;
        private RadioButton rbAPBOut;
        private RadioButton rbSetINOUTonNextUse;
        private UltraCheckEditor chkDurationUse;
        private Panel panel1;
        private UltraCheckEditor chkExemptfromAPBAreaChecking;
        private PagingComboEditor cboInArea;
        private UltraLabel lblInArea;
        private UltraGroupBox gboAlarmShuntControl;
        private UltraLabel lblCurrentState;
        private UltraCheckEditor chkShuntByDesignatedReader;
        private PagingComboEditor cboShuntGroup;
        private UltraLabel lblShuntGroup;
        private Panel panel2;
        private RadioButton rbShunting;
        private RadioButton rbInactive;
        private UltraGroupBox gboCategoryCounters;
        private UltraCheckEditor chkCategory16;
        private UltraCheckEditor chkCategory15;
        private UltraCheckEditor chkCategory14;
        private UltraCheckEditor chkCategory13;
        private UltraCheckEditor chkCategory12;
        private UltraCheckEditor chkCategory11;
        private UltraCheckEditor chkCategory10;
        private UltraCheckEditor chkCategory9;
        private UltraCheckEditor chkCategory8;
        private UltraCheckEditor chkCategory7;
        private UltraCheckEditor chkCategory6;
        private UltraCheckEditor chkCategory5;
        private UltraCheckEditor chkCategory4;
        private UltraCheckEditor chkCategory3;
        private UltraCheckEditor chkCategory2;
        private UltraCheckEditor chkCategory1;
        private UltraLabel lblLocation;
        private PagingComboEditor cboLocation;
        private UltraLabel lblDepartment;
        private PagingComboEditor cboDepartment;
        private UltraLabel lblHireDate;
        private UltraDateTimeEditor deHireDate;
        private UltraLabel lblCompanyID;
        private PagingComboEditor cboCompanyID;
        private UltraTextEditor txtSocSecNum;
        private UltraLabel lblSocSecNum;
        private UltraTextEditor txtMiddleNamePersonal;
        private UltraLabel lblMiddleNamePersonal;
        private UltraTextEditor txtRemarks;
        private UltraLabel lblRemarks;
        private UltraTextEditor txtLicensePlate;
        private UltraLabel lblLicensePlate;
        private UltraTextEditor txtVehicleMake;
        private UltraLabel lblVehicleMake;
        private UltraTextEditor txtPhoneExt;
        private UltraLabel lblPhoneExt;
        private UltraTextEditor txtPhone;
        private UltraLabel lblPhone;
        private UltraLabel lblGender;
        private StaticPagingComboEditor cboGender;
        private UltraLabel lblSupervisor;
        private PagingComboEditor cboSupervisor;
        private UltraLabel lblDateofBirth;
        private UltraDateTimeEditor deDateofBirth;
        private UltraCheckEditor chkDedicatedAccess;
        private UltraTextEditor txtAccessGroupName;
        private UltraLabel lblAccessGroupName;
        private PagingComboEditor cboGetTemplate;
        private UltraLabel lblGetTemplate;
        private UltraButton btnLegacyCheck;
        private UltraTabPageControl tpCustom;
        private UltraGrid grdCustom;
        private UltraGroupBox gboFacBadge;
        private UltraTextEditor txtFacBadgeBadge;
        private UltraTextEditor txtFacBadgeFacility;
        private UltraLabel lblFacBadge;
        private UltraLabel lblTELRATIXPermissions;
        private PagingComboEditor cboTELRATIXPermissions;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem showEventsToolStripMenuItem;
        private UltraTabPageControl tpBadging;
        private UltraTabControl tcBadge;
        private UltraTabPageControl tsStd;
        private UltraTabPageControl tsPIV;
        private Panel pnlName;
        private UltraTextEditor txtBadgeCredential;
        private UltraLabel lblBadgeCredential;
        private UltraLabel lblSiteNo;
        private UltraTextEditor txtAgencyCode;
        private UltraLabel lblAgencyCode;
        private UltraTextEditor txtPIVPersonId;
        private UltraLabel lblPIVPersonId;
        private UltraNumericEditor sePIVReIssue;
        private UltraLabel lblPIVReIssue;
        private UltraNumericEditor seCredentialSeries;
        private UltraLabel lblCredentialSeries;
        private UltraCheckEditor chkSupervisor;
        private UltraCheckEditor chkFirstIn;
        private PictureBox pbPhoto;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraExpandableGroupBox gboFind;
        private Panel panel3;
        private UltraComboEditor cboField;
        private UltraLabel lblField;
        private UltraLabel lblPartitionFind;
        private RadioButton rbAll;
        private RadioButton rbFind;
        private UltraComboEditor cboValue;
        private UltraComboEditor cboPartitionFind;
        private UltraLabel lblValue;
        private UltraExpandableGroupBoxPanel ExpGrpBxPnl;
        private UltraButton btnFind;
        private UltraButton btnShowAll;
        private ContextMenuStrip cmBatchModify;
        private ToolStripMenuItem mnuBatchModify;
        private ToolStripMenuItem mnuBatchDelete;
        private UltraLabel lblOrgCategory;
        private PagingComboEditor cboOrgCategory;
        private UltraLabel lblPersOrg;
        private PagingComboEditor cboPersOrg;
        private UltraTextEditor txtOrgId;
        private UltraLabel lblOrgId;
        private UltraButton btnFacBadge;
        private UltraToolTipManager ttMgr;
        private UltraTextEditor txtSiteNo;
        private ContextMenuStrip cmAccessList;
        public ToolStripMenuItem mnuShowAccessList;
        private Panel pnlBadging;
        private UltraTabPageControl tsPIVI;
        private UltraTextEditor txtPiviData;
        private UltraLabel lblPiviData;
        private UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager tbmPersonnel;
        private UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _PluginBase_Toolbars_Dock_Area_Top;
        private UltraLabel lblDefaultFloor;
        private UltraGroupBox gbFeatures;
        private UltraCheckEditor chkFeature8;
        private UltraCheckEditor chkFeature7;
        private UltraCheckEditor chkFeature6;
        private UltraCheckEditor chkFeature5;
        private UltraCheckEditor chkFeature4;
        private UltraCheckEditor chkFeature3;
        private UltraCheckEditor chkFeature2;
        private UltraCheckEditor chkFeature1;
        private UltraComboEditor cboElevetorDoorType;
        private UltraLabel lblDoor;
        private UltraNumericEditor seDefaultFloor;
        private UltraButton btnPhoneBadgeEmail;
        private UltraCheckEditor chkExcludeFromPrivacyMode;
        private UltraButton btnNewMobileCredential;
        private Panel panel4;
        private Panel pnlDifferentTimeZoneWarningMsg;
        private Label lblDifferentTimeZoneWarningMsg;
        private Panel panel5;
        private UltraLabel lblPartitionInfo;

        /// <summary>
        /// Set to 10 in the constructor, like the other fields below, instead of at its
        /// declaration.
        /// </summary>
        private int MAX_VALUE_TO_CACHE;
        private string badgeRange;
        private ArrayList customTabs;
        private string customTabPagePreName;
        private string customGridPreName;
        private bool _firstLaunch;
        /// <summary>
        /// Being readonly, it can only be set in the constructor, which gives it the badging
        /// assembly file name.
        /// </summary>
        private readonly string badgingAssemblyFileName;
        /// <summary>
        /// Created empty in the constructor before SetResultFieldMappings runs in the non-design
        /// branch, so that call always finds a dictionary.
        /// </summary>
        private Dictionary<string, PagedItemResultField> resultFieldMappings;
        private string name;
        private string pivBadge;

        /// <summary>
        /// Fields are set first, then InitializeComponent creates the controls, and only then does
        /// the rest of setup touch them. Reordering these steps would reference controls that do
        /// not exist yet.
        /// </summary>
        public PersonnelView()
        {
            MAX_VALUE_TO_CACHE = 10;
            badgeRange = string.Empty;
            customTabs = new ArrayList();
            customTabPagePreName = "tpCustom"; // Do not change this value
            customGridPreName = "grdCustom"; // Do not change this value
            _firstLaunch = true;
            badgingAssemblyFileName = "CardAccess.Badging.Badging3000.dll";
            resultFieldMappings = new Dictionary<string, PagedItemResultField>();

            name = string.Empty;
            // The same "0" is written again through the PIVBadge property later, once the controls
            // exist.
            pivBadge = "0";
            InitializeComponent();
            Log = Logger.GetLogger<PersonnelView>();
            ScreenDeviceType = 9;
            // All control configuration and ClientData lookups are skipped when the designer hosts
            // the control.
            if (DesignMode == false)
            {
                // The holiday calendar combo and its label are shown or hidden together, each by
                // its own call to ClientData.UseHol().
                cboHolidayCalendar.Visible = ClientData.UseHol();
                lblHolidayCalendar.Visible = ClientData.UseHol();
                // The two shunt state radio buttons start disabled and the all/find radio buttons
                // start hidden. Nothing in this constructor turns them back on.
                rbInactive.Enabled = false;
                rbShunting.Enabled = false;
                rbAll.Visible = false;
                rbFind.Visible = false;
                ClearLastChange();

                // This combo alone among the lookups here is switched to no caching.
                cboSupervisor.NoCaching = true;

                // Wired in code rather than in the designer, so the handler is attached only at
                // run time.
                seFacility.Leave += seFacility_Leave;
                caGrid.Text = string.Empty;
                // The grid key field is copied from the base class KeyFieldName, so rows are
                // identified by the same key the base uses.
                caGrid.KeyFieldName = KeyFieldName;

                btnLegacyCheck.Visible = false;
                cboTELRATIXPermissions.Visible = false;
                lblTELRATIXPermissions.Visible = false;

                // The badge tab control uses a custom property-page style, and both PIV tabs start
                // hidden, which leaves only the standard badge tab visible.
                tcBadge.Style = UltraTabControlStyle.PropertyPageCustom;
                tsPIV.Tab.Visible = false;
                tsPIVI.Tab.Visible = false;
                PIVBadge = "0";

                // Language text, cleared controls, no-edit mode and disabled badge buttons are
                // applied in this order before any data-driven setup.
                SetLanguageResource();
                NullControls();
                SetupControlsForEdit(EditModeType.None);
                DoSetBadgeButtons(false);
                // Dedicated access, template selection, custom fields and the facility/badge group
                // all start hidden, whatever the settings.
                tpDedicatedAccess.Tab.Visible = false;
                lblGetTemplate.Visible = false;
                cboGetTemplate.Visible = false;
                tpCustom.Tab.Visible = false;
                gboFacBadge.Visible = false;
                EnableFacBadgeControl();
                PINCodeSSNSetup();
                gboCategoryCounters.Visible = ClientData.UseCatCounters();
                // Badging and the two field mappings are set up before PopulateFieldList and
                // LoadPartitionFind fill the find combos.
                InitializeBadging();
                SetFieldMappings();
                SetResultFieldMappings();


                chkVehicleTag.Visible = ClientData.TagType().Equals(1);
                chkFirstIn.Visible = ClientData.UseMultiApb();

                PopulateFieldList();
                LoadPartitionFind(cboPartitionFind);

                ToolTipsControl();

                // Change tracking is attached to the controls in scMain.Panel2 only after
                // everything above has set their initial values.
                SetupValueChangeEvents(scMain.Panel2);

                // The badge text box accepts no more characters than ClientData.BadgeLen()
                // returns.
                txtBadgeNumber.MaxLength = ClientData.BadgeLen();
                txtBadgeNumber.Focus();

                // Both date editors get the same mask: the "{LOC}" prefix followed by the shared
                // date-and-hour format.
                deActivationDate.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR;
                deExpirationDate.MaskInput = "{LOC}" + LanguageHelper.GLOBAL_ULTRA_FORMAT_DATE_HOUR;

                // The elevator tab is hidden unless software elevator control is configured. If it
                // is configured, the tab keeps its designer visibility.
                var elevCtrlConfigured = HasConfiguredSoftwareElevCtrl();
                if (!elevCtrlConfigured)
                {
                    tpElevetor.Tab.Visible = false;
                }
                // Exactly one find interface is shown. With quick search on, the find group box is
                // hidden, quick search is built, and the toolbar's "Find" tool is hidden. With it
                // off, only the group box stays.
                gboFind.Visible = (ClientData.ShowQuickSearch()==false);

                if (ClientData.ShowQuickSearch())
                {
                    SetupQuickSearch();
                    tbmPersonnel.Tools["Find"].SharedProps.Visible = false;
                }

            }

        }

        #region ViewProperties
        // Properties
        public GotPersonType GotPerson { get; set; }
        /// <summary>
        /// Callbacks set by the owning host. Any of them may be null, and of these only
        /// OwnerSetButtonState is called in this file, after a null check.
        /// </summary>
        public SetupDataGridType OwnerSetupDataGrid { get; set; }
        public SetupDataSetGridType OwnerSetupDataSetGrid { get; set; }
        public OwnerClearDataSetGridType OwnerClearDataSetGrid { get; set; }
        public OwnerSetButtonStateType OwnerSetButtonState { get; set; }
        public UpdateCurrentPagedListItemType UpdateCurrentPagedListItem { get; set; }
        public OwnerRefreshGridType OwnerRefreshGrid { get; set; }
        public OwnerFocusGridType OwnerFocusGrid { get; set; }
        public OwnerEnableGridType OwnerEnableGrid { get; set; }
        #endregion

        /// <summary>
        /// Always true, so the base class offers the events context menu on this screen.
        /// </summary>
        protected override bool ShowEventsContextMenu
        {
            get { return true; }
        }

        /// <summary>
        /// This column name and the facility one below are fixed strings handed to the base class,
        /// so they must match the grid's column names exactly.
        /// </summary>
        protected override string BadgeColumn
        {
            get
            {
                return "Badge No";
            }
        }

        protected override string FacilityColumn
        {
            get
            {
                return "Facility";
            }
        }

        /// <summary>
        /// Declared for subscribers, but nothing in this file raises it.
        /// </summary>
        public event EventHandler ApplyToolbarSubPriv;

       
        
        /// <summary>
        /// The base handles its own keys first. The "BatchButton" key matches the ButtonKey
        /// assigned in CustomButtons.
        /// </summary>
        public override void HandleButtonClick(string buttonKey)
        {
            base.HandleButtonClick(buttonKey);
            switch (buttonKey)
            {
                case "BatchButton":
                    // After the batch operation, caEventArgs is cleared and FindPersonnel is
                    // called with no search type, no criteria and false, before the changes-made
                    // controls are updated.
                    BatchModify();
                    caEventArgs = null;
                    FindPersonnel(PersonnelSearchType.None, null, false);
                    UpdateChangesMadeControls();
                    break;
            }
        }

        /// <summary>
        /// The base updates its buttons first. The owner then gets the edit flag, whether a grid
        /// row is active, and the base insert mode.
        /// </summary>
        protected override void SetButtonState(bool pEdit)
        {
            base.SetButtonState(pEdit);
            if (OwnerSetButtonState != null)
            {
                bool bRowSelected = (caGrid.ActiveRow != null);
                OwnerSetButtonState(pEdit, bRowSelected, base.InsertMode);

            }
            if (downloadBtn != null)
            {
                // The bitwise | is evaluated before ?:, so the button is disabled when the screen
                // is read-only or in edit mode. For example, not read-only with pEdit true gives
                // Disabled, and not read-only with pEdit false gives Enabled.
                downloadBtn.ButtonState = SecurityLevel.Equals((int)ScreenSecurityLevel.ReadOnly) | pEdit ? MenuItemDisplayState.Disabled : MenuItemDisplayState.Enabled;
                // The field security level then has the final say. Full access, read-only and
                // hidden each overwrite the state chosen just above.
                EnableBatchModifyButton();

            }
        }
        
        ///<summary>
        /// Getting the corresponding security level
        ///</summary>
        private void EnableBatchModifyButton()
        {
            // Looks up the level by the button key "BatchButton". A level that matches none of the
            // three checks below leaves the state set in SetButtonState unchanged. It is only
            // called when downloadBtn is not null.
            int secLevel = GetSecurityLevel(downloadBtn.ButtonKey);

            if(secLevel == (int)FieldSecurityLevel.FullAccess)
            {
                downloadBtn.ButtonState = MenuItemDisplayState.Enabled;
                return;
            }

            if (secLevel == (int)FieldSecurityLevel.ReadOnly)
            {
                downloadBtn.ButtonState = MenuItemDisplayState.Disabled;
                return;
            }

            if(secLevel == (int)FieldSecurityLevel.Hidden)
            {
                downloadBtn.ButtonState = MenuItemDisplayState.Visible;
            }
        }
        /// <summary>
        /// Each read copies the base buttons (none if the base returns null), then appends a fresh
        /// batch button and stores it in downloadBtn. Later state changes only reach the most
        /// recently created instance.
        /// </summary>
        public override CustomButtonInfo[] CustomButtons
        {
            get
            {
                CustomButtonInfo[] custButtons = base.CustomButtons;
                List<CustomButtonInfo> customButtonlist = new List<CustomButtonInfo>();
                if (custButtons != null)
                {
                    customButtonlist.AddRange(custButtons);
                }
                downloadBtn = new CustomButtonInfo();
                downloadBtn.ButtonKey = "BatchButton";
                downloadBtn.CaptionKey = "PersonnelView_Batch";
                downloadBtn.SmallImageKey = "batch";
                customButtonlist.Add(downloadBtn);
                return customButtonlist.ToArray();
            }
        }

        #region Find
         /// <summary>
         /// Errors while reading or adding values are logged and swallowed, so a bad saved value
         /// never stops the find panel from loading.
         /// </summary>
         private void ReadFindCriteriaRegValue(PersonnelSearchType type)
        {
            try
            {
               
                string regValue = string.Empty;

                // Each search type uses its own enum name as the registry value name. ALL, or any
                // type not listed, leaves regValue empty, so nothing is added.
                switch (type) 
                {
                    case  PersonnelSearchType.Facility:
                        regValue = CommonSettings.ReadGuiRegistry(PersonnelSearchType.Facility.ToString());
                        break;
                    case  PersonnelSearchType.Department:
                        regValue = CommonSettings.ReadGuiRegistry(PersonnelSearchType.Department.ToString());
                        break;
                    case PersonnelSearchType.AccessGroup:
                        regValue = CommonSettings.ReadGuiRegistry(PersonnelSearchType.AccessGroup.ToString());
                        break;
                    case PersonnelSearchType.CompanyID:
                        regValue = CommonSettings.ReadGuiRegistry(PersonnelSearchType.CompanyID.ToString());
                        break;
                    case PersonnelSearchType.Location:
                        regValue = CommonSettings.ReadGuiRegistry(PersonnelSearchType.Location.ToString());
                        break;
                    case PersonnelSearchType.ALL:
                        break;
                }
             
                // An empty or whitespace-only stored value adds nothing. Otherwise the value is
                // split on commas with no trimming, so "Sales, HR" gives "Sales" and " HR".
                if (!string.IsNullOrEmpty(regValue) && !string.IsNullOrWhiteSpace(regValue))
                {
                   
              
                    string[] regValues = regValue.Split(',');

                    if(regValues != null && regValues.Length > 0)
                    {
                        // Values are appended to whatever cboValue already holds, because nothing
                        // here clears its items first.
                        SetCboValueItems(type, regValues);
                    }

                }

            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("ReadFindCriteriaRegValue(): Error: " + ex.ToString());
                }

            }
            

        }

        /// <summary>
        /// Facility values are stored as long numbers, while the other listed types keep the raw
        /// strings, empty entries included.
        /// </summary>
        private void SetCboValueItems(PersonnelSearchType type, string[] values)
        {
            try
            {
                switch (type)
                {
                    case PersonnelSearchType.Facility:

                        foreach (string val in values)
                        {
                            long valConv = 0;
                             
                            try
                            {
                                // Entries that Convert.ToInt64 rejects, such as empty or
                                // non-numeric text or values beyond the long range, are skipped.
                                // For example, "12,,abc, 7" adds 12 and 7, since surrounding
                                // spaces are accepted.
                                valConv = Convert.ToInt64(val);
   
                            }
                            catch
                            {
                                continue;
                            }
                          
                            cboValue.Items.Add(valConv); 
                        }
                        break;
                    case PersonnelSearchType.Department:
                    case PersonnelSearchType.AccessGroup:
                    case PersonnelSearchType.CompanyID:
                    case PersonnelSearchType.Location:

                        foreach (string val in values)
                        {
                            cboValue.Items.Add(val); 
                        }
                        break;
                    case PersonnelSearchType.ALL:
                        break;
                }

                // Clearing the selection leaves the combo filled but with no value chosen. This
                // runs even when no items were added.
                if(cboValue != null)
                    cboValue.SelectedIndex = -1;


            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("SetCboValueItems(): Error: " + ex.ToString());
                }

            }

            
        }
        #endregion
    }
}
