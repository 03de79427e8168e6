using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Messaging;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;

namespace VelriRex.Configuration
{
    /// <summary>
    /// Panel types that the panel screen tells apart (the PanelType column). 13 to 16 are the values
    /// the screen's own comments give; no file gives the others, which are only kept apart here.
    /// </summary>
    internal enum PanelDefinitions
    {
        PNL_CA16 = 12,
        PNL_4RDR_ELEV = 13,
        PNL_EH400_4RDR_ELEV = 14,
        PNL_EH400_4RDR_CABELEV = 15,
        PNL_4RDR_CABELEV = 16,
        PNL_SDC_AES128 = 17,
        PNL_NCOMPACT = 18,
        PNL_SDC_ELEV = 19,
        PNL_SDC_CABELEV = 20,
        PNL_IS2150 = 21
    }

    /// <summary>A panel's elevator control (EleControlType): relay control, or OTIS.</summary>
    internal enum ElevatorControlPanelType
    {
        None = 0,
        Otis = 1
    }

    /// <summary>
    /// Members of PanelView that its other pieces and its designer call and none holds: the
    /// designer's controls, the screen's settings, and the helpers written from their callers and
    /// from the web client's panel page (PanelsInsertUpdate), which holds the same rules.
    /// </summary>
    public partial class PanelView : PluginGridTabBase
    {
        #region controls of the designer

        private Label lblBatteryLevel, lblExpAddr, lblId, lblLockInfo, lblPanelStatus, lblType;
        private PagingComboEditor cboPowerSavehedule, cboStationName;
        private Panel panel2, panelHoliday, panelTelratixLink, pnlEventRetrieval, pnlLock, pnlLockPanel, pnlPanel, pnlRemote;
        private RadioButton rbDaily, rbImmediate, rbManual, rbOnDemand, rbRealTime, rbWeekly;
        private UltraCheckEditor chkCabinetLock, chkDegradeMode, chkEnableAperio, chkEnablePassword, chkEnabled, chkFreeAccessExitByBolt, chkInteractiveBadges, chkOSDPReaderClock, chkRemoteClock, chkRepeatOfflineAlert, chkUsingElevatorReaders;
        private UltraCombo cboComPort;
        private UltraComboEditor cboComPort2, cboDeviceHolidayCalendar, cboEleControlType, cboPanelType, cboTelratixPanelLink;
        private UltraGrid grdPriorities;
        private UltraGroupBox gbEleControlType, gbLock, gbXactRetrieval, gboConnection, gboInitializationParameters;
        private UltraLabel lblActual, lblCOMPort, lblDeviceHolidayCalendar, lblIPAddress, lblLocation, lblMaxAccessGroups, lblMaxAccessGroups_Actual, lblMaxActivityLinks, lblMaxActivityLinks_Actual, lblMaxBadgeValue, lblMaxBadges, lblPanelAddress2, lblPanelNo, lblPanelType, lblPanelZone, lblPowerSave, lblRemarks, lblStationName, lblTELRATIXPanelLink, lblTimeScheduleBlocks, lblTimeZone, lblTransactionBufferSize, lblTransactionBufferSize_Actual;
        private UltraNumericEditor seMaxAccessGroups, seMaxActivityLinks, sePanelAddr, sePanelNumber, seTimeSchedBlocks, seTransBuffSize;
        private UltraTabPageControl tpLocRemarks, tpMaps, tpPriorities;
        private UltraTextEditor txtLocation, txtRemarks;

        #endregion

        private int pnlNo = -1, comPort = 1, station, telratixOrig, origTELRATIXPanel, newPanelType = -1;
        private bool isLock, initParamschanged, transBuffSizeWarned;
        private string _lockId;
        private Thread worker;
        /// <summary>Seconds that auto-create waits for the new panel to report its type.</summary>
        private readonly int timeout = 30;
        private readonly string _guiAppTitle = LanguageLoader.GetText("String_Panel");
        private SubscriberObject AlertObject;
        private string comportLookupTable;
        /// <summary>The boxes that ReadOnlyControls made read-only.</summary>
        private readonly System.Collections.Generic.HashSet<Control> madeReadOnly = new System.Collections.Generic.HashSet<Control>();

        /// <summary>Defaults of a new panel, paired by index (XactSize 100, ..., TelratixPanel 0).</summary>
        private readonly string[] PnlFName = { "XactSize", "CommPrior", "DwnLoadPrior", "PwrPrior", "ModemPrior", "Schedules", "AGSize", "MaxAlp", "DefaultCalendar", "TelratixPanel" };
        private readonly int[] PnlValue = { 100, 60, 60, 40, 60, 128, 500, 500, 0, 0 };

        public PanelView()
        {
            InitializeComponent();
            ScreenDeviceType = (int)DeviceType.Panel;
            tpMaps.Tab.Visible = ClientData.UseFacilityMaps();
            SetupValueChangeEvents(scMain.Panel2);
        }

        #region screen settings

        public int PnlNo
        {
            get { return pnlNo; }
            set { pnlNo = value; }
        }

        public int ZENMEZONo { get; set; } = 1;

        public int ComPort
        {
            get { return comPort; }
            set { comPort = value; }
        }

        protected override string ScreenName
        {
            get { return "Panel"; }
        }

        public override string SecurityScreenName
        {
            get { return "Panels"; }
        }

        protected override bool DelayedLookups
        {
            get { return true; }
        }

        protected override string GetDataItemName
        {
            get { return "panelgrid"; }
        }

        protected override string GetEditorCaption
        {
            get { return LanguageLoader.GetText("String_Panels"); }
        }

        protected override string GetGridKeyPreviewFieldName
        {
            get { return "PnlNo"; }
        }

        protected override System.Collections.ArrayList HideColumnsArray()
        {
            return new System.Collections.ArrayList { "caObjectID", "PnlNo" };
        }

        /// <summary>The toolbar's Download (the panel download form) and Retrieve Log, by the keys HandleButtonClick answers.</summary>
        public override CustomButtonInfo[] CustomButtons
        {
            get
            {
                return new[]
                {
                    new CustomButtonInfo { ButtonKey = "DownloadButton", CaptionKey = "PanelView_Download" },
                    new CustomButtonInfo { ButtonKey = "RetrieveLogButton", CaptionKey = "PanelView_RetrieveLog" }
                };
            }
        }

        protected override void GetPrimaryKeys()
        {
            PnlNo = caGrid.GetIntFieldValue("PnlNo");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(pnlTop);
            DisableControls(tpGeneral);
            DisableControls(tpPriorities);
            DisableControls(tpLocRemarks);
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            if (!base.LoadObjectFromId(pObjectId))
                return false;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            PnlNo = row.CheckIntNull("PnlNo");
            ZENMEZONo = station = row.CheckIntNull("ZENMEZONo");
            ComPort = row.CheckIntNull("ComPort");
            SetLastChange(row);
            SetLockPanelType(row);
            string xact = null, maxAg = null, maxAlp = null;
            ClientData.GetActualInitParams(PnlNo, ref xact, ref maxAg, ref maxAlp);
            lblTransactionBufferSize_Actual.Text = xact;
            lblMaxAccessGroups_Actual.Text = maxAg;
            lblMaxActivityLinks_Actual.Text = maxAlp;
            DisplayMap(PnlNo);
            sePanelNumber.ReadOnly = true;
            return true;
        }

        #endregion

        #region panel kind and type

        /// <summary>A lock panel (type above 100) shows its lock's type, serial, update and retrieval schedules and battery.</summary>
        private void SetLockPanelType(DataRow row)
        {
            isLock = row.CheckIntNull("PanelType") > 100;
            pnlLock.Visible = pnlLockPanel.Visible = gbXactRetrieval.Visible = isLock;
            pnlPanel.Visible = gboInitializationParameters.Visible = !isLock;
            ReadOnlyControls(isLock);
            if (!isLock)
                return;
            _lockId = MiscUtils.CheckNull("LockId", row);
            lblType.Text = LanguageLoader.GetText("String_Type") + ":  " + row.CheckIntNull("LockType");
            lblId.Text = LanguageLoader.GetText("PanelView_LockSN") + ":  " + _lockId;
            rbRealTime.Checked = row.CheckIntNull("LockUpdateSchedule") == 1;
            rbManual.Checked = !rbRealTime.Checked;
            switch (row.CheckIntNull("RetrievalSchedule"))
            {
                case 1: rbDaily.Checked = true; break;
                case 2: rbWeekly.Checked = true; break;
                case 3: rbOnDemand.Checked = true; break;
                default: rbImmediate.Checked = true; break;
            }
            UpdateLockBatteryStatus();
            if (AlertObject == null)
            {
                AlertObject = new SubscriberObject("PanelView");
                AlertObject.DataEvent += alertSubscriber_DataEvent;
                AlertObject.DisconnectEvent += alertSubscriber_DisconnectEvent;
            }
            AlertObject.Active = true;
        }

        /// <summary>
        /// Makes the type, address, station and port boxes read-only (a lock panel's come from its gateway), or (false) lets those
        /// it made read-only be edited again.
        /// </summary>
        private void ReadOnlyControls(bool readOnly)
        {
            foreach (Control c in new Control[] { cboPanelType, sePanelAddr, cboStationName, cboComPort })
                if (readOnly && c.Enabled) { c.Enabled = false; madeReadOnly.Add(c); }
                else if (!readOnly && madeReadOnly.Remove(c)) c.Enabled = true;
        }

        /// <summary>
        /// What the panel type allows: elevator readers above type 2, the remote clock and cabinet
        /// lock only for the types that have them, the badge capacity where memory decides it.
        /// </summary>
        private void PanelTypeSelectionChanged()
        {
            int panelType = MiscUtils.NullableIntToInt(cboPanelType.Value);
            chkUsingElevatorReaders.Visible = !isLock && panelType > 2;
            gbEleControlType.Visible = chkUsingElevatorReaders.Visible && chkUsingElevatorReaders.Checked && ConfigurationData.HasConfiguredSoftwareElevCtrl();
            chkCabinetLock.Visible = panelType == (int)PanelDefinitions.PNL_SDC_ELEV || panelType == (int)PanelDefinitions.PNL_SDC_CABELEV
                || panelType == (int)PanelDefinitions.PNL_EH400_4RDR_ELEV || panelType == (int)PanelDefinitions.PNL_EH400_4RDR_CABELEV
                || panelType == (int)PanelDefinitions.PNL_4RDR_ELEV || panelType == (int)PanelDefinitions.PNL_4RDR_CABELEV;
            chkEnableAperio.Visible = panelType == (int)PanelDefinitions.PNL_IS2150 || panelType == (int)PanelDefinitions.PNL_NCOMPACT;
            chkOSDPReaderClock.Enabled = !chkEnableAperio.Visible;
            CalcMaxBadges();
        }

        /// <summary>
        /// The badges that fit a panel's memory once schedules (8 bytes a block), access groups and the
        /// transaction buffer are taken; shown only where the memory size is known.
        /// </summary>
        private void CalcMaxBadges()
        {
            int totMem = 0, agBase = 0, xBase = 0;
            switch (MiscUtils.NullableIntToInt(cboPanelType.Value))
            {
                case 1: totMem = 27190; agBase = 2; xBase = 8; break;
                case 2: totMem = 60416; agBase = 2; xBase = 8; break;
                case 4: totMem = 50700; agBase = 4; xBase = 11; break;
            }
            lblMaxBadges.Visible = lblMaxBadgeValue.Visible = totMem > 0;
            if (totMem == 0)
                return;
            int[] lengths = { 5, 7, 9, 11, 13, 15, 17 };
            int idx = Array.IndexOf(lengths, ClientData.SystemSettings() == null ? 0 : ClientData.SystemSettings().BadgeLen);
            int b = idx < 0 ? 10 : idx + 3;
            int free = totMem - (MiscUtils.NullableIntToInt(seTimeSchedBlocks.Value) * 8 + MiscUtils.NullableIntToInt(seMaxAccessGroups.Value) * agBase
                + MiscUtils.NullableIntToInt(seTransBuffSize.Value) * (xBase + b));
            int badges = free / (14 + b);
            lblMaxBadgeValue.Text = badges < 1 ? LanguageLoader.GetText("PanelView_MemoryOverflow") : badges.ToString();
            lblMaxBadgeValue.ForeColor = badges < 1 ? System.Drawing.Color.Red : System.Drawing.SystemColors.WindowText;
        }

        /// <summary>Relay control, and OTIS where a workstation runs the software elevator control.</summary>
        private void PopulateElevatorControlType()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ValueMember", typeof(int));
            dt.Columns.Add("DisplayMember", typeof(string));
            dt.Rows.Add((int)ElevatorControlPanelType.None, LanguageLoader.GetText("PanelView_RelayControl"));
            if (ConfigurationData.HasConfiguredSoftwareElevCtrl())
                dt.Rows.Add((int)ElevatorControlPanelType.Otis, LanguageLoader.GetText("PanelView_OTIS"));
            cboEleControlType.DataSource = dt;
            cboEleControlType.ValueMember = "ValueMember";
            cboEleControlType.DisplayMember = "DisplayMember";
        }

        private void cboPanelType_SelectionChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
            {
                initParamschanged = true;
                PanelTypeSelectionChanged();
            }
        }

        private void chkUsingElevatorReaders_CheckStateChanged(object sender, EventArgs e)
        {
            PanelTypeSelectionChanged();
        }

        private void chkUsingElevatorReaders_Click(object sender, EventArgs e)
        {
        }

        private void chkEnableAperio_CheckedChanged(object sender, EventArgs e)
        {
            initParamschanged = !InLoadingData || initParamschanged;
        }

        private void chkOSDPReaderClock_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cboTelratixPanelLink_SelectionChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
                telratixOrig = MiscUtils.NullableIntToInt(cboTelratixPanelLink.Value);
        }

        #endregion

        #region station, port and address

        /// <summary>The port lookup table of the record (the ComPort field's lookup).</summary>
        private string GetComportLookupTable
        {
            get
            {
                if (string.IsNullOrEmpty(comportLookupTable) && bc != null)
                {
                    GuiFieldObj guif = bc.StaticData.GuiFieldList.Item("ComPort", bc.WriteData.MainTable);
                    if (guif != null)
                        comportLookupTable = string.IsNullOrEmpty(guif.LookUp) ? guif.LookUpQuery : guif.LookUp;
                }
                return comportLookupTable;
            }
        }

        /// <summary>The record's station: its ports are listed and its address shown.</summary>
        private void StationChanged()
        {
            if (bc == null || bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows.Count == 0)
                return;
            DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            if (row["ZENMEZONo"] == DBNull.Value)
                return;
            StationChanged(row["ZENMEZONo"].ToString(), row.CheckIntNull("ComPort"));
            ShowIPAddress(row.CheckIntNull("ZENMEZONo"), row.CheckIntNull("ComPort"));
        }

        /// <summary>The ports of the station pZENMEZONo; pComPort stays chosen when the station has it.</summary>
        private void StationChanged(string pZENMEZONo, int pComPort)
        {
            string table = GetComportLookupTable;
            if (string.IsNullOrEmpty(table))
                return;
            if (bc.StaticData.Data.Tables[table] == null)
            {
                DataSet ds = ClientData.GetResultSet(table);
                if (!ds.GotTable())
                    return;
                DataTable ports = ds.Tables[0].Copy();
                ports.TableName = table;
                bc.StaticData.Data.Tables.Add(ports);
            }
            DataView view = bc.StaticData.Data.Tables[table].DefaultView;
            view.RowFilter = view.Table.Columns.Contains("ZENMEZONo") ? "ZENMEZONo = " + Convert.ToInt32(pZENMEZONo) : string.Empty;
            bool oldLoading = InLoadingData;
            InLoadingData = true;
            cboComPort.DataSource = view;
            cboComPort.ValueMember = "ValueMember";
            cboComPort.DisplayMember = "DisplayMember";
            cboComPort.Value = pComPort;
            InLoadingData = oldLoading;
        }

        private void DoCboStationName_ValueChanged()
        {
            StationChanged();
        }

        private void cboStationName_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>A port chosen: the panel takes its zone, and the port's address is shown.</summary>
        private void cboComPort_ValueChanged(object sender, EventArgs e)
        {
            if (InLoadingData || bc == null || cboComPort.Value == null || cboStationName.Value == null)
                return;
            ComPort = Convert.ToInt32(cboComPort.Value);
            ShowIPAddress(Convert.ToInt32(cboStationName.Value), ComPort);
        }

        /// <summary>The network address and zone of the station's port (none for a serial port).</summary>
        private void ShowIPAddress(int hcsno, int comport)
        {
            QueryParamList pList = new QueryParamList();
            pList.AddParam("@ZENMEZONo", DbType.Int32, hcsno);
            pList.AddParam("@ComPort", DbType.Int32, comport);
            DataSet ds = hcsno > 0 ? ClientData.GetResultSet("IPFromCom", pList) : null;
            if (!ds.GotData())
            {
                lblIPAddress.Visible = false;
                return;
            }
            DataRow ip = ds.Tables[0].Rows[0];
            lblIPAddress.Text = LanguageLoader.GetText("String_IP_Address") + ": " + MiscUtils.CheckNull("IPAddress", ip);
            lblIPAddress.Visible = MiscUtils.CheckNull("IPAddress", ip) != string.Empty;
            lblPanelZone.Text = MiscUtils.CheckNull("Description", ip);
            if (bc != null)
            {
                DataRow row = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
                row["ZoneId"] = ip.CheckIntNull("ZoneId");
                row["ComPort"] = comport;
                if (!string.IsNullOrEmpty(MiscUtils.CheckNull("UTCBias", ip)))
                    row["UTCOffset"] = MiscUtils.CheckNull("UTCBias", ip);
            }
        }

        /// <summary>The panel's zone, from the record's zone lookup.</summary>
        private void DisplayPanelZone()
        {
            DataTable dt = bc.StaticData.Data.Tables["zonebyid1"];
            if (dt != null && dt.Rows.Count > 0)
                lblPanelZone.Text = dt.Rows[0]["Description"].ToString();
        }

        private bool CheckPanelByAddressComZenmezo(int pnl, int address, int comport, int hcsno)
        {
            return ClientData.CheckPanelByAddressComZenmezo(pnl, address, comport, hcsno, AddingNew);
        }

        /// <summary>The lowest panel number no panel has.</summary>
        private int GetNextAviPanelNumber()
        {
            return ClientData.GetNextPanel();
        }

        private void sePanelNumber_Leave(object sender, EventArgs e)
        {
            if (AddingNew && sePanelNumber.Value != null)
                PnlNo = Convert.ToInt32(sePanelNumber.Value);
        }

        /// <summary>A new panel's type and devices go to the saved number, also when Save came while the number box kept the focus.</summary>
        protected override void PostSave()
        {
            sePanelNumber_Leave(sePanelNumber, EventArgs.Empty);
        }

        /// <summary>True while the screen is closing (its record is gone).</summary>
        private bool ClosingForm()
        {
            return bc == null || IsDisposed;
        }

        #endregion

        #region initialization parameters and priorities

        private void SetupBusinessRules()
        {
            transBuffSizeWarned = false;
            PopulateElevatorControlType();
        }

        private void seTransBuffSize_ValueChanged(object sender, EventArgs e)
        {
            CalcMaxBadges();
        }

        private void seTimeSchedBlocks_ValueChanged(object sender, EventArgs e)
        {
            CalcMaxBadges();
        }

        private void seMaxAccessGroups_ValueChanged(object sender, EventArgs e)
        {
            CalcMaxBadges();
        }

        private void seMaxActivityLinks_ValueChanged(object sender, EventArgs e)
        {
            if (!InLoadingData)
                initParamschanged = true;
        }

        private void ugPriorities_AfterEnterEditMode(object sender, EventArgs e)
        {
            SetChangesMade();
        }

        private void lblPanelStatus_MouseLeave(object sender, EventArgs e)
        {
            lblPanelStatus.Text = isLock ? string.Empty : LanguageLoader.GetText("String_Panel_Status") + "... ";
        }

        #endregion
    }
}
