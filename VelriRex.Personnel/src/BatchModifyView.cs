/*
 * Declares the state and control references of the BatchModifyView Windows Forms dialog. Only
 * fields are declared, so each holds its default (null, zero or the zero enum value) until
 * something assigns it. The controls form a tab control of five pages, each with a
 * TableLayoutPanel and four header buttons, plus groups for a badge range, a handling mode,
 * execution and progress. Most settings repeat one row shape: a label, a "chkYes" check editor, a
 * value editor and, for some rows, a second editor whose name carries "Crit". The parts of a row
 * are matched by the shared name after their prefix, because their declaration order varies from
 * row to row.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Logging;
using VelriRex.Languages;
using VelriRex.Plugin;
using CardAccess.Settings;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;

namespace VelriRex.Personnel
{
    public partial class BatchModifyView : Form
    {
        #region Variables

        /// <summary>
        /// None of these six strings has an initializer, so each reads as null until assigned. C#
        /// concatenation treats a null string as empty, so building text from one of them early
        /// yields the other operand alone, with no exception. Four of them share their names, minus
        /// the numeric suffix, with the four header button sets.
        /// </summary>
        private string strNoFilter;
        private string strChkYes;
        private string strBtnItem;
        private string strBtnInclude;
        private string strBtnValueToBeSet;
        private string strBtnBatchCriteria;

        /// <summary>
        /// This is the only int field, and it is 0 until set, so any length comparison made against
        /// it before assignment compares against zero.
        /// </summary>
        private int pinCodeLength;

        /// <summary>
        /// MessageBoxOptions is a flags enum. Left unset, it holds 0, which combines none of its
        /// flags, so passing this field to MessageBox.Show before assigning it acts like passing no
        /// options.
        /// </summary>
        private MessageBoxOptions options;

        /// <summary>
        /// Declared as a plain object with no initializer, so it is null at first. A C# lock
        /// statement on a null reference throws ArgumentNullException, so it needs an instance
        /// before any lock uses it. That instance should stay unchanged afterwards so that every
        /// locker contends on the same monitor.
        /// </summary>
        private object _threadLock;

        private BatchProcess _batchProcess;
        /// <summary>
        /// Log is the one protected field, so a derived form can read or replace it; every other
        /// field here is private.
        /// </summary>
        protected ILog Log;
        /// <summary>
        /// Five TableLayoutPanel fields are declared below (General, AccessGroups, Control,
        /// Personal, Custom). This list starts as null, so it has to be constructed before any Add
        /// or enumeration, or a NullReferenceException follows.
        /// </summary>
        private List<TableLayoutPanel> tlpList;
        private DataTable yesNoDataTable;
        private BatchModifyData batchModifyData;
        private Batch _finalResults;
        private BusinessLayerClass bc;

        #endregion

        #region Controls

        /// <summary>
        /// IContainer extends IDisposable, and disposing a container disposes each component added
        /// to it. Components registered here are therefore released together when the container is
        /// disposed.
        /// </summary>
        private IContainer components;
        private UltraGroupBox gboSelectBatchCriteria;
        private UltraButton btnExecute;
        private UltraButton btnClose;
        private UltraGroupBox gboHowToHandle;
        private UltraCheckEditor chkSendBadgesToPanels;
        /// <summary>
        /// These three and rbDeleteExisting further down are the only RadioButton fields. With
        /// AutoCheck on, checking one clears only its siblings in the same parent control, so the
        /// four act as one exclusive choice only while they share a container.
        /// </summary>
        private RadioButton rbModifyExistingOnly;
        private RadioButton rbCreateNewOnlyIgnoreExisting;
        private RadioButton rbCreateandorModifyAll;
        private UltraLabel lblTo;
        private UltraLabel lblBadgeRange;
        /// <summary>
        /// The badge range bounds are text editors, not numeric editors, so both bounds arrive as
        /// strings. Empty or non-numeric text has to be handled when parsing, and nothing in these
        /// declarations keeps From no greater than To.
        /// </summary>
        private UltraTextEditor txtBadgeTo;
        private UltraTextEditor txtBadgeFrom;
        /// <summary>
        /// Declaration order lines the five pages up with the five TableLayoutPanels and the header
        /// button sets numbered 1 to 5: General 1, AccessGroups 2, Control 3, Personal 4, Custom 5.
        /// The shared-controls page is the Infragistics page whose controls appear on every tab.
        /// </summary>
        private UltraTabControl tcBatchModify;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl tpGeneral;
        private UltraTabPageControl tpAccessGroups;
        private UltraTabPageControl tpControl;
        private UltraTabPageControl tpPersonal;
        private UltraTabPageControl tpCustom;
        private TableLayoutPanel tlpGeneral;
        /// <summary>
        /// Every page has the same four header buttons, told apart only by the page's number
        /// suffix. If the unsuffixed strBtn strings are applied as button text, one string per
        /// column covers all five sets.
        /// </summary>
        private UltraButton btnItem1;
        private UltraButton btnInclude1;
        private UltraButton btnValueToBeSet1;
        private UltraButton btnBatchCriteria1;
        /// <summary>
        /// Facility is the first instance of the row shape: a label, a chkYes editor, a numeric
        /// value editor and a Crit combo. The value editor's type changes between rows (text,
        /// numeric, check, combo or date), so any code that handles rows generically must branch on
        /// the editor type.
        /// </summary>
        private UltraLabel lblFacility;
        private UltraCheckEditor chkYesFacility;
        private UltraNumericEditor seFacility;
        private UltraComboEditor cboCritFacility;
        private UltraLabel lblLastName;
        private UltraCheckEditor chkYesLastName;
        private UltraTextEditor txtLastName;
        private UltraLabel lblFirstName;
        private UltraCheckEditor chkYesFirstName;
        private UltraTextEditor txtFirstName;
        private TableLayoutPanel tlpAccessGroups;
        private UltraButton btnItem2;
        private UltraButton btnInclude2;
        private UltraButton btnValueToBeSet2;
        private UltraButton btnBatchCriteria2;
        /// <summary>
        /// Access groups 1 to 16 each have a label, a chkYes editor, a value combo and a Crit
        /// combo, all PagingComboEditor. Declared order does not follow the numbers:
        /// lblAccessGroup3 comes before lblAccessGroup1, and lblAccessGroup10 comes before
        /// lblAccessGroup9. Anything relying on declaration order will not meet the groups in
        /// numeric order.
        /// </summary>
        private UltraLabel lblAccessGroup3;
        private UltraCheckEditor chkYesAccessGroup1;
        private UltraLabel lblAccessGroup1;
        private PagingComboEditor cboAccessGroup1;
        private PagingComboEditor cboCritAccessGroup1;
        private PagingComboEditor cboAccessGroup2;
        private UltraCheckEditor chkYesAccessGroup2;
        private UltraLabel lblAccessGroup2;
        private PagingComboEditor cboCritAccessGroup2;
        private UltraCheckEditor chkYesAccessGroup3;
        private PagingComboEditor cboAccessGroup3;
        private PagingComboEditor cboCritAccessGroup3;
        private UltraCheckEditor chkYesAccessGroup4;
        private UltraLabel lblAccessGroup4;
        private PagingComboEditor cboAccessGroup4;
        private PagingComboEditor cboCritAccessGroup4;
        private UltraLabel lblAccessGroup5;
        private UltraCheckEditor chkYesAccessGroup5;
        private PagingComboEditor cboAccessGroup5;
        private PagingComboEditor cboCritAccessGroup5;
        private UltraCheckEditor chkYesAccessGroup6;
        private UltraLabel lblAccessGroup6;
        private PagingComboEditor cboAccessGroup6;
        private PagingComboEditor cboCritAccessGroup6;
        /// <summary>
        /// The PIN value is a plain text editor, so any digit-only or length rule has to be checked
        /// against its string; the editor type does not enforce one.
        /// </summary>
        private UltraLabel lblPINCode;
        private UltraCheckEditor chkYesPINCode;
        private UltraTextEditor txtPINCode;
        private UltraLabel lblReissue;
        private UltraCheckEditor chkYesReissue;
        private UltraNumericEditor seReissue;
        /// <summary>
        /// Enabled, Track and StayOnPanel each set their value through a check editor, but their
        /// Crit editors are combos. The three Crit combos are declared together after the three
        /// rows, not inside them.
        /// </summary>
        private UltraLabel lblEnabled;
        private UltraCheckEditor chkYesEnabled;
        private UltraCheckEditor chkEnabled;
        private UltraLabel lblTrack;
        private UltraCheckEditor chkYesTrack;
        private UltraCheckEditor chkTrack;
        private UltraLabel lblStayOnPanel;
        private UltraCheckEditor chkYesStayOnPanel;
        private UltraCheckEditor chkStayOnPanel;
        private UltraComboEditor cboCritEnabled;
        private UltraComboEditor cboCritTrack;
        private UltraComboEditor cboCritStayOnPanel;
        /// <summary>
        /// InitialDownload has a label, a chkYes editor and a check editor only, with no Crit
        /// counterpart.
        /// </summary>
        private UltraLabel lblInitialDownload;
        private UltraCheckEditor chkYesInitialDownload;
        private UltraCheckEditor chkInitialDownload;
        private TableLayoutPanel tlpControl;
        /// <summary>
        /// chkShunt is declared ahead of its own label and of the Control page's header buttons,
        /// another case where only the name ties a row together.
        /// </summary>
        private UltraCheckEditor chkShunt;
        private UltraButton btnItem3;
        private UltraButton btnInclude3;
        private UltraButton btnValueToBeSet3;
        private UltraButton btnBatchCriteria3;
        private UltraLabel lblShunt;
        private UltraCheckEditor chkYesShunt;
        private UltraLabel lblEscorted;
        private UltraCheckEditor chkYesEscorted;
        private UltraCheckEditor chkEscorted;
        private UltraLabel lblApbControl;
        private UltraCheckEditor chkYesApbControl;
        private UltraComboEditor cboApbControl;
        private UltraComboEditor cboCritApbControl;
        /// <summary>
        /// The InArea row's Crit combo is declared here, but its value combo, cboInArea, appears
        /// only much later among the user-field declarations.
        /// </summary>
        private UltraLabel lblInArea;
        private UltraCheckEditor chkYesInArea;
        private PagingComboEditor cboCritInArea;
        private UltraLabel lblHolidayCalendar;
        private UltraCheckEditor chkYesHolidayCalendar;
        private PagingComboEditor cboHolidayCalendar;
        private PagingComboEditor cboCritHolidayCalendar;
        /// <summary>
        /// Of the six rows whose labels open this block, only VehicleTag, ActivationDate and
        /// ExpirationDate have Crit editors. The two dates pair a date value with a date Crit, and
        /// VehicleTag pairs a check value with a Crit combo. AccessTime and BadgeUseLimit use
        /// numeric editors, and EmbossedID uses a text editor.
        /// </summary>
        private UltraLabel lblExpirationDate;
        private UltraLabel lblAccessTime;
        private UltraLabel lblBadgeUseLimit;
        private UltraLabel lblVehicleTag;
        private UltraLabel lblActivationDate;
        private UltraLabel lblEmbossedID;
        private UltraCheckEditor chkYesAccessTime;
        private UltraCheckEditor chkYesBadgeUseLimit;
        private UltraCheckEditor chkYesVehicleTag;
        private UltraCheckEditor chkYesActivationDate;
        private UltraCheckEditor chkYesExpirationDate;
        private UltraCheckEditor chkYesEmbossedID;
        private UltraNumericEditor seAccessTime;
        private UltraNumericEditor seBadgeUseLimit;
        private UltraCheckEditor chkVehicleTag;
        private UltraComboEditor cboCritVehicleTag;
        private UltraDateTimeEditor deActivationDate;
        private UltraDateTimeEditor deCritActivationDate;
        private UltraDateTimeEditor deExpirationDate;
        private UltraDateTimeEditor deCritExpirationDate;
        private UltraTextEditor txtEmbossedID;
        /// <summary>
        /// On the personal rows only Department has a Crit combo. Its value combo, cboDepartment,
        /// is declared far below next to cboSupervisor, cboLocation and cboCompany, the value
        /// combos of the Supervisor, Location and CompanyId rows. VehicleMake, LicensePlate, Phone,
        /// PhoneExt and SocSecNum take plain text.
        /// </summary>
        private TableLayoutPanel tlpPersonal;
        private UltraLabel lblLicensePlate;
        private UltraLabel lblLocation;
        private UltraCheckEditor chkYesDepartment;
        private UltraButton btnItem4;
        private UltraButton btnInclude4;
        private UltraButton btnValueToBeSet4;
        private UltraButton btnBatchCriteria4;
        private UltraLabel lblDepartment;
        private UltraCheckEditor chkYesSupervisor;
        private UltraLabel lblSupervisor;
        private UltraCheckEditor chkYesLocation;
        private UltraCheckEditor chkYesVehicleMake;
        private UltraLabel lblVehicleMake;
        private UltraCheckEditor chkYesLicensePlate;
        private UltraCheckEditor chkYesPhone;
        private UltraLabel lblPhone;
        private UltraLabel lblPhoneExt;
        private UltraLabel lblSocSecNum;
        private PagingComboEditor cboCritDepartment;
        private UltraCheckEditor chkYesPhoneExt;
        private UltraCheckEditor chkYesSocSecNum;
        private UltraTextEditor txtVehicleMake;
        private UltraTextEditor txtLicensePlate;
        private UltraTextEditor txtPhone;
        private UltraTextEditor txtPhoneExt;
        private UltraTextEditor txtSocSecNum;
        private UltraLabel lblShuntGroup;
        private UltraCheckEditor chkYesShuntGroup;
        private PagingComboEditor cboShuntGroup;
        private UltraLabel lblHireDate;
        private UltraCheckEditor chkYesHireDate;
        private UltraDateTimeEditor deHireDate;
        private UltraLabel lblCompanyId;
        private UltraLabel lblGender;
        private UltraCheckEditor chkYesCompanyId;
        /// <summary>
        /// cboGender is the only StaticPagingComboEditor. Every other list-backed editor in the
        /// form is a PagingComboEditor or an UltraComboEditor.
        /// </summary>
        private StaticPagingComboEditor cboGender;
        private UltraCheckEditor chkYesGender;
        /// <summary>
        /// The AAccessGroup date rows 1 to 16 each consist of a label, a chkYes editor and a date
        /// editor, with no Crit. Rows 7 to 16 are declared in a later block, where
        /// deAAccessGroup7Date is placed after deAAccessGroup16Date.
        /// </summary>
        private UltraLabel lblAAccessGroup1Date;
        private UltraLabel lblAAccessGroup2Date;
        private UltraLabel lblAAccessGroup3Date;
        private UltraLabel lblAAccessGroup4Date;
        private UltraLabel lblAAccessGroup5Date;
        private UltraLabel lblAAccessGroup6Date;
        private UltraCheckEditor chkYesAAccessGroup1Date;
        private UltraCheckEditor chkYesAAccessGroup2Date;
        private UltraCheckEditor chkYesAAccessGroup3Date;
        private UltraCheckEditor chkYesAAccessGroup4Date;
        private UltraCheckEditor chkYesAAccessGroup5Date;
        private UltraCheckEditor chkYesAAccessGroup6Date;
        private UltraDateTimeEditor deAAccessGroup1Date;
        private UltraDateTimeEditor deAAccessGroup2Date;
        private UltraDateTimeEditor deAAccessGroup3Date;
        private UltraDateTimeEditor deAAccessGroup4Date;
        private UltraDateTimeEditor deAAccessGroup5Date;
        private UltraDateTimeEditor deAAccessGroup6Date;
        /// <summary>
        /// Twelve user fields each have a chkYes editor and both a text editor and a
        /// PagingComboEditor, but no label field. The declarations do not fix which of the two
        /// editors supplies a row's value. chkYesUserField1 is declared after 2 to 11, and
        /// txtUserField9 after txtUserField10.
        /// </summary>
        private TableLayoutPanel tlpCustom;
        private UltraButton btnItem5;
        private UltraButton btnInclude5;
        private UltraButton btnValueToBeSet5;
        private UltraButton btnBatchCriteria5;
        private UltraCheckEditor chkYesUserField2;
        private UltraCheckEditor chkYesUserField3;
        private UltraCheckEditor chkYesUserField4;
        private UltraCheckEditor chkYesUserField5;
        private UltraCheckEditor chkYesUserField6;
        private UltraCheckEditor chkYesUserField7;
        private UltraCheckEditor chkYesUserField8;
        private UltraTextEditor txtUserField1;
        private UltraTextEditor txtUserField2;
        private UltraTextEditor txtUserField3;
        private UltraTextEditor txtUserField4;
        private UltraTextEditor txtUserField5;
        private UltraTextEditor txtUserField6;
        private UltraTextEditor txtUserField7;
        private UltraTextEditor txtUserField8;
        private UltraCheckEditor chkYesUserField9;
        private UltraTextEditor txtUserField10;
        private UltraCheckEditor chkYesUserField10;
        private UltraCheckEditor chkYesUserField11;
        private UltraTextEditor txtUserField9;
        private UltraTextEditor txtUserField11;
        private PagingComboEditor cboUserField1;
        private UltraCheckEditor chkYesUserField1;
        private PagingComboEditor cboUserField2;
        private PagingComboEditor cboUserField3;
        private PagingComboEditor cboUserField4;
        private PagingComboEditor cboUserField5;
        private PagingComboEditor cboUserField6;
        private PagingComboEditor cboUserField7;
        private PagingComboEditor cboUserField8;
        private PagingComboEditor cboUserField9;
        private PagingComboEditor cboUserField10;
        private PagingComboEditor cboUserField11;
        private PagingComboEditor cboUserField12;
        private UltraCheckEditor chkYesUserField12;
        private UltraTextEditor txtUserField12;
        private PagingComboEditor cboInArea;
        /// <summary>
        /// MiddleName uses a text editor. FirstInControl, SupervisorFlag and
        /// ExemptfromAPBAreaChecking each pair a label and a chkYes editor with a check editor, and
        /// none of these rows has a Crit editor.
        /// </summary>
        private UltraLabel lblMiddleName;
        private UltraCheckEditor chkYesMiddleName;
        private UltraTextEditor txtMiddleName;
        private UltraLabel lblFirstInControl;
        private UltraCheckEditor chkYesFirstInControl;
        private UltraCheckEditor chkFirstInControl;
        private UltraLabel lblSupervisorFlag;
        private UltraCheckEditor chkYesSupervisorFlag;
        private UltraCheckEditor chkSupervisorFlag;
        private UltraLabel lblExemptfromAPBAreaChecking;
        private UltraCheckEditor chkYesExemptfromAPBAreaChecking;
        private UltraCheckEditor chkExemptfromAPBAreaChecking;
        /// <summary>
        /// These rows carry no Crit editor. AgencyCode and OrgId take text, CredentialSeries takes
        /// a number, and PersOrg and OrgCategory take PagingComboEditor selections.
        /// </summary>
        private UltraLabel lblAgencyCode;
        private UltraCheckEditor chkYesAgencyCode;
        private UltraTextEditor txtAgencyCode;
        private UltraLabel lblCredentialSeries;
        private UltraCheckEditor chkYesCredentialSeries;
        private UltraNumericEditor seCredentialSeries;
        private UltraLabel lblPersOrg;
        private UltraCheckEditor chkYesPersOrg;
        private PagingComboEditor cboPersOrg;
        private UltraLabel lblOrgCategory;
        private UltraLabel lblOrgId;
        private UltraCheckEditor chkYesOrgCategory;
        private UltraCheckEditor chkYesOrgId;
        private PagingComboEditor cboOrgCategory;
        private UltraTextEditor txtOrgId;
        /// <summary>
        /// There are sixteen category rows, each a label, a chkYes editor and a check editor, with
        /// no Crit. lblCategory11 sits between lblCategory1 and lblCategory2. For most rows from 5
        /// on, chkCategoryN precedes chkYesCategoryN.
        /// </summary>
        private UltraLabel lblCategory1;
        private UltraLabel lblCategory11;
        private UltraLabel lblCategory2;
        private UltraLabel lblCategory3;
        private UltraLabel lblCategory4;
        private UltraLabel lblCategory5;
        private UltraLabel lblCategory6;
        private UltraLabel lblCategory7;
        private UltraLabel lblCategory8;
        private UltraLabel lblCategory9;
        private UltraLabel lblCategory10;
        private UltraLabel lblCategory12;
        private UltraLabel lblCategory13;
        private UltraLabel lblCategory14;
        private UltraLabel lblCategory15;
        private UltraLabel lblCategory16;
        private UltraCheckEditor chkYesCategory1;
        private UltraCheckEditor chkCategory1;
        private UltraCheckEditor chkYesCategory3;
        private UltraCheckEditor chkCategory3;
        private UltraCheckEditor chkYesCategory2;
        private UltraCheckEditor chkCategory2;
        private UltraCheckEditor chkYesCategory4;
        private UltraCheckEditor chkCategory4;
        private UltraCheckEditor chkYesCategory14;
        private UltraCheckEditor chkCategory14;
        private UltraCheckEditor chkCategory5;
        private UltraCheckEditor chkYesCategory5;
        private UltraCheckEditor chkCategory6;
        private UltraCheckEditor chkYesCategory6;
        private UltraCheckEditor chkCategory7;
        private UltraCheckEditor chkYesCategory7;
        private UltraCheckEditor chkCategory8;
        private UltraCheckEditor chkYesCategory8;
        private UltraCheckEditor chkCategory9;
        private UltraCheckEditor chkYesCategory9;
        private UltraCheckEditor chkCategory10;
        private UltraCheckEditor chkYesCategory10;
        private UltraCheckEditor chkCategory11;
        private UltraCheckEditor chkYesCategory11;
        private UltraCheckEditor chkCategory12;
        private UltraCheckEditor chkYesCategory12;
        private UltraCheckEditor chkCategory13;
        private UltraCheckEditor chkYesCategory13;
        private UltraCheckEditor chkCategory15;
        private UltraCheckEditor chkYesCategory15;
        private UltraCheckEditor chkCategory16;
        private UltraCheckEditor chkYesCategory16;
        /// <summary>
        /// These four value combos belong to the Supervisor, Location, CompanyId and Department
        /// rows declared earlier, not to rows of their own.
        /// </summary>
        private PagingComboEditor cboSupervisor;
        private PagingComboEditor cboLocation;
        private PagingComboEditor cboCompany;
        private PagingComboEditor cboDepartment;
        /// <summary>
        /// The XAccessGroup date rows 1 to 16 repeat the AAccessGroup shape: a label, a chkYes
        /// editor and a date editor, with no Crit. Rows 7 to 16 again follow in a separate block.
        /// </summary>
        private UltraLabel lblXAccessGroup1Date;
        private UltraLabel lblXAccessGroup2Date;
        private UltraLabel lblXAccessGroup3Date;
        private UltraLabel lblXAccessGroup4Date;
        private UltraLabel lblXAccessGroup5Date;
        private UltraLabel lblXAccessGroup6Date;
        private UltraCheckEditor chkYesXAccessGroup1Date;
        private UltraCheckEditor chkYesXAccessGroup2Date;
        private UltraCheckEditor chkYesXAccessGroup3Date;
        private UltraCheckEditor chkYesXAccessGroup4Date;
        private UltraCheckEditor chkYesXAccessGroup5Date;
        private UltraCheckEditor chkYesXAccessGroup6Date;
        private UltraDateTimeEditor deXAccessGroup1Date;
        private UltraDateTimeEditor deXAccessGroup2Date;
        private UltraDateTimeEditor deXAccessGroup3Date;
        private UltraDateTimeEditor deXAccessGroup4Date;
        private UltraDateTimeEditor deXAccessGroup5Date;
        private UltraDateTimeEditor deXAccessGroup6Date;
        /// <summary>
        /// This fourth RadioButton is declared apart from the other three. It joins their exclusive
        /// choice only if it shares their parent control.
        /// </summary>
        private RadioButton rbDeleteExisting;
        private UltraLabel lblAccessGroup7;
        private UltraCheckEditor chkYesAccessGroup7;
        private PagingComboEditor cboAccessGroup7;
        private PagingComboEditor cboCritAccessGroup7;
        private UltraLabel lblAccessGroup8;
        private UltraCheckEditor chkYesAccessGroup8;
        private PagingComboEditor cboCritAccessGroup8;
        private UltraLabel lblAccessGroup10;
        private UltraCheckEditor chkYesAccessGroup9;
        private PagingComboEditor cboAccessGroup8;
        private PagingComboEditor cboAccessGroup9;
        private PagingComboEditor cboCritAccessGroup9;
        private UltraLabel lblAccessGroup9;
        private UltraLabel lblAccessGroup11;
        private UltraCheckEditor chkYesAccessGroup10;
        private UltraCheckEditor chkYesAccessGroup11;
        private PagingComboEditor cboAccessGroup10;
        private PagingComboEditor cboAccessGroup11;
        private PagingComboEditor cboCritAccessGroup10;
        private PagingComboEditor cboCritAccessGroup11;
        private UltraLabel lblAccessGroup12;
        private UltraLabel lblAccessGroup13;
        private UltraLabel lblAccessGroup14;
        private UltraLabel lblAccessGroup15;
        private UltraLabel lblAccessGroup16;
        private UltraCheckEditor chkYesAccessGroup12;
        private UltraCheckEditor chkYesAccessGroup13;
        private UltraCheckEditor chkYesAccessGroup14;
        private UltraCheckEditor chkYesAccessGroup15;
        private UltraCheckEditor chkYesAccessGroup16;
        private PagingComboEditor cboAccessGroup12;
        private PagingComboEditor cboAccessGroup13;
        private PagingComboEditor cboAccessGroup14;
        private PagingComboEditor cboAccessGroup15;
        private PagingComboEditor cboAccessGroup16;
        private PagingComboEditor cboCritAccessGroup12;
        private PagingComboEditor cboCritAccessGroup13;
        private PagingComboEditor cboCritAccessGroup14;
        private PagingComboEditor cboCritAccessGroup15;
        private PagingComboEditor cboCritAccessGroup16;
        private UltraCheckEditor chkYesAAccessGroup7Date;
        private UltraCheckEditor chkYesAAccessGroup8Date;
        private UltraCheckEditor chkYesAAccessGroup9Date;
        private UltraCheckEditor chkYesAAccessGroup10Date;
        private UltraCheckEditor chkYesAAccessGroup11Date;
        private UltraCheckEditor chkYesAAccessGroup12Date;
        private UltraCheckEditor chkYesAAccessGroup13Date;
        private UltraCheckEditor chkYesAAccessGroup14Date;
        private UltraCheckEditor chkYesAAccessGroup15Date;
        private UltraCheckEditor chkYesAAccessGroup16Date;
        private UltraDateTimeEditor deAAccessGroup8Date;
        private UltraDateTimeEditor deAAccessGroup9Date;
        private UltraDateTimeEditor deAAccessGroup10Date;
        private UltraDateTimeEditor deAAccessGroup11Date;
        private UltraDateTimeEditor deAAccessGroup12Date;
        private UltraDateTimeEditor deAAccessGroup13Date;
        private UltraDateTimeEditor deAAccessGroup14Date;
        private UltraDateTimeEditor deAAccessGroup15Date;
        private UltraDateTimeEditor deAAccessGroup16Date;
        private UltraDateTimeEditor deAAccessGroup7Date;
        private UltraLabel lblAAccessGroup7Date;
        private UltraLabel lblAAccessGroup8Date;
        private UltraLabel lblAAccessGroup9Date;
        private UltraLabel lblAAccessGroup10Date;
        private UltraLabel lblAAccessGroup11Date;
        private UltraLabel lblAAccessGroup12Date;
        private UltraLabel lblAAccessGroup13Date;
        private UltraLabel lblAAccessGroup14Date;
        private UltraLabel lblAAccessGroup15Date;
        private UltraLabel lblAAccessGroup16Date;
        private UltraLabel lblXAccessGroup7Date;
        private UltraLabel lblXAccessGroup8Date;
        private UltraLabel lblXAccessGroup9Date;
        private UltraLabel lblXAccessGroup10Date;
        private UltraLabel lblXAccessGroup11Date;
        private UltraLabel lblXAccessGroup12Date;
        private UltraLabel lblXAccessGroup13Date;
        private UltraLabel lblXAccessGroup14Date;
        private UltraLabel lblXAccessGroup15Date;
        private UltraLabel lblXAccessGroup16Date;
        private UltraCheckEditor chkYesXAccessGroup7Date;
        private UltraCheckEditor chkYesXAccessGroup8Date;
        private UltraCheckEditor chkYesXAccessGroup9Date;
        private UltraCheckEditor chkYesXAccessGroup10Date;
        private UltraCheckEditor chkYesXAccessGroup11Date;
        private UltraCheckEditor chkYesXAccessGroup12Date;
        private UltraCheckEditor chkYesXAccessGroup13Date;
        private UltraCheckEditor chkYesXAccessGroup14Date;
        private UltraCheckEditor chkYesXAccessGroup15Date;
        private UltraCheckEditor chkYesXAccessGroup16Date;
        private UltraDateTimeEditor deXAccessGroup7Date;
        private UltraDateTimeEditor deXAccessGroup8Date;
        private UltraDateTimeEditor deXAccessGroup9Date;
        private UltraDateTimeEditor deXAccessGroup10Date;
        private UltraDateTimeEditor deXAccessGroup11Date;
        private UltraDateTimeEditor deXAccessGroup12Date;
        private UltraDateTimeEditor deXAccessGroup13Date;
        private UltraDateTimeEditor deXAccessGroup14Date;
        private UltraDateTimeEditor deXAccessGroup15Date;
        private UltraDateTimeEditor deXAccessGroup16Date;
        /// <summary>
        /// A WinForms control may be touched only on the thread that created it. Progress or status
        /// updates produced on another thread must therefore be marshalled with Invoke or
        /// BeginInvoke, and InvokeRequired tells which case applies.
        /// </summary>
        private UltraProgressBar progressBarBatchProcess;
        private UltraLabel labelProgressStatus;
        /// <summary>
        /// SiteNo (text) and Partition (PagingComboEditor) have no Crit editor. The Partition
        /// pieces are declared combo first and label last, the reverse of the label-first order
        /// used by most rows.
        /// </summary>
        private UltraLabel lblSiteNo;
        private UltraCheckEditor chkYesSiteNo;
        private UltraTextEditor txtSiteNo;
        private PagingComboEditor cboPartition;
        private UltraCheckEditor chkYesPartition;
        private UltraLabel lblPartition;
        private UltraLabel lblBadgeModifyInfo;
        /// <summary>
        /// DurUse pairs a check value with its chkYes editor, and DateOfBirth uses a date editor.
        /// ExcludeFromPrivacyMode follows the same label, chkYes and check editor shape, and none
        /// of these rows has a Crit editor.
        /// </summary>
        private UltraCheckEditor chkYesDurUse;
        private UltraLabel lblDurUse;
        private UltraCheckEditor chkDurUse;
        private UltraLabel lblDateOfBirth;
        private UltraCheckEditor chkYesDateOfBirth;
        private UltraDateTimeEditor deDateOfBirth;
        private UltraLabel lblExcludeFromPrivacyMode;
        private UltraCheckEditor chkYesExcludeFromPrivacyMode;
        private UltraCheckEditor chkExcludeFromPrivacyMode;
        /// <summary>
        /// This is the one label typed as the standard WinForms Label rather than UltraLabel. The
        /// full namespace is written out even though System.Windows.Forms is already imported,
        /// which does not change the type.
        /// </summary>
        private System.Windows.Forms.Label lblPartitionInfo;

        #endregion
    }
}
