using System;
using System.Data;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Messaging;

namespace VelriRex.GuardStation
{
    /// <summary>
    /// The guard station's calls to the application server: the alerts and events it reads, the
    /// responses it records and the alerts it moves to the events. Rows are the grid's own rows
    /// (aSeqNo, aDescription, ...); alerts are the message service's.
    /// </summary>
    public class GuardStationController
    {
        public string InsertEventResponse(DataRow dr, string eventMessage)
        {
            return InsertEventResponse(dr["aSeqNo"].ToString(), eventMessage, dr["aDescription"].ToString(), dr["aName"].ToString(), dr["aClass"].ToString(),
                Convert.ToDateTime(dr["aEDate"]), MiscUtils.NullableIntToInt(dr["aPriority"]), MiscUtils.NullableIntToInt(dr["aArch"]));
        }

        public string InsertEventResponse(caAlertData data, string eventMessage)
        {
            return InsertEventResponse(data.aSeqNo, eventMessage, data.aDescription, data.aName, data.aClass, data.aEDate, data.aPriority, data.aArch);
        }

        private static string InsertEventResponse(string seqNo, string response, string description, string location, string eventType, DateTime eDate, int priority, int arch)
        {
            QueryParamList parmList = new QueryParamList();
            parmList.AddParam("EventSeqNo", DbType.String, seqNo);
            parmList.AddParam("EventResponse", DbType.String, response);
            parmList.AddParam("EventDescription", DbType.String, description);
            parmList.AddParam("EventLocation", DbType.String, location);
            parmList.AddParam("EventEventType", DbType.String, eventType);
            parmList.AddParam("EventEDate", DbType.DateTime, eDate);
            parmList.AddParam("EventPriority", DbType.Int32, priority);
            parmList.AddParam("EventArch", DbType.Int32, arch);
            parmList.AddParam("Operator", DbType.String, ClientData.CurrentOperator.OperatorLoginName);
            parmList.AddParam("WorkstationName", DbType.String, ClientData.Settings.LocalMachineUNCName);
            parmList.AddParam("WorkstationNumber", DbType.String, ClientData.Settings.WorkstationName);
            parmList.AddParam("EventResponseDatetime", DbType.DateTime, DateTime.Now);
            return ClientData.InsertEventResponse(parmList);
        }

        public string MoveAlertToEvents(DataRow dr, string response, ref bool pSendBroadcast)
        {
            return MoveAlertToEvents(dr["aSeqNo"].ToString(), response, MiscUtils.NullableIntToInt(dr["aArch"]), Convert.ToDateTime(dr["aAckTStamp"]), ref pSendBroadcast);
        }

        public string MoveAlertToEvents(caAlertData data, string response, ref bool pSendBroadcast)
        {
            DateTime ackTStamp = data.aAckTStamp > 0 ? DateTime.FromOADate(data.aAckTStamp) : DateTime.UtcNow;
            return MoveAlertToEvents(data.aSeqNo, response, data.aArch, ackTStamp, ref pSendBroadcast);
        }

        private static string MoveAlertToEvents(string seqNo, string response, int arch, DateTime ackTStamp, ref bool pSendBroadcast)
        {
            QueryParamList parmList = new QueryParamList();
            parmList.AddParam("EventSeqNo", DbType.String, seqNo);
            parmList.AddParam("EventResponse", DbType.String, response);
            parmList.AddParam("Arch", DbType.Int32, arch);
            parmList.AddParam("AckTStamp", DbType.DateTime, ackTStamp);
            return ClientData.MoveAlertToEvents(parmList, ref pSendBroadcast);
        }

        public string MoveAllAlertToEvents(int pArch, string response, bool isMaxHit, int count)
        {
            return ClientData.MoveAllAlertToEvents(pArch, response, isMaxHit, count);
        }

        /// <summary>Above zero while the alert is still among the pending alerts.</summary>
        public int CheckForAlert(string seqNo)
        {
            int result = 0;
            ClientData.CheckForAlert(seqNo, ref result);
            return result;
        }

        public int GetPendingAlertCount()
        {
            string errString = null;
            return ClientData.GetPendingCount(ref errString);
        }

        public DataSet GetPendingAlerts(int count)
        {
            string errString = null;
            return ClientData.TopPendingEvents(count, ref errString) ?? new DataSet();
        }

        public DataSet GetTopEvents(int count, Guid pAckOper, bool byAcknowledge)
        {
            string errString = null;
            return ClientData.TopEvents(count, ref errString, pAckOper, byAcknowledge);
        }
    }
}
