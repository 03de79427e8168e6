/*
 * Declares the instance state of a partial Windows Forms screen that derives from
 * BaseReportScreen: a few data fields, then the long list of controls that make up its layout.
 * None of the data fields has an initializer, so each holds its C# default (null, 0 or false)
 * until a constructor or method assigns it. The controls are Infragistics and standard WinForms
 * types. Together they form three tab controls with ten tab pages, checked lists for picking
 * events, date and hour range editors, database combo boxes, file and separator inputs, and many
 * badge attribute editors. Most badge attributes are declared as a pair: a value editor named
 * value<X> and an UltraNumericEditor named seColumn<X>, for example valueLastName with
 * seColumnLastName.
 */
using System.Data;

using VelriRex.KnownObjects;

namespace VelriRex.Reports
{
    public partial class ImportExportUtilityParameter : BaseReportScreen
    {
        #region Fields
        /// <summary>
        /// A DataSet is an in-memory set of DataTables with no live connection to a database. Until
        /// something assigns it, this reference is null, so any read of its Tables collection must
        /// come after it is filled.
        /// </summary>
        private DataSet _StaticData;
        /// <summary>
        /// Without an initializer this int starts at 0. Any code that branches on it sees 0 until
        /// it is set.
        /// </summary>
        private int partitionTupe;

        /// <summary>
        /// Holds a BusinessLayerClass reference, which is null until assigned. Calls through it
        /// fail with a NullReferenceException if they run before that assignment.
        /// </summary>
        private BusinessLayerClass bc;
        /// <summary>
        /// No access modifier is written here, so C# makes this field private, the same as the
        /// fields around it. Like _StaticData, it is a DataSet that starts out null.
        /// </summary>
        DataSet dsBadgeAccess;
        /// <summary>
        /// A string field that starts as null, not as an empty string. Code that reads it should
        /// allow for null until it is set.
        /// </summary>
        private string _extension;
        /// <summary>
        /// This is a public field of delegate type, not an event. Code outside the class can
        /// therefore invoke it or overwrite it, and assigning with = replaces every handler already
        /// attached. Invoking it while no handler is attached throws a NullReferenceException, so
        /// call sites need a null check or ?.Invoke.
        /// </summary>
        public UpdateProgressEventHandler UpdateProgress;

        /// <summary>
        /// A bool that starts as false. It stays false until some code sets it, and nothing resets
        /// it by itself.
        /// </summary>
        private bool errorOccured;
        #endregion

        #region Controls
        /// <summary>
        /// An IContainer keeps track of the components added to it, and disposing the container
        /// disposes each of them in turn.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// First of three UltraTabControl fields (tcGeneral, tcCommon, tcBatchModify). Each is
        /// declared alongside its own UltraTabSharedControlsPage, which holds the controls shared
        /// across that control's tabs.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcGeneral;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        /// <summary>
        /// Tab page declared next to the event-type group boxes and the checked lists for panel,
        /// TELRATIX, door, input and output events.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpExportEvents;
        private Infragistics.Win.Misc.UltraGroupBox gboSortOrder;
        /// <summary>
        /// An UltraOptionSet shows a group of mutually exclusive options, so only one item can be
        /// selected at a time.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraOptionSet rgGeneralSearch;
        private Infragistics.Win.Misc.UltraGroupBox gboGenEventType;
        private Infragistics.Win.Misc.UltraGroupBox gboPanels;
        /// <summary>
        /// Each of the five event categories below (panel, TELRATIX, door, input, output) is
        /// declared as an UltraCheckEditor whose name ends in All next to a CheckedListBox. The
        /// order of the two fields varies between groups.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPanelAll;
        /// <summary>
        /// In a CheckedListBox each item carries its own check state, and CheckedItems and
        /// CheckedIndices list only the checked entries. By default CheckOnClick is false, so the
        /// first click selects an item and a second click toggles its check.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbPanelEvents;
        private Infragistics.Win.Misc.UltraGroupBox gboTELRATIX;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTelratixAll;
        private System.Windows.Forms.CheckedListBox clbTelratixEvents;
        private Infragistics.Win.Misc.UltraGroupBox gboDoors;
        private System.Windows.Forms.CheckedListBox clbDoorEvents;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDoorAll;
        private Infragistics.Win.Misc.UltraGroupBox gboInputs;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkInputAll;
        private System.Windows.Forms.CheckedListBox clbInputEvents;
        private Infragistics.Win.Misc.UltraGroupBox gboOutputs;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkOutputAll;
        private System.Windows.Forms.CheckedListBox clbOutputEvents;
        /// <summary>
        /// Tab page declared next to the badge event type, violation and access event groups.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpImportBadges;
        private Infragistics.Win.Misc.UltraGroupBox gboEventType;
        /// <summary>
        /// Declared among the badge event controls next to chkAllBadge, as a separate check box
        /// from the two checked lists.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkOnlyTracked;
        private Infragistics.Win.Misc.UltraGroupBox gboViolations;
        /// <summary>
        /// A checked list whose CheckedItems collection can be empty, so code that reads it must
        /// handle the case where nothing is checked.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbViolation;
        private Infragistics.Win.Misc.UltraGroupBox gboAccessEvents;
        private System.Windows.Forms.CheckedListBox clbAccessEvent;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAllBadge;
        /// <summary>
        /// Second tab control. Its single declared page tpCommon is followed by the device and date
        /// range controls.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcCommon;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpCommon;
        private Infragistics.Win.Misc.UltraGroupBox gboSelectDevice;
        /// <summary>
        /// A FlowLayoutPanel places its child controls one after another in its flow direction and
        /// wraps them when WrapContents is true.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlDeviceList;
        private System.Windows.Forms.CheckedListBox clbDevice;
        private Infragistics.Win.Misc.UltraLabel lblName;
        /// <summary>
        /// An UltraComboEditor can have no selected item, and its SelectedItem is then null. Code
        /// that reads the selection must allow for that.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDeviceType;
        private Infragistics.Win.Misc.UltraLabel lblDeviceType;
        private Infragistics.Win.Misc.UltraGroupBox gboDateRange;
        /// <summary>
        /// Check box declared inside the date range group, just before the hour spinners.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkContiguous;
        /// <summary>
        /// spinHourFrom and spinHourTo are NumericUpDown controls. Value is a decimal kept between
        /// Minimum and Maximum, which default to 0 and 100, so hour limits come only from how those
        /// bounds are set. Getting an int from Value needs an explicit cast.
        /// </summary>
        private System.Windows.Forms.NumericUpDown spinHourTo;
        private Infragistics.Win.Misc.UltraLabel lblToHour;
        private System.Windows.Forms.NumericUpDown spinHourFrom;
        private Infragistics.Win.Misc.UltraLabel lblHour;
        /// <summary>
        /// dateFrom and dateTo are separate editors, and nothing in these declarations links them.
        /// Any check that the start comes before the end has to be done where they are read.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateTo;
        private Infragistics.Win.Misc.UltraLabel lblToDate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dateFrom;
        private Infragistics.Win.Misc.UltraLabel lblDate;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpReportSetup;
        /// <summary>
        /// Holds a ucReportStructure instance, which is the only field of that type, declared on
        /// the report setup tab page.
        /// </summary>
        private ucReportStructure _ucReportStructure;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpDatabaseSetup;
        private Infragistics.Win.Misc.UltraLabel lblEventsDatabaseName;
        /// <summary>
        /// Three combo editors for server, database and event database names, declared on the
        /// database setup page next to chkAlternateDatabase.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboEventDBName;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboDatabaseName;
        private Infragistics.Win.Misc.UltraLabel lblDatabaseName;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboServerName;
        private Infragistics.Win.Misc.UltraLabel lblArchiveServerName;
        private Infragistics.Win.Misc.UltraLabel lblDatabaseSetup2;
        private Infragistics.Win.Misc.UltraLabel lblDatabaseSetup1;
        /// <summary>
        /// A check box declared last among the database setup controls.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAlternateDatabase;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        /// <summary>
        /// udBadgeNumber, udType, udDescription, udLocationName and udDateTime are five
        /// NumericUpDown controls, each declared before an UltraLabel. Like every NumericUpDown,
        /// each one's Value is a decimal clamped to its own Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown udBadgeNumber;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.NumericUpDown udType;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private System.Windows.Forms.NumericUpDown udDescription;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.NumericUpDown udLocationName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private System.Windows.Forms.NumericUpDown udDateTime;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        /// <summary>
        /// An UltraButton. What a click does depends on the handler attached to its Click event.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnViewReport;
        /// <summary>
        /// A SplitContainer has exactly two panels, Panel1 and Panel2, split by a movable bar.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.Misc.UltraGroupBox gboSelectBatchCriteria;
        private Infragistics.Win.Misc.UltraLabel lblTo;
        private Infragistics.Win.Misc.UltraLabel lblBadgeRange;
        /// <summary>
        /// Declared in the batch criteria group next to the badge range labels lblBadgeRange and
        /// lblTo.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSendBadgesToPanels;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraButton btnExport;
        /// <summary>
        /// An UltraTextEditor's Text is a full string. A value meant as one separator character can
        /// still arrive empty or longer than one character.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFieldSeparatorChar;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel lblFilePath;
        private Infragistics.Win.Misc.UltraGroupBox gboFileName;
        /// <summary>
        /// The import badge controls mirror the export ones: a button, a separator text editor
        /// (txtImportBadgesFileSeperator) and a path label.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton btnImportBadgeFileName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtImportBadgesFileSeperator;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel lblImportBadgeFilePath;
        /// <summary>
        /// Third tab control, with five pages: tpGeneral, tpAccessGroups, tpControl, tpPersonal and
        /// tpCustom.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcBatchModify;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpGeneral;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpAccessGroups;
        /// <summary>
        /// Each of the five pages of tcBatchModify has a TableLayoutPanel declared with three
        /// buttons that share a number: btnItemN, btnIncludeN and btnValueToBeSetN, where N is 1
        /// for tlpGeneral, 2 for tlpAccessGroups, 3 for tlpControl, 4 for tlpPersonal and 5 for
        /// tlpCustom.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpAccessGroups;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup5;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup3;
        private Infragistics.Win.Misc.UltraButton btnItem2;
        private Infragistics.Win.Misc.UltraButton btnInclude2;
        private Infragistics.Win.Misc.UltraButton btnValueToBeSet2;
        /// <summary>
        /// Access groups are numbered 1 to 16, and every number has a value combo (valueAGroupNoN),
        /// an activation and an expiration date editor, a column editor for each of those three,
        /// and lblAccessGroupN, lblAAccessGroupNDate and lblXAccessGroupNDate labels. The numbers
        /// are declared out of order, for example valueAGroupNo2 before valueAGroupNo1.
        /// </summary>
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo2;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup2;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo3;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup4;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo4;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo5;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup6;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo6;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup1;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup1Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup2Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup3Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup4Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup5Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup6Date;
        /// <summary>
        /// Slot 1 is declared after slots 2 to 6, but it has the same type as the other
        /// valueAGroupNo fields, PagingComboEditor.
        /// </summary>
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo1;
        /// <summary>
        /// Activation date editors 1 to 6 are declared in order here, and 7 to 16 come later in the
        /// shuffled order 10, 11, 9, 12, 13, 14, 7, 8, 15, 16.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate4;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate5;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate6;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup1Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup2Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup3Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup4Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup5Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup6Date;
        /// <summary>
        /// Expiration date editors 1 to 6 are declared here, and 7 to 16 are declared in numeric
        /// order further down.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate4;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate5;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpControl;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private Infragistics.Win.Misc.UltraButton btnItem3;
        private Infragistics.Win.Misc.UltraButton btnInclude3;
        private Infragistics.Win.Misc.UltraButton btnValueToBeSet3;
        private Infragistics.Win.Misc.UltraLabel lblShunt;
        /// <summary>
        /// The control page mixes editor types: UltraCheckEditor for shunt and the APB exemption
        /// flag, UltraComboEditor for valueAPBSet, and PagingComboEditor for valueAPBArea and
        /// valueShuntId.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueShunt;
        private Infragistics.Win.Misc.UltraLabel lblApbControl;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor valueAPBSet;
        private Infragistics.Win.Misc.UltraLabel lblInArea;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAPBArea;
        private Infragistics.Win.Misc.UltraLabel lblShuntGroup;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueShuntId;
        private Infragistics.Win.Misc.UltraLabel lblExemptfromAPBAreaChecking;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueMApbExempt;
        /// <summary>
        /// Sixteen category labels and sixteen valueCategory check editors, numbered 1 to 16, match
        /// the sixteen seColumnCategory editors declared further down.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblCategory1;
        private Infragistics.Win.Misc.UltraLabel lblCategory2;
        private Infragistics.Win.Misc.UltraLabel lblCategory3;
        private Infragistics.Win.Misc.UltraLabel lblCategory4;
        private Infragistics.Win.Misc.UltraLabel lblCategory5;
        private Infragistics.Win.Misc.UltraLabel lblCategory6;
        private Infragistics.Win.Misc.UltraLabel lblCategory7;
        private Infragistics.Win.Misc.UltraLabel lblCategory8;
        private Infragistics.Win.Misc.UltraLabel lblCategory9;
        private Infragistics.Win.Misc.UltraLabel lblCategory10;
        private Infragistics.Win.Misc.UltraLabel lblCategory11;
        private Infragistics.Win.Misc.UltraLabel lblCategory12;
        private Infragistics.Win.Misc.UltraLabel lblCategory13;
        private Infragistics.Win.Misc.UltraLabel lblCategory14;
        private Infragistics.Win.Misc.UltraLabel lblCategory15;
        private Infragistics.Win.Misc.UltraLabel lblCategory16;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory4;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory5;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory6;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory7;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory8;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory9;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory10;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory11;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory12;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory13;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory14;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory15;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueCategory16;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPersonal;
        private System.Windows.Forms.TableLayoutPanel tlpPersonal;
        private Infragistics.Win.Misc.UltraLabel lblLicensePlate;
        private Infragistics.Win.Misc.UltraLabel lblLocation;
        private Infragistics.Win.Misc.UltraButton btnItem4;
        private Infragistics.Win.Misc.UltraButton btnInclude4;
        private Infragistics.Win.Misc.UltraButton btnValueToBeSet4;
        private Infragistics.Win.Misc.UltraLabel lblSupervisor;
        private Infragistics.Win.Misc.UltraLabel lblVehicleMake;
        private Infragistics.Win.Misc.UltraLabel lblPhone;
        private Infragistics.Win.Misc.UltraLabel lblPhoneExt;
        private Infragistics.Win.Misc.UltraLabel lblSocSecNum;
        /// <summary>
        /// Personal text fields are declared as UltraTextEditor, whose Text is an unrestricted
        /// string unless a mask or length limit is set on the editor.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueVehicle;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueLicense;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueContPhone;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valuePhone;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueSSN;
        private Infragistics.Win.Misc.UltraLabel lblHireDate;
        /// <summary>
        /// The start date is an UltraDateTimeEditor, while the other personal fields are text or
        /// combo editors.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueSDate;
        private Infragistics.Win.Misc.UltraLabel lblCompanyId;
        private Infragistics.Win.Misc.UltraLabel lblGender;
        /// <summary>
        /// Of all the combo fields, valueGender alone is a StaticPagingComboEditor. Every other
        /// paging combo here is a PagingComboEditor.
        /// </summary>
        private VelriRex.Plugin.ControlLibrary.StaticPagingComboEditor valueGender;
        private Infragistics.Win.Misc.UltraLabel lblDepartment;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueSupervisorID;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueLocationID;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueCompanyID;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueDeptID;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpCustom;
        private System.Windows.Forms.TableLayoutPanel tlpCustom;
        private Infragistics.Win.Misc.UltraButton btnItem5;
        private Infragistics.Win.Misc.UltraButton btnInclude5;
        private Infragistics.Win.Misc.UltraButton btnValueToBeSet5;
        /// <summary>
        /// The custom page pairs twelve txtUserField text editors with twelve cboFieldUserFieldID
        /// combos, both numbered 1 to 12. Fields 9, 10, 6 and 12 are declared out of order. The
        /// matching column editors further down are named seColumnUserFieldValue1 to 12, not after
        /// either of these.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField5;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField6;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField7;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField10;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField9;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField11;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID1;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID2;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID3;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID4;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID5;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID7;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID8;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID9;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID10;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID11;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID12;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUserField12;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor cboFieldUserFieldID6;
        private System.Windows.Forms.TableLayoutPanel tlpGeneral;
        private Infragistics.Win.Misc.UltraLabel lblPINCode;
        private Infragistics.Win.Misc.UltraButton btnItem1;
        private Infragistics.Win.Misc.UltraButton btnInclude1;
        private Infragistics.Win.Misc.UltraButton btnValueToBeSet1;
        private Infragistics.Win.Misc.UltraLabel lblFacility;
        /// <summary>
        /// Facility, reissue, access time, use count and series are UltraNumericEditor controls,
        /// whose allowed range is set by the MinValue and MaxValue of each editor.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor valueFacility;
        private Infragistics.Win.Misc.UltraLabel lblLastName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueLastName;
        private Infragistics.Win.Misc.UltraLabel lblFirstName;
        /// <summary>
        /// The first-name fields are spelled Frst in both valueFrstName and seColumnFrstName. Any
        /// code that maps names between the pair has to use that spelling.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueFrstName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valuePin;
        private Infragistics.Win.Misc.UltraLabel lblReissue;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor valueIssue;
        private Infragistics.Win.Misc.UltraLabel lblEnabled;
        /// <summary>
        /// The badge flags from enabled through vehicle tag are UltraCheckEditor controls, one per
        /// flag, each declared after its label.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueEnabled;
        private Infragistics.Win.Misc.UltraLabel lblTrack;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueTrack;
        private Infragistics.Win.Misc.UltraLabel lblStayOnPanel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueResident;
        private Infragistics.Win.Misc.UltraLabel lblInitialDownload;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueInitLoad;
        private Infragistics.Win.Misc.UltraLabel lblEscorted;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueEscort;
        private Infragistics.Win.Misc.UltraLabel lblHolidayCalendar;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueHolidayCalendar;
        private Infragistics.Win.Misc.UltraLabel lblEmbossedID;
        private Infragistics.Win.Misc.UltraLabel lblAccessTime;
        private Infragistics.Win.Misc.UltraLabel lblBadgeUseLimit;
        private Infragistics.Win.Misc.UltraLabel lblVehicleTag;
        private Infragistics.Win.Misc.UltraLabel lblActivationDate;
        private Infragistics.Win.Misc.UltraLabel lblExpirationDate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor valueAccessTime;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor valueUseCount;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueVehicleTag;
        /// <summary>
        /// Activation and expiration dates for the badge itself, separate from the sixteen
        /// per-access-group date pairs.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueActvDate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueExprDate;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueEmbossed;
        private Infragistics.Win.Misc.UltraLabel lblMiddleName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueMiddleName;
        private Infragistics.Win.Misc.UltraLabel lblFirstInControl;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueFirstInControl;
        private Infragistics.Win.Misc.UltraLabel lblSupervisorFlag;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueSupervisor;
        private Infragistics.Win.Misc.UltraLabel lblAgencyCode;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor valueAgencyCode;
        private Infragistics.Win.Misc.UltraLabel lblCredentialSeries;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor valueSeries;
        private Infragistics.Win.Misc.UltraLabel lblPersOrg;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueOrgId;
        private Infragistics.Win.Misc.UltraLabel lblOrgCategory;
        private Infragistics.Win.Misc.UltraLabel lblOrgId;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueOrgCategory;
        /// <summary>
        /// The seColumn&lt;X&gt; editors start here. Each is an UltraNumericEditor whose name
        /// repeats the suffix of a value editor, such as seColumnFacility for valueFacility.
        /// Renaming one side breaks the naming match with the other.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnFacility;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnLastName;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        /// <summary>
        /// seColumnBadge has a matching valueBadge, declared further down as an UltraNumericEditor.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnBadge;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnFrstName;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnMiddleName;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnPin;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnIssue;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnEnabled;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnTrack;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnResident;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnEscort;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnOrgCategory;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnOrgId;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnSeries;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAgencyCode;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnEmbossed;
        /// <summary>
        /// The badge value is declared as an UltraNumericEditor, so a badge number is entered as a
        /// number and not as free text.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor valueBadge;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnInitLoad;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnHolidayCalendar;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnFirstInControl;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAccessTime;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUseCount;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnVehicleTag;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnSupervisor;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnExprDate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnActvDate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate6;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate2;
        /// <summary>
        /// The activation-date column editors for groups 1 to 8 are declared here in the order 8,
        /// 6, 5, 4, 3, 2, 1, with 7 declared later among 9 to 16.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate6;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo6;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo3;
        /// <summary>
        /// Category column editors are declared counting down from 16 to 1.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory16;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory13;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory11;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory7;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory6;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCategory1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnShuntId;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnMApbExempt;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAPBArea;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAPBSet;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnShunt;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnDeptID;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnGender;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnCompanyID;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnSDate;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnSSN;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnPhone;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnContPhone;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnLicense;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnVehicle;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnLocationID;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnSupervisorID;
        /// <summary>
        /// User field column editors are declared counting down from 12 to 1.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue11;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue7;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue6;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnUserFieldValue1;
        /// <summary>
        /// A check box declared just before the txtBadgeFrom and txtBadgeTo editors.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeMode;
        /// <summary>
        /// Although their names start with txt, txtBadgeFrom and txtBadgeTo are UltraNumericEditor
        /// controls, not text editors. The two bounds are independent controls, so nothing here
        /// keeps From at or below To.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBadgeFrom;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtBadgeTo;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup7;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup8;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup9;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup10;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup11;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup12;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup13;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup14;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup15;
        private Infragistics.Win.Misc.UltraLabel lblAccessGroup16;
        /// <summary>
        /// Access group column editors 7 to 16 are declared in the order 16, 15, 13, 14, 12, 11,
        /// 10, 7, 8, 9, after groups 1 to 6 earlier in the class.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo16;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo13;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo11;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo7;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupNo9;
        /// <summary>
        /// Value combos for access groups 7 to 16 follow in numeric order, bringing the total of
        /// valueAGroupNo fields to 16.
        /// </summary>
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo7;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo8;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo9;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo10;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo11;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo12;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo13;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo14;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo15;
        private VelriRex.Plugin.ControlLibrary.PagingComboEditor valueAGroupNo16;
        /// <summary>
        /// The remaining A and X date labels for groups 7 to 16 are declared in mixed order. Each
        /// number still appears exactly once in each label set.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup12Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup13Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup14Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup7Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup8Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup9Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup10Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup11Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup12Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup13Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup11Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup10Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup9Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup7Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup8Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup15Date;
        private Infragistics.Win.Misc.UltraLabel lblAAccessGroup16Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup14Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup15Date;
        private Infragistics.Win.Misc.UltraLabel lblXAccessGroup16Date;
        /// <summary>
        /// The remaining activation-date column editors, for 7 and 9 to 16, are declared here in
        /// the order 10 to 15, then 7, 9 and 16.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate11;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate13;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate7;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupActivationDate16;
        /// <summary>
        /// Expiration-date column editor 1 opens this block, and 7 to 16 follow in order. Editors 2
        /// to 6 were declared earlier.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate7;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate10;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate11;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate12;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate13;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate14;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate15;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnAGroupExpirationDate16;
        /// <summary>
        /// Activation date editors 7 to 16, in the order 10, 11, 9, 12, 13, 14, 7, 8, 15, 16.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate10;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate11;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate9;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate12;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate13;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate14;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate7;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate8;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate15;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupActivationDate16;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate7;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate8;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate9;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate10;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate11;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate12;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate13;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate14;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate15;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueAGroupExpirationDate16;
        /// <summary>
        /// The duration-use flag keeps the value and column pairing: label, seColumnDurUse and an
        /// UltraCheckEditor valueDurUse.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblDurationUse;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnDurUse;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor valueDurUse;
        /// <summary>
        /// The date of birth uses the same three parts: label, column editor and an
        /// UltraDateTimeEditor value.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblDateOfBirth;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor seColumnDateOfBirth;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor valueDateOfBirth;
        /// <summary>
        /// A ProgressBar throws ArgumentOutOfRangeException if Value is set outside Minimum to
        /// Maximum, which default to 0 and 100. As with any WinForms control, it must be updated on
        /// the thread that created it, so updates from another thread have to go through Invoke or
        /// BeginInvoke.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        #endregion
    }
}
