using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.KnownObjects;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Map icon for a relay (output); shows its on/off state and raises manual-control requests.
    /// </summary>
    public class RelayDeviceIcon : BaseDeviceIcon
    {
        MenuItem _manuallyRelayControlToolStripMenuItem;
        MenuItem _lastAlertToolStripMenuItem;

        Image Icon_Off { get { return DeviceIcon.Relay_Off; } }
        Image Icon_On { get { return DeviceIcon.Relay_On; } }

        public RelayDeviceIcon()
        {
            Icon_Default = Icon_Off;
            DisplayIcon = Icon_Default;
            Mode = DeviceIconMode.Monitor;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Relay;
            LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            this.Loaded += (s, e) =>
            {
                LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
                LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            };
            this.Unloaded += (s, e) => LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
        }

        public RelayDeviceIcon(DeviceIconMode mode)
        {
            Icon_Default = Icon_Off;
            DisplayIcon = Icon_Default;
            Mode = mode;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Relay;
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
                this.DisplayIcon = Icon_Off;
            }
            updateStatus();
        }

        /// <summary>
        /// Codes 1 and 5 (5 set manually) show the relay on; every other code shows it off.
        /// </summary>
        private void UpdateDeviceStatus(int status)
        {
            switch (status)
            {
                case 1:
                    DisplayIcon = Icon_On;
                    deviceStatus = "relay on";
                    break;
                case 5:
                    DisplayIcon = Icon_On;
                    deviceStatus = "relay manual on";
                    break;
                case 4:
                    DisplayIcon = Icon_Off;
                    deviceStatus = "relay manual off";
                    break;
                default:
                    DisplayIcon = Icon_Off;
                    deviceStatus = "relay off";
                    break;
            }
        }

        protected override void StateChange()
        {
            string state = (State ?? string.Empty).ToLower();
            BlinkingIcon = state.Contains("on") && !state.Contains("off") ? Icon_On : Icon_Off;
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

                _manuallyRelayControlToolStripMenuItem = new MenuItem();
                _manuallyRelayControlToolStripMenuItem.Name = "manuallyRelayControlToolStripMenuItem";
                _manuallyRelayControlToolStripMenuItem.Height = 22.0;
                _manuallyRelayControlToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("ManualRelayView_ManualRelayControl");
                _manuallyRelayControlToolStripMenuItem.Click += new RoutedEventHandler(_manuallyRelayControlToolStripMenuItem_Click);

                _lastAlertToolStripMenuItem = new MenuItem();
                _lastAlertToolStripMenuItem.Name = "LastAlertToolStripMenuItem";
                _lastAlertToolStripMenuItem.Height = 22.0;
                _lastAlertToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Last_Generated_Alert");
                _lastAlertToolStripMenuItem.Visibility = Visibility.Collapsed;
                _lastAlertToolStripMenuItem.Click += new RoutedEventHandler(_LastAlertToolStripMenuItem_Click);

                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_manuallyRelayControlToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_lastAlertToolStripMenuItem);
                this.ContextMenu = _ContextMenuStrip;

                this.PreviewMouseDoubleClick += new MouseButtonEventHandler(RelayDeviceIcon_PreviewMouseDoubleClick);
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

        void RelayDeviceIcon_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ManualRelayControl != null && OperatorFacade.ManualControlDblClick)
            {
                ManualRelayControl(this, new ManualControlEventArgs(DeviceID, PanelID, (int)Type, Description, true));
            }
        }

        public event EventHandler<ManualControlEventArgs> ManualRelayControl;
        private void _manuallyRelayControlToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (ManualRelayControl != null)
            {
                ManualRelayControl(this, new ManualControlEventArgs(DeviceID, PanelID, (int)Type, Description, false));
            }
        }
    }
}
