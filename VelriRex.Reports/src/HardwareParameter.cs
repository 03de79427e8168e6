/*
 * Builds an operator screen for eight hardware reports, where the selected tab picks the data
 * query, the Crystal Reports template, its labels and colours, and the partition object type. A
 * tab change sets partitionTupe and the caption, then asks the base screen to rebuild the
 * partition list. Preview and print both start with ProcessReport, which reads the filter controls
 * into the panel, port and node fields and runs the builder for the current tab. Each builder
 * fills the shared oSet, translates some of its columns, creates a new template in rptClass, and
 * applies titles, colours and label text. PrepareReport then formats LastEdited values and hands
 * oSet and rptClass to the base ShowReport, while PrintReport binds the tables itself and sends
 * the report to the configured printer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Reports.Hardware.CrystalTemplate;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.Languages;

namespace VelriRex.Reports
{
    /// <summary>
    /// Operator screen for the hardware reports. Each tab key (such as "pagePanels") chooses the
    /// data query, the Crystal template, the label layout and the partition object type. The same
    /// key strings appear in tcHardware_SelectedTabChanged, SetTemplateFieldColor, ProcessReport
    /// and the designer tabs, so they must stay in step.
    /// </summary>
    public class HardwareParameter : BaseReportScreen
    {
        #region Data and Property
        /// <summary>
        /// Lookup tables are loaded once in SetupData. The panel, alarm panel and node combos bind
        /// straight to its tables, and the Panels and Nodes tables get an extra "no filter" row
        /// inserted at the top.
        /// </summary>
        private DataSet staticDataSet = null;
        /// <summary>
        /// Holds the result of the last query, with table 0 for the main report and any further
        /// tables for subreports. ProcessReport replaces it, or sets it to null when no partition
        /// is chosen. PrintReport and PrepareReport read it right after ProcessReport returns.
        /// </summary>
        private DataSet oSet = null;
        /// <summary>
        /// Object type of the selected tab. It is returned by ScreenDeviceType and set before
        /// base.SetupPartition runs on each tab change.
        /// </summary>
        private int partitionTupe;
        /// <summary>
        /// Set on each tab change and returned through DisplayCaption. SetTemplateFieldColor writes
        /// it into the template's title object.
        /// </summary>
        private string _DisplayCaption;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because SetupData binds combos that it creates.
        /// SetupData runs before SetLanguageResource, and it ends by selecting the first tab.
        /// </summary>
        public HardwareParameter()
        {
            InitializeComponent();
            // The designer sets this to true. Setting it to false here changes the default that
            // ProcessReport later copies into ShowReportStructure.
            _ucReportStructure.ShowReportStructure = false;
            SetupData();
            SetLanguageResource();
            // The Activity Links tab is built and translated like the others but is hidden from
            // the operator.
            tpActivityLinks.Tab.Visible = false;
        }

        /// <summary>
        /// This method rename the text of the text objects with LANGUAGE INFORMATION    
        /// </summary>
        private void SetLanguageByReportSections(int section)
        {
            // Reads the rptClass field, not a parameter, so the caller must assign the new
            // template to rptClass before calling. The section index is the position in the
            // template's section list.
            foreach (ReportObject reportObject in rptClass.ReportDefinition.Sections[section].ReportObjects)
            {
                // An exact type comparison, so only objects whose runtime type is TextObject
                // itself are translated.
                if (reportObject.GetType() == typeof(TextObject))
                {
                    TextObject oText = reportObject as TextObject;
                    // Every text object in the section needs a name of at least three characters,
                    // because Substring(0, 3) throws on a shorter name.
                    if (oText.Name.Substring(0, 3).Equals("txt"))
                    {
                        // The key is the name after "txt". For example, "txtLastEdited" is looked
                        // up as "LastEdited" under the "Report_Hardware_" prefix.
                        string s = LanguageLoader.ReportGetString("Report_Hardware_", oText.Name.Substring(3, oText.Name.Length - 3));

                        // When the lookup returns null or empty text, the label keeps its designer
                        // text.
                        if (!string.IsNullOrEmpty(s))
                        {
                            oText.Text = s;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs after rptClass has been replaced by the new template. Titles and colours come
        /// first, then the "txt" labels in sections 1 and 4 are translated. A "txt" label with a
        /// translation therefore wins over text set for the same object in SetTemplateFieldColor.
        /// </summary>
        private void SetLanguageResource(ref ReportDocument rptClass)
        {
            SetTemplateFieldColor(ref rptClass);
            // Only sections 1 and 4 are scanned here. Labels in other sections keep their designer
            // text unless SetTemplateFieldColor sets them.
            SetLanguageByReportSections(1);
            SetLanguageByReportSections(4);
        }
        /// <summary>
        /// Sets the title and structure captions, colours the sections, and fills labels that do
        /// not follow the "txt" naming rule. The object names are looked up by string in each
        /// template. A name missing from the template gives null, and the following .Text or .Color
        /// then throws.
        /// </summary>
        private void SetTemplateFieldColor(ref CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass)
        {
            // One variable is reused for every lookup below. Each assignment replaces the previous
            // object, so the next .Text or .Color call acts on the newly found object.
            TextObject Object;
            // The composite template names its title and structure objects differently ("Text20",
            // "tStructure") from the other templates ("Text4", "Text13").
            if (((KeyedSubObjectBase)(tcHardware).SelectedTab).Key.Equals("pageComposite") == false)
            {
                // Section 0 holds the title. DisplayCaption is whatever the last tab change set,
                // which is empty if that tab key matched no case.
                Object = rptClass.ReportDefinition.Sections[0].ReportObjects["Text4"] as TextObject; //Title
                Object.Text = DisplayCaption;

                Object = rptClass.ReportDefinition.Sections[1].ReportObjects["Text13"] as TextObject; //Structure
                Object.Text = LanguageLoader.GetText("String_ReportStructure");
            }
            else
            {
                Object = rptClass.ReportDefinition.Sections[0].ReportObjects["Text20"] as TextObject; //Title
                Object.Text = DisplayCaption;

                Object = rptClass.ReportDefinition.Sections[1].ReportObjects["tStructure"] as TextObject; //Structure
                Object.Text = LanguageLoader.GetText("String_ReportStructure");
            }
            // Keys that match no case leave the template's colours and remaining labels as
            // designed. The caption and structure text set above still apply.
            switch (((KeyedSubObjectBase)(tcHardware).SelectedTab).Key)
            {
                case "pagePanels":
                    // Section indexes and colours are paired by position. SetColor gets one colour
                    // per listed section, so both arrays must keep the same length.
                    int[] iSections = new int[3] { 1, 3, 4 };
                    // Colours are matched to sections by position: section 1 gets Green, section 3
                    // gets White, and section 4 gets Green.
                    Color[] colors = new Color[3] { Green, White, Green };
                    SetColor(ref rptClass, iSections, colors);

                    // The column header in section 1 is drawn in White over the Green section
                    // colour set just above.
                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    Object.Color = White;

                    // Only the colour is set here. The text of txtLastEdited comes from the later
                    // "txt" pass over section 1, when its key has a translation.
                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
                    Object.Color = White;
                    break;
                // Readers use the same three-section colour scheme as panels. They also translate
                // the reader-specific labels in section 4.
                case "pageReaders":
                    iSections = new int[3] { 1, 3, 4 };
                    colors = new Color[3] { Green, White, Green };
                    SetColor(ref rptClass, iSections, colors);

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    if (Object != null)
                        Object.Color = White;

                    // Text16 has no "txt" prefix, so the later section pass skips it and its
                    // caption must be set here.
                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["Text16"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_ReaderNoReaderName");

                    // Reader labels in section 4 use the "rtxt" prefix, so they are not touched by
                    // SetLanguageByReportSections. Their key is the name after the first four
                    // characters. Any text object here with a name shorter than four characters
                    // makes Substring throw.
                    foreach (ReportObject reportObject in rptClass.ReportDefinition.Sections[4].ReportObjects)
                    {
                        if (reportObject.GetType() == typeof(TextObject))
                        {
                            TextObject oText = reportObject as TextObject;
                            // Substring(0, 4) throws on any text object in section 4 whose name is
                            // shorter than four characters.
                            if (oText.Name.Substring(0, 4).Equals("rtxt"))
                            {
                                // The lookup result is assigned with no empty check, so an empty
                                // result clears the label. The "txt" pass, by contrast, keeps the
                                // designer text.
                                oText.Text = LanguageLoader.ReportGetString("Report_Hardware_", oText.Name.Substring(4, oText.Name.Length - 4));
                            }
                        }
                    }

                    // These unit labels have designer names with no prefix, so each one is
                    // translated by name.
                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text105"] as TextObject;
                    // Seconds and minutes unit labels are set one by one, because their designer
                    // names carry no prefix that any loop matches.
                    Object.Text = LanguageLoader.GetText("String_Seconds");

                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text106"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Seconds");

                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text3"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Seconds");

                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text6"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Seconds");

                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text107"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Minutes");

                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text108"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Minutes");

                    // This name starts with "txt", so the later section-4 pass also looks up
                    // "Category_Counters1". If that key has a translation, it replaces the text
                    // set here.
                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["txtCategory_Counters1"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_CategoryCounters1");

                    // This name also starts with "txt". The section-4 pass can overwrite it with
                    // the translation of "TELRATIXAlarmPanelAreas1" when that key exists.
                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["txtTELRATIXAlarmPanelAreas1"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_TELRATIXAlarmPanelAreas");

                    break;
                // The input template needs only the header colours and two minutes labels. Its
                // other section 1 and 4 labels come from the "txt" pass.
                case "pageInputs":
                    iSections = new int[3] { 1, 3, 4 };
                    colors = new Color[3] { Green, White, Green };
                    SetColor(ref rptClass, iSections, colors);

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    if (Object != null)
                        Object.Color = White;

                    // Text60 and Text19 both show the minutes unit. Neither name has a prefix that
                    // any loop matches.
                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text60"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Minutes");
                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text19"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Minutes");

                    break;
                // The relay template has a single seconds label, Text106, to set by name.
                case "pageRelays":
                    iSections = new int[3] { 1, 3, 4 };
                    colors = new Color[3] { Green, White, Green };
                    SetColor(ref rptClass, iSections, colors);

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    if (Object != null)
                        Object.Color = White;

                    Object = rptClass.ReportDefinition.Sections[4].ReportObjects["Text106"] as TextObject;
                    Object.Text = LanguageLoader.GetText("String_Seconds");
                    break;

                // Composite is the only case that also reaches into subreports, so the template
                // must contain all three subreports named below.
                case "pageComposite":
                    // The composite template colours only sections 3 and 4. Its structure caption
                    // in section 1 is coloured separately just below.
                    iSections = new int[] { 3, 4 };
                    colors = new Color[2] { White, Green };
                    SetColor(ref rptClass, iSections, colors);

                    // The structure caption's text was set at the top of this method. Only its
                    // colour is set here, because section 1 is not in the SetColor list.
                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["tStructure"] as TextObject;
                    Object.Color = Green;

                    // The same "rtxt" rule as the reader case, applied to the composite template's
                    // section 4.
                    foreach (ReportObject reportObject in rptClass.ReportDefinition.Sections[4].ReportObjects)
                    {
                        if (reportObject.GetType() == typeof(TextObject))
                        {
                            TextObject oText = reportObject as TextObject;
                            if (oText.Name.Substring(0, 4).Equals("rtxt"))
                            {
                                oText.Text = LanguageLoader.ReportGetString("Report_Hardware_", oText.Name.Substring(4, oText.Name.Length - 4));
                            }
                        }
                    }
                    // Each subreport uses its own label prefix ("stxt" readers, "itxt" inputs,
                    // "ntxt" relays), always in section 2. The subreport names must match the
                    // CompositeReport template.
                    foreach (ReportObject reportObject in rptClass.Subreports["ReaderSubReport"].ReportDefinition.Sections[2].ReportObjects)
                    {
                        // Each loop reads section 2 of the named subreport. A subreport name
                        // missing from the template makes the indexer fail before any label is
                        // set.
                        if (reportObject.GetType() == typeof(TextObject))
                        {
                            TextObject oText = reportObject as TextObject;
                            if (oText.Name.Substring(0, 4).Equals("stxt"))
                            {
                                oText.Text = LanguageLoader.ReportGetString("Report_Hardware_", oText.Name.Substring(4, oText.Name.Length - 4));
                            }
                        }
                    }
                    // Input subreport labels use the "itxt" prefix and are translated by the name
                    // after those four characters.
                    foreach (ReportObject reportObject in rptClass.Subreports["InputSubReport"].ReportDefinition.Sections[2].ReportObjects)
                    {
                        if (reportObject.GetType() == typeof(TextObject))
                        {
                            TextObject oText = reportObject as TextObject;
                            if (oText.Name.Substring(0, 4).Equals("itxt"))
                            {
                                oText.Text = LanguageLoader.ReportGetString("Report_Hardware_", oText.Name.Substring(4, oText.Name.Length - 4));
                            }
                        }
                    }
                    // Relay subreport labels use the "ntxt" prefix and follow the same
                    // four-character rule.
                    foreach (ReportObject reportObject in rptClass.Subreports["RelaySubReport"].ReportDefinition.Sections[2].ReportObjects)
                    {
                        if (reportObject.GetType() == typeof(TextObject))
                        {
                            TextObject oText = reportObject as TextObject;
                            if (oText.Name.Substring(0, 4).Equals("ntxt"))
                            {
                                oText.Text = LanguageLoader.ReportGetString("Report_Hardware_", oText.Name.Substring(4, oText.Name.Length - 4));
                            }
                        }
                    }

                    break;
                // The alarm panel template colours all five listed sections Green. The header
                // label and the two group fields in section 3 are then set to White so they stay
                // readable.
                case "pageTelratixPanels":
                    // Five sections, five colours. The alarm panel template also has group
                    // sections 5 and 6.
                    iSections = new int[] { 1, 3, 4, 5, 6 };
                    colors = new Color[5] { Green, Green, Green, Green, Green };
                    SetColor(ref rptClass, iSections, colors);

                    // The name starts with "txt", so the later section-1 pass can replace this
                    // text when "PanelNoPanelName" has a translation.
                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    Object.Color = White;

                    (rptClass.ReportDefinition.Sections[3].ReportObjects["GroupNamePanelID1"] as FieldObject).Color = White;
                    (rptClass.ReportDefinition.Sections[3].ReportObjects["PanelName1"] as FieldObject).Color = White;

                    break;
                // The activity link template has a fourth coloured section, 5, so both arrays hold
                // four entries.
                case "pageActivityLinks":
                    iSections = new int[] { 1, 3, 4, 5 };
                    colors = new Color[4] { Green, White, Green, Green };
                    SetColor(ref rptClass, iSections, colors);

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    Object.Color = White;

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
                    Object.Color = White;
                    break;
                // Category counters use the same colours and header objects as the panel case.
                case "pageCategoryCounters":
                    iSections = new int[] { 1, 3, 4 };
                    colors = new Color[3] { Green, White, Green };
                    SetColor(ref rptClass, iSections, colors);

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtPanelNoPanelName"] as TextObject;
                    Object.Text = LanguageLoader.GetText("Report_Hardware_PanelNoPanelName");
                    Object.Color = White;

                    Object = rptClass.ReportDefinition.Sections[1].ReportObjects["txtLastEdited"] as TextObject;
                    Object.Color = White;
                    break;
            }
        }
        /// <summary>
        /// Translates the form caption, tab captions and filter labels. Report labels are handled
        /// separately, per template, in SetLanguageResource(ref).
        /// </summary>
        private void SetLanguageResource()
        {
            // Sets the form caption. The tab captions set next replace the English text that
            // InitializeComponent gave each UltraTab.
            Text = LanguageLoader.GetText("String_HardwareReport");
            tpPanels.Tab.Text = LanguageLoader.GetText("String_Panels");
            tpReaders.Tab.Text = LanguageLoader.GetText("String_Readers");
            tpInputs.Tab.Text = LanguageLoader.GetText("String_Inputs");
            tpRelays.Tab.Text = LanguageLoader.GetText("String_Relays");
            // The composite tab uses a "Report_Hardware_" key, not a "String_" key like the other
            // tabs.
            tpComposite.Tab.Text = LanguageLoader.GetText("Report_Hardware_Composite");
            tpTELRATIX.Tab.Text = LanguageLoader.GetText("String_TELRATIX");
            // Translated even though the constructor then hides this tab.
            tpActivityLinks.Tab.Text = LanguageLoader.GetText("String_Activity_Links");
            tpCategoryCounters.Tab.Text = LanguageLoader.GetText("String_Category_Counters");

            // These filter labels sit on the shared controls page, so one translation serves every
            // tab that shows them.
            lblStart.Text = LanguageLoader.GetText("Report_Hardware_Start");
            lblEnd.Text = LanguageLoader.GetText("Report_Hardware_End");
            lblSelected.Text = LanguageLoader.GetText("Report_Hardware_Selected");
            lblCOMPort.Text = LanguageLoader.GetText("String_ComPort");
            lblDialupNode.Text = LanguageLoader.GetText("Report_Hardware_DialupNode");

            // The elevator check box is on the Readers tab page, and only the reader query reads
            // it.
            chkIsElevatorReport.Text = LanguageLoader.GetText("Report_Hardware_ElevatorReport");
            chkPanels.Text = LanguageLoader.GetText("String_Panels");
            lblPanel.Text = LanguageLoader.GetText("String_Panel");
        }

        /// <summary>
        /// Lookup data must be loaded before the combos are bound, because each loader reads its
        /// table from staticDataSet.
        /// </summary>
        private void SetupData()
        {
            // Every loader below reads a table from this data set by its TableName name, so the
            // data set must be loaded first.
            staticDataSet = GetLookupData("Hardware");
            // Each loader binds one combo and sets its index to 0. Only the panel and node loaders
            // change their source table.
            LoadPanelToCombo();
            LoadTELRATIXPanelToCombo();
            LoadComPortToCombo();
            LoadDialupNodeToCombo();
            // Selecting the first tab leaves the screen on the panel report.
            tcHardware.Tabs[0].Selected = true;
        }

        /// <summary>
        /// Empty until the first tab change sets it, and reset to "" at the start of each change.
        /// </summary>
        public override string DisplayCaption
        {
            get { return _DisplayCaption; }
        }

        /// <summary>
        /// Wired to SelectedTabChanged in InitializeComponent. SetupData's first-tab selection is
        /// the first point where this handler can run.
        /// </summary>
        private void tcHardware_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Cleared first, so a tab key that matches no case leaves an empty caption.
            _DisplayCaption = "";
            // The key comes from the sender, which is tcHardware. These strings must match the
            // UltraTab keys set in InitializeComponent.
            switch (((KeyedSubObjectBase)((UltraTabControl)sender).SelectedTab).Key)
            {
                case "pagePanels":
                    // Each tab maps to one object type. ScreenDeviceType returns it to the base
                    // screen for partition and security handling.
                    partitionTupe = (Int32)AccessManager.ObjectType.Panel;
                    _DisplayCaption = LanguageLoader.GetText("String_Panel_Report");
                    break;
                case "pageReaders":
                    partitionTupe = (Int32)AccessManager.ObjectType.Reader;
                    _DisplayCaption = LanguageLoader.GetText("String_Reader_Report");
                    break;
                case "pageInputs":
                    partitionTupe = (Int32)AccessManager.ObjectType.Input;
                    _DisplayCaption = LanguageLoader.GetText("String_Input_Report");
                    break;
                case "pageRelays":
                    partitionTupe = (Int32)AccessManager.ObjectType.Relay;
                    _DisplayCaption = LanguageLoader.GetText("String_Relay_Report");
                    break;
                case "pageComposite":
                    // The composite report uses the Panel type, so its partition list is the same
                    // as the panel tab's.
                    partitionTupe = (Int32)AccessManager.ObjectType.Panel;
                    _DisplayCaption = LanguageLoader.GetText("String_HardwareReport");
                    break;
                case "pageTelratixPanels":
                    partitionTupe = (Int32)AccessManager.ObjectType.AlarmPanel;
                    _DisplayCaption = LanguageLoader.GetText("String_Telratix_Panel_Report");
                    break;
                case "pageActivityLinks":
                    // Activity links use the ActivateOutputDurationGroup object type for
                    // partitions, although the tab is hidden from the operator.
                    partitionTupe = (Int32)AccessManager.ObjectType.ActivateOutputDurationGroup;
                    _DisplayCaption = LanguageLoader.GetText("String_Activity_Link_Report");                   
                    break;
                case "pageCategoryCounters":
                    partitionTupe = (Int32)AccessManager.ObjectType.CounterCategory;
                    _DisplayCaption = LanguageLoader.GetText("String_Category_Counter_Report");
                    break;
            }
            // Runs after partitionTupe is set, so the partition list is built for the newly
            // selected object type.
            base.SetupPartition();

        }
        #endregion

        #region Private method
        /// <summary>
        /// Builds 151 rows. ID 0 is the "no filter" entry, and IDs 1 to 150 show as "COM 1" to "COM
        /// 150". SetPortParam sends -1 for index 0 and the port number otherwise.
        /// </summary>
        private void LoadComPortToCombo()
        {
            // A local table that is not added to staticDataSet. The combo keeps the only reference
            // to it through DataSource.
            DataTable dtPanel = new DataTable("ComportTable");
            dtPanel.Columns.Add("ComPortID", typeof(System.Int32));
            dtPanel.Columns.Add("ComPortName", typeof(string));

            DataRow dr = null;
            // The bound i <= 150 gives 151 rows, IDs 0 to 150, so the port value equals the row
            // index.
            for (int i = 0; i <= 150; i++)
            {
                dr = dtPanel.NewRow();
                dr["ComPortID"] = i;
                // Row 0 shows the translated "no filter" text. Every other row shows "COM " plus
                // its number, for example "COM 7" for ID 7.
                dr["ComPortName"] = i == 0 ? LanguageLoader.GetText("String_No_Filter") : "COM " + i.ToString();
                dtPanel.Rows.Add(dr);
            }
            cboComPort.DataSource = dtPanel;
            cboComPort.DisplayMember = "ComPortName";
            cboComPort.ValueMember = "ComPortID";
            // Starts with no port filter, which SetPortParam turns into -1.
            cboComPort.SelectedIndex = 0;
        }
        private void LoadPanelToCombo()
        {
            // The "no filter" row is inserted at position 0 of the shared lookup table itself. The
            // `SelectedIndex > 0` checks in SetPanelParam and cboPanel_TextChanged depend on that
            // row being first.
            DataTable dtPanel = staticDataSet.Tables[TableName.Panels.ToString()];

            // Only PanelNo and PanelName are filled in the new row. Any other column in the lookup
            // table keeps its default value.
            DataRow dr = dtPanel.NewRow();
            dr["PanelNo"] = 0;
            dr["PanelName"] = LanguageLoader.GetText("String_No_Filter");
            // InsertAt changes the shared lookup table itself, so the "no filter" row stays part
            // of staticDataSet.
            dtPanel.Rows.InsertAt(dr, 0);

            cboPanel.DataSource = dtPanel;
            cboPanel.DisplayMember = "PanelName";
            cboPanel.ValueMember = "PanelNo";
            // Starts on "no filter", which leaves selectedPanelID at -1 in SetPanelParam.
            cboPanel.SelectedIndex = 0;
        }
        /// <summary>
        /// No placeholder row is inserted here: the lookup's own first row is its "All" entry
        /// (AlarmPanelID 0). ShowTelratixPanelReport treats index 0 as "all alarm panels" and sends -1.
        /// </summary>
        private void LoadTELRATIXPanelToCombo()
        {
            // Bound directly to the lookup table with no inserted row. Index 0 is the table's own
            // first row.
            cboTELRATIXPanel.DataSource = staticDataSet.Tables[TableName.TelratixPanel.ToString()];
            cboTELRATIXPanel.DisplayMember = "PanelName";
            cboTELRATIXPanel.ValueMember = "AlarmPanelID";
            cboTELRATIXPanel.SelectedIndex = 0;
        }
        private void LoadDialupNodeToCombo()
        {
            // Follows the same pattern as the panel combo: a "no filter" row with NodeID 0 goes at
            // index 0, and SetPortParam treats any index above 0 as a real node.
            DataTable dtPanel = staticDataSet.Tables[TableName.Nodes.ToString()];
            DataRow dr = dtPanel.NewRow();
            dr["NodeID"] = 0;
            dr["NodeName"] = LanguageLoader.GetText("String_No_Filter");
            dtPanel.Rows.InsertAt(dr, 0);

            cboDialupNode.DataSource = dtPanel;
            cboDialupNode.DisplayMember = "NodeName";
            cboDialupNode.ValueMember = "NodeID";
            cboDialupNode.SelectedIndex = 0;
        }
        #endregion

        #region UI event
        /// <summary>
        /// The designer starts gboPanel disabled to match the unchecked box. SetPanelParam checks
        /// chkPanels.Checked again, so values in a disabled group are ignored.
        /// </summary>
        private void chkPanels_CheckedChanged(object sender, EventArgs e)
        {
            gboPanel.Enabled = chkPanels.Checked;
        }
        /// <summary>
        /// Entering a range start resets the panel combo to "no filter". A range and a single panel
        /// are never both shown as chosen.
        /// </summary>
        private void numStart_ValueChanged(object sender, EventArgs e)
        {
            // Clearing the value from cboPanel_TextChanged leads here with null, and this return
            // keeps the combo's new selection.
            if (numStart.Value == null || string.IsNullOrEmpty(numStart.Value.ToString()))
                return;

            // Setting index 0 raises cboPanel_TextChanged. Its SelectedIndex != 0 test is then
            // false, so the range just typed is kept.
            cboPanel.SelectedIndex = 0;
        }

        private void numEnd_ValueChanged(object sender, EventArgs e)
        {
            // Follows the same null guard as numStart. Clearing from the combo handler must not
            // reset the combo again.
            if (numEnd.Value == null || string.IsNullOrEmpty(numEnd.Value.ToString()))
                return;

            // Resets the combo to "no filter", so a later SetPanelParam uses the range rather than
            // a single panel.
            cboPanel.SelectedIndex = 0;
        }

        /// <summary>
        /// Picking a single panel clears both range values, the reverse of the numStart and numEnd
        /// handlers. Clearing them raises their ValueChanged handlers, but those return early on
        /// null.
        /// </summary>
        private void cboPanel_TextChanged(object sender, EventArgs e)
        {
            // Any index other than 0 clears the range, including -1 when the text matches no item.
            if (cboPanel.SelectedIndex != 0)
            {
                numStart.Value = null;
                numEnd.Value = null;
            }
        }
        #endregion

        #region Report
        /// <summary>
        /// Prints straight to the configured report printer without a preview. This happens only
        /// when event printing is on, a printer name is set, and the main table has rows.
        /// </summary>
        protected override void PrintReport()
        {
            // ProcessReport fills oSet and rptClass for the current tab. When it leaves oSet null
            // or empty, nothing below runs.
            ProcessReport();

            // A failed query leaves oSet as the empty DataSet that the builder created, so
            // Tables.Count is 0 and nothing is printed.
            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {
                // Table 0 feeds the main report.
                rptClass.SetDataSource(oSet.Tables[0]);
                if (rptClass.Subreports.Count > 0)
                {
                    // Subreport n receives table n, counting from table 1. Table 0 feeds the main
                    // report. The data set's table order must match the order of the template's
                    // subreports, or tables go to the wrong subreport. Too few tables throws.
                    int i = 1;
                    foreach (ReportDocument subRpt in rptClass.Subreports)
                    {
                        // Post-increment gives the first subreport table 1, the second table 2,
                        // and so on.
                        subRpt.SetDataSource(oSet.Tables[i++]);
                    }
                }
                // If event printing is off or no printer name is set, this method does nothing and
                // shows no message.
                if (ClientData.UseEventPrinting() && !string.IsNullOrEmpty(ClientData.ReportPrinter()))
                {
                    try
                    {
                        // Both parameters take the values ProcessReport read from the structure
                        // control, and must be set before PrintToPrinter.
                        rptClass.SetParameterValue("ShowReportStructure", ShowReportStructure);
                        rptClass.SetParameterValue("PrintDateTime", PrintDateTime);
                        rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
                        // One copy, collated, all pages (0, 0 means no page limits).
                        rptClass.PrintToPrinter(1, true, 0, 0);
                    }
                    catch (Exception Ex)
                    {
                        // Shows the whole exception text, including the stack trace, rather than
                        // only the message the builders show.
                        MessageBox.Show(Ex.ToString());
                    }
                    return;
                }
            }

        }

        /// <summary>
        /// Builds the report for preview. LastEdited is formatted in every table that has that
        /// column, including the composite subreport tables, before the data set is handed to the
        /// base screen.
        /// </summary>
        protected override void PrepareReport()
        {
            // ProcessReport resets the cursor and may leave oSet null, so the check below guards
            // every use of oSet.
            ProcessReport();

            if (oSet != null && oSet.Tables.Count > 0 && oSet.Tables[0].Rows.Count > 0)
            {

                // Scans all tables, so the composite's ReaderTable, InputTable and RelayTable get
                // LastEdited formatted too, when they have that column.
                for (int j = 0; j < oSet.Tables.Count; j++)
                {
                    if (oSet.Tables[j].Columns.Contains("LastEdited"))
                    {
                        foreach (DataRow dr in oSet.Tables[j].Rows)
                        {
                            // The base formatter rewrites the value in place, row by row, before
                            // the data reaches the template.
                            FormatDateTimeExt(dr, "LastEdited");
                        }
                    }
                }

                // Stored on the base screen before showing, so the base screen can reach the data
                // set that is displayed.
                oBaseReportSet = oSet;

                // Passes the field values that the builder just filled.
                ShowReports(oSet, rptClass);

            }
        }

        /// <summary>
        /// Fills oSet and rptClass for the selected tab. With no partition selected it clears oSet
        /// and returns before any query.
        /// </summary>
        private void ProcessReport()
        {
            // An index below 0 means the partition combo has no selection. No query runs, and the
            // builders are not reached.
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                // Setting oSet to null makes the null checks in PrintReport and PrepareReport skip
                // all binding and showing.
                oSet = null;
                return;
            }

            // The report builders also set the cursor back to Default themselves, but they skip
            // that on their early returns. The reset at the end of this method covers those paths.
            Cursor = Cursors.WaitCursor;
            // These three values are read from the structure control before any builder runs.
            // ShowReports then passes ReportTitle to the base screen.
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;
            // A key with no case runs no builder, so oSet and rptClass keep whatever the previous
            // run left.
            switch (((KeyedSubObjectBase)((UltraTabControl)tcHardware).SelectedTab).Key)
            {
                case "pagePanels":
                    ShowPanelReport();
                    break;
                case "pageReaders":
                    ShowReaderReport();
                    break;
                case "pageInputs":
                    ShowInputReport();
                    break;
                case "pageRelays":
                    ShowRelayReport();
                    break;
                case "pageComposite":
                    ShowCompositeReport();
                    break;
                case "pageTelratixPanels":
                    ShowTelratixPanelReport();
                    break;
                case "pageActivityLinks":
                    ShowActivityLinksReport();
                    break;
                case "pageCategoryCounters":
                    ShowCategoryCountersReport();
                    break;
            }
            // Runs whether the builder finished or returned early, so the wait cursor does not
            // stay after an error or empty result.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The parameters hide the fields of the same names. Callers pass the fields, so the effect
        /// is the same.
        /// </summary>
        private void ShowReports(DataSet oSet, ReportDocument rptClass)
        {
            ShowReport(oSet, rptClass, ReportTitle);
        }

        /// <summary>
        /// Panel report: uses the panel filter and the port and node filter, and translates the
        /// alarm panel link column.
        /// </summary>
        private void ShowPanelReport()
        {
            // The cursor is set again here. ProcessReport already set it, and it resets it after
            // this method returns.
            Cursor = Cursors.WaitCursor;
            // Both filter sets are refreshed from the controls before the query, because the panel
            // query takes port and node as well as the panel range.
            SetPanelParam();
            SetPortParam();
            try
            {
                // The empty DataSet is assigned first. If the query throws, oSet stays empty
                // instead of holding the previous result.
                oSet = new DataSet();
                // On a query error the message is shown and rptClass is left unchanged.
                oSet = GetDataForPanelReport("Hardware", startPanelID, endPanelID, selectedPanelID, comPort, dialupNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // When IsDataExist is false, the method returns before the template is created, so the
            // previous rptClass stays.
            if (!IsDataExist(oSet))
                return;

            // Table 0's TELRATIXPanelLink values are translated through the "String" resource
            // group before the template binds to them.
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "TELRATIXPanelLink");

            // A new template instance is created for each run. SetLanguageResource edits this
            // copy, so changes do not carry over to the next run.
            rptClass = new PanelReport();
            SetLanguageResource(ref rptClass);
            // The cursor is reset only on the success path. Early returns rely on the reset at the
            // end of ProcessReport.
            Cursor = Cursors.Default;

            SuppressUTCOffset(rptClass);


            // The UTC offset field is optional in the template. It is recoloured only if it is
            // present.
            FieldObject obj = rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;

            // The as cast gives null when the object is missing or is not a FieldObject, and the
            // check skips recolouring in that case.
            if (obj != null)
                obj.Color = White;
        }

        private void ShowReaderReport()
        {
            // The reader report uses only the panel filter. Its tab hides the port and node group.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            SetPanelParam();

            try
            {
                oSet = new DataSet();
                // The elevator check box is passed only to the reader query.
                oSet = GetDataForReaderReport("Hardware", startPanelID, endPanelID, selectedPanelID,this.chkIsElevatorReport.Checked);
                // Adding the column is guarded, so an empty result skips the loop. IsDataExist
                // below then decides whether to continue.
                if (Telratix.Common.MiscUtils.GotData(oSet))
                {

                    // OTLAlert is a display column derived from SuppOTL: 0 gives "Always", 1 gives
                    // "One time", and any other value gives "Never".
                    oSet.Tables[0].Columns.Add("OTLAlert");
                    // Every row gets an OTLAlert value, so the template column is never left unset
                    // for a row.
                    foreach (DataRow row in oSet.Tables[0].Rows)

                    {

                        // For example, SuppOTL 1 gives the "ReaderView_OneTime" text, and SuppOTL
                        // 2 gives "ReaderView_Never".
                        switch (Telratix.Common.MiscUtils.CheckIntNull("SuppOTL", row))
                        {
                            case 0:
                                row["OTLAlert"] = LanguageLoader.GetText("List_Always"); 
                                break;
                            case 1:
                                row["OTLAlert"] = LanguageLoader.GetText("ReaderView_OneTime"); 
                                break;
                            default:
                                row["OTLAlert"] = LanguageLoader.GetText("ReaderView_Never");
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // Runs after the catch. A query that returned no rows stops here before a template is
            // created.
            if (!IsDataExist(oSet))
                return;

            // Passes the name of table 0 so the shared converter can look the table up by name, as
            // the composite report does with "ReaderTable".
            ReaderLanguageConvert(oSet.Tables[0].TableName);
            rptClass = new ReaderReport();
            SetLanguageResource(ref rptClass);

            this.Cursor = System.Windows.Forms.Cursors.Default;

            SuppressUTCOffset(rptClass);
        }

        /// <summary>
        /// Translates the reader columns of the named table. The composite report reuses this with
        /// "ReaderTable". The second argument is the resource group ("String", "List" or
        /// "ReaderView") that each column's values are looked up in.
        /// </summary>
        private void ReaderLanguageConvert(string tblName)
        {
            // Reads the oSet field, so it must run after the query has filled oSet and the named
            // table must exist in it.
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "CardPINTz");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "CodeOnlyTz");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "CardOnlyTz");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "DegrModeTz");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "FreeAccessTz");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "List", "APBEntryToArea");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "List", "APBExitFromArea");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "EnableSchedule");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "String", "ManualControlPrivilegeFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "List", "LockCtrlFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "ReaderView", "CategoryFilterFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "ReaderView", "CategoryCountControlFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "ReaderView", "TypeFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "List", "TATypeFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "List", "APBTypeFrom");
            LanguageLoader.TranslateTable(oSet.Tables[tblName], "List", "TwoManRuleFrom");
        }

        private void ShowInputReport()
        {
            // Inputs use only the panel filter. The port and node group is hidden on this tab.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            SetPanelParam();

            try
            {
                oSet = new DataSet();
                oSet = GetDataForInputReport("Hardware", startPanelID, endPanelID, selectedPanelID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
                return;

            // The two schedule columns are translated through the "String" group, the same calls
            // the composite report makes on InputTable.
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "EnabledBySchedule");
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "LimitBySchedule");

            rptClass = new InputReport();
            SetLanguageResource(ref rptClass);
            this.Cursor = System.Windows.Forms.Cursors.Default;

            SuppressUTCOffset(rptClass);
        }

        private void ShowRelayReport()
        {
            // Relays follow the input pattern: panel filter only, two columns translated, then the
            // template is built.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            SetPanelParam();

            try
            {
                oSet = new DataSet();
                oSet = GetDataForRelayReport("Hardware", startPanelID, endPanelID, selectedPanelID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
                return;

            // The same two relay columns are translated for RelayTable in the composite report.
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "TrackSched");
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "ManualControlPrivilegeFrom");

            rptClass = new RelayReport();
            SetLanguageResource(ref rptClass);
            this.Cursor = System.Windows.Forms.Cursors.Default;

            SuppressUTCOffset(rptClass);
        }

        /// <summary>
        /// Composite report: one main table plus the "ReaderTable", "InputTable" and "RelayTable"
        /// tables, each translated like its single report.
        /// </summary>
        private void ShowCompositeReport()
        {
            // The composite query takes every filter the panel query does and returns one main
            // table plus named reader, input and relay tables.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            SetPanelParam();
            SetPortParam();
            try
            {
                oSet = new DataSet();
                oSet = GetDataForCompositeReport("Hardware", startPanelID, endPanelID, selectedPanelID, comPort, dialupNode);
                // Tables are looked up by name here, so the query must name them ReaderTable,
                // InputTable and RelayTable.
                if (Telratix.Common.MiscUtils.GotData(oSet))
                {

                    // Only the reader table gets OTLAlert, using the same SuppOTL mapping as the
                    // reader report.
                    oSet.Tables["ReaderTable"].Columns.Add("OTLAlert");
                    // The loop matches the reader report's SuppOTL mapping, so both reports show
                    // the same text for the same value.
                    foreach (DataRow row in oSet.Tables["ReaderTable"].Rows)

                    {

                        switch (Telratix.Common.MiscUtils.CheckIntNull("SuppOTL", row))
                        {
                            case 0:
                                row["OTLAlert"] = LanguageLoader.GetText("List_Always");
                                break;
                            case 1:
                                row["OTLAlert"] = LanguageLoader.GetText("ReaderView_OneTime");
                                break;
                            default:
                                row["OTLAlert"] = LanguageLoader.GetText("ReaderView_Never");
                                break;

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
                return;

            // Table 0 is the main composite table, translated like the panel report's main table.
            LanguageLoader.TranslateTable(oSet.Tables[0], "String", "TELRATIXPanelLink");

            // Translates the reader columns of ReaderTable through the shared converter, which
            // reads oSet by table name.
            ReaderLanguageConvert("ReaderTable");
            LanguageLoader.TranslateTable(oSet.Tables["InputTable"], "String", "EnabledBySchedule");
            LanguageLoader.TranslateTable(oSet.Tables["InputTable"], "String", "LimitBySchedule");
            LanguageLoader.TranslateTable(oSet.Tables["RelayTable"], "String", "TrackSched");
            LanguageLoader.TranslateTable(oSet.Tables["RelayTable"], "String", "ManualControlPrivilegeFrom");
            // The template's subreports must appear in the same order as tables 1 to 3 in oSet,
            // because PrintReport binds them by position.
            rptClass = new CompositeReport();
            SetLanguageResource(ref rptClass);

            this.Cursor = System.Windows.Forms.Cursors.Default;

            // Repeats the settings already taken in ProcessReport, so the composite report uses
            // the current structure options.
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            // The UTC offset is suppressed after the labels are set, as in the other builders.
            SuppressUTCOffset(rptClass);
        }

        /// <summary>
        /// The alarm panel report ignores the panel range and port filters. Its tab excludes those
        /// shared controls. Only the alarm panel combo applies, and -1 means all panels.
        /// </summary>
        private void ShowTelratixPanelReport()
        {
            // This builder does not call SetPanelParam or SetPortParam, so the filter fields keep
            // whatever values they had before.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                oSet = new DataSet();
                // -1 asks the query for all alarm panels. It stays -1 unless a row after the first
                // is selected.
                int panelID = -1;
                // Index 0 is the lookup's own "All" row, so only higher indexes send a real
                // AlarmPanelID.
                if (cboTELRATIXPanel.SelectedIndex > 0)
                    panelID = Convert.ToInt32(cboTELRATIXPanel.Value);

                // Only the alarm panel ID is passed. The panel range and port values are not sent.
                oSet = GetDataForTelratixPanelReport("Hardware", panelID);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
                return;

            // The alarm panel template gets titles, colours and "txt" labels through
            // SetLanguageResource like the other templates.
            rptClass = new TelratixPanelReport();
            SetLanguageResource(ref rptClass);
            this.Cursor = Cursors.Default;
        }
        private void ShowActivityLinksReport()
        {
            // Activity links use the panel filter only. Its tab excludes the port and node group.
            this.Cursor = Cursors.WaitCursor;

            SetPanelParam();

            try
            {
                oSet = new DataSet();
                oSet = GetDataForActivityLinkReport("Hardware", startPanelID, endPanelID, selectedPanelID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
                return;

            // An empty group means EventName values are looked up with no group prefix.
            LanguageLoader.TranslateTable(oSet.Tables[0], "", "EventName");
            // RelayControl values are translated through the "List" group, and EventName values
            // with no group.
            LanguageLoader.TranslateTable(oSet.Tables[0], "List", "RelayControl");

            rptClass = new ActivityLinksReport();
            SetLanguageResource(ref rptClass);
            this.Cursor = Cursors.Default;

            SuppressUTCOffset(rptClass);


            // As in the panel report, the optional UTC offset field is recoloured White only when
            // the template has it.
            FieldObject obj = rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;

            if (obj != null)
                obj.Color = White;

        }

        private void ShowCategoryCountersReport()
        {
            // Category counters use the panel filter only, and no columns are translated before
            // the template is built.
            this.Cursor = Cursors.WaitCursor;

            SetPanelParam();

            try
            {
                oSet = new DataSet();
                oSet = GetDataForCategoryCountersReport("Hardware", startPanelID, endPanelID, selectedPanelID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            if (!IsDataExist(oSet))
                return;

            // This template's header labels are coloured by the "pageCategoryCounters" case in
            // SetTemplateFieldColor.
            rptClass = new CategoryCountersReport();
            SetLanguageResource(ref rptClass);
            this.Cursor = Cursors.Default;

            SuppressUTCOffset(rptClass);


            // The optional UTC offset field is recoloured only when it is present, as in the panel
            // and activity link builders.
            FieldObject obj = rptClass.ReportDefinition.Sections[1].ReportObjects["txtUTCOffset"] as FieldObject;

            if (obj != null)
                obj.Color = White;

        }
        #endregion

        #region Helper method
        /// <summary>
        /// A value of -1 means "no filter" for each query argument. These fields are refilled from
        /// the controls before every query.
        /// </summary>
        private int startPanelID = -1;
        private int endPanelID = -1;
        private int selectedPanelID = -1;
        /// <summary>
        /// Read only by the panel and composite queries. SetPortParam refills it before those
        /// queries.
        /// </summary>
        private int comPort = -1;
        private int dialupNode = -1;

        /// <summary>
        /// The filters apply only while the Panels box is checked. A complete start and end range
        /// is used ahead of a single selected panel. A half-filled range falls back to the combo.
        /// Index 0 ("no filter") leaves everything at -1.
        /// </summary>
        private void SetPanelParam()
        {
            // Reset first, so an unchecked Panels box sends -1 for all three, whatever values are
            // left in the controls.
            startPanelID = -1;
            endPanelID = -1;
            selectedPanelID = -1;
            if (chkPanels.Checked)
            {
                // For example, start 3 and end 7 give 3, 7 and -1. With no range and panel 12
                // selected, they give -1, -1 and 12.
                if (numStart.Value != DBNull.Value && numEnd.Value != DBNull.Value)
                {
                    startPanelID = Convert.ToInt32(numStart.Value);
                    endPanelID = Convert.ToInt32(numEnd.Value);
                    selectedPanelID = -1;
                }
                else if (cboPanel.SelectedIndex > 0)
                {
                    // The range fields are already -1 from the reset above. These lines repeat
                    // that for the single-panel case.
                    startPanelID = -1;
                    endPanelID = -1;
                    // The selected panel number goes through Int16, so it must fit between -32768
                    // and 32767.
                    selectedPanelID = Convert.ToInt16(cboPanel.Value);
                }
            }
        }
        /// <summary>
        /// The port and node filters are read for every tab but are sent only by the panel and
        /// composite queries. The other tabs hide this group.
        /// </summary>
        private void SetPortParam()
        {
            // Both fields are reset before reading, so the last run's values never carry over.
            comPort = -1;
            dialupNode = -1;
            // Because IDs match row indexes, index 5 gives comPort 5, which the query receives as
            // port 5.
            if (cboComPort.SelectedIndex > 0)
            {
                // Index 0 is "no filter". Any other index uses its port number 1 to 150.
                comPort = Convert.ToInt16(cboComPort.Value);
            }
            else
            {
                // Repeats the -1 reset above for the "no filter" entry.
                comPort = -1;//all ComPorts
            }

            if (cboDialupNode.SelectedIndex > 0)
            {
                    // The value is the row's NodeID through ValueMember. Index 0 is the inserted
                    // NodeID 0 row, which the else branch turns into -1.
                    dialupNode = Convert.ToInt32(cboDialupNode.Value);
            }
            else
            {
                dialupNode = -1;
            }
        }
        #endregion

        #region Binding to SecurityMaster
        /// <summary>
        /// A fixed name that the base screen's security handling uses for this form.
        /// </summary>
        protected override string SecurityScreenName
        {
            get
            {
                return "Report Hardware";
            }
        }
        /// <summary>
        /// Device type used by the base screen's partition and security handling. It follows the
        /// selected tab.
        /// </summary>
        protected override int ScreenDeviceType
        {
            get
            {
                // Returns the type set by the last tab change. Before any tab change, it is the
                // default value of an int field.
                return partitionTupe;
            }
        }

        /// <summary>
        /// Wired to the form's Load event in InitializeComponent, so security is applied after the
        /// constructor has built and filled the controls.
        /// </summary>
        private void HardwareParameter_Load(object sender, EventArgs e)
        {
            // Applies the base screen's security to the shared report structure control below the
            // tabs.
            ApplySecurity(_ucReportStructure);
        }
        #endregion

        /// <summary>
        /// Applies SetTimeFormat to each row of the first table only.
        /// </summary>
        private void DoSetTimeFormat(DataSet ds)
        {
            // Only table 0 is processed. Subreport tables keep their LastEdited values as they
            // are.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SetTimeFormat(dr);
                }
            }
        }

        /// <summary>
        /// Requires a LastEdited value that Convert.ToDateTime accepts. The offset is in minutes
        /// and is added only for workstation time. For example, 10:00 with UTCOffSet -300 becomes
        /// 05:00. Database and operator time leave the value unchanged.
        /// </summary>
        private void SetTimeFormat(DataRow dr)
        {
            // The offset is in minutes. For example, -300 moves a value back five hours.
            int utcOffset = CheckIntNull("UTCOffSet", dr);
            DateTime dt = Convert.ToDateTime(dr["LastEdited"]);

            // A timeFormat value not listed here leaves the row unchanged.
            switch (timeFormat)
            {
                case TimeFormat.DatabaseTime:
                    dr["LastEdited"] = dt;
                    break;
                case TimeFormat.WorkStationTime:
                    dr["LastEdited"] = dt.AddMinutes(utcOffset);
                    break;
                case TimeFormat.OperatorTime:
                    dr["LastEdited"] = dt;
                    break;
            }
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The tab control whose selected tab key drives caption, partition type, query, template
        /// and labels.
        /// </summary>
        private UltraTabControl tcHardware;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        /// <summary>
        /// Turns the panel filter on or off. SetPanelParam reads it on each query.
        /// </summary>
        private UltraCheckEditor chkPanels;
        private UltraGroupBox gboPanel;
        /// <summary>
        /// Bound to the Panels lookup table. Index 0 is the inserted "no filter" row.
        /// </summary>
        private UltraComboEditor cboPanel;
        /// <summary>
        /// The designer makes this field nullable, so an empty value means no range end.
        /// </summary>
        private UltraNumericEditor numEnd;
        private UltraNumericEditor numStart;
        private UltraLabel lblEnd;
        private UltraLabel lblSelected;
        private UltraLabel lblStart;
        private UltraGroupBox gboGroup;
        /// <summary>
        /// Bound to the Nodes lookup table with an inserted "no filter" row at index 0.
        /// </summary>
        private UltraComboEditor cboDialupNode;
        private UltraComboEditor cboComPort;
        private UltraLabel lblDialupNode;
        private UltraLabel lblCOMPort;
        private UltraTabPageControl tpPanels;
        private UltraTabPageControl tpReaders;
        private UltraCheckEditor chkIsElevatorReport;
        private UltraLabel ultraLabel5;
        private UltraTabPageControl tpInputs;
        private UltraLabel ultraLabel8;
        private UltraTabPageControl tpRelays;
        private UltraLabel ultraLabel10;
        private UltraTabPageControl tpComposite;
        private UltraTabPageControl tpTELRATIX;
        private UltraTabPageControl tpActivityLinks;
        private UltraTabPageControl tpCategoryCounters;
        /// <summary>
        /// Supplies report title, structure flag and 24-hour setting, which ProcessReport copies
        /// before each run.
        /// </summary>
        private ucReportStructure _ucReportStructure;
        private UltraComboEditor cboTELRATIXPanel;
        private UltraLabel lblPanel;

        /// <summary>
        /// Disposes designer components when disposing is true, then hands off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, tab pages and the eight keyed tabs. Key strings set here must match
        /// the switch cases elsewhere. chkPanels, gboPanel and gboGroup live on the shared controls
        /// page. Only the Panels and Composite tabs show gboGroup, and the TELRATIX tab excludes
        /// all three shared controls.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            UltraTab ultraTab3 = new UltraTab();
            UltraTab ultraTab4 = new UltraTab();
            UltraTab ultraTab5 = new UltraTab();
            UltraTab ultraTab6 = new UltraTab();
            UltraTab ultraTab7 = new UltraTab();
            UltraTab ultraTab8 = new UltraTab();
            this.tpPanels = new UltraTabPageControl();
            this.gboGroup = new UltraGroupBox();
            this.cboDialupNode = new UltraComboEditor();
            this.cboComPort = new UltraComboEditor();
            this.lblDialupNode = new UltraLabel();
            this.lblCOMPort = new UltraLabel();
            this.tpReaders = new UltraTabPageControl();
            this.chkIsElevatorReport = new UltraCheckEditor();
            this.ultraLabel5 = new UltraLabel();
            this.tpInputs = new UltraTabPageControl();
            this.ultraLabel8 = new UltraLabel();
            this.tpRelays = new UltraTabPageControl();
            this.ultraLabel10 = new UltraLabel();
            this.tpComposite = new UltraTabPageControl();
            this.chkPanels = new UltraCheckEditor();
            this.gboPanel = new UltraGroupBox();
            this.cboPanel = new UltraComboEditor();
            this.numEnd = new UltraNumericEditor();
            this.numStart = new UltraNumericEditor();
            this.lblEnd = new UltraLabel();
            this.lblSelected = new UltraLabel();
            this.lblStart = new UltraLabel();
            this.tpTELRATIX = new UltraTabPageControl();
            this.cboTELRATIXPanel = new UltraComboEditor();
            this.lblPanel = new UltraLabel();
            this.tpActivityLinks = new UltraTabPageControl();
            this.tpCategoryCounters = new UltraTabPageControl();
            this.tcHardware = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this._ucReportStructure = new ucReportStructure();
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).BeginInit();
            this.gboBaseReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboGroup)).BeginInit();
            this.gboGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDialupNode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComPort)).BeginInit();
            this.tpReaders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsElevatorReport)).BeginInit();
            this.tpInputs.SuspendLayout();
            this.tpRelays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPanels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPanel)).BeginInit();
            this.gboPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            this.tpTELRATIX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTELRATIXPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcHardware)).BeginInit();
            this.tcHardware.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboBaseReport
            // 
            this.gboBaseReport.ContentPadding.Bottom = 3;
            this.gboBaseReport.ContentPadding.Left = 3;
            this.gboBaseReport.ContentPadding.Right = 3;
            this.gboBaseReport.ContentPadding.Top = 8;
            this.gboBaseReport.Controls.Add(this.tcHardware);
            this.gboBaseReport.Controls.Add(this._ucReportStructure);
            this.gboBaseReport.Size = new System.Drawing.Size(518, 379);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.MenuSettings.ForceSerialization = true;
            this.ultraToolbarsManager1.ToolbarSettings.ForceSerialization = true;
            // 
            // tpPanels
            // 
            this.tpPanels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpPanels.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPanels.Name = "tpPanels";
            this.tpPanels.Size = new System.Drawing.Size(502, 249);
            // 
            // gboGroup
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.gboGroup.Appearance = appearance1;
            this.gboGroup.Controls.Add(this.cboDialupNode);
            this.gboGroup.Controls.Add(this.cboComPort);
            this.gboGroup.Controls.Add(this.lblDialupNode);
            this.gboGroup.Controls.Add(this.lblCOMPort);
            this.gboGroup.Location = new System.Drawing.Point(84, 145);
            this.gboGroup.Name = "gboGroup";
            this.gboGroup.Size = new System.Drawing.Size(332, 86);
            this.gboGroup.TabIndex = 15;
            // 
            // cboDialupNode
            // 
            this.cboDialupNode.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            this.cboDialupNode.Location = new System.Drawing.Point(80, 52);
            this.cboDialupNode.Name = "cboDialupNode";
            this.fieldSecurityComponent.SetSecurityKey(this.cboDialupNode, "Dialup Node");
            this.cboDialupNode.Size = new System.Drawing.Size(211, 21);
            this.cboDialupNode.TabIndex = 20;
            // 
            // cboComPort
            // 
            this.cboComPort.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            this.cboComPort.Location = new System.Drawing.Point(80, 18);
            this.cboComPort.Name = "cboComPort";
            this.fieldSecurityComponent.SetSecurityKey(this.cboComPort, "COM Port");
            this.cboComPort.Size = new System.Drawing.Size(211, 21);
            this.cboComPort.TabIndex = 20;
            // 
            // lblDialupNode
            // 
            this.lblDialupNode.Location = new System.Drawing.Point(6, 56);
            this.lblDialupNode.Name = "lblDialupNode";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDialupNode, "Dialup Node");
            this.lblDialupNode.Size = new System.Drawing.Size(70, 15);
            this.lblDialupNode.TabIndex = 16;
            this.lblDialupNode.Text = "Dialup Node:";
            // 
            // lblCOMPort
            // 
            this.lblCOMPort.Location = new System.Drawing.Point(6, 22);
            this.lblCOMPort.Name = "lblCOMPort";
            this.fieldSecurityComponent.SetSecurityKey(this.lblCOMPort, "COM Port");
            this.lblCOMPort.Size = new System.Drawing.Size(65, 14);
            this.lblCOMPort.TabIndex = 16;
            this.lblCOMPort.Text = "COM Port:";
            // 
            // tpReaders
            // 
            this.tpReaders.Controls.Add(this.chkIsElevatorReport);
            this.tpReaders.Controls.Add(this.ultraLabel5);
            this.tpReaders.Location = new System.Drawing.Point(-10000, -10000);
            this.tpReaders.Name = "tpReaders";
            this.tpReaders.Size = new System.Drawing.Size(502, 249);
            // 
            // chkIsElevatorReport
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Control;
            this.chkIsElevatorReport.Appearance = appearance2;
            this.chkIsElevatorReport.BackColor = System.Drawing.SystemColors.Control;
            this.chkIsElevatorReport.BackColorInternal = System.Drawing.SystemColors.Control;
            this.chkIsElevatorReport.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.chkIsElevatorReport.Location = new System.Drawing.Point(84, 161);
            this.chkIsElevatorReport.Name = "chkIsElevatorReport";
            this.fieldSecurityComponent.SetSecurityKey(this.chkIsElevatorReport, "Elevator Report");
            this.chkIsElevatorReport.Size = new System.Drawing.Size(211, 20);
            this.chkIsElevatorReport.TabIndex = 23;
            this.chkIsElevatorReport.Text = "Elevator Report";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(-1, 139);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(511, 10);
            this.ultraLabel5.TabIndex = 1;
            // 
            // tpInputs
            // 
            this.tpInputs.Controls.Add(this.ultraLabel8);
            this.tpInputs.Location = new System.Drawing.Point(-10000, -10000);
            this.tpInputs.Name = "tpInputs";
            this.tpInputs.Size = new System.Drawing.Size(502, 249);
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(-1, 139);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(511, 10);
            this.ultraLabel8.TabIndex = 23;
            // 
            // tpRelays
            // 
            this.tpRelays.Controls.Add(this.ultraLabel10);
            this.tpRelays.Location = new System.Drawing.Point(-10000, -10000);
            this.tpRelays.Name = "tpRelays";
            this.tpRelays.Size = new System.Drawing.Size(502, 249);
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.Location = new System.Drawing.Point(-1, 137);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(511, 10);
            this.ultraLabel10.TabIndex = 23;
            // 
            // tpComposite
            // 
            this.tpComposite.Location = new System.Drawing.Point(-10000, -10000);
            this.tpComposite.Name = "tpComposite";
            this.tpComposite.Size = new System.Drawing.Size(502, 249);
            // 
            // chkPanels
            // 
            this.chkPanels.BackColor = System.Drawing.SystemColors.Control;
            this.chkPanels.BackColorInternal = System.Drawing.SystemColors.Control;
            this.chkPanels.Location = new System.Drawing.Point(97, 14);
            this.chkPanels.Name = "chkPanels";
            this.fieldSecurityComponent.SetSecurityKey(this.chkPanels, "Panels");
            this.chkPanels.Size = new System.Drawing.Size(72, 20);
            this.chkPanels.TabIndex = 27;
            this.chkPanels.Text = "Panels";
            this.chkPanels.CheckedChanged += new System.EventHandler(this.chkPanels_CheckedChanged);
            // 
            // gboPanel
            // 
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            this.gboPanel.Appearance = appearance3;
            this.gboPanel.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)13;
            this.gboPanel.Controls.Add(this.cboPanel);
            this.gboPanel.Controls.Add(this.numEnd);
            this.gboPanel.Controls.Add(this.numStart);
            this.gboPanel.Controls.Add(this.lblEnd);
            this.gboPanel.Controls.Add(this.lblSelected);
            this.gboPanel.Controls.Add(this.lblStart);
            this.gboPanel.Enabled = false;
            this.gboPanel.Location = new System.Drawing.Point(84, 23);
            this.gboPanel.Name = "gboPanel";
            this.gboPanel.Size = new System.Drawing.Size(332, 113);
            this.gboPanel.TabIndex = 13;
            // 
            // cboPanel
            // 
            this.cboPanel.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            this.cboPanel.Location = new System.Drawing.Point(75, 63);
            this.cboPanel.Name = "cboPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.cboPanel, "Panels");
            this.cboPanel.Size = new System.Drawing.Size(230, 21);
            this.cboPanel.TabIndex = 20;
            this.cboPanel.TextChanged += new System.EventHandler(this.cboPanel_TextChanged);
            // 
            // numEnd
            // 
            this.numEnd.AlwaysInEditMode = true;
            this.numEnd.Location = new System.Drawing.Point(215, 32);
            this.numEnd.Name = "numEnd";
            this.numEnd.Nullable = true;
            this.numEnd.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.numEnd, "End");
            this.numEnd.Size = new System.Drawing.Size(90, 21);
            this.numEnd.SpinButtonDisplayStyle = (Infragistics.Win.ButtonDisplayStyle)1;
            this.numEnd.TabIndex = 18;
            this.numEnd.ValueChanged += new System.EventHandler(this.numEnd_ValueChanged);
            // 
            // numStart
            // 
            this.numStart.AlwaysInEditMode = true;
            this.numStart.Location = new System.Drawing.Point(75, 32);
            this.numStart.Name = "numStart";
            this.numStart.Nullable = true;
            this.numStart.PromptChar = ' ';
            this.fieldSecurityComponent.SetSecurityKey(this.numStart, "Start");
            this.numStart.Size = new System.Drawing.Size(92, 21);
            this.numStart.SpinButtonDisplayStyle = (Infragistics.Win.ButtonDisplayStyle)1;
            this.numStart.TabIndex = 19;
            this.numStart.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(179, 34);
            this.lblEnd.Name = "lblEnd";
            this.fieldSecurityComponent.SetSecurityKey(this.lblEnd, "End");
            this.lblEnd.Size = new System.Drawing.Size(33, 16);
            this.lblEnd.TabIndex = 17;
            this.lblEnd.Text = "End:";
            // 
            // lblSelected
            // 
            this.lblSelected.Location = new System.Drawing.Point(14, 63);
            this.lblSelected.Name = "lblSelected";
            this.fieldSecurityComponent.SetSecurityKey(this.lblSelected, "Selected");
            this.lblSelected.Size = new System.Drawing.Size(60, 15);
            this.lblSelected.TabIndex = 15;
            this.lblSelected.Text = "Selected:";
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(17, 34);
            this.lblStart.Name = "lblStart";
            this.fieldSecurityComponent.SetSecurityKey(this.lblStart, "Start");
            this.lblStart.Size = new System.Drawing.Size(43, 15);
            this.lblStart.TabIndex = 16;
            this.lblStart.Text = "Start:";
            // 
            // tpTELRATIX
            // 
            this.tpTELRATIX.Controls.Add(this.cboTELRATIXPanel);
            this.tpTELRATIX.Controls.Add(this.lblPanel);
            this.tpTELRATIX.Location = new System.Drawing.Point(-10000, -10000);
            this.tpTELRATIX.Name = "tpTELRATIX";
            this.tpTELRATIX.Size = new System.Drawing.Size(502, 249);
            // 
            // cboTELRATIXPanel
            // 
            this.cboTELRATIXPanel.DropDownStyle = (Infragistics.Win.DropDownStyle)1;
            this.cboTELRATIXPanel.Location = new System.Drawing.Point(168, 77);
            this.cboTELRATIXPanel.Name = "cboTELRATIXPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.cboTELRATIXPanel, "Telratix Panel");
            this.cboTELRATIXPanel.Size = new System.Drawing.Size(230, 21);
            this.cboTELRATIXPanel.TabIndex = 22;
            // 
            // lblPanel
            // 
            this.lblPanel.AutoSize = true;
            this.lblPanel.Location = new System.Drawing.Point(123, 80);
            this.lblPanel.Name = "lblPanel";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPanel, "Telratix Panel");
            this.lblPanel.Size = new System.Drawing.Size(33, 14);
            this.lblPanel.TabIndex = 21;
            this.lblPanel.Text = "Panel";
            // 
            // tpActivityLinks
            // 
            this.tpActivityLinks.Location = new System.Drawing.Point(-10000, -10000);
            this.tpActivityLinks.Name = "tpActivityLinks";
            this.tpActivityLinks.Size = new System.Drawing.Size(502, 249);
            // 
            // tpCategoryCounters
            // 
            this.tpCategoryCounters.Location = new System.Drawing.Point(1, 23);
            this.tpCategoryCounters.Name = "tpCategoryCounters";
            this.tpCategoryCounters.Size = new System.Drawing.Size(502, 249);
            // 
            // tcHardware
            // 
            this.tcHardware.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcHardware.Controls.Add(this.tpPanels);
            this.tcHardware.Controls.Add(this.tpReaders);
            this.tcHardware.Controls.Add(this.tpInputs);
            this.tcHardware.Controls.Add(this.tpRelays);
            this.tcHardware.Controls.Add(this.tpComposite);
            this.tcHardware.Controls.Add(this.tpTELRATIX);
            this.tcHardware.Controls.Add(this.tpActivityLinks);
            this.tcHardware.Controls.Add(this.tpCategoryCounters);
            this.tcHardware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcHardware.Location = new System.Drawing.Point(6, 8);
            this.tcHardware.Name = "tcHardware";
            this.tcHardware.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.chkPanels,
            this.gboPanel,
            this.gboGroup});
            this.tcHardware.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcHardware.Size = new System.Drawing.Size(506, 275);
            this.tcHardware.SelectedTabChanged += new SelectedTabChangedEventHandler(this.tcHardware_SelectedTabChanged);
            this.tcHardware.TabIndex = 1;
            ultraTab1.Key = "pagePanels";
            ultraTab1.TabPage = this.tpPanels;
            ultraTab1.Text = "Panels";
            ultraTab2.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.gboGroup});
            ultraTab2.Key = "pageReaders";
            ultraTab2.TabPage = this.tpReaders;
            ultraTab2.Text = "Readers";
            ultraTab3.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.gboGroup});
            ultraTab3.Key = "pageInputs";
            ultraTab3.TabPage = this.tpInputs;
            ultraTab3.Text = "Inputs";
            ultraTab4.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.gboGroup});
            ultraTab4.Key = "pageRelays";
            ultraTab4.TabPage = this.tpRelays;
            ultraTab4.Text = "Relays";
            ultraTab5.Key = "pageComposite";
            ultraTab5.TabPage = this.tpComposite;
            ultraTab5.Text = "Composite";
            ultraTab6.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.chkPanels,
            this.gboPanel,
            this.gboGroup});
            ultraTab6.Key = "pageTelratixPanels";
            ultraTab6.TabPage = this.tpTELRATIX;
            ultraTab6.Text = "TELRATIX";
            ultraTab7.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.gboGroup});
            ultraTab7.Key = "pageActivityLinks";
            ultraTab7.TabPage = this.tpActivityLinks;
            ultraTab7.Text = "Activity Links";
            ultraTab8.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.gboGroup});
            ultraTab8.Key = "pageCategoryCounters";
            ultraTab8.TabPage = this.tpCategoryCounters;
            ultraTab8.Text = "Category Counters";
            this.tcHardware.Tabs.AddRange(new UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.chkPanels);
            this.ultraTabSharedControlsPage1.Controls.Add(this.gboPanel);
            this.ultraTabSharedControlsPage1.Controls.Add(this.gboGroup);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(502, 249);
            // 
            // _ucReportStructure
            // 
            this._ucReportStructure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._ucReportStructure.Is24HourTimeFormat = true;
            this._ucReportStructure.Location = new System.Drawing.Point(6, 283);
            this._ucReportStructure.Name = "_ucReportStructure";
            this._ucReportStructure.ReportTitle = "";
            this.fieldSecurityComponent.SetSecurityKey(this._ucReportStructure, "Report Criteria");
            this._ucReportStructure.ShowReportStructure = true;
            this._ucReportStructure.Size = new System.Drawing.Size(506, 90);
            this._ucReportStructure.TabIndex = 2;
            // 
            // HardwareParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 425);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(524, 428);
            this.Name = "HardwareParameter";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.HardwareParameter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gboBaseReport)).EndInit();
            this.gboBaseReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboGroup)).EndInit();
            this.gboGroup.ResumeLayout(false);
            this.gboGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDialupNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComPort)).EndInit();
            this.tpReaders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsElevatorReport)).EndInit();
            this.tpInputs.ResumeLayout(false);
            this.tpRelays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPanels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboPanel)).EndInit();
            this.gboPanel.ResumeLayout(false);
            this.gboPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            this.tpTELRATIX.ResumeLayout(false);
            this.tpTELRATIX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTELRATIXPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcHardware)).EndInit();
            this.tcHardware.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
