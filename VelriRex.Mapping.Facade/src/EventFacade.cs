using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Facade
{
    public class EventFacade : IDisposable
    {

        /// <summary>
        /// Get the current operator id
        /// </summary>
        public Guid CurrentOperatorId
        {
            get
            {
                return ClientData.CurrentOperator.OperatorId;
               
            }
        }

        /// <summary>
        /// All alert is moved to acc_Events
        /// </summary>
        /// <param name="pArch">Archive number.</param>
        /// <param name="response">Reponse to be recorded</param>
        /// <param name="isMaxHit">in this mode</param>
        /// <param name="count">Number of alert files to move</param>
        public string MoveAllAlertToEvents(int pArch, string response, bool isMaxHit, int count)
        {
            return ClientData.MoveAllAlertToEvents(pArch, response, isMaxHit, count);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Inserts Event Response
        /// </summary>
        /// <param name="dr">Data Row</param>
        /// <param name="eventMessage">Event Message</param>
        /// <returns>Error string if any</returns>
        public string InsertEventResponse(DataRow dr, string eventMessage)
        {
            string eventSeqNo = dr["SeqNo"].ToString();
            string eventResponse = eventMessage;
            string eventDescription = dr["Description"].ToString();
            string eventLocation = dr["Name"].ToString();
            string eventEventType = dr["Class"].ToString();
            DateTime eventEDate = Convert.ToDateTime(dr["EDate"]);
            int eventPriority = Convert.ToInt32(dr["Priority"]);
            string operatorName = ClientData.CurrentOperator.OperatorLoginName;
            string workstationName = ClientData.Settings.LocalMachineUNCName; ;
            string workstationNumber = ClientData.Settings.WorkstationName;
            DateTime eventResponseDatetime = DateTime.Now;

            QueryParamList parmList = new QueryParamList();
            parmList.AddParam("EventSeqNo", DbType.String, eventSeqNo);
            parmList.AddParam("EventResponse", DbType.String, eventResponse);
            parmList.AddParam("EventDescription",DbType.String, eventDescription);
            parmList.AddParam("EventLocation", DbType.String, eventLocation);
            parmList.AddParam("EventEventType", DbType.String, eventEventType);
            parmList.AddParam("EventEDate", DbType.DateTime, eventEDate);
            parmList.AddParam("EventPriority", DbType.Int32, eventPriority);

            int eventArch = 0;
            if (dr.Table.Columns.IndexOf("Arch") > -1)
            {
                eventArch = Convert.ToInt32(dr["Arch"]);
            }
            parmList.AddParam("EventArch", DbType.Int32, eventArch);

            parmList.AddParam("Operator", DbType.String, operatorName);
            parmList.AddParam("WorkstationName", DbType.String, workstationName);
            parmList.AddParam("WorkstationNumber", DbType.String, workstationNumber);
            parmList.AddParam("EventResponseDatetime",DbType.DateTime, eventResponseDatetime);
            return ClientData.InsertEventResponse(parmList);
        }

        /// <summary>
        /// Move the alert to events
        /// </summary>
        /// <param name="dr">Datarow</param>
        /// <param name="response">Response text</param>
        /// <param name="pSendBroadcast">Whether to send broadcast</param>
        /// <returns>Error string</returns>
        public string MoveAlertToEvents(DataRow dr, string response, ref bool pSendBroadcast)
        {
            string SeqNo = dr["SeqNo"].ToString();
            string strResponse = response;
            int Arch = Convert.ToInt32(dr["Arch"]);
            DateTime AckTStamp = Convert.ToDateTime(dr["AckTStamp"]);

            QueryParamList parmList = new QueryParamList();
            parmList.AddParam("EventSeqNo", DbType.String, SeqNo);
            parmList.AddParam("EventResponse", DbType.String, strResponse);
            parmList.AddParam("Arch", DbType.Int32, Arch);
            parmList.AddParam("AckTStamp", DbType.DateTime, AckTStamp);

            return ClientData.MoveAlertToEvents(parmList, ref  pSendBroadcast);

        }

        /// <summary>
        /// Returns event photo image
        /// </summary>
        /// <param name="badgeNumber">Badge number</param>
        /// <param name="facility">Facility</param>
        /// <returns>Event photo image</returns>
        public byte[] GetEventPhoto(Int64 badgeNumber, int facility)
        {
            DataSet ds = ClientData.GetPhoto(badgeNumber, facility);

            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0]["BadgeImage"] as byte[];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the last generated pend alert for device number and panel number
        /// </summary>
        /// <param name="deviceNo">Device number</param>
        /// <param name="panelNo">Panel number</param>
        /// <param name="type">Type</param>
        /// <returns>Pend alert data row</returns>
        public DataRow GetLastGeneratedPendAlert(int deviceNo, int panelNo, int type)
        {
            string errString = null;
            //Passing System.Guid.Empty because this function no longer used
            DataSet ds = ClientData.TopEvents(100, ref errString, new Guid(), false);
            if (errString == null)
            {
                string expr = "PnlNo=" + panelNo + " AND DeviceNo=" + deviceNo + " AND Cat=" + type;
                DataRow[] drows = ds.Tables[0].Select(expr);

                if (drows != null)
                {
                    if (drows.Length > 0)
                    {
                        return drows[0];
                    }
                }
            }
            return null;
        }
    }
}
