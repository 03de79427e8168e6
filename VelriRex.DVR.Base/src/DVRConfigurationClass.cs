/*
 * Implements the configuration side of the recorder module on top of ClientData. Most read methods
 * build a QueryParamList, run a named result set, log any error text or exception through
 * WriteToEventLog, and return the first table or null. Save methods report success as an empty
 * error message. SaveDVRCameraList combines a camera read, one save per camera, and a partition
 * insert for cameras that did not exist before the save. The instance holds one EnableDVRControls
 * object that IsDVRControlEnabled rewrites on every call, while the connection and edit-mode
 * properties are plain storage.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

using VelriRex.KnownObjects;
using System.Collections.Specialized;


namespace VelriRex.DVR.Base
{
    public class DVRConfigurationClass : IDVRInterface
    {

        private bool Result = true;
        private string caLiveServer;
        private string caLiveDatabase;
        private string caConnectionString;
        /// <summary>
        /// Shared by every IsDVRControlEnabled call on this instance: the same object is returned
        /// each time, so a reference kept from an earlier call shows the flags set by the latest
        /// one.
        /// </summary>
        private EnableDVRControls _enableControls = new EnableDVRControls();
        private bool isEditMode;

        public string LiveServer
        {
            get { return caLiveServer; }
            set { caLiveServer = value; }
        }
        public string LiveDatabase
        {
            get { return caLiveDatabase; }
            set { caLiveDatabase = value; }
        }
        public string connectionstring
        {
            get { return caConnectionString; }
            set { caConnectionString = value; }
        }
        public bool IsEditMode
        {
            get { return isEditMode; }
            set { isEditMode = value; }
        }

        public string WorkstationName { get; set; }


        /// <summary>
        /// Resets both flags to true and then clears them per vendor, so values from an earlier
        /// call never carry over. Vendor values not in the switch, such as DVRTYPES.PELCO (5) or
        /// any int outside the enum, keep both flags on, and the cast from int never throws.
        /// Example: 3 gives both flags false, while 6 clears only EnableForceRecording and leaves
        /// EnablePTZPreset true.
        /// </summary>
        public EnableDVRControls IsDVRControlEnabled(Int32 dvrvendor)
        {
            _enableControls.EnableForceRecording = true;
            _enableControls.EnablePTZPreset = true;
            switch ((DVRTYPES)dvrvendor)
            {
                case DVRTYPES.HITRON:
                    _enableControls.EnableForceRecording = false;
                    _enableControls.EnablePTZPreset = false;
                    break;
                case DVRTYPES.MILESTONE:
                case DVRTYPES.DSCONNEX:
                case DVRTYPES.VIDEOINSIGHT:
                case DVRTYPES.EXACQVISION:
                case DVRTYPES.AVIGILON:
                    _enableControls.EnableForceRecording = false;
                    break;
                // These cases change nothing and leave both flags true, just like unlisted vendor
                // values.
                case DVRTYPES.INTEGRAL:
                    break;
                case DVRTYPES.SALIENT:
                    break;
                case DVRTYPES.AVENTURA:
                    break;
                case DVRTYPES.PELCOVIDEOXP:
                    break;
                case DVRTYPES.LUXRIOT:
                    break;
            }


            return _enableControls;

        }

      
        /// <summary>
        /// Loads Zone INformation
        /// </summary>
        /// <returns></returns>
        public DataTable LoadZoneInformation()
        {
            // Returns null when the zonelookup result set has no data. Unlike most readers here,
            // it passes no error message and catches nothing, so a failure inside ClientData
            // reaches the caller.
            DataTable dt = null;
            DataSet ds = ClientData.GetResultSet("zonelookup");
            if (MiscUtils.GotData(ds))
            {
                dt = ds.Tables[0];

            }
            return dt;
        }
        /// <summary>
        /// Encrypt Pwd
        /// </summary>
        /// <param name="Pwd"></param>
        /// <param name="encrypt"></param>
        /// <returns></returns>
        public string EncryptDVRPassword(string Pwd, bool encrypt)
        {
            // The encrypt flag is passed to DVREncryptionHelper unchanged; VideoClass calls this
            // with false on the stored Password column. Any exception is logged and turns into a
            // null result, so callers get null rather than an error.
            try
            {
                return DVREncryptionHelper.EncryptDecryptData(Pwd, encrypt);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "EncryptPwd");
            }
            return null;
        }

      
        /// <summary>
        /// Adds OperatorID and LastWorkStation to the caller's list before running DVRDataUpdate,
        /// so the passed QueryParamList is changed, and reusing it would add these two parameters a
        /// second time. Success means the call left errMsg empty; an error message or an exception
        /// is logged and gives false.
        /// </summary>
        public bool SaveDVRServers(QueryParamList qpl)
        {

            bool IsSuccess = false;
            String errMsg = String.Empty;
            try
            {
                qpl.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
                qpl.AddParam("LastWorkStation", System.Data.DbType.String, ClientData.WorkStationName);

                ClientData.GetResultSet("DVRDataUpdate", qpl, ref errMsg);
                IsSuccess = String.IsNullOrEmpty(errMsg);
                if (!IsSuccess)
                {
                    WriteToEventLog(new Exception(errMsg), "SaveDVRServers");
                }
               
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "SaveDVRServers");
            }
            return IsSuccess;
        }

        /// <summary>
        /// _fieldList needs at least five entries in this order: vendor id, category type, active
        /// flag, server text and operator number. Entries 0, 1, 2 and 4 go through Convert.ToInt32.
        /// A shorter list or a value that does not convert throws inside the try, is logged, and
        /// yields null. VideoClass.GetDVRServers passes vendor, 2, 0, "'000000'", 0.
        /// </summary>
        public DataTable GetDVRServers(ArrayList _fieldList)
        {
            DataTable dt = null;
            try
            {
                String errMsg = String.Empty;
                QueryParamList _queryparams = new QueryParamList();
                _queryparams.AddParam("IDvrVendor", DbType.Int32, Convert.ToInt32(_fieldList[0]));
                _queryparams.AddParam("CatType", DbType.Int32, Convert.ToInt32(_fieldList[1]));
                _queryparams.AddParam("isActive", DbType.Int32, Convert.ToInt32(_fieldList[2]));
                _queryparams.AddParam("DVRServer", DbType.String, _fieldList[3].ToString());
                _queryparams.AddParam("OperID", DbType.Int32, Convert.ToInt32(_fieldList[4]));
                _queryparams.AddParam("OperatorID", DbType.Guid,ClientData.CurrentOperator.OperatorId );
                DataSet ds = ClientData.GetResultSet("getdvrserverspartitioned", _queryparams,ref errMsg);
                // Error text takes precedence over any returned data: the table is taken only when
                // errMsg is empty.
                if (!String.IsNullOrEmpty(errMsg))
                {
                    WriteToEventLog(new Exception(errMsg), "getdvrserverspartitioned");
                }
                else if (MiscUtils.GotTable(ds))
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "getdvrserverspartitioned");
            }

            return dt;
        }

        /// <summary>
        /// Falls back to SYSTEM when the current operator's login name is null or empty, or when
        /// reading it throws; the exception is logged and not passed on.
        /// </summary>
        public string GetOperatorName()
        {
            string OperatorName = "SYSTEM";
            try
            {
                String strupdate = ClientData.CurrentOperator.OperatorLoginName;
                if (!string.IsNullOrEmpty(strupdate))
                {
                    OperatorName = strupdate;
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "GetOperatorName");
            }
            return OperatorName;
            
        }

      



        /// <summary>
        /// Returns the offset as the text of the first cell of the first UTCOffsetFromZoneID row.
        /// It stays "0" when the zone has no row, when error text comes back, or when the call
        /// throws, so a returned "0" can mean either a zero offset or no result.
        /// </summary>
        public string GetUTCOffSetFromZoneID(int zoneid)
        {
            string _utcOffset = "0";
            String errMsg = String.Empty;
            QueryParamList PList = new QueryParamList();
            try
            {
                PList.AddParam("zoneid", System.Data.DbType.Int32, zoneid);

                DataSet dst = ClientData.GetResultSet("UTCOffsetFromZoneID", PList,ref errMsg);

                if (!String.IsNullOrEmpty(errMsg))
                {
                    WriteToEventLog(new Exception(errMsg), "GetUTCOffSetFromZoneID");
                }
                else if (MiscUtils.GotData(dst))
                {
                    _utcOffset = dst.Tables[0].Rows[0][0].ToString();
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "GetUTCOffSetFromZoneID");
            }
            return _utcOffset;
        }

        /// <summary>
        /// As part of Framework
        /// </summary>
        /// <param name="e"></param>
        /// <param name="EventSource"></param>
        public void WriteToEventLog(Exception e, string EventSource)
        {
            // Writes the exception message and EventSource, separated by a newline, as an Error
            // entry under one fixed source in the Application log, creating that source first if
            // it is missing. For example, message Timeout with source SaveCamera gives Timeout on
            // one line and SaveCamera on the next. Creating a source usually needs administrative
            // rights; that failure, a null exception or any other error here is swallowed, so
            // logging never throws back into the catch blocks that call it.
            try
            {
                string sSource = "CardAccess DVRConfiguration";

                if (!System.Diagnostics.EventLog.SourceExists(sSource))
                {
                    System.Diagnostics.EventLog.CreateEventSource(sSource, "Application");
                }

                using (System.Diagnostics.EventLog EvtFramLog = new System.Diagnostics.EventLog())
                {
                    EvtFramLog.Source = sSource;
                    EvtFramLog.WriteEntry(e.Message + Environment.NewLine + EventSource, System.Diagnostics.EventLogEntryType.Error);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns whatever error code CheckLicenseLimit writes for the DVRConfigCount limit,
        /// starting from an empty string; nothing here catches, so exceptions from that call reach
        /// the caller.
        /// </summary>
        public string CheckDVRServerLimit()
        {
            string errorCode = string.Empty;
            ClientData.CheckLicenseLimit("DVRConfigCount", ref errorCode);
            return errorCode;
        }

        /// <summary>
        /// Same read pattern as GetDVRServerInfo but with a null parameter list; returns the first
        /// table, or null on error text, exception or no table.
        /// </summary>
        public DataTable GetDVRTimeSchedules()
        {
            DataTable _dt = null;
            try
            {
                String errMsg = String.Empty;
                DataSet ds = ClientData.GetResultSet("mtimezonlookup", null,ref errMsg);
                if (!String.IsNullOrEmpty(errMsg))
                {
                    WriteToEventLog(new Exception(errMsg), "GetDVRTimeSchedules");
                }
                else if (MiscUtils.GotTable(ds))
                {
                    _dt = ds.Tables[0];
                }

            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "GetDVRTimeSchedules");
            }
            return _dt;
        }

        /// <summary>
        /// Returns the MapDVRConfig table for one recorder id sent as a string. VideoClass reads
        /// this table both by column name and by position 0 to 4, so its column order matters to
        /// VideoClass.GetDVRServerInfo.
        /// </summary>
        public DataTable GetDVRServerInfo(string DvrID)
        {
            DataTable _dt = null;
            QueryParamList _queryparams = new QueryParamList();
            try
            {
                String errMsg = String.Empty;
                _queryparams.AddParam("DVRID", DbType.String, DvrID);
                DataSet ds = ClientData.GetResultSet("MapDVRConfig", _queryparams,ref errMsg);
                if (!String.IsNullOrEmpty(errMsg))
                {
                    WriteToEventLog(new Exception(errMsg), "serverInfo");
                }
                else if (MiscUtils.GotTable(ds))
                {
                    _dt = ds.Tables[0];
                }
              
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "serverInfo");
            }
            return _dt;
        }
        public DataTable GetDVRCameras(string DVRID)
        {
            DataTable _dt = null;
            try
            {
                // Rejects ids shorter than 32 characters before the Guid constructor sees them,
                // since the shortest Guid text form has 32 hex digits. A null id throws here, and
                // a string of 32 or more characters that is not a Guid throws FormatException;
                // both are caught and logged and give null.
                if (DVRID.Length < 32)
                {
                    return _dt;
                }
                QueryParamList _queryparams = new QueryParamList();
                // The server id goes out as a Guid here, while GetDVRServerInfo and the save
                // methods send it as a string.
                _queryparams.AddParam("ServerID", DbType.Guid, new Guid(DVRID));
                String errMsg = String.Empty;
                DataSet ds = ClientData.GetResultSet("DVRCameraList", _queryparams,ref errMsg);
                if (!String.IsNullOrEmpty(errMsg))
                {
                    WriteToEventLog(new Exception(errMsg), "serverInfo");
                }
                else if (MiscUtils.GotData(ds))
                {
                    _dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "serverInfo");
            }
            return _dt;
        }

        /// <summary>
        /// The caller builds the full DVRCameraUpdate parameter list, and this method adds nothing
        /// to it. Success is an empty errMsg; error text or an exception is logged under SaveCamera
        /// and gives false.
        /// </summary>
        public bool SaveDVRCamera(QueryParamList qpl)
        {
            bool IsSuccess = false;
            String errMsg = String.Empty;

            try
            {
                ClientData.GetResultSet("DVRCameraUpdate", qpl, ref errMsg);
                IsSuccess = String.IsNullOrEmpty(errMsg);
                if (!IsSuccess)
                {
                    WriteToEventLog(new Exception(errMsg), "SaveCamera");
                }

            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "SaveCamera");
            }
            return IsSuccess;
        }

        /// <summary>
        /// Every entry of the collection is saved, starting with the first.
        /// </summary>
        public bool SaveDVRCameras(NameValueCollection _cameraList, string ServerID)
        {
            // Each key must be an integer camera id and each value the camera name;
            // NameValueCollection.Get(i) joins several values under one key with commas. Cameras
            // get fixed defaults: schedule 0, notifications off, priority 50 and an empty object
            // Guid. A key that does not convert stops the loop with earlier saves already written,
            // logs under the operator id, and returns false.
            try
            {
                Int32 CameraID = 0;
                String CameraName = null;
                bool AllSaved = true;

                for (int i = 0; i < _cameraList.Count; i++)
                {
                    CameraID = Convert.ToInt32(_cameraList.GetKey(i));
                    CameraName = _cameraList.Get(i);
                    QueryParamList Sb = new QueryParamList();
                    Sb.AddParam("DVRCameraID", DbType.Int32, CameraID);
                    Sb.AddParam("DVRServerID", DbType.String, ServerID);
                    Sb.AddParam("CameraName", DbType.String, CameraName);
                    Sb.AddParam("TzNum", DbType.Int32, 0);
                    Sb.AddParam("EnabledNotification", DbType.Boolean, false);
                    Sb.AddParam("Priority", DbType.Int32, 50); //Default
                    Sb.AddParam("caObjectID", DbType.Guid, System.Guid.Empty);
                    Sb.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                    Sb.AddParam("LastWorkStation", DbType.String, ClientData.WorkStationName);
                    // &= always runs SaveDVRCamera, so one failed camera does not stop the rest,
                    // and the result is true only if every save succeeded. An empty collection
                    // saves nothing and returns true.
                    AllSaved &= SaveDVRCamera(Sb);
                }
                return AllSaved;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, Convert.ToString(ClientData.CurrentOperator.OperatorId));
                return false;
            }
        }

        /// <summary>
        /// Saves the cameras of only the first server in the list and returns true only if every
        /// save succeeded. An empty list returns false. Any exception is logged and returns false,
        /// even if some cameras were already written.
        /// </summary>
        public bool SaveDVRCameraList(DVRServerListClass cameralist)
        {
            try
            {
                string DvrID;
                int CamID=0;
                string VendorCamID;
                int unique = 0;
                
                String CameraName = null;
                bool IsSuccess = false;
                bool AllSaved = true;
                if (cameralist.Count > 0)
                {
                    if(cameralist[0].Dvr.DVRVendor == ((int)DVRTYPES.PELCO))
                    {
                        unique = 0;
                    }

                    // Loaded before any save so it shows the cameras that already existed. After
                    // each successful save, a camera missing from this snapshot counts as new and
                    // is added to the device partition. A null snapshot (short id, error or no
                    // rows) makes every saved camera count as new.
                    DataTable _camlist = GetDVRCameras(cameralist[0].Dvr.DVRID);
                    for (int i = 0; i < cameralist[0]._CameraList.Count; i++)
                    {
                        // Each camera save sends a fresh Guid as caObjectID, and that same Guid is
                        // the one passed to AddToDevicePartition.
                        Guid g = Guid.NewGuid();
                        if (cameralist[0]._CameraList.Count == 1)
                        {
                            CamID = cameralist[0]._CameraList[0].CameraID;
                        }
                        else
                        {
                            CamID = (cameralist[0]._CameraList[i].CameraID) + unique;
                        }
                        CameraName = cameralist[0]._CameraList[i].CameraName;
                        DvrID = cameralist[0].Dvr.DVRID;
                        VendorCamID = cameralist[0]._CameraList[i].VendorCameraID;
                        bool EnableNotification = cameralist[0]._CameraList[i].EnableNotification;
                        int TimeSchedule = cameralist[0]._CameraList[i].TimeSchedule;
                        int Priority = cameralist[0]._CameraList[i].Priority;
                        QueryParamList Sb = new QueryParamList();
                        Sb.AddParam("DVRCameraID", DbType.Int32, CamID);
                        Sb.AddParam("DVRServerID", DbType.String, DvrID);
                        Sb.AddParam("CameraName", DbType.String, CameraName);
                        Sb.AddParam("TzNum", DbType.Int32, TimeSchedule);
                        Sb.AddParam("EnabledNotification", DbType.Boolean, EnableNotification);
                        Sb.AddParam("Priority", DbType.Int32, Priority);
                        Sb.AddParam("caObjectID", DbType.Guid, g);
                        Sb.AddParam("VendorCameraID", DbType.String,VendorCamID);
                        Sb.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                        Sb.AddParam("LastWorkStation", DbType.String, ClientData.WorkStationName);
                        IsSuccess= SaveDVRCamera(Sb);
                        AllSaved &= IsSuccess;
                        if (IsSuccess)
                        {
                            if (_camlist != null)
                            {
                                // Single quotes are doubled so the id stays one string literal in
                                // the DataTable.Select expression. For DvrID ab'c and camera 7,
                                // the filter is DvrServerID ='ab''c' and DvrCameraID =7, matched
                                // against the snapshot taken before the saves.
                                string filterDvrID = DvrID == null ? null : DvrID.Replace("'", "''");
                                if (_camlist.Select("DvrServerID ='" + filterDvrID + "' and DvrCameraID =" + CamID).Length == 0)
                                {
                                    AddToDevicePartition(g);
                                }
                            }
                            else
                            {
                                AddToDevicePartition(g);
                            }
                        }

                    }
                    return AllSaved;
                }
                return false;
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Save Cameras");
                return false;
            }
        }

        /// <summary>
        /// Sends the object Guid under the id parameter, with Guid.Empty as the partition id and
        /// the current operator, and returns the text AddToPartition gives back; nothing is caught
        /// here.
        /// </summary>
        public string AddToDevicePartition(Guid g)
        {
            Guid ExtPartID = System.Guid.Empty;
            QueryParamList _qplSubmit = new QueryParamList();
            _qplSubmit.AddParam("id", DbType.Guid, g);
            return ClientData.AddToPartition(ExtPartID, _qplSubmit, ClientData.CurrentOperator.OperatorId);
        }

        /// <summary>
        /// Counterpart of AddToDevicePartition, keyed by caObjectID as in the camera saves; returns
        /// the text DeletePartition gives back and catches nothing.
        /// </summary>
        public string DeleteFromDevicePartition(Guid g)
        {
            string returnValue;
            QueryParamList deleteQuery = new QueryParamList();
            deleteQuery.AddParam("caObjectID", DbType.Guid, g);
            returnValue = ClientData.DeletePartition(deleteQuery, false);
            return returnValue;
        }

        public void UpdateAuditTrail(String tableName, String desc)
        {
            // The catch only rethrows, so LogAudit failures reach the caller with their original
            // stack trace.
            try
            {
                ClientData.LogAudit(tableName, desc);
            }
            catch (Exception)
            {
                throw;
            }
         }

        /// <summary>
        /// Maps a vendor to its display label. Every DVRTYPES member has a case, so Unknown comes
        /// only for values outside the enum, such as (DVRTYPES)0 or 14.
        /// </summary>
        public static string GetDVRName(DVRTYPES dvrvendor)
        {
            string name = "";
            switch (dvrvendor)
            {
                
                case DVRTYPES.INTEGRAL:
                    name = "Integral Server - [Remote View] ";
                    break;
                case DVRTYPES.SALIENT:
                    name = "Salient Server - [Complete View]";
                    break;
                case DVRTYPES.HITRON:
                    name = "DVR caView - [EH Series]";
                    break;
                case DVRTYPES.DEDICATEDMICRO:
                    name = "DVR caNetView - [DM Series]";
                    break;
                case DVRTYPES.PELCO:
                    name = "DVR caPelcoView - [Pelco Series]";
                    break;
                case DVRTYPES.MILESTONE:
                    name = "DVR caMilestoneView - [Milestone Series]";
                    break;
                case DVRTYPES.DSCONNEX:
                    name = "DVR caDSConneX - [Pelco Series-DS]";
                    break;
                case DVRTYPES.VIDEOINSIGHT:
                    name = "Video Insight";
                    break;
                case DVRTYPES.EXACQVISION:
                    name = "Exacq Vision";
                    break;
                case DVRTYPES.AVIGILON:
                    name = "Avigilon";
                    break;
                case DVRTYPES.AVENTURA:
                    name = "Aventura";
                    break;
                case DVRTYPES.PELCOVIDEOXP:
                    name = "PelcoVideoXp";
                    break;
                case DVRTYPES.LUXRIOT:
                    name = "Ganz Cortrol";
                    break;
                default: 
                    name = "Unknown";
                    break;
            }

            return name;
        }

        /// <summary>
        /// These IDVRInterface members are not supported by this class, and callers get
        /// NotSupportedException.
        /// </summary>
        public bool GetEsxSettings() { throw new NotSupportedException(); }

        public DataTable ExecuteNReturnData(string Query) { throw new NotSupportedException(); }

        public void ExecuteNReturnNoData(string Query) { throw new NotSupportedException(); }

        /// <summary>
        /// Answers false for every operator number.
        /// </summary>
        public bool CheckOperatorParitioned(string operNo)
        {
            return false;
        }


        /// <summary>
        /// Both remaining IDVRInterface readers always throw; only the one-argument GetDVRCameras
        /// actually returns cameras.
        /// </summary>
        public DataTable GetDVRGroups(int opno)
        {
            throw new NotSupportedException();
        }

        public DataTable GetDVRCameras(string DVRID, int _opno)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Holds the two switches that IsDVRControlEnabled sets per vendor; a new instance starts with
    /// both false until that method runs.
    /// </summary>
    public class EnableDVRControls
    {
        public bool EnableForceRecording { get; set; }
        public bool EnablePTZPreset { get; set; }
    }
}
