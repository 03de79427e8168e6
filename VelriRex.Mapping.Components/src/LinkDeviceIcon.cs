/*
 * Shows a link device on the map and keeps its icon in step with live status and state changes.
 * Both constructors set the default icon and mode, build the Monitor-only context menu and
 * subscribe statusChanged to the static LiveStatus event. Each status update filters the Status
 * table for this panel, device and type, then maps the code through UpdateDeviceStatus before
 * updateStatus runs. StateChange picks a blinking icon from the State label. Menu clicks, and
 * double-clicks when the operator setting allows them, raise ManualLinkControl, while the
 * last-alert item forwards to a handler set through LastAlertDetailEvent.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VelriRex.KnownObjects;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// Map icon for an output link; shows activation state and raises manual-control requests.
    /// </summary>
    public class LinkDeviceIcon : BaseDeviceIcon
    {

        /// <summary>
        /// Both items are created only by InitializeTrackingContextMenu in Monitor mode and stay
        /// null otherwise.
        /// </summary>
        MenuItem _manuallyLinkControlToolStripMenuItem;
        MenuItem _lastAlertToolStripMenuItem;


        /// <summary>
        /// Each access reads the image from DeviceIcon again rather than keeping its own copy.
        /// </summary>
        Image Icon_Activate { get { return DeviceIcon.Link_Activate; } }
        Image Icon_Deactivate { get { return DeviceIcon.Link_Deactivate; } }

        /// <summary>
        /// Icon_Default must be assigned before DisplayIcon takes it, and this constructor always
        /// uses Monitor mode.
        /// </summary>
        public LinkDeviceIcon()
        {
            Icon_Default = DeviceIcon.Link_Default;
            DisplayIcon = Icon_Default;
            Mode = DeviceIconMode.Monitor;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Link;
            LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            this.Loaded += (s, e) =>
            {
                // Removing first keeps a single subscription: the constructor already subscribed,
                // and a new delegate for the same method on the same instance compares equal, so
                // the earlier one is dropped.
                LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
                LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
            };
            // Unsubscribing on Unloaded stops a removed icon from handling status updates until it
            // is loaded again.
            this.Unloaded += (s, e) => LiveStatus.statusChanged -= new EventHandler<StatusUpdateEventArgs>(statusChanged);
        }

        public LinkDeviceIcon(DeviceIconMode mode)
        {
            Icon_Default = DeviceIcon.Link_Default;
            DisplayIcon = Icon_Default;
            Mode = mode;
            InitializeTrackingContextMenu();
            this.Type = VelriRex.KnownObjects.DeviceType.Link;
            // Unlike the parameterless constructor, this one subscribes only in Monitor mode and
            // registers no Loaded or Unloaded handlers.
            if (mode == DeviceIconMode.Monitor)
                LiveStatus.statusChanged += new EventHandler<StatusUpdateEventArgs>(statusChanged);
        }

        private void statusChanged(object sender, StatusUpdateEventArgs e)
        {
            if (e.UpdateStatus)//Update
            {
                // The filter is built by concatenation, so panel 3, device 7 and type 2 give
                // "Panel = 3 and Device = 7 and Type = 2".
                System.Data.DataRow[] dr = e.Status.Tables["Status"].Select("Panel = " + PanelID + " and Device = " + DeviceID + " and Type = " + (int)(DeviceType));

                // With no matching row the method returns before updateStatus, so the icon and
                // status text stay as they were.
                if (dr.Length == 0)
                {
                    return;
                }

                // If several rows match, only the first row's Status decides the icon.
                UpdateDeviceStatus(Convert.ToInt32(dr[0]["Status"]));

            }
            else
            {
                // When polling stops, links show as activated rather than the default icon.
                this.DisplayIcon = Icon_Activate;
            }

            // Runs after both the update branch and the polling-stopped branch.
            updateStatus();
        }

        /// <summary>
        /// Codes 0 and 4 show deactivated, 1 and 5 activated (4 and 5 marked manual); any other
        /// code is shown as activated.
        /// </summary>
        private void UpdateDeviceStatus(int status)
        {
            switch (status)
            {
                case 0:
                    DisplayIcon = Icon_Deactivate;
                    deviceStatus = "link i/o deactivate";
                    break;
                case 1:
                    DisplayIcon = Icon_Activate;
                    deviceStatus = "link i/o activate";
                    break;

                case 4:
                    DisplayIcon = Icon_Deactivate;
                    deviceStatus = "link manual i/o deactivate";
                    break;
                case 5:
                    DisplayIcon = Icon_Activate;
                    deviceStatus = "link manual i/o activate";
                    break;
                default:
                    DisplayIcon = Icon_Activate;
                    deviceStatus = "link i/o activate";
                    break;
            }
        }

        /// <summary>
        /// Only the two automatic labels are matched; the manual labels from UpdateDeviceStatus
        /// blink the default icon.
        /// </summary>
        protected override void StateChange()
        {
            // Lower-casing makes the match case-insensitive, so "Link I/O Deactivate" becomes
            // "link i/o deactivate" and blinks the deactivated icon.
            switch (State.ToLower())
            {
                case "link i/o activate":
                    BlinkingIcon = Icon_Activate;
                    break;
                case "link i/o deactivate":
                    BlinkingIcon = Icon_Deactivate;
                    break;
                default:
                    // Icon_Default is the Link_Default image that both constructors assign.
                    BlinkingIcon = Icon_Default;
                    break;

            }


            StartBlinker();
        }

        /// <summary>
        /// The menu order is name, manual control, then last alert; in other modes neither a menu
        /// nor a double-click handler is attached.
        /// </summary>
        private void InitializeTrackingContextMenu()
        {
            if (Mode == DeviceIconMode.Monitor)
            {
                _ContextMenuStrip = new ContextMenu();

                _manuallyLinkControlToolStripMenuItem = new System.Windows.Controls.MenuItem();
                _manuallyLinkControlToolStripMenuItem.Name = "manuallyactivateToolStripMenuItem";
                _manuallyLinkControlToolStripMenuItem.Height = 22.0;
                _manuallyLinkControlToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_ManualDoorControl");

                _manuallyLinkControlToolStripMenuItem.Click += new RoutedEventHandler(_manuallyLinkControlToolStripMenuItem_Click);

                _nameToolStripMenuItem = new System.Windows.Controls.MenuItem();
                _nameToolStripMenuItem.Name = "nameToolStripMenuItem";
                _nameToolStripMenuItem.Height = 22.0;
                _nameToolStripMenuItem.Header = Description;

                _lastAlertToolStripMenuItem = new MenuItem();
                _lastAlertToolStripMenuItem.Name = "LastAlertToolStripMenuItem";
                _lastAlertToolStripMenuItem.Height = 22.0;
                _lastAlertToolStripMenuItem.Header = VelriRex.Languages.LanguageLoader.GetText("String_Last_Generated_Alert");
                // Stays collapsed until a handler is assigned through LastAlertDetailEvent.
                _lastAlertToolStripMenuItem.Visibility = Visibility.Collapsed;
                _lastAlertToolStripMenuItem.Click += new RoutedEventHandler(_LastAlertToolStripMenuItem_Click);

                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_manuallyLinkControlToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_lastAlertToolStripMenuItem);

                this.ContextMenu = _ContextMenuStrip;

                // Double-click is hooked only in Monitor mode, together with the menu.
                this.PreviewMouseDoubleClick += new MouseButtonEventHandler(LinkDeviceIcon_PreviewMouseDoubleClick);
            }
        }

        private event EventHandler _LastAlertDetailEvent;
        /// <summary>
        /// This is a property rather than a public event, so assigning a handler also reveals the
        /// last-alert menu item; setting null leaves the item visible.
        /// </summary>
        public EventHandler LastAlertDetailEvent
        {
            get
            {
                return _LastAlertDetailEvent;

            }
            set
            {
                // The menu item exists only in Monitor mode, so this check lets other modes store
                // the handler, although no menu click can invoke it there.
                if (_lastAlertToolStripMenuItem != null)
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

        /// <summary>
        /// Double-click raises manual control only when OperatorFacade.ManualControlDblClick allows
        /// it; the last flag marks the request as coming from a double-click.
        /// </summary>
        void LinkDeviceIcon_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Does nothing without a subscriber; the arguments pass the device ID before the panel
            // ID, with the device type cast to int.
            if (ManualLinkControl != null && OperatorFacade.ManualControlDblClick)
            {
                ManualControlEventArgs m = new ManualControlEventArgs(DeviceID, PanelID, (int)Type, Description, true);
                ManualLinkControl(this, m);
            }
        }

        /// <summary>
        /// Raised from both the manual-control menu item and the double-click handler, always with
        /// this icon as the sender.
        /// </summary>
        public event EventHandler<ManualControlEventArgs> ManualLinkControl;
        private void _manuallyLinkControlToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (ManualLinkControl != null)
            {
                // Same request as the double-click path but with the flag false, so handlers can
                // tell the menu source apart.
                ManualControlEventArgs m = new ManualControlEventArgs(DeviceID, PanelID, (int)Type, Description, false);
                ManualLinkControl(this, m);
            }
        }
    }
}
