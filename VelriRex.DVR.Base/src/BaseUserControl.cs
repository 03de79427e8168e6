/*
 * Provides a WinForms base control that lists recorders and their cameras in a tree and shows one
 * camera's video with PTZ and playback controls. The tree is filled from VideoClass. Picking a
 * camera node runs ShowVideo and then StartupCode, which resolves VendorCameraId through the
 * CameraNo setter, calls the virtual Disconnect, Connect and ChangeCamera hooks, and lays out the
 * panels for the chosen OpenMode. Buttons, the speed bar and DoAction all route to the same
 * virtual hooks. State is shared between these paths through selDVRInfo, _SelServer, _DVRID,
 * CameraNo and VendorCameraId. When _SelServer has no cameras, the vendor id lookup falls back to
 * _DVRID, which only the second Initialize overload sets, so that overload has to run before
 * CameraNo is assigned.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;

namespace VelriRex.DVR.Base
{
    /// <summary>
    /// Base control for one recorder view: a recorder and camera tree on the left, a video panel, a
    /// PTZ side panel and a play bar. Subclasses override the virtual hooks (Connect, ChangeCamera,
    /// PTZ_*, playback, presets, recording, server time). The base versions do nothing or return
    /// false, which keeps the buttons and DoAction harmless until a subclass fills them in.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        #region Variable Declaration

        /// <summary>
        /// Created non-null so StartupCode can assign Dvr without a null check.
        /// </summary>
        public DVRServerClass _SelServer = new DVRServerClass();

        /// <summary>
        /// The recorder currently shown. StartupCode compares its ServerIP with the incoming
        /// recorder to choose between a camera switch and a full reconnect. OnServerAlert copies
        /// its id, IP and name into alerts.
        /// </summary>
        public DVRInfo selDVRInfo = new DVRInfo();
        public string OperatorID;
        /// <summary>
        /// StartupCode sets this first, even on the same-IP path, and its switch then uses it to
        /// pick the panel layout.
        /// </summary>
        public OpenMode _SelectedMode;        

        /// <summary>
        /// This class only writes the playback window, in Initialize, and shows _fromTime in
        /// lblTime. It is protected so that subclasses can read it.
        /// </summary>
        protected DateTime _fromTime;

        protected DateTime _toTime;

        /// <summary>
        /// Holds the key of the camera node last opened from the tree, in the DVRID_CameraID form.
        /// It stays null until the first camera selection, and while it is null
        /// LoadServersToTreeView skips restoring the selection.
        /// </summary>
        public string _lastSelectedNode;

        /// <summary>
        /// Backing field of CameraNo. SetVendorCameraId2 reads this field directly, while
        /// SetVendorCameraId reads the property; both get the same value.
        /// </summary>
        private int _cameraNo;

        /// <summary>
        /// The recorder's own id for the camera in CameraNo, filled by the lookups that the
        /// CameraNo setter starts. Some lookup paths leave an earlier value here when no camera
        /// matches.
        /// </summary>
        protected string VendorCameraId;
        /// <summary>
        /// Holds the server fetched by SetVendorCameraId2. The last fetch stays here, even when it
        /// returned null.
        /// </summary>
        private DVRServerClass serverInfo;

        /// <summary>
        /// SelectedDVRServer receives a recorder id. ShowVideo raises it with the chosen camera's
        /// DVRID before StartupCode runs.
        /// </summary>
        public delegate void SelectedDVRServer(string ID);

        public delegate void OnDisconnectEventHandler();

        public delegate void OnServerMessageEventHandler(string message);

        public delegate void OnServerAlertEventHandler(VideoEvent alert);

        public delegate void OnConnectedEventHandler(int status, string statusText);

        public delegate void OnVideoFrameLoadedEventHandler(DateTime frametime);

        public delegate void OnVideoFoundHandler(string statusText);

        /// <summary>
        /// The two camera-list events use this signature. Each is raised only by its own protected
        /// raiser, OnCameraList or OnCameraList2.
        /// </summary>
        public delegate void OnCameraListEventHandler(DVRServerListClass ServerClass);

        public delegate void OnMouseClickEventHandler(object sender);

        /// <summary>
        /// The hide buttons call handlers of this type with the panel name as sender and 0 as id.
        /// </summary>
        public delegate void OnGUIChangedEventHandler(object sender, int id);

        /// <summary>
        /// A field-like event can be invoked only inside its declaring class, so subclasses raise
        /// this one through OnServerMessage.
        /// </summary>
        public event OnServerMessageEventHandler OnServerMessageReceived;

        public event OnServerAlertEventHandler OnServerAlertReceived;

        public event SelectedDVRServer OnSelectedDVRServer;

        /// <summary>
        /// OnCameraListReceived and OnCameraListReceived2 keep separate subscriber lists for the
        /// same payload. OnCameraList raises only the first and OnCameraList2 only the second.
        /// </summary>
        public event OnCameraListEventHandler OnCameraListReceived;

        public event OnCameraListEventHandler OnCameraListReceived2;

        /// <summary>
        /// Raised by a mouse press on panelVideo itself, with the panel as sender. WinForms does
        /// not pass a press on a child control up to panelVideo, so a press on the control placed
        /// through DisplayControl does not raise this event here.
        /// </summary>
        public event OnMouseClickEventHandler OnMouseClickReceived;

        /// <summary>
        /// The hide buttons raise this event directly rather than through a protected raiser, so
        /// subclasses have no method for raising it.
        /// </summary>
        public event OnGUIChangedEventHandler OnGUIChanged;

        /// <summary>
        /// These capability flags are read and written only through the Ctl* properties. The
        /// visibility of the matching groups is set separately through the Visible* setters.
        /// </summary>
        private bool _ctlBrightness;

        private bool _ctlContrast;

        private bool _ctlSaturation;

        private bool _ctlHue;

        /// <summary>
        /// Backing field of IsTimeSetSupported. It is protected, so subclasses can change it
        /// without going through the property.
        /// </summary>
        protected bool _timeSetEnabled;

        private bool _ctlZoom = true;

        private bool _ctlIris = true;

        private bool _ctlFocus = true;

        private bool _ctlPTZ = true;

        private bool _ctlPresetCall = true;

        private bool _ctlPresetSet = true;

        /// <summary>
        /// Lens, PTZ and preset flags start true; the picture adjustment flags start false.
        /// </summary>
        private bool _forceRecording = true;

        #endregion

        /// <summary>
        /// LoadImages must run after InitializeComponent, because the buttons it fills are created
        /// there.
        /// </summary>
        public BaseUserControl()
        {
            InitializeComponent();
            LoadImages();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so all child controls exist before OperatorID
        /// is set.
        /// </summary>
        public BaseUserControl(string operatorId) : this()
        {
            OperatorID = operatorId;
        }

        /// <summary>
        /// Builds a timestamp in the form MMddyyyy_HHmmss with a 24-hour clock. For example, 5
        /// March 2024 at 9:07:03 gives "03052024_090703". Returns null if anything throws.
        /// </summary>
        public string GenerateDateTime()
        {
            try
            {
                string m, d, y, h, mn, s;
                // DateTime.Now is read once so that all six parts come from the same instant.
                // Reading the clock for each part could mix values across a second or minute
                // boundary.
                DateTime now = DateTime.Now;
                m = now.Month.ToString();
                d = now.Day.ToString();
                y = now.Year.ToString();
                h = now.Hour.ToString();
                mn = now.Minute.ToString();
                s = now.Second.ToString();
                // Padding goes by string length, so 12 stays "12" and 3 becomes "03". The year is
                // used as it is, for example "2024".
                if (m.Length == 1)
                    m = "0" + m;
                if (d.Length == 1)
                    d = "0" + d;
                if (h.Length == 1)
                    h = "0" + h;
                if (mn.Length == 1)
                    mn = "0" + mn;
                if (s.Length == 1)
                    s = "0" + s;
                // The year is not padded; only single-digit parts get a leading zero.
                return m + d + y + "_" + h + mn + s;
            }
            catch (Exception ex)
            {
                // The second argument becomes the event source name, so the first failure here
                // registers a source called GetDateTime.
                WriteToEventLog(ex, "GetDateTime");
                return null;
            }
        }

        /// <summary>
        /// Holds the recorder id stored by the second Initialize overload; the vendor id lookups
        /// pass it to VideoClass.GetDVRServerInfo. StartupCode does not update it, so it keeps the
        /// Initialize value even after the tree switches to another recorder.
        /// </summary>
        private string _DVRID { get; set; }

        /// <summary>
        /// Setting the camera resolves VendorCameraId again when the number changes. Setting 0
        /// always resolves it again, even if 0 is already stored.
        /// </summary>
        public int CameraNo
        {
            get { return _cameraNo; }
            set
            {
                // When the value is unchanged and non-zero, VendorCameraId keeps whatever it held
                // before.
                if ((_cameraNo != value) || (value == 0))
                {
                    _cameraNo = value;
                    // The type-name check picks the lookup: matching subclasses use
                    // SetVendorCameraId2 and all others use SetVendorCameraId.
                    if (!CheckVendorCameraId())
                    {
                        SetVendorCameraId();
                    }
                    else
                    {
                        SetVendorCameraId2();
                    }
                }
            }
        }

        /// <summary>
        /// True when the concrete subclass's full type name, namespace included and lowercased,
        /// contains the marker text. Renaming a subclass or its namespace therefore changes which
        /// lookup the CameraNo setter runs.
        /// </summary>
        private bool CheckVendorCameraId()
        {
            bool returnValue = false;
            if (GetType().ToString().ToLower().Contains("milestone"))
                returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// Looks up the vendor id of CameraNo. It prefers _SelServer's camera list and only asks
        /// VideoClass for _DVRID's server when that list is null or empty. The first camera with a
        /// matching CameraID wins. If nothing matches, VendorCameraId keeps its previous value.
        /// </summary>
        protected void SetVendorCameraId()
        {
            if ((_SelServer == null) || (_SelServer._CameraList == null) || (_SelServer._CameraList.Count == 0))
            {
                // This branch fetches the server on every fallback lookup and does not keep it.
                // SetVendorCameraId2, in contrast, stores the fetched server in serverInfo.
                DVRServerClass dvrSvr = VideoClass.GetDVRServerInfo(_DVRID);
                if ((dvrSvr != null) && (dvrSvr._CameraList != null) && (dvrSvr._CameraList.Count > 0))
                {
                    foreach (DVRCameraClass cam in dvrSvr._CameraList)
                    {
                        // For example, CameraNo 3 matches the first camera whose CameraID is 3,
                        // and that camera's VendorCameraID is copied as it is.
                        if (cam.CameraID == CameraNo)
                        {
                            VendorCameraId = cam.VendorCameraID;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Runs when _SelServer holds at least one camera. VideoClass is not queried on
                // this path.
                foreach (DVRCameraClass cam in _SelServer._CameraList)
                {
                    if (cam.CameraID == CameraNo)
                    {
                        VendorCameraId = cam.VendorCameraID;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as SetVendorCameraId, but it keeps the fetched server in serverInfo. Online
        /// recorders of the DLink vendor go through FindVendorCameraId, which clears the id to ""
        /// when there is no match. Other recorders use the loop, which leaves the old id in place
        /// when there is no match.
        /// </summary>
        protected void SetVendorCameraId2()
        {
            if ((_SelServer == null) || (_SelServer._CameraList == null) || (_SelServer._CameraList.Count == 0))
            {
                serverInfo = VideoClass.GetDVRServerInfo(_DVRID);
                if ((serverInfo != null) && (serverInfo._CameraList != null) && (serverInfo._CameraList.Count > 0))
                {
                    if (serverInfo.Dvr.DVRVendor == (int)DVRVendor.DLink && serverInfo.Dvr.Flag == (int)Flag.ONLINE)
                    {
                        // ToList passes FindVendorCameraId a new List, so its Find works whatever
                        // collection type _CameraList is.
                        VendorCameraId = FindVendorCameraId(serverInfo.Dvr.DVRVendor, _cameraNo, serverInfo._CameraList.ToList());
                        return;
                    }
                    else
                    {
                        foreach (DVRCameraClass cam in serverInfo._CameraList)
                        {
                            if (cam.CameraID == CameraNo)
                            {
                                VendorCameraId = cam.VendorCameraID;
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // Even with _SelServer's list filled, the server is fetched again to read its
                // vendor and online flag. Only that check uses the fetched data; the loop below
                // still searches _SelServer's list.
                serverInfo = VideoClass.GetDVRServerInfo(_DVRID);
                if ((serverInfo != null) && serverInfo.Dvr.DVRVendor == (int)DVRVendor.DLink && serverInfo.Dvr.Flag == (int)Flag.ONLINE)
                {
                    // On this path the id comes from the fetched server's camera list, not from
                    // _SelServer's.
                    VendorCameraId = FindVendorCameraId(serverInfo.Dvr.DVRVendor, _cameraNo, serverInfo._CameraList.ToList());
                    return;
                }
                else
                {
                    foreach (DVRCameraClass cam in _SelServer._CameraList)
                    {
                        if (cam.CameraID == CameraNo)
                        {
                            VendorCameraId = cam.VendorCameraID;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the VendorCameraID of the first camera whose CameraID equals dbCameraID. It
        /// returns "" for an empty list, for no match, or when an exception is logged.
        /// </summary>
        private string FindVendorCameraId(int DVRVendor, int dbCameraID, List<DVRCameraClass> dbCameralist)
        {
            string vendorCameraId = "";

            try
            {
                // A null list throws on Count. The catch logs it, and the method still returns the
                // empty string.
                if (dbCameralist.Count > 0)
                {
                    DVRCameraClass selectedCam = dbCameralist.Find(x => x.CameraID == dbCameraID);
                    if (selectedCam != null)
                    {
                        vendorCameraId = selectedCam.VendorCameraID;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "FindVendorCameraId");
            }
            return vendorCameraId;
        }

        /// <summary>
        /// The Ctl* properties only store flags. Setting one changes no control, unlike the
        /// Visible* setters, which show or hide control groups.
        /// </summary>
        public bool CtlBrightness
        {
            get { return _ctlBrightness; }
            set { _ctlBrightness = value; }
        }

        public bool CtlContrast
        {
            get { return _ctlContrast; }
            set { _ctlContrast = value; }
        }

        public bool CtlSaturation
        {
            get { return _ctlSaturation; }
            set { _ctlSaturation = value; }
        }

        public bool CtlHue
        {
            get { return _ctlHue; }
            set { _ctlHue = value; }
        }

        public bool CtlZoom
        {
            get { return _ctlZoom; }
            set { _ctlZoom = value; }
        }

        public bool CtlIris
        {
            get { return _ctlIris; }
            set { _ctlIris = value; }
        }

        public bool CtlFocus
        {
            get { return _ctlFocus; }
            set { _ctlFocus = value; }
        }

        public bool CtlPTZ
        {
            get { return _ctlPTZ; }
            set { _ctlPTZ = value; }
        }

        public bool CtlPresetCall
        {
            get { return _ctlPresetCall; }
            set { _ctlPresetCall = value; }
        }

        public bool CtlPresetSet
        {
            get { return _ctlPresetSet; }
            set { _ctlPresetSet = value; }
        }

        /// <summary>
        /// Write-only; it has the same effect as VisibleButtonVideoExport.
        /// </summary>
        public bool CtlSaveVideoClip
        {
            set { btnVideoExport.Visible = value; }
        }

        public bool ForceRecording
        {
            get { return _forceRecording; }
            set { _forceRecording = value; }
        }

        /// <summary>
        /// Shown by a double-click on the play bar. It is null by default, and then the
        /// double-click shows nothing.
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// Wraps the public field _lastSelectedNode, so writes through either name store the same
        /// key.
        /// </summary>
        public string _LastSelectedNode
        {
            get { return _lastSelectedNode; }
            set { _lastSelectedNode = value; }
        }

        /// <summary>
        /// Write-only. Initialize in SearchVideo mode also writes lblTime, so the last writer wins.
        /// </summary>
        public string SetTimeText
        {
            set { lblTime.Text = value; }
        }

        /// <summary>
        /// Shows the server list and fills it with every active recorder.
        /// </summary>
        public virtual void Initialize(int vendorId)
        {
            ShowServerList(true);
            // The tree field is passed by ref, but LoadServersToTreeView never reassigns the
            // parameter, so the field keeps its instance.
            LoadServersToTreeView(ref tvCameraList);
        }

        /// <summary>
        /// Stores the recorder id and the time window. If only fromDateTime is given, the window is
        /// five seconds long: a start of 10:00:00 ends at 10:00:05. If both are given, they are
        /// taken as they are, and the time label is set only in SearchVideo mode. If fromDateTime
        /// is null, _fromTime and _toTime keep their earlier values, even when toDateTime is given.
        /// </summary>
        public virtual void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null,
            DateTime? toDateTime = null)
        {
            // _DVRID is stored whatever the dates are. cameraNumber is not stored here, and mode
            // only decides whether lblTime is set.
            _DVRID = dvrid;

            if (toDateTime == null && fromDateTime != null)
            {
                _fromTime = (DateTime)fromDateTime;
                _toTime = ((DateTime)fromDateTime).AddSeconds(5);
            }
            else if (toDateTime != null && fromDateTime != null)
            {
                _fromTime = (DateTime)fromDateTime;
                _toTime = (DateTime)toDateTime;
                if (mode == OpenMode.SearchVideo)
                {
                    // DateTime.ToString uses the current culture's format, so the label text
                    // depends on the machine's locale settings.
                    lblTime.Text = _fromTime.ToString();
                }
            }
        }

        public virtual void Connect()
        {

        }

        /// <summary>
        /// StartupCode does not call this overload; it calls only the parameterless Connect.
        /// </summary>
        public virtual bool Connect(bool isRecorder)
        {
            return false;
        }

        public virtual void Disconnect()
        {

        }

        /// <summary>
        /// Inside an override this parameter hides the CameraNo property. StartupCode passes either
        /// the new camera number or the CameraNo value it has just assigned.
        /// </summary>
        public virtual void ChangeCamera(int CameraNo)
        {

        }

        /// <summary>
        /// StartupCode calls this only in SearchVideo mode, after Connect returns and after the
        /// panels are laid out.
        /// </summary>
        protected virtual void SearchVideo()
        {

        }

        /// <summary>
        /// Switches the view to a recorder and camera. Recorders are compared by ServerIP only.
        /// With the same IP, only the camera changes: the panel layout for the new mode is not
        /// applied, although _SelectedMode and the preset lists are reset. Any exception here is
        /// logged and passed on to the caller, so a failed Connect can leave the view partly set up.
        /// </summary>
        protected virtual void StartupCode(DVRInfo dvrinfo, int cameraNumber, OpenMode mode)
        {
            try
            {
                _SelectedMode = mode;
                // The preset lists are rebuilt on every call, so any selection the user made in
                // them is lost.
                LoadPresetCombo();
                // Check if device already connected
                if (selDVRInfo.ServerIP == dvrinfo.ServerIP)
                {
                    // On this path selDVRInfo, _SelServer.Dvr and CameraNo stay unchanged, and the
                    // new number goes only to ChangeCamera, so VendorCameraId is not resolved
                    // again. For example, switching from camera 2 to camera 5 on the same IP
                    // leaves CameraNo at 2.
                    ChangeCamera(cameraNumber);
                }
                else
                {
                    // Disconnect runs before selDVRInfo is replaced, so an override still sees the
                    // old recorder. It is skipped on the first connect, when no IP is stored yet.
                    if (!string.IsNullOrEmpty(selDVRInfo.ServerIP))
                    {
                        Disconnect();
                    }
                    selDVRInfo = dvrinfo;
                    // CameraNo is assigned before Connect, so VendorCameraId is already resolved
                    // when the subclass connects.
                    CameraNo = cameraNumber;
                    // The CameraNo lookup above ran while _SelServer still held the previous Dvr.
                    // This method never refreshes _SelServer's camera list, so the lookup searched
                    // whatever cameras _SelServer held before.
                    _SelServer.Dvr = selDVRInfo;
                    Connect();
                    // ShowServerList writes the same Panel1Collapsed flag, so the last write wins.
                    // RecordedVideo ends with the list shown, and OneCameraLiveVideo shows it
                    // directly. Only the two live modes call ChangeCamera, and only SearchVideo
                    // starts a search.
                    switch (_SelectedMode)
                    {
                        case OpenMode.OneCameraLiveVideo:
                            scMain.Panel1Collapsed = false;
                            ShowPlayBar(false);
                            // In both live modes ChangeCamera runs after Connect has returned,
                            // with the CameraNo just assigned.
                            ChangeCamera(CameraNo);
                            break;
                        case OpenMode.LiveVideo:
                            scMain.Panel1Collapsed = true;
                            ShowPTZBar(false);
                            ShowPlayBar(false);
                            ShowServerList(false);
                            ChangeCamera(CameraNo);
                            break;
                        case OpenMode.RecordedVideo:
                            scMain.Panel1Collapsed = true;
                            ShowPTZBar(false);
                            ShowPlayBar(true);
                            ShowServerList(true);
                            break;
                        case OpenMode.SearchVideo:
                            scMain.Panel1Collapsed = true;
                            ShowPTZBar(false);
                            ShowPlayBar(true);
                            ShowServerList(false);
                            SearchVideo();
                            break;
                        // ConfigurationVideo runs neither ChangeCamera nor a search and only
                        // changes the layout. A mode not listed in the switch changes nothing
                        // after Connect.
                        case OpenMode.ConfigurationVideo:
                            scMain.Panel1Collapsed = true;
                            ShowPTZBar(false);
                            ShowPlayBar(false);
                            ShowServerList(false);
                            break;                        

                    }
                }
            }
            catch (Exception ex)
            {
                WriteToEventLog(ex, "StartupCode");
                throw;
            }
        }

        /// <summary>
        /// Runs once, from the constructor. Images are looked up by name through ImageLoader, and
        /// the capture button's text comes from LanguageLoader.
        /// </summary>
        private void LoadImages()
        {
            btnLeft.Image = ImageLoader.GetImage("arrow_left");
            btnTop.Image = ImageLoader.GetImage("arrow_top");
            btnRight.Image = ImageLoader.GetImage("arrow_right");
            btnDown.Image = ImageLoader.GetImage("arrow_bottom");
            btnDownLeft.Image = ImageLoader.GetImage("arrow_left_bottom");
            btnDownRight.Image = ImageLoader.GetImage("arrow_right_bottom");
            btnTopLeft.Image = ImageLoader.GetImage("arrow_left_top");
            btnTopRight.Image = ImageLoader.GetImage("arrow_right_top");
            buttonStop.Image = ImageLoader.GetImage("Abort");

            btnZoomIn.Image = ImageLoader.GetImage("ZoomIn");
            btnZoomOut.Image = ImageLoader.GetImage("ZoomOut");
            btnIrisClose.Image = ImageLoader.GetImage("IrisClose");
            btnIrisOpen.Image = ImageLoader.GetImage("IrisOpen");
            btnHideServer.Image = ImageLoader.GetImage("DockPane_Close");
            btnClosePTZ.Image = ImageLoader.GetImage("DockPane_Close");
            btnCallPreset.Image = ImageLoader.GetImage("eye");
            btnSetPreset.Image = ImageLoader.GetImage("set");
            btnFocusNear.Image = ImageLoader.GetImage("focusnear");
            btnFocusFar.Image = ImageLoader.GetImage("focusfar");

            btnRewind.Image = ImageLoader.GetImage("Prev");
            btnStop.Image = ImageLoader.GetImage("Stop");
            btnPlay.Image = ImageLoader.GetImage("Play");
            btnPause.Image = ImageLoader.GetImage("Pause");
            btnForward.Image = ImageLoader.GetImage("Next");
            btnVideoExport.Image = ImageLoader.GetImage("Clip");
            btnSavePic.Image = ImageLoader.GetImage("Image");
            // Replaces the designer's English caption with the localized string.
            btnSavePic.Text = LanguageLoader.GetText("String_Capture_Image");
        }

        /// <summary>
        /// The setter removes every child of panelVideo, including an overlay added by
        /// AddTransparentPanelToTop. Controls.Clear does not dispose the removed controls.
        /// </summary>
        public Control DisplayControl
        {
            get { return panelVideo; }
            set
            {
                panelVideo.Controls.Clear();
                panelVideo.Controls.Add(value);
            }
        }

        /// <summary>
        /// The overlay goes to the top of the z-order above the current video control. It must be
        /// added after DisplayControl is set, because that setter clears it.
        /// </summary>
        public void AddTransparentPanelToTop(Control pTPanel)
        {
            panelVideo.Controls.Add(pTPanel);
            pTPanel.BringToFront();
        }

        /// <summary>
        /// Fills both preset lists with 1 to 16, so index i holds preset i + 1. The preset button
        /// handlers depend on that offset.
        /// </summary>
        private void LoadPresetCombo()
        {
            cboSetPreset.Items.Clear();
            cboCallPreset.Items.Clear();

            for (int i = 1; i <= 16; i++)
            {
                cboCallPreset.Items.Add(i);
                cboSetPreset.Items.Add(i);
            }
        }

        /// <summary>
        /// Handlers are copied to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null delegate.
        /// </summary>
        protected virtual void OnMouseClick(object sender)
        {
            OnMouseClickEventHandler handler = OnMouseClickReceived;
            if (handler != null)
            {
                handler(sender);
            }
        }

        /// <summary>
        /// Logs only the exception message, not the stack trace.
        /// </summary>
        public void WriteToEventLog(Exception e, string EventSource)
        {
            WriteToEventLog(e.Message, EventSource, EventLogEntryType.Error);
        }

        /// <summary>
        /// Creates the event source under the Application log on first use. SourceExists and
        /// CreateEventSource can need administrator rights. Every failure is swallowed, so logging
        /// never throws to the caller.
        /// </summary>
        public void WriteToEventLog(string Message, string EventSource, EventLogEntryType EventType)
        {
            try
            {
                if (!EventLog.SourceExists(EventSource))
                    EventLog.CreateEventSource(EventSource, "Application");
                // Each write creates an EventLog and disposes it right away. The entry goes to
                // whichever log the source is registered under, which is Application only if this
                // method registered the source.
                using (EventLog log = new EventLog())
                {
                    log.Source = EventSource;
                    log.WriteEntry(Message, EventType);
                }
            }
            catch
            {
            }
        }

        protected virtual void OnServerMessage(string message)
        {
            OnServerMessageEventHandler handler = OnServerMessageReceived;
            if (handler != null)
            {
                handler(message);
            }
        }

        /// <summary>
        /// The alert is filled with the current recorder's id, IP and name only when someone is
        /// subscribed; otherwise it is left unchanged.
        /// </summary>
        protected virtual void OnServerAlert(VideoEvent alert)
        {
            OnServerAlertEventHandler handler = OnServerAlertReceived;
            if (handler != null)
            {
                alert.ServerID = selDVRInfo.DVRID;
                alert.ServerIP = selDVRInfo.ServerIP;
                alert.ServerName = selDVRInfo.ServerName;
                handler(alert);
            }
        }

        protected virtual void OnSelectedDVR(string message)
        {
            SelectedDVRServer handler = OnSelectedDVRServer;
            if (handler != null)
            {
                handler(message);
            }
        }

        protected virtual void OnCameraList(DVRServerListClass ServerClass)
        {
            OnCameraListEventHandler handler = OnCameraListReceived;
            if (handler != null)
            {
                handler(ServerClass);
            }
        }

        protected virtual void OnCameraList2(DVRServerListClass ServerClass)
        {
            OnCameraListEventHandler handler = OnCameraListReceived2;
            if (handler != null)
            {
                handler(ServerClass);
            }
        }

        private void BaseUserControl_Resize(object sender, EventArgs e)
        {
        }

        public bool VisibleButtonVideoExport
        {
            set { btnVideoExport.Visible = value; }
        }

        public bool VisibleButtonSavePicture
        {
            set { btnSavePic.Visible = value; }
        }

        public bool IsTimeSetSupported
        {
            set { _timeSetEnabled = value; }
            get { return _timeSetEnabled; }
        }

        /// <summary>
        /// One flag drives both the PTZ and the preset groups; zoom, iris and focus each have their
        /// own setter.
        /// </summary>
        public bool VisiblePTZControl
        {
            set
            {
                grpPTZ.Visible = value;
                grpPreset.Visible = value;
            }
        }

        public bool VisibleZoomControl
        {
            set { grpZoom.Visible = value; }
        }

        public bool VisibleIrisControl
        {
            set { grpIris.Visible = value; }
        }

        public bool VisibleFocusControl
        {
            set { grpFocus.Visible = value; }
        }

        /// <summary>
        /// Control.Visible also reads false while the control's parent is hidden, not only after
        /// ShowPTZBar(false).
        /// </summary>
        public bool VisblePTZBar
        {
            get { return panelControl.Visible; }
        }

        public bool VisbleServerList
        {
            // True while Panel1 of scMain, which holds the tree, is expanded. This reads the same
            // flag that ShowServerList and StartupCode write.
            get { return !scMain.Panel1Collapsed; }
        }

        /// <summary>
        /// The splitter is hidden and shown together with the PTZ panel.
        /// </summary>
        public virtual void ShowPTZBar(bool flag)
        {
            panelControl.Visible = flag;
            splitterLeft.Visible = flag;
        }

        public virtual void ShowPlayBar(bool flag)
        {
            toolStripPlaybar.Visible = flag;
        }

        public virtual void ShowServerList(bool flag)
        {
            // Collapsing Panel1 gives the video side the full width. The tree keeps its nodes
            // while hidden.
            scMain.Panel1Collapsed = !flag;
        }

        // PTZ control methods
        protected virtual bool IsPTZEnabled(int cameraId)
        {
            // Returns false here, so ShowVideo disables the whole PTZ panel unless a subclass
            // overrides this method.
            return false;
        }

        protected virtual void PTZ_ZoomIn()
        {

        }

        protected virtual void PTZ_ZoomOut()
        {

        }

        protected virtual void PTZ_LensStop()
        {

        }

        protected virtual void IrisClose()
        {

        }

        protected virtual void IrisOpen()
        {

        }

        protected virtual void FocusIn()
        {

        }

        protected virtual void FocusOut()
        {

        }

        protected virtual void PTZ_TopLeft()
        {

        }

        protected virtual void PTZ_Top()
        {

        }

        protected virtual void PTZ_TopRight()
        {

        }

        protected virtual void PTZ_Left()
        {

        }

        protected virtual void PTZ_Stop()
        {

        }

        protected virtual void PTZ_Right()
        {

        }

        protected virtual void PTZ_DownLeft()
        {

        }

        protected virtual void PTZ_Down()
        {

        }

        protected virtual void PTZ_DownRight()
        {

        }

        /// <summary>
        /// Receives the track bar value on each scroll step, or the number parsed by DoAction.
        /// </summary>
        protected virtual void PTZ_Speed(int speed)
        {

        }

        /// <summary>
        /// CallPreset is public, unlike SetPreset and ClearPreset, so outside code can recall a
        /// preset without going through DoAction.
        /// </summary>
        public virtual void CallPreset(int number)
        {

        }

        protected virtual void SetPreset(int number)
        {

        }

        /// <summary>
        /// No button calls this; DoAction's ClearPreset tag is the only route shown.
        /// </summary>
        protected virtual void ClearPreset(int number)
        {

        }

        /// <summary>
        /// The play bar button of the same name calls each playback hook. The base bodies do
        /// nothing.
        /// </summary>
        protected virtual void Rewind()
        {

        }

        protected virtual void Stop()
        {

        }

        protected virtual void Play()
        {

        }

        protected virtual void Pause()
        {

        }

        protected virtual void Forward()
        {

        }

        protected virtual void VideoExport()
        {

        }

        protected virtual void SavePicture()
        {

        }        

        /// <summary>
        /// Preset defaults to 0 here but to -1 in StartRecord.
        /// </summary>
        public virtual void VideoRecord(int CameraId, int sec, int Preset = 0)
        {
        }

        public virtual void StartRecord(int CameraId, int Preset = -1)
        {
        }

        public virtual void StopRecord(int CameraId)
        {
        }

        /// <summary>
        /// Unless overridden, setting the time reports false, and reading it gives
        /// DateTime.MinValue.
        /// </summary>
        public virtual bool SetServerTime(DateTime time)
        {
            return false;
        }

        public virtual DateTime GetServerTime()
        {
            return DateTime.MinValue;
        }

        public virtual void UnloadControl()
        {
        }

        /// <summary>
        /// Dispatches a named action. Tags match the hook names exactly, and unknown tags are
        /// ignored. For the speed and preset tags, value goes through int.Parse, so an empty or
        /// non-numeric value throws FormatException to the caller.
        /// </summary>
        public void DoAction(string funtionTag, string value = "")
        {
            switch (funtionTag)
            {
                case "PTZ_ZoomIn":
                    PTZ_ZoomIn();
                    break;
                case "PTZ_ZoomOut":
                    PTZ_ZoomOut();
                    break;
                case "PTZ_LensStop":
                    PTZ_LensStop();
                    break;
                case "IrisClose":
                    IrisClose();
                    break;
                case "IrisOpen":
                    IrisOpen();
                    break;
                case "FocusIn":
                    FocusIn();
                    break;
                case "FocusOut":
                    FocusOut();
                    break;
                case "PTZ_TopLeft":
                    PTZ_TopLeft();
                    break;
                case "PTZ_Top":
                    PTZ_Top();
                    break;
                case "PTZ_TopRight":
                    PTZ_TopRight();
                    break;
                case "PTZ_Left":
                    PTZ_Left();
                    break;
                case "PTZ_Stop":
                    PTZ_Stop();
                    break;
                case "PTZ_Right":
                    PTZ_Right();
                    break;
                case "PTZ_DownLeft":
                    PTZ_DownLeft();
                    break;
                case "PTZ_Down":
                    PTZ_Down();
                    break;
                case "PTZ_DownRight":
                    PTZ_DownRight();
                    break;
                case "PTZ_Speed":
                    // int.Parse accepts only an integer string, so "5" works while "5.0" or an
                    // empty value throws to the caller.
                    PTZ_Speed(int.Parse(value));
                    break;
                case "CallPreset":
                    CallPreset(int.Parse(value));
                    break;
                case "SetPreset":
                    SetPreset(int.Parse(value));
                    break;
                case "ClearPreset":
                    ClearPreset(int.Parse(value));
                    break;
            }
        }

        /// <summary>
        /// Movement buttons act while held. MouseDown starts the motion and MouseUp stops it. Zoom
        /// and pan release with PTZ_Stop, while iris and focus release with PTZ_LensStop.
        /// </summary>
        private void btnZoomIn_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_ZoomIn();
        }

        private void btnZoomIn_MouseUp(object sender, MouseEventArgs e)
        {
            // A button captures the mouse on MouseDown, so this MouseUp still arrives when the
            // pointer is released outside the button, and the motion stops.
            PTZ_Stop();
        }

        private void btnZoomOut_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_ZoomOut();
        }

        /// <summary>
        /// The designer sets no Minimum or Maximum, so the speed runs over the TrackBar default of
        /// 0 to 10. Every scroll step sends a value.
        /// </summary>
        private void trackBarSpeed_Scroll(object sender, EventArgs e)
        {
            PTZ_Speed(trackBarSpeed.Value);
        }

        private void btnZoomOut_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnIrisClose_MouseDown(object sender, MouseEventArgs e)
        {
            IrisClose();
        }

        private void btnIrisClose_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_LensStop();
        }

        private void btnIrisOpen_MouseDown(object sender, MouseEventArgs e)
        {
            IrisOpen();
        }

        private void btnIrisOpen_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_LensStop();
        }

        private void btnFocusNear_MouseDown(object sender, MouseEventArgs e)
        {
            FocusIn();
        }

        private void btnFocusNear_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_LensStop();
        }

        private void btnFocusFar_MouseDown(object sender, MouseEventArgs e)
        {
            FocusOut();
        }

        private void btnFocusFar_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_LensStop();
        }

        private void btnTopLeft_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_TopLeft();
        }

        private void btnTopLeft_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnTop_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_Top();
        }

        private void btnTop_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnTopRight_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_TopRight();
        }

        private void btnTopRight_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnLeft_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_Left();
        }

        private void btnLeft_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        /// <summary>
        /// The centre button stops pan and tilt on a click rather than on release.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            PTZ_Stop();
        }

        private void btnRight_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_Right();
        }

        private void btnRight_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnDownLeft_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_DownLeft();
        }

        private void btnDownLeft_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnDown_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_Down();
        }

        private void btnDown_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        private void btnDownRight_MouseDown(object sender, MouseEventArgs e)
        {
            PTZ_DownRight();
        }

        private void btnDownRight_MouseUp(object sender, MouseEventArgs e)
        {
            PTZ_Stop();
        }

        /// <summary>
        /// Before the first StartupCode the preset lists are empty, so this passes 0.
        /// </summary>
        private void btnCallPreset_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex is -1, so preset 0 is passed.
            CallPreset(cboCallPreset.SelectedIndex + 1);
        }

        private void btnSetPreset_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex is -1, so preset 0 is passed.
            SetPreset(cboSetPreset.SelectedIndex + 1);
        }

        private void btnRewind_Click(object sender, EventArgs e)
        {
            Rewind();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            Play();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            Pause();
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            Forward();
        }

        private void btnVideoExport_Click(object sender, EventArgs e)
        {
            VideoExport();
        }

        private void btnSavePic_Click(object sender, EventArgs e)
        {
            SavePicture();
        }       

        private void btnHidePTZ_Click(object sender, EventArgs e)
        {
            // Only the panel is hidden. The PTZ hooks can still be reached through DoAction.
            ShowPTZBar(false);
            // The GUI-changed event passes the panel name as sender and 0 as id. It reads the
            // event field directly, without a local copy.
            if (OnGUIChanged != null)
                OnGUIChanged("PTZBar", 0000);
        }

        private void btnHideServer_Click(object sender, EventArgs e)
        {
            // The event is raised after the list is collapsed, so a handler reading
            // VisbleServerList sees false.
            ShowServerList(false);
            if (OnGUIChanged != null)
                OnGUIChanged("ServerList", 0000);
        }

        /// <summary>
        /// Rebuilds the tree in two passes. First it adds one node per active recorder, keyed by
        /// DVRID and tagged with its DVRInfo. Then it adds each recorder's cameras. Inactive
        /// recorders are left out. Any exception is swallowed and leaves the tree as far as it got.
        /// </summary>
        public void LoadServersToTreeView(ref UltraTree tvCamList)
        {
            try
            {
                List<DVRInfo> serverList = VideoClass.GetDVRListInfo(-1);
                // The tree is cleared only after GetDVRListInfo returns. If that call throws, the
                // old nodes stay.
                tvCamList.Nodes.Clear();
                if (serverList != null)
                {
                    foreach (DVRInfo dvr in serverList)
                    {
                        if (dvr.IsDvrActive)
                        {
                            // Recorder keys are the bare DVRID, while camera keys add "_" and the
                            // CameraID, so a recorder node and a camera node never share a key.
                            UltraTreeNode parent = new UltraTreeNode(dvr.DVRID, dvr.ServerName);
                            parent.Tag = dvr;
                            parent.LeftImages.Add(ImageLoader.GetImage("Video"));
                            tvCamList.Nodes.Add(parent);                            
                        }
                    }
                    // The second pass walks only the nodes just added, so only active recorders
                    // get camera children.
                    if (tvCamList.Nodes.Count > 0)
                    {
                        // A hand-written form of foreach: the enumerator is disposed even when
                        // loading a recorder's cameras throws.
                        var enumerator = tvCamList.Nodes.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                UltraTreeNode node = enumerator.Current;
                                // Each active recorder triggers its own GetDVRServerInfo call.
                                LoadCamerasParentNode(node, VideoClass.GetDVRServerInfo(((DVRInfo)node.Tag).DVRID));                                
                            }
                        }
                        finally
                        {
                            var disposable = enumerator as IDisposable;
                            if (disposable != null) disposable.Dispose();
                        }
                    }
                    // Restores the previous selection by key. This step uses the tvCameraList
                    // field rather than the tvCamList parameter; at the shown caller both refer to
                    // the same tree.
                    if (_lastSelectedNode != null)
                    {
                        UltraTreeNode oNode = tvCamList.GetNodeByKey(_lastSelectedNode);
                        tvCameraList.HideSelection = false;
                        tvCameraList.ActiveNode = oNode;
                        tvCameraList.ActiveNode.Selected = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A camera node's parent must be a recorder node tagged with DVRInfo. The PTZ panel is
        /// enabled only after StartupCode has switched to the camera. Errors are shown to the user
        /// rather than logged.
        /// </summary>
        private void ShowVideo(UltraTreeNode camNode, OpenMode mode = OpenMode.OneCameraLiveVideo)
        {
            try
            {
                DVRCameraClass selCamera = (DVRCameraClass)camNode.Tag;
                DVRInfo selDvr = (DVRInfo)camNode.Parent.Tag;
                // Subscribers learn the recorder id before any disconnect or connect work starts.
                OnSelectedDVR(selCamera.DVRID);
                StartupCode(selDvr, selCamera.CameraID, mode);
                // Runs only when StartupCode returns normally. An exception skips it, and the
                // panel keeps its previous Enabled state.
                panelControl.Enabled = IsPTZEnabled(selCamera.CameraID);
            }
            catch (Exception ex)
            {
                // StartupCode has already logged its own exceptions before rethrowing. This box
                // shows only the message text.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only camera nodes open video; recorder nodes, tagged with DVRInfo, are ignored. The key
        /// is remembered so LoadServersToTreeView can select the node again after a reload.
        /// </summary>
        private void tvCameraList_AfterSelect(object sender, SelectEventArgs e)
        {
            try
            {
                // NewSelections[0] is the first newly selected node. If the collection is empty
                // the index throws, and the empty catch swallows it.
                UltraTreeNode selNode = e.NewSelections[0];
                if (!((selNode.Tag is DVRInfo)))
                {
                    ShowVideo(selNode);
                    // ShowVideo catches its own errors, so the key is stored even when opening the
                    // video failed.
                    _LastSelectedNode = selNode.Key;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds one child per camera with key DVRID + "_" + CameraID; recorder "7" with camera 3
        /// gives "7_3". These keys are what _lastSelectedNode stores and GetNodeByKey looks up. A
        /// null server leaves the recorder node without children.
        /// </summary>
        public void LoadCamerasParentNode(UltraTreeNode _parent, DVRServerClass svr)
        {
            try
            {
                if (svr != null)
                {
                    // A null _CameraList throws here. The empty catch swallows it and leaves the
                    // recorder node without children.
                    foreach (DVRCameraClass cam in svr._CameraList)
                    {
                        UltraTreeNode node = new UltraTreeNode(svr.Dvr.DVRID + "_" + cam.CameraID);
                        node.Text = cam.CameraName;
                        node.Tag = cam;
                        node.LeftImages.Add(ImageLoader.GetImage("cam"));
                        _parent.Nodes.Add(node);
                    }
                    // ExpandAll opens the recorder node and all of its descendants, so its cameras
                    // are visible without a click.
                    _parent.ExpandAll();
                }
            }
            catch
            {
            }
        }

        private void panelVideo_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseClick(sender);
        }

        /// <summary>
        /// Double-clicking the play bar shows DisplayText, unless it is null or blank.
        /// </summary>
        private void toolStripPlaybar_DoubleClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(DisplayText))
            {
                MessageBox.Show(DisplayText);
            }
        }

        public void SetMessage(string message)
        {
            // The status label sits on the play bar, so the message is visible only while the play
            // bar is shown.
            lblStatus.Text = message;
        }

        public void HideForwardRewindButtons()
        {
            // ShowPlayBar changes only the strip's visibility, so these buttons stay hidden when
            // the play bar is shown again.
            btnForward.Visible = false;
            btnRewind.Visible = false;
        }

        public void HidePauseButton()
        {
            btnPause.Visible = false;
        }

        #region Component Designer generated code

        private IContainer components = null;
        private SplitContainer scMain;
        private UltraTree tvCameraList;
        private ToolStrip toolStrip2;
        private ToolStripButton btnHideServer;
        private ToolStrip toolStripPlaybar;
        private ToolStripButton btnRewind;
        private ToolStripButton btnStop;
        private ToolStripButton btnPlay;
        private ToolStripButton btnPause;
        private ToolStripButton btnForward;
        private ToolStripButton btnVideoExport;
        private ToolStripButton btnSavePic;
        private ToolStripButton btnSaveAvi;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel lblStatus;
        /// <summary>
        /// Holds the zoom, iris, focus, PTZ and preset groups. ShowVideo sets its Enabled state and
        /// ShowPTZBar its Visible state.
        /// </summary>
        private Panel panelControl;
        private GroupBox grpPreset;
        /// <summary>
        /// Both preset lists are empty in the designer and are filled with 1 to 16 by
        /// LoadPresetCombo on each StartupCode call.
        /// </summary>
        private ComboBox cboSetPreset;
        private ComboBox cboCallPreset;
        private Button btnCallPreset;
        private Button btnSetPreset;
        private GroupBox grpPTZ;
        private TrackBar trackBarSpeed;
        private Button buttonStop;
        private Button btnDownLeft;
        private Button btnDownRight;
        private Button btnDown;
        private Button btnLeft;
        private Button btnRight;
        private Button btnTopLeft;
        private Button btnTopRight;
        private Button btnTop;
        private GroupBox grpFocus;
        private Button btnFocusFar;
        private Button btnFocusNear;
        private GroupBox grpIris;
        private Button btnIrisOpen;
        private Button btnIrisClose;
        private GroupBox grpZoom;
        private Button btnZoomOut;
        private Button btnZoomIn;
        private ToolStrip toolStrip3;
        private ToolStripButton btnClosePTZ;
        /// <summary>
        /// The designer disables the splitter, so it cannot be dragged and serves only as the edge
        /// beside the PTZ panel.
        /// </summary>
        private Splitter splitterLeft;
        /// <summary>
        /// Protected so that subclasses can place video in it directly. DisplayControl returns the
        /// same panel.
        /// </summary>
        protected Panel panelVideo;
        /// <summary>
        /// Written by Initialize in SearchVideo mode and by SetTimeText.
        /// </summary>
        private ToolStripLabel lblTime;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent creates no components container, so this field stays null and
            // only base.Dispose runs. Control.Dispose also disposes the child controls in the
            // Controls tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer starts with the server list collapsed and the PTZ panel, splitter and play
        /// bar hidden. They appear only through the Show* methods or the Initialize and StartupCode
        /// paths.
        /// </summary>
        private void InitializeComponent()
        {
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.tvCameraList = new Infragistics.Win.UltraWinTree.UltraTree();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnHideServer = new System.Windows.Forms.ToolStripButton();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.toolStripPlaybar = new System.Windows.Forms.ToolStrip();
            this.btnRewind = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.btnPlay = new System.Windows.Forms.ToolStripButton();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.btnForward = new System.Windows.Forms.ToolStripButton();
            this.btnVideoExport = new System.Windows.Forms.ToolStripButton();
            this.btnSavePic = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAvi = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.panelControl = new System.Windows.Forms.Panel();
            this.grpPreset = new System.Windows.Forms.GroupBox();
            this.cboSetPreset = new System.Windows.Forms.ComboBox();
            this.cboCallPreset = new System.Windows.Forms.ComboBox();
            this.btnCallPreset = new System.Windows.Forms.Button();
            this.btnSetPreset = new System.Windows.Forms.Button();
            this.grpPTZ = new System.Windows.Forms.GroupBox();
            this.trackBarSpeed = new System.Windows.Forms.TrackBar();
            this.buttonStop = new System.Windows.Forms.Button();
            this.btnDownLeft = new System.Windows.Forms.Button();
            this.btnDownRight = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnTopLeft = new System.Windows.Forms.Button();
            this.btnTopRight = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.grpFocus = new System.Windows.Forms.GroupBox();
            this.btnFocusFar = new System.Windows.Forms.Button();
            this.btnFocusNear = new System.Windows.Forms.Button();
            this.grpIris = new System.Windows.Forms.GroupBox();
            this.btnIrisOpen = new System.Windows.Forms.Button();
            this.btnIrisClose = new System.Windows.Forms.Button();
            this.grpZoom = new System.Windows.Forms.GroupBox();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnClosePTZ = new System.Windows.Forms.ToolStripButton();
            this.lblTime = new System.Windows.Forms.ToolStripLabel();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvCameraList)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.toolStripPlaybar.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.grpPreset.SuspendLayout();
            this.grpPTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).BeginInit();
            this.grpFocus.SuspendLayout();
            this.grpIris.SuspendLayout();
            this.grpZoom.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.tvCameraList);
            this.scMain.Panel1.Controls.Add(this.toolStrip2);
            this.scMain.Panel1Collapsed = true;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.panelVideo);
            this.scMain.Panel2.Controls.Add(this.splitterLeft);
            this.scMain.Panel2.Controls.Add(this.toolStripPlaybar);
            this.scMain.Panel2.Controls.Add(this.panelControl);
            this.scMain.Size = new System.Drawing.Size(684, 492);
            this.scMain.SplitterDistance = 134;
            this.scMain.TabIndex = 2;
            // 
            // tvCameraList
            // 
            this.tvCameraList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCameraList.FullRowSelect = true;
            this.tvCameraList.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tvCameraList.Location = new System.Drawing.Point(0, 20);
            this.tvCameraList.Name = "tvCameraList";
            this.tvCameraList.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.tvCameraList.SettingsKey = "caEHViewUserControl.trvDVRServers";
            this.tvCameraList.Size = new System.Drawing.Size(134, 80);
            this.tvCameraList.TabIndex = 6;
            this.tvCameraList.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.tvCameraList_AfterSelect);
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = System.Drawing.Color.SteelBlue;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnHideServer});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(134, 20);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 5;
            // 
            // btnHideServer
            // 
            this.btnHideServer.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHideServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHideServer.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnHideServer.Name = "btnHideServer";
            this.btnHideServer.Size = new System.Drawing.Size(23, 17);
            this.btnHideServer.Click += new System.EventHandler(this.btnHideServer_Click);
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = System.Drawing.Color.Gray;
            this.panelVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVideo.Location = new System.Drawing.Point(0, 0);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(570, 462);
            this.panelVideo.TabIndex = 5;
            this.panelVideo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelVideo_MouseDown);
            // 
            // splitterLeft
            // 
            this.splitterLeft.BackColor = System.Drawing.SystemColors.Control;
            this.splitterLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterLeft.Enabled = false;
            this.splitterLeft.Location = new System.Drawing.Point(570, 0);
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.Size = new System.Drawing.Size(6, 462);
            this.splitterLeft.TabIndex = 6;
            this.splitterLeft.TabStop = false;
            this.splitterLeft.Visible = false;
            // 
            // toolStripPlaybar
            // 
            this.toolStripPlaybar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripPlaybar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPlaybar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRewind,
            this.btnStop,
            this.btnPlay,
            this.btnPause,
            this.btnForward,
            this.btnVideoExport,
            this.btnSavePic,
            this.btnSaveAvi,
            this.toolStripSeparator1,
            this.lblStatus,
            this.lblTime});
            this.toolStripPlaybar.Location = new System.Drawing.Point(0, 462);
            this.toolStripPlaybar.Name = "toolStripPlaybar";
            this.toolStripPlaybar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripPlaybar.Size = new System.Drawing.Size(576, 30);
            this.toolStripPlaybar.TabIndex = 4;
            this.toolStripPlaybar.Text = "toolStripMenu";
            this.toolStripPlaybar.Visible = false;
            this.toolStripPlaybar.DoubleClick += new System.EventHandler(this.toolStripPlaybar_DoubleClick);
            // 
            // btnRewind
            // 
            this.btnRewind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRewind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(23, 27);
            this.btnRewind.Text = "Rewind";
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            // 
            // btnStop
            // 
            this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(23, 27);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(23, 27);
            this.btnPlay.Text = "Play";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(23, 27);
            this.btnPause.Text = "toolStripButton1";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnForward
            // 
            this.btnForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(23, 27);
            this.btnForward.Text = "Forward";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnVideoExport
            // 
            this.btnVideoExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnVideoExport.Name = "btnVideoExport";
            this.btnVideoExport.Size = new System.Drawing.Size(77, 27);
            this.btnVideoExport.Text = "Export Video";
            this.btnVideoExport.ToolTipText = "Export Video";
            this.btnVideoExport.Click += new System.EventHandler(this.btnVideoExport_Click);
            // 
            // btnSavePic
            // 
            this.btnSavePic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSavePic.Name = "btnSavePic";
            this.btnSavePic.Size = new System.Drawing.Size(89, 27);
            this.btnSavePic.Text = "Capture Image";
            this.btnSavePic.ToolTipText = "Capture Image";
            this.btnSavePic.Click += new System.EventHandler(this.btnSavePic_Click);
            // 
            // btnSaveAvi
            // 
            this.btnSaveAvi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveAvi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAvi.Name = "btnSaveAvi";
            this.btnSaveAvi.Size = new System.Drawing.Size(23, 27);
            this.btnSaveAvi.Text = "Capture Video";
            this.btnSaveAvi.ToolTipText = "Capture Video";
            this.btnSaveAvi.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(16, 30);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 27);
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.grpPreset);
            this.panelControl.Controls.Add(this.grpPTZ);
            this.panelControl.Controls.Add(this.grpFocus);
            this.panelControl.Controls.Add(this.grpIris);
            this.panelControl.Controls.Add(this.grpZoom);
            this.panelControl.Controls.Add(this.toolStrip3);
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl.Location = new System.Drawing.Point(576, 0);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(108, 492);
            this.panelControl.TabIndex = 1;
            this.panelControl.Visible = false;
            // 
            // grpPreset
            // 
            this.grpPreset.Controls.Add(this.cboSetPreset);
            this.grpPreset.Controls.Add(this.cboCallPreset);
            this.grpPreset.Controls.Add(this.btnCallPreset);
            this.grpPreset.Controls.Add(this.btnSetPreset);
            this.grpPreset.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPreset.Location = new System.Drawing.Point(0, 357);
            this.grpPreset.Name = "grpPreset";
            this.grpPreset.Size = new System.Drawing.Size(108, 97);
            this.grpPreset.TabIndex = 25;
            this.grpPreset.TabStop = false;
            this.grpPreset.Text = "Preset";
            // 
            // cboSetPreset
            // 
            this.cboSetPreset.FormattingEnabled = true;
            this.cboSetPreset.Location = new System.Drawing.Point(5, 60);
            this.cboSetPreset.Name = "cboSetPreset";
            this.cboSetPreset.Size = new System.Drawing.Size(38, 21);
            this.cboSetPreset.TabIndex = 3;
            // 
            // cboCallPreset
            // 
            this.cboCallPreset.FormattingEnabled = true;
            this.cboCallPreset.Location = new System.Drawing.Point(5, 29);
            this.cboCallPreset.Name = "cboCallPreset";
            this.cboCallPreset.Size = new System.Drawing.Size(38, 21);
            this.cboCallPreset.TabIndex = 2;
            // 
            // btnCallPreset
            // 
            this.btnCallPreset.Location = new System.Drawing.Point(47, 26);
            this.btnCallPreset.Name = "btnCallPreset";
            this.btnCallPreset.Size = new System.Drawing.Size(57, 26);
            this.btnCallPreset.TabIndex = 1;
            this.btnCallPreset.Text = "Call";
            this.btnCallPreset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCallPreset.UseVisualStyleBackColor = true;
            this.btnCallPreset.Click += new System.EventHandler(this.btnCallPreset_Click);
            // 
            // btnSetPreset
            // 
            this.btnSetPreset.Location = new System.Drawing.Point(47, 58);
            this.btnSetPreset.Name = "btnSetPreset";
            this.btnSetPreset.Size = new System.Drawing.Size(57, 26);
            this.btnSetPreset.TabIndex = 0;
            this.btnSetPreset.Text = "Set";
            this.btnSetPreset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSetPreset.UseVisualStyleBackColor = true;
            this.btnSetPreset.Click += new System.EventHandler(this.btnSetPreset_Click);
            // 
            // grpPTZ
            // 
            this.grpPTZ.Controls.Add(this.trackBarSpeed);
            this.grpPTZ.Controls.Add(this.buttonStop);
            this.grpPTZ.Controls.Add(this.btnDownLeft);
            this.grpPTZ.Controls.Add(this.btnDownRight);
            this.grpPTZ.Controls.Add(this.btnDown);
            this.grpPTZ.Controls.Add(this.btnLeft);
            this.grpPTZ.Controls.Add(this.btnRight);
            this.grpPTZ.Controls.Add(this.btnTopLeft);
            this.grpPTZ.Controls.Add(this.btnTopRight);
            this.grpPTZ.Controls.Add(this.btnTop);
            this.grpPTZ.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpPTZ.Location = new System.Drawing.Point(0, 209);
            this.grpPTZ.Name = "grpPTZ";
            this.grpPTZ.Size = new System.Drawing.Size(108, 148);
            this.grpPTZ.TabIndex = 24;
            this.grpPTZ.TabStop = false;
            this.grpPTZ.Text = "PTZ";
            // 
            // trackBarSpeed
            // 
            this.trackBarSpeed.AutoSize = false;
            this.trackBarSpeed.Location = new System.Drawing.Point(6, 114);
            this.trackBarSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarSpeed.Name = "trackBarSpeed";
            this.trackBarSpeed.Size = new System.Drawing.Size(98, 25);
            this.trackBarSpeed.TabIndex = 10;
            this.trackBarSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpeed.Scroll += new System.EventHandler(this.trackBarSpeed_Scroll);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(41, 47);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(26, 26);
            this.buttonStop.TabIndex = 9;
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // btnDownLeft
            // 
            this.btnDownLeft.Location = new System.Drawing.Point(16, 72);
            this.btnDownLeft.Name = "btnDownLeft";
            this.btnDownLeft.Size = new System.Drawing.Size(26, 26);
            this.btnDownLeft.TabIndex = 8;
            this.btnDownLeft.UseVisualStyleBackColor = true;
            this.btnDownLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDownLeft_MouseDown);
            this.btnDownLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDownLeft_MouseUp);
            // 
            // btnDownRight
            // 
            this.btnDownRight.Location = new System.Drawing.Point(66, 72);
            this.btnDownRight.Name = "btnDownRight";
            this.btnDownRight.Size = new System.Drawing.Size(26, 26);
            this.btnDownRight.TabIndex = 7;
            this.btnDownRight.UseVisualStyleBackColor = true;
            this.btnDownRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDownRight_MouseDown);
            this.btnDownRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDownRight_MouseUp);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(41, 72);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(26, 26);
            this.btnDown.TabIndex = 6;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
            // 
            // btnLeft
            // 
            this.btnLeft.Location = new System.Drawing.Point(16, 47);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(26, 26);
            this.btnLeft.TabIndex = 5;
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseDown);
            this.btnLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnLeft_MouseUp);
            // 
            // btnRight
            // 
            this.btnRight.Location = new System.Drawing.Point(66, 47);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(26, 26);
            this.btnRight.TabIndex = 4;
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseDown);
            this.btnRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseUp);
            // 
            // btnTopLeft
            // 
            this.btnTopLeft.Location = new System.Drawing.Point(16, 21);
            this.btnTopLeft.Name = "btnTopLeft";
            this.btnTopLeft.Size = new System.Drawing.Size(26, 26);
            this.btnTopLeft.TabIndex = 2;
            this.btnTopLeft.UseVisualStyleBackColor = true;
            this.btnTopLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTopLeft_MouseDown);
            this.btnTopLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTopLeft_MouseUp);
            // 
            // btnTopRight
            // 
            this.btnTopRight.Location = new System.Drawing.Point(66, 21);
            this.btnTopRight.Name = "btnTopRight";
            this.btnTopRight.Size = new System.Drawing.Size(26, 26);
            this.btnTopRight.TabIndex = 1;
            this.btnTopRight.UseVisualStyleBackColor = true;
            this.btnTopRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTopRight_MouseDown);
            this.btnTopRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTopRight_MouseUp);
            // 
            // btnTop
            // 
            this.btnTop.Location = new System.Drawing.Point(41, 21);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(26, 26);
            this.btnTop.TabIndex = 0;
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTop_MouseDown);
            this.btnTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTop_MouseUp);
            // 
            // grpFocus
            // 
            this.grpFocus.Controls.Add(this.btnFocusFar);
            this.grpFocus.Controls.Add(this.btnFocusNear);
            this.grpFocus.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpFocus.Location = new System.Drawing.Point(0, 146);
            this.grpFocus.Name = "grpFocus";
            this.grpFocus.Size = new System.Drawing.Size(108, 63);
            this.grpFocus.TabIndex = 23;
            this.grpFocus.TabStop = false;
            this.grpFocus.Text = "Focus";
            // 
            // btnFocusFar
            // 
            this.btnFocusFar.Location = new System.Drawing.Point(56, 26);
            this.btnFocusFar.Name = "btnFocusFar";
            this.btnFocusFar.Size = new System.Drawing.Size(26, 26);
            this.btnFocusFar.TabIndex = 1;
            this.btnFocusFar.UseVisualStyleBackColor = true;
            this.btnFocusFar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusFar_MouseDown);
            this.btnFocusFar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusFar_MouseUp);
            // 
            // btnFocusNear
            // 
            this.btnFocusNear.Location = new System.Drawing.Point(24, 26);
            this.btnFocusNear.Name = "btnFocusNear";
            this.btnFocusNear.Size = new System.Drawing.Size(26, 26);
            this.btnFocusNear.TabIndex = 0;
            this.btnFocusNear.UseVisualStyleBackColor = true;
            this.btnFocusNear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFocusNear_MouseDown);
            this.btnFocusNear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFocusNear_MouseUp);
            // 
            // grpIris
            // 
            this.grpIris.Controls.Add(this.btnIrisOpen);
            this.grpIris.Controls.Add(this.btnIrisClose);
            this.grpIris.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpIris.Location = new System.Drawing.Point(0, 83);
            this.grpIris.Name = "grpIris";
            this.grpIris.Size = new System.Drawing.Size(108, 63);
            this.grpIris.TabIndex = 22;
            this.grpIris.TabStop = false;
            this.grpIris.Text = "Iris";
            // 
            // btnIrisOpen
            // 
            this.btnIrisOpen.Location = new System.Drawing.Point(57, 26);
            this.btnIrisOpen.Name = "btnIrisOpen";
            this.btnIrisOpen.Size = new System.Drawing.Size(26, 26);
            this.btnIrisOpen.TabIndex = 1;
            this.btnIrisOpen.UseVisualStyleBackColor = true;
            this.btnIrisOpen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnIrisOpen_MouseDown);
            this.btnIrisOpen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnIrisOpen_MouseUp);
            // 
            // btnIrisClose
            // 
            this.btnIrisClose.Location = new System.Drawing.Point(25, 26);
            this.btnIrisClose.Name = "btnIrisClose";
            this.btnIrisClose.Size = new System.Drawing.Size(26, 26);
            this.btnIrisClose.TabIndex = 0;
            this.btnIrisClose.UseVisualStyleBackColor = true;
            this.btnIrisClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnIrisClose_MouseDown);
            this.btnIrisClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnIrisClose_MouseUp);
            // 
            // grpZoom
            // 
            this.grpZoom.Controls.Add(this.btnZoomOut);
            this.grpZoom.Controls.Add(this.btnZoomIn);
            this.grpZoom.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpZoom.Location = new System.Drawing.Point(0, 20);
            this.grpZoom.Name = "grpZoom";
            this.grpZoom.Size = new System.Drawing.Size(108, 63);
            this.grpZoom.TabIndex = 21;
            this.grpZoom.TabStop = false;
            this.grpZoom.Text = "Zoom";
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Location = new System.Drawing.Point(59, 26);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(26, 26);
            this.btnZoomOut.TabIndex = 1;
            this.btnZoomOut.UseVisualStyleBackColor = true;
            this.btnZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoomOut_MouseDown);
            this.btnZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZoomOut_MouseUp);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Location = new System.Drawing.Point(27, 26);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(26, 26);
            this.btnZoomIn.TabIndex = 0;
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoomIn_MouseDown);
            this.btnZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnZoomIn_MouseUp);
            // 
            // toolStrip3
            // 
            this.toolStrip3.AutoSize = false;
            this.toolStrip3.BackColor = System.Drawing.Color.SteelBlue;
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClosePTZ});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip3.Size = new System.Drawing.Size(108, 20);
            this.toolStrip3.Stretch = true;
            this.toolStrip3.TabIndex = 20;
            // 
            // btnClosePTZ
            // 
            this.btnClosePTZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClosePTZ.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnClosePTZ.Name = "btnClosePTZ";
            this.btnClosePTZ.Size = new System.Drawing.Size(23, 17);
            this.btnClosePTZ.Click += new System.EventHandler(this.btnHidePTZ_Click);
            // 
            // lblTime
            // 
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(0, 27);
            // 
            // BaseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scMain);
            this.Name = "BaseUserControl";
            this.Size = new System.Drawing.Size(684, 492);
            this.Resize += new System.EventHandler(this.BaseUserControl_Resize);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            this.scMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvCameraList)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStripPlaybar.ResumeLayout(false);
            this.toolStripPlaybar.PerformLayout();
            this.panelControl.ResumeLayout(false);
            this.grpPreset.ResumeLayout(false);
            this.grpPTZ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).EndInit();
            this.grpFocus.ResumeLayout(false);
            this.grpIris.ResumeLayout(false);
            this.grpZoom.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
