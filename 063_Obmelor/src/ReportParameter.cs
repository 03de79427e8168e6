using System;
using System.Web;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infragistics.WebUI.WebDataInput;
using System.Web.UI.WebControls;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using CrystalDecisions.Web;



/// <summary>
/// Holds the options a report page collects before printing; it only stores values and never checks
/// them against each other.
/// </summary>
public class ReportParameter
{
    private string m_PrintDateTime;
    private bool m_UTCOffset;
    ///<summary>
    /// for printing purpose
    ///</summary> 
    private bool m_chkFilter;

    private string m_getSql;

    private System.Web.UI.WebControls.ListItemCollection m_listCollection;

    private string m_ReportDllName;



    private bool m_chkPhotoVal;

    private string m_ReportTemplateName;

    private DataSet m_ReportData;

    private bool m_showReportStructure;

    private string m_reporttitle;

    private ReportName m_ReportName;

    private bool m_showAlertResponse;

    private bool m_newPage;

    private bool m_showReader;

    private DateTime m_dateFrom;

    private DateTime m_dateTo;

    private int m_timeFormat;

    private bool m_24timeFormat;

    private int m_clientUTCOffset;

    private bool m_isSetFullDataSet;

    private BadgeReportType m_BadgeReportType;

    /// <summary>
    /// Every field not set here keeps the language default: false, 0, null, or the first value of
    /// BadgeReportType.
    /// </summary>
    public ReportParameter()
    {
        m_ReportDllName = String.Empty;
        m_ReportTemplateName = String.Empty;
        m_ReportData = null;
        m_showReportStructure = false;
        m_showAlertResponse = false;
        m_ReportName = ReportName.None;
        m_reporttitle = String.Empty;
        m_newPage = false;
        m_showReader = false;
        // Both dates start at DateTime.MinValue, so a caller can tell an unset range from a real
        // one by comparing to MinValue.
        m_dateFrom = DateTime.MinValue;
        m_dateTo = DateTime.MinValue;
        m_UTCOffset = false;
        // The print stamp is taken once, on the server clock, in a fixed month-first pattern, so 3
        // July 2024 at 2:05 PM reads "07/03/2024 14:05:09". It does not follow later changes to
        // UTCOffset or ClientUTCOffset.
        m_PrintDateTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
        // This starts as true while m_timeFormat starts at 0, which TimeFormat documents as
        // 12-hour, so the two format properties disagree until a caller sets them.
        m_24timeFormat = true;
    }
    public String PrintDateTime
    {
        get { return m_PrintDateTime; }
        set { m_PrintDateTime = value; }
    }

    public Boolean UTCOffset
    {
        get { return m_UTCOffset; }
        set { m_UTCOffset = value; }
    }

    #region To get filter values
    /// <summary>
    /// Printing purpose
    /// </summary>
    public Boolean chkFilterVal
    {
        get { return m_chkFilter; }
        set { m_chkFilter = value; }
    }

    public String getSql
    {
        get { return m_getSql; }
        set { m_getSql = value; }
    }

    /// <summary>
    /// This holds a reference to the list the caller passes in, so later changes to that list show
    /// through here.
    /// </summary>
    public System.Web.UI.WebControls.ListItemCollection listCollection
    {
        get { return m_listCollection; }
        set { m_listCollection = value; }
    }
    #endregion
    #region To check print with photo


    public String ReportDllName
    {
        get { return m_ReportDllName; }
        set { m_ReportDllName = value; }
    }
    public Boolean chkPhotoVal
    {
        get { return m_chkPhotoVal; }
        set { m_chkPhotoVal = value; }
    }
    #endregion

    #region To get report templateFileName
    public String ReportTemplateName
    {
        get { return m_ReportTemplateName; }
        set { m_ReportTemplateName = value; }
    }

    #endregion

    #region To get ReportData
    public DataSet ReportData
    {
        get { return m_ReportData; }
        set { m_ReportData = value; }
    }
    #endregion

    #region Show report structure
    public bool ShowReportStructure
    {
        get { return m_showReportStructure; }
        set { m_showReportStructure = value; }
    }
    #endregion

    #region if showing report of cameras in panel map this is report title .
    public string ReportTitle
    {
        get { return m_reporttitle; }
        set { m_reporttitle = value; }
    }

    #endregion

    #region ENUM for reports
    public ReportName ReportName
    {
        get { return m_ReportName; }
        set { m_ReportName = value; }
    }

    #endregion
    #region show alert response or not
    public bool ShowAlertResponse
    {
        get { return m_showAlertResponse; }
        set { m_showAlertResponse = value; }
    }

    #endregion
    #region newpage required or not (for alert response report)
    public bool NewPage
    {
        get { return m_newPage; }
        set { m_newPage = value; }
    }

    #endregion
    #region show reader report or not




    public bool ShowReader
    {
        get { return m_showReader; }
        set { m_showReader = value; }
    }

    public DateTime DateFrom
    {
        get { return m_dateFrom; }
        set { m_dateFrom = value; }
    }

    public DateTime DateTo
    {
        get { return m_dateTo; }
        set { m_dateTo = value; }
    }
    /// <summary>
    /// used to determine if displaying of time should be with AM/PM.
    /// values: 0 - 12 hour format, 1 - 24 hour format
    /// </summary>
    public int TimeFormat
    {
        get { return m_timeFormat; }
        set { m_timeFormat = value; }
    }

    /// <summary>
    /// used to determine if displaying of time should be with AM/PM.
    /// values: true - 24 hour format, false - 12 hour format
    /// </summary>
    public bool TimeFormat24
    {
        get { return m_24timeFormat; }
        set { m_24timeFormat = value; }
    }

    /// <summary>
    /// This is client timezone Offset.
    /// </summary>
    public int ClientUTCOffset
    {
        get { return m_clientUTCOffset; }
        set { m_clientUTCOffset = value; }
    }
    /// <summary>
    /// Set Dataset when Printing Preview Workflow Report
    /// </summary>
    public bool SetFullDataSet
    {
        get { return m_isSetFullDataSet; }
        set { m_isSetFullDataSet = value; }
    }

    public BadgeReportType BadgeReportType
    {
        get { return m_BadgeReportType; }
        set { m_BadgeReportType = value; }
    }
    #endregion

    #region Workflow report
    /// <summary>
    /// Comma Seperated Report Name which needs to be included when opening workflow report.
    /// </summary>
    public string IncludeReport
    {
        get;
        set;
    }
    /// <summary>
    /// Comma Seperated Area Guid which needs to be included for area filter
    /// </summary>
    public string Areas
    {
        get;
        set;
    }
    /// <summary>
    /// Card Holder Custom field id
    /// </summary>
    public int UserField
    {
        get;
        set;
    }
    /// <summary>
    /// In workflow report include badge number for each event
    /// </summary>
    public bool InvludeBadgeNumber
    {
        get;
        set;
    }
    /// <summary>
    /// Comma Seperated Card Holder Names 
    /// </summary>
    public string Badge
    {
        get;
        set;
    }
      /// <summary>
    /// Comma Seperated Facility Holder Names 
    /// </summary>
    public string Facility
    {
        get;
        set;
    }
    #endregion

    #region Camera video recording report
    /// <summary>
    /// Camera DeviceName 
    /// </summary>
    public string DeviceName
    {
        get;
        set;
    }
    #endregion

    #region Badge Report
    /// <summary>
    /// Check if access group already exits or not
    /// </summary>
    public bool AgExists
    {
        get;
        set;
    }
    #endregion

}
