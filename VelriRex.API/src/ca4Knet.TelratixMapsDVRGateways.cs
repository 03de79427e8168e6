/*
 * Carries out API requests that change alarm-panel records (panels, areas, zones and relays),
 * facility map points, DVR servers and cameras, and gateways on the ca4Knet instance. Most record
 * updates follow one path: a lookup stored procedure checks that the record exists,
 * ClientData.GetData loads it as a BusinessLayerClass, the first row of its main table is edited,
 * and ClientData.SetData saves it and returns a string that is treated as the error text. The
 * area, zone and relay wrappers put that text into lastError and return 0 when it is empty and -1
 * otherwise, while the map, DVR server and gateway wrappers return 0 whatever happens and leave
 * the outcome only in lastError. Gateway insertion stores its settings in instance fields and then
 * starts a network device search, whose found-device event fills the shared discovered and
 * assigned gateway collections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using Telratix.NetworkUtils;

namespace VelriRex.API
{
    public partial class ca4Knet
    {
        #region TelratixPanel
        /// <summary>
        /// Updates the stored settings of an existing panel and returns a message for a failed
        /// check, the not-exists message when the lookup finds nothing, or the string returned by
        /// SetData.
        /// </summary>
        private string UpdateTELRATIXPanel(UInt16 pPanelType, string pPanelName, UInt16 pPanelNo,
            Boolean pEnable, string pSecurityCode, UInt16 pWorkstation, UInt16 pConnType, string pNetAddress)
        {
            // A null or empty security code is rejected before any database call.
            if (string.IsNullOrEmpty(pSecurityCode))
                return "Security code can not be empty";
            else
            {
                // Only connection type 1 requires pNetAddress to pass isValidIP; other types
                // accept any address text.
                if (pConnType == 1)
                    if (!isValidIP(pNetAddress))
                        return "Please enter valid ip address";
                string _result = string.Empty;
                QueryParamList SqlParams = new QueryParamList();
                SqlParams.AddParam("PnlID", DbType.Int32, pPanelNo);
                // This result set is used only as an existence check through MiscUtils.GotData;
                // the editable record is loaded separately below under a different parameter name.
                DataSet panelData = ClientData.GetResultSet("APIGetTelratixPanelObject", SqlParams);
                if (MiscUtils.GotData(panelData))
                {
                    // The same list is cleared and reused so that the business-object load sees
                    // only AlarmPanelID and not the PnlID used by the lookup.
                    SqlParams.Clear();
                    SqlParams.AddParam("AlarmPanelID", DbType.Int32, pPanelNo);
                    // GetData returns the editable business object whose WriteData holds the
                    // tables that SetData later saves.
                    BusinessLayerClass TelratixPanelObject = ClientData.GetData("TelratixPanel", SqlParams);
                    if (string.IsNullOrEmpty(_result) && TelratixPanelObject != null)
                    {
                        // The port follows the connection type: 1 gives 10081, 2 gives 8003, and
                        // any other type stores 0.
                        int portNo = 0;
                        if (pConnType == 1)
                            portNo = 10081;
                        else if (pConnType == 2)
                            portNo = 8003;
                        // Every field write targets row 0 of the main table, so the load must
                        // return the panel row; an empty table would throw at this index.
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["PanelName"] = pPanelName;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["PanelType"] = pPanelType;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["PortNumber"] = portNo;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["ConnectionType"] = pConnType;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["SocketAddress"] = pNetAddress;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["workstationID"] = pWorkstation;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["Enabled"] = pEnable;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["MasterProgramCode"] = pSecurityCode;
                        // The three PC security codes are reset to 0 on every update, whatever
                        // they held before.
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["PCSecurityCode_1"] = 0;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["PCSecurityCode_2"] = 0;
                        TelratixPanelObject.WriteData.Data.Tables[TelratixPanelObject.WriteData.MainTable].Rows[0]["PCSecurityCode_3"] = 0;
                        // The save's returned string is passed back unchanged as the method
                        // result.
                        _result = ClientData.SetData(TelratixPanelObject.WriteData);
                    }
                    return _result;
                }
                else
                    return "TELRATIX Panel not exists";
            }
        }


        #endregion

        #region TelratixArea
        /// <summary>
        /// Rejects a zero area number, then stores the message from UpdateTELRATIXArea in lastError
        /// and returns 0 when that message is null or empty and -1 otherwise.
        /// </summary>
        public int TELRATIXAreaOperation(UInt16 pTelratixPanelNo, UInt16 pAreaNo, string pAreaName, Boolean pIsConfigured, UInt16 pAreaType,
            UInt16 pManualCtrlPriv, Boolean pUseRelayCtrl, Boolean pUseAccessCtrlPnl, UInt16 pPanelNo, UInt16 pRelayNo)
        {
            // pAreaNo is unsigned, so this test catches only 0; it fails fast with -1 without
            // touching the database.
            if (pAreaNo <= 0)
            {
                lastError = "Area no must be greater than zero";
                return -1;
            }
            else
            {
                lastError = UpdateTELRATIXArea(pTelratixPanelNo, pAreaNo, pAreaName, pIsConfigured, pAreaType, pManualCtrlPriv, pUseRelayCtrl, pUseAccessCtrlPnl, pPanelNo, pRelayNo);
                return string.IsNullOrEmpty(lastError) ? 0 : -1;
            }
        }
        /// <summary>
        /// Applies the same lookup, load, edit and save sequence as the panel update to one area of
        /// a panel.
        /// </summary>
        private string UpdateTELRATIXArea(UInt16 pTelratixPanelNo, UInt16 pAreaNo, string pAreaName, Boolean pIsConfigured
            , UInt16 pAreaType, UInt16 pManualCtrlPriv, Boolean pUseRelayCtrl, Boolean pUseAccessCtrlPnl, UInt16 pPanelNo, UInt16 pRelayNo)
        {
            string _result = string.Empty;
            QueryParamList SqlParams = new QueryParamList();
            // The same two parameters, AlarmPanelID and AreaNumber, serve both the existence
            // lookup and the business-object load, so the list is not cleared between the two
            // calls.
            SqlParams.AddParam("AlarmPanelID", DbType.Int16, pTelratixPanelNo);
            SqlParams.AddParam("AreaNumber", DbType.Int16, pAreaNo);
            DataSet AreaData = ClientData.GetResultSet("APInapcoareaspecificlookup", SqlParams);
            if (MiscUtils.GotData(AreaData))
            {
                BusinessLayerClass TelratixAreaObject = ClientData.GetData("TelratixArea", SqlParams);
                if (string.IsNullOrEmpty(_result) && TelratixAreaObject != null)
                {
                    // Only row 0 of the loaded main table is edited, and the relay-control panel
                    // and relay numbers are stored as given whatever pUseRelayCtrl holds.
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["AreaName"] = pAreaName;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["AreaConfigured"] = pIsConfigured;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["alarmAreaType"] = pAreaType;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["manualpriv"] = pManualCtrlPriv;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["UseRelayControl"] = pUseRelayCtrl;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["IsAccessControlPanel"] = pUseAccessCtrlPnl;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["RelayControlPanel"] = pPanelNo;
                    TelratixAreaObject.WriteData.Data.Tables[TelratixAreaObject.WriteData.MainTable].Rows[0]["RelayControlRelay"] = pRelayNo;
                    _result = ClientData.SetData(TelratixAreaObject.WriteData);
                }
                return _result;
            }
            else
                return "TELRATIX Area not exists";
        }
        #endregion

        #region TELRATIXZone

        /// <summary>
        /// Zone wrapper: the update's message goes to lastError, and the method returns 0 when that
        /// message is null or empty and -1 otherwise.
        /// </summary>
        public int NAPCOzoneOperation(UInt16 pTelratixPanelNo, UInt16 pZoneNo, string pZoneName, UInt16 pAreaNo, Boolean pIsConfigured)
        {
            lastError = UpdateTELRATIXAzone(pTelratixPanelNo, pZoneNo, pZoneName, pAreaNo, pIsConfigured);
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Updates the name and configured flag of one zone, identified by its panel number and
        /// zone number.
        /// </summary>
        private string UpdateTELRATIXAzone(UInt16 pTelratixPanelNo, UInt16 pZoneNo, string pZoneName, UInt16 pAreaNo, Boolean pIsConfigured)
        {
            string _result = string.Empty;
            QueryParamList SqlParams = new QueryParamList();
            // The lookup keys the panel as PnlID while the load below keys it as AlarmPanelID,
            // which is why the list is cleared and rebuilt between the two calls.
            SqlParams.AddParam("PnlID", DbType.Int16, pTelratixPanelNo);
            SqlParams.AddParam("ZoneNumber", DbType.Int16, pZoneNo);
            DataSet ZoneData = ClientData.GetResultSet("APIGetTelratixZoneObject", SqlParams);
            if (MiscUtils.GotData(ZoneData))
            {
                SqlParams.Clear();
                SqlParams.AddParam("AlarmPanelID", DbType.Int16, pTelratixPanelNo);
                SqlParams.AddParam("ZoneNumber", DbType.Int16, pZoneNo);
                BusinessLayerClass TelratixZoneObject = ClientData.GetData("TelratixZone", SqlParams);
                if (string.IsNullOrEmpty(_result) && TelratixZoneObject != null)
                {
                    // Only ZoneName and ZoneConfigured change on row 0 of the main table.
                    TelratixZoneObject.WriteData.Data.Tables[TelratixZoneObject.WriteData.MainTable].Rows[0]["ZoneName"] = pZoneName;
                    TelratixZoneObject.WriteData.Data.Tables[TelratixZoneObject.WriteData.MainTable].Rows[0]["ZoneConfigured"] = pIsConfigured;
                    _result = ClientData.SetData(TelratixZoneObject.WriteData);
                }

                return _result;
            }
            else
                return "TELRATIX Zone not exists";
        }
        #endregion

        #region TelratixRelay

        /// <summary>
        /// Relay wrapper: the update's message goes to lastError, and the method returns 0 when
        /// that message is null or empty and -1 otherwise.
        /// </summary>
        public int TELRATIXRelayOperation(UInt16 pTelratixPanelNo, UInt16 pRelayNo, string pRelayName, Boolean pIsConfigured)
        {
            lastError = UpdateTELRATIXRelay(pTelratixPanelNo, pRelayNo, pRelayName, pIsConfigured);
            return string.IsNullOrEmpty(lastError) ? 0 : -1;
        }
        /// <summary>
        /// Renames a relay and sets its configured flag, following the same lookup,
        /// clear-and-reload, edit and save order as the zone update.
        /// </summary>
        private string UpdateTELRATIXRelay(UInt16 pTelratixPanelNo, UInt16 pRelayNo, string pRelayName, Boolean pIsConfigured)
        {
            string _result = string.Empty;
            QueryParamList SqlParams = new QueryParamList();
            SqlParams.AddParam("PnlID", DbType.Int16, pTelratixPanelNo);
            SqlParams.AddParam("RelayNumber", DbType.Int16, pRelayNo);
            DataSet RelayData = ClientData.GetResultSet("APIGetTelratixRelayObject", SqlParams);
            if (MiscUtils.GotData(RelayData))
            {
                SqlParams.Clear();
                SqlParams.AddParam("AlarmPanelID", DbType.Int16, pTelratixPanelNo);
                SqlParams.AddParam("RelayNumber", DbType.Int16, pRelayNo);
                BusinessLayerClass TelratixRelayObject = ClientData.GetData("TelratixRelay", SqlParams);
                if (string.IsNullOrEmpty(_result) && TelratixRelayObject != null)
                {
                    TelratixRelayObject.WriteData.Data.Tables[TelratixRelayObject.WriteData.MainTable].Rows[0]["RelayConfigured"] = pIsConfigured;
                    TelratixRelayObject.WriteData.Data.Tables[TelratixRelayObject.WriteData.MainTable].Rows[0]["RelayName"] = pRelayName;
                    _result = ClientData.SetData(TelratixRelayObject.WriteData);
                }

                return _result;
            }
            else
                return "Relay not exists";
        }
        #endregion

        #region FacilityMapPoint

        /// <summary>
        /// Dispatches on pOperation compared with the Operation enum values. An unmatched value
        /// leaves lastError unchanged, and the return is 0 in every case, so callers must read
        /// lastError to learn the outcome.
        /// </summary>
        public int FacilityMapPointOperation(UInt16 pMapID, UInt16 pPanelNo, UInt16 pMapDeviecType, UInt16 pDeviceNo, float pPointX, float pPointY, UInt16 pOperation)
        {
            switch (pOperation)
            {
                case (int)Operation.Addnew:
                    lastError = InsertFacilityMapPoint(pMapID, pPanelNo, pMapDeviecType, pDeviceNo, pPointX, pPointY);
                    break;
                case (int)Operation.Delete:
                    lastError = DeleteFacilityMapPoint(pMapID, pPanelNo, pMapDeviecType, pDeviceNo);
                    break;
                case (int)Operation.Edit:
                    lastError = UpdateFacilityMapPoint(pMapID, pPanelNo, pMapDeviecType, pDeviceNo, pPointX, pPointY);
                    break;

            }
            return 0;
        }
        /// <summary>
        /// Adds a device point to a map unless a point with the same map, panel, device type and
        /// device number already exists. Returns null when the map object cannot be loaded, the
        /// duplicate message when a match is found, or the string returned by SetData.
        /// </summary>
        private string InsertFacilityMapPoint(UInt16 pMapID, UInt16 pPanelNo, UInt16 pMapDeviecType, UInt16 pDeviceNo, float pPointX, float pPointY)
        {
            string _result = null;
            QueryParamList SqlParams = new QueryParamList();
            SqlParams.AddParam("MapId", DbType.Int16, pMapID);
            // The whole FacilityMaps object for the map is loaded; its FacilityMapPoints table is
            // searched and extended in memory, and one SetData call then saves it.
            BusinessLayerClass FacilityMapObject = ClientData.GetData("FacilityMaps", SqlParams);
            if (FacilityMapObject != null && FacilityMapObject.BusinessLayerOk)
            {
                // Flags the MapPointId field entry as an identity before the new row is added; the
                // delete path does not set this flag.
                foreach (FieldObj field in FacilityMapObject.WriteData.FieldList)
                {
                    if (field.FieldName == "MapPointId")
                        field.Identity = true;
                }
                System.Data.DataTable dt = FacilityMapObject.WriteData.Data.Tables["FacilityMapPoints"];
                foreach (DataRow row in dt.Rows)
                {
                    // A point is identified by the combination of MapId, PanelNo, Type and DevNo,
                    // each read through MiscUtils.CheckIntNull, and all four must match.
                    if ((MiscUtils.CheckIntNull("MapId", row).Equals((int)pMapID) &&
                        MiscUtils.CheckIntNull("PanelNo", row).Equals((int)pPanelNo) &&
                        MiscUtils.CheckIntNull("Type", row).Equals((int)pMapDeviecType) &&
                        MiscUtils.CheckIntNull("DevNo", row).Equals((int)pDeviceNo)))
                    {
                        _result = "Device is exists in this map";
                        break;
                    }
                }
                if (string.IsNullOrEmpty(_result))
                {
                    // NewRow only creates a row with the table's schema; the row joins the table,
                    // and so the save, only at Rows.Add.
                    DataRow rw = dt.NewRow();
                    rw["MapId"] = pMapID;
                    rw["Type"] = pMapDeviecType;
                    rw["PanelNo"] = pPanelNo;
                    rw["DevNo"] = pDeviceNo;
                    rw["PtX"] = pPointX;
                    rw["PtY"] = pPointY;
                    dt.Rows.Add(rw);
                    _result = ClientData.SetData(FacilityMapObject.WriteData);
                }
            }
            
            return _result;
        }

        /// <summary>
        /// Removes the map point that matches the four identifying columns and saves the map
        /// object, returning null when the map cannot be loaded.
        /// </summary>
        private string DeleteFacilityMapPoint(UInt16 pMapID, UInt16 pPanelNo, UInt16 pMapDeviecType, UInt16 pDeviceNo)
        {
            string _result = null;
            QueryParamList SqlParams = new QueryParamList();
            SqlParams.AddParam("MapId", DbType.Int16, pMapID);
            BusinessLayerClass FacilityMapObject = ClientData.GetData("FacilityMaps", SqlParams);
            if (FacilityMapObject != null && FacilityMapObject.BusinessLayerOk)
            {
                System.Data.DataTable dt = FacilityMapObject.WriteData.Data.Tables["FacilityMapPoints"];
                // Each non-matching row sets the not-found message, and a match clears it, marks
                // the row deleted and stops the loop, so the message remains only when rows exist
                // and none of them matched.
                foreach (DataRow row in dt.Rows)
                {
                    if ((MiscUtils.CheckIntNull("MapId", row).Equals((int)pMapID) &&
                        MiscUtils.CheckIntNull("PanelNo", row).Equals((int)pPanelNo) &&
                        MiscUtils.CheckIntNull("Type", row).Equals((int)pMapDeviecType) &&
                        MiscUtils.CheckIntNull("DevNo", row).Equals((int)pDeviceNo)))
                    {
                        _result = null;
                        // Delete marks the row as deleted, or removes it outright if it was newly
                        // added; the change reaches the database only through the SetData call
                        // below.
                        row.Delete();
                        break;
                    }
                    else
                        _result = "Device is not exists in this Map";
                }
                if (string.IsNullOrEmpty(_result))
                    _result = ClientData.SetData(FacilityMapObject.WriteData);
            }
            return _result;
        }

        /// <summary>
        /// Moves an existing point by deleting the matching row and adding a replacement row with
        /// the same identifying columns and the new coordinates, then saves once.
        /// </summary>
        private string UpdateFacilityMapPoint(UInt16 pMapID, UInt16 pPanelNo, UInt16 pMapDeviecType, UInt16 pDeviceNo, float pPointX, float pPointY)
        {
            string _result = null;
            QueryParamList SqlParams = new QueryParamList();
            SqlParams.AddParam("MapId", DbType.Int16, pMapID);
            BusinessLayerClass FacilityMapObject = ClientData.GetData("FacilityMaps", SqlParams);
            if (FacilityMapObject != null && FacilityMapObject.BusinessLayerOk)
            {
                foreach (FieldObj field in FacilityMapObject.WriteData.FieldList)
                {
                    if (field.FieldName == "MapPointId")
                        field.Identity = true;
                }
                System.Data.DataTable dt = FacilityMapObject.WriteData.Data.Tables["FacilityMapPoints"];
                foreach (DataRow row in dt.Rows)
                {
                    if ((MiscUtils.CheckIntNull("MapId", row).Equals((int)pMapID) &&
                        MiscUtils.CheckIntNull("PanelNo", row).Equals((int)pPanelNo) &&
                        MiscUtils.CheckIntNull("Type", row).Equals((int)pMapDeviecType) &&
                        MiscUtils.CheckIntNull("DevNo", row).Equals((int)pDeviceNo)))
                    {
                        // The break right after Rows.Add ends the enumeration as soon as the table
                        // has changed.
                        _result = null;
                        row.Delete();
                        DataRow rw = dt.NewRow();
                        rw["MapId"] = pMapID;
                        rw["Type"] = pMapDeviecType;
                        rw["PanelNo"] = pPanelNo;
                        rw["DevNo"] = pDeviceNo;
                        rw["PtX"] = pPointX;
                        rw["PtY"] = pPointY;
                        dt.Rows.Add(rw);
                        break;
                    }
                    else
                        _result = "Device is not exists in this Map";
                }
                // As in the delete path, the save runs only when _result is null or empty after
                // the scan.
                if (string.IsNullOrEmpty(_result))
                    _result = ClientData.SetData(FacilityMapObject.WriteData);
            }
            return _result;
        }

        #endregion

        #region DVRServer

        /// <summary>
        /// Maps the Operation enum to the numeric codes that InsertEditDelDVRServer expects (Addnew
        /// to 1, Edit to 2, Delete to 3) and returns 0 whatever the outcome, leaving the message in
        /// lastError.
        /// </summary>
        public int DVRServerOperation(UInt16 pDVRServerType, string pDVRServerIP, Boolean pIsEnabled, string pDVRServrName,
            Guid pDVRServerID, UInt16 pDVRServerTimeZone, string pDVRUserName, string pPassword, Boolean pNotification, UInt16 pOperation)
        {
            switch (pOperation)
            {
                case (int)Operation.Addnew:
                    lastError = InsertEditDelDVRServer(pDVRServerType, pDVRServerIP, pIsEnabled, pDVRServrName,
            pDVRServerID, pDVRServerTimeZone, pDVRUserName, pPassword, pNotification, 1);
                    break;
                case (int)Operation.Delete:
                    lastError = InsertEditDelDVRServer(pDVRServerType, pDVRServerIP, pIsEnabled, pDVRServrName,
            pDVRServerID, pDVRServerTimeZone, pDVRUserName, pPassword, pNotification, 3);
                    break;
                case (int)Operation.Edit:
                    lastError = InsertEditDelDVRServer(pDVRServerType, pDVRServerIP, pIsEnabled, pDVRServrName,
            pDVRServerID, pDVRServerTimeZone, pDVRUserName, pPassword, pNotification, 2);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Adds, edits or deletes a DVR server through the DVRDataUpdate procedure, passing
        /// pOperationType 1, 2 or 3 as its Type parameter. Returns null without any database call
        /// when the IP, name, user name or password is null or empty; otherwise returns an early
        /// check message or the error text that ClientData fills.
        /// </summary>
        private string InsertEditDelDVRServer(UInt16 pDVRServerType, string pDVRServerIP, Boolean pIsEnabled, string pDVRServrName,
            Guid pDVRServerID, UInt16 pDVRServerTimeZone, string pDVRUserName, string pPassword, Boolean pNotification, int pOperationType)
        {
            string _result = null;
            bool ipExists = false;
            if (!string.IsNullOrEmpty(pDVRServerIP) && !string.IsNullOrEmpty(pDVRServrName) && !string.IsNullOrEmpty(pDVRUserName) &&
                !string.IsNullOrEmpty(pPassword) && !string.IsNullOrEmpty(pDVRServerTimeZone.ToString()))
            {
                Guid id;
                id = new Guid();
                // An all-zero ID is replaced by a freshly generated GUID, and any other value
                // identifies the server as given.
                if (string.Equals(pDVRServerID.ToString(), Guid.Empty.ToString()))
                    id = Guid.NewGuid();
                else
                    id = pDVRServerID;

                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("ServerIP", DbType.String, pDVRServerIP);
                qpl.AddParam("ServerName", DbType.String, pDVRServrName);
                qpl.AddParam("UID", DbType.String, pDVRUserName);
                // The password is encrypted before being passed; if encryption throws,
                // EncryptDVRPassword returns null and null is sent as PWD.
                qpl.AddParam("PWD", DbType.String, EncryptDVRPassword(pPassword, true));
                qpl.AddParam("Enabled", DbType.Boolean, pIsEnabled);
                qpl.AddParam("NotifyEnabled", DbType.Boolean, pNotification);
                qpl.AddParam("DVRVendor", DbType.Int32, pDVRServerType);
                qpl.AddParam("Type", DbType.Int32, pOperationType);
                qpl.AddParam("DVRID", DbType.String, id.ToString());
                qpl.AddParam("ZoneID", DbType.Int32, pDVRServerTimeZone);
                // The operator and workstation come from ClientData's current session and travel
                // with every add, edit or delete.
                qpl.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                qpl.AddParam("LastWorkStation", DbType.String, ClientData.WorkStationName);

                // Only an add checks the license limit and looks for a duplicate IP, and each
                // check returns early, before DVRDataUpdate runs.
                if (pOperationType == 1)
                {
                    // CheckLicenseLimit reports through the ref parameter, and a non-empty message
                    // stops the add.
                    ClientData.CheckLicenseLimit("DVRConfigCount", ref _result);
                    if (!string.IsNullOrEmpty(_result))
                        return _result;

                    // The raw IP string is checked with DVRServerIPExists; a match returns "Ip
                    // Exists" and nothing is written.
                    ipExists = ClientData.DVRServerIPExists(pDVRServerIP);
                    if (ipExists)
                    {
                        return "Ip Exists";
                    }
                }

                if (pOperationType == 1 || pOperationType == 2)
                {
                    // Any error from the procedure comes back through the ref parameter; the
                    // returned dataset is not used.
                    ClientData.GetResultSet("DVRDataUpdate", qpl, ref _result);
                    if (string.IsNullOrEmpty(_result) && pOperationType == 1)
                    {
                        // On a successful add, the server's GUID is passed to AddToPartitionNoId;
                        // edits skip this step.
                        AddToPartitionNoId(id);
                    }
                }
                else
                {
                    // Every other code, which from the wrapper can only be 3, runs the same
                    // procedure and then clears the partition entries for the server and for each
                    // of its cameras.
                    ClientData.GetResultSet("DVRDataUpdate", qpl, ref _result);
                    if (string.IsNullOrEmpty(_result) && pOperationType == 3)
                    {
                        qpl.Clear();
                        qpl.AddParam("caObjectID", DbType.Guid, id);
                        // Partition removal is keyed by caObjectID, and the server's own ID is
                        // removed first.
                        ClientData.DeletePartition(qpl, false);
                        qpl.Clear();
                        qpl.AddParam("ServerID", DbType.Guid, id);
                        // Cameras are found by ServerID after the server update call, and the
                        // caObjectID in each row is used to delete that camera's partition entry.
                        DataSet dsResult = ClientData.GetResultSet("APIdvrcameralookup", qpl);
                        if (MiscUtils.GotData(dsResult))
                        {
                            foreach (DataRow dr in dsResult.Tables[0].Rows)
                            {
                                qpl.Clear();
                                qpl.AddParam("caObjectID", DbType.Guid, dr["caObjectID"]);
                                ClientData.DeletePartition(qpl, false);
                            }
                        }
                    }
                }


            }
            return _result;
        }
        /// <summary>
        /// Wraps DVREncryptionHelper.EncryptDecryptData, with encrypt choosing the direction; any
        /// exception yields null instead of propagating.
        /// </summary>
        private string EncryptDVRPassword(string Pwd, bool encrypt)
        {
            try
            {
                return DVREncryptionHelper.EncryptDecryptData(Pwd, encrypt);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region DVRCamera
        public int DVRCameraOperation(string pDVRServerID, UInt16 pCameraNo, string pCameraName, Boolean pEnabledNotification,
            UInt16 pCameraTimeScheduleNo, UInt16 pCameraPriority, UInt16 pOperation)
        {
            switch (pOperation)
            {
                case (int)Operation.Addnew:
                    break;
                case (int)Operation.Delete:
                    break;
                case (int)Operation.Edit:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Adds a camera under a DVR server through DVRCameraUpdate with a newly generated
        /// caObjectID and, on success, registers that ID with AddToPartitionNoId. Returns null or
        /// the error text that ClientData sets through the ref parameter.
        /// </summary>
        private string InsertDVRCamera(string pDVRServerID, UInt16 pCameraNo, string pCameraName, Boolean pEnabledNotification,
            UInt16 pCameraTimeScheduleNo, UInt16 pCameraPriority)
        {
            string _result = null;
            Guid id;
            id = new Guid();
            id = Guid.NewGuid();
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("DVRCameraID", DbType.Int32, pCameraNo);
            qpl.AddParam("DVRServerID", DbType.String, pDVRServerID);
            qpl.AddParam("CameraName", DbType.String, pCameraName);
            qpl.AddParam("TzNum", DbType.Int32, pCameraTimeScheduleNo);
            qpl.AddParam("EnabledNotification", DbType.Boolean, pEnabledNotification);
            qpl.AddParam("Priority", DbType.Int32, pCameraPriority);
            qpl.AddParam("caObjectID", DbType.Guid, id);
            qpl.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            qpl.AddParam("LastWorkStation", DbType.String, ClientData.WorkStationName);
            // VendorCameraID is always passed as null from this method.
            qpl.AddParam("VendorCameraID", DbType.String, null);
            ClientData.GetResultSet("DVRCameraUpdate", qpl, ref _result);
            if (string.IsNullOrEmpty(_result))
            {
                AddToPartitionNoId(id);
            }
            return _result;
        }
        #endregion

        #region Gateway
        /// <summary>
        /// Records pOperation in GatewayOperationType before dispatching, then stores the chosen
        /// routine's message in lastError; the return value is 0 in every case.
        /// </summary>
        public int GatewayOperation(string pHostIPAddress, UInt16 pComServer, UInt16 pComPort, string pGatewayPassword, string pMACAddress, UInt16 pTimeZone, UInt16 pOperation)
        {
            GatewayOperationType = pOperation;
            switch (pOperation)
            {
                case (int)Operation.Addnew:
                    lastError = InsertGateway(pHostIPAddress, pComServer, pComPort, pGatewayPassword, pTimeZone, pMACAddress);
                    break;
                case (int)Operation.Delete:
                    lastError = RemoveSelectedGateway(pComServer, pComPort);
                    break;
                case (int)Operation.Edit:
                    lastError = ReplaceSelectedGateway(pHostIPAddress, pComServer, pComPort, pGatewayPassword, pTimeZone, pMACAddress);
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Starts a device search seeded from the host IP. Handlers are detached from any previous
        /// finder before it is replaced, the discovered and assigned gateway collections and the
        /// task list are reset to empty, and only then is the new finder started, so results from
        /// this search land in fresh collections.
        /// </summary>
        private void DiscoverGateway(string pHostIPAddress)
        {
            string[] first = pHostIPAddress.Split('.');
            byte[] second = new byte[4];
            for (int i = 0; i < first.Length; i++)
            {
                second[i] = Convert.ToByte(Convert.ToInt32(first[i]));
            }
            if (_deviceFinder != null)
            {
                // Detaching from the old finder stops its events from reaching this instance's
                // handlers once it is replaced.
                _deviceFinder.LormerioDeviceFound -= _deviceFinder_LormerioDeviceFound;
                _deviceFinder.SearchComplete -= _deviceFinder_SearchComplete;
            }
            _deviceFinder = new LormerioFullDeviceFinder(second[0], second[1], true);
            // Removing each handler before adding it keeps exactly one subscription per event on
            // the new finder.
            _deviceFinder.LormerioDeviceFound -= _deviceFinder_LormerioDeviceFound;
            _deviceFinder.LormerioDeviceFound += _deviceFinder_LormerioDeviceFound;
            _deviceFinder.SearchComplete -= _deviceFinder_SearchComplete;
            _deviceFinder.SearchComplete += _deviceFinder_SearchComplete;
            _discoveredgateways = new ThreadSafeGateways();
            _assignedgateways = new ThreadSafeGateways();
            tasklist = new List<Task>();
            _deviceFinder.Start();
        }
        /// <summary>
        /// Checks that the IP is valid and that pComPort is among the unassigned ports of
        /// pComServer, stores the gateway settings in instance fields, then starts discovery.
        /// Returns a message on a failed check, or an empty string once discovery has started;
        /// devices are reported through the finder's events and not through this return value.
        /// </summary>
        private string InsertGateway(string pHostIPAddress, UInt16 pComServer, UInt16 pComPort, string pGatewayPassword, UInt16 pTimeZone, string pMACAddress)
        {
            if (!isValidIP(pHostIPAddress))
                return "Enter valid IP Address";
            else
            {
                DataSet comPorts = ClientData.GetUnAssignedComPorts(pComServer);
                // When no unassigned ports come back, the requested port cannot be available.
                if (!MiscUtils.GotData(comPorts))
                    return "ComPort not available";
                if (MiscUtils.GotData(comPorts))
                {
                    bool portAvailable = false;
                    foreach (DataRow dr in comPorts.Tables[0].Rows)
                    {
                        // The requested port is available when a row's ComPort column equals its
                        // number.
                        if (MiscUtils.CheckIntNull("ComPort", dr).Equals((int)pComPort))
                        {
                            portAvailable = true;
                            break;
                        }
                    }
                    if (!portAvailable)
                        return "ComPort not available";
                }
                // DiscoverGateway receives only the IP, and the other gateway settings stay in the
                // instance fields set here.
                Workstaion = pComServer;
                Comport = pComPort;
                Password = pGatewayPassword;
                TimeZone = pTimeZone;
                MACAddress = pMACAddress;
                DiscoverGateway(pHostIPAddress);
                return "";

            }
        }
        /// <summary>
        /// Handles each device the finder reports, comparing MAC addresses case-insensitively by
        /// upper-casing both sides.
        /// </summary>
        private void _deviceFinder_LormerioDeviceFound(object sender, DeviceFoundEventArgs e)
        {
            // Any exception inside the handler is caught and discarded, so none propagates back to
            // the finder that raised the event.
            try
            {

                if (e.Device == null)
                    return;

                ThreadSafeGateway news = null;

                if (_assignedgateways != null)
                {
                    // A device already in the assigned collection is matched by MAC address;
                    // FirstOrDefault yields null when none matches or the collection is empty.
                    news = _assignedgateways.Where(cg => cg.MACAddress.ToUpper() == e.Device.MacAddress.ToString().ToUpper()).FirstOrDefault();
                }
                if (news == null)
                {
                    var exists = false;

                    var g = new ThreadSafeGateway(e.Device);

                    // Discovered gateways are scanned by MAC address so that a device reported
                    // several times is added only once.
                    foreach (var s in _discoveredgateways)
                    {
                        if (s.MACAddress.ToUpper() == g.MACAddress.ToUpper())
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        AddToDiscoverGateways(g);
                    }
                }
                else
                {
                    // For an assigned gateway, the IP is written back through UpdateIPAddress only
                    // when it has changed.
                    if (news.IPAddress != e.Device.ActualIpAddress.ToString())
                    {
                        news.UpdateIPAddress(e.Device.ActualIpAddress.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
