/*
 * Builds Crystal Reports documents for a set of report kinds from a ReportParameter.
 * GetReportDocument is the entry point. For most kinds it calls getReportDocument, which loads a
 * report DLL from the folder in the ReportLocation app setting and creates the template class by
 * name. That method then applies localized labels and colors through GetLanguageResource and the
 * Set...Resource helpers, binds the DataSet tables, and sets the title, print time and logo.
 * GetReportDocument then sets parameters and formula texts for each kind, including the UTC offset
 * formulas through SupressUTCOffsetColumn. Report objects are found by section index and exact
 * name, so each template must contain those names in those sections.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using VelriRex.Languages;
using VelriRex.Reports.Controllers;
using System.Web.UI.WebControls;
using System.Configuration;

/// <summary>
/// Holds no per-report state. Methods only read the fields, and each GetReportDocument call creates
/// a fresh template instance, so one factory can serve many report requests in turn.
/// </summary>
public class ReportFactory
{
    /// <summary>
    /// Directory opened from the constructor's path. The constructor throws when it does not exist,
    /// so when set it referred to an existing folder at construction time. It stays null with the
    /// parameterless constructor.
    /// </summary>
    private DirectoryInfo m_ReportDir;
    /// <summary>
    /// Kept as passed in. The validating constructor rejects null or empty values, and the
    /// parameterless constructor leaves it empty.
    /// </summary>
    private string _reportLocationPath = string.Empty;
    /// <summary>
    /// Stored exactly as given, with no check on null, emptiness or existence.
    /// </summary>
    private string _loggingFilePath = string.Empty;

    /// <summary>
    /// Checks run in order: a null or empty path throws before any file system access, then a
    /// missing directory throws. Both failures raise a plain Exception, so callers can tell them
    /// apart only by message. The logging path is assigned before the checks, but no instance
    /// reaches the caller when either check fails.
    /// </summary>
    public ReportFactory(string reportLocationPath, string loggingFilePath)
    {
        _reportLocationPath = reportLocationPath;
        _loggingFilePath = loggingFilePath;
        if (_reportLocationPath == null || _reportLocationPath.Equals(""))
            throw new Exception("Invalid report path");
        m_ReportDir = new DirectoryInfo(_reportLocationPath);
        if (!m_ReportDir.Exists)
            throw new Exception("Report location path does not exists.");
    }
    /// <summary>
    /// Leaves every field at its initializer: the directory reference is null, both paths are
    /// empty, and nothing is validated.
    /// </summary>
    public ReportFactory()
    {
    }
    /// <summary>
    /// Returns a prepared document, or null for None, SystemSetting and any ReportName value not
    /// listed in the switch. Each other case first gets the localized, data-bound document from
    /// getReportDocument, then sets the parameters and formulas that only that kind uses. The
    /// parameter and formula names used here must exist in the loaded template. If
    /// getReportDocument returns null, the first member access on crDoc throws
    /// NullReferenceException.
    /// </summary>
    public ReportDocument GetReportDocument(ReportParameter reportParam)
    {
        ReportDocument crDoc = null;

        switch (reportParam.ReportName)
        {
            case ReportName.AccessGroup:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                // InNewPage is sent as the integer 1 or 0 rather than as a boolean.
                if (reportParam.NewPage)
                    crDoc.SetParameterValue("InNewPage", 1);
                else
                    crDoc.SetParameterValue("InNewPage", 0);
                // TotalRecord is the row count of the first table; a first table of 25 rows sends
                // 25. getReportDocument already needed Tables[0] for binding, so the DataSet must
                // have at least one table before this point.
                crDoc.SetParameterValue("TotalRecord", reportParam.ReportData.Tables[0].Rows.Count);
                break;
            // The UTC offset handling here does not go through SupressUTCOffsetColumn. It is
            // driven by the UTCOffset flag instead of TimeFormat, and it rewrites the first
            // formula field by position.
            case ReportName.InList:
                crDoc = getReportDocument(reportParam);
                // With the flag set, Col1 gets the localized offset header, and formula field 0 is
                // replaced so it prints the row's InList.UTCOffset through ToText with a '###'
                // pattern. With the flag clear, only the header is blanked and formula 0 keeps its
                // template text.
                if (reportParam.UTCOffset)
                {
                    crDoc.SetParameterValue("Col1", LanguageLoader.GetText("EventsGrid_UTCOffset"));
                    // Formula index 0 is taken by position, so the template's first formula field
                    // must be the offset column; reordering formulas in the template would
                    // redirect this text.
                    crDoc.DataDefinition.FormulaFields[0].Text = "ToText({InList.UTCOffset},'###')";
                }
                else
                    crDoc.SetParameterValue("Col1", string.Empty);
                // Any positive UserField turns the user-field column on. Zero or a negative value
                // blanks its header and leaves the userField formula as the template defines it.
                if (reportParam.UserField > 0)
                {
                    crDoc.SetParameterValue("userfield", LanguageLoader.GetText("Report_InList_UserField"));
                    // The formula becomes a plain field reference, so the column prints the row's
                    // InList.UserField value.
                    crDoc.DataDefinition.FormulaFields["userField"].Text = "{InList.UserField}";
                }
                else
                    crDoc.SetParameterValue("userfield", string.Empty);
                break;
            // ActivityLink, Attendance, FacilityCode, Holiday, Modem, Operator, TimeSchedule and
            // Link need only the UTC offset formulas, which depend on rp.TimeFormat.
            case ReportName.ActivityLink:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            case ReportName.Attendance:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            // ShowAlertResponse is passed straight through. EventCount is a preformatted string
            // built from the first table's row count, so 42 rows give "Event Count : 42". Its
            // prefix is literal text, not looked up through LanguageLoader.
            case ReportName.Event:
                crDoc = getReportDocument(reportParam);
                crDoc.SetParameterValue("ShowAlertResponse", reportParam.ShowAlertResponse);
                crDoc.SetParameterValue("EventCount", string.Format("Event Count : {0}", reportParam.ReportData.Tables[0].Rows.Count));
                // Same pattern as InList, except formula field 0 reads GeneralEvent.UTCOffset.
                if (reportParam.UTCOffset)
                {
                    crDoc.SetParameterValue("Col1", LanguageLoader.GetText("EventsGrid_UTCOffset"));
                    crDoc.DataDefinition.FormulaFields[0].Text = "ToText({GeneralEvent.UTCOffset},'###')";
                }
                else
                    crDoc.SetParameterValue("Col1", string.Empty);
                break;
            case ReportName.FacilityCode:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            case ReportName.Holiday:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            case ReportName.Modem:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            case ReportName.Operator:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            // DateFrom and DateTo are sent as strings of their Date part. The time of day becomes
            // midnight, and the text follows the current culture's DateTime format. ShowReader and
            // TimeFormat24 are passed unchanged.
            case ReportName.TimeAndAttendance:
                crDoc = getReportDocument(reportParam);
                crDoc.SetParameterValue("ShowReader", reportParam.ShowReader);
                crDoc.SetParameterValue("DateFrom", reportParam.DateFrom.Date.ToString());
                crDoc.SetParameterValue("DateTo", reportParam.DateTo.Date.ToString());
                crDoc.SetParameterValue("TimeFormat", reportParam.TimeFormat24);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                
                break;
            case ReportName.TimeSchedule:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            case ReportName.Link:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam);
                break;
            // The three-argument overload touches the UTC offset formulas only for the AllData,
            // Minimal and WithPersonnel badge types. Other badge types leave those formulas as
            // designed.
            case ReportName.Badge:
                crDoc = getReportDocument(reportParam);
                SupressUTCOffsetColumn(ref crDoc, reportParam,reportParam.BadgeReportType);
                // For the reader access list and access group list types, isBadge receives the
                // ToString text of InvludeBadgeNumber without quotes. The engine therefore reads
                // it as a formula expression, not as a string literal.
                if (reportParam.BadgeReportType == BadgeReportType.ReaderAccessListReport)
                    crDoc.DataDefinition.FormulaFields["isBadge"].Text = reportParam.InvludeBadgeNumber.ToString();
                else if (reportParam.BadgeReportType == BadgeReportType.AccessGroupListReport)
                        crDoc.DataDefinition.FormulaFields["isBadge"].Text = reportParam.InvludeBadgeNumber.ToString();
                else if (reportParam.BadgeReportType == BadgeReportType.FirstInAreaReport)
                {
                    // These values are wrapped in single quotes so they become string literals in
                    // the formula. Single quotes inside a value are doubled so they stay part of
                    // the literal.
                    crDoc.DataDefinition.FormulaFields["IncludeReport"].Text = QuoteFormulaText(reportParam.IncludeReport);
                    crDoc.DataDefinition.FormulaFields["AreaName"].Text = QuoteFormulaText(reportParam.Areas);
                    // ToShortDateString uses the current culture's short date pattern and drops
                    // the time. The formula receives that text as a quoted literal, not as a date
                    // value.
                    crDoc.DataDefinition.FormulaFields["DateFrom"].Text = QuoteFormulaText(reportParam.DateFrom.ToShortDateString());
                    crDoc.DataDefinition.FormulaFields["DateTo"].Text = QuoteFormulaText(reportParam.DateTo.ToShortDateString());
                }
                break;
            // UserGroup, Personnel, AlertResponse, AccessGroupUsage and ShowAccessList need
            // nothing beyond getReportDocument. Personnel's column setup happens inside that
            // method.
            case ReportName.UserGroup:
                crDoc = getReportDocument(reportParam);
                break;
            case ReportName.Personnel:
                crDoc = getReportDocument(reportParam);
                break;
            case ReportName.AlertResponse:
                crDoc = getReportDocument(reportParam);
                break;
            case ReportName.AccessGroupUsage:
                crDoc = getReportDocument(reportParam);
                break;
            case ReportName.ShowAccessList:
                crDoc = getReportDocument(reportParam);
                break;
            // No document is built for None or SystemSetting, so the method returns null and
            // callers must handle that.
            case ReportName.None:
                break;
            case ReportName.SystemSetting:
                break;
            // getReportDocument has already bound the main report to the first table and each
            // subreport to a later table. This case rebinds before setting ShowReportStructure.
            case ReportName.Hardware:
                crDoc = getReportDocument(reportParam);
                // With SetFullDataSet, each engine table is bound to the first DataTable whose
                // TableName equals its Name exactly, case-sensitive. Engine tables with no
                // matching DataTable are not rebound here. For example, engine tables Panel and
                // Reader with DataTables named Panel and Readers rebind only Panel.
                if (reportParam.SetFullDataSet)
                {
                    foreach (CrystalDecisions.CrystalReports.Engine.Table tbl in crDoc.Database.Tables)
                        foreach (DataTable dtbl in reportParam.ReportData.Tables)
                            if (dtbl.TableName == tbl.Name)
                            {
                                tbl.SetDataSource(dtbl);
                                // Stops scanning the DataTables once a match is bound and moves on
                                // to the next engine table, so a duplicate table name later in the
                                // DataSet is ignored.
                                break;
                            }
                }
                else
                    crDoc.SetDataSource(reportParam.ReportData.Tables[0]);
                // Set again after rebinding. getReportDocument also sets this parameter for every
                // non-Personnel kind.
                crDoc.SetParameterValue("ShowReportStructure", reportParam.ShowReportStructure);
                break;
                        
        }
        // Null for None, SystemSetting and unlisted kinds, and whenever getReportDocument returned
        // null.
        return crDoc;
    }

    /// <summary>
    /// Creates the template instance and does the steps shared by all kinds: labels and colors,
    /// data binding, title text, the ShowReportStructure and PrintDateTime parameters, the logo
    /// formula, and then Personnel's dynamic columns. Returns null when the named type is not in
    /// the assembly or does not derive directly from ReportClass. The Personnel block uses the
    /// document without a null check, so Personnel requires the template to load.
    /// </summary>
    private ReportDocument getReportDocument(ReportParameter rp)
    {
        Assembly assem = null;
        // Any failure while reading the setting or loading the assembly is rethrown as one
        // Exception with the original as InnerException. This includes a missing ReportLocation
        // key, whose null value fails at ToString.
        try
        {

            string ReportLocation = System.Configuration.ConfigurationManager.AppSettings["ReportLocation"].ToString();
            // The DLL path is the ReportLocation setting, a backslash, the DLL name and ".dll"; a
            // setting of ReportsDir and a name of BadgeReports give ReportsDir\BadgeReports.dll.
            assem = Assembly.LoadFrom(ReportLocation + "\\" + rp.ReportDllName + ".dll");
        }
        catch (Exception ex)
        {
            throw new Exception("Report library could not be loaded.", ex);
        }
        ReportClass rptClass = null;
        // Assembly.GetType needs the namespace-qualified type name and returns null when no such
        // type exists. A null type skips all preparation and makes the method return null.
        Type type = assem.GetType(rp.ReportTemplateName);
        if (type != null)
        {
            // Only a type whose immediate base class is ReportClass qualifies. A template deriving
            // through an intermediate class fails this test, and the method returns null.
            if (type.BaseType == typeof(ReportClass))
            {
                rptClass = (ReportClass)Activator.CreateInstance(type);
                
                // Labels and colors are applied before data binding and titles. The resource
                // helpers change only report objects and never read the data.
                GetLanguageResource(ref rptClass, rp);

                ((ReportDocument)rptClass).SetDataSource(rp.ReportData.Tables[0]);

                // Subreports are bound by position: the first gets Tables[1], the second
                // Tables[2], and so on. A report with two subreports therefore needs at least
                // three tables, or the table indexer throws.
                if (((ReportDocument)rptClass).Subreports.Count > 0)
                {
                    int i = 1;
                    foreach (ReportDocument rptSubDoc in ((ReportDocument)rptClass).Subreports)
                        rptSubDoc.SetDataSource(rp.ReportData.Tables[i++]);
                }
                TextObject txtObj = null;
                switch (rp.ReportName)
                {
                    // ShowAccessList looks up its three header objects with null checks, so a
                    // missing one or one of another type is skipped. It fills the title and device
                    // name and blanks the access group name. It then returns early, so the title,
                    // ShowReportStructure, PrintDateTime and logo steps below never run for this
                    // kind.
                    case ReportName.ShowAccessList:
                        txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["txtTitle"] as TextObject;
                        if (txtObj != null)
                            txtObj.Text = rp.ReportTitle;
                        txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["txtBadgeName"] as TextObject;
                        if (txtObj != null)
                            txtObj.Text = rp.DeviceName;
                        txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["txtAgrpName"] as TextObject;
                        if (txtObj != null)
                            txtObj.Text = string.Empty;
                        return rptClass;
                    // AccessGroupUsage also returns early but has no null checks, so its template
                    // must contain txtTitle and txtSubTitle as TextObjects.
                    case ReportName.AccessGroupUsage:
                        txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["txtTitle"] as TextObject;
                        txtObj.Text = rp.ReportTitle;
                        txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["txtSubTitle"] as TextObject;
                        // The subtitle joins the localized ForReader text and the device name with
                        // one space; if GetText returns "For reader", device North gives "For
                        // reader North".
                        txtObj.Text = string.Format("{0} {1}", LanguageLoader.GetText("AccessGroupsView_ForReader"), rp.DeviceName);
                        return rptClass;
                    default: break;
                }
                
                // A title is written only when ReportTitle is non-empty. ReportTitle must not be
                // null, because Equals is called on it. For Personnel only tbReportTitleA is
                // looked up; the B object and the structure parameter inside this block are
                // skipped.
                if (!rp.ReportTitle.Equals(string.Empty))
                {
                    // The lookup result is used without a null check, so any template reaching
                    // this point with a title must have tbReportTitleA as a TextObject.
                    txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["tbReportTitleA"] as TextObject;
                    txtObj.Text = rp.ReportTitle;
                    if (rp.ReportName != ReportName.Personnel)
                    {
                        txtObj = ((ReportDocument)rptClass).ReportDefinition.ReportObjects["tbReportTitleB"] as TextObject;
                        txtObj.Text = rp.ReportTitle;
                        ((ReportDocument)rptClass).SetParameterValue("ShowReportStructure", rp.ShowReportStructure);
                    }
                }
                // For every kind except Personnel, the structure flag is set whether or not a
                // title exists. PrintDateTime is set for every kind that reaches this point, so
                // every such template must declare it.
                if (rp.ReportName != ReportName.Personnel)
                    ((ReportDocument)rptClass).SetParameterValue("ShowReportStructure", rp.ShowReportStructure);
                ((ReportDocument)rptClass).SetParameterValue("PrintDateTime", rp.PrintDateTime);
                // The logo formula is replaced only when IsLogoPathPresent finds a formula name
                // containing logoPath. The value is the logo file path wrapped in single quotes,
                // so the formula yields a string. That path is empty when the logo file is absent.
                string matcFieldName = "logoPath";
                if(IsLogoPathPresent(rptClass, matcFieldName))
                    ((ReportDocument)rptClass).DataDefinition.FormulaFields[matcFieldName].Text = "'" + GetLogoPath() + "'";
            }
        }
        // Runs after the shared steps, even when they were skipped. The Filter parameter shows
        // "Filter : " followed by rp.getSql when chkFilterVal is set, and an empty string
        // otherwise.
        if (rp.ReportName == ReportName.Personnel)
        {
            ((ReportDocument)rptClass).SetParameterValue("Filter", (rp.chkFilterVal) ? "Filter : " + rp.getSql : string.Empty);
            // i counts only the columns actually filled, so Col parameters and formula fields stay
            // contiguous even when an item is skipped.
            int i = 0;
            foreach (ListItem li in rp.listCollection)
            {
                // Each kept item sets parameter Col(i+1) to the item's display text and formula
                // field i, taken by position, to a Badge field reference built from the item's
                // value. For values LastName, AG_999 and Dept: Col1 and formula 0 become
                // {Badge.LastName}, and Col2 and formula 1 become {Badge.Dept}, leaving i at 2.
                string tempText = li.Value.ToString();
                if (tempText != "AG_999") //AG_999 removed in report as constraint
                {
                    ((ReportDocument)rptClass).SetParameterValue("Col" + Convert.ToString(i + 1), li.Text);
                    ((ReportDocument)rptClass).DataDefinition.FormulaFields[i].Text = "{Badge." + li.Value.ToString() + "}";
                    i++;
                }
            }
            // Blanks the remaining Col parameters from Col(i+1) up to the parameter count minus
            // four, so unused columns show no header; with 14 parameter fields and i at 2, Col3
            // through Col10 are cleared. Their formula fields keep their template text. The three
            // flag formulas that follow get the literal 'true' or 'false'. isOffset uses the same
            // TimeFormat-equals-1 test as SupressUTCOffsetColumn.
            for (; i < ((ReportDocument)rptClass).DataDefinition.ParameterFields.Count-4; i++)
                ((ReportDocument)rptClass).SetParameterValue("Col" + Convert.ToString(i + 1), string.Empty);
            ((ReportDocument)rptClass).DataDefinition.FormulaFields["visibleAGList"].Text = (rp.AgExists) ? "'true'" : "'false'";
            ((ReportDocument)rptClass).DataDefinition.FormulaFields["visibleBadgeImage"].Text = (rp.chkPhotoVal) ? "'true'" : "'false'";
            ((ReportDocument)rptClass).DataDefinition.FormulaFields["isOffset"].Text = rp.TimeFormat.Equals(Convert.ToInt32(1)) ? "'true'" : "'false'";
        }

        // Null only when the template type was missing or was not a direct ReportClass subclass.
        return rptClass;
    }

    /// <summary>
    /// Walks the formula fields in order and stops at the first whose FormulaName contains the
    /// given text as a case-sensitive substring, so a name such as logoPathSmall also matches.
    /// Returns false for a report with no formula fields.
    /// </summary>
    public bool IsLogoPathPresent(ReportDocument rptClass, string matchFieldName)
    {
        bool BFlag = false;
        foreach (FormulaFieldDefinition tmpForms in rptClass.DataDefinition.FormulaFields)
        {
            // string.Contains compares ordinally, so a name that differs only in letter case does
            // not match.
            if (tmpForms.FormulaName.Contains(matchFieldName))
            {
                BFlag = true;
                break;
            }
        }
        return BFlag;
    }

    /// <summary>
    /// Builds the path to dealerLogo.bmp inside CAUtilityHelper.WebImageFolder and checks the disk
    /// on every call, so a logo added or removed while running is picked up by the next report.
    /// </summary>
    protected string GetLogoPath()
    {
        string logoFilePath = Path.Combine(CAUtilityHelper.WebImageFolder, "dealerLogo.bmp");
        // A missing file gives an empty string. The caller still wraps it in quotes, so the
        // formula receives an empty string literal instead of failing.
        if (!File.Exists(logoFilePath))
            logoFilePath = string.Empty;
        return logoFilePath;
    }

    /// <summary>
    /// Turns any value into a single-quoted string literal for a formula. Convert.ToString returns
    /// an empty string for a null object, so null yields an empty literal.
    /// </summary>
    private static string QuoteFormulaText(object value)
    {
        // Example: O'Brien becomes 'O''Brien', which the formula reads back as O'Brien. Without
        // the doubling, the inner quote would end the literal early.
        return "'" + Convert.ToString(value).Replace("'", "''") + "'";
    }
    /// <summary>
    /// Dispatches to one label-and-color helper per kind. Kinds not listed, such as Personnel,
    /// UserGroup, Hardware, Modem, None and SystemSetting, keep the template's own labels and
    /// colors. Badge passes its sub-type and InList passes chkFilterVal, which selects its label
    /// set. The helpers receive rptClass by ref, but none of them reassigns it.
    /// </summary>
    public void GetLanguageResource(ref ReportClass rptClass, ReportParameter rp)
    {
        switch (rp.ReportName)
        {
            case ReportName.AccessGroup: SetAccessGroupResource(ref rptClass); break;
            case ReportName.Attendance: SetAttendanceResource(ref rptClass); break;
            case ReportName.ActivityLink: SetActivityLinkResource(ref rptClass); break;
            case ReportName.AlertResponse: SetAlertResponseResource(ref rptClass); break;
            case ReportName.Badge: SetBadgeResource(ref rptClass, rp.BadgeReportType); break;
            case ReportName.Event: SetEventResource(ref rptClass); break;
            case ReportName.FacilityCode: SetFacilityCodeResource(ref rptClass); break;
            case ReportName.Holiday: SetHolidayResource(ref rptClass); break;
            case ReportName.InList: SetInListResource(ref rptClass, rp.chkFilterVal); break;
            case ReportName.Link: SetLinkResource(ref rptClass); break;
            case ReportName.Operator: SetOperatorResource(ref rptClass); break;
            case ReportName.TimeAndAttendance: SetTimeAndAttendanceResource(ref rptClass); break;
            case ReportName.TimeSchedule: SetTimeScheduleResource(ref rptClass); break;
            case ReportName.ShowAccessList: SetShowAccessResource(ref rptClass); break;
            case ReportName.AccessGroupUsage: SetShowAccessGroupUsageResource(ref rptClass); break;
        }
    }
    /// <summary>
    /// Sets no colors. Section 1 must contain all three named TextObjects, because a missing one
    /// makes the cast null and the Text assignment throws.
    /// </summary>
    private void SetShowAccessGroupUsageResource(ref ReportClass rptClass)
    {
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeHolder"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_BadgeHolder");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_TimeSchedule");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_AccessGroup");
    }
    /// <summary>
    /// Matches the usage variant except that the first column header is the reader name rather than
    /// the badge holder.
    /// </summary>
    private void SetShowAccessResource(ref ReportClass rptClass)
    {
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtReadername"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReaderName");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_TimeSchedule");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_AccessGroup");
    }
    /// <summary>
    /// Whole sections are painted first and single objects after. The white set on txtSwipedDate
    /// therefore overrides the green that SetColor gave all of section 1; reversing the order would
    /// lose that override.
    /// </summary>
    private void SetAttendanceResource(ref ReportClass rptClass)
    {
        // Used here only as a source of the Green, White and DarkBlue colors.
        ReportController rpt = new ReportController();
        SetColor(ref rptClass, 1, rpt.Green);
        SetColor(ref rptClass, 3, rpt.White);
        SetColor(ref rptClass, 4, rpt.Green);
        SetColor(ref rptClass, 5, rpt.Green);
        TextObject txtObj;

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        // The header joins two localized words with one space.
        txtObj.Text = LanguageLoader.GetText("String_Attendance") + " " + LanguageLoader.GetText("String_Report");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtRDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSwipedDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_SwipedDate");
        txtObj.Color = rpt.White;

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadge"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Badge");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacility"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Facility");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeHolder"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_BadgeHolder");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFirstBadgeReader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FirstBadgeReader");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFirstBadgeRead"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FirstBadgeRead");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastBadgeReader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LastBadgeReader");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastBadgeRead"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LastBadgeRead");
    }
    /// <summary>
    /// Section 1 is painted green, then txtAccessGroup and txtLastEdit are recolored dark blue and
    /// txtPanel white. txtUTCOffset is cast to FieldObject, so in this template it must be a field
    /// rather than a text object, or the cast yields null and the Color assignment throws.
    /// </summary>
    private void SetAccessGroupResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        SetColor(ref rptClass, 1, rpt.Green);
        SetColor(ref rptClass, 3, rpt.DarkBlue);
        SetColor(ref rptClass, 4, rpt.White);
        SetColor(ref rptClass, 5, rpt.Green);
        TextObject txtObj;

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("ReportAccessGroup");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtRDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_AccessGroup");
        txtObj.Color = rpt.DarkBlue;

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanel"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Panel");
        txtObj.Color = rpt.White;

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtReader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Reader");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSchedule"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Schedule");

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Last_Edit");
        txtObj.Color = rpt.DarkBlue;

        FieldObject fldUTCOffset = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fldUTCOffset.Color = rpt.DarkBlue;
    }
    /// <summary>
    /// Uses the array overload with four sections, all green, which gives the same result as four
    /// single-section calls. Section 1 objects are then relabeled. txtDescription only gets a
    /// color, so its text stays as designed.
    /// </summary>
    private void SetActivityLinkResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 4, 5, 6 };
        Color[] SectionColors = { rpt.Green, rpt.Green, rpt.Green, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ActivityLinksReport");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanel"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Panel");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtEvent"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_Event");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDevice"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Device");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUndo"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("ACLinkView_chkUndoALP");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtGlobal"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Global");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAlertPriority"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Alert_Priority");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Last_Edit");
        // txtLastEdit, the UTC offset field and the description headers are turned white after the
        // section was painted green, so these headers differ from the rest of section 1.
        txtObj.Color = rpt.White;

        FieldObject fldUTCOffset = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fldUTCOffset.Color = rpt.White;

        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtActivityLinkDescription"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_ActivityLinks_CT_ActivityLinkDescription");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtEnabled"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Enable");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAlertRequiresResponse"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Hardware_AlertRequiresResponse");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtManualControlPrivileze"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ManualControlPrivilege");
    }
    /// <summary>
    /// Only sections 1 and 3 are colored, both green. txtAlertResponseMessage is then turned white,
    /// and txtDescription and txtSL keep section 1's green.
    /// </summary>
    private void SetAlertResponseResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        SetColor(ref rptClass, 1, rpt.Green);
        SetColor(ref rptClass, 3, rpt.Green);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_AlertResponse_Heading");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAlertResponseMessage"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_AlertResponse_CT_AlertResponseMessage");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Description");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSL"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_SL");
    }
    /// <summary>
    /// The header and date labels in section 0 are common to all badge sub-types. The rest depends
    /// on which template the sub-type loads. Sub-types absent from the switch get only the common
    /// labels and txtStructure.
    /// </summary>
    private void SetBadgeResource(ref ReportClass rptClass, BadgeReportType ReportType)
    {
        ReportController rpt = new ReportController();
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_BadgeReport");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        // CompressedReport skips txtStructure; its own case labels objects in section 2 only.
        // Every other sub-type needs txtStructure in section 1.
        if (ReportType != BadgeReportType.CompressedReport)
        {
            txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
            txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        }
        switch (ReportType)
        {
            // The access group list template may lack any of its three column headers because each
            // lookup is null-checked. A missing txtLastNameFirstName ends the case early, and no
            // step follows it.
            case BadgeReportType.AccessGroupListReport:
                int[] AccGrpNos = {1, 3, 4 };
                Color[] accGrpColor = { rpt.Green, rpt.White, rpt.Green };
                SetColor(ref rptClass, AccGrpNos, accGrpColor);
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeID"] as TextObject;
                if (txtObj != null)
                {
                    txtObj.Text = LanguageLoader.GetText("String_BadgeID");
                    txtObj.Color = rpt.White;

                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacility"] as TextObject;
                if (txtObj != null)
                {
                    txtObj.Text = LanguageLoader.GetText("String_Facility");
                    txtObj.Color = rpt.White;
                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"] as TextObject;
                if (txtObj == null)
                    break;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                txtObj.Color = rpt.White;
                break;
            // AllData and WithPersonnel share one layout. They differ only in the txtUserFields
            // label, which is set for AllData alone. Sections are painted first, then specific
            // headers and fields are recolored on top.
            case BadgeReportType.AllDataBadgeReport:
            case BadgeReportType.WithPersonnelBadgeReport:
                // Colors pair with sections by index: sections 1, 3, 5, 6 and 7 become green,
                // green, white, green and green.
                int[] SectionNos = { 1, 3, 5, 6,7 };
                Color[] SectionColors = { rpt.Green,rpt.Green, rpt.White, rpt.Green,rpt.Green };
                SetColor(ref rptClass, SectionNos, SectionColors);
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtPersonalInfo"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_PersonnelInformation");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtLastNameFrstName"] as TextObject;
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtCategories"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Categories");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtShuntHeader"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_ShuntScreen");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtAccGroups"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Access_Groups");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtlastAccess"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastAccessInformation");
                txtObj.Color = rpt.DarkBlue;
                if (ReportType == BadgeReportType.AllDataBadgeReport)
                {
                    txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtUserFields"] as TextObject;
                    txtObj.Text = LanguageLoader.GetText("Report_Badges_UserFields");
                    txtObj.Color = rpt.DarkBlue;
                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtFacility"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Facility")+" : ";
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtBadge"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Badge") + " : ";
                txtObj.Color = rpt.White;
                // BadgeID1 and FacilityID1 are cast as FieldObjects, so in this template they must
                // be fields. A text object with either name would give null and throw.
                FieldObject fldBaseId = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["BadgeID1"] as FieldObject;
                fldBaseId.Color = rpt.White;
                FieldObject fldFacilId = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["FacilityID1"] as FieldObject;
                fldFacilId.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacilityBadge"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_FacilityBadge");
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBasicInformationOther"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAccessGroups"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Access_Groups");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtHireDate"] as TextObject;
                // This label joins two localized texts with one space, rather than using a key of
                // its own.
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastAccessInformation") + " " + LanguageLoader.GetText("BadgeDesignerView_Other");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtCustomFieldsValues"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_CustomFieldsValues");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtCagegories"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Categories");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPageHeaderShunt"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_ShuntScreen");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPersonalInformation"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_PersonnelInformation");
                // Section 3 TextObjects whose names start with ptxt are labeled by convention. The
                // rest of the name is the LanguageLoader key and " : " is appended, so ptxtPhone
                // shows GetText("Phone") followed by " : ". The exact type test skips TextObject
                // subclasses. Substring(0, 4) requires every TextObject in the section to have a
                // name of at least four characters.
                foreach (ReportObject rptObj in ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects)
                    if (rptObj.GetType() == typeof(TextObject))
                    {
                        txtObj = rptObj as TextObject;
                        if (txtObj.Name.Substring(0, 4).Equals("ptxt"))
                            txtObj.Text = LanguageLoader.GetText(txtObj.Name.Substring(4, txtObj.Name.Length - 4))+" : ";
                    }
                // Applies the same naming rule to section 5 with the dtxt prefix. This runs after
                // the explicit labels above and replaces the text of any dtxt-named object.
                foreach (ReportObject rptObj in ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects)
                    if (rptObj.GetType() == typeof(TextObject))
                    {
                        txtObj = rptObj as TextObject;
                        if (txtObj.Name.Substring(0, 4).Equals("dtxt"))
                            txtObj.Text = LanguageLoader.GetText(txtObj.Name.Substring(4, txtObj.Name.Length - 4))+" : ";
                    }
                break;
            // Differs from AllData in its object names, such as txtLastNameFirstName1, lowercase
            // facilityID and txtlasAccess, and in painting section 3 white. Lookups are exact, so
            // these names must match the template's spelling.
            case BadgeReportType.MinimalBadgeReport:
                int[] MimBadge = { 1, 3, 5, 6 };
                Color[] clrMimBadge = { rpt.Green, rpt.White, rpt.Green, rpt.Green };
                SetColor(ref rptClass, MimBadge, clrMimBadge);

                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastNameFirstName"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastNameFirstName");
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacilityBadge"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_FacilityBadge");
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBasicInformationOther"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_BasicInformationBooleanType");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAccessGroups"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Access_Groups");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtCagegories"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Categories");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPageHeaderShunt"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_ShuntScreen");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastAccess"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastAccessInformation");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtLastNameFirstName1"] as TextObject;
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtFacility"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Facility") + " : ";
                txtObj.Color = rpt.White;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtBadge"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Badge") + " : ";
                txtObj.Color = rpt.White;
                FieldObject fldFacilId1 = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["facilityID"] as FieldObject;
                fldFacilId1.Color = rpt.White;
                FieldObject fldBaseId1 = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["BadgeID"] as FieldObject;
                fldBaseId1.Color = rpt.White;

                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtlasAccess"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_LastAccessInformation");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtAccGroups"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Access_Groups");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtCategory"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Categories");
                txtObj.Color = rpt.DarkBlue;
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects["txtShuntHeader"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_ShuntScreen");
                txtObj.Color = rpt.DarkBlue;

                // Here dtxt labels get no trailing " : ", unlike in the AllData case.
                foreach (ReportObject rptObj in ((ReportDocument)rptClass).ReportDefinition.Sections[5].ReportObjects)
                    if (rptObj.GetType() == typeof(TextObject))
                    {
                        txtObj = rptObj as TextObject;
                        if (txtObj.Name.Substring(0, 4).Equals("dtxt"))
                            txtObj.Text = LanguageLoader.GetText(txtObj.Name.Substring(4, txtObj.Name.Length - 4));
                    }
                break;
            // Colors sections 1, 3 and 4, then sets two section 1 headers without null checks, so
            // both must exist in the template.
            case BadgeReportType.PanelReport:
                int[] PanelReportNos = { 1, 3, 4 };
                Color[] clrPanelReportNos = { rpt.Green, rpt.White, rpt.Green };
                SetColor(ref rptClass, PanelReportNos, clrPanelReportNos);

                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanelNoReaderNo"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_PanelNoReaderNoReaderName");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_TimeSchedule");
                break;
            // Colors sections 1, 3 and 5. Every lookup is null-checked, so the template may omit
            // any of these headers. A missing txtTimeZoneName simply ends the case.
            case BadgeReportType.ReaderAccessListReport:
                int[] ReaderAccessListNos = { 1, 3, 5 };
                Color[] clrReaderNos = { rpt.Green, rpt.White, rpt.Green };
                SetColor(ref rptClass, ReaderAccessListNos, clrReaderNos);
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastFirstName"] as TextObject;
                if (txtObj != null)
                {
                    txtObj.Text = LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                    txtObj.Color = rpt.White;
                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeIDLastName"] as TextObject;
                if (txtObj != null)
                {
                    txtObj.Text = LanguageLoader.GetText("String_BadgeID");
                    txtObj.Color = rpt.White;
                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacility"] as TextObject;
                if (txtObj != null)
                {
                    txtObj.Text = LanguageLoader.GetText("String_Facility");
                    txtObj.Color = rpt.White;
                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAccessGroupName"] as TextObject;
                if (txtObj != null)
                    txtObj.Text = LanguageLoader.GetText("AccessGroupsView_AccessGroupName");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeZoneName"] as TextObject;
                if (txtObj == null)
                    break;
                txtObj.Text = LanguageLoader.GetText("String_TimeSchedule");
                break;
            // The panel header joins three localized texts with spaced hyphens: keys returning A,
            // B and C give "A - B - C". Both header lookups are null-checked.
            case BadgeReportType.BadgeHolderNameReport:
                int[] BadgeNameReportNos = { 1, 3, 4 };
                Color[] clrBadgeNameReportNos = { rpt.Green, rpt.White, rpt.Green };
                SetColor(ref rptClass, BadgeNameReportNos, clrBadgeNameReportNos);
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanelNoReaderNo"] as TextObject;

                if (txtObj != null)
                {
                    txtObj.Text = LanguageLoader.GetText("String_PanelNo") + " - " + LanguageLoader.GetText("ReaderView_ReaderNo")  + " - " + LanguageLoader.GetText("String_ReaderName");
                    txtObj.Color = rpt.White;
                }
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject;
                if (txtObj == null)
                    break;
                txtObj.Text = LanguageLoader.GetText("String_TimeSchedule");
                txtObj.Color = rpt.White;
                break;
            // Unlike the other badge sub-types, section 1 is not colored here. Only sections 3, 5
            // and 6 become green, and then txtFirstLastName in section 3 is turned white.
            case BadgeReportType.UserFieldsBadgeReport:
                int[] userFieldsReport = { 3,5,6 };
                Color[] Colors = { rpt.Green, rpt.Green, rpt.Green };
                
                SetColor(ref rptClass,userFieldsReport, Colors);
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtName"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Name");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacility"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Facility");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeNo"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_BadgeNo");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtCustomFieldsValues"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_CustomFieldsValues");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtFirstLastName"] as TextObject;
                txtObj.Color = rpt.White;
                break;
            // All labels are in section 2 and no colors are changed, so the template's own
            // coloring stays.
            case BadgeReportType.CompressedReport:
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtBadge"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_BadgeNo");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtName"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_BadgeLastNameFirstName");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtEnabled"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Enabled");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtEscort"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Escort");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtTracked"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_Tracked");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtResident"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("Report_Badges_Resident");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtDoorShunt"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_DoorShunting");
                txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtDedicated"] as TextObject;
                txtObj.Text = LanguageLoader.GetText("String_DedicatedAccess");
                break;
        }
    }
    /// <summary>
    /// Four sections are painted with different colors: green, white, green and dark blue.
    /// Alert-response headers in section 1 then turn dark blue, and the section 2 column headers
    /// are set white along with their text. txtResponseDateTime and txtResponseOperator only get a
    /// color.
    /// </summary>
    private void SetEventResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 2, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.White, rpt.Green, rpt.DarkBlue };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_EventReport");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtEventOccuredDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_EventOccuredDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAlertClass"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_AlertClass"); 
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_DescriptionandBadgeforBadgeevent");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtEventoccuredin"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_Eventoccuredin");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAcknowledgeDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_AcknowledgeDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAcknowledgeOperator"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_AcknowledgeOperator");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAlertResponses"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_AlertResponses");
        txtObj.Color = rpt.DarkBlue;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtResponseDateTime"] as TextObject;
        txtObj.Color = rpt.DarkBlue;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtResponseOperator"] as TextObject;
        txtObj.Color = rpt.DarkBlue;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Date");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtClass"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Class");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtDescription2"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Description");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtLocation"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Events_Eventoccuredin");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtAck"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Acknowledged");
        txtObj.Color = rpt.White;
        // txtEventCount is optional: it is null-checked and only recolored, so templates without
        // it still load.
        FieldObject txt = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtEventCount"] as FieldObject;
        if (txt != null)
            txt.Color = rpt.DarkBlue;
    }
    /// <summary>
    /// The template has four numbered pairs of txtSL and txtFacilityCode headers. Each pair gets
    /// the same two labels. Panel headers, txtLastEdit and the UTC offset field are set white after
    /// section 1 is painted green.
    /// </summary>
    private void SetFacilityCodeResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.White, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FacilityCodeReport");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacilityCode1"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FacilityCode");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_PanelNo");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanel"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Panel");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LastEdited");
        txtObj.Color = rpt.White;
        FieldObject fld = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fld.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSL1"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_SL");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacilityCode2"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FacilityCode");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSL2"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_SL");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacilityCode3"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FacilityCode");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSL3"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_SL");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtFacilityCode4"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_FacilityCode");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSL4"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_SL");
    }
    /// <summary>
    /// Same color scheme as FacilityCode. txtCalendar, txtLastEdit and the UTC offset field are
    /// white over a green section 1.
    /// </summary>
    private void SetHolidayResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.White, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Holidays_Heading");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtHoliday"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Holiday");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtCalendar"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Holidays_Calendar");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdit"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LastEdited");
        txtObj.Color = rpt.White;
        FieldObject fld = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fld.Color = rpt.White;
    }
    /// <summary>
    /// isWithoutReaderGroup is the caller's chkFilterVal. When false, the reader name, APB in and
    /// TA in headers are filled, and the total label is the per-reader variant. When true,
    /// txtReaderName and txtAPBIN keep their template text, and txtTAIn is relabeled with the
    /// reader name key instead.
    /// </summary>
    private void SetInListResource(ref ReportClass rptClass, bool isWithoutReaderGroup)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.White, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Badge_Holder_In_Report");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTotalBadgeHoldersinreader"] as TextObject;
        // The flag selects between two keys for one object, so both variants share the position
        // and the white color.
        txtObj.Text = (isWithoutReaderGroup) ? LanguageLoader.GetText("Report_Inlist_Total_Badge_Holders") : LanguageLoader.GetText("Report_InList_TotalBadgeHoldersinreader");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeHolderName"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_InList_BadgeHolderName");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAPBArea"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_APB_Area");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeofEntry"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_InList_TimeofEntry");
        TextObject txt = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtBadgeHolders"] as TextObject;
        // The section 2 badge holder label gets ": " appended so the count printed beside it reads
        // as a caption.
        txt.Text = LanguageLoader.GetText("PersonnelView_Badgeholders")+ ": ";
        if (!isWithoutReaderGroup)
        {
            txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtReaderName"] as TextObject;
            txtObj.Text = LanguageLoader.GetText("String_ReaderName");
            txtObj.Color = rpt.White;
            txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAPBIN"] as TextObject;
            txtObj.Text = LanguageLoader.GetText("String_APBIn");
            txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTAIn"] as TextObject;
            txtObj.Text = LanguageLoader.GetText("String_TAIn");
        }
        else
        {
            txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTAIn"] as TextObject;
            txtObj.Text = LanguageLoader.GetText("String_ReaderName");
        }
    }
    /// <summary>
    /// Header, date and structure objects use an rtxt prefix. The loop at the end relabels every
    /// section 1 TextObject whose name starts with txt by passing Report_Links_CT_ and the rest of
    /// the name to LanguageLoader.ReportGetString. txtPanelID, for example, passes PanelID. Names
    /// starting with rtxt do not match at position 0, so the texts set above for them stay.
    /// </summary>
    private void SetLinkResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.Green, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["rtxtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LinksReport");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["rtxtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["rtxtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanelID"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPanelDescription"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["LastUpdated"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtProgNo"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtPanelIDName"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["txtLinkIDName"] as TextObject;
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["rtxtInputs"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Inputs");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["rtxtON"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Links_CT_OutputsON");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["rtxtOFF"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Links_CT_OutputsOFF");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["rtxtTRACK"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Links_CT_OutputsTRACK");
        // txtUTCOffset in section 1 and UTCOffset1 in section 3 are fields and are only recolored
        // white.
        FieldObject fld = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fld.Color = rpt.White;
        fld = ((ReportDocument)rptClass).ReportDefinition.Sections[3].ReportObjects["UTCOffset1"] as FieldObject;
        fld.Color = rpt.White;
        // Runs after the color changes, keeps them, and overwrites only text. Every TextObject in
        // section 1 needs a name of at least three characters for the Substring call.
        foreach(ReportObject rptObj in ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects)
        if (rptObj.GetType() == typeof(TextObject))
        {
            txtObj = rptObj as TextObject;
            if (txtObj.Name.Substring(0, 3).Equals("txt"))
                txtObj.Text = LanguageLoader.ReportGetString("Report_Links_CT_", txtObj.Name.Substring(3, txtObj.Name.Length - 3));
        }
        
    }
    /// <summary>
    /// Only txtAckTimeUnit1 is read from section 2, where it gets the seconds label. All other
    /// labels are in sections 0 and 1.
    /// </summary>
    private void SetOperatorResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.White, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Operators_Heading");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtName"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Name");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtScreenName"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Screen_Name");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPrivilege"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Operators_Privilege");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtAckTime"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Operators_AckTime");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[2].ReportObjects["txtAckTimeUnit1"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Common_Seconds");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LastEdited");
        txtObj.Color = rpt.White;
        FieldObject fld = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fld.Color = rpt.White;
    }
    /// <summary>
    /// No sections are painted here; only selected headers are turned white. The date label uses
    /// the date-range key instead of the report-date key used by other reports.
    /// </summary>
    private void SetTimeAndAttendanceResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();

        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_TimeAttend");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_Badges_DateRanges");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtBadgeHolder"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_BadgeHolder");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtPeriodTotal"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_PeriodTotal");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtForDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_ForData");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtArrivedTime"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_ArrivedTime");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtInReader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_InReader");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLeavedTime"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_LeaveTime");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtOutReader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_OutReader");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDuration"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_Duration");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtDailyTotal"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_DailyTotal");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtWeeklyTotal"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("TimeAndAttendance_WeeklyTotal");
        txtObj.Color = rpt.White;
    }
    /// <summary>
    /// Same pattern as Holiday. txtTzNum gets only a white color, and txtSchedule, txtLastEdited
    /// and the UTC offset field are white over green.
    /// </summary>
    private void SetTimeScheduleResource(ref ReportClass rptClass)
    {
        ReportController rpt = new ReportController();
        int[] SectionNos = { 1, 3, 4 };
        Color[] SectionColors = { rpt.Green, rpt.White, rpt.Green };
        SetColor(ref rptClass, SectionNos, SectionColors);
        TextObject txtObj;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtHeader"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_TimeSchedules_Heading");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[0].ReportObjects["txtPDate"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportDate");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtStructure"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_ReportStructure");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtSchedule"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_Schedule");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_TimeSchedule");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTimePeriod"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("Report_TimeSchedules_TimePeriod");
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
        txtObj.Text = LanguageLoader.GetText("String_LastEdited");
        txtObj.Color = rpt.White;
        txtObj = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtTzNum"] as TextObject;
        txtObj.Color = rpt.White;
        FieldObject fld = ((ReportDocument)rptClass).ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;
        fld.Color = rpt.White;

    }
    /// <summary>
    /// Paints every TextObject and FieldObject in one section with one color. The type test is
    /// exact, so subclasses and other object kinds are skipped. An out-of-range section index
    /// throws before the loop starts.
    /// </summary>
    protected void SetColor(ref ReportClass rptClass, int nSectionNo, Color oColor)
    {
        foreach (ReportObject obj in ((ReportDocument)rptClass).ReportDefinition.Sections[nSectionNo].ReportObjects)
        {
            try
            {
                if (obj.GetType() == typeof(TextObject))
                    ((TextObject)(obj)).Color = oColor;
                else if (obj.GetType() == typeof(FieldObject))
                    ((FieldObject)(obj)).Color = oColor;
            }
            catch
            {
                // An exception while setting one object's color is swallowed, and the loop moves
                // to the next object.
                continue;
            }
        }
    }
    /// <summary>
    /// Pairs nSectionNos[i] with oColors[i]. oColors[i] is read inside the try, so when the colors
    /// array is shorter, the IndexOutOfRangeException is caught per object and that section keeps
    /// its colors without an error. An invalid section number is outside the try and throws.
    /// </summary>
    protected void SetColor(ref ReportClass rptClass, int[] nSectionNos, Color[] oColors)
    {
        for (int i = 0; i < nSectionNos.Length; i++)
        {
            foreach (ReportObject obj in ((ReportDocument)rptClass).ReportDefinition.Sections[nSectionNos[i]].ReportObjects)
            {
                try
                {
                    if (obj.GetType() == typeof(TextObject))
                        ((TextObject)(obj)).Color = oColors[i];
                    else if (obj.GetType() == typeof(FieldObject))
                        ((FieldObject)(obj)).Color = oColors[i];
                }
                catch
                {
                    continue;
                }
            }
        }
    }
    /// <summary>
    /// Both branches write the two formulas as string expressions, so the template must define
    /// isVisible and UTCOffset. The ref parameter is never reassigned.
    /// </summary>
    private void SupressUTCOffsetColumn(ref ReportDocument rptClass, ReportParameter rp)
    {
        if (rp.TimeFormat == 1)
        {
            // TimeFormat 1 hides the column: isVisible gets the literal 'false' and UTCOffset gets
            // the quoted localized header text.
            rptClass.DataDefinition.FormulaFields["isVisible"].Text = "'false'";
            rptClass.DataDefinition.FormulaFields["UTCOffset"].Text = "'" + LanguageLoader.GetText("EventsGrid_UTCOffset") + "'";
        }
        else
        {
            // Any other TimeFormat value shows the column with isVisible 'true' and sets UTCOffset
            // to empty formula text.
            rptClass.DataDefinition.FormulaFields["isVisible"].Text = "'true'";
            rptClass.DataDefinition.FormulaFields["UTCOffset"].Text = string.Empty;
        }
    }
    /// <summary>
    /// Forwards to the two-argument overload only for the AllData, Minimal and WithPersonnel badge
    /// types. Every other badge type leaves both formulas as the template defines them.
    /// </summary>
    private void SupressUTCOffsetColumn(ref ReportDocument rptClass, ReportParameter rp, BadgeReportType badgeReportType)
    {
        switch (badgeReportType)
        {
            case BadgeReportType.AllDataBadgeReport:
            case BadgeReportType.MinimalBadgeReport:
            case BadgeReportType.WithPersonnelBadgeReport:
                SupressUTCOffsetColumn(ref rptClass, rp);
                break;
            default: break;
        }
    }
}
