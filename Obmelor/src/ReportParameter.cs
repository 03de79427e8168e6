/*
 * Carries the settings for building one report: name, title, template and assembly, data set or
 * query, filter and display flags, date range, and time-format options. The constructor sets most
 * strings to empty and most flags to false, makes 24-hour time the default, and stamps the print
 * time. The query, filter list, formula fields and data set stay null. Each property reads or
 * writes its field with no validation.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;


public class ReportParameter
{
    private string m_PrintDateTime;
    /// <summary>
    /// This is only a flag; the numeric offset is held separately in m_clientUTCOffset.
    /// </summary>
    private bool m_UTCOffset;
    private bool m_chkFilter;
    /// <summary>
    /// The query text is stored as given and stays null until assigned.
    /// </summary>
    private string m_getSql;
    /// <summary>
    /// Null until assigned; the constructor does not create a collection.
    /// </summary>
    private ListItemCollection m_listCollection;
    private string m_ReportDllName;
    private bool m_chkPhotoVal;
    private string m_ReportTemplateName;
    private string m_ReportFormulaFields;
    /// <summary>
    /// Null until a data set is assigned.
    /// </summary>
    private DataSet m_ReportData;
    private bool m_showReportStructure;
    private string m_reporttitle;
    private ReportName m_ReportName;
    private bool m_showAlertResponse;
    private bool m_newPage;
    private bool m_showReader;
    /// <summary>
    /// Both dates start at DateTime.MinValue, and nothing here checks that DateFrom comes before
    /// DateTo.
    /// </summary>
    private DateTime m_dateFrom;
    private DateTime m_dateTo;
    /// <summary>
    /// Defaults to 0 and is kept separate from the boolean m_24timeFormat.
    /// </summary>
    private int m_timeFormat;
    private int m_columnLength;
    // Added for RDEC(Readers time zone)
    private bool m_24timeFormat;
    private int m_clientUTCOffset;
    // Added for IsSetFullDataSet
    private bool m_isSetFullDataSet;
    /// <summary>
    /// Never set in the constructor, so it starts as the enum's zero value.
    /// </summary>
    private BadgeReportType m_BadgeReportType;
    

    public ReportParameter()
    {
        m_ReportDllName = string.Empty;
        m_ReportTemplateName = string.Empty;
        m_ReportData = null;
        m_showReportStructure = false;
        m_showAlertResponse = false;
        // ReportName.None marks that no report has been chosen yet.
        m_ReportName = ReportName.None;
        m_reporttitle = string.Empty;
        m_newPage = false;
        m_showReader = false;
        
        m_dateFrom = DateTime.MinValue;
        m_dateTo = DateTime.MinValue;
        
        m_UTCOffset = false;
        // Taken from the server's local clock when the object is created, not when printed. The
        // pattern is month first with 24-hour hours, and '/' becomes the current culture's date
        // separator.
        m_PrintDateTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");

        // Defaults to 24-hour time, while m_timeFormat starts at 0.
        m_24timeFormat = true;
        m_columnLength = 0;


    }

    public string PrintDateTime
    {
        get
        {
            return m_PrintDateTime;
        }
        set
        {
            this.m_PrintDateTime = value;
        }
    }

    public bool UTCOffset
    {
        get
        {
            return m_UTCOffset;
        }
        set
        {
            this.m_UTCOffset = value;
        }
    }

    public bool chkFilterVal
    {
        get
        {
            return m_chkFilter;
        }
        set
        {
            this.m_chkFilter = value;
        }
    }

    public string getSql
    {
        get
        {
            return m_getSql;
        }
        set
        {
            this.m_getSql = value;
        }
    }

    public ListItemCollection listCollection
    {
        get
        {
            return m_listCollection;
        }
        set
        {
            this.m_listCollection = value;
        }
    }

    public string ReportDllName
    {
        get
        {
            return m_ReportDllName;
        }
        set
        {
            m_ReportDllName = value;
        }
    }


    public bool chkPhotoVal
    {
        get
        {
            return m_chkPhotoVal;
        }
        set
        {
            m_chkPhotoVal = value;
        }
    }

    public string ReportTemplateName
    {
        get
        {
            return m_ReportTemplateName;
        }
        set
        {
            m_ReportTemplateName = value;
        }
    }

    public string ReportFormulaFields
    {
        get
        {
            return m_ReportFormulaFields;
        }
        set
        {
            m_ReportFormulaFields = value;
        }
    }

    public DataSet ReportData
    {
        get
        {
            return m_ReportData;
        }
        set
        {
            m_ReportData = value;
        }
    }


    public bool ShowReportStructure
    {
        get
        {
            return m_showReportStructure;
        }
        set
        {
            m_showReportStructure = value;
        }
    }

    public string ReportTitle
    {
        get
        {
            return m_reporttitle;
        }
        set
        {
            m_reporttitle = value;
        }
    }

    public ReportName ReportName
    {
        get
        {
            return m_ReportName;
        }
        set
        {
            m_ReportName = value;
        }
    }

    public bool ShowAlertResponse
    {
        get
        {
            return m_showAlertResponse;
        }
        set
        {
            m_showAlertResponse = value;
        }
    }

    public bool NewPage
    {
        get { return m_newPage; }
        set { m_newPage = value; }
    }

    public bool ShowReader
    {
        get
        {
            return m_showReader;
        }
        set
        {
            m_showReader = value;
        }
    }

    public DateTime DateFrom
    {
        get
        {
            return m_dateFrom;
        }
        set
        {
            m_dateFrom = value;
        }
    }

    public DateTime DateTo
    {
        get
        {
            return m_dateTo;
        }
        set
        {
            m_dateTo = value;
        }
    }

    public int TimeFormat
    {
        get
        {
            return m_timeFormat;
        }
        set
        {
            m_timeFormat = value;
        }
    }

    /// <summary>
    /// Defaults to 0 and accepts any integer, including negatives.
    /// </summary>
    public int ColumnLenth
    {
        get
        {
            return m_columnLength;
        }
        set
        {
            m_columnLength = value;
        }
    }

    // Added for RDEC(Readers time zone)
    public bool TimeFormat24
    {
        get
        {
            return m_24timeFormat;
        }
        set
        {
            m_24timeFormat = value;
        }
    }
    /// <summary>
    /// Defaults to 0 and is independent of the UTCOffset flag.
    /// </summary>
    public int ClientUTCOffset
    {
        get
        {
            return m_clientUTCOffset;
        }
        set
        {
            m_clientUTCOffset = value;
        }
    }

    // Added for SetFullDataSet
    public bool SetFullDataSet
    {
        get
        {
            return m_isSetFullDataSet;
        }
        set
        {
            m_isSetFullDataSet = value;
        }
    }

    public BadgeReportType BadgeReportType
    {
        get { return m_BadgeReportType; }
        set { m_BadgeReportType = value; }
    }

    /// <summary>
    /// These auto-properties start as null, 0 or false, and the constructor does not set them.
    /// </summary>
    public string IncludeReport { get; set; }
    public string Areas { get; set; }
    public int UserField { get; set; }
    public bool InvludeBadgeNumber { get; set; }
    public string Badge { get; set; }
    public string Facility { get; set; }
    public string DeviceName { get; set; }
    public bool AgExists { get; set; }
}
