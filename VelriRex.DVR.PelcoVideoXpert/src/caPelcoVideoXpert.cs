/*
 * Shows a video server's cameras inside a Windows Forms panel through the VxSdkNet SDK, and
 * implements the base control's hooks for live view, recorded playback, export, snapshots, PTZ and
 * manual recording. Connect creates the VXSystem session, logs in and publishes the camera list.
 * ChangeCamera and SearchVideo then open a live or playback MediaControl that draws into the
 * shared panel's window handle. Playback timestamps flow back through OnTimestampEventLeft into
 * SelectedPanelTime, which Play, Forward, Rewind and the snapshot code read to keep the position
 * inside the _fromTime–_toTime window. Exports and snapshots fetch data over HTTPS with
 * credentials sent as Base64 headers, and Disconnect pauses both streams before releasing the
 * panel and the session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.DVR.Base;
using VxSdkNet;
using VxSdkNet.Filters;
using VxSdkNet.Results;

namespace VelriRex.DVR.PelcoVideoXpert
{
    /// <summary>
    /// PTZ movement, iris, focus and preset commands act on the camera of the current live stream,
    /// snapshots use the playback stream's camera, and camera selection, search, export and
    /// recording look the camera up by VendorCameraId.
    /// </summary>
    public class caPelcoVideoXpert : BaseUserControl, IVideoInterface
    {
        /// <summary>
        /// Handed to the VXSystem constructor on every Connect, together with the server address
        /// and port.
        /// </summary>
        public static string LicenseString = "YOUR_VXSDK_LICENSE_KEY";

        /// <summary>
        /// Session with the video server; it is null before Connect and after Disconnect, and
        /// nearly every operation checks it before doing anything.
        /// </summary>
        private VXSystem vxSystem;
        /// <summary>
        /// Live stream; ChangeCamera replaces it, and its CurrentDataSource is the camera that PTZ,
        /// iris, focus and preset commands steer.
        /// </summary>
        private MediaControl _liveControl;
        /// <summary>
        /// Recorded-playback stream created by SearchVideo; Play, Forward, Rewind, Pause, Stop and
        /// the timestamp handler drive it.
        /// </summary>
        private MediaControl _playBackControl;
        /// <summary>
        /// The one manual recording this control keeps open on the server; StartRecord closes an
        /// existing one before opening another, so at most one is tracked.
        /// </summary>
        private ManualRecording _currentManualRecording;

        /// <summary>
        /// Both the live and playback streams render into this panel's window handle.
        /// </summary>
        private Panel _caVideoPnl = new Panel();

        /// <summary>
        /// HTTPS port used for the VXSystem session.
        /// </summary>
        private const int _port = 443;
        /// <summary>
        /// Direction of the last playback command: 1 after Play or Forward, -1 after Rewind, and 0
        /// until either runs. The timestamp handler uses it to choose which edge of the window to
        /// clamp to.
        /// </summary>
        private int _playDir;

        private float PTZSpeed = 0.5f;
        private float NORMAL_SPEED = 1f;
        /// <summary>
        /// Speed multipliers passed to MediaControl.Play; the negative backward value makes Rewind
        /// play in reverse at triple speed.
        /// </summary>
        private float PLAY_BACK_FORWARD_SPEED = 3f;
        private float PLAY_BACK_BACKWARD_SPEED = -3f;
        /// <summary>
        /// Client for the export download in progress; the completion handler unsubscribes and
        /// disposes it.
        /// </summary>
        System.Net.WebClient _webClient;
        /// <summary>
        /// Expected export size in bytes, derived from the server's kilobyte figure and used as the
        /// denominator for the progress percentage.
        /// </summary>
        double _fileSize;

        /// <summary>
        /// Local time of the last playback frame in sortable "yyyy-MM-ddTHH:mm:ss" form.
        /// OnTimestampEventLeft writes it, and other methods parse it back wherever the current
        /// playback position is needed.
        /// </summary>
        public string SelectedPanelTime { get; private set; } = "";

        public caPelcoVideoXpert(string Operator) :base(Operator)
        {
            // The designer layout is built first, then the video panel is installed as the display
            // control and set to fill the control.
            InitializeComponent();
            InitializeVideoControl();
        }

        /// <summary>
        /// Zoom, iris, focus and preset-set controls follow isEnabled. PTZ, however, is turned on
        /// only for a non-null camera that is online and reports PTZ support, whatever isEnabled
        /// says.
        /// </summary>
        private void EnableDisableControls(DataSource camera, bool isEnabled)
        {
            CtlZoom = isEnabled;
            CtlIris = isEnabled;
            CtlFocus = isEnabled;
            CtlPTZ = camera != null && camera.State == DataSource.States.Online && camera.IsPTZ;
            CtlPresetSet = isEnabled;
        }

        private void tPanel_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(this);
        }

        public override void Initialize(int vendorId)
        {
            base.Initialize(vendorId);
        }

        public override void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null, DateTime? toDateTime = null)
        {
            base.Initialize(dvrid, cameraNumber, mode, fromDateTime, toDateTime);
            // Resolves the DVR record for dvrid and hands it to the shared startup sequence.
            StartupCode(VideoClass.GetDVRInfo(dvrid), cameraNumber, mode);
        }

        protected override void StartupCode(DVRInfo dvrinfo, int cameraNumber, OpenMode mode)
        {
            // Clicks on the video panel are reported through OnMouseClick in the same way as
            // clicks on the control itself.
            _caVideoPnl.MouseClick += _caVideoPnl_MouseClick;
            base.StartupCode(dvrinfo, cameraNumber, mode);
        }

        private void InitializeVideoControl()
        {
            // The base class shows video through DisplayControl; the SDK later draws into this
            // panel's Handle.
            DisplayControl = _caVideoPnl;
            _caVideoPnl.Dock = DockStyle.Fill;
        }
        private void _caVideoPnl_MouseClick(object sender, EventArgs e)
        {
            OnMouseClick(sender);
        }

        public override void Connect()
        {
            try
            {
                // Builds the session from the selected DVR's address, the fixed HTTPS port and the
                // license string.
                vxSystem = new VXSystem(_SelServer.Dvr.ServerIP, _port, true, LicenseString);

                if (vxSystem != null)
                {
                    // A failed login is only logged as a warning; the camera list refresh and
                    // alarm registration below still run.
                    var result = vxSystem.Login(_SelServer.Dvr.UserID, _SelServer.Dvr.Password);
                    if (result != Value.Success)
                    {
                        WriteToEventLog($"Pelco Connect()- vxSystem.Login result: {result}", "vxSystem.Login", EventLogEntryType.Warning);
                    }

                    CameraListUpdate();

                    // Server events are subscribed only when the DVR's settings enable
                    // notifications.
                    if (selDVRInfo.EnableDVRNotifications)
                    {
                        RegisterDeregisterAlarmListener(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection errors are both shown to the user and written to the event log.
                MessageBox.Show(ex.Message);
                WriteToEventLog(ex, "PelcoVideoXpert Connect");
            }
        }

        public override void Disconnect()
        {
            try
            {
                // Both streams are paused, not disposed, before the panel and the session are
                // released.
                StopActiveStreaming(_playBackControl);
                StopActiveStreaming(_liveControl);

                if (_caVideoPnl != null)
                {
                    // The panel field is null afterwards, so the control cannot render video again
                    // without being rebuilt.
                    _caVideoPnl.Dispose();
                    _caVideoPnl = null;
                }

                if(vxSystem != null)
                {
                    vxSystem.Dispose();
                    vxSystem = null;
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PelcoVideoXpert Disconnect");
            }
        }

        /// <summary>
        /// Adds OnSystemEvent to the session's SystemEvent, or removes it; without a session it
        /// does nothing.
        /// </summary>
        private void RegisterDeregisterAlarmListener(bool isRegister)
        {
            if (vxSystem != null)
            {
                if (isRegister)
                {
                    vxSystem.SystemEvent += OnSystemEvent;
                    return;
                }
                vxSystem.SystemEvent -= OnSystemEvent;
            }
        }

        /// <summary>
        /// Turns any server event into an alert for the base control. EventTime is the local time
        /// the event arrives, not a time read from the event. Camera name and number are filled in
        /// only when the event's SourceDeviceId matches a listed camera's VendorCameraID; otherwise
        /// the alert goes out without them.
        /// </summary>
        public void OnSystemEvent(Event systemEvent)
        {
            VideoEvent _Eventvideo = new VideoEvent();
            _Eventvideo.EventTime = DateTime.Now;

            var ret = _SelServer._CameraList.FirstOrDefault(p => p.VendorCameraID == systemEvent.SourceDeviceId);
            if (ret != null)
            {
                _Eventvideo.CameraName = ret.CameraName;
                _Eventvideo.CameraNo = ret.CameraID;
            }

            OnServerAlert(_Eventvideo);
        }

        /// <summary>
        /// Splits on underscores, upper-cases the first letter of each piece using the invariant
        /// culture, keeps the rest of each piece as it is, and follows every piece, empty ones
        /// included, with a space. Example: "motion_detected" gives "Motion Detected ", with a
        /// trailing space. Null gives an empty string.
        /// </summary>
        public static string FormatText(string text)
        {
            if (text == null) return string.Empty; string[] words = text.Split('_');
            StringBuilder sb = new StringBuilder();
            foreach (var token in words)
            {
                if (token.Length > 0)
                {
                    sb.Append(char.ToUpper(token[0], CultureInfo.InvariantCulture));
                    sb.Append(token.Substring(1));
                }
                sb.Append(' ');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the session data source whose Id equals the base control's VendorCameraId. It
        /// returns null when there is no session or no match; exceptions are logged, not rethrown.
        /// </summary>
        private DataSource GetCameraFromDataSource()
        {
            DataSource dataSource = null;
            try
            {
                if (vxSystem != null)
                {
                    dataSource = vxSystem.DataSources.FirstOrDefault(p => p.Id == VendorCameraId);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "GetCameraFromDataSource(int cameraNo)");
            }
            return dataSource;
        }

        /// <summary>
        /// Camera of the live stream, or null when there is no session or no live stream; every
        /// caller does nothing on null.
        /// </summary>
        private DataSource CurrentLiveCamera()
        {
            DataSource camera = null;
            try
            {
                if (vxSystem != null && _liveControl != null && _liveControl.CurrentDataSource != null)
                {
                    camera = _liveControl.CurrentDataSource;
                }
            }
            catch (Exception ex) { WriteToEventLog(ex, "GetCameraFromDataSource()"); }
            return camera;
        }

        /// <summary>
        /// Camera of the playback stream, or null when there is none; SavePicture depends on it.
        /// </summary>
        private DataSource CurrentPlaybackCamera()
        {
            DataSource camera = null;
            try
            {
                if (vxSystem != null && _playBackControl != null && _playBackControl.CurrentDataSource != null)
                {
                    camera = _playBackControl.CurrentDataSource;
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "CurrentPlaybackCamera()");
            }
            return camera;
        }

        /// <summary>
        /// Rebuilds the selected server's camera list from the session's camera data sources and
        /// publishes it inside a new server list through OnCameraList.
        /// </summary>
        public void CameraListUpdate()
        {
            try
            {
                if (vxSystem != null)
                {
                    DVRServerListClass serverList = new DVRServerListClass();
                    // The list is cleared first, so after the refresh it holds only cameras from
                    // this pass.
                    _SelServer._CameraList.Clear();

                    DVRCameraClass dvrCamera = null;
                    List<DataSource> dataSources = this.vxSystem.DataSources;
                    // Counts data sources of any type whose Number is 0. More than one means
                    // camera numbers would collide, so camera IDs are then offset by position.
                    List<DataSource> dataSources1 = dataSources.FindAll(p => p.Number == 0);
                    int camNo = 0;

                    foreach (var dataSource in dataSources)
                    {
                        if (dataSource.Type == DataSource.Types.Cameras)
                        {
                            dvrCamera = new DVRCameraClass();
                            if (dataSources1 != null && dataSources1.Count > 1)
                            {
                                // Offset case: the camera's number plus the count of cameras added
                                // before it. Example: cameras numbered 0, 0 and 5 get IDs 0, 1 and
                                // 7.
                                dvrCamera.CameraID = dataSource.Number + camNo;
                            }
                            else
                            {
                                dvrCamera.CameraID = dataSource.Number;
                            }
                            dvrCamera.CameraName = dataSource.Name;
                            // OnSystemEvent matches incoming events to this entry through
                            // VendorCameraID.
                            dvrCamera.VendorCameraID = dataSource.Id;
                            _SelServer._CameraList.Add(dvrCamera);
                            camNo++;
                        }
                    }


                    serverList.Add(_SelServer);

                    if (serverList.Count > 0)
                    {
                        OnCameraList(serverList);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Process Camera List");
            }
        }

        /// <summary>
        /// On .NET Framework this attribute lets the catch below receive corrupted-state exceptions
        /// such as access violations, which would otherwise pass it by.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public override void ChangeCamera(int cameraNo)
        {
            try
            {
                if (vxSystem != null)
                {
                    // Records the requested camera on the base control before the data source
                    // lookup.
                    CameraNo = cameraNo;
                    DataSource dataSource = GetCameraFromDataSource();
                    if (dataSource != null)
                    {
                        EnableDisableControls(dataSource, true);

                        // Picks the first unicast RTSP/RTP interface whose encoding id contains
                        // "primary". First throws when nothing matches, which lands in the catch
                        // and shows the "Please Check the camera." message.
                        DataInterface dataInterface = dataSource.DataInterfaces.FindAll(iface => iface.Protocol == DataInterface.StreamProtocols.RtspRtp)
                                                    .FindAll(iface => !iface.SupportsMulticast && iface.DataEncodingId.Contains("primary"))
                                                    .First();

                        DataSource audioSource = null;
                        DataInterface audioSourceInterface = null;

                        // The previous live stream is stopped, unsubscribed and disposed before
                        // its replacement is created.
                        StopStream(_liveControl);
                        _liveControl = new MediaControl(dataSource, dataInterface, audioSource, audioSourceInterface);

                        _liveControl.SetVideoWindow(_caVideoPnl.Handle);
                        // If the new stream fails to start, it is paused and the panel repainted.
                        // GoToLive is still called afterwards, because _liveControl is not
                        // cleared.
                        var ret = _liveControl.Play(NORMAL_SPEED);
                        if (!ret)
                        {
                            StopActiveStreaming(_liveControl);
                            _caVideoPnl.Refresh();
                        }
                        if (_liveControl != null)
                        {
                            _liveControl.GoToLive();
                        }
                    }
                    else
                    {
                        // Without a matching camera the controls are disabled, and any existing
                        // live stream is left running.
                        EnableDisableControls(dataSource, false);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Live Video");
                MessageBox.Show("Please Check the camera.", "ChangeCamera", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Pauses rather than disposes, and only while the pipeline is active, leaving the
        /// MediaControl in place for later Play calls; errors are logged.
        /// </summary>
        private void StopActiveStreaming(MediaControl _vdeoControl)
        {
            try
            {
                if (_vdeoControl != null && _vdeoControl.IsPipelineActive)
                {
                    _vdeoControl.Pause();
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "StopActiveStreaming");
            }
        }

        /// <summary>
        /// Stops the given control, detaches the timestamp handler and disposes it. Errors here go
        /// to the file log through WriteToLog rather than to the event log.
        /// </summary>
        public void StopStream(MediaControl _vdeoControl)
        {
            try
            {
                if (_vdeoControl == null)
                    return;

                _vdeoControl.Stop();
                _vdeoControl.TimestampEvent -= this.OnTimestampEventLeft;
                _vdeoControl.Dispose();
                _vdeoControl = null;
            }
            catch (Exception ex)
            {
                WriteToLog("Error: " + ex.Message + "\\n");
            }
        }

        /// <summary>
        /// Pauses playback and repaints the panel; it does nothing before SearchVideo has created a
        /// playback stream.
        /// </summary>
        private void StopPlayback()
        {
            if (_playBackControl != null)
            {
                StopActiveStreaming(_playBackControl);
                _caVideoPnl.Refresh();
            }
        }

        /// <summary>
        /// Opens a playback stream for the selected camera, positioned at _fromTime converted to
        /// UTC. A failed Seek pauses the stream, and the timestamp handler is attached in either
        /// case.
        /// </summary>
        protected override void SearchVideo()
        {
            try
            {
                if (vxSystem != null)
                {
                    DataSource dataSource = GetCameraFromDataSource();

                    DataInterface dataInterface = dataSource.DataInterfaces.FindAll(iface => iface.Protocol == DataInterface.StreamProtocols.RtspRtp)
                                                .FindAll(iface => !iface.SupportsMulticast && iface.DataEncodingId.Contains("primary"))
                                                .First();

                    DataSource audioSource = null;
                    DataInterface audioSourceInterface = null;

                    _playBackControl = new MediaControl(dataSource, dataInterface, audioSource, audioSourceInterface);

                    if (_playBackControl != null)
                    {
                        _playBackControl.SetVideoWindow(_caVideoPnl.Handle);
                        if (!_playBackControl.Seek(_fromTime.ToUniversalTime(), NORMAL_SPEED))
                        {
                            StopPlayback();
                        }

                        _playBackControl.TimestampEvent += this.OnTimestampEventLeft;                        
                    }
                }
            }

            catch (Exception ex)
            {
                WriteToEventLog(ex, "Search Video");
            }
        }

        /// <summary>
        /// Runs for each playback timestamp. It stores the frame time as local sortable text, then
        /// keeps playback inside the window: a position more than 5 seconds before _fromTime while
        /// rewinding, or more than 5 seconds past _toTime while moving forward, seeks to that edge
        /// and pauses. Example: with _fromTime 10:00:00, a frame at 09:59:54 during rewind gives
        /// 09:59:59 &lt; 10:00:00, so playback jumps to 10:00:00 and pauses; a frame at 09:59:56 is
        /// left alone.
        /// </summary>
        private void OnTimestampEventLeft(MediaEvent timeEvent)
        {
            string timeVal;
            DateTime tVal = timeEvent.Timestamp;
            tVal = tVal.ToLocalTime();
            // The "s" format drops fractional seconds, so every later parse of SelectedPanelTime
            // yields whole seconds.
            timeVal = tVal.ToString("s");

            SelectedPanelTime = timeVal;

            try
            {
                tVal = DateTime.Parse(SelectedPanelTime);
                if (tVal.AddSeconds(5) < _fromTime && _playDir < 0)
                {
                    _playBackControl.Seek(_fromTime.ToUniversalTime(), NORMAL_SPEED);
                    _playBackControl.Pause();
                }
                else
                {
                    tVal = DateTime.Parse(SelectedPanelTime);
                    if (tVal.AddSeconds(-5) > _toTime && _playDir > 0)
                    {
                        _playBackControl.Seek(_toTime.ToUniversalTime(), NORMAL_SPEED);
                        _playBackControl.Pause();
                    }
                }

            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Pelco timeEvent");
            }
        }

        /// <summary>
        /// Plays at normal speed. If the start fails, or the last frame is already at least one
        /// second past _toTime, playback is paused again. Example: _toTime 10:30:00 and a frame at
        /// 10:30:01 give 10:30:00 &gt;= 10:30:00, so it pauses. _playDir becomes 1 whenever no
        /// exception is thrown.
        /// </summary>
        protected override void Play()
        {
            try
            {
                if (vxSystem != null && _playBackControl != null)
                {
                    if (!_playBackControl.Play(NORMAL_SPEED))
                    {
                        StopPlayback();
                    }
                    else if (DateTime.Parse(SelectedPanelTime).AddSeconds(-1) >= _toTime)
                    {
                        StopPlayback();
                    }
                    _playDir = 1;
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Play Video");
            }
        }

        /// <summary>
        /// Pauses only an active pipeline and keeps the playback control, so Play can continue from
        /// the same stream.
        /// </summary>
        protected override void Stop()
        {
            try
            {
                if (vxSystem != null)
                {
                    if (_playBackControl != null && _playBackControl.IsPipelineActive)
                    {
                        _playBackControl.Pause();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Stop Video");
            }
        }

        /// <summary>
        /// Same checks as Play, but at triple speed; a start beyond the window end pauses again and
        /// _playDir becomes 1.
        /// </summary>
        protected override void Forward()
        {
            try
            {
                if (vxSystem != null)
                {
                    if (_playBackControl != null)
                    {
                        if (!_playBackControl.Play(PLAY_BACK_FORWARD_SPEED))
                        {
                            StopPlayback();
                        }
                        else if (DateTime.Parse(SelectedPanelTime).AddSeconds(-1) >= _toTime)
                        {
                            StopPlayback();
                        }
                        _playDir = 1;
                    }

                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Fast Forward Video");
            }
        }

        /// <summary>
        /// Unlike Stop, this pauses without checking whether the pipeline is active.
        /// </summary>
        protected override void Pause()
        {
            try
            {
                if (vxSystem != null)
                {
                    if (_playBackControl != null)
                    {
                        _playBackControl.Pause();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Pause Video");
            }
        }

        /// <summary>
        /// Plays backwards at triple speed. It pauses if the start fails or if the last frame is at
        /// least 2 seconds before _fromTime. Example: _fromTime 10:00:00 and a frame at 09:59:58
        /// give 10:00:00 &lt;= 10:00:00, so it pauses. _playDir becomes -1.
        /// </summary>
        protected override void Rewind()
        {
            try
            {
                if (vxSystem != null)
                {
                    if (_playBackControl != null)
                    {
                        if (!_playBackControl.Play(PLAY_BACK_BACKWARD_SPEED))
                        {
                            StopPlayback();
                        }
                        else if (DateTime.Parse(SelectedPanelTime).AddSeconds(2) <= _fromTime)
                        {
                            StopPlayback();
                        }
                        _playDir = -1;
                    }

                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Rewind Video");
            }
        }

        /// <summary>
        /// Asks for a zip target, looks up the server's export for the selected camera and window,
        /// and downloads its DataUri asynchronously to that file. Progress and completion arrive
        /// through the two WebClient handlers. Only the first export returned is used, and nothing
        /// happens when there is none.
        /// </summary>
        protected override void VideoExport()
        {
            try
            {
                if (vxSystem != null)
                {
                    DataSource dataSource = GetCameraFromDataSource();
                    if (dataSource != null)
                    {
                        SaveFileDialog sf = new SaveFileDialog();
                        sf.Filter = "Zip Files (*.zip)|*.zip";
                        sf.Title = "Export Video";
                        if (sf.ShowDialog() == DialogResult.OK)
                        {
                            // Window bounds are sent as UTC ISO 8601 with milliseconds and a Z
                            // suffix; for example, local 10:00 at UTC+2 becomes "T08:00:00.000Z".
                            string selectedFromDateTime = _fromTime.ToUniversalTime().ToString(@"yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
                            string selectedToDateTime = _toTime.ToUniversalTime().ToString(@"yyyy-MM-dd'T'HH:mm:ss.fff'Z'");

                            Dictionary<Value, string> filter = new Dictionary<Value, string>
                                {
                                    {Value.DataSourceId, dataSource.Id},
                                    {Value.FromTime, selectedFromDateTime},
                                    {Value.ToTime, selectedToDateTime}
                                };
                            Export downloadUrl = vxSystem.GetExports(filter).FirstOrDefault();
                            if (downloadUrl != null)
                            {

                                // The server reports kilobytes; multiplying by 1024 gives bytes
                                // comparable with BytesReceived. Example: 2048 KB becomes
                                // 2,097,152 bytes.
                                _fileSize = downloadUrl.FileSizeKb * 1024;

                                _webClient = new System.Net.WebClient();
                                // ServerCertificateValidationCallback is a process-wide static, so
                                // once set it governs every ServicePointManager-based HTTPS
                                // request in the process.
                                System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

                                // Credentials travel as Base64 text in request headers, the same
                                // scheme SendRequest uses.
                                _webClient.Headers.Add("X-Serenity-User", EncodeToBase64(_SelServer.Dvr.UserID));
                                _webClient.Headers.Add("X-Serenity-Password", EncodeToBase64(_SelServer.Dvr.Password));

                                _webClient.DownloadProgressChanged +=
                                            WebClientDownloadProgressChanged;
                                _webClient.DownloadFileCompleted +=
                                            WebClientDownloadFileCompleted;
                                _webClient.DownloadFileAsync(new Uri(downloadUrl.DataUri), sf.FileName, null);                                

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Capture Video");
            }
        }
        /// <summary>
        /// Percentage is bytes received over _fileSize, truncated to int and shown in the time
        /// text. Example: 1,048,576 of 2,097,152 bytes shows 50 %.
        /// </summary>
        public void WebClientDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs args)
        {
            var progress = ((args.BytesReceived / _fileSize) * 100);
            SetTimeText = string.Format(" ( {0} % ) {1} ", (int)progress, args.UserState?.ToString());
        }

        /// <summary>
        /// Success pops a message box. A non-null Error is shown in the time text instead, as a
        /// cancellation notice when Cancelled is set. In every case where args is non-null, the
        /// handlers are detached and the client disposed.
        /// </summary>
        public void WebClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs args)
        {
            if (args == null)
                return;
            if (args.Error == null)
                MessageBox.Show("Export completed.");
            else
                SetTimeText = string.Format(" {0} ", args.Cancelled ? "Export cancelled." : $"Error: {args.Error.Message}");
            if (_webClient != null)
            {
                _webClient.DownloadProgressChanged -= WebClientDownloadProgressChanged;
                _webClient.DownloadFileCompleted -= WebClientDownloadFileCompleted;
                _webClient.Dispose();
            }
        }

        /// <summary>
        /// Saves a still from the playback camera at the last shown frame time; without a playback
        /// stream nothing happens.
        /// </summary>
        protected override void SavePicture()
        {
            try
            {
                DataSource dataSource = CurrentPlaybackCamera();
                if (dataSource != null)
                {
                    SaveSnapshotRecorded(dataSource);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Save Snapshot");
            }
        }

        /// <summary>
        /// Because the method is async void, SavePicture regains control at the first await, and
        /// its catch does not see exceptions thrown after that point.
        /// </summary>
        private async void SaveSnapshotRecorded(DataSource dataSource)
        {
            List<ImageByteArray> listBytes = new List<ImageByteArray>();
            List<Clip> clips = dataSource.Clips;
            Clip foundClip = null;
            // Finds the first clip whose start and end strictly enclose the selected time
            // converted to UTC; if no clip does, the method returns without any request.
            foreach (var clip in clips)
            {
                DateTime selectedTime = DateTime.Parse(SelectedPanelTime); ;
                DateTime selectedUntcTime = selectedTime.ToUniversalTime();
                if (selectedUntcTime > clip.StartTime && selectedUntcTime < clip.EndTime)
                {
                    foundClip = clip;
                    break;
                }
            }
            if (foundClip == null)
            {
                return;
            }
            // Requests snapshots for a one-second window starting at the selected frame time.
            SnapshotFilter snapshotFilter = new SnapshotFilter()
            {
                StartTime = DateTime.Parse(SelectedPanelTime).ToUniversalTime(),
                EndTime = DateTime.Parse(SelectedPanelTime).ToUniversalTime().AddSeconds(1),
                Offset = 10
            };
            Uri mediaUri = new Uri(foundClip.GetSnapshotEndpoint(snapshotFilter));

            // A GET with header credentials; any status other than OK ends the method silently.
            var response = await SendRequest(mediaUri);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // The response is read as multipart, and each part's bytes and headers become one
                // ImageByteArray.
                var stuff = await response.Content.ReadAsMultipartAsync();
                foreach (HttpContent content in stuff.Contents)
                {
                    var httpContent = await content.ReadAsByteArrayAsync();
                    if (httpContent != null)
                    {
                        ImageByteArray imageByteArray = new ImageByteArray(httpContent, content.Headers);
                        listBytes.Add(imageByteArray);
                    }
                }

                BinaryWriter writer = null;
                // Shows one save dialog per part. The first part the user saves ends the loop, and
                // cancelling moves on to the next part. The part's raw bytes are written whichever
                // file type is chosen in the filter.
                foreach (var bItem in listBytes)
                {
                    string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    SaveFileDialog save = new SaveFileDialog();
                    save.Filter = "PNG Image files (*.png)|*.png" +
                                  "|JPEG Image files (*.jpeg)|*.jpeg" +
                                  "|TIFF Image files (*.tiff)|*.tiff" +
                                  "|PDF Document files (*.pdf)|*.pdf" +
                                  "|PGM files (*.pgm)|*.pgm";
                    save.DefaultExt = "png";
                    save.InitialDirectory = appPath;
                    appPath = appPath + @"\" + "PlecoVX_" + GenerateDateTime() + "." + save.DefaultExt;
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        writer = new BinaryWriter(new FileStream(save.FileName, FileMode.Create, FileAccess.Write));
                        writer.Write(bItem.Bytes);
                        writer.Close();
                        break;
                    }
                }

                if (writer != null)
                    writer.Dispose();
            }
        }

        /// <summary>
        /// Creates a new HttpClient for each call, adds the Base64 credential headers and installs
        /// the certificate callback before sending. The response is returned without any status
        /// check.
        /// </summary>
        public async Task<HttpResponseMessage> SendRequest(Uri uri)
        {
            HttpClient httpClient = new HttpClient();

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, uri);
            message.Headers.Add("X-Serenity-User", EncodeToBase64(_SelServer.Dvr.UserID));
            message.Headers.Add("X-Serenity-Password", EncodeToBase64(_SelServer.Dvr.Password));
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
            return await httpClient.SendAsync(message);
        }

        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // The request carries the video server's credentials: only a certificate the machine
            // trusts for the server's name is accepted (a self-signed one must be made trusted).
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// ASCII encoding turns characters outside ASCII into '?' before Base64; for example,
        /// "user" encodes to "dXNlcg==".
        /// </summary>
        private static string EncodeToBase64(string toEncode)
        {
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            return Convert.ToBase64String(toEncodeAsBytes);
        }

        #region PTZ & Iris Control

        protected override void PTZ_Speed(int pSpeed)
        {
            PTZSpeed = pSpeed * 10;
        }

        /// <summary>
        /// Returns true only when the selected camera is found and reports PTZ; any exception is
        /// swallowed and gives false.
        /// </summary>
        protected override bool IsPTZEnabled(int cameraId)
        {
            bool ret = false;

            try
            {
                DataSource dataSource = GetCameraFromDataSource();
                if (dataSource != null)
                {
                    ret = dataSource.IsPTZ;
                }

            }
            catch
            {

            }
            return ret;
        }

        protected override void PTZ_ZoomIn()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    // Zoom only, with pan and tilt both 0; PTZ_Stop ends the motion.
                    camera.PTZController.ContinuousMove(0, 0, PtzController.ZoomDirections.In);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ_ZoomIn");
            }
        }

        protected override void PTZ_ZoomOut()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(0, 0, PtzController.ZoomDirections.Out);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ_ZoomOut");
            }
        }

        protected override void PTZ_Top()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    // ContinuousMove takes pan then tilt; tilt +100 with no pan moves up. The
                    // moves below combine pan ±100 (negative is left) with tilt ±100 (negative is
                    // down), always with zoom direction None.
                    camera.PTZController.ContinuousMove(0, 100, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Top");
            }
        }

        protected override void PTZ_Down()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(0, -100, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Down");
            }
        }

        protected override void PTZ_TopLeft()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(-100, 100, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Top Left");
            }
        }

        protected override void PTZ_TopRight()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(100, 100, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Top Right");
            }
        }

        protected override void PTZ_DownLeft()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(-100, -100, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Down Left");
            }
        }

        protected override void PTZ_DownRight()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(100, -100, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Down Right");
            }
        }

        protected override void PTZ_Left()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(-100, 0, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Left");
            }
        }

        protected override void PTZ_Right()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousMove(100, 0, PtzController.ZoomDirections.None);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Right");
            }
        }

        protected override void PTZ_Stop()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    // Halts motion started by the move and zoom methods on the live camera.
                    camera.PTZController.Stop();
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "PTZ Stop");
            }
        }
        protected override void IrisOpen()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    // Iris and focus commands also go through the live camera's PTZ controller,
                    // and they do nothing without a live stream.
                    camera.PTZController.ContinuousIris(PtzController.IrisDirections.Open);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Iris Open");
            }
        }

        protected override void IrisClose()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousIris(PtzController.IrisDirections.Close);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Iris Close");
            }
        }

        protected override void FocusIn()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousFocus(PtzController.FocusDirections.In);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "FocusIn");
            }
        }

        protected override void FocusOut()
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    camera.PTZController.ContinuousFocus(PtzController.FocusDirections.Out);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "FocusOut");
            }
        }

        public override void CallPreset(int number)
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    // The preset number is passed to the live camera unchanged.
                    camera.PTZController.TriggerPreset(number);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Call Preset");
            }
        }

        protected override void SetPreset(int number)
        {
            try
            {
                var camera = CurrentLiveCamera();
                if (camera != null)
                {
                    // Stores the live camera's current position under the given preset number.
                    camera.PTZController.AddPreset(number);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Set Preset");
            }
        }

        protected override void ClearPreset(int number)
        {
            try
            {
                if (vxSystem != null && _liveControl != null && _liveControl.CurrentDataSource != null)
                {
                    // Finds the live camera's preset whose Index equals number and deletes it; it
                    // reads _liveControl directly rather than calling CurrentLiveCamera.
                    Preset preset = _liveControl.CurrentDataSource.PTZController.Presets.FirstOrDefault(p => p.Index == number);
                    _liveControl.CurrentDataSource.PTZController.DeletePreset(preset);
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "Reset Preset");
            }
        }
        #endregion

        #region Video Record

        /// <summary>
        /// Recalls a preset when Preset is positive, then records for sec seconds by blocking the
        /// calling thread between StartRecord and StopRecord. Example: sec 30 sleeps 30,000 ms.
        /// </summary>
        public override void VideoRecord(int CameraId, int sec, int Preset = 0)
        {
            try
            {

                if (Preset > 0)
                {
                    CallPreset(Preset);
                }

                StartRecord(CameraId);
                Thread.Sleep(sec * 1000);
                StopRecord(CameraId);
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "VideoRecord Video");
            }
        }

        /// <summary>
        /// Opens a manual recording on the server for the selected camera. A positive Preset is
        /// first stored from the live camera's position through SetPreset, not recalled. Any
        /// recording already open is closed before the new one starts.
        /// </summary>
        public override void StartRecord(int cameraId, int Preset = -1)
        {
            try
            {
                if (vxSystem != null)
                {
                    DataSource dataSource = GetCameraFromDataSource();
                    if (dataSource != null)
                    {

                        if(Preset > 0)
                        {
                            SetPreset(Preset);
                        }
                        if (_currentManualRecording != null)
                        {
                            StopRecord(cameraId);
                        }

                        NewManualRecording newRecord = new NewManualRecording { DataSourceId = dataSource.Id };
                        _currentManualRecording = vxSystem.AddManualRecording(newRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "StartRecord Video");
            }
        }

        /// <summary>
        /// Ends the tracked recording by deleting it on the server, then forgets it; without one,
        /// it does nothing.
        /// </summary>
        public override void StopRecord(int cameraId)
        {
            try
            {
                if (vxSystem != null && _currentManualRecording != null)
                {
                    vxSystem.DeleteManualRecording(_currentManualRecording);
                    _currentManualRecording = null;
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "StartRecord Video");
            }
        }
        #endregion Video Record

        #region Methods

        /// <summary>
        /// These interface members have no behaviour for this server type.
        /// </summary>
        public void ChangeServer(string ipAddress, string user, string password, int camera) { }
        public void SetBrightness(short camera, int value) { }
        public void SetContrast(short camera, int value) { }
        public void SetSaturation(short camera, int value) { }
        public void SetHueLevel(short camera, int value) { }

        #endregion

        /// <summary>
        /// Appends a line to DVRLog.Log beside the executing assembly. DateTime.Today carries only
        /// the date, so the time part of each stamp is midnight.
        /// </summary>
        private void WriteToLog(string message)
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string absolutePath = Path.GetFullPath(appPath) + "\\DVRLog.Log";
            using (StreamWriter logFile = new StreamWriter(absolutePath, true))
            {
                logFile.WriteLine(DateTime.Today.ToString() + "-" + message);
            }
        }

        public string GetDisplayName()
        {
            // The name comes from the shared DVR configuration for this DVR type.
            return DVRConfigurationClass.GetDVRName(DVRTYPES.PELCOVIDEOXP);
        }

        /// <summary>
        /// Disposes the designer component container before the base cleanup; the streams and the
        /// session are released by Disconnect, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private enum VxStreamProtocol
        {
            Unknown = 0,
            MjpegPull,
            RtspRtp
        }
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer layout that sizes the base class's panelVideo and this control with font-based
        /// scaling, with layout suspended while the properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.Size = new System.Drawing.Size(593, 477);
            // 
            // caPelcoVideoXp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "caPelcoVideoXp";
            this.Size = new System.Drawing.Size(707, 507);
            this.ResumeLayout(false);
        }
        #endregion       
    }
}
