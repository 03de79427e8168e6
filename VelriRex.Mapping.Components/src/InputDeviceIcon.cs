/*
 * Shows an input device on a map as an icon whose image follows its reported status and, in
 * Monitor mode, offers a context menu for recorded video, live video and the last alert. Status
 * arrives through the static LiveStatus.statusChanged event: each update's Status table is
 * searched for this panel, device and type, and the first row's status code picks the displayed
 * icon and status text. StateChange picks a blinking image from the lowercased State text and
 * starts the blinker. Menu clicks raise ShowVideo, ShowLiveVideo or the LastAlertDetailEvent
 * delegate, and the two video items stay disabled until EnableVideo is called.
 */
using System;

using System.Windows.Media.Animation;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using System.Windows.Shell;

using VelriRex.KnownObjects;
using VelriRex.Mapping.Facade;


namespace VelriRex.Mapping.Components
{
    public class InputDeviceIcon : BaseDeviceIcon
    {

        /// <summary>
        /// These items are created only by InitializeTrackingContextMenu in Monitor mode; in any
        /// other mode they stay null, so EnableVideo and the LastAlertDetailEvent setter need a
        /// Monitor-mode icon.
        /// </summary>
        private System.Windows.Controls.MenuItem showvideoToolStripMenuItem;
        private System.Windows.Controls.MenuItem _livevideoToolStripMenuItem;
        private System.Windows.Controls.MenuItem showsnapshotToolStripMenuItem;
        MenuItem _lastAlertToolStripMenuItem;

        #region Properties - Icons
        /// <summary>
        /// Each property forwards to the matching DeviceIcon image, so the status and state
        /// switches below only pick among these eight images.
        /// </summary>
        Image Icon_Normal { get { return DeviceIcon.Input_Normal; } }
        Image Icon_Abnormal { get { return DeviceIcon.Input_Abnormal; } }
        Image Icon_TamperAbnormal { get { return DeviceIcon.Input_TamperAbnormal; } }
        Image Icon_TamperNormal { get { return DeviceIcon.Input_TamperNormal; } }
        Image Icon_TroubleLineShort { get { return DeviceIcon.Input_TroubleLineShort; } }
        Image Icon_TroubleLineOpen { get { return DeviceIcon.Input_TroubleLineOpen; } }
        Image Icon_TroubleLineFault { get { return DeviceIcon.Input_TroubleLineFault; } }
        Image Icon_InputHardwareNotPresent { get { return DeviceIcon.Input_HardwareNotPresent; } }
        #endregion

        /// <summary>
        /// Both events are raised with a dot-joined string as sender instead of this icon, so
        /// handlers must split that string to get the IDs.
        /// </summary>
        public event EventHandler ShowVideo;
        public event EventHandler ShowLiveVideo;
        /// <summary>
        /// Precondition: the icon was built in Monitor mode, because both items are created only
        /// there.
        /// </summary>
        public void EnableVideo()
        {
            showvideoToolStripMenuItem.IsEnabled = true;
            _livevideoToolStripMenuItem.IsEnabled = true;
        }

        private void InitializeTrackingContextMenu()
        {
            // Only Monitor mode gets a context menu; other modes leave ContextMenu untouched.
            if (Mode == DeviceIconMode.Monitor)
            {

                _ContextMenuStrip = new ContextMenu();
                showvideoToolStripMenuItem = new System.Windows.Controls.MenuItem();
                showvideoToolStripMenuItem.Name = "showvideoToolStripMenuItem";
                showvideoToolStripMenuItem.Height = 22.0;
                showvideoToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Show_Recorded_Video");
                showvideoToolStripMenuItem.Click += new RoutedEventHandler(showVideoToolStripMenuItem_Click);
                // Recorded and live video start disabled and are switched on only by EnableVideo.
                showvideoToolStripMenuItem.IsEnabled = false;
                _livevideoToolStripMenuItem = new System.Windows.Controls.MenuItem();
                _livevideoToolStripMenuItem.Name = "livevideoToolStripMenuItem";
                _livevideoToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Show_Live_Video");
                _livevideoToolStripMenuItem.IsEnabled = false;
                _livevideoToolStripMenuItem.Click += new RoutedEventHandler(_liveVideoToolStripMenuItem_Click);
                showsnapshotToolStripMenuItem = new System.Windows.Controls.MenuItem();
                showsnapshotToolStripMenuItem.Name = "showsnapshotToolStripMenuItem";
                showsnapshotToolStripMenuItem.Height = 22.0;
                showsnapshotToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Show_Snapshot");
                showsnapshotToolStripMenuItem.Visibility = Visibility.Hidden;
                _nameToolStripMenuItem = new System.Windows.Controls.MenuItem();
                _nameToolStripMenuItem.Name = "nameToolStripMenuItem";
                _nameToolStripMenuItem.Height = 22.0;
                // The first menu entry shows the device description as its header, read once when
                // the menu is built.
                _nameToolStripMenuItem.Header = Description;
                _lastAlertToolStripMenuItem = new MenuItem();
                _lastAlertToolStripMenuItem.Name = "LastAlertToolStripMenuItem";
                _lastAlertToolStripMenuItem.Height = 22.0;
                _lastAlertToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Last_Generated_Alert");
                // Collapsed rather than hidden, so it takes no space in the menu until a
                // LastAlertDetailEvent handler is assigned.
                _lastAlertToolStripMenuItem.Visibility = Visibility.Collapsed;
                _lastAlertToolStripMenuItem.Click += new RoutedEventHandler(_LastAlertToolStripMenuItem_Click);
                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(showvideoToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_livevideoToolStripMenuItem);
                _ContextMenuStrip.Items.Add(showsnapshotToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_lastAlertToolStripMenuItem);

                this.ContextMenu = _ContextMenuStrip;
            }
        }

        private event EventHandler _LastAlertDetailEvent;
        /// <summary>
        /// Exposed as a delegate property rather than an event so that assigning a handler can
        /// reveal the last-alert menu item; assignment replaces any earlier handler instead of
        /// adding to it.
        /// </summary>
        public EventHandler LastAlertDetailEvent
        {
            get
            {
                return _LastAlertDetailEvent;

            }
            set
            {
                // Any assignment makes the item visible, and nothing here hides it again.
                _lastAlertToolStripMenuItem.Visibility = Visibility.Visible;
                _LastAlertDetailEvent = value;
            }


        }

        private void _LastAlertToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_LastAlertDetailEvent != null)
            {
                _LastAlertDetailEvent(this, new System.EventArgs());
            }
        }

        private void showVideoToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (ShowVideo != null)
            {
                // The sender string joins panel, device, a fixed 1, UtcDate and AlertReceived with
                // dots; for PanelID 3 and DeviceID 7 it starts "3.7.1.".
                ShowVideo(PanelID + "." + DeviceID + "." + 1 + "." + UtcDate + "." + AlertReceived.ToString(), new EventArgs());
            }
        }

        private void _liveVideoToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (ShowLiveVideo != null)
            {
                // The sender is camera ID, server ID and description joined by dots, so camera 4
                // on server 2 described as Door gives "4.2.Door".
                ShowLiveVideo(DvrCameraID + "." + DvrServerID + "." + Description, new System.EventArgs());
            }
        }

        private void statusChanged(object sender, StatusUpdateEventArgs e)
        {
            // UpdateStatus is true for each poll result and false once LiveStatus polling is
            // stopped.
            if (e.UpdateStatus)//Update
            {
                // The filter uses the device type as its integer value, so panel 3 and device 7
                // give "Panel = 3 and Device = 7 and Type = " followed by that number.
                System.Data.DataRow[] dr = e.Status.Tables["Status"].Select("Panel = " + PanelID + " and Device = " + DeviceID + " and Type = " + (int)(DeviceType));
                // If no row matches this device, the icon stays as it is and updateStatus is
                // skipped.
                if (dr.Length == 0)
                {
                    return;
                }
                // Only the first matching row is used if several share panel, device and type.
                UpdateDeviceStatus(Convert.ToInt32(dr[0]["Status"]));

            }
            else
            {
                // When polling stops, the icon falls back to the normal image.
                this.DisplayIcon = Icon_Normal;
            }
            updateStatus();
        }

        private void UpdateDeviceStatus(int status)
        {
            // Codes 12, 13 and 14 each pick an icon and status text; every other code is shown as
            // normal, the same as 13.
            switch (status)
            {
                case 12:
                    DisplayIcon = Icon_InputHardwareNotPresent;
                    // For code 12 the status text names the panel rather than the input.
                    deviceStatus = "Panel " + PanelID;
                    break;
                case 13:
                    DisplayIcon = Icon_Normal;
                    deviceStatus = "input normal";
                    break;
                case 14:
                    DisplayIcon = Icon_Abnormal;
                    deviceStatus = "input abnormal";
                    break;
                default:
                    DisplayIcon = this.Icon_Normal;
                    deviceStatus = "input normal";
                    break;
            }
        }


        protected override void StateChange()
        {
            // State is compared lowercased, so "Input Abnormal" and "input abnormal" pick the same
            // image; any unmatched text blinks the normal icon.
            switch (State.ToLower())
            {
                case "input abnormal":
                    BlinkingIcon = Icon_Abnormal;
                    break;
                case "input normal":
                    BlinkingIcon = Icon_Normal;
                    break;
                case "input tamper abnormal":
                    BlinkingIcon = Icon_TamperAbnormal;
                    break;
                case "input tamper normal":
                    BlinkingIcon = Icon_TamperNormal;
                    break;
                case "input trouble line fault":
                    BlinkingIcon = Icon_TroubleLineFault;
                    break;
                case "input trouble line open":
                    BlinkingIcon = Icon_TroubleLineOpen;
                    break;
                case "input trouble line short":
                    BlinkingIcon = Icon_TroubleLineShort;
                    break;
                default:
                    BlinkingIcon = Icon_Normal;
                    break;
            }
            // Blinking starts for every state, including the normal fallback.
            StartBlinker();
        }

        /// <summary>
        /// Only the parameterless constructor subscribes to the static LiveStatus event; the
        /// subscription is dropped on Unloaded and restored on Loaded.
        /// </summary>
        public InputDeviceIcon()
        {
            // Mode must be set before the menu is built, since InitializeTrackingContextMenu
            // checks it.
            Mode = DeviceIconMode.Monitor;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Input;
            LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            this.Loaded += (s, e) =>
            {
                // Removing before adding keeps a single subscription when Loaded follows the
                // constructor or fires again after Unloaded; delegate removal matches on method
                // and target, so a new delegate instance still removes the earlier one.
                LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
                LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            };
            this.Unloaded += (s, e) => LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
        }



        /// <summary>
        /// Reads the status code through GetDeviceStatus and applies it with the same mapping as
        /// live updates, but without calling updateStatus.
        /// </summary>
        public override void UpdateDeviceIcon()
        {
            int status = GetDeviceStatus();
            UpdateDeviceStatus(status);
        }

        /// <summary>
        /// This constructor does not subscribe to LiveStatus, so the icon changes only through
        /// UpdateDeviceIcon or StateChange; it also sets the normal image before Mode is assigned.
        /// </summary>
        public InputDeviceIcon(DeviceIconMode mode)
        {
            DisplayIcon = Icon_Normal;
            Mode = mode;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Input;
        }
    }
}
