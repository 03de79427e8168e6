using System;
using System.Windows;
using System.Windows.Controls;

using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Map icon for a door panel (controller); shows whether the panel responds and blinks the
    /// picture of the panel event it is told about.
    /// </summary>
    public class PanelDeviceIcon : BaseDeviceIcon
    {
        MenuItem _lastAlertToolStripMenuItem;

        public PanelDeviceIcon()
        {
            Icon_Default = DeviceIcon.Panel_Normal;
            DisplayIcon = Icon_Default;
            Mode = DeviceIconMode.Monitor;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Panel;
            LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            this.Loaded += (s, e) =>
            {
                LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
                LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            };
            this.Unloaded += (s, e) => LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
        }

        public PanelDeviceIcon(DeviceIconMode mode)
        {
            Icon_Default = DeviceIcon.Panel_Normal;
            DisplayIcon = Icon_Default;
            Mode = mode;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Panel;
        }

        public override void UpdateDeviceIcon()
        {
            UpdateDeviceStatus(GetDeviceStatus());
        }

        private void statusChanged(object sender, StatusUpdateEventArgs e)
        {
            if (e.UpdateStatus)
            {
                System.Data.DataRow[] dr = e.Status.Tables["Status"].Select("Panel = " + PanelID + " and Device = " + DeviceID + " and Type = " + (int)(DeviceType));
                if (dr.Length == 0)
                {
                    return;
                }
                UpdateDeviceStatus(Convert.ToInt32(dr[0]["Status"]));
            }
            else
            {
                this.DisplayIcon = DeviceIcon.Panel_Normal;
            }
            updateStatus();
        }

        /// <summary>
        /// Code 0 is a panel that does not respond; any other code shows it normal.
        /// </summary>
        private void UpdateDeviceStatus(int status)
        {
            if (status == 0)
            {
                DisplayIcon = DeviceIcon.Panel_NotResponding;
                deviceStatus = "panel not responding";
            }
            else
            {
                DisplayIcon = DeviceIcon.Panel_Normal;
                deviceStatus = "panel normal";
            }
        }

        /// <summary>
        /// Picks the picture by the words of the panel event class; unknown classes blink the normal
        /// picture.
        /// </summary>
        protected override void StateChange()
        {
            string state = (State ?? string.Empty).ToLower();
            if (state.Contains("still no response")) BlinkingIcon = DeviceIcon.Panel_StillNoResponse;
            else if (state.Contains("now responding")) BlinkingIcon = DeviceIcon.Panel_NowResponding;
            else if (state.Contains("not responding")) BlinkingIcon = DeviceIcon.Panel_NotResponding;
            else if (state.Contains("no response")) BlinkingIcon = DeviceIcon.Panel_NoResponse;
            else if (state.Contains("power fail")) BlinkingIcon = DeviceIcon.Panel_PowerFail;
            else if (state.Contains("power restore")) BlinkingIcon = DeviceIcon.Panel_PowerRestored;
            else if (state.Contains("init")) BlinkingIcon = DeviceIcon.Panel_InitFailed;
            else if (state.Contains("password")) BlinkingIcon = DeviceIcon.Panel_PasswordViolation;
            else if (state.Contains("supervisory")) BlinkingIcon = DeviceIcon.Panel_SupervisoryTrouble;
            else if (state.Contains("disabled")) BlinkingIcon = DeviceIcon.Panel_DisabledByTS;
            else if (state.Contains("trouble")) BlinkingIcon = DeviceIcon.Panel_Trouble;
            else if (state.Contains("firmware")) BlinkingIcon = DeviceIcon.Panel_Firmware;
            else if (state.Contains("dial")) BlinkingIcon = DeviceIcon.Panel_Dialup;
            else if (state.Contains("data")) BlinkingIcon = DeviceIcon.Panel_Data;
            else BlinkingIcon = DeviceIcon.Panel_Normal;
            StartBlinker();
        }

        private void InitializeTrackingContextMenu()
        {
            if (Mode == DeviceIconMode.Monitor)
            {
                _ContextMenuStrip = new ContextMenu();

                _nameToolStripMenuItem = new MenuItem();
                _nameToolStripMenuItem.Name = "nameToolStripMenuItem";
                _nameToolStripMenuItem.Height = 22.0;
                _nameToolStripMenuItem.Header = Description;

                _lastAlertToolStripMenuItem = new MenuItem();
                _lastAlertToolStripMenuItem.Name = "LastAlertToolStripMenuItem";
                _lastAlertToolStripMenuItem.Height = 22.0;
                _lastAlertToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Last_Generated_Alert");
                _lastAlertToolStripMenuItem.Visibility = Visibility.Collapsed;
                _lastAlertToolStripMenuItem.Click += new RoutedEventHandler(_LastAlertToolStripMenuItem_Click);

                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_lastAlertToolStripMenuItem);
                this.ContextMenu = _ContextMenuStrip;
            }
        }

        private event EventHandler _LastAlertDetailEvent;
        public EventHandler LastAlertDetailEvent
        {
            get { return _LastAlertDetailEvent; }
            set
            {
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
    }
}
