using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.Reports
{
    /// <summary>
    /// The event report screen's main piece: its controls, its start, its handlers and its report run. The general page
    /// selects panel, door, input, output and TELRATIX events; the personnel page badge events and the badges; the
    /// report's SQL is built by the report controller from these criteria and run by the application server.
    /// </summary>
    public partial class EventParameter
    {
        #region Controls
        private CheckedListBox clbAccessEvent, clbDevice, clbDoorEvents, clbInputEvents, clbOutputEvents, clbPanelEvents, clbTelratixEvents, clbViolation;
        private FlowLayoutPanel pnlDeviceList;
        private UltraButton btnAdvancedSearch, btnClearAdvSrc, btnDeleteTemplate, btnRetrieveTemplate, btnSaveTemplate, btnTemplateHelp;
        private UltraGroupBox gboAccessEvents, gboBadgeSelection, gboDateRange, gboDoors, gboEventType, gboGenEventType, gboInputs, gboOutputs, gboPanels, gboReportType, gboReportingInterval, gboRetriveTemplate, gboSaveTemplate, gboSelectDevice, gboSortOrder, gboSortOrderPersonal, gboTELRATIX, gboVehicleSelection, gboViolations, gboWhichinterval, ultraGroupBox10, ultraGroupBox5;
        private UltraLabel lblAdvancedSrc, lblArchiveServerName, lblBadgeTo, lblDatabaseName, lblDatabaseSetup1, lblDatabaseSetup2, lblDate, lblDeviceType, lblEventsDatabaseName, lblHour, lblName, lblSearchDevice, lblSort, lblTemplateName, lblTemplateNameSave, lblToDate, lblToHour, lblVehicleDescription;
        private NumericUpDown spinBadgeFrom, spinBadgeTo, spinHourFrom, spinHourTo;
        private Panel panel1;
        private UltraCheckEditor LinkFilter, chkAllBadge, chkAlternateDatabase, chkBadgeName, chkBadgeRange, chkContiguous, chkDVRAll, chkDoorAll, chkEventPhotos, chkFacility, chkInputAll, chkMatchBadgeName, chkOnlyTracked, chkOutputAll, chkPanelAll, chkPrintToFile, chkScript, chkShowAlertResponse, chkTelratixAll, chkVehicle;
        private UltraComboEditor cboBadgeName, cboDatabaseName, cboDeviceType, cboEventDBName, cboServerName, cboVehicleDescription;
        private UltraDateTimeEditor dateFrom, dateTo;
        private UltraNumericEditor spinFacility;
        private UltraOptionSet rgGeneralSearch, rgReportType, rgReportingInterval, rgSortDeviceList, rgSortPersonnel, rgWhichInterval;
        private UltraTextEditor tbTemplateName, txtSearchDevice;
        private UltraCombo cboTemplates;
        private UltraTabControl tcCommon, tcGeneral;
        private UltraTabPageControl tpCommon, tpDatabaseSetup, tpGeneral, tpPersonnel, tpReportSetup, tpTemplate;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1, ultraTabSharedControlsPage2;
        private ucReportStructure _ucReportStructure;
        #endregion

        /// <summary>The screen's lookups (devices, databases, badges) and its saved templates.</summary>
        private DataSet _StaticData = new DataSet();
        private BadgeAdvanceSearchForm2 advanceSearchForm;

        /// <summary>The device types of the device list, in the order that the event type checks use.</summary>
        private static readonly string[] DeviceTypes = { "All", "Panel", "Reader", "Input", "Relay", "Link" };

        public EventParameter()
        {
            InitializeComponent();
        }

        protected override string SecurityScreenName { get { return "Report Events"; } }

        private void EventParameter_Load(object sender, EventArgs e)
        {
            ApplySecurity(tcGeneral);
            _StaticData = GetLookupData("Events") ?? new DataSet();
            foreach (string type in DeviceTypes) cboDeviceType.Items.Add(type, type);
            cboDeviceType.SelectedIndex = 0;
            interval_ValueChanged(rgReportingInterval, EventArgs.Empty);
            PopulateTemplateCombo();
        }

        /// <summary>The saved general and personnel templates, from the report controller, into the template list.</summary>
        private void PopulateTemplateCombo()
        {
            try
            {
                DataTable templates = Controller.GetTemplate((Controllers.TemplateType)TemplateType.GeneralEvent, (Controllers.TemplateType)TemplateType.PersonnelEvent);
                if (_StaticData.Tables.Contains(templates.TableName)) _StaticData.Tables.Remove(templates.TableName);
                _StaticData.Tables.Add(templates);
                cboTemplates.DataSource = templates;
                cboTemplates.DisplayMember = cboTemplates.ValueMember = "Name";
            }
            catch (Exception ex)
            {
                Logging.Logger.GetLogger<EventParameter>()?.Error("PopulateTemplateCombo", ex);
            }
        }

        /// <summary>The devices of the type chosen (index into DeviceTypes), found by the search text and sorted as chosen.</summary>
        private void LoadDevice(int deviceType)
        {
            DataTable devices = _StaticData.Tables[TableName.DeviceList.ToString()];
            if (deviceType <= 0 || devices == null)
            {
                clbDevice.DataSource = null;
                return;
            }
            string filter = "DeviceType='" + DeviceTypes[deviceType] + "'";
            if (LinkFilter.Checked && !string.IsNullOrEmpty(txtSearchDevice.Text))
                filter += " AND Description LIKE '%" + txtSearchDevice.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]") + "%'";
            clbDevice.DataSource = new DataView(devices, filter, "Description " + (rgSortDeviceList.CheckedIndex == 1 ? "DESC" : "ASC"), DataViewRowState.CurrentRows);
            clbDevice.DisplayMember = "Description";
            clbDevice.ValueMember = "DeviceId";
        }

        #region Event types

        private static void CheckAll(UltraCheckEditor all, CheckedListBox list)
        {
            for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, all.Checked);
            list.Enabled = !all.Checked;
        }

        /// <summary>A device type can stay only while an event of its kind is ticked (or the list's All).</summary>
        private void ResetDeviceTypeIf(bool noEvents, params int[] deviceTypes)
        {
            if (noEvents && deviceTypes.Contains(cboDeviceType.SelectedIndex)) SetDevTypeComboIndex();
        }

        private void SetDevTypeComboIndex()
        {
            clbDevice.DataSource = null;
            cboDeviceType.SelectedIndex = 0;
        }

        private void chkDoorAll_CheckedChanged(object sender, EventArgs e) { CheckAll(chkDoorAll, clbDoorEvents); ResetDeviceTypeIf(!chkDoorAll.Checked, 2); }
        private void chkInputAll_CheckedChanged(object sender, EventArgs e) { CheckAll(chkInputAll, clbInputEvents); ResetDeviceTypeIf(!chkInputAll.Checked, 3); }
        private void chkOutputAll_CheckedChanged(object sender, EventArgs e) { CheckAll(chkOutputAll, clbOutputEvents); ResetDeviceTypeIf(!chkOutputAll.Checked, 4, 5); }
        private void chkPanelAll_CheckedChanged(object sender, EventArgs e) { CheckAll(chkPanelAll, clbPanelEvents); ResetDeviceTypeIf(!chkPanelAll.Checked, 1); }
        private void chkTelratixAll_CheckedChanged(object sender, EventArgs e) { CheckAll(chkTelratixAll, clbTelratixEvents); }
        private void clbDoorEvents_SelectedIndexChanged(object sender, EventArgs e) { ResetDeviceTypeIf(clbDoorEvents.CheckedItems.Count == 0, 2); }
        private void clbInputEvents_SelectedIndexChanged(object sender, EventArgs e) { ResetDeviceTypeIf(clbInputEvents.CheckedItems.Count == 0, 3); }
        private void clbPanelEvents_SelectedIndexChanged(object sender, EventArgs e) { ResetDeviceTypeIf(clbPanelEvents.CheckedItems.Count == 0, 1); }
        private void clbOutputEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relay needs the output item (0) and link the link item (1).
            ResetDeviceTypeIf(!clbOutputEvents.GetItemChecked(0), 4);
            ResetDeviceTypeIf(!clbOutputEvents.GetItemChecked(1), 5);
        }

        /// <summary>All badge events: every access and violation event, and the lists locked while it is ticked.</summary>
        private void chkAllBadge_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CheckedListBox list in new[] { clbAccessEvent, clbViolation })
                for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, chkAllBadge.Checked);
            gboAccessEvents.Enabled = gboViolations.Enabled = !chkAllBadge.Checked;
        }

        #endregion

        #region Devices, dates and databases

        /// <summary>The device list of the chosen type; on the general page only once an event of that kind is ticked.</summary>
        private void cboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int type = cboDeviceType.SelectedIndex;
            var needs = new[] { null, Tuple.Create(chkPanelAll, clbPanelEvents, -1, "Report_Events_SelectPaneltypeevent"), Tuple.Create(chkDoorAll, clbDoorEvents, -1, "Report_Events_SelectDoorReadertypeevent"),
                Tuple.Create(chkInputAll, clbInputEvents, -1, "Report_Events_SelectInputtypeevent"), Tuple.Create(chkOutputAll, clbOutputEvents, 0, "Report_Events_SelectRelaytypeevent"),
                Tuple.Create(chkOutputAll, clbOutputEvents, 1, "Report_Events_SelectLinktypeevent") };
            var need = type > 0 && type < needs.Length && tcGeneral.SelectedTab != null && tcGeneral.SelectedTab.Index == 0 ? needs[type] : null;
            if (need != null && !need.Item1.Checked && (need.Item3 < 0 ? need.Item2.CheckedIndices.Count == 0 : !need.Item2.GetItemChecked(need.Item3)))
            {
                clbDevice.DataSource = null;
                MessageBox.Show(LanguageLoader.GetText(need.Item4));
                cboDeviceType.SelectedIndex = 0;
                return;
            }
            LoadDevice(type);
        }

        private void rgSortDeviceList_ValueChanged(object sender, EventArgs e) { LoadDevice(cboDeviceType.SelectedIndex); }
        private void LinkFilter_CheckedChanged(object sender, EventArgs e) { LoadDevice(cboDeviceType.SelectedIndex); }

        private void txtSearchDevice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) LoadDevice(cboDeviceType.SelectedIndex);
        }

        private void chkContiguous_CheckedChanged(object sender, EventArgs e)
        {
            lblHour.Text = LanguageLoader.GetText(chkContiguous.Checked ? "Report_Events_ContiguousHours" : "Report_Events_BetweenHours");
        }

        /// <summary>The chosen interval (day, week, weekdays, weekend, month) that holds today, or the one before it.</summary>
        private void interval_ValueChanged(object sender, EventArgs e)
        {
            bool previous = rgWhichInterval.CheckedIndex == 1;
            DateTime today = DateTime.Today, week = today.AddDays(-(int)today.DayOfWeek - (previous ? 7 : 0));
            DateTime month = new DateTime(today.Year, today.Month, 1).AddMonths(previous ? -1 : 0);
            switch (rgReportingInterval.CheckedIndex)
            {
                case 1: dateFrom.DateTime = week; dateTo.DateTime = week.AddDays(6); break;
                case 2: dateFrom.DateTime = week.AddDays(1); dateTo.DateTime = week.AddDays(5); break;
                case 3: dateFrom.DateTime = week.AddDays(-1); dateTo.DateTime = week; break;
                case 4: dateFrom.DateTime = month; dateTo.DateTime = month.AddMonths(1).AddDays(-1); break;
                default: dateFrom.DateTime = dateTo.DateTime = previous ? today.AddDays(-1) : today; break;
            }
        }

        /// <summary>An alternate database: its servers, from the database list, on the first use.</summary>
        private void chkAlternateDatabase_CheckedChanged(object sender, EventArgs e)
        {
            cboServerName.Enabled = cboDatabaseName.Enabled = cboEventDBName.Enabled = chkAlternateDatabase.Checked;
            DataTable databases = _StaticData.Tables[TableName.DatabaseList.ToString()];
            if (chkAlternateDatabase.Checked && cboServerName.Items.Count == 0 && databases != null)
            {
                cboServerName.DataSource = new DataView(databases).ToTable(true, "ServerName").DefaultView;
                cboServerName.DisplayMember = "ServerName";
            }
            if (!chkAlternateDatabase.Checked) cboServerName.SelectedIndex = cboDatabaseName.SelectedIndex = -1;
        }

        /// <summary>The server's live (type 0) and event (type 1) databases.</summary>
        private void cboServerName_ValueChanged(object sender, EventArgs e)
        {
            DataTable databases = _StaticData.Tables[TableName.DatabaseList.ToString()];
            if (databases == null) return;
            string server = "ServerName='" + cboServerName.Text.Replace("'", "''") + "' AND DatabaseType = ";
            cboDatabaseName.DataSource = new DataView(databases, server + "0", "", DataViewRowState.CurrentRows);
            cboEventDBName.DataSource = new DataView(databases, server + "1", "", DataViewRowState.CurrentRows);
            cboDatabaseName.DisplayMember = cboEventDBName.DisplayMember = "DatabaseName";
        }

        /// <summary>A database's whole name, which the combo may cut off.</summary>
        private readonly ToolTip databaseTip = new ToolTip();
        private void cboDatabaseName_MouseHover(object sender, EventArgs e) { databaseTip.SetToolTip(cboDatabaseName, cboDatabaseName.Text); }
        private void cboEventDBName_MouseHover(object sender, EventArgs e) { databaseTip.SetToolTip(cboEventDBName, cboEventDBName.Text); }

        #endregion

        #region Badges and templates

        private void chkBadgeRange_CheckStateChanged(object sender, EventArgs e) { spinBadgeFrom.Enabled = spinBadgeTo.Enabled = chkBadgeRange.Checked; }
        private void chkBadgeName_CheckStateChanged(object sender, EventArgs e) { cboBadgeName.Enabled = chkMatchBadgeName.Enabled = chkBadgeName.Checked; }
        private void chkFacility_CheckStateChanged(object sender, EventArgs e) { spinFacility.Enabled = chkFacility.Checked; }
        private void chkVehicle_CheckedChanged(object sender, EventArgs e) { cboVehicleDescription.Enabled = chkVehicle.Checked; }

        /// <summary>The personnel sort order is read when the report runs.</summary>
        private void rgSortPersonnel_ValueChanged(object sender, EventArgs e) { }

        private void btnAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (advanceSearchForm == null) advanceSearchForm = new BadgeAdvanceSearchForm2(_StaticData);
            advanceSearchForm.ShowDialog(this);
            lblAdvancedSrc.Text = advanceSearchForm.GetSearchConditions();
        }

        private void btnClearAdvSrc_Click(object sender, EventArgs e)
        {
            advanceSearchForm = null;
            lblAdvancedSrc.Text = string.Empty;
        }

        private void btnRetrieveTemplate_Click(object sender, EventArgs e)
        {
            if (cboTemplates.SelectedRow == null)
                MessageBox.Show(LanguageLoader.GetText("Report_Events_Selectatemplate"), LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                ApplyTemplate(cboTemplates.SelectedRow.Cells["Name"].Value.ToString());
        }

        private void btnTemplateHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(LanguageLoader.GetText("Report_Events_TemplateHelp"), LanguageLoader.GetText("String_Information"));
        }

        /// <summary>The general page runs the general report, the personnel page the personnel one.</summary>
        private void tcGeneral_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (e.Tab.Index < 2 && rgReportType.Items.Count > e.Tab.Index) rgReportType.CheckedIndex = e.Tab.Index;
        }

        #endregion

        #region Report run

        /// <summary>
        /// The criteria that an event screen's controls give. This screen and the import/export utility's export page name
        /// their controls alike: dates, hours, sort, devices, and the event types ticked (each list's item i stands for
        /// the category at i of its categories, or its one category).
        /// </summary>
        internal static Controllers.EventReportCriteria GetCriteria(Form screen, bool personnel)
        {
            Func<string, Control> find = name => screen.Controls.Find(name, true).FirstOrDefault();
            Func<string, bool> ticked = name => find(name) is UltraCheckEditor && ((UltraCheckEditor)find(name)).Checked;
            var sort = find(personnel ? "rgSortPersonnel" : "rgGeneralSearch") as UltraOptionSet;
            var criteria = new Controllers.EventReportCriteria
            {
                EventReportType = (int)(personnel ? TemplateType.PersonnelEvent : TemplateType.GeneralEvent),
                FromDate = ((UltraDateTimeEditor)find("dateFrom")).DateTime.Date,
                ToDate = ((UltraDateTimeEditor)find("dateTo")).DateTime.Date,
                FromHour = (int)((NumericUpDown)find("spinHourFrom")).Value,
                ToHour = (int)((NumericUpDown)find("spinHourTo")).Value,
                IsContiguous = ticked("chkContiguous"),
                ShowAlertResponse = ticked("chkShowAlertResponse"),
                EventPhotos = ticked("chkEventPhotos"),
                ShowTracked = ticked("chkOnlyTracked"),
                SearchCriteria = sort == null ? 0 : sort.CheckedIndex,
                DeviceType = ((UltraComboEditor)find("cboDeviceType")).Text,
                SelectedDevice = ((CheckedListBox)find("clbDevice")).CheckedItems.Cast<DataRowView>().Select(r => r["PanelId"] + "," + r["DeviceId"]).ToArray()
            };
            var lists = personnel ? new[] { Tuple.Create("clbAccessEvent", new[] { EventCats.CatCard }), Tuple.Create("clbViolation", new[] { EventCats.CatCard }) }
                : new[] { Tuple.Create("clbDoorEvents", new[] { EventCats.CatRdr }), Tuple.Create("clbInputEvents", new[] { EventCats.CatInp }),
                    Tuple.Create("clbOutputEvents", new[] { EventCats.CatRel, EventCats.CatLnk }), Tuple.Create("clbPanelEvents", new[] { EventCats.CatPnl }),
                    Tuple.Create("clbTelratixEvents", new[] { EventCats.CatTELRATIXPanel, EventCats.CatTELRATIXArea, EventCats.CatTELRATIXZone, EventCats.CatTELRATIXArea }) };
            foreach (var list in lists)
                foreach (int i in ((CheckedListBox)find(list.Item1)).CheckedIndices)
                    criteria.AddEvents((int)list.Item2[Math.Min(i, list.Item2.Length - 1)]);
            return criteria;
        }

        /// <summary>The page's report: its rows from the report controller (the SQL that it builds, run by the application server).</summary>
        private bool ProcessReport()
        {
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"), LanguageLoader.GetText("String_Information"));
                return false;
            }
            ReportTitle = _ucReportStructure.ReportTitle;
            ShowReportStructure = _ucReportStructure.ShowReportStructure;
            Is24HourTimeFormat = _ucReportStructure.Is24HourTimeFormat;
            bool personnel = tcGeneral.SelectedTab != null && tcGeneral.SelectedTab.Index == 1;
            Controllers.EventReportCriteria criteria = GetCriteria(this, personnel);
            if (personnel)
            {
                if (chkBadgeRange.Checked) { criteria.BadgeFrom = (int)spinBadgeFrom.Value; criteria.BadgeTo = (int)spinBadgeTo.Value; }
                if (chkBadgeName.Checked) { criteria.BadgeName = cboBadgeName.Text; criteria.MatchEventRecord = chkMatchBadgeName.Checked; }
                if (chkFacility.Checked) criteria.FacilityNo = Convert.ToInt32(spinFacility.Value);
                criteria.HasVehicleTag = chkVehicle.Checked;
                criteria.BadgeAdvanceSearch = advanceSearchForm == null ? string.Empty : advanceSearchForm.GetSearchConditions();
            }
            string alternate = chkAlternateDatabase.Checked ? string.Join(",", cboServerName.Text, cboDatabaseName.Text, cboEventDBName.Text) : string.Empty;
            if (chkAlternateDatabase.Checked && !isAlternativeServerOK(cboServerName.Text)) return false;
            Cursor = Cursors.WaitCursor;
            try
            {
                oBaseReportSet = personnel ? Controller.GetDataForPersonalEventReport(criteria, alternate) : Controller.GetDataForGeneralEventReport(criteria, alternate);
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
                return false;
            }
            if (!IsDataExist(oBaseReportSet)) return false;
            rptClass = new Events.CrystalTemplate.EventsReport();
            rptClass.SetParameterValue("ShowAlertResponse", criteria.ShowAlertResponse);
            ((TextObject)rptClass.ReportDefinition.ReportObjects["txtHeader"]).Text = LanguageLoader.GetText(personnel ? "Report_Events_PersonnelEvent" : "Report_Events_GeneralEvent");
            return true;
        }

        protected override void PrepareReport()
        {
            if (ProcessReport()) ShowReport(oBaseReportSet, rptClass, ReportTitle);
        }

        /// <summary>To the report printer, or (print to file) to a file that the operator names.</summary>
        protected override void PrintReport()
        {
            if (!ProcessReport()) return;
            rptClass.SetDataSource(oBaseReportSet.Tables[0]);
            if (oBaseReportSet.Tables.Count > 1) rptClass.Subreports[0].SetDataSource(oBaseReportSet.Tables[1]); // the alert responses
            if (chkPrintToFile.Checked)
            {
                using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv" })
                    if (dialog.ShowDialog(this) == DialogResult.OK) rptClass.ExportToDisk(ExportFormatType.CharacterSeparatedValues, dialog.FileName);
                return;
            }
            rptClass.PrintOptions.PrinterName = ClientData.ReportPrinter();
            rptClass.PrintToPrinter(1, true, 0, 0);
        }

        #endregion
    }
}
