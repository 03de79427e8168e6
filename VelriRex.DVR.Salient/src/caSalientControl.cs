/*
 * Shows live or recorded video from a Salient DVR in a Windows Forms control built on
 * BaseUserControl, using the AxCVVideo ActiveX component. Initialize runs the base setup and
 * StartupCode, which wires the ActiveX connection and mouse events; Connect passes the selected
 * DVR's address, credentials and camera to the component, refreshes the camera list, starts
 * playback in Playback mode and creates a CVVideoEvent monitor whose messages reach WndProc.
 * serverOk links the connection events, Connect and CameraListUpdate. Time setting, time reading
 * and timed recording each open a separate short-lived native server through CVControlClass and
 * delete it afterwards. PTZ, focus and iris commands pass signed speeds whose sign picks the
 * direction.
 */
using AxCVClientControlLib;
using VelriRex.DVR.Base;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;

namespace VelriRex.DVR.Salient
{
    public class caSalientControl : BaseUserControl, IVideoInterface
    {
        /// <summary>
        /// Receives the reason code carried by the ActiveX failed-connection event.
        /// </summary>
        public delegate void OnFailedConnectionEventHandler(int reason);

        /// <summary>
        /// "new" hides the base class events of the same names, so handlers added through a
        /// BaseUserControl reference go to the base events and are not raised by this class.
        /// </summary>
        public new event OnConnectedEventHandler OnVideoConnected;
        public new event OnDisconnectEventHandler OnVideoDisconnected;
        public event OnFailedConnectionEventHandler OnFailedConnection;
        /// <summary>
        /// Notification monitor; null until Connect creates it with notifications enabled, and set
        /// back to null by Disconnect.
        /// </summary>
        CVVideoEvent _cvVideoEvent;
        /// <summary>
        /// Speeds default to 2 and are all replaced together by PTZ_Speed; commands negate them for
        /// the opposite direction.
        /// </summary>
        private short PTZ_PAN_SPEED = 2;
        private short PTZ_TILT_SPEED = 2;
        private short PTZ_ZOOM_SPEED = 2;
        private short FOCUS_SPEED = 2;
        private short IRIS_SPEED = 2;
        /// <summary>
        /// Cleared on a lost or failed connection. While it is false, CameraListUpdate retries
        /// ConnectSync before reading cameras.
        /// </summary>
        private bool serverOk = true;
        /// <summary>
        /// True only while Initialize(dvrid, ...) runs; Connect then waits for ConnectSync instead
        /// of using the stored serverOk.
        /// </summary>
        private bool isInitializing = false;
        private System.ComponentModel.IContainer components = null;
        private AxCVClientControlLib.AxCVVideo cvvideo;

        public caSalientControl(string Operator)
            : base(Operator)
        {
            InitializeComponent();
            // Creates the ActiveX view after the base layout is set up and hands it to the base
            // class as DisplayControl.
            InitializeVideoControl();

            VisibleButtonVideoExport = false;
            VisibleButtonSavePicture = true;
            IsTimeSetSupported = true;
            this.HidePauseButton();
        }

        public override void Initialize(int vendorId)
        {
            base.Initialize(vendorId);
        }

        /// <summary>
        /// Any exception during creation is swallowed, which can leave cvvideo null; later calls
        /// then fail inside their own try blocks and isCameraFound returns false.
        /// </summary>
        private void InitializeVideoControl()
        {
            try
            {
                this.cvvideo = new AxCVClientControlLib.AxCVVideo();
                ((System.ComponentModel.ISupportInitialize)(this.cvvideo)).BeginInit();
                this.SuspendLayout();
                this.DisplayControl = cvvideo;
                // 
                // cvvideo
                // 
                this.cvvideo.Enabled = true;
                this.cvvideo.Location = new System.Drawing.Point(0, 0);
                this.cvvideo.Name = "cvvideo";
                this.cvvideo.Size = new System.Drawing.Size(388, 459);
                this.cvvideo.TabIndex = 0;
                // Docking fills the parent, so the location and size above are only starting
                // values.
                this.cvvideo.Dock = DockStyle.Fill;
                this.ResumeLayout(false);
            }
            catch { }

        }

        /// <summary>
        /// The flag brackets both base initialization and StartupCode so that any Connect made
        /// during them waits for the connection.
        /// </summary>
        public override void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null, DateTime? toDateTime = null)
        {
            isInitializing = true;
            base.Initialize(dvrid, cameraNumber, mode, fromDateTime, toDateTime);
            StartupCode(VideoClass.GetDVRInfo(dvrid), cameraNumber, mode);
            isInitializing = false;
        }

        /// <summary>
        /// Handlers are added on each call, so it is expected to run once per instance; a second
        /// call would make each ActiveX event run its handler twice.
        /// </summary>
        protected override void StartupCode(DVRInfo dvrinfo, int cameraNumber, OpenMode mode)
        {
            try
            {
                cvvideo.OnConnected += cvvideo_OnConnected;
                cvvideo.OnFailedConnection += cvvideo_OnFailedConnection;
                cvvideo.OnLostConnection += cvvideo_OnLostConnection;
                cvvideo.OnMouseDown += cvvideo_OnMouseDown;
                base.StartupCode(dvrinfo, cameraNumber, mode);
            }
            catch { }
        }

        /// <summary>
        /// Adds the selected DVR's address to the alert before passing it to the base class through
        /// OnServerAlert.
        /// </summary>
        private void _cvVideoEvent_OnVideoAlertReceived(VideoEvent alert)
        {
            if (selDVRInfo != null)
            {
                alert.ServerIP = selDVRInfo.ServerIP;
            }

            this.OnServerAlert(alert);
        }

        /// <summary>
        /// MsgListener messages go to the monitor and are still passed on to the base; after
        /// Disconnect the monitor is null and they are only passed on.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == CVControlClass.MsgListener)
            {
                if (_cvVideoEvent != null)
                    _cvVideoEvent.ProcessMessages(m);
            }

            base.WndProc(ref m);
        }

        private void cvvideo_OnMouseDown(object sender, _ICVVideoEvents_OnMouseDownEvent e)
        {
            OnMouseClick(sender);
        }

        /// <summary>
        /// serverOk is cleared whether or not someone handles the event.
        /// </summary>
        private void cvvideo_OnLostConnection(object sender, EventArgs e)
        {
            serverOk = false;
            if (OnVideoDisconnected != null)
            {
                OnVideoDisconnected();
            }
        }

        private void cvvideo_OnFailedConnection(object sender, _ICVVideoEvents_OnFailedConnectionEvent e)
        {
            serverOk = false;
            if (OnFailedConnection != null)
            {
                OnFailedConnection(e.reason);
            }
        }

        /// <summary>
        /// Reports a fixed status 1 with the text "Connected.".
        /// </summary>
        private void cvvideo_OnConnected(object sender, EventArgs e)
        {
            if (OnVideoConnected != null)
            {
                OnVideoConnected(1, "Connected.");
            }
        }

        private void PlayBackVideo()
        {
            try
            {
                // Plays the range held in the base fields _fromTime and _toTime.
                cvvideo.Playback(_fromTime, _toTime);
            }
            catch { }
        }

        public override void Connect()
        {
            try
            {
                // isCameraFound already returns false for a null cvvideo, because reading Camera
                // throws inside its try block.
                if (this.isCameraFound(this.cvvideo) && cvvideo != null)
                {
                    cvvideo.Server = this.selDVRInfo.ServerIP;
                    cvvideo.Username = this.selDVRInfo.UserID;
                    cvvideo.Password = this.selDVRInfo.Password;

                    // CameraNo is cast to short; values above 32767 wrap in the default unchecked
                    // context.
                    cvvideo.Camera = (short)CameraNo;

                    cvvideo.ShowStatus = true;
                    cvvideo.Connect();
                    // Outside initialization serverOk keeps its last value, which the lost- and
                    // failed-connection handlers may have cleared; CameraListUpdate then retries
                    // ConnectSync itself.
                    if (isInitializing)
                        serverOk = cvvideo.ConnectSync();

                    if (serverOk)
                    {
                        CameraListUpdate();

                        if (_SelectedMode == OpenMode.Playback)
                        {
                            PlayBackVideo();
                        }
                        // The monitor is created when none exists and only when notifications are
                        // enabled. It opens its own server connection. Reading Handle creates the
                        // window if it does not exist yet.
                        if (_cvVideoEvent == null && selDVRInfo.EnableDVRNotifications)
                        {
                            _cvVideoEvent = new CVVideoEvent(selDVRInfo.ServerIP, selDVRInfo.UserID, selDVRInfo.Password, Handle);
                            _cvVideoEvent.OnVideoAlertReceived += _cvVideoEvent_OnVideoAlertReceived;
                            _cvVideoEvent.StartMonitoring();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true when the Camera property can be read and converted to short, and false on
        /// any exception, including a null cvobj; the converted value is discarded.
        /// </summary>
        public bool isCameraFound(AxCVClientControlLib.AxCVVideo cvobj)
        {
            bool b = true;
            try
            {
                short c = Convert.ToInt16(cvobj.Camera);
            }
            catch
            {
                b = false;
            }
            return b;
        }
        /// <summary>
        /// The monitor is stopped and _cvVideoEvent is cleared, so a later Connect builds and
        /// starts a new one.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                // Any exception from the ActiveX disconnect skips the monitor cleanup and is only
                // logged.
                if (isCameraFound(this.cvvideo))
                    this.cvvideo.Disconnect();

                if (_cvVideoEvent != null)
                {
                    _cvVideoEvent.StopMonitoring();
                    _cvVideoEvent = null;
                }
            }
            catch (Exception exp)
            {
                WriteToEventLog(exp, "Salient Disconnect");
            }
        }
        /// <summary>
        /// A match needs a case-insensitive name match and an equal CameraID; "Camera 1" with ID 1
        /// matches "CAMERA 1" with ID 1 but not with ID 2. Any exception, such as a null list,
        /// gives false.
        /// </summary>
        private bool CameraListContains(DVRCameraClass value)
        {
            bool isfound = false;
            try
            {
                foreach (DVRCameraClass c in this._SelServer._CameraList)
                {
                    if (string.Compare(c.CameraName, value.CameraName, true) == 0)
                    {
                        if (c.CameraID.Equals(value.CameraID))
                        {
                            isfound = true;
                            break;
                        }
                    }
                }
            }
            catch { }
            return isfound;
        }

        /// <summary>
        /// Rebuilds _SelServer._CameraList from the DVR: copies the old list, clears it, adds
        /// cameras 1 to the reported count and carries over notification, priority and schedule
        /// settings by CameraID. lock(this) keeps two calls from rebuilding the list at once, and
        /// any exception leaves the list as far as it got.
        /// </summary>
        public void CameraListUpdate()
        {
            try
            {
                lock (this)
                {
                    if (!serverOk)
                        serverOk = cvvideo.ConnectSync();

                    if (serverOk)
                    {
                        // The collection initializer adds the same _SelServer object, so the list
                        // published below is the one rebuilt in this method.
                        DVRServerListClass DVRSvrList = new DVRServerListClass
                        {
                            _SelServer
                        };

                        int CameraCnt = cvvideo.GetNumberOfCameras();

                        // The copy is needed because the live list is cleared before refilling,
                        // and user settings are read back from this copy.
                        DVRCameraClass[] cloneCamerList = new DVRCameraClass[this._SelServer._CameraList.Count];
                        this._SelServer._CameraList.CopyTo(cloneCamerList, 0);
                        this._SelServer._CameraList.Clear();

                        // Camera numbers start at 1; a count of 0 leaves the list empty.
                        for (int m = 1; m <= CameraCnt; m++)
                        {
                            string CameraName = "";
                            UInt32 StreamStat = 0;
                            DVRCameraClass temp = new DVRCameraClass();
                            temp.CameraID = m;
                            cvvideo.GetCameraInfo((short)temp.CameraID, out CameraName, out StreamStat);
                            temp.CameraName = CameraName;
                            temp.VendorCameraID = temp.CameraID.ToString();
                            // A camera with no name gets a default, for example "Camera 4" for m =
                            // 4.
                            if (temp.CameraName.Length == 0)
                            {
                                temp.CameraName = "Camera " + m.ToString();
                            }
                            if (!this.CameraListContains(temp))
                            {
                                if (cloneCamerList != null)
                                {
                                    // Settings follow the camera number, not its name: if camera 2
                                    // had Priority 5 and has since been renamed on the DVR, the
                                    // new entry still gets Priority 5.
                                    var camData = cloneCamerList.FirstOrDefault(x => x.CameraID == temp.CameraID);
                                    if (camData != null)
                                    {
                                        temp.EnableNotification = camData.EnableNotification;
                                        temp.Priority = camData.Priority;
                                        temp.TimeSchedule = camData.TimeSchedule;
                                    }
                                }
                                _SelServer._CameraList.Add(temp);
                            }
                        }
                        BindingSource bs = new BindingSource();
                        bs.DataSource = DVRSvrList;
                        if (DVRSvrList.Count > 0)
                        {
                            OnCameraList(DVRSvrList);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Goes through the whole of Connect again, which also refreshes the camera list and
        /// restarts playback in Playback mode; an existing monitor is kept, not replaced.
        /// </summary>
        public override void ChangeCamera(int cameraNo)
        {
            CameraNo = cameraNo;
            this.Connect();
        }

        protected override void Rewind()
        {
            try
            {
                // Jumps back to the start of the requested range.
                cvvideo.Seek(_fromTime);
            }
            catch (Exception exp)
            {
                WriteToEventLog(exp, "StepBack");
            }
        }

        protected override void Stop()
        {
            try
            {
                cvvideo.Stop();
            }
            catch (Exception exp)
            {
                WriteToEventLog(exp, "Stop");
            }
        }

        protected override void Play()
        {
            try
            {
                // Sets normal speed before the stop and start pair.
                cvvideo.PlaybackRate(1.0);
                cvvideo.Stop();
                cvvideo.Start();
            }
            catch (Exception exp)
            {
                WriteToEventLog(exp, "Start");
            }
        }

        protected override void Forward()
        {
            try
            {
                // Rate 4 against the 1.0 used by Play.
                cvvideo.PlaybackRate(4);
                cvvideo.Stop();
                cvvideo.Start();
            }
            catch (Exception exp)
            {
                WriteToEventLog(exp, "StepForward");
            }
        }

        protected override void VideoExport()
        {
        }

        protected override void SavePicture()
        {
            try
            {
                // The snapshot goes to the process's current directory as "caVideo" plus the
                // GenerateDateTime text plus ".jpg"; the message box blocks until the user closes
                // it.
                string FileName = GenerateDateTime();
                string PathName = Environment.CurrentDirectory + "\\caVideo" + FileName + ".jpg";
                cvvideo.SaveSnapshot(PathName);
                MessageBox.Show("Snapshot saved " + PathName);
            }
            catch (Exception exp)
            {
                WriteToEventLog(exp, "Snapshot");
            }
        }

        public void ChangeServer(string ipAddress, string user, string password, int camera)
        {
        }
        public void SetBrightness(short camera, int value) { }
        public void SetContrast(short camera, int value) { }
        public void SetSaturation(short camera, int value) { }
        public void SetHueLevel(short camera, int value) { }

        public string GetDisplayName()
        {
            return DVRConfigurationClass.GetDVRName(DVRTYPES.SALIENT);
        }

        /// <summary>
        /// Reports PTZ as available for every camera.
        /// </summary>
        protected override bool IsPTZEnabled(int cameraId)
        {
            try
            {
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// One speed drives all five movements; for example 3 makes PTZ_Left send pan -3 and
        /// FocusOut send -3.
        /// </summary>
        protected override void PTZ_Speed(int pSpeed)
        {
            PTZ_PAN_SPEED = (short)pSpeed;
            PTZ_TILT_SPEED = (short)pSpeed;
            PTZ_ZOOM_SPEED = (short)pSpeed;
            FOCUS_SPEED = (short)pSpeed;
            IRIS_SPEED = (short)pSpeed;
        }
        protected override void PTZ_Top()
        {
            try
            {
                // Judging by PTZ_Left and PTZ_ZoomIn, the arguments are pan, tilt and zoom; a
                // negative tilt moves up, so with the default speed this sends (0, -2, 0).
                cvvideo.PTZ(0, (short)(PTZ_TILT_SPEED * -1), 0);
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
                cvvideo.PTZ(0, PTZ_TILT_SPEED, 0);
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
                // Diagonals combine both signs: up-left is negative pan and negative tilt.
                cvvideo.PTZ((short)(PTZ_PAN_SPEED * -1), (short)(PTZ_TILT_SPEED * -1), 0);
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
                cvvideo.PTZ(PTZ_PAN_SPEED, (short)(PTZ_TILT_SPEED * -1), 0);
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
                cvvideo.PTZ((short)(PTZ_PAN_SPEED * -1), PTZ_TILT_SPEED, 0);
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
                cvvideo.PTZ(PTZ_PAN_SPEED, PTZ_TILT_SPEED, 0);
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
                cvvideo.PTZ((short)(PTZ_PAN_SPEED * -1), 0, 0);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "PTZ Left");
            }
        }

        protected override void PTZ_Right()
        {
            try
            {
                cvvideo.PTZ(PTZ_PAN_SPEED, 0, 0);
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
                // All-zero speeds stop movement; LensStop sends the same call.
                cvvideo.PTZ(0, 0, 0);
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
                // Positive zoom zooms in and negative zooms out.
                cvvideo.PTZ(0, 0, PTZ_ZOOM_SPEED);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Zoom In");
            }
        }
        protected override void PTZ_ZoomOut()
        {
            try
            {
                cvvideo.PTZ(0, 0, (short)(PTZ_ZOOM_SPEED * -1));
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Zoom Out");
            }
        }
        protected override void PTZ_LensStop()
        {
            LensStop();
        }
        private void LensStop()
        {
            try
            {
                cvvideo.PTZ(0, 0, 0);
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
                // Positive focus speed focuses in and negative focuses out.
                cvvideo.Focus(FOCUS_SPEED);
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
                cvvideo.Focus((short)(FOCUS_SPEED * -1));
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
                // Positive iris speed closes and negative opens.
                cvvideo.Iris(IRIS_SPEED);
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
                cvvideo.Iris((short)(IRIS_SPEED * -1));
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Iris Open");
            }
        }

        public override void CallPreset(int number)
        {
            try
            {
                // The preset number is cast to short and applied to the camera the ActiveX view is
                // set to.
                cvvideo.GotoPreset((short)number);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Call Preset");
            }
        }

        protected override void SetPreset(int number)
        {
            try
            {
                cvvideo.SetPreset((short)number);
            }
            catch (Exception e)
            {
                WriteToEventLog(e, "Set Preset");
            }
        }
        protected override void ClearPreset(int number)
        {
        }

        /// <summary>
        /// The preset is called through the view's current camera before recording; the recording
        /// itself uses a separate short-lived server that asks the DVR to record CameraId for sec
        /// seconds, then disconnects and deletes it. Return codes are not checked, and exceptions
        /// are only logged.
        /// </summary>
        public override void VideoRecord(int CameraId, int sec, int Preset = 0) 
        {
            try
            {
                if(Preset >0)
                {
                    CallPreset(Preset);
                }
                int server = CVControlClass._CVNewServer();
                CVControlClass._CVConnect(server, this.selDVRInfo.ServerIP, this.selDVRInfo.UserID, this.selDVRInfo.Password);
                CVControlClass._CVTimedAlarm(server, CameraId, sec);
                CVControlClass._CVDisconnect(server);
                CVControlClass._CVDeleteServer(server);
            }
            catch (Exception ep)
            {
                WriteToEventLog(ep, "VideoRecord Video");
            }
        }

        /// <summary>
        /// The attribute lets the catch block below also see corrupted-state exceptions, such as
        /// access violations from the native calls, which are logged and then rethrown.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public override bool SetServerTime(DateTime time)
        {
            try
            {
                int server = CVControlClass._CVNewServer();
                CVControlClass._CVConnect(server, selDVRInfo.ServerIP, selDVRInfo.UserID, selDVRInfo.Password);
                // The time is sent as given, without conversion to UTC; DayOfWeek casts to 0 for
                // Sunday through 6 for Saturday, the same numbering SYSTEMTIME uses.
                SYSTEMTIME st = new SYSTEMTIME()
                {
                    wYear = (ushort)time.Year,
                    wDay = (ushort)time.Day,
                    wMonth = (ushort)time.Month,
                    wHour = (ushort)time.Hour,
                    wMinute = (ushort)time.Minute,
                    wSecond = (ushort)time.Second,
                    wMilliseconds = (ushort)time.Millisecond,
                    wDayOfWeek = (ushort)time.DayOfWeek
                };
                CVControlClass._CVSetServerTime(server, ref st);
                CVControlClass._CVDisconnect(server);
                CVControlClass._CVDeleteServer(server);
                // Blocks the calling thread for five seconds before reconnecting the view to its
                // current camera through ChangeCamera.
                System.Threading.Thread.Sleep(5000);
                this.ChangeCamera(base.CameraNo);
                return true;
            }
            catch (Exception ep)
            {
                WriteToEventLog(ep, "SetServerTime");
                throw;
            }
        }
        /// <summary>
        /// The finally block disconnects and deletes the temporary server even when building the
        /// DateTime throws; any failure, for example a zero-filled struct with month 0, makes the
        /// method return DateTime.MinValue.
        /// </summary>
        public override DateTime GetServerTime()
        {
            try
            {
                int server = CVControlClass._CVNewServer();
                try
                {
                    CVControlClass._CVConnect(server, selDVRInfo.ServerIP, selDVRInfo.UserID, selDVRInfo.Password);

                    SYSTEMTIME st = new SYSTEMTIME();
                    CVControlClass._CVGetServerTime(server, ref st);

                    // Milliseconds and day of week from the DVR are dropped.
                    return new DateTime(st.wYear, st.wMonth, st.wDay, st.wHour, st.wMinute, st.wSecond);
                }
                finally
                {
                    CVControlClass._CVDisconnect(server);
                    CVControlClass._CVDeleteServer(server);
                }
            }
            catch { }
            return DateTime.MinValue;
        }

        /// <summary>
        /// base.Dispose runs whether or not there is a components container to dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the base class's panelVideo and the control itself; the ActiveX view is added
        /// separately in InitializeVideoControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.Size = new System.Drawing.Size(390, 461);
            // 
            // caSalientControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "caSalientControl";
            this.Size = new System.Drawing.Size(631, 491);
            this.ResumeLayout(false);
        }
    }
}
