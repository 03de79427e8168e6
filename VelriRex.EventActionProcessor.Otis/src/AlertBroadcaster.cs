using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Messaging;
using VelriRex.KnownObjects;

namespace VelriRex.EventActionProcessor.Otis
{
    /// <summary>
    /// propagate to the live events the message that is sent by this plug-in
    /// ...[snip]... object running on a networkSvc sends the message over to the networkSvc object running on the anciliary MSC (multi-server configuration) 
    /// event (subscriber) object running on the main server.  This is because all events have to ladder to the main server's subscriber object 
    /// (for timekeeping reasons) in a multi server configuration. 
    /// Note that the live event has to know how to query on its networksvc name. 
    /// Note that the events live on the main server because the plugin is running only on the anciliary MSC server.
    /// //EventViewer column "PanelName" needs a networksvn named in the panels table
    /// </summary>
    class AlertBroadcaster
    {
        public static void LocalEvent(int pnlnum, string pnlname, string desc, string classstring, int status, int cat, string sObjectID, int prior = 0, int rdrnum = 0)
        {
            // Every event is sent at priority 40; the prior argument does not change it.
            short iPriority = 40; // low priority 
            if (prior == 0)//Normal priority
            {
                iPriority = 40;
            }
            int iFacno = 0;
            bool bRespReq = false;
            DateTime dEventDate = DateTime.Now;
            bool bPending = true;
            SendFormattedEvent(iPriority, cat, pnlnum, dEventDate, rdrnum, iFacno, 0, classstring, desc, pnlname, bRespReq, 0, 0, bPending, (byte)status, false, false, sObjectID);
        }

        public static void SendFormattedEvent(int iPriority, int iCat, int iPnlNo, DateTime EDate, int iNumber, int iFacno, long iBadge, string sClass, string sDescription, string sName, bool bRespReq, int iSphere, int iTag, bool bPending, byte iStatus, bool bHasPhoto, bool bHasVideo, string sObjectID, DeviceType iDeviceType = DeviceType.Door)
        {
            caAlertData alert = new caAlertData();
            // The acknowledging operator starts as the empty Guid.
            string sAckOpr = Guid.Empty.ToString();
            alert.aPriority = iPriority;
            alert.aCat = iCat;
            alert.aPnlNo = iPnlNo;
            // The event date is always the current time; the EDate argument is ignored, and the
            // stored procedure may later replace the date.
            alert.aEDate = DateTime.Now;
            alert.aDeviceNo = iNumber;
            alert.aDeviceType = Convert.ToInt32(iDeviceType);
            alert.aFacNo = iFacno;
            alert.aBadge = iBadge;
            alert.aClass = sClass;
            alert.aDescription = sDescription;
            alert.aName = sName;
            alert.aAckOpr = sAckOpr;
            alert.aRespReq = bRespReq;
            alert.aServerId = iSphere;
            alert.aTag = iTag;
            alert.aPending = bPending;
            alert.aAckTStamp = Telratix.Common.MiscUtils.GetUTCOffset * -1;
            alert.aStatus = iStatus;
            alert.aHasPhoto = bHasPhoto;
            alert.aHasVideo = bHasVideo;
            alert.aSeqNo = Guid.NewGuid().ToString();
            alert.acaObjectID = sObjectID;
            alert.EventChangeType = caAlertData.ChangeType.New;
            //Event is auto acknowledged if it's not already acknowledged and is not marked for response AND
            //the auto ack system has been switched on AND
            if (!alert.aRespReq && ClientData.UseAutoAck() &&
                ClientData.AutoAckPriority() < alert.aPriority)
            {
                alert.aPending = false;   //Set Pending to false
                alert.aArch = alert.aArch | 0x0002;   //Force acknowledgement
            }
            // This bit depends only on the priority threshold, not on whether auto ack is on.
            if (ClientData.AutoAckPriority() < alert.aPriority)
                alert.aArch |= 0x4000;
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("Priority", DbType.Int32, alert.aPriority);
            paramList.AddParam("Cat", DbType.Int32, alert.aCat);
            paramList.AddParam("PnlNo", DbType.Int32, alert.aPnlNo);
            paramList.AddParam("EDate", DbType.DateTime, alert.aEDate);
            paramList.AddParam("DeviceNo", DbType.Int32, alert.aDeviceNo);
            // Status is stored as an event class id looked up from the status and category; 0 if
            // no row matches.
            paramList.AddParam("Status",DbType.Int32, GetEventClassID(alert.aStatus, alert.aCat));
            paramList.AddParam("Facno", DbType.Int32, alert.aFacNo);
            paramList.AddParam("Badge", DbType.Int64, alert.aBadge);            
            paramList.AddParam("Class", DbType.String, alert.aClass);
            paramList.AddParam("Description", DbType.String, alert.aDescription);
            paramList.AddParam("Name", DbType.String, alert.aName);
            paramList.AddParam("Arch", DbType.Int32, alert.aArch);
            paramList.AddParam("AckTStamp", DbType.String, alert.aAckTStamp);
            paramList.AddParam("Pending", DbType.Boolean, alert.aPending);
            paramList.AddParam("RespReq", DbType.Boolean, alert.aRespReq);
            paramList.AddParam("caObjectID", DbType.String, alert.acaObjectID.ToString());
            paramList.AddParam("Tag", DbType.Int32, alert.aTag);
            paramList.AddParam("HasPhoto", DbType.Boolean, Convert.ToByte(alert.aHasPhoto));
            paramList.AddParam("HasVideo", DbType.Boolean, Convert.ToByte(alert.aHasVideo));
            Guid y = Guid.Empty;
            // An empty Guid is sent; the stored procedure fills in the real sequence number that
            // is read back below.
            paramList.AddParam("SeqNo", DbType.String, y.ToString());
            paramList.AddParam("UTCOffSet", DbType.Int32, Telratix.Common.MiscUtils.GetUTCOffset);
            paramList.AddParam("EventCode", DbType.Int32, alert.aEventCode);
            paramList.AddParam("EventDesc", DbType.String, alert.aDescription);
            paramList.AddParam("Insert", DbType.Boolean, EventDispatcher.Subscriber.DataPumpType);//dTOD
            QueryParamList noInsertParams = new QueryParamList();
            // The copy is taken before AddNewEvent changes paramList, so a later retry starts from
            // the original values.
            noInsertParams = paramList.CloneMe();
            string sRes = ClientData.AddNewEvent(ref paramList);
            // An empty result means the insert succeeded; the values the procedure wrote back are
            // then copied into the alert before it is broadcast.
            if (string.IsNullOrEmpty(sRes))
            {
                alert.aEDate = (DateTime)paramList.Item("EDate").ParamValue;//changed to edate value in the paramlist updated by sp
                alert.aAckTStamp = DateTime.UtcNow.ToOADate();
                alert.UTCOffset = Convert.ToInt32(paramList.Item("UTCOffSet").ParamValue);
                alert.aSeqNo = "{" + paramList.Item("SeqNo").ParamValue.ToString() + "}";//changed to seqno value in the paramlist updated by sp
                if (!EventDispatcher.BroadcastAlert(alert))//currently only the main server accepts db execution(fails remotely to save record)
                {//if the persist method fails for the remote msserver
                    //to be saved into the database at the main server as it is the only one with access to the database
                    if (EventDispatcher.Subscriber.DataPumpType == 0)
                    {
                        noInsertParams.Item("Insert").ParamValue = 1;
                        ClientData.AddNewEvent(ref noInsertParams);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the EventClassID of the first row found, or 0 when the query returns no table or
        /// no rows.
        /// </summary>
        private static int GetEventClassID(int Status, int DeviceCode)
        {
            int ec = 0;
            DataSet ds = new DataSet();
            QueryParamList spParams = new QueryParamList();
            spParams.AddParam("@Status", DbType.Int32, Status);
            spParams.AddParam("@DeviceCode", DbType.Int32, DeviceCode);
            ds = ClientData.GetLiveEventResultSet("eventclassname", spParams);
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ec= Convert.ToInt32(ds.Tables[0].Rows[0]["EventClassID"]);
                }
            }
            return ec;
        }
    }//~end of class
}
