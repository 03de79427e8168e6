/*
 * Drives DVR cameras through vendor-specific controls made by DVRControlManager. The two dvrid
 * constructors each create one long-lived control, either hosted in a form and initialized or
 * connected directly, and relay its server alerts through OnVideoAlertReceived. The Send methods
 * ignore that control: each looks up a device's camera mapping with GetDeviceDVRInfo, creates a
 * fresh control for the mapped vendor, initializes it for that DVR and camera, and issues one
 * command. SendForcedRecording also needs recording enabled, a schedule open now per
 * ScheduleIsValid, and a positive record time. Exceptions in constructors and Send methods are
 * written to the event log and not rethrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.DVR.Base;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.DVR.VideoProc
{
    class VideoServiceHelper
    {
        /// <summary>
        /// Never assigned in this class, so every control is created with an empty operator ID.
        /// </summary>
        private string OperatorID = string.Empty;
        /// <summary>
        /// Becomes true only after a control was created and set up; it stays false if
        /// CreateDVRControl returns null or any step throws.
        /// </summary>
        public bool isConnectd;

        /// <summary>
        /// Set only by the two dvrid constructors; the Send methods create and use their own
        /// controls instead.
        /// </summary>
        private BaseUserControl _baseControl;
        DVRControlManager dvrMgr = new DVRControlManager();

        /// <summary>
        /// Leaves no long-lived control, so no alerts are relayed, but the Send methods still work
        /// because they never touch _baseControl.
        /// </summary>
        public VideoServiceHelper()
        {
        }
        /// <summary>
        /// The control is added to the parent form and then initialized for camera 0 in view mode.
        /// The alert handler is attached before Initialize, so alerts raised from that point on
        /// reach subscribers.
        /// </summary>
        public VideoServiceHelper(Form parent, string dvrid)
        {
            try
            {
                isConnectd = false;

                DVRInfo dvrInfo = VideoClass.GetDVRInfo(dvrid);

                // The DVR's vendor number is cast to DVRTYPES to pick which vendor control the
                // manager builds.
                _baseControl = dvrMgr.CreateDVRControl(OperatorID, (DVRTYPES)dvrInfo.DVRVendor);
                if (_baseControl != null)
                {
                    _baseControl.OnServerAlertReceived += new BaseUserControl.OnServerAlertEventHandler(__baseControl_OnServerAlertReceived);
                    parent.Controls.Add(_baseControl);
                    _baseControl.Initialize(dvrInfo.DVRID, 0, OpenMode.View);
                    isConnectd = true;
                }
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("Video Service", "VideoServiceHelper(Form parent , string dvrid): " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Works without a form: instead of Initialize, the DVR info is placed on the control and
        /// Connect is called.
        /// </summary>
        public VideoServiceHelper(string dvrid)
        {
            try
            {
                isConnectd = false;

                DVRInfo dvrInfo = VideoClass.GetDVRInfo(dvrid);

                _baseControl = dvrMgr.CreateDVRControl(OperatorID, (DVRTYPES)dvrInfo.DVRVendor);
                if (_baseControl != null)
                {
                    _baseControl.OnServerAlertReceived += new BaseUserControl.OnServerAlertEventHandler(__baseControl_OnServerAlertReceived);
                    // Both the selected DVR info and the selected server's Dvr are filled in
                    // before Connect runs.
                    _baseControl.selDVRInfo = dvrInfo;
                    _baseControl._SelServer.Dvr = dvrInfo;
                    _baseControl.Connect();
                    isConnectd = true;
                }
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("Video Service", "VideoServiceHelper(string dvrid): " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Forwards each control alert unchanged; with no subscriber the alert is dropped.
        /// </summary>
        private void __baseControl_OnServerAlertReceived(VideoEvent alert)
        {
            if (OnVideoAlertReceived != null)
            {
                OnVideoAlertReceived(alert);
            }
        }

        public event OnVideoEventReceivedHandler OnVideoAlertReceived;
        public delegate void OnVideoEventReceivedHandler(VideoEvent alert);

        /// <summary>
        /// If no mapping row is found, the lookup returns defaults (null DVRID, camera 0, preset
        /// 0), and the command is still attempted. PTZPresetNo is also 0 whenever presets are
        /// disabled for the device.
        /// </summary>
        public void SendPreset(int pPnlNo, int pDeviceNo, DeviceType pDeviceType)
        {
            try
            {
                DeviceDVRInfo info = GetDeviceDVRInfo(pPnlNo, pDeviceNo, pDeviceType);
                int cameraId = info.CameraId;
                int presetId = info.PTZPresetNo;

                // A new control per call, never added to a form or kept after the method returns.
                BaseUserControl _bc = this.dvrMgr.CreateDVRControl(OperatorID, info.VendorID);
                _bc.Initialize(info.DVRID, cameraId, OpenMode.View);
                _bc.CallPreset(presetId);
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("CardAccess.DVR.VideoProc", "SendPreset: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public void SendStartRecording(int pPnlNo, int pDeviceNo, DeviceType pDeviceType)
        {
            try
            {
                DeviceDVRInfo info = GetDeviceDVRInfo(pPnlNo, pDeviceNo, pDeviceType);
                int cameraId = info.CameraId;

                BaseUserControl _bc = this.dvrMgr.CreateDVRControl(OperatorID, info.VendorID);
                _bc.Initialize(info.DVRID, cameraId, OpenMode.View);
                _bc.StartRecord(cameraId, -1);
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("CardAccess.DVR.VideoProc", "SendStartRecording: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public void SendStopRecording(int pPnlNo, int pDeviceNo, DeviceType pDeviceType)
        {
            try
            {
                DeviceDVRInfo info = GetDeviceDVRInfo(pPnlNo, pDeviceNo, pDeviceType);
                int cameraId = info.CameraId;

                BaseUserControl _bc = this.dvrMgr.CreateDVRControl(OperatorID, info.VendorID);
                _bc.Initialize(info.DVRID, cameraId, OpenMode.View);
                _bc.StopRecord(cameraId);
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("CardAccess.DVR.VideoProc", "SendStopRecording: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Each condition must hold or nothing is sent or logged. A schedule of 0 stops the check
        /// before ScheduleIsValid queries the database. Example: recording enabled, schedule 3 open
        /// now and RecordTime 30 records camera CameraId for 30 seconds and writes an audit entry.
        /// </summary>
        public void SendForcedRecording(int pPnlNo, int pDeviceNo, DeviceType pDeviceType)
        {
            try
            {
                DeviceDVRInfo info = GetDeviceDVRInfo(pPnlNo, pDeviceNo, pDeviceType);

                if (info.EnableRecording && info.RecordingSchedule > 0 && ScheduleIsValid(info.RecordingSchedule) && info.RecordTime>0)
                {
                    BaseUserControl _bc = this.dvrMgr.CreateDVRControl(OperatorID, info.VendorID);
                    _bc.CameraNo = info.CameraId;
                    // Unlike the other Send methods, this one sets CameraNo first and opens the
                    // control in Play mode.
                    _bc.Initialize(info.DVRID, info.CameraId, OpenMode.Play);
                    _bc.VideoRecord(info.CameraId, info.RecordTime, info.PTZPresetNo);
                    // The server name comes from the control's selected server, filled in by the
                    // Initialize call above.
                    string sMessage = string.Format("Command sent to record video on Server : {0} Camera : {1} for {2} seconds", _bc._SelServer.Dvr.ServerName, info.CameraId, info.RecordTime);
                    ClientData.LogAudit("DVR", sMessage);
                }
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("CardAccess.DVR.VideoProc", "SendForcedRecording: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// The stored procedure is chosen by device type: Input and TelratixZone have their own,
        /// and every other type uses getlivevideo. Only the first row of the first table is read.
        /// On an exception, fields already set are kept and the partly filled object is returned.
        /// </summary>
        private DeviceDVRInfo GetDeviceDVRInfo(int pPnlNo, int pDeviceNo, DeviceType pDeviceType)
        {
            DeviceDVRInfo retval = new DeviceDVRInfo();

            try
            {
                DataSet ds = new DataSet();
                QueryParamList paramArray = new QueryParamList();

                paramArray.AddParam("PanelNo", DbType.Int32, pPnlNo);
                paramArray.AddParam("DeviceNo", DbType.Int32, pDeviceNo);
                if (pDeviceType == DeviceType.Input)
                {
                    ds = ClientData.GetResultSet("getlivevideoforinput", paramArray);
                }
                else if (pDeviceType == DeviceType.TelratixZone)
                {
                    ds = ClientData.GetResultSet("getlivevideofornapcopanelzone", paramArray);
                }
                else
                {
                    ds = ClientData.GetResultSet("getlivevideo", paramArray);
                }

                if (MiscUtils.GotData(ds))
                {
                    System.Data.DataRow dr = ds.Tables[0].Rows[0];

                    // The row's DVR server ID is resolved to full DVR info to get the DVR ID and
                    // vendor.
                    var thisDVR = VideoClass.GetDVRInfo(dr["DvrServerID"].ToString());

                    retval.DVRID        = thisDVR.DVRID;
                    retval.VendorID     = (DVRTYPES)thisDVR.DVRVendor;
                    retval.CameraId     = Convert.ToInt32(dr["DvrCameraID"]);
                    // A null or empty value becomes "0", so a device with no schedule gets 0 and
                    // SendForcedRecording skips it.
                    retval.RecordingSchedule = Convert.ToInt32(string.IsNullOrEmpty(dr["RecordingSchedule"].ToString()) ? "0" : dr["RecordingSchedule"].ToString());
                    retval.EnableRecording   = Convert.ToBoolean(dr["EnableRecording"]);
                    retval.EnablePTZPreset   = Convert.ToBoolean(dr["EnablePTZPreset"]);
                    // The preset number is read only when presets are enabled; otherwise it is 0
                    // and the column is not read.
                    retval.PTZPresetNo       = retval.EnablePTZPreset ? Convert.ToInt32(dr["PTZPresetNo"]) : 0;
                    retval.VendorCameraID    = dr["VendorCameraID"] == DBNull.Value ? string.Empty : dr["VendorCameraID"].ToString();
                    retval.RecordTime        = dr["NoofSecsToRecord"].NullableIntToInt();
                }
            }
            catch (Exception ex)
            {
                MiscUtils.WriteToEventLog("CardAccess.DVR.VideoProc", "GetDeviceDVRInfo: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            return retval;
        }

        /// <summary>
        /// True when at least one timezone row for the schedule covers the current local day and
        /// time.
        /// </summary>
        private bool ScheduleIsValid(int sched)
        {
            var ds = ClientData.GetTimezone(sched);

            if (ds != null)
            {
                DateTime now = DateTime.Now;
                // DayOfWeek counts Sunday as 0, so adding 1 gives Sunday 1 through Saturday 7. A
                // Wednesday gives 4, which falls inside a row with DayFrom 2 and DayTo 6.
                int dow = (int)now.DayOfWeek + 1;
                int hr = now.Hour;
                int mn = now.Minute;

                // A ToHr of 0 counts as open. Hours and minutes are checked together as one time
                // of day. With FrHr 8, ToHr 17, FrMin 30 and ToMin 0, the time 9:15 passes.
                var qry = from r in ds.Tables[0].AsEnumerable()
                          select (dow >= r["DayFrom"].NullableIntToInt() && dow <= r["DayTo"].NullableIntToInt() &&
                                ((hr * 60 + mn >= r["FrHr"].NullableIntToInt() * 60 + r["FrMin"].NullableIntToInt()) &&
                                (hr * 60 + mn <= r["ToHr"].NullableIntToInt() * 60 + r["ToMin"].NullableIntToInt() || r["ToHr"].NullableIntToInt() == 0)));

                var result = qry.ToList();

                // Any timezone row that matches makes the schedule valid. No rows, or a null
                // DataSet, means the schedule is not valid.
                if (result != null && result.Count > 0 && result.Contains(true))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Plain holder filled by GetDeviceDVRInfo; a device with no mapping row keeps the default
    /// values.
    /// </summary>
    public class DeviceDVRInfo
    {
        public string DVRID { get; set; }
        public DVRTYPES VendorID { get; set; }
        public Int32 PTZPresetNo { get; set; }
        public bool EnablePTZPreset { get; set; }
        public bool EnableRecording { get; set; }
        public Int32 RecordingSchedule { get; set; }
        public Int32 CameraId { get; set; }
        /// <summary>
        /// Number of seconds to record, used by SendForcedRecording and shown in its audit message.
        /// </summary>
        public Int32 RecordTime { get; set; }
        public string VendorCameraID { get; set; }
    }    
}
