/*
 * Shows one of four read-only listings in a single grid: devices using a time schedule,
 * badgeholders with access at a reader, a time schedule's intervals, or an event history filtered
 * by badge, facility, panel and device. A caller creates the form and then calls a Setup method,
 * which fetches a DataTable from ClientData, binds it to grdShowUsage, shows the controls that
 * mode needs and records formMode. btnPrint_Click_1 uses formMode to build a Crystal report from
 * the same table, hiding the main panel and docking a report viewer over the form. In event mode,
 * ShowEventData is the single reload path: the time-format combo, the refresh checkbox, the timer
 * tick and the reader option all call it. It rewrites each row's times and operator text before
 * binding.
 */
namespace VelriRex.Shell
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Windows.Forms;
    using VelriRex.KnownObjects;
    using Infragistics.Win.Misc;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using VelriRex.BL.ClientDataHandler;
    using VelriRex.Plugin.ControlLibrary;
    using Telratix.Common;
    using VelriRex.Languages;
    #endregion

    public partial class ShowUsageForm : Form
    {
        /// <summary>
        /// Set by each Setup method. btnPrint_Click_1 reads it, and only AccessGroupUsage and
        /// ShowEvents lead to a report.
        /// </summary>
        enum FormModeType { ScheduleUsage, AccessGroupUsage, TimeSchedule, ShowEvents };

        private FormModeType formMode;
        /// <summary>
        /// Written by optReader_ValueChanged from the option's CheckedIndex and passed to
        /// ClientData.ShowEvents on every reload, so the option items must stay in this value
        /// order.
        /// </summary>
        private int rdrSearchValue = 0; //0 -Exclude Badge, 1 - Include Badge, 2 - Badge Only

        private int RdrSearchValue
        {
            get { return rdrSearchValue; }
            set { rdrSearchValue = value; }
        }

        /// <summary>
        /// Kept after SetupAccessGroupUsage so the printed report binds the same rows the grid
        /// shows. It is null until that method runs.
        /// </summary>
        System.Data.DataTable dtAccessGroupUsage;
        /// <summary>
        /// Set in SetupAccessGroupUsage and reused by AccessGroupUsageReport as the report
        /// subtitle.
        /// </summary>
        private string title;

        /// <summary>
        /// Event filter values stored by SetupShowEvents and passed unchanged to every
        /// ShowEventData reload.
        /// </summary>
        long badge;
        int facility, pnlNo, deviceNo;
        ShowEventType showEventType;
        /// <summary>
        /// The last successfully fetched event table, already time-shifted and translated.
        /// ShowEventReport binds it as is.
        /// </summary>
        DataTable dtShowEvents;

        /// <summary>
        /// Every optional control starts hidden here, and each Setup method shows only the ones its
        /// mode uses.
        /// </summary>
        public ShowUsageForm()
        {
            InitializeComponent();
            GridFormatter.ApplyVisualStyleToGrid(ref grdShowUsage, String.Empty);
            grdShowUsage.DisplayLayout.GroupByBox.Hidden = true;

            lblTimeFormat.Visible = false;
            cboTimeFormat.Visible = false;
            lblSubTitle.Visible = false;
            lblTitle.Visible = false;
            btnPrint.Visible = false;
            chkRefresh.Visible = false;
            grpReader.Visible = false;
        }

        public void SetupScheduleUsage(int pTimeZone, string pTimeZoneText)
        {
            //Text of components
            btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
            // The localized prefix is joined to the caller's text with no separator, so any
            // spacing must come from the resource string.
            this.Text = LanguageLoader.GetText("ShowUsageView_UsageforTimeSchedule") + pTimeZoneText;

            //load
            DataTable dtScheduleUsage = ClientData.ScheduleUsages(pTimeZone, true);

            // The later column lookups rely on the fetched table having columns named ValueMember
            // and DisplayMember.
            grdShowUsage.DataSource = dtScheduleUsage;

            grdShowUsage.DisplayLayout.Bands[0].Columns["ValueMember"].Hidden = true;
            grdShowUsage.DisplayLayout.Bands[0].Columns["DisplayMember"].Header.Caption = LanguageLoader.GetText("FindUsagesView_Devices");

            lblRecCount.Visible = true;
            // The count is taken once at load time, and nothing in this mode reloads the grid.
            lblRecCount.Text = string.Format("{0} : {1}", LanguageLoader.GetText("String_Count"), dtScheduleUsage.Rows.Count);

            this.formMode = FormModeType.ScheduleUsage;
        }

        /// <summary>
        /// Reads the access list for one reader and leaves print enabled for the personnel access
        /// report.
        /// </summary>
        public void SetupAccessGroupUsage(int pPnlNo, int pRdrNo, string pReaderName)
        {
            //Visible of compoonents
            lblSubTitle.Visible = true;
            lblTitle.Visible = true;
            btnPrint.Visible = true;

            //table of content
            btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
            btnPrint.Text = LanguageLoader.GetText("ShowUsageView_Print");
            this.Text = LanguageLoader.GetText("String_ShowUsage");
            title = LanguageLoader.GetText("AccessGroupsView_BadgeholdersHavingAccess");
            lblTitle.Text = title;
            lblSubTitle.Text = LanguageLoader.GetText("AccessGroupsView_ForReader") + " " + pReaderName;
            //Time Format
            this.lblTimeFormat.Text = LanguageLoader.GetText("String_TimeFormat");
            cboTimeFormat.Items[0].DisplayText = LanguageLoader.GetText("String_AsLocalTime");
            cboTimeFormat.Items[1].DisplayText = LanguageLoader.GetText("String_AsReported");
            cboTimeFormat.Items[2].DisplayText = LanguageLoader.GetText("String_AsUTC");

            /////////////load////////////
            string message = null;

            // ShowAccessListData reports failure through the ref message. A non-empty message is
            // shown, the grid is left unbound, and the mode is still recorded below.
            dtAccessGroupUsage = ClientData.ShowAccessListData(pPnlNo, pRdrNo, ref message);
            if (string.IsNullOrEmpty(message))
            {
                grdShowUsage.DataSource = dtAccessGroupUsage;

                // The table must supply DisplayMember1 to DisplayMember3; only their captions are
                // set, so their order comes from the table.
                grdShowUsage.DisplayLayout.Bands[0].Columns["DisplayMember1"].Header.Caption = LanguageLoader.GetText("String_BadgeHolder");
                grdShowUsage.DisplayLayout.Bands[0].Columns["DisplayMember2"].Header.Caption = LanguageLoader.GetText("String_TimeSchedule");
                grdShowUsage.DisplayLayout.Bands[0].Columns["DisplayMember3"].Header.Caption = LanguageLoader.GetText("String_AccessGroup");

                lblRecCount.Visible = true;
                lblRecCount.Text = string.Format("{0} : {1}", LanguageLoader.GetText("String_Count"), dtAccessGroupUsage.Rows.Count);
            }
            else
            {
                MessageBox.Show(message);
            }

            this.formMode = FormModeType.AccessGroupUsage;
        }

        /// <summary>
        /// Replaces the form's content with a preview. The panel holding the grid and buttons is
        /// hidden, and a viewer docked to fill the form is added.
        /// </summary>
        private void AccessGroupUsageReport()
        {
            pnlMain.Visible = false;
            string pTitle = LanguageLoader.GetText("AccessGroupsView_PersonnelAccessReport");
            ReportDocument rptAccessGroupUsage = new VelriRex.Reports.ShowUsage.AccessGroupUsage();
            // The report document is disposed only when the form closes, so it outlives the viewer
            // that shows it. Each print click adds another document and another handler.
            this.FormClosed += delegate { rptAccessGroupUsage.Dispose(); };

            if (rptAccessGroupUsage != null)
            {
                // The localized heading objects must exist in the report layout by these names. A
                // missing one, or one that is not a TextObject, raises an exception that the catch
                // below shows in a message box.
                try
                {
                    //columns
                    (rptAccessGroupUsage.ReportDefinition.Sections[1].ReportObjects["txtBadgeHolder"] as TextObject).Text = LanguageLoader.GetText("String_BadgeHolder");
                    (rptAccessGroupUsage.ReportDefinition.Sections[1].ReportObjects["txtTimeSchedule"] as TextObject).Text = LanguageLoader.GetText("String_TimeSchedule");
                    (rptAccessGroupUsage.ReportDefinition.Sections[1].ReportObjects["txtAccessGroup"] as TextObject).Text = LanguageLoader.GetText("String_AccessGroup");

                    // Binds the same table the grid shows. The report's title is the
                    // personnel-access text and its subtitle is the grid title stored in the title
                    // field.
                    rptAccessGroupUsage.SetDataSource(dtAccessGroupUsage);
                    (rptAccessGroupUsage.ReportDefinition.ReportObjects["txtTitle"] as TextObject).Text = pTitle;
                    (rptAccessGroupUsage.ReportDefinition.ReportObjects["txtSubTitle"] as TextObject).Text = title;

                    CrystalReportViewer rpt = new CrystalReportViewer();

                    rpt.DisplayGroupTree = false;
                    rpt.ReportSource = rptAccessGroupUsage;
                    rpt.Dock = DockStyle.Fill;
                    this.Controls.Add(rpt);
                }
                catch (Exception ex)
                {
                    // A new MessageBoxOptions is the zero value, so the box is shown with no extra
                    // options.
                    MessageBoxOptions messageBoxOptions = new MessageBoxOptions();
                    MessageBox.Show(ex.Message, Application.ProductName + " Show Usage Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, messageBoxOptions);
                }
            }
        }

        private void btnClose_Click_1(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it and gives the
            // caller OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            // The ScheduleUsage and TimeSchedule setups never make btnPrint visible, so their
            // empty cases are not reached from the button in practice.
            switch (formMode)
            {
                case FormModeType.ScheduleUsage:
                    break;
                case FormModeType.AccessGroupUsage:
                    AccessGroupUsageReport();
                    break;
                case FormModeType.TimeSchedule:
                    break;
                case FormModeType.ShowEvents:
                    ShowEventReport();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false when TimeScheduleData gives back null. The grid is then left unbound and
        /// the controls stay as the constructor left them, though formMode is still set.
        /// </summary>
        public bool SetupTimeSchedule(int pTimeZone)
        {
            string timeZoneText = null;

            // timeZoneText is filled through the ref parameter and used only in the window title.
            DataTable dtScheduleData = ClientData.TimeScheduleData(pTimeZone, ref timeZoneText);

            bool sqlResult = (dtScheduleData != null) ? true : false;

            if (dtScheduleData != null)
            {
                //Text of components
                btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");
                this.Text = LanguageLoader.GetText("String_TimeSchedule") + " - " + timeZoneText;

                grdShowUsage.DataSource = dtScheduleData;
                // Both interval columns use the shared hour-and-minute format, so the grid shows
                // times, not full dates.
                grdShowUsage.DisplayLayout.Bands[0].Columns["Time From"].Format = LanguageHelper.GLOBAL_FORMAT_HOUR_MINUTE;
                grdShowUsage.DisplayLayout.Bands[0].Columns["Time To"].Format = LanguageHelper.GLOBAL_FORMAT_HOUR_MINUTE;

                lblRecCount.Visible = true;
                lblRecCount.Text = string.Format("{0} : {1}", LanguageLoader.GetText("String_Count"), dtScheduleData.Rows.Count);
            }

            this.formMode = FormModeType.TimeSchedule;

            return sqlResult;
        }

        /// <summary>
        /// Maps the caller's type string to a ShowEventType and a title resource key. An unknown
        /// string keeps the generic events key and leaves showEventType at its earlier value, which
        /// is the enum default on a first call.
        /// </summary>
        public void SetupShowEvents(string pShowEventType, long pBadge, int pFacility, int pPnlNo, int pDeviceNo)
        {
            //Text of components
            btnClose.Text = LanguageLoader.GetText("String_CloseShortCut");

            string stringConst = "String_Events";

            switch (pShowEventType)
            {
                case "Personnel":
                    stringConst = "ShowUsageView_PersonnelEvents";
                    showEventType = ShowEventType.Personnel;
                    break;
                case "Input":
                    stringConst = "String_Input_Event";
                    showEventType = ShowEventType.Input;
                    break;
                case "Links":
                    stringConst = "String_Link_Event";
                    showEventType = ShowEventType.Links;
                    break;
                case "TelratixArea":
                    stringConst = "String_TELRATIX_Area_Event";
                    showEventType = ShowEventType.TelratixArea;
                    break;
                case "TelratixPanel":
                    stringConst = "String_TELRATIX_Panel_Event";
                    showEventType = ShowEventType.TelratixPanel;
                    break;
                case "TelratixRelay":
                    stringConst = "String_TELRATIX_Relay_Event";
                    showEventType = ShowEventType.TelratixRelay;
                    break;
                case "TelratixZone":
                    stringConst = "String_TELRATIX_Zone_Event";
                    showEventType = ShowEventType.TelratixZone;
                    break;
                case "Panel":
                    stringConst = "ShowUsageView_PanelEvents";
                    showEventType = ShowEventType.Panel;
                    break;
                case "Reader":
                    stringConst = "String_Reader_Event";
                    showEventType = ShowEventType.Reader;
                    // Only Reader mode shows the badge filter. The three options are labeled in
                    // value order 0, 1, 2 to match rdrSearchValue.
                    this.optReader.Items[0].DisplayText = LanguageLoader.GetText("String_Exclude_Badge");
                    this.optReader.Items[1].DisplayText = LanguageLoader.GetText("String_Include_Badge");
                    this.optReader.Items[2].DisplayText = LanguageLoader.GetText("String_Badge_Only");
                    this.grpReader.Visible = true;
                    break;
                case "Relay":
                    stringConst = "String_Relay_Event";
                    showEventType = ShowEventType.Relay;
                    break;
                case "ThreatLevel":
                    stringConst = "String_Threat_Level";
                    showEventType = ShowEventType.ThreatLevel;
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(stringConst))
            {
                this.Text = LanguageLoader.GetText(stringConst);
            }

            lblTitle.Visible = true;
            chkRefresh.Visible = true;
            lblTimeFormat.Visible = true;
            cboTimeFormat.Visible = true;
            this.lblTimeFormat.Text = LanguageLoader.GetText("String_TimeFormat");
            this.cboTimeFormat.Items[0].DisplayText = LanguageLoader.GetText("String_AsLocalTime");
            this.cboTimeFormat.Items[1].DisplayText = LanguageLoader.GetText("String_AsReported");
            this.cboTimeFormat.Items[2].DisplayText = LanguageLoader.GetText("String_AsUTC");

            // The window title becomes the grid title, after a fixed prefix.
            lblTitle.Text = "CardAccess " + this.Text;
            btnPrint.Visible = true;
            btnPrint.Text = LanguageLoader.GetText("ShowUsageView_Print");

            // These fields must be set before the combo index below changes, because that change
            // raises cboTimeFormat_ValueChanged, which reloads events using them.
            this.formMode = FormModeType.ShowEvents;
            this.badge = pBadge;
            this.facility = pFacility;
            this.pnlNo = pPnlNo;
            this.deviceNo = pDeviceNo;

            //default time format set
            cboTimeFormat.SelectedIndex = 0;
        }

        /// <summary>
        /// Fetches, converts and binds events for the stored filter. Stopping the timer first and
        /// restarting it only after a successful load, and only when chkRefresh is checked, makes
        /// auto-refresh run every 10 seconds counted from the end of the last load. An error or an
        /// unchecked box ends it.
        /// </summary>
        private void ShowEventData()
        {
            tmrShowEvents.Stop();
            grdShowUsage.BeginUpdate();
            string msg = null;
            int timeFormat = 0;

            // A SelectedIndex of -1, with nothing chosen, falls back to 0, meaning local time. For
            // example, choosing "As UTC" (index 2) passes 2.
            if (cboTimeFormat.SelectedIndex > 0)
                timeFormat = Convert.ToInt32(cboTimeFormat.SelectedIndex);

            // A non-empty msg marks a failed fetch. The current operator's id and the reader
            // filter are sent with every reload.
            this.dtShowEvents = ClientData.ShowEvents(this.showEventType, this.badge, this.facility, this.pnlNo, this.deviceNo, timeFormat, RdrSearchValue, ref msg, true, ClientData.CurrentOperator.OperatorId);

            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
                grdShowUsage.EndUpdate();
                // Returning here leaves the grid bound to the previous table and the count label
                // unchanged, and the timer stays stopped.
                return;
            }
            else
            {
                // Conversion writes into the fetched rows themselves before binding, so the grid
                // and any later report show the converted values.
                TranslateEvents(ref this.dtShowEvents, timeFormat);

                grdShowUsage.DataSource = this.dtShowEvents;

                // Each reload binds a new table, so every column is first hidden and then the six
                // display columns are shown at positions 0 to 5.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn in grdShowUsage.DisplayLayout.Bands[0].Columns)
                {
                    gridColumn.Hidden = true;
                }

                //Visible set true
                grdShowUsage.DisplayLayout.Bands[0].Columns["EDate"].Hidden = false;
                grdShowUsage.DisplayLayout.Bands[0].Columns["EDate"].Header.Caption = LanguageLoader.GetText("ShowEventsView_EventDate");
                grdShowUsage.DisplayLayout.Bands[0].Columns["EDate"].Header.VisiblePosition = 0;
                grdShowUsage.DisplayLayout.Bands[0].Columns["EDate"].Format = LanguageHelper.GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND;
                grdShowUsage.DisplayLayout.Bands[0].Columns["EDate"].Width = 185;

                grdShowUsage.DisplayLayout.Bands[0].Columns["Class"].Header.Caption = LanguageLoader.GetText("ShowEventsView_EventClass");
                grdShowUsage.DisplayLayout.Bands[0].Columns["Class"].Header.VisiblePosition = 1;
                grdShowUsage.DisplayLayout.Bands[0].Columns["Class"].Hidden = false;

                grdShowUsage.DisplayLayout.Bands[0].Columns["Description"].Header.VisiblePosition = 2;
                grdShowUsage.DisplayLayout.Bands[0].Columns["Description"].Hidden = false;
                grdShowUsage.DisplayLayout.Bands[0].Columns["Description"].Header.Caption = LanguageLoader.GetText("String_Description");

                grdShowUsage.DisplayLayout.Bands[0].Columns["Name"].Header.VisiblePosition = 3;
                grdShowUsage.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = LanguageLoader.GetText("String_Location");
                grdShowUsage.DisplayLayout.Bands[0].Columns["Name"].Hidden = false;

                grdShowUsage.DisplayLayout.Bands[0].Columns["OperText"].Header.VisiblePosition = 4;
                grdShowUsage.DisplayLayout.Bands[0].Columns["OperText"].Header.Caption = LanguageLoader.GetText("ShowEventsView_HowHandled");
                grdShowUsage.DisplayLayout.Bands[0].Columns["OperText"].Hidden = false;

                grdShowUsage.DisplayLayout.Bands[0].Columns["Actions"].Header.Caption = LanguageLoader.GetText("ShowEventsView_Responses");
                grdShowUsage.DisplayLayout.Bands[0].Columns["Actions"].Header.VisiblePosition = 5;
                grdShowUsage.DisplayLayout.Bands[0].Columns["Actions"].Hidden = false;

                // UTCOffset is shown only for "As Reported" (index 1), where the times were
                // shifted by each row's own offset, so the column accounts for the time displayed.
                if (cboTimeFormat.SelectedIndex.Equals(1))
                {
                    grdShowUsage.DisplayLayout.Bands[0].Columns["UTCOffset"].Header.Caption = LanguageLoader.GetText("EventsGrid_UTCOffset");
                    grdShowUsage.DisplayLayout.Bands[0].Columns["UTCOffset"].Header.VisiblePosition = 6;
                    grdShowUsage.DisplayLayout.Bands[0].Columns["UTCOffset"].Hidden = false;
                }

                chkRefresh.Text = LanguageLoader.GetText("String_Toolbar_Refresh");

                grdShowUsage.EndUpdate();

                if (chkRefresh.Checked)
                    tmrShowEvents.Start();
            }

            // Reached only after a successful load, because the error branch returns early.
            lblRecCount.Text = string.Format("{0} : {1}", LanguageLoader.GetText("String_Count"), this.dtShowEvents.Rows.Count);
        }

        /// <summary>
        /// Processes each row in place. Rows are translated when the UI culture is not en-US, then
        /// their times are shifted, then OperText is built. Because SetTimeFormat runs first, the
        /// acknowledgement time written into OperText is already in the chosen format. A null table
        /// is left untouched.
        /// </summary>
        private void TranslateEvents(ref DataTable dtEvents, int pTimeFormat)
        {
            if (dtEvents != null)
            {
                // The four localized fragments are looked up once, outside the row loop, and
                // reused for every row.
                string autoString = LanguageLoader.GetText("ShowEventsView_Auto");
                string unaString = LanguageLoader.GetText("ShowEventsView_Un");
                string ackString = LanguageLoader.GetText("ShowEventsView_ACKed");
                string operString = LanguageLoader.GetText("ShowEventsView_Oper");


                foreach (DataRow dr in dtEvents.Rows)
                {
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID != 0x409)
                    {//en-US
                        CommonUtils.TranslateEventByColNames(dr, new string[] { "Cat", "Status", "Class", "Description" });
                    }
                    SetTimeFormat(dr, pTimeFormat);
                    TranslateAckType(dr, autoString, unaString, ackString, operString);
                }
            }
        }

        /// <summary>
        /// Builds the "how handled" text from the low four bits of arch. For example, arch 18 gives
        /// 18 &amp; 15 = 2, which adds the auto prefix, while 1 adds the operator word, 4 adds the
        /// other prefix, and any other value adds none. Then come the acknowledged word, the
        /// AckTStamp time and, when AckOpr holds a non-empty Guid, the operator's name.
        /// </summary>
        private void TranslateAckType(DataRow dr, string pAuto, string pUna, string pAck, string aOper)
        {
            try
            {

                System.Text.StringBuilder SB = new System.Text.StringBuilder();
                switch (MiscUtils.CheckIntNull("arch", dr) & 15)
                {
                    case 2:
                        SB.Append(pAuto);
                        break;
                    case 4:
                        SB.Append(pUna);
                        break;
                    case 1:
                        SB.Append(aOper);
                        break;
                    default:
                        break;
                }
                SB.Append(pAck);
                SB.Append(" ");
                // For a row with no AckTStamp, DBNull converts to an empty string that
                // Convert.ToDateTime cannot parse. The empty catch then leaves that row's OperText
                // as fetched.
                SB.Append(Convert.ToDateTime(dr["AckTStamp"].ToString()));
                if (dr["AckOpr"] != System.DBNull.Value)
                {
                    Guid OperGuid = new Guid(dr["AckOpr"].ToString());
                    if (!OperGuid.Equals(Guid.Empty))
                    {
                        SB.Append(" ");
                        SB.Append(aOper);
                        SB.Append(" ");
                        SB.Append(VelriRex.BL.ClientDataHandler.ClientData.GetOperatorName(OperGuid));
                    }
                }
                dr["OperText"] = SB.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stored EDate and AckTStamp are treated as UTC. Format 2 keeps them, format 1 adds the
        /// row's own UTCOffSet and format 0 adds the machine offset, both in minutes. For example,
        /// 14:00 with an offset of -300 shows as 09:00. An empty AckTStamp stays empty. If either
        /// column fails to convert, the empty catch leaves both unchanged, so that row keeps its
        /// stored time whatever the chosen format.
        /// </summary>
        private void SetTimeFormat(DataRow dr, int timeFormat)
        {
            try
            {
                int utcOffset = MiscUtils.CheckIntNull("UTCOffSet", dr);
                DateTime eventDt = Convert.ToDateTime(dr["EDate"]);
                bool hasAck = dr["AckTStamp"] != System.DBNull.Value;
                // MinValue is never written back, because each branch stores ackDt only when
                // hasAck is true.
                DateTime ackDt = hasAck ? Convert.ToDateTime(dr["AckTStamp"]) : DateTime.MinValue;

                // Only 0 to 2 arrive from ShowEventData, and any other value would leave the row
                // unchanged.
                switch (timeFormat)
                {
                    case 0: //as Machine Local time
                        dr["EDate"] = eventDt.AddMinutes(MiscUtils.GetUTCOffset);
                        if (hasAck)
                            dr["AckTStamp"] = ackDt.AddMinutes(MiscUtils.GetUTCOffset);
                        break;
                    case 1: //As Reported
                        dr["EDate"] = eventDt.AddMinutes((double)(utcOffset));
                        if (hasAck)
                            dr["AckTStamp"] = ackDt.AddMinutes((double)(utcOffset));
                        break;
                    case 2: //As UTC
                        dr["EDate"] = eventDt;
                        if (hasAck)
                            dr["AckTStamp"] = ackDt;
                        break;
                }
            }
            catch
            {
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick runs a full reload, which restarts the timer itself only while chkRefresh
            // is checked.
            ShowEventData();
        }

        private void chkRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // Checking or unchecking reloads once at once, and that reload decides whether the
            // timer keeps running.
            ShowEventData();
        }

        private void cboTimeFormat_ValueChanged(object sender, EventArgs e)
        {
            // Changing the format fetches fresh rows rather than converting the bound ones again,
            // which matters because SetTimeFormat overwrites the stored times in place.
            ShowEventData();
        }

        #region Report

        /// <summary>
        /// Prints the events currently held in dtShowEvents, with their already converted times.
        /// The isOffset formula gets a quoted literal so the report shows its UTC-offset column
        /// only in "As Reported" mode, matching the grid.
        /// </summary>
        private void ShowEventReport()
        {
            pnlMain.Visible = false;
            ReportDocument rptEvent = new VelriRex.Reports.ShowUsage.ShowEvents();
            this.FormClosed += delegate { rptEvent.Dispose(); };

            if (rptEvent != null)
            {
                try
                {
                    (rptEvent.ReportDefinition.Sections[1].ReportObjects["txtEDate"] as TextObject).Text = LanguageLoader.GetText("String_Date");
                    (rptEvent.ReportDefinition.Sections[1].ReportObjects["txtClass"] as TextObject).Text = LanguageLoader.GetText("String_Type");
                    (rptEvent.ReportDefinition.Sections[1].ReportObjects["txtDescription"] as TextObject).Text = LanguageLoader.GetText("String_Description");
                    (rptEvent.ReportDefinition.Sections[1].ReportObjects["txtOperText"] as TextObject).Text = LanguageLoader.GetText("String_Operator");
                    (rptEvent.ReportDefinition.Sections[1].ReportObjects["txtUTCOffsetText"] as TextObject).Text = LanguageLoader.GetText("EventsGrid_UTCOffset");

                    // bind up the report with the data table dynamically
                    rptEvent.SetDataSource(this.dtShowEvents);
                    //show/hide UTC Offset
                    rptEvent.DataDefinition.FormulaFields["isOffset"].Text = (cboTimeFormat.SelectedIndex.Equals(1)) ? "'true'" : "'false'";
                    (rptEvent.ReportDefinition.ReportObjects["txtTitle"] as TextObject).Text = this.Text;

                    CrystalReportViewer rpt = new CrystalReportViewer();

                    rpt.ShowGroupTreeButton = false;
                    rpt.ShowParameterPanelButton = false;
                    rpt.ToolPanelView = ToolPanelViewType.None;
                    rpt.ReportSource = rptEvent;
                    rpt.Dock = DockStyle.Fill;
                    this.Controls.Add(rpt);
                }
                catch (Exception ex)
                {
                    // On failure the main panel is shown again, so the grid comes back in place of
                    // a missing preview.
                    pnlMain.Visible = true;
                    MessageBoxOptions messageBoxOptions = new MessageBoxOptions();
                    MessageBox.Show(ex.Message, Application.ProductName + " Show Usage Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, messageBoxOptions);
                }
            }
        }

        private void optReader_ValueChanged(object sender, EventArgs e)
        {
            // CheckedIndex 0, 1 or 2 becomes the exclude, include or badge-only filter, and the
            // reload fetches with it at once.
            this.RdrSearchValue = optReader.CheckedIndex;
            ShowEventData();            
        }

        #endregion
    }
}
