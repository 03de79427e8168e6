/*
 * Shows an access-control door on a map canvas, turning status codes and state strings into static
 * or blinking icons and raising events for manual control, recorded video, live video and
 * last-alert detail. In Monitor mode it builds a right-click menu and a double-click handler, and
 * the default constructor also listens to LiveStatus so each status table pushed there updates the
 * icon through statusChanged and UpdateDeviceStatus. Anti-passback (APB) work starts when the door
 * is dropped or moved: the area is read from the hit-tested area's Tag, the APB entry and exit
 * values of door siblings on the same Canvas are collected for a dialog, and the edited values are
 * written back to those siblings.
 */
using System;
using System.Windows;
using _forms = System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Animation;
using _canvas = System.Windows.Controls.Canvas;
using _image = System.Windows.Controls.Image;
using System.Data;
using VelriRex.KnownObjects;
using System.Windows.Controls;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Door icon built on BaseDeviceIcon; the APB fields and properties below are read and written
    /// across sibling door icons on the same Canvas.
    /// </summary>
    public class DoorDeviceIcon : BaseDeviceIcon
    {
        public BaseDeviceObject BaseDeviceInfo = new BaseDeviceObject();
        private MenuItem _showvideoToolStripMenuItem;
        private MenuItem _livevideoToolStripMenuItem;
        private MenuItem _showsnapshotToolStripMenuItem;
        private MenuItem _manuallControlToolStripMenuItem;
        private MenuItem _lastAlertToolStripMenuItem;
        /// <summary>
        /// Backing value for EnableDVR; the setter also shows or hides the video and snapshot menu
        /// items.
        /// </summary>
        private Boolean _EnableDVR = false;
        private Boolean aPBChanged = false;

        /// <summary>
        /// Starts at -1 and holds it until APBEntry is assigned, either to 0 when the door lands
        /// outside every APB area or to a value returned by the reader dialog.
        /// </summary>
        int aPBEntry = -1;

        int aPBExit = -1;
        /// <summary>
        /// Monitor-mode constructor, which also subscribes to live status updates.
        /// </summary>
        public DoorDeviceIcon()
        {

            Mode = DeviceIconMode.Monitor;
            InitializeTrackingContextMenu();
            Type = DeviceType.Door;
            LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            // Loaded can fire again after the control has been unloaded and reattached, so the
            // handler is removed before being added again. Delegates for the same method on the
            // same instance compare equal, so this keeps a single subscription.
            this.Loaded += (s, e) =>
            {
                LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
                LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            };
            // Unsubscribing on Unload stops LiveStatus from holding this icon and updating it
            // while it is off screen.
            this.Unloaded += (s, e) => LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
        }

        /// <summary>
        /// Sets DisplayIcon at once and builds the context menu only when mode is Monitor. Unlike
        /// the default constructor, it does not subscribe to LiveStatus.statusChanged itself.
        /// </summary>
        public DoorDeviceIcon(DeviceIconMode mode)
        {

            DisplayIcon = Icon_Display;
            Mode = mode;
            InitializeTrackingContextMenu();
            Type = DeviceType.Door;
        }

        /// <summary>
        /// Reads the current code from the base class and applies it through the same switch used
        /// for live updates.
        /// </summary>
        public override void UpdateDeviceIcon()
        {
            int doorstatus = GetDeviceStatus();
            UpdateDeviceStatus(doorstatus);
        }
        /// <summary>
        /// The menu items exist only in Monitor mode, so the null check skips them in other modes.
        /// The camera icon is set in every mode.
        /// </summary>
        public void EnableVideo()
        {
            if (_showvideoToolStripMenuItem != null)
            {
                _showvideoToolStripMenuItem.IsEnabled = true;
                _livevideoToolStripMenuItem.IsEnabled = true;
            }
            DisplayIcon = DeviceIcon.Door_Normal_With_Camera;
        }
        public override int DvrCameraID
        {
            get
            {
                return base.DvrCameraID;
            }
            // Reassigning the camera ID refreshes DisplayIcon, because Icon_Display picks the
            // camera icon when the ID is above 0.
            set
            {
                base.DvrCameraID = value;
                DisplayIcon = Icon_Display;
            }
        }
        /// <summary>
        /// Runs after a drop. When GetApbArea finds no area, the door becomes "OutSide" with entry
        /// and exit 0, is flagged as changed, and no dialog opens. Otherwise it always
        /// reconfigures, even if the area name has not changed.
        /// </summary>
        public void OnDragDropChangeApb()
        {
            if (!GetApbArea())
            {
                ApbArea = "OutSide";
                APBEntry = 0;
                APBExit = 0;
                APBChanged = true;
                return;
            }
            // The hit area's Tag is split on '|' and its third field is used as the area name, so
            // the Tag must hold at least three fields. For example, a Tag of "x|y|Lobby" gives
            // "Lobby".
            String[] desArr = Convert.ToString(HitTestApbarea.Tag).Split("|".ToCharArray());
            ApbArea = desArr[2];
            ConfigureAPBReaders(desArr[2]);
        }
        /// <summary>
        /// Same as OnDragDropChangeApb, except the reader dialog opens only when the new area name
        /// differs from the current one, compared case-insensitively. Moving within the same area
        /// changes nothing.
        /// </summary>
        public void ChangeApbOfDoor()
        {

            if (!GetApbArea())
            {
                ApbArea = "OutSide";
                APBEntry = 0;
                APBExit = 0;
                APBChanged = true;
                return;
            }
            String[] desArr = Convert.ToString(HitTestApbarea.Tag).Split("|".ToCharArray());
            // string.Compare with ignoreCase true returns 0 for a match, so "lobby" and "Lobby"
            // count as the same area.
            if (string.Compare(ApbArea, desArr[2], true).Equals(0) == false)
            {
                ApbArea = desArr[2];
                ConfigureAPBReaders(desArr[2]);

            }
        }
        /// <summary>
        /// Collects the readers of the named area, shows the dialog only if at least one was found,
        /// and writes the values back only when the dialog returns true. It returns false when
        /// there are no readers or the dialog is cancelled. ApbArea is set before this call, so
        /// this door is counted among the readers when it is on a new-generation panel.
        /// </summary>
        bool ConfigureAPBReaders(String aPBName)
        {
            Boolean status = false;

            APBCollection list = new APBCollection();
            GetApbReaders(aPBName, list);
            if (list.Count > 0)
            {
                
                FrmConfigureAPBReader frm = new FrmConfigureAPBReader(aPBName, list);
                // Owning the dialog by the main window keeps it modal over, and centred on, the
                // application.
                frm.Owner = Application.Current.MainWindow;
                
                if (frm.ShowDialog().Value == true)
                {
                    SetApbReaders(list);
                    status = true;
                }
            }
            return status;
        }
        /// <summary>
        /// Adds one item per DoorDeviceIcon sibling that is on a new-generation panel and whose
        /// ApbArea matches the name case-insensitively. The icon's Parent must be a Canvas, or the
        /// cast throws. Other child types and doors on other panels are skipped.
        /// </summary>
        public void GetApbReaders(string pApbAreaName, APBCollection pAPBlist)
        {

            foreach (Object obj in ((_canvas)this.Parent).Children)
            {
                DoorDeviceIcon deviceIcon = obj as DoorDeviceIcon;
                if (deviceIcon != null)
                {
                    if (deviceIcon.IsNewGenPanel)
                    {
                        if (string.Compare(deviceIcon.ApbArea, pApbAreaName, true).Equals(0))
                        {

                            pAPBlist.AddApbItem(Convert.ToInt32(deviceIcon.PanelID), Convert.ToInt32(deviceIcon.DeviceID), Convert.ToInt32(deviceIcon.APBEntry), Convert.ToInt32(deviceIcon.APBExit));

                        }
                    }
                }
            }

        }
        /// <summary>
        /// Writes entry and exit values back to each DoorDeviceIcon sibling whose panel and device
        /// IDs are found in the list, and flags it as APB-changed. Matching is by IDs alone, with
        /// no check of area or panel generation, and siblings missing from the list are left as
        /// they are.
        /// </summary>
        public void SetApbReaders(VelriRex.Mapping.Facade.APBCollection pAPBlist)
        {

            foreach (Object obj in ((_canvas)this.Parent).Children)
            {
                DoorDeviceIcon deviceIcon = obj as DoorDeviceIcon;
                if (deviceIcon != null)
                {
                    VelriRex.Mapping.Facade.APBItem item = pAPBlist.Item(deviceIcon.PanelID, deviceIcon.DeviceID);
                    if (item != null)
                    {
                        deviceIcon.APBEntry = item.ApbEntry;
                        deviceIcon.APBExit = item.ApbExit;
                        deviceIcon.APBChanged = true;
                    }
                }
            }

        }

        #region Image Objects for different doors states that may occur in the application

        /// <summary>
        /// Base icon for a door: the camera variant when DvrCameraID is above 0, otherwise the
        /// plain door. UpdateDeviceStatus and StateChange fall back to this icon for codes and
        /// strings they do not handle.
        /// </summary>
        Image Icon_Display
        {
            get
            {
                if (DvrCameraID > 0)
                    return DeviceIcon.Door_Normal_With_Camera;
                else
                    return DeviceIcon.Door_Normal;
            }

        }

        Image Icon_Bypass
        {
            get
            {
                return DeviceIcon.Door_Bypass;
            }

        }

        Image Icon_ForcedOpen
        {
            get
            {
                return DeviceIcon.Door_ForcedOpen;
            }

        }

        Image Icon_NowClosed
        {
            get
            {
                return DeviceIcon.Door_NowClosed;
            }

        }

        Image Icon_NowOpen
        {
            get
            {
                return DeviceIcon.Door_NowOpen;
            }

        }

        Image Icon_FreeAccessStart
        {
            get
            {
                return DeviceIcon.Door_FreeAccessStart;
            }

        }

        Image Icon_FreeAccessEnd
        {
            get
            {
                return DeviceIcon.Door_FreeAccessEnd;
            }

        }

        Image Icon_OpenTooLong
        {
            get
            {
                return DeviceIcon.Door_OpenTooLong;
            }

        }

        Image Icon_ReaderOffLine
        {
            get
            {
                return DeviceIcon.Door_ReaderOffLine;
            }

        }

        Image Icon_ReaderOnline
        {
            get
            {
                return DeviceIcon.Door_ReaderOnline;
            }

        }

        Image Icon_KeycodeUnlock
        {
            get
            {
                return DeviceIcon.Door_KeycodeUnlock;
            }

        }

        Image Icon_ManualUnlock
        {
            get
            {
                return DeviceIcon.Door_ManualUnlock;
            }

        }

        Image Icon_ManualLockEnable
        {
            get
            {
                return DeviceIcon.Door_ManualLockEnable;
            }

        }

        Image Icon_ManualUnlockDisable
        {
            get
            {
                return DeviceIcon.Door_ManualUnlockDisable;
            }

        }

        Image Icon_ManualLockDisable
        {
            get
            {
                return DeviceIcon.Door_ManualLockDisable;
            }

        }

        Image Icon_ManualUnlockEnable
        {
            get
            {
                return DeviceIcon.Door_ManualUnlockEnable;
            }

        }

        /// <summary>
        /// The badge properties from here on return Badge_ images and are used only by StateChange,
        /// when the state string names a badge event.
        /// </summary>
        Image Icon_BadgeDuress
        {
            get
            {
                return DeviceIcon.Badge_Duress;

            }

        }

        Image Icon_BadgeViolateVoid
        {
            get
            {
                return DeviceIcon.Badge_ViolateVoid;
            }
        }

        Image Icon_BadgeViolateTimeOfDay
        {
            get
            {
                return DeviceIcon.Badge_ViolateTimeOfDay;

            }

        }

        Image Icon_BadgeViolateFacility
        {
            get
            {
                return DeviceIcon.Badge_ViolateFacility;

            }
        }

        Image Icon_BadgeViolateUnauthorized
        {
            get
            {
                return DeviceIcon.Badge_ViolateUnauthorized;

            }
        }

        Image Icon_BadgeViolatePinCode
        {
            get
            {
                return DeviceIcon.Badge_ViolatePinCode;

            }
        }

        Image Icon_BadgeViolateApb
        {
            get
            {
                return DeviceIcon.Badge_ViolateApb;

            }

        }

        Image Icon_BadgeViolateReissue
        {
            get
            {
                return DeviceIcon.Badge_ViolateReissue;

            }
        }

        Image Icon_BadgeViolateExitOvr
        {
            get
            {
                return DeviceIcon.Badge_ViolateExitOvr;

            }
        }

        Image Icon_BadgeViolateEntryOvr
        {
            get
            {
                return DeviceIcon.Badge_ViolateEntryOvr;

            }
        }

        Image Icon_BadgeViolateTZOvr
        {
            get
            {
                return DeviceIcon.Badge_ViolateTZOvr;

            }
        }

        Image Icon_BadgeViolateInteractTO
        {
            get
            {
                return DeviceIcon.Badge_ViolateInteractTO;

            }
        }

        Image Icon_BadgeViolateTwoMan
        {
            get
            {
                return DeviceIcon.Badge_ViolateTwoMan;

            }
        }

        Image Icon_BadgeViolateNoMatch
        {
            get
            {
                return DeviceIcon.Badge_ViolateNoMatch;

            }
        }

        Image Icon_BadgeViolateReUse
        {
            get
            {
                return DeviceIcon.Badge_ViolateReUse;

            }
        }

        Image Icon_BadgeViolateVoidAtPanel
        {
            get
            {
                return DeviceIcon.Badge_ViolateVoidAtPanel;

            }
        }

        Image Icon_ManualLock
        {
            get
            {
                return DeviceIcon.Door_ManualLock;

            }
        }

        Image Icon_DoorIsSecure
        {
            get
            {
                return DeviceIcon.Door_IsSecure;
            }
        }

        Image Icon_DoorFreeAccess
        {
            get
            {
                return DeviceIcon.Door_FreeAccess;
            }
        }

        Image Icon_DoorDisabledByTS
        {
            get
            {
                return DeviceIcon.Door_DisabledByTS;
            }
        }

        Image Icon_DoorManuallyDisabled
        {
            get
            {
                return DeviceIcon.Door_ManuallyDisabled;
            }
        }

        Image Icon_DoorFreeAccessOpen
        {
            get
            {
                return DeviceIcon.Door_FreeAccessOpen;
            }
        }


        #endregion

        /// <summary>
        /// Builds the menu only in Monitor mode. The items appear in the order added: name, manual
        /// control, recorded video, live video, snapshot, last alert. The video items start
        /// disabled until EnableVideo runs. The snapshot item starts hidden and has no click
        /// handler. The last-alert item stays collapsed until LastAlertDetailEvent is assigned.
        /// </summary>
        private void InitializeTrackingContextMenu()
        {

            if (Mode == DeviceIconMode.Monitor)
            {
                _ContextMenuStrip = new ContextMenu();

                _nameToolStripMenuItem = new MenuItem();
                _nameToolStripMenuItem.Name = "nameToolStripMenuItem";
                _nameToolStripMenuItem.Height = 22;
                // The header is taken from Description when the menu is built and is not refreshed
                // here if Description changes later.
                _nameToolStripMenuItem.Header = Description;

                _manuallControlToolStripMenuItem = new MenuItem();
                _manuallControlToolStripMenuItem.Name = "manuallControlToolStripMenuItem";
                _manuallControlToolStripMenuItem.Height = 22;
                _manuallControlToolStripMenuItem.Header = LanguageLoader.GetText("String_ManualDoorControl");
                _manuallControlToolStripMenuItem.Click += new RoutedEventHandler(_manuallControlToolStripMenuItem_Click);


                #region video_condition
                _showvideoToolStripMenuItem = new MenuItem();
                _showvideoToolStripMenuItem.Name = "showvideoToolStripMenuItem";
                _showvideoToolStripMenuItem.Height = 22;
                _showvideoToolStripMenuItem.Header = LanguageLoader.GetText("String_Show_Recorded_Video");
                _showvideoToolStripMenuItem.IsEnabled = false;
                _showvideoToolStripMenuItem.Click += new RoutedEventHandler(_showVideoToolStripMenuItem_Click);


                _livevideoToolStripMenuItem = new MenuItem();
                _livevideoToolStripMenuItem.Name = "livevideoToolStripMenuItem";
                _livevideoToolStripMenuItem.Header = LanguageLoader.GetText("String_Show_Live_Video");
                _livevideoToolStripMenuItem.IsEnabled = false;
                _livevideoToolStripMenuItem.Click += new RoutedEventHandler(_liveVideoToolStripMenuItem_Click);
                #endregion

                _showsnapshotToolStripMenuItem = new MenuItem();
                _showsnapshotToolStripMenuItem.Name = "showsnapshotToolStripMenuItem";
                _showsnapshotToolStripMenuItem.Height = 22;
                _showsnapshotToolStripMenuItem.Header = LanguageLoader.GetText("Mapping_ShowPhoto");
                _showsnapshotToolStripMenuItem.Visibility = System.Windows.Visibility.Hidden;

                _lastAlertToolStripMenuItem = new MenuItem();
                _lastAlertToolStripMenuItem.Name = "LastAlertToolStripMenuItem";
                _lastAlertToolStripMenuItem.Height = 22;
                _lastAlertToolStripMenuItem.Header = LanguageLoader.GetText("String_Last_Generated_Alert");
                _lastAlertToolStripMenuItem.Visibility = System.Windows.Visibility.Collapsed;
                _lastAlertToolStripMenuItem.Click += new RoutedEventHandler(_LastAlertToolStripMenuItem_Click);

                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_manuallControlToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_showvideoToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_livevideoToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_showsnapshotToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_lastAlertToolStripMenuItem);
                this.ContextMenu = _ContextMenuStrip;

                // Double-click is hooked only in Monitor mode, so it raises ManualDoorControl only
                // when the menu exists too.
                PreviewMouseDoubleClick += DoorDeviceIcon_PreviewMouseDoubleClick;

            }
        }

        private event EventHandler _LastAlertDetailEvent;
        /// <summary>
        /// Exposed as a property rather than an event so that assigning a handler also reveals the
        /// last-alert menu item. Assigning replaces any earlier handler instead of adding to it.
        /// The setter needs the menu item, which is built only in Monitor mode.
        /// </summary>
        public EventHandler LastAlertDetailEvent
        {
            get
            {
                return _LastAlertDetailEvent;
            }
            set
            {
                _lastAlertToolStripMenuItem.Visibility = System.Windows.Visibility.Visible;
                _LastAlertDetailEvent = value;
            }
        }

        private void _LastAlertToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_LastAlertDetailEvent != null)
                _LastAlertDetailEvent(this, new EventArgs());
        }
        public event EventHandler<ManualControlEventArgs> ManualDoorControl;
        public event EventHandler ShowVideo;
        public event EventHandler ShowLiveVideo;

        /// <summary>
        /// The final constructor argument is false when the request comes from the menu and true
        /// when it comes from a double-click, so handlers can tell the two apart.
        /// </summary>
        private void _manuallControlToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ManualDoorControl != null)
            {
                ManualControlEventArgs eg = new ManualControlEventArgs(DeviceID, PanelID, (int)Type, Description, false);
                ManualDoorControl(this, eg);
            }
        }

        private void DoorDeviceIcon_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ManualDoorControl != null)
            {
                ManualControlEventArgs eg = new ManualControlEventArgs(DeviceID, PanelID, (int)Type, Description, true);
                ManualDoorControl(this, eg);
            }
        }

        /// <summary>
        /// The sender passed to the handler is a dot-joined string, not this icon: panel, device,
        /// numeric door type, UtcDate and AlertReceived. For panel 3 and device 7 it starts "3.7.".
        /// </summary>
        private void _showVideoToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ShowVideo != null)
                ShowVideo(PanelID + "." + DeviceID + "." + (int)DeviceType.Door + "." + UtcDate.ToString() + "." + AlertReceived.ToString(), new EventArgs());
        }

        /// <summary>
        /// The sender is the string "camera.server.description". For camera 5 on server 2 it starts
        /// "5.2.".
        /// </summary>
        private void _liveVideoToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ShowLiveVideo != null)
                ShowLiveVideo(DvrCameraID + "." + DvrServerID + "." + Description, new EventArgs());
        }

        /// <summary>
        /// When UpdateStatus is true, the Status table is filtered to this door's panel, device and
        /// type. The first matching row's Status code drives the icon. With no match, the method
        /// returns before updateStatus runs. When UpdateStatus is false, the icon resets to the
        /// base image.
        /// </summary>
        private void statusChanged(object sender, StatusUpdateEventArgs e)
        {
            if (e.UpdateStatus)
            {
                // The filter is a DataTable expression built from integers, for example "Panel = 3
                // and Device = 7 and Type = N", where N is the numeric door type.
                DataRow[] rows = e.Status.Tables["Status"].Select("Panel = " + PanelID + " and Device = " + DeviceID + " and Type = " + (int)Type);
                if (rows.Length == 0) return;
                UpdateDeviceStatus(Convert.ToInt32(rows[0]["Status"]));
            }
            else
            {
                DisplayIcon = Icon_Display;
            }

            updateStatus();
        }

        /// <summary>
        /// Maps a numeric door status to a static icon and a deviceStatus string. Most strings
        /// match case labels in StateChange. Codes 0, 11, 14 and any unlisted code, including 1,
        /// set the text to "Panel N". Codes 14 and default also restore the base icon.
        /// </summary>
        private void UpdateDeviceStatus(int status)
        {
            switch (status)
            {
                case 0:  // Normal
                    // With a camera, the camera icon is kept instead of the secure-door image.
                    if (DvrCameraID > 0)
                        DisplayIcon = Icon_Display;
                    else
                        DisplayIcon = Icon_DoorIsSecure;
                    deviceStatus = "Panel " + PanelID;
                    break;

                case 2:  // Closed
                    DisplayIcon = Icon_NowClosed;
                    deviceStatus = "door now closed";
                    break;

                case 3:  // Forced Open
                    DisplayIcon = Icon_ForcedOpen;
                    deviceStatus = "door forced open";
                    break;

                case 4:  // Open
                    DisplayIcon = Icon_NowOpen;
                    deviceStatus = "door now open";
                    break;

                case 5:  // FreeAccessStart
                    DisplayIcon = Icon_FreeAccessStart;
                    deviceStatus = "door free access start";
                    break;

                case 6:  // FreeAccessEnd
                    DisplayIcon = Icon_FreeAccessEnd;
                    deviceStatus = "door free access end";
                    break;

                case 7:  // Too Long
                    DisplayIcon = Icon_OpenTooLong;
                    deviceStatus = "door open too long";
                    break;

                case 8:  // AccessGranted_Keycode
                    DisplayIcon = Icon_KeycodeUnlock;
                    deviceStatus = "door keycode unlock";
                    break;

                case 9:  // DoorManualOperation 
                    DisplayIcon = Icon_ManualUnlock;
                    deviceStatus = "door manual unlock";
                    break;

                case 10:  // DoorManualUnLock
                    DisplayIcon = Icon_ManualUnlockDisable;
                    deviceStatus = "door manual unlock/disable";
                    break;

                case 11:
                    DisplayIcon = Icon_DoorManuallyDisabled;
                    deviceStatus = "Panel " + PanelID;
                    break;

                case 12:  // DoorManualLock
                    DisplayIcon = Icon_ManualLock;
                    deviceStatus = "door manual lock";
                    break;

                case 13:
                    DisplayIcon = Icon_ManualLockDisable;
                    deviceStatus = "door manual lock/disable";
                    break;

                case 14:
                    DisplayIcon = Icon_Display;
                    deviceStatus = "Panel " + PanelID;
                    break;

                case 15:  // AccessGUI_Granted_Unlock
                    DisplayIcon = Icon_ManualUnlockEnable;
                    deviceStatus = "door manual unlock/enable";
                    break;

                case 16:  // AccessGUI_Granted_Lock
                    DisplayIcon = Icon_ManualLockEnable;
                    deviceStatus = "door manual lock/enable";
                    break;

                default:
                    DisplayIcon = Icon_Display;
                    deviceStatus = "Panel " + PanelID;
                    break;
            }
        }

        /// <summary>
        /// Chooses a blinking icon by comparing the lower-cased State with fixed strings, then
        /// starts the blinker in every case, including unknown states, which blink the base icon.
        /// State must not be null. "door bypass" and the reader and badge states are handled only
        /// here, not by UpdateDeviceStatus.
        /// </summary>
        protected override void StateChange()
        {
            switch ((State.ToLower()))
            {
                
                case "door bypass":
                    BlinkingIcon = Icon_Bypass;
                    break;

                case "door forced open":
                    BlinkingIcon = Icon_ForcedOpen;
                    break;

                case "door free access end":
                    BlinkingIcon = Icon_FreeAccessEnd;
                    break;

                case "door free access start":
                    BlinkingIcon = Icon_FreeAccessStart;
                    break;

                case "door keycode unlock":
                    BlinkingIcon = Icon_KeycodeUnlock;
                    break;

                case "door manual lock/enable":
                    BlinkingIcon = Icon_ManualLockEnable;
                    break;

                case "door manual lock/disable":
                    BlinkingIcon = Icon_ManualLockDisable;
                    break;

                case "door manual unlock":
                    BlinkingIcon = Icon_ManualUnlock;
                    break;

                case "door manual unlock/disable":
                    BlinkingIcon = Icon_ManualUnlockDisable;
                    break;

                case "door manual unlock/enable":
                    BlinkingIcon = Icon_ManualUnlockEnable;
                    break;

                case "door now closed":
                    BlinkingIcon = Icon_NowClosed;
                    break;

                case "door now open":
                    BlinkingIcon = Icon_NowOpen;
                    break;

                case "door open too long":
                    BlinkingIcon = Icon_OpenTooLong;
                    break;

                case "reader off-line":
                    BlinkingIcon = Icon_ReaderOffLine;
                    break;

                case "reader on-line":
                    BlinkingIcon = Icon_ReaderOnline;
                    break;

                case "badge duress":
                    BlinkingIcon = Icon_BadgeDuress;
                    break;

                case "badge violate void":
                    BlinkingIcon = Icon_BadgeViolateVoid;
                    break;

                case "badge violate time of day":
                    BlinkingIcon = Icon_BadgeViolateTimeOfDay;
                    break;

                case "badge violate facility":
                    BlinkingIcon = Icon_BadgeViolateFacility;
                    break;

                case "badge violate unauthorized":
                    BlinkingIcon = Icon_BadgeViolateUnauthorized;
                    break;

                case "badge violate pin code":
                    BlinkingIcon = Icon_BadgeViolatePinCode;
                    break;

                case "badge violate apb":
                    BlinkingIcon = Icon_BadgeViolateApb;
                    break;

                case "badge violate reissue":
                    BlinkingIcon = Icon_BadgeViolateReissue;
                    break;

                case "badge violate exit ovr":
                    BlinkingIcon = Icon_BadgeViolateExitOvr;
                    break;

                case "badge violate entry ovr":
                    BlinkingIcon = Icon_BadgeViolateEntryOvr;
                    break;

                case "badge violate tz ovr":
                    BlinkingIcon = Icon_BadgeViolateTZOvr;
                    break;

                case "badge violate interact t.o.":
                    BlinkingIcon = Icon_BadgeViolateInteractTO;
                    break;

                case "badge violate two-man":
                    BlinkingIcon = Icon_BadgeViolateTwoMan;
                    break;

                case "badge violate no match":
                    BlinkingIcon = Icon_BadgeViolateNoMatch;
                    break;
                case "badge violate re-use":
                    BlinkingIcon = Icon_BadgeViolateReUse;
                    break;

                case "badge violate void at panel":
                    BlinkingIcon = Icon_BadgeViolateVoidAtPanel;
                    break;

                case "door manual lock":
                    BlinkingIcon = Icon_ManualLock;
                    break;


                default:
                    BlinkingIcon = Icon_Display;
                    break;
            }

            StartBlinker();
        }
        
        /// <summary>
        /// Hidden, not Collapsed, keeps the space of the three items in the menu. The setter needs
        /// the menu items, so it works only in Monitor mode.
        /// </summary>
        public Boolean EnableDVR
        {
            set
            {
                _EnableDVR = value;
                _showsnapshotToolStripMenuItem.Visibility = value ? Visibility.Visible : System.Windows.Visibility.Hidden;
                _showvideoToolStripMenuItem.Visibility = value ? Visibility.Visible : System.Windows.Visibility.Hidden;
                _livevideoToolStripMenuItem.Visibility = value ? Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            get
            {
                return _EnableDVR;
            }
        }

        /// <summary>
        /// Set to true whenever an area change or the APB dialog alters this door's entry or exit
        /// values. Nothing in this class clears it.
        /// </summary>
        public bool APBChanged
        {
            get
            {
                return aPBChanged;
            }
            set
            {
                aPBChanged = value;
            }

        }

        public int APBEntry
        {
            get
            {
                return aPBEntry;
            }
            set
            {
                aPBEntry = value;
            }
        }

        public int APBExit
        {
            set
            {
                aPBExit = value;
            }
            get
            {
                return aPBExit;
            }
        }


    }
}
