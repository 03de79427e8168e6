/*
 * Reads DVR notification server lists and writes alert events through the static ClientData data
 * layer. Each server query first sets ClientData.ClientAppType to CASDAL and then runs a stored
 * procedure call built as a text string. WriteToEventDatabase copies an alert's fields into a
 * parameter list and submits it. On success it copies the returned sequence number back into the
 * caller's alert.
 */
using VelriRex.KnownObjects;
using System;
using System.Data;
using VelriRex.Messaging;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.DVR.VideoProc
{
    public class DVRVideoController
    {
        /// <summary>
        /// The fixed argument list for the query that returns the full server list; the vendor
        /// overload builds its own string instead.
        /// </summary>
        private const string _CVNotificationServers = "ca_sp_DVRNotification 0,4,0,0";

        #region --- Methods ---

        /// <summary>
        /// Obtains the DVR notification servers.
        /// </summary>
        /// <returns>The search result in the DataSet.</returns>
        public static DataSet GetDVRNotificationServers()
        {
            // The app type is set on the static ClientData before each query, so this call runs as
            // CASDAL whatever an earlier caller left there.
            ClientData.ClientAppType = (ClientAppType)Convert.ToInt16(ClientAppType.CASDAL);
            return ClientData.SqlQuery(_CVNotificationServers);
        }

        /// <summary>
        /// Obtains the DVR notification servers for a particular vendor.
        /// </summary>
        /// <param name="vendorId">Vendor ID: Defined in DVR.Base:DVRTYPES enum</param>
        /// <returns>The search result in the DataSet.</returns>
        public static DataSet GetDVRNotificationServers(Int32 vendorId)
        {
            ClientData.ClientAppType = (ClientAppType)Convert.ToInt16(ClientAppType.CASDAL);
            // The vendor ID is appended as text as the last of the four arguments; for vendorId 3
            // the call reads ca_sp_DVRNotification 0,1,0,3.
            return ClientData.SqlQuery("ca_sp_DVRNotification 0,1,0," + vendorId.ToString());
        }

        /// <summary>
        /// Added for DVR. This function writes to event table
        /// </summary>
        public string WriteToEventDatabase(ref caAlertData alertData, int insert)
        {
            // Returns the AddNewEvent result unchanged. Only an empty or null result counts as
            // success, and only then is aSeqNo on the caller's alert replaced. The insert flag is
            // passed through as the Insert parameter.
            string retVal = string.Empty;
            QueryParamList paramArray = new QueryParamList();
            paramArray.AddParam("Priority", DbType.Int32, alertData.aPriority);
            paramArray.AddParam("Cat", DbType.Int32, alertData.aCat);
            paramArray.AddParam("PnlNo", DbType.Int32, alertData.aPnlNo);
            paramArray.AddParam("EDate", DbType.String, alertData.aEDate.ToString());
            paramArray.AddParam("DeviceNo", DbType.Int32, alertData.aDeviceNo);
            paramArray.AddParam("Status", DbType.Int32, alertData.aStatus);
            paramArray.AddParam("Facno", DbType.Int32, alertData.aFacNo);
            paramArray.AddParam("Badge", DbType.Int64, alertData.aBadge);
            paramArray.AddParam("Class", DbType.String, alertData.aClass);
            paramArray.AddParam("Description", DbType.String, alertData.aDescription);
            paramArray.AddParam("Name", DbType.String, alertData.aName);
            paramArray.AddParam("Arch", DbType.Int32, alertData.aArch);
            paramArray.AddParam("AckTStamp", DbType.String, alertData.aAckTStamp.ToString());
            paramArray.AddParam("Pending", DbType.Boolean, alertData.aPending);
            paramArray.AddParam("RespReq", DbType.Boolean, alertData.aRespReq);
            paramArray.AddParam("caObjectID", DbType.String, alertData.acaObjectID.ToString());
            paramArray.AddParam("Tag", DbType.Int32, alertData.aTag);
            paramArray.AddParam("HasPhoto", DbType.Boolean, Convert.ToByte(alertData.aHasPhoto));
            paramArray.AddParam("HasVideo", DbType.Boolean, Convert.ToByte(alertData.aHasVideo));
            // SeqNo is sent with a fixed value; the list is passed by ref so the value left in it
            // can be read back after the call.
            paramArray.AddParam("SeqNo", DbType.String, Guid.Empty.ToString());
            paramArray.AddParam("utcoffset", DbType.Int32, alertData.UTCOffset);
            paramArray.AddParam("EventCode", DbType.Int32, alertData.aEventCode);
            paramArray.AddParam("EventDesc", DbType.String, alertData.aDescription);
            paramArray.AddParam("Insert", DbType.Boolean, insert);
            retVal = ClientData.AddNewEvent(ref paramArray);
            if (String.IsNullOrEmpty(retVal))
            {
                QueryParamObj returnParam = paramArray.Item("SeqNo");
                // The value read back is wrapped in braces, so a returned 1234 is stored as
                // {1234}.
                alertData.aSeqNo = "{" + returnParam.ParamValue.ToString() + "}";
            }
            return retVal;
        }
        #endregion
    }
}
