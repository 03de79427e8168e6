using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// What the four intrusion-panel icons (panel, area, zone, relay) share: the panel number they
    /// belong to, their one normal picture, and the Monitor-mode menu with the last-alert item.
    /// </summary>
    public abstract class TelratixDeviceIcon : BaseDeviceIcon
    {
        protected MenuItem _lastAlertToolStripMenuItem;
        private int telratixPanelID;

        protected TelratixDeviceIcon(DeviceIconMode mode, DeviceType type, Image normal)
        {
            Icon_Default = normal;
            DisplayIcon = Icon_Default;
            Mode = mode;
            this.Type = type;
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
                _lastAlertToolStripMenuItem.Header = LanguageLoader.GetText("String_Last_Generated_Alert");
                _lastAlertToolStripMenuItem.Visibility = Visibility.Collapsed;
                _lastAlertToolStripMenuItem.Click += new RoutedEventHandler(_LastAlertToolStripMenuItem_Click);
                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_lastAlertToolStripMenuItem);
                this.ContextMenu = _ContextMenuStrip;
            }
        }

        /// <summary>
        /// The intrusion panel's own number (TELRATIXPanel column), not the door panel id.
        /// </summary>
        public int TelratixPanelID
        {
            get { return telratixPanelID; }
            set { telratixPanelID = value; }
        }

        /// <summary>
        /// Every event blinks the normal picture, the only one these devices have.
        /// </summary>
        protected override void StateChange()
        {
            BlinkingIcon = Icon_Default;
            StartBlinker();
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

    public class TelratixPanelDeviceIcon : TelratixDeviceIcon
    {
        public TelratixPanelDeviceIcon() : this(DeviceIconMode.Monitor)
        {
        }

        public TelratixPanelDeviceIcon(DeviceIconMode mode) : base(mode, DeviceType.TelratixPanel, DeviceIcon.Telratix_PanelNormal)
        {
            if (Mode == DeviceIconMode.Monitor)
            {
                MenuItem armDisarm = new MenuItem();
                armDisarm.Height = 22.0;
                armDisarm.Header = LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanel");
                armDisarm.Click += (s, e) => RaiseManualControl(false);
                _ContextMenuStrip.Items.Insert(1, armDisarm);
                this.PreviewMouseDoubleClick += (s, e) => { if (OperatorFacade.ManualControlDblClick) RaiseManualControl(true); };
            }
        }

        public event EventHandler<ManualControlEventArgs> ManualTelratixArmControl;

        private void RaiseManualControl(bool doubleClick)
        {
            if (ManualTelratixArmControl != null)
            {
                ManualTelratixArmControl(this, new ManualControlEventArgs(DeviceID, PanelID, TelratixPanelID, (int)Type, Description, doubleClick));
            }
        }
    }

    public class TelratixAreaDeviceIcon : TelratixDeviceIcon
    {
        public TelratixAreaDeviceIcon() : this(DeviceIconMode.Monitor)
        {
        }

        public TelratixAreaDeviceIcon(DeviceIconMode mode) : base(mode, DeviceType.TelratixArea, DeviceIcon.Telratix_AreaNormal)
        {
        }
    }

    public class TelratixZoneDeviceIcon : TelratixDeviceIcon
    {
        private MenuItem _showvideoToolStripMenuItem;
        private MenuItem _livevideoToolStripMenuItem;

        public TelratixZoneDeviceIcon() : this(DeviceIconMode.Monitor)
        {
        }

        public TelratixZoneDeviceIcon(DeviceIconMode mode) : base(mode, DeviceType.TelratixZone, DeviceIcon.Telratix_ZoneNormal)
        {
            if (Mode == DeviceIconMode.Monitor)
            {
                _showvideoToolStripMenuItem = new MenuItem();
                _showvideoToolStripMenuItem.Header = LanguageLoader.GetText("String_Show_Recorded_Video");
                _showvideoToolStripMenuItem.IsEnabled = false;
                _showvideoToolStripMenuItem.Click += (s, e) =>
                {
                    // Sender is the dot-joined panel.device.type.utcdate.alertreceived, as for inputs.
                    if (ShowVideo != null)
                        ShowVideo(PanelID + "." + DeviceID + "." + (int)Type + "." + UtcDate + "." + AlertReceived.ToString(), new EventArgs());
                };
                _livevideoToolStripMenuItem = new MenuItem();
                _livevideoToolStripMenuItem.Header = LanguageLoader.GetText("String_Show_Live_Video");
                _livevideoToolStripMenuItem.IsEnabled = false;
                _livevideoToolStripMenuItem.Click += (s, e) =>
                {
                    if (ShowLiveVideo != null)
                        ShowLiveVideo(DvrCameraID + "." + DvrServerID + "." + Description, new EventArgs());
                };
                _ContextMenuStrip.Items.Insert(1, _showvideoToolStripMenuItem);
                _ContextMenuStrip.Items.Insert(2, _livevideoToolStripMenuItem);
            }
        }

        public event EventHandler ShowVideo;
        public event EventHandler ShowLiveVideo;

        public void EnableVideo()
        {
            if (_showvideoToolStripMenuItem != null)
            {
                _showvideoToolStripMenuItem.IsEnabled = true;
                _livevideoToolStripMenuItem.IsEnabled = true;
            }
        }
    }

    public class TelratixRelayDeviceIcon : TelratixDeviceIcon
    {
        public TelratixRelayDeviceIcon() : this(DeviceIconMode.Monitor)
        {
        }

        public TelratixRelayDeviceIcon(DeviceIconMode mode) : base(mode, DeviceType.TelratixRelay, DeviceIcon.Telratix_RelayNormal)
        {
        }
    }
}
