using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using CardAccess.Settings;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Cbl;
using VelriRex.KnownObjects;
using VelriRex.Zenmezo.Core.DataPumpService;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;
using VelriRex.Zenmezo.TransactionModule;
using Constants = VelriRex.Zenmezo.Miscellaneous.Constants;

namespace VelriRex.Zenmezo.ConfigurationMgr
{
    /// <summary>
    /// Runs the communications server of this machine: loads its panels from the database, gives
    /// each port a polling thread, runs the data pump, and turns database, alert and broadcast
    /// callbacks into panel work until ShutdownRequest.
    /// </summary>
    public class ConfigManager
    {
        public delegate void SetStatusCallbackEventHandler(object sender, StatusEventArgs e);

        /// <summary>
        /// Once a second: @Panel 0, @Status the number of polling threads, @pps packets a second.
        /// </summary>
        public static event SetStatusCallbackEventHandler OnNotifyStatus;

        private readonly List<CommManager> _managers = new List<CommManager>();
        private ComServerBusinessLayer _csbl;
        private DataPumpService _dataPump;
        private volatile bool _shutdown;
        private bool _forced;
        private long _lastPktCount;

        /// <summary>
        /// When the communications database lives on this machine, makes sure its SQL Server
        /// service runs. False while it is still starting.
        /// </summary>
        public static bool StartLocalSqlServer()
        {
            var settings = new CardAccessSettings();
            settings.LoadEsfFile();
            string server = (settings.LiveCOMDBServer ?? string.Empty).Split('\\')[0].Trim();
            string instance = (settings.LiveCOMDBServer ?? string.Empty).Contains("\\") ? "MSSQL$" + settings.LiveCOMDBServer.Split('\\')[1] : "MSSQLSERVER";
            bool local = server.Length == 0 || server == "." || server.Equals("(local)", StringComparison.OrdinalIgnoreCase)
                || server.Equals("localhost", StringComparison.OrdinalIgnoreCase) || server == "127.0.0.1"
                || server.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            if (!local)
                return true;
            try
            {
                using (var sql = new ServiceController(instance))
                {
                    if (sql.Status == ServiceControllerStatus.Running)
                        return true;
                    if (sql.Status == ServiceControllerStatus.Stopped)
                        sql.Start();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // no such service on this machine: the server is reached over the network
                Utils.ZenmezoInfoLogger("StartLocalSqlServer: " + ex.Message);
                return true;
            }
        }

        public void ShutdownRequest(bool forced)
        {
            _forced = forced;
            _shutdown = true;
        }

        public void StartExecute()
        {
            try
            {
                _csbl = new ComServerBusinessLayer(true);
                _csbl.ZenmezoCallBackChainEvent = OnZenmezoCallBack;
                _csbl.ZenmezoApbBroadcastChainEvent = OnApbBroadcast;

                int zenmezoNo = _csbl.GetZENMEZONo;
                ClientData.LoadSystemSettings();
                SystemSettings.Load(ClientData.SystemSettings(), zenmezoNo);
                DataSet host = ComServerBusinessLayer.GetZenmezoDataSetFromUNC(VelriRex.KnownObjects.Constants.MachineName);
                if (MiscUtils.GotData(host) && host.Tables[0].Columns.Contains("caObjectID"))
                    SystemSettings.HCScaObjedtId = MiscUtils.CheckGuidNull("caObjectID", host.Tables[0].Rows[0]);
                _csbl.UpdateComDB(zenmezoNo);
                _dataPump = new DataPumpService { csbl = _csbl };
                _dataPump.Start();

                PanelBase.OnRemoteCmd += RemoteCommand;
                CommManager.OnRemoteCmd += RemoteCommand;
                AlertProcessor.OnNotifyTransaction += Transaction;
                LoadPanels(ComServerBusinessLayer.GetComXPanelByCluster(zenmezoNo));
            }
            catch (Exception ex)
            {
                Utils.ZenmezoErrorLogger("ConfigManager start: " + ex);
            }

            while (!_shutdown)
            {
                AssignPorts();
                NotifyPollRate();
                Thread.Sleep(1000);
            }

            if (_dataPump != null)
                _dataPump.Stop();
            foreach (CommManager manager in _managers)
                manager.Terminate(_forced);
            foreach (CommManager manager in _managers)
                manager.ComTask.Join(5000);
            foreach (IComPortInterface com in ComInfo.ComList.ToList())
                com.CloseConnection();
            PanelBase.OnRemoteCmd -= RemoteCommand;
            CommManager.OnRemoteCmd -= RemoteCommand;
            AlertProcessor.OnNotifyTransaction -= Transaction;
            ComServerBusinessLayer.Terminate();
        }

        /// <summary>
        /// Adds each panel row (the panel with its port's settings) to the port it names.
        /// </summary>
        public static void LoadPanels(DataSet panels)
        {
            if (!MiscUtils.GotData(panels))
                return;
            foreach (DataRow row in panels.Tables[0].Rows)
                AddOrUpdatePanel(row, false);
        }

        private static void AddOrUpdatePanel(DataRow row, bool isPanelEdit)
        {
            int panel = MiscUtils.CheckIntNull("PnlNo", row);
            int panelType = MiscUtils.CheckIntNull("PanelType", row);
            int comPort = MiscUtils.CheckIntNull("ComPort", row);
            bool added = ComInfo.FindComPortLink(comPort) != null
                ? ComInfo.DoesPanelExist(panel, comPort, panelType, isPanelEdit)
                : ComInfo.AddPanel(panel, panelType, row, isPanelEdit);
            PanelBase pnl = ComInfo.FindPanel(panel);
            if (added && pnl != null)
                pnl.DataPending = true;
        }

        /// <summary>
        /// Gives every newly added port its own polling thread.
        /// </summary>
        private void AssignPorts()
        {
            IComPortInterface com;
            while ((com = ComInfo.DequeueComItem()) != null)
            {
                if (com.Assigned)
                    continue;
                var manager = new caCommManager();
                manager.ComPortList.Add(com);
                com.Assigned = true;
                _managers.Add(manager);
                manager.Start();
            }
            _managers.RemoveAll(m => !m.ComTask.IsAlive && m.ComPortList.Count == 0);
        }

        private void NotifyPollRate()
        {
            if (OnNotifyStatus == null)
                return;
            long count = ComInfo.ComList.ToList().Sum(c => c.PktCount);
            var rt = new QueryParamList();
            rt.AddParam("@Panel", DbType.Int32, 0);
            rt.AddParam("@Status", DbType.Int32, _managers.Count(m => m.ComTask.IsAlive));
            rt.AddParam("@pps", DbType.Int32, (int)Math.Max(0, count - _lastPktCount));
            _lastPktCount = count;
            OnNotifyStatus(this, new StatusEventArgs(rt));
        }

        /// <summary>
        /// A command for this server was queued in the database: every panel looks for it.
        /// </summary>
        private void OnZenmezoCallBack(int pZENMEZONo)
        {
            foreach (IComPortInterface com in ComInfo.ComList.ToList())
                foreach (PanelBase pnl in com.PanelList.ToList())
                    pnl.DataPending = true;
        }

        private void OnApbBroadcast(ApbBroadcast broadcast)
        {
            ComInfo.DoApbBroadcast(new EditRec
            {
                Oper = (int)PortCmd.Apb, Val1 = broadcast.Facility, Val2 = broadcast.ApbInOut,
                Val3 = broadcast.ApbArea, Val4 = broadcast.Badge
            });
        }

        private void RemoteCommand(object sender, CommandEventArgs e)
        {
            EditRec rec = e.Rec;
            try
            {
                switch ((PortCmd)rec.Oper)
                {
                    case PortCmd.Commun:
                        ComInfo.DoDownloadAll(rec.Val1);
                        break;
                    case PortCmd.CblApb:
                        rec.Oper = (int)PortCmd.Apb;
                        ComInfo.DoApbBroadcast(rec);
                        break;
                    case PortCmd.PanelEdit:
                        DataSet ds = ComServerBusinessLayer.GetPanelXComByPanelNo(rec.Val1);
                        if (MiscUtils.GotData(ds))
                            AddOrUpdatePanel(ds.Tables[0].Rows[0], true);
                        break;
                    case PortCmd.SyncTimeOfDay:
                        ComInfo.SyncTimeOfDay();
                        break;
                    case PortCmd.LockUnlockArea:
                        ComInfo.BroadcastApbAreaLockdown(rec);
                        break;
                    default:
                        Utils.ZenmezoInfoLogger("ConfigManager command: " + rec);
                        break;
                }
            }
            catch (Exception ex)
            {
                Utils.ZenmezoErrorLogger("ConfigManager command " + rec + ": " + ex.Message);
            }
        }

        /// <summary>
        /// What an alert asks of the other panels: an APB move, a remote link, a first-in or
        /// last-out of an area, or an activity link for the other servers.
        /// </summary>
        private void Transaction(object sender, XactEventArgs e)
        {
            EditRec rec = e.Rec;
            try
            {
                switch ((Constants.XACT_OPER)rec.Oper)
                {
                    case Constants.XACT_OPER.XACT_FLAGS:
                        rec.Oper = (int)PortCmd.Apb;
                        ComInfo.DoApbBroadcast(rec);
                        _csbl.SendZenmezoApbBroadcast(new ApbBroadcast(SystemSettings.ZENMEZONo, rec.Val4, rec.Val1, rec.Val3, rec.Val2, (int)ClientAppType.CAPort));
                        break;
                    case Constants.XACT_OPER.XACT_ACTLNK:
                        PanelBase pnl = ComInfo.FindPanel(rec.Val1);
                        if (pnl != null)
                            pnl.AddRequest(pnl.ManualLinkControl, rec);
                        break;
                    case Constants.XACT_OPER.XACT_FLAG_ON_FIRST_IN:
                        ComInfo.BroadcastApbAreaLockdown(new EditRec
                        {
                            Oper = (int)PortCmd.LockUnlockArea, Val2 = rec.Val3, Val3 = SystemSettings.ZENMEZONo, Val5 = rec.Val2, Time = DateTime.Now
                        });
                        break;
                    case Constants.XACT_OPER.XACT_ALP_UP_STAMP:
                        _csbl.SendGlobalActivityLinkBroadcast(rec.Val1, rec.Val2, false, SystemSettings.ZENMEZONo);
                        break;
                }
            }
            catch (Exception ex)
            {
                Utils.ZenmezoErrorLogger("ConfigManager transaction " + rec + ": " + ex.Message);
            }
        }
    }
}
