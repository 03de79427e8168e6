using System;
using System.Collections.Generic;
using System.Data;

namespace VelriRex.Zenmezo.ConfigurationMgr
{
    using VelriRex.Cbl;
    using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
    using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;
    using VelriRex.Zenmezo.Miscellaneous;
    using VelriRex.Logging;
    using Telratix.Common;
    using System.Globalization;

    /// <summary>
    /// This class is responsible for all the connections to all the Remote Field Processors in the ZENMEZO system.
    /// 
    /// It creates the connection to a Remote Field Processor as well as handling all the communications to
    /// all the Remote Field Processors.
    /// This data is accessible by all the ZENMEZO modules.
    /// </summary>
    public class ComInfo
    {
        public ComInfo()
        {
        }

        private static ILog Log = Logger.GetLogger<ComInfo>();
        /// <summary>
        /// Static Comm Class to populate all Remote Field Processors with the latest database configuration.
        /// </summary>
        public static void EnqueueComItem(IComPortInterface qpl)
        {
            if (null == qpl)
            {
                return;
            }

            // The queue is shared between threads; every access goes through this lock.
            lock (ComListQueue)
            {
                // A port already waiting is not queued again, so a second request for the same
                // port while it waits leads to only one configuration pass.
                if (!ComListQueue.Contains(qpl))
                {
                    ComListQueue.Enqueue(qpl);
                }
            }
        }
        private static Queue<IComPortInterface> ComListQueue = new Queue<IComPortInterface>();

        public static IComPortInterface DequeueComItem()
        {
            IComPortInterface ip = null;
            lock (ComListQueue)
            {
                // Returns null when the queue is empty, so callers can poll without catching an
                // exception.
                if (ComListQueue.Count > 0)
                {
                    ip = ComListQueue.Dequeue();
                }
            }

            return ip;
        }

        /// <summary>
        /// ComList property.  ZENMEZO platform environment.
        /// </summary>
        public static IComPortInterfaceCollection ComList
        {
            get { return _comList; }
        }
        private static IComPortInterfaceCollection _comList = new IComPortInterfaceCollection();

        /// <summary>
        /// Searches for a panel number among the stored Remote Field Processors for a match.
        /// </summary>
        /// <param name="pnlno">The Remote Field Processor number to look for.</param>
        /// <returns>Returns the matching panel, or null if none of the stored QPLs has that panel number.</returns>
        public static PanelBase FindPanel(int pnlno)
        {
            foreach (IComPortInterface qpl in ComList)
            {
                foreach (PanelBase QplPanel in qpl.PanelList)
                {
                    if (QplPanel.PanelNumber == pnlno)
                    {
                        // Panel types of 100 and above are left out of every search and broadcast
                        // in this class; only types below 100 count as panels here.
                        if (QplPanel.PanelType < 100)
                        {
                            return QplPanel;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Searches for the Panel/Comport.
        /// </summary>
        public static bool DoesPanelExist(int panel, int comport, int panelType, bool isPanelEdit = false)
        {
            foreach (IComPortInterface cp in ComList)
            {
                if (cp.ComPort == comport)
                {
                    foreach (PanelBase QplPanel in cp.PanelList)
                    {
                        if (panel == QplPanel.PanelNumber)
                        {
                            if (QplPanel.PanelType < 100)
                            {
                                // An existing panel is re-initialised rather than added again, so
                                // calling this twice for the same panel and port never makes a
                                // duplicate.
                                QplPanel.InitializePanelInfo();
                                return true;
                            }
                        }
                    }

                    // Only the first link with a matching port is looked at; if the panel is not
                    // on it, a new panel is built there from the database row.
                    caPanel QplPanel1 = new caPanel(panelType);
                    DataSet dsPanel = ComServerBusinessLayer.GetPanelXComByPanelNo(panel);
                    if (dsPanel != null)
                    {
                        QplPanel1.NotResponding = isPanelEdit;
                        QplPanel1.ComDevice = cp as caComPortBase;
                        // Only the first row of the first table is read, so an empty result table
                        // throws here instead of returning false.
                        QplPanel1.PanelNumber = dsPanel.Tables[0].Rows[0].IsNull("PnlNo") ? 0 : (int)dsPanel.Tables[0].Rows[0]["PnlNo"];
                        QplPanel1.Enabled = true;
                        QplPanel1.InitializePanelInfo();
                        QplPanel1.GetFullStatus();
                        QplPanel1.SendConfigData();
                        cp.PanelList.Add(QplPanel1);
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a Panel.
        /// </summary>
        public static bool AddPanel(int panel, int panelType, DataRow dr, bool isPanelEdit = false)
        {
            int comport = dr.IsNull("ComPort") ? 0 : (int)dr["ComPort"];
            // A port of 0 (or a null ComPort) means no link is set up, so no panel is added.
            if (0 == comport)
            {
                return false;
            }

            bool binarymode = !dr.IsNull("binarymode") ? (bool)dr["binarymode"] : false;
            IComPortInterface icp = null;
            bool InitialNoPolling = !dr.IsNull("NoPolling") ? (bool)dr["NoPolling"] : false;
            // Serial types open "Com" plus the port number, e.g. port 3 opens "Com3" at 19200 baud
            // unless a baud rate is stored; all other types except 10 are treated as TCP links.
            switch ((int)dr["Type"])
            {
                case (int)AccessCommunicationType.Serial:
                case (int)AccessCommunicationType.SerialCard:
                    SerialDeviceConnection connnection = new SerialDeviceConnection();
                    connnection.BaudRate = dr.IsNull("baud") ? 19200 : (int)dr["baud"];
                    connnection.PortName = "Com" + comport.ToString(CultureInfo.CurrentCulture);
                    if (InitialNoPolling)
                    {
                        icp = new caComNoPolling(connnection, binarymode);
                    }
                    else
                    {
                        icp = new caComPolling(connnection, binarymode);
                    }

                    break;

                case 10:
                    return false;

                default:
                    TcpClientDeviceConnection cnnection = new TcpClientDeviceConnection();
                    cnnection.IpAddress = dr.IsNull("IpAddress") ? "127.0.0.1" : (string)dr["IpAddress"];
                    cnnection.Port = dr.IsNull("IpPort") ? 3001 : (int)dr["IpPort"];
                    // Encryption is only turned on for panel types 7 and 8 with security type 1;
                    // any other combination connects unencrypted.
                    bool isaES67lb = (panelType == 7) || (panelType == 8);
                    int securityType = MiscUtils.CheckIntNull("securityType", dr);
                    cnnection.Encrypted = isaES67lb && securityType == 1; //set encrypted to true if connected to Telratix ES67lb and encryption is checked
                    if (InitialNoPolling)
                    {
                        icp = new caComNoPolling(cnnection, binarymode);
                    }
                    else
                    {
                        icp = new caComPolling(cnnection, binarymode);
                    }

                    break;
            }

            icp.ComPort = comport;
            icp.NoPolling = InitialNoPolling;
            caPanel QplPanel = new caPanel(panelType);
            QplPanel.ComDevice = (icp as caComPortBase);
            QplPanel.PanelNumber = panel;
            QplPanel.InitializePanelInfo();

            // NotResponding starts out equal to isPanelEdit, so an edited panel is marked not
            // responding until it answers.
            QplPanel.NotResponding = isPanelEdit;
            QplPanel.Enabled = true;
            QplPanel.GetFullStatus();
            QplPanel.SendConfigData();

            icp.PanelList.Add(QplPanel);
            // Use the NonCallback instance dedicated for this class.
            (icp as caComPortBase).csblLog = ComServerBusinessLayer.NonCallbackInstance;
            ComList.Add(icp);
            EnqueueComItem(icp);
            return true;
        }

        /// <summary>
        /// Sends a Threat Level send to all Panels the specified Threat Level path. That specific Threat Level is assigned to a Reader along with 
        /// a Card Exipration Date.
        /// </summary>
        /// <param name="msg">A CardAccess.Zenmezo.Miscellaneous.EditRec objects..</param>
        /// <returns>Returns levels of 0, 1.</returns>
        public static int BroadcastThreatLevel(EditRec msg)
        {
            // NOTE - This sends the threat level update to all Readers with the ThreatLevelPath associated to them.
            //        This sends the 'ThreatLevelPath' to all readers on a QPL that match.
            bool doneAlert = false;
            int tlp = msg.Val3;
            // A threat level path of 0 is rejected before any query is run, and 1 is returned
            // instead of 0.
            if (tlp == 0)
            {
                return 1;
            }

            DataSet dsThreat = VelriRex.BL.ClientDataHandler.ClientData.ThreatLevelReaderList(VelriRex.Zenmezo.Miscellaneous.SystemSettings.ZENMEZONo, tlp, true);
            if (dsThreat != null && dsThreat.Tables[0] != null && dsThreat.Tables[0].Rows != null)
            {
                int pnlref = 0, rmask = 0;
                foreach (DataRow dr in dsThreat.Tables[0].Rows)
                {
                    // The first row of the result seeds the current panel; a PnlRef of 0 in the
                    // data would also be treated as "no panel yet".
                    if (0 == pnlref)
                    {
                        pnlref = (int)dr["PnlRef"];
                        rmask = 0;
                    }

                    // Rows are grouped by PnlRef only when consecutive, so the result is expected
                    // to come back ordered by panel; an unordered result would send the same panel
                    // more than once.
                    if (pnlref == (int)dr["PnlRef"])
                    {
                        // Reader numbers are 1-based and map to bits, e.g. RdrNo 1 sets bit 0
                        // (mask 1) and RdrNo 3 sets bit 2 (mask 4), so readers 1 and 3 give a mask
                        // of 5. An RdrNo of 0 gives a negative shift count, which C# masks to 31
                        // and so sets the sign bit.
                        rmask |= (1 << (((int)dr["RdrNo"]) - 1));
                        continue;
                    }
                    else
                    {
                        // A panel is sent the update only when at least one of its readers was
                        // collected; the mask itself is not passed on, since the panel receives
                        // the whole EditRec.
                        if (0 != rmask)
                        {
                            PanelBase qpl = ComInfo.FindPanel(pnlref);
                            if (qpl != null)
                            {
                                RequestParams params1 = new RequestParams();
                                params1.Params = msg;
                                bool rslt = qpl.DoThreatLevelUpdate(params1);
                                XactRec pXact = new XactRec(64);
                                pXact.Status = (int)ZENMEZO_Code_Base.DEF_RP_TZ_TML;
                                pXact.Device = (byte)tlp;
                                pXact.Data[1] = rslt ? (byte)1 : (byte)0;
                                pXact.Time = 0; // HHMMSS
                                pXact.Date = 0;
                                // Only the first panel that is found raises the threat level
                                // alert, so one broadcast produces one alert no matter how many
                                // panels take part.
                                if (!doneAlert)
                                {
                                    ((caPanel)qpl).ComDevice.AlertProcessor.ProcessGenericAlert(pXact);
                                    doneAlert = true;
                                }
                            }
                        }

                        // Fill the new panel
                        pnlref = (int)dr["PnlRef"];
                        rmask = (1 << (((int)dr["RdrNo"]) - 1));
                    }
                }

                // Do the last panel
                if (0 != pnlref)
                {
                    PanelBase qpl = ComInfo.FindPanel(pnlref);
                    if (qpl != null)
                    {
                        RequestParams params1 = new RequestParams();
                        params1.Params = msg;
                        bool rslt = qpl.DoThreatLevelUpdate(params1);
                        XactRec pXact = new XactRec(64);
                        pXact.Status = (int)ZENMEZO_Code_Base.DEF_RP_TZ_TML;
                        pXact.Device = (byte)tlp;
                        pXact.Data[1] = rslt ? (byte)1 : (byte)0;
                        pXact.Time = 0; // HHMMSS
                        pXact.Date = 0;
                        if (!doneAlert)
                        {
                            ((caPanel)qpl).ComDevice.AlertProcessor.ProcessGenericAlert(pXact);
                            doneAlert = true;
                        } 
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Sends a lock down command to a reader. 
        /// </summary>
        /// <param name="msg">A CardAccess.Zenmezo.Miscellaneous.EditRec objects..</param>
        public static void BroadcastApbAreaLockdown(EditRec msg)
        {
            foreach (IComPortInterface cp in ComList)
            {
                foreach (PanelBase panel in cp.PanelList)
                {
                    // Panels that are not responding are skipped, so they never get this lockdown
                    // later from here.
                    if (false == panel.NotResponding)
                    {
                        if (panel.PanelType < 100)
                        {
                            panel.AddRequest(new RequestMethod(panel.BroadcastApbAreaLockdown), msg);
                            // After the first panel has queued the lockdown, Del is true, so every
                            // later port stops at its first responding panel, and the alert and
                            // status are raised only once.
                            if (msg.Del)
                            {
                                break;
                            }

                            // create alert
                            XactRec pXact = new XactRec(64);
                            pXact.Status = (int)ZENMEZO_Code_Base.DEF_RP_AP_LCKDWN;
                            pXact.Device = (byte)msg.Val3;
                            pXact.Data[1] = (byte)msg.Val2;
                            pXact.Data[5] = (byte)msg.Val5;
                            pXact.Time = 0; // HHMMSS
                            pXact.Date = 0;
                            ((caPanel)panel).ComDevice.AlertProcessor.ProcessGenericAlert(pXact);
                            ((caPanel)panel).SendStatusFromAlert((int)ZENMEZO_Code_Base.DEF_RP_APB, msg.Val3, msg.Val2); // site, area
                            msg.Del = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a reset for Anti-passback to a Reader.
        /// </summary>
        /// <param name="edit">A CardAccess.Zenmezo.Miscellaneous.EditRec objects..</param>
        public static void SendApbReset(EditRec edit)
        {
            foreach (IComPortInterface cp in ComList)
            {
                foreach (PanelBase panel in cp.PanelList)
                {
                    if (false == panel.NotResponding)
                    {
                        if (panel.PanelType < 100)
                        {
                            panel.AddRequest(new RequestMethod(panel.SendApbReset), edit);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Will send a Shunt an Input.
        /// </summary>
        /// <param name="msg">A CardAccess.Zenmezo.Miscellaneous.EditRec objects..</param>
        public static void SendAlarmShunt(EditRec msg)
        {
            DataSet dsAlarmShuntInputs = VelriRex.BL.ClientDataHandler.ClientData.GetAlarmShuntInputs(msg.Val3, VelriRex.Zenmezo.Miscellaneous.SystemSettings.ZENMEZONo);
            // When the site has no shunt inputs, nothing is sent and Del is left unchanged.
            if (dsAlarmShuntInputs != null
                && dsAlarmShuntInputs.Tables[0].Rows.Count > 0)
            {
                XactRec pXact = new XactRec(16);
                pXact.Status = (int)ZENMEZO_Code_Base.DEF_RP_AUTO_SHUNT;
                pXact.Device = (byte)msg.Val3; //SiteNo;
                pXact.Data[1] = (byte)msg.Val2; //Input;
                pXact.Time = 0; // HHMMSS
                pXact.Date = 0;
                bool done = false; // Prevent dup notification.
                foreach (IComPortInterface cp in ComList)
                {
                    foreach (PanelBase panel in cp.PanelList)
                    {
                        if (false == panel.NotResponding)
                        {
                            if (panel.PanelType < 100)
                            {
                                ((caPanel)panel).ComDevice.AlertProcessor.ProcessPanelAlert(pXact, panel.PanelNumber, false);
                                // Only one panel raises the shunt alert; the rest are skipped, and
                                // the message is marked as handled.
                                msg.Del = true;
                                done = true;
                                break;
                            }
                        }
                    }

                    if (done)
                    {
                        break; //break out of the ComList foreach loop
                    }
                }
            }
        }

        /// <summary>
        /// Execute a panel database download.
        /// </summary>
        /// <param name="item">int value .</param>
        public static void DoDownloadAll(int item)
        {
            EditRec qMsg = new EditRec();
            qMsg.Oper = 1;
            qMsg.Val1 = item;
            qMsg.Id = 0;
            ComServerBusinessLayer csblLog = ComServerBusinessLayer.NonCallbackInstance;
            foreach (IComPortInterface cp in ComList)
            {
                foreach (PanelBase panel in cp.PanelList)
                {
                    if (false == panel.NotResponding)
                    {
                        if (panel.PanelType < 100)
                        {
                            // An item of 1 throws away each panel's pending requests and resets
                            // its link state before the download is queued, so the download is not
                            // stuck behind stale work.
                            if (1 == item)
                            {
                                /*  Clear all but permanent request.
                                    associated with a panel so they are not affected by clearing the requests.
                                    NOTE - Hardware requests are not associated with a user (msg.cp == null) so this will not clear requests int the
                                              permanent queue.
                                */
                                panel.ClearAllRequests();
                                csblLog.GetLinkNextComm(panel.PanelNumber, 0, true);
                            }

                            panel.AddRequest(new RequestMethod(panel.DownloadItem), qMsg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Execute a data download.
        /// </summary>
        public static void GetStatusAll()
        {
            foreach (IComPortInterface cp in ComList)
            {
                // The foreach casts every entry to caPanel, so a PanelList that holds any other
                // PanelBase type throws here.
                foreach (caPanel panel in cp.PanelList)
                {
                    if (false == panel.NotResponding)
                    {
                        panel.GetFullStatus();
                    }
                }
            }
        }

        /// <summary>
        /// A check is made on what Panels have APB running and the broadcast is queued to them. 
        /// An informational log may be written.
        /// </summary>
        /// <param name="msg">A CardAccess.Zenmezo.Miscellaneous.EditRec objects.</param>
        public static void DoApbBroadcast(EditRec msg)
        {
            // The broadcast is stamped once, so every panel gets the same time.
            msg.Time = System.DateTime.Now;

            foreach (IComPortInterface icp in ComList)
            {
                string ipaddress = "";

                foreach (PanelBase pnl in icp.PanelList)
                {
                    lock (pnl)
                    {
                        if (((caComPortBase)icp).DeviceConnection is TcpClientDeviceConnection)
                        {
                            ipaddress = (((caComPortBase)icp).DeviceConnection as TcpClientDeviceConnection).IpAddress;
                        }

                        var cp = (caPanel)pnl;
                        if (false == ((caPanel)pnl).NotResponding)
                        {
                            // Only panels with APB bits set get the broadcast, and only the first
                            // one on each link; the break stops any other panel on the same link
                            // from receiving it.
                            if (cp.ApbBits != 0 && pnl.PanelType < 100)
                            {
                                if (Log != null && Log.IsInfoEnabled)
                                {
                                    Log.Info(string.Format("ip: {0} - DoApbBroadcast(): Sending to panel:{1}  -cp.ApbBit: {2}  msg: {3}",
                                        ipaddress, pnl.PanelNumber, cp.ApbBits, msg));
                                }

                                /*
                                 * Keep order of APB functions.  All must be sent before non-APB.  Must be in order of operation: fs + reply.
                                 */
                                int lastOper = pnl.FindLastIndexOfApbOper();
                                // Inserting just after the last queued APB request keeps APB
                                // requests in order and ahead of all non-APB work.
                                pnl.InsertRequest(new RequestMethod(pnl.SendApbBroadcast), msg, lastOper + 1);
                                break;
                            }
                        }
                        else
                        {
                            if (((caPanel)pnl).NotResponding && ((caPanel)pnl).ApbBits != 0 && pnl.PanelType < 100)
                            {
                                if (Log != null && Log.IsInfoEnabled)
                                {
                                    Log.Info(string.Format("ip: {0} - DoApbBroadcast() - cp.NotResponding: {1}  -cp.ApbBit: {2}- pnl.PanelNumber: {3} pnl.PanelAddress: {4} msg: {5}", ipaddress, cp.NotResponding, cp.ApbBits, pnl.PanelNumber, pnl.PanelAddress, msg));
                                    Log.Info("---");
                                }

                                // Panels that are not responding keep the broadcast in their own
                                // APB queue rather than dropping it.
                                pnl.ApbQueue.Enqueue(msg);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acquires the QPL/Panel's communcation link.
        /// </summary>
        /// <param name="comno">The communcation link.</param>
        /// <returns>Returns null or QPL/Panel's communcation link object.</returns>
        public static IComPortInterface FindComPortLink(int comno)
        {
            // The first link with a matching port number is returned; port numbers are expected to
            // be unique in ComList.
            foreach (IComPortInterface cp in ComList)
            {
                if (cp.ComPort == comno)
                {
                    return cp;
                }
            }

            return null;
        }

        /// <summary>
        /// Static Method to Remove Panel from QPLList and panelstatus.
        /// </summary>
        /// <param name="panel">The database Panel Id.</param>
        /// <returns>Returns true/false depending on whether or not it removed it.</returns>
        public static bool RemovePanelLinks(int panel)
        {
            // Both loops count down, so removing from PanelList and ComList does not skip an
            // entry.
            for (int i = ComList.Count - 1; i > -1; i--)
            {
                IComPortInterface cp = ComList[i];
                for (int j = cp.PanelList.Count - 1; j > -1; j--)
                {
                    PanelBase panel1 = cp.PanelList[j];
                    if (panel1.PanelNumber == panel)
                    {
                        if (panel1.PanelType < 100)
                        {
                            // Processing is paused while the panel is taken off so the link does
                            // not poll a half-removed panel; it is only started again if panels
                            // remain.
                            cp.SuspendProcessing = true;
                            (panel1 as caPanel).RemoveFromStatus(panel);
                            cp.PanelList.Remove(panel1);
                            // A link with no panels left is closed and dropped, so a later
                            // AddPanel on that port makes a new connection.
                            if (cp.PanelList.Count == 0)
                            {
                                cp.CloseConnection();
                                ComList.Remove(cp);
                            }
                            else
                            {
                                cp.SuspendProcessing = false;
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Used to set all QPL/Panels time of day to the current time that the machine is set to.
        /// </summary>
        public static void SyncTimeOfDay()
        {
            foreach (IComPortInterface cp in ComList)
            {
                foreach (PanelBase panel in cp.PanelList)
                {
                    if (!panel.NotResponding)
                    {
                        if (panel.PanelType < 100)
                        {
                            panel.AddRequest(new RequestMethod(panel.BroadcastClock));
                            // One clock request is sent for each link, to the first responding
                            // panel on it.
                            break;
                        }
                    }
                }
            }
        }
    }
}
