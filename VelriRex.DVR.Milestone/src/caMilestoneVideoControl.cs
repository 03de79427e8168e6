/*
 * Wraps a video-management SDK client as a dockable video panel that logs in to one server, lists
 * its cameras and shows one camera in an image viewer. Connect logs in, fills _cameraList and
 * announces the camera list; BeginLiveStream then resolves the selected camera from that list and
 * binds it to a shared playback controller. Playback, export, PTZ, lens and recording actions all
 * act through SDK messages sent either to that playback controller or to the selected camera, so
 * _cameraList must be filled by CameraListUpdate before most of them can reach a camera. Export
 * progress is polled by a 100 ms timer, and motion alerts come from the viewer's live-stream
 * information text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VideoOS.Platform;
using VideoOS.Platform.Messaging;
using System.IO;
using System.Net;
using VideoOS.Platform.Login;
using VideoOS.Platform.ConfigurationItems;
using System.Xml;
using System.Globalization;
using VelriRex.DVR.Base;

using System.Linq;
using VideoOS.Platform.Client;
using Message = VideoOS.Platform.Messaging.Message;

namespace VelriRex.DVR.Milestone
{
    public class caMilestoneVideoControl : BaseUserControl, IVideoInterface
    {
        /// <summary>
        /// Server families used for preset handling; stays Unsupported unless
        /// CheckServerVersionForPTZManagement recognises the server kind and version.
        /// </summary>
        private enum ServerType { Ccode, Ecode, Unsupported };

        ServerType _serverType = ServerType.Unsupported;
        /// <summary>
        /// Set only on the viewer (non-recorder) path of Connect after a successful login; while
        /// true, later Connect calls skip SDK setup and login, and Disconnect clears it.
        /// </summary>
        private bool bConnect;
        /// <summary>
        /// Marks that live video was started; ChangeCamera does nothing unless this is true.
        /// </summary>
        private bool bLiveVideo;
        private DVRServerListClass clist = null;
        private LoadingForm msgForm = null;
        private bool _loggedIn = false;
        /// <summary>
        /// Camera used by export and preset creation and deletion; VideoExport assigns it from
        /// _cameraList by CameraNo.
        /// </summary>
        private Item _camera = null; 
        /// <summary>
        /// Flat list of camera items built by FindAllCameras; its positions match the CameraID
        /// values handed to the base class in CameraListUpdate.
        /// </summary>
        private List<Item> _cameraList = null;
        private const int _port = 8080;
        private ImageViewerControl _imageViewerControl;
        
        private string exportFile = "";
        /// <summary>
        /// Last motion state seen in live-stream information, so only on/off transitions are
        /// reported.
        /// </summary>
        private bool motionOn = false;

        /// <summary>
        /// Non-null only while an export runs; FinalizeExportParams ends it and clears it, which
        /// lets a new export start.
        /// </summary>
        private VideoOS.Platform.Data.IExporter _exporter = null;

        /// <summary>
        /// Created once on first BeginLiveStream and reused for every later viewer, so playback
        /// commands keep one target across camera changes.
        /// </summary>
        private VideoOS.Platform.FQID _playbackControllerFQID;
        /// <summary>
        /// Current playback speed; Stop sets 0, and Forward and Rewind double it, restarting at 1
        /// when it is 0.
        /// </summary>
        private double _playBackSpeed = 1.0;
        private bool isConnected;
        private int RequestedCameras = 1;
        /// <summary>
        /// Local-time value of the Unix epoch, computed once when the type loads and used as the
        /// base of FromString.
        /// </summary>
        private static readonly DateTime _dt1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        private System.ComponentModel.IContainer components = null;
        public bool ShowVideoTitle { get; set; }
        public bool ShowTextInImage { get; set; }
        public override void ShowServerList(bool flag)
        {
            base.ShowServerList(flag);
        }

        public override void ShowPTZBar(bool flag)
        {
            base.ShowPTZBar(flag);
        }
        public bool RequestCameras { get; set; }

        /// <summary>
        /// Drives export progress polling; ExportProgressEvent is attached when an export starts
        /// and detached in FinalizeExportParams, so ticks do nothing else.
        /// </summary>
        private Timer _timer = new Timer() { Interval = 100 };

        /// <summary>
        /// PTZ speed sent with every move command; starts at 0.5 and PTZ_Speed replaces it with the
        /// caller's value times ten.
        /// </summary>
        private float PTZSpeed = 0.5f;
        /// <summary>
        /// Counts timer ticks with non-negative progress, so an export stuck at 0 % can be
        /// abandoned after 50 ticks.
        /// </summary>
        private int _exportWaitCount;


        public caMilestoneVideoControl(string Operator)
            : base(Operator)
        {
            InitializeComponent();

            CtlBrightness = true;
            CtlContrast = true;
            CtlPresetCall = false;
            CtlPresetSet = false;

            // With isEnabled false, every PTZ flag ends up false whatever the camera supports, so
            // controls stay off until a stream starts.
            EnableDisableControls(null, false);
        }

        public override void Initialize(int vendorId)
        {
            base.Initialize(vendorId);
        }

        

        public delegate void MilestoneConnectedObject(caMilestoneVideoControl pelcoDS);


        public delegate void OnVideoTimeStampReceived(string timestamp);


        public override void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null, DateTime? toDateTime = null)
        {
            base.Initialize(dvrid, cameraNumber, mode, fromDateTime, toDateTime);
            // Opening a specific DVR and camera turns off camera-list requests before the start-up
            // sequence runs.
            RequestCameras = false;
            StartupCode(VideoClass.GetDVRInfo(dvrid), cameraNumber, mode);
        }

        private void CheckServerVersionForPTZManagement()
        {
            // Takes the first server item from the configuration; the version and server type read
            // from its properties decide the family.
            Item server = Configuration.Instance.GetItemsByKind(Kind.Server)[0];
            string version = (string)server.Properties["ProductVersion"];
            string sServerType = (string)server.Properties["ServerType"];

            //Get server type from version.
            string[] strVersion = version.Split('.');
            // Major is the first dot-separated part and minor is the first digit of the second
            // part, so "8.5.0" gives major 8 and minor 5.
            int major = Convert.ToInt32(strVersion[0]);
            int minor = Convert.ToInt32(strVersion[1].Substring(0, 1));

            //EXPRESS
            if (server.FQID.ServerId.ServerType == "XPE")
            {
                // Express servers of type 400 or 300 need version 8.5 or later, and type 250 needs
                // 1.5 or later; for example type "400" at "8.5.0" selects Ecode, while "8.4.0"
                // leaves the type unchanged.
                if (((sServerType == "400" || sServerType == "300") && (major > 8 || (major == 8 && minor >= 5))) ||
                    (sServerType == "250" && (major > 1 || (major == 1 && minor >= 5))))
                {
                    _serverType = ServerType.Ecode;
                }
            }
            //CORPORATE
            if (server.FQID.ServerId.ServerType == "XPCO")
            {
                // Corporate servers need a numeric server type above 400 and major version 9 or
                // later; a non-numeric type makes Convert.ToInt32 throw.
                if ((Convert.ToInt32(sServerType) > 400) && (major >= 9))//for corp, Gemeni version >= 9
                {
                    _serverType = ServerType.Ccode;
                }
            }
        }

        private void EnableDisableControls(Item vendorItem, bool isEnabled)
        {
            // PTZ support is read from the camera's "PTZ" property, so zoom, iris, focus and PTZ
            // are enabled only when the caller enables them and the camera reports PTZ.
            bool isPTZEnabled = IsPTZEnabled(CameraNo);

            CtlZoom = isEnabled && isPTZEnabled;
            CtlIris = isEnabled && isPTZEnabled;
            CtlFocus = isEnabled && isPTZEnabled;
            CtlPTZ = isEnabled && isPTZEnabled;
            CtlPresetSet = false;
        }


        public override void UnloadControl()
        {
            // Stops playback first, then closes and disposes the viewer and clears its reference
            // so later calls see no viewer; any failure is swallowed so unloading always reaches
            // the base class when nothing before it throws.
            try
            {
                Stop();
                if (_imageViewerControl != null)
                {
                    _imageViewerControl.Close();
                    _imageViewerControl.Dispose();
                    _imageViewerControl = null;
                }
                base.UnloadControl();
            }
            catch
            {
            }
        }


        /// <summary>
        /// The playback time receiver is registered only after a successful connect, because
        /// PlaybackTimeChangedHandler needs the controller created by BeginLiveStream to match
        /// messages.
        /// </summary>
        public override void Connect()
        {
            if (Connect(false))
            {
                EnvironmentManager.Instance.RegisterReceiver(PlaybackTimeChangedHandler, new MessageIdFilter(MessageId.SmartClient.PlaybackCurrentTimeIndication));
            }
        }


        public override bool Connect(bool isRecorder)
        {
            try
            {
                // Starts as false so that any failure path, including a failed login, reports not
                // connected.
                isConnected = false;
                if (!bConnect)
                {
                    // SDK and SDK UI environments are initialised on every call while bConnect is
                    // false, which includes every recorder-mode call, since only the viewer path
                    // sets bConnect.
                    VideoOS.Platform.SDK.Environment.Initialize();
                    VideoOS.Platform.SDK.UI.Environment.Initialize();

                    VideoOS.Platform.EnvironmentManager.Instance.TraceFunctionCalls = true;

                    String configuration = "";
                    configuration = "http://" + this._SelServer.Dvr.ServerIP;                    

                    // Login goes to the server address over plain http with the stored user and
                    // password; the local configuration string is not passed on.
                    _loggedIn = LoginUsingCredentials("http://" + this._SelServer.Dvr.ServerIP);

                    if (_loggedIn)
                    {
                        isConnected = true;
                        if (!isRecorder)
                        {
                            //If Reader, Load presets
                            LoadPresets();
                            bLiveVideo = true;
                            bConnect = true;
                            EnableEventNotify(true);
                        }
                    }
                    if (!isRecorder)
                    {
                        // The camera list is refreshed in viewer mode even when login failed;
                        // CameraListUpdate catches its own errors.
                        CameraListUpdate();
                    }

                }
                else
                {
                    // Already connected from an earlier viewer call, so the SDK state is reused
                    // and the call simply reports success.
                    isConnected = true;
                }
            }
            catch (Exception e)
            {
                isConnected = false;
                MessageBox.Show(e.Message);
                WriteToEventLog(e, "Milestone Connect");
            }
            return isConnected;
        }


        private bool LoginUsingCredentials(string server)
        {
            Boolean clientCredReq = false;
            Uri basicUri = new Uri(server);

            // Builds a credential cache for Basic authentication at the server URI from the
            // selected DVR's user ID and password.
            CredentialCache credentials = Util.BuildCredentialCache(
            basicUri,
            _SelServer.Dvr.UserID,
            _SelServer.Dvr.Password,
            "Basic");
            // The server must be registered with its credentials before Login can be called for
            // the same URI.
            VideoOS.Platform.SDK.Environment.AddServer(basicUri, credentials, false);
            try
            {
                // Any login exception is turned into a message box and a false result, so Connect
                // sees a failed login rather than an exception.
                VideoOS.Platform.SDK.Environment.Login(basicUri, clientCredReq);
            }
            catch (Exception)
            {
                MessageBox.Show("Internal error connecting to: " + basicUri.DnsSafeHost);
                return false;
            }
            return true;

        }

        public override void Disconnect()
        {
            try
            {
                // Only a connection made by the viewer path needs tearing down; live and alarm
                // modes close the stream, the other modes stop playback.
                if (bConnect)
                {
                    if ((_SelectedMode == OpenMode.RealTimeMonitoring) || (_SelectedMode == OpenMode.Alarms))
                    {
                        EndLiveStream();
                    }
                    else
                    {
                        SearchTerminate();
                    }
                    bConnect = false;
                }
                // Pumps pending window messages so the viewer can process the disconnect before
                // the caller continues.
                Application.DoEvents();
            }
            catch (Exception e)
            {
                WriteToLog("Milestone Disconnect : " + e.Message);
            }
        }

        /// <summary>
        /// Linear scan of _cameraList for the item whose object id string equals VendorCameraId;
        /// returns null when the list is not built or nothing matches, and the last match wins if
        /// several do.
        /// </summary>
        private Item GetVendorCameraItem()
        {
            Item camera = null;
            if (_cameraList != null)
            {
                foreach (Item item in _cameraList)
                {
                    if (item.FQID.ObjectId.ToString() == this.VendorCameraId)
                    {
                        camera = item;
                    }
                }
            }
            return camera;
        }

        private void BeginLiveStream()
        {
            try
            {
                // Needs a login and a non-negative CameraNo; otherwise the method returns without
                // touching the viewer.
                if (_loggedIn)
                {
                    if (CameraNo >= 0)
                    {
                        Item vendorItem = GetVendorCameraItem();
                        if (vendorItem != null)
                        {
                            // PTZ controls are enabled only after the vendor camera is found; the
                            // else branch turns them off again.
                            EnableDisableControls(vendorItem, true);

                            if (_imageViewerControl != null)
                            {
                                // The previous viewer is disconnected before a new one replaces
                                // it, so two viewers never stream at the same time from this
                                // control.
                                _imageViewerControl.Disconnect();
                            }
                            if(_playbackControllerFQID == null)
                            {
                                _playbackControllerFQID = VideoOS.Platform.ClientControl.Instance.GeneratePlaybackController();
                            }

                            // A new viewer is created on each call; its controller and camera must
                            // be set before Initialize and Connect, so this order cannot change.
                            _imageViewerControl = VideoOS.Platform.ClientControl.Instance.GenerateImageViewerControl();
                            
                            _imageViewerControl.Dock = DockStyle.Fill;
                            // Handing the viewer to the base class lets it host the control in its
                            // video panel.
                            this.DisplayControl = _imageViewerControl;

                            /**** Set Playcontroller FQID */
                            _imageViewerControl.PlaybackControllerFQID = _playbackControllerFQID;

                            _imageViewerControl.CameraFQID = vendorItem.FQID;
                            _imageViewerControl.EnableVisibleHeader = true; //setting true shows live and time.

                            _imageViewerControl.Initialize();
                            _imageViewerControl.Connect();
                            _imageViewerControl.Selected = true;
                            // Digital zoom is turned off on the viewer after it is selected.
                            _imageViewerControl.EnableDigitalZoom = false;

                            // Handlers are attached to each newly created viewer, so clicks and
                            // live status keep reaching this control after a camera change.
                            _imageViewerControl.ClickEvent += new EventHandler(_imageViewerControl_ClickEvent);
                            _imageViewerControl.LiveStreamInformationEvent += _imageViewerControl_LiveStreamInformationEvent;

                        }
                        else
                        {
                            EnableDisableControls(vendorItem, false);
                            MessageBox.Show("Milestone: Invalid Vendor Camera Id");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void _imageViewerControl_ClickEvent(object sender, EventArgs e)
        {
            // Forwards viewer clicks to the base class's click handling.
            this.OnMouseClick(sender);
        }

        private void EndLiveStream()
        {
            try
            {
                // The viewer is disconnected and closed but its reference is kept; BeginLiveStream
                // disconnects it again and replaces it, and UnloadControl disposes it.
                if (_imageViewerControl != null)
                {
                    _imageViewerControl.Disconnect();
                    _imageViewerControl.Close();
                }
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "End Live Stream Video");
            }
        }

        protected override void SearchVideo()
        {
            try
            {

                // Playback reuses the live viewer setup, so the camera and controller are bound
                // before any playback message is sent.
                BeginLiveStream();
                // Sends a mode change command with Mode.AUX to the playback controller before the
                // Goto command.
                Message playbackMoving = new Message(MessageId.System.ModeChangeCommand, Mode.AUX);
                EnvironmentManager.Instance.SendMessage(playbackMoving, this._playbackControllerFQID);

                // Goto at speed 1 places playback at _fromTime; PlaybackTimeChangedHandler stops
                // it once the reported time leaves the search range.
                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "Goto";
                commandData.Speed = 1; // Play forward normal speed!
                commandData.DateTime = _fromTime;


                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);

            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Search Video");
            }

        }


        /// <summary>
        /// Receives current playback time indications from every controller and only handles those
        /// sent by this control's own controller.
        /// </summary>
        private object PlaybackTimeChangedHandler(Message message, FQID dest, FQID sender)
        {
            if (_playbackControllerFQID != null && _playbackControllerFQID.EqualGuids(sender))
            {
                DateTime dt = (DateTime)message.Data;

                // The bounds are converted to UTC before comparing with the reported time;
                // reaching either end, for example a report at or after _toTime, sends PlayStop at
                // speed 0.
                if ((dt <= _fromTime.ToUniversalTime()) || (dt >= _toTime.ToUniversalTime()))
                {
                    //Playback done, time over. Let's pause
                    Message playbackMoving = new Message("SmartClient.PlaybackCommand", new VideoOS.Platform.Messaging.PlaybackCommandData { Command = "PlayStop", Speed = 0.0 });
                    EnvironmentManager.Instance.SendMessage(playbackMoving, this._playbackControllerFQID);
                }
            }
            // Returns null because no reply is sent to the indication message.
            return null;
        }
        private void SearchVideoWithSeek(DateTime seekDateTime)
        {

        }

        /// <summary>
        /// Search playback ends by sending the same PlayStop as Stop, which also resets the speed.
        /// </summary>
        private void SearchTerminate()
        {
            try
            {
                Stop();
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Search Video");
            }
        }

        protected override void Play()
        {
            try
            {
                // Play sends no speed, and _playBackSpeed keeps its current value.
                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "Play";

                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Play Video");
            }
        }

        protected override void Stop()
        {
            try
            {
                // Resetting the speed to 0 makes the next Forward or Rewind restart at speed 1.
                _playBackSpeed = 0.0;

                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "PlayStop";

                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Stop Video");
            }
        }

        protected override void Forward()
        {
            try
            {
                // Speed doubles on each call: from 0 it becomes 1, then 2, 4, 8 and so on, with no
                // upper limit set here.
                _playBackSpeed = (_playBackSpeed != 0.0 ? (_playBackSpeed *= 2.0) : _playBackSpeed = 1.0);
                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "PlayForward";
                commandData.Speed = _playBackSpeed;

                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Fast Forward Video");
            }
        }
        private void FastForward()
        {
            try
            {
                // Uses the same doubling rule and PlayForward command as Forward.
                _playBackSpeed = (_playBackSpeed != 0.0 ? (_playBackSpeed *= 2.0) : _playBackSpeed = 1.0);
                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "PlayForward";
                commandData.Speed = _playBackSpeed;

                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Fast Forward Video");
            }
        }
        protected override void Pause()
        {
            try
            {
                // Pause sends PlayStop like Stop but leaves _playBackSpeed unchanged, so a later
                // Forward doubles the previous speed.
                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "PlayStop";

                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Pause Video");
            }
        }

        protected override void Rewind()
        {
            try
            {
                // Rewind shares _playBackSpeed with Forward, so after Forward at 4 the first
                // Rewind plays in reverse at 8.
                _playBackSpeed = (_playBackSpeed != 0.0 ? (_playBackSpeed *= 2.0) : _playBackSpeed = 1.0);
                PlaybackCommandData commandData = new PlaybackCommandData();
                commandData.Command = "PlayReverse";
                commandData.Speed = _playBackSpeed;

                Message myMessage = new Message("SmartClient.PlaybackCommand", commandData);
                EnvironmentManager.Instance.SendMessage(myMessage, this._playbackControllerFQID);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Rewind Video");
            }
        }

        protected override void SavePicture()
        {
            try
            {

                // Snapshots go to the folder of the executing assembly, named by GenerateDateTime
                // with a .bmp extension.
                String exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String dtPath = GenerateDateTime();
                String imageFile = exePath + @"\" + dtPath + ".bmp";

                // Access the current picture and save it
                Bitmap bmap = _imageViewerControl.GetCurrentDisplayedImageAsBitmap();
                if (bmap != null)
                {
                    bmap.Save(imageFile, System.Drawing.Imaging.ImageFormat.Bmp);
                    MessageBox.Show("Image " + imageFile + " saved.");
                }
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Save Snapshot");
            }

        }

        protected override void VideoExport()
        {
            try
            {
                String exePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                String dtPath = GenerateDateTime();
                // The export file name is built here for the completion message; the exporter
                // itself gets the same folder and base name below.
                exportFile = exePath + @"\" + dtPath + ".avi";
                int audio = 0;

                // CameraNo is used as an index into _cameraList, which relies on CameraListUpdate
                // having numbered cameras by list position.
                _camera = _cameraList[CameraNo];

                // A top-most progress form is shown before the exporter starts and is closed by
                // FinalizeExportParams.
                msgForm = new LoadingForm();
                msgForm.TopMost = true;
                msgForm.DisplayCaption = "Intializing Export... ";
                msgForm.Show();
                msgForm.Update();
                msgForm.ShowProgressBar(true);
                _exportWaitCount = 0;
                VideoOS.Platform.SDK.Export.Environment.Initialize();

                // Audio items are gathered only when audio is non-zero; with audio set to 0 here
                // the audio list stays empty.
                List<Item> aItems = new List<Item>();
                if (audio != 0)
                {
                    aItems = _camera.GetRelated();
                }

                // A non-null exporter means an export is still running, and returning here
                // prevents a second one.
                if (_exporter != null)
                {
                    //In the middle of exporting, don't allow to start again.
                    return;
                }

                // AVI export at 320 by 240 with the named codec; Filename receives the date-time
                // string and Path receives the assembly folder.
                _exporter = new VideoOS.Platform.Data.AVIExporter();
                ((VideoOS.Platform.Data.AVIExporter)_exporter).Codec = "Intel IYUV codec";
                ((VideoOS.Platform.Data.AVIExporter)_exporter).Width = 320;
                ((VideoOS.Platform.Data.AVIExporter)_exporter).Height = 240;
                ((VideoOS.Platform.Data.AVIExporter)_exporter).Filename = dtPath;

                if (_exporter != null)
                {
                    _exporter.Init();
                    _exporter.Path = exePath;
                    _exporter.CameraList = new List<Item>() { _camera };
                    _exporter.AudioList = aItems;

                    // StartExport runs in the background; progress is then polled by the timer
                    // every 100 ms through ExportProgressEvent.
                    _exporter.StartExport(_fromTime, _toTime);
                    _timer.Tick += ExportProgressEvent;
                    _timer.Start();
                    msgForm.DisplayCaption = "Please wait, Exporting file...";
                    // Pumps messages so the progress form repaints before the method returns.
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("No Video stream found.", "Export Video -" + this.GetDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception e)
            {
                EnvironmentManager.Instance.ExceptionDialog("Start Export", e);
                WriteToEventLog(e, "Capture Video");
            }
        }

        /// <summary>
        /// Polls the exporter on each tick and ends the export on completion, on a stalled start or
        /// on an error.
        /// </summary>
        void ExportProgressEvent(object sender, EventArgs e)
        {
            int progress = _exporter.Progress;
            int lastError = _exporter.LastError;
            String lastErrorString = _exporter.LastErrorString;

            // Only non-negative progress is counted and displayed; the counter grows even while
            // progress stays at 0.
            if (progress >= 0)
            {
                _exportWaitCount++;
                msgForm.SetProgressBarValue(progress);
                msgForm.DisplayCaption = "Please wait, Exporting file..." + progress.ToString() + " %";
                Application.DoEvents();
                // At 100 % the export is finalised before the completion message, so the timer
                // cannot fire again behind the modal box.
                if (progress == 100)
                {
                    FinalizeExportParams();

                    MessageBox.Show("Export completed: " + exportFile, "Export Video -" + this.GetDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (progress == 0 && _exportWaitCount >= 50)
                {
                    FinalizeExportParams();
                    MessageBox.Show("No Video stream found.", "Export Video -" + this.GetDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // A positive error code resets the bar and ends the export before showing the
            // exporter's error text and code.
            if (lastError > 0)
            {
                if (msgForm != null)
                {
                    msgForm.SetProgressBarValue(0);
                }
                FinalizeExportParams();
                MessageBox.Show(lastErrorString + "  ( " + lastError + " )");
            }

        }

        /// <summary>
        /// Shared clean-up for every export ending: stops and detaches the timer, ends and clears
        /// the exporter, and closes the progress form, each only when present.
        /// </summary>
        private void FinalizeExportParams()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Tick -= ExportProgressEvent;
            }

            if (_exporter != null)
            {
                _exporter.EndExport();
                _exporter = null;
            }

            if (msgForm != null)
            {
                msgForm.Close();
                msgForm = null;
            }
        }

        protected override void PTZ_Speed(int pSpeed)
        {
            // The incoming speed is scaled by ten, so a caller value of 3 sets PTZSpeed to 30.
            PTZSpeed = pSpeed * 10;
        }

        protected override bool IsPTZEnabled(int cameraId)
        {
            try
            {
                if (_cameraList != null)
                {
                    // The index is looked up by VendorCameraId; any exception, such as an index of
                    // -1 on an empty list, ends in false.
                    int camIndex = GetCameraIdx(_cameraList, this.VendorCameraId);

                    string ptzBool;

                    _cameraList[camIndex].Properties.TryGetValue("PTZ", out ptzBool);

                    // Only the exact property text "Yes" counts as PTZ support; a missing property
                    // leaves ptzBool null and returns false.
                    if (ptzBool == "Yes")
                        return true;
                }
            }
            catch
            {
            }
            return false;
        }

        private void LoadPresets()
        {
        }

        protected override void PTZ_Top()
        {
            try
            {
                PTZMove(TelratixPTZCommand.UP);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Top");
            }
        }

        protected override void PTZ_Down()
        {
            try
            {
                PTZMove(TelratixPTZCommand.DOWN);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Down");
            }
        }

        protected override void PTZ_TopLeft()
        {
            try
            {
                PTZMove(TelratixPTZCommand.UPLEFT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Top Left");
            }
        }

        protected override void PTZ_TopRight()
        {
            try
            {
                PTZMove(TelratixPTZCommand.UPRIGHT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Top Right");
            }
        }

        protected override void PTZ_DownLeft()
        {
            try
            {
                PTZMove(TelratixPTZCommand.DOWNLEFT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Down Left");
            }
        }

        protected override void PTZ_DownRight()
        {
            try
            {
                PTZMove(TelratixPTZCommand.DOWNRIGHT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Down Right");
            }
        }

        protected override void PTZ_Left()
        {
            try
            {
                PTZMove(TelratixPTZCommand.LEFT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Left");
            }
        }

        protected override void PTZ_LensStop()
        {
            // Lens stop is treated the same as a PTZ stop.
            PTZ_Stop();
        }

        protected override void PTZ_Right()
        {
            try
            {
                PTZMove(TelratixPTZCommand.RIGHT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Right");
            }
        }

        protected override void PTZ_Stop()
        {
            try
            {
                // Sends a move stop and then the HOME command; HOME matches no case in PTZMove, so
                // it is sent as a move start with only the speed set.
                PTZMove(TelratixPTZCommand.STOP);
                PTZMove(TelratixPTZCommand.HOME);

            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Stop");
            }
        }

        protected override void PTZ_ZoomIn()
        {
            try
            {
                PTZMove(TelratixPTZCommand.ZOOM_IN);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Zoom In");
            }
            // The lens stop is sent outside the try block, right after the zoom command.
            LensStop();
        }

        protected override void PTZ_ZoomOut()
        {
            try
            {
                PTZMove(TelratixPTZCommand.ZOOM_OUT);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Zoom Out");
            }
            LensStop();
        }

        /// <summary>
        /// Maps a direction to pan, tilt and zoom values of -1, 0 or 1 and sends a move start to
        /// the selected camera; STOP instead sends a move stop and returns early.
        /// </summary>
        private void PTZMove(TelratixPTZCommand cmd)
        {
            PTZMoveStartCommandData data = new PTZMoveStartCommandData();

            if (cmd == TelratixPTZCommand.STOP)
            {
                Message messageStop = new Message(MessageId.Control.PTZMoveStopCommand);
                SendMessage(messageStop);
                return;
            }

            switch (cmd)
            {
                case TelratixPTZCommand.UP:
                    data.Pan = 0;
                    // Up is a negative tilt and down a positive tilt; left is a negative pan and
                    // right a positive pan.
                    data.Tilt = -1;
                    break;
                case TelratixPTZCommand.DOWN:
                    data.Pan = 0;
                    data.Tilt = 1;
                    break;
                case TelratixPTZCommand.LEFT:
                    data.Pan = -1;
                    data.Tilt = 0;
                    break;
                case TelratixPTZCommand.RIGHT:
                    data.Pan = 1;
                    data.Tilt = 0;
                    break;
                case TelratixPTZCommand.UPLEFT:
                    data.Pan = -1;
                    data.Tilt = -1;
                    break;
                case TelratixPTZCommand.UPRIGHT:
                    data.Pan = 1;
                    data.Tilt = -1;
                    break;
                case TelratixPTZCommand.DOWNLEFT:
                    data.Pan = -1;
                    data.Tilt = 1;
                    break;
                case TelratixPTZCommand.DOWNRIGHT:
                    data.Pan = 1;
                    data.Tilt = 1;
                    break;
                case TelratixPTZCommand.ZOOM_IN:
                    // Zoom commands set only Zoom, leaving pan and tilt as the data object was
                    // created.
                    data.Zoom = 1;
                    break;
                case TelratixPTZCommand.ZOOM_OUT:
                    data.Zoom = -1;
                    break;

            }

            // The current PTZSpeed is attached to every move start, so PTZ_Speed changes affect
            // the next move only.
            data.Speed = PTZSpeed;
            Message messagePTZMove = new Message(MessageId.Control.PTZMoveStartCommand, data);
            SendMessage(messagePTZMove);
        }

        /// <summary>
        /// Sends FocusStop as a lens command; every focus, iris and zoom action ends with this
        /// call.
        /// </summary>
        private void LensStop()
        {
            try
            {
                DoControl("Control.LensCommand", "FocusStop");
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Zoom Stop");
            }
        }

        protected override void FocusIn()
        {
            try
            {
                // A focus or iris step is followed immediately by LensStop, so each call makes a
                // short single step.
                DoControl("Control.LensCommand", "FocusUp");
                LensStop();
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Focus In");

            }
        }

        protected override void FocusOut()
        {
            try
            {
                DoControl("Control.LensCommand", "FocusDown");
                LensStop();
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Focus Out");
            }
        }

        protected override void IrisClose()
        {
            try
            {
                DoControl("Control.LensCommand", "IrisDown");
                LensStop();
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Iris Close");
            }
        }

        protected override void IrisOpen()
        {
            try
            {
                DoControl("Control.LensCommand", "IrisUp");
                LensStop();
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Iris Open");
            }
        }

        public override void CallPreset(int number)
        {
        }

        protected override void SetPreset(int number)
        {
        }

        private void createCcodePreset(Item vendorItem, int number)
        {
            // Get the current PTZ values from the axis puck control
            var dataList = EnvironmentManager.Instance.SendMessage(new Message(MessageId.Control.PTZGetAbsoluteRequest), vendorItem.FQID);
            PTZGetAbsoluteRequestData pos = ((PTZGetAbsoluteRequestData)dataList[0]);

            double pan = pos.Pan, tilt = pos.Tilt, zoom = pos.Zoom;

            dataList.Clear();
            try
            {
                // Adds a preset named by the number to _camera's preset folder, not to vendorItem;
                // failures are logged and shown.
                new VideoOS.Platform.ConfigurationItems.Camera(_camera.FQID).PtzPresetFolder.AddPtzPreset(number.ToString(), "", pan, tilt, zoom);
            }
            catch (Exception ex)
            {
                VideoOS.Platform.EnvironmentManager.Instance.Log(true, "Create c-code Preset", ex.Message);
                MessageBox.Show(ex.Message, "Exception in Create c-code preset", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void createEcodePreset(Item vendorItem, int number)
        {
            // Builds a preset item named by the number and adds it as a child of the camera item.
            ConfigItem preset = new VideoOS.Platform.SDK.Platform.PresetItem(vendorItem, new Guid(), number.ToString());
            ConfigItem newpreset = (ConfigItem)vendorItem;

            // add the new preset
            try
            {
                newpreset.AddChild(preset);
            }
            catch (VideoOS.Platform.MIPException e)
            {
                // If the preset already exists, a MIPException will occured.
                MessageBox.Show(e.Message, "No Preset Created", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void ClearPreset(int number)
        {
        }

        private void deleteCcodePreset(Item vendorItem, int number)
        {
            if (vendorItem != null)
            {
                // The preset to delete is found by its name matching the number's string, for
                // example preset 3 is named "3"; nothing happens if none matches.
                PtzPresetFolder folder = new VideoOS.Platform.ConfigurationItems.Camera(_camera.FQID).PtzPresetFolder;
                PtzPreset pr = folder.PtzPresets.Where(x => x.Name == number.ToString()).FirstOrDefault();

                if (pr != null)
                {
                    folder.RemovePtzPreset(pr.Path);

                }
            }
        }

        private void deleteEcodePreset(Item vendorItem, int number)
        {
            if (vendorItem != null)
            {
                var cam = new VideoOS.Platform.ConfigurationItems.Camera(vendorItem.FQID);

                ConfigItem deleteItem = (ConfigItem)vendorItem;
                // Finds the child item named by the number and removes it when present.
                Item toDelete = deleteItem.GetChildren().Where(r => r.Name == number.ToString()).FirstOrDefault();
                if (toDelete != null)
                    deleteItem.RemoveChild(toDelete);
            }
        }


        /// <summary>
        /// Messages go to the camera resolved from VendorCameraId; if no camera matches, the
        /// message is dropped without error.
        /// </summary>
        private void SendMessage(Message msg)
        {
            Item vendorItem = GetVendorCameraItem();
            if (vendorItem != null)
                EnvironmentManager.Instance.SendMessage(msg, vendorItem.FQID);
        }

        private void DoControl(string command, string action)
        {
            // Each overload requires _cameraList to be built; when it is null, Count throws and
            // the caller's catch handles it.
            if (_cameraList.Count > 0)
            {
                Message msg = new Message(command, action);
                SendMessage(msg);
            }
        }

        private void DoControl(string command)
        {
            if (_cameraList.Count > 0)
            {
                Message msg = new Message(command);
                SendMessage(msg);
            }
        }

        private void DoControl(string command, int camID)
        {
            if (_cameraList.Count > 0)
            {
                // This overload targets the camera at camID in _cameraList directly instead of the
                // VendorCameraId match.
                if (camID >= 0)
                {
                    Message msg = new Message(command);
                    EnvironmentManager.Instance.SendMessage(msg, this._cameraList[camID].FQID);
                }
            }
        }

        private void EnableEventNotify(bool enable)
        {
        }


        /// <summary>
        /// Turns viewer status text into motion alerts, forwarding only transitions; for example
        /// on, on, off produces two calls to ProcessEventMessage.
        /// </summary>
        private void _imageViewerControl_LiveStreamInformationEvent(object sender, LiveStreamInformationEventArgs liveInformation)
        {
            String info = liveInformation.Information;
            // Motion is on when the status text contains a status item with id 2 and value 1.
            String motionstart = "statusitem id=\"2\" value=\"1\"";

            if (info.Contains(motionstart))
            {
                if (!motionOn)
                {
                    motionOn = true;
                    this.ProcessEventMessage(sender, info);
                }
            }
            else
            {
                if (motionOn)
                {
                    motionOn = false;
                    this.ProcessEventMessage(sender, info);
                }
            }

        }

        /// <summary>
        /// Reads the status XML and raises a server message and an alert for each motion status
        /// item.
        /// </summary>
        private void ProcessEventMessage(object sender, String xmlstr)
        {
            
            StringBuilder sb = new StringBuilder();
            String value = "";
            String val;
            String eventTime;
            // Defaults to the current time; a statustime text node seen earlier in the XML
            // replaces it for the items that follow.
            DateTime dtEvent = System.DateTime.Now;
            String msg = "";

            using (XmlReader reader = XmlReader.Create(new StringReader(xmlstr)))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            value = reader.Name;
                            if (value == "statusitem")
                            {
                                // Reads the first three attributes in document order as id, value
                                // and event time, so the attribute order in the XML matters.
                                reader.MoveToNextAttribute();
                                String id = reader.Value;
                                reader.MoveToNextAttribute();
                                val = reader.Value;
                                reader.MoveToNextAttribute();
                                eventTime = reader.Value;

                                VideoEvent ev =new VideoEvent();
                                ev.EventTime = dtEvent;
                                // Only status id 2 raises alerts; value "0" reports motion ended
                                // and any other value motion started.
                                if (id == "2")  //motion detection events
                                {
                                    if (val == "0")  //motion off event
                                    {
                                        msg = dtEvent.ToString() + ", " + eventTime + " ended.";
                                        this.OnServerMessage("[" + _SelServer.Dvr.ServerIP + "] " + msg);
                                        ev.EventState = "Motion ended";
                                    }
                                    else //motion on event
                                    {
                                        msg = dtEvent.ToString() + ", " + eventTime + " started.";
                                        this.OnServerMessage("[" + _SelServer.Dvr.ServerIP + "] " + msg);
                                        ev.EventState ="Motion started";
                                    }
                                    // EventType is set to the same text as EventState.
                                    ev.EventType = ev.EventState;
                                    ev.Message = msg;
                                    this.OnServerAlert(ev);
                                }
                            }
                            break;
                        case XmlNodeType.Text: //Display the text in each element.
                            // value still holds the name of the last element read, so this text
                            // belongs to a statustime element.
                            if (value == "statustime")
                            {
                                dtEvent = FromString(reader.Value);

                            }
                            break;
                    }
                    // Pumps messages after each XML node so the UI stays responsive while parsing.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Adds a millisecond count to _dt1970; for example "1000" gives one second after that
        /// base, and a non-integer string makes Int64.Parse throw.
        /// </summary>
        public static DateTime FromString(String millisec)
        {
            // millisec is the Long value (in string), milliseconds since 1970-01-01
            DateTime result = _dt1970 + new TimeSpan(Int64.Parse(millisec, System.Globalization.NumberStyles.Integer) * TimeSpan.TicksPerMillisecond);

            // Convert to local, considering the daylight savings property of the local DateTime
            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(result))
            {
                // When the result falls in daylight saving time, the whole hours of that year's
                // daylight delta are added.
                DaylightTime d = TimeZone.CurrentTimeZone.GetDaylightChanges(result.Year);
                result = result.AddHours(Convert.ToDouble(d.Delta.Hours));
            }

            return result;
        }

        private void ServerMeassgeReceived(string message)
        {
            this.OnServerMessage("["+ _SelServer.Dvr.ServerIP + "] "+message);
        }

        /// <summary>
        /// Optional preset call first, then recording for sec seconds; for example sec 5 records
        /// for 5000 ms.
        /// </summary>
        public override void VideoRecord(int CameraId, int sec, int Preset=0)
        {
            try
            {
                if (Preset > 0)
                    CallPreset(Preset);

                SoftAlarm(CameraId, sec * 1000);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Capture Video");
            }
        }

        /// <summary>
        /// Starts recording, blocks the calling thread for msec milliseconds and then stops; the UI
        /// does not respond during the sleep when called on the UI thread.
        /// </summary>
        private void SoftAlarm(int cameraId, int msec)
        {
            StartRecording(cameraId);
            System.Threading.Thread.Sleep(msec);
            StopRecording();
        }

        private void StartRecording(int cameraId)
        {
            try
            {
                // The recording command goes to the camera resolved from VendorCameraId through
                // DoControl.
                DoControl(MessageId.Control.StartRecordingCommand);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Recording Started");
            }
        }

        private void StopRecording()
        {
            try
            {
                DoControl(MessageId.Control.StopRecordingCommand);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Recording Stopped");
            }
        }

        public override void ChangeCamera(int cameraNo)
        {
            try
            {

                // Camera changes only restart the stream when live video is active; otherwise
                // nothing happens.
                if (bLiveVideo)
                {
                    EndLiveStream();
                    // CameraNo is updated between ending the old stream and starting the new one,
                    // so BeginLiveStream sees the new value.
                    CameraNo = cameraNo;
                    BeginLiveStream();
                    // The announced name comes from the base class list at the position of the
                    // vendor camera in _cameraList.
                    int camIndex = GetCameraIdx(_cameraList, this.VendorCameraId);
                    this.OnServerMessage("["+_SelServer.Dvr.ServerIP + "] " +_SelServer._CameraList[camIndex].CameraName);
                }
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "ChangeCamera");
            }
        }

        public void ChangeServer(string ipAddress, string user, string password,int camera)
        {}

        /// <summary>
        /// Walks the folder tree depth first; non-folder items are kept only when they are cameras,
        /// and folders are searched through their children.
        /// </summary>
        private static List<Item> FindAllCameras(List<Item> folders)
        {
            List<Item> cameraItems = new List<Item>();
            foreach (Item folder in folders)
            {
                if (folder.FQID.FolderType == FolderType.No)
                {
                    if (folder.FQID.Kind == Kind.Camera)
                        cameraItems.Add(folder);
                }
                else
                {
                    cameraItems.AddRange(FindAllCameras(folder.GetChildren()));
                }
            }
            return cameraItems;
        }

        private int GetCameraIdx(List<Item> cameras, string vendorCameraId)
        {
            // Returns the zero-based position of the first item whose object id matches; an empty
            // list returns -1.
            int i = -1;
            foreach (Item item in cameras)
            {
                i++;
                if (item.FQID.ObjectId.ToString() == vendorCameraId)
                {
                    break;
                }
            }
            return i;
        }

        public void CameraListUpdate()
        {
            try
            {
                // The base class's camera list is rebuilt from scratch each time, so earlier
                // entries never remain.
                this._SelServer._CameraList.Clear();

                List<Item> items = Configuration.Instance.GetItems();
                _cameraList = FindAllCameras(items);

                clist = new DVRServerListClass();

                DVRCameraClass dvrCamera = null;
                int i = 0;
                foreach (Item item in _cameraList)
                {
                    dvrCamera = new DVRCameraClass();
                    // CameraID is the item's position in _cameraList, keeping the two lists
                    // aligned; for example the third camera found gets CameraID 2.
                    dvrCamera.CameraID = i;
                    dvrCamera.CameraName = item.Name;
                    dvrCamera.VendorCameraID = item.FQID.ObjectId.ToString();
                    
                    this._SelServer._CameraList.Add(dvrCamera);
                    i++;
                }
                
                // The server list holds only the selected server, now carrying the rebuilt camera
                // list.
                clist.Add(this._SelServer);

                if (clist.Count > 0)
                {
                    this.OnCameraList2(clist);
                }
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Process Camera List");
            }
        }

        #region Vidicon Function
        //Vidicon functions


        public void SetBrightness(short camera, int value)
        {
            try
            {
                // Only the sign of value matters: 0 resets, any positive value steps up once and
                // any negative value steps down once.
                if (value == 0)
                {
                    DoControl("Control.LensCommand", "BrightnessReset");
                }
                else if (value > 0)
                {
                    DoControl("Control.LensCommand", "BrightnessUp");
                }
                else if (value < 0)
                {
                    DoControl("Control.LensCommand", "BrightnessDown");
                }
            }
            catch (Exception)
            {
                // network exception may jam app. For safety not doing anything;
            }
        }

        public void SetContrast(short camera, int value)
        {
            try
            {
                // Contrast is mapped to gain commands with the same sign rule as brightness.
                if (value == 0)
                {
                    DoControl("Control.LensCommand", "GainReset");
                }
                else if (value > 0)
                {
                    DoControl("Control.LensCommand", "GainUp");
                }
                else if (value < 0)
                {
                    DoControl("Control.LensCommand", "GainDown");
                }
            }
            catch (Exception)
            {
                // network exception may jam app. For safety not doing anything;
            }
        }

        public void SetSaturation(short camera, int value)
        {
            //Do nothing, not supported by milestone
        }

        public void SetHueLevel(short camera, int value)
        {
            //Do nothing, not supported by milestone
        }

        #endregion

        private void WriteToLog(string message)
        {
            // Appends to DVRLog.Log in the assembly folder; DateTime.Today carries only the date,
            // so every line shows midnight as its time.
            using (StreamWriter writer = new StreamWriter(Path.GetFullPath(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)) + @"\DVRLog.Log", true))
            {
                writer.WriteLine((DateTime.Today).ToString() + "-" + message);
            }
        }

        public String GetDisplayName()
        {
            // The display name comes from the shared configuration for the Milestone DVR type.
            return DVRConfigurationClass.GetDVRName(DVRTYPES.MILESTONE);
        }

        private void scChild1_Panel1_Resize(object sender, EventArgs e)
        {
        }


        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only during an explicit dispose, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.Size = new System.Drawing.Size(455, 502);

            // 
            // caMilestoneVideoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "caMilestoneVideoControl";
            this.Size = new System.Drawing.Size(712, 532);
            this.ResumeLayout(false);

        }
    }
}
