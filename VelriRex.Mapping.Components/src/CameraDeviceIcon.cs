/*
 * Map icon for a camera, built on BaseDeviceIcon, whose images come from DeviceIcon's static
 * fields. In Monitor mode, which the parameterless constructor uses, it builds a context menu with
 * a name header and two video items that stay disabled until EnableVideo. Assigning State picks
 * the blink image and calls StartBlinker. The video items raise ShowLiveVideo or ShowVideo and
 * pass a dot-joined string of the camera's DVR fields as the sender, in place of the icon.
 */
using System;
using System.Windows.Controls;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Components
{
    public class CameraDeviceIcon : BaseDeviceIcon
    {
        /// <summary>
        /// Reads DeviceIcon's static field on every access, so it yields null until a DeviceIcon
        /// has been constructed, and after a reload it yields the newest image.
        /// </summary>
        private System.Windows.Controls.Image Icon_Normal
        {
            get{ return DeviceIcon.Camera_Normal;}
        }

        private Image Icon_Video
        {
            get { return DeviceIcon.Camera_Video; }
        }

        private MenuItem _livevideoToolStripMenuItem;
        private MenuItem _showvideoToolStripMenuItem;
        private string _State;

        /// <summary>
        /// Mode has to be assigned before InitializeTrackingContextMenu, because the menu is built
        /// only when Mode is Monitor. The name item's header takes Description's value at this
        /// moment.
        /// </summary>
        public CameraDeviceIcon(DeviceIconMode mode)
        {
            DisplayIcon = Icon_Normal;
            Mode = mode; 
           InitializeTrackingContextMenu();
            Type = DeviceType.Camera;
        }

        public CameraDeviceIcon()
            : this(DeviceIconMode.Monitor)
        {
        }

        /// <summary>
        /// DisplayIcon is reset to the normal image on every change, so the blinking pair is always
        /// normal plus a state-specific image. For example, "Video" in any letter case blinks the
        /// video image, and any other text blinks normal against normal.
        /// </summary>
        protected override void StateChange()
        {
            DisplayIcon = Icon_Normal;
            // The setter passes its value straight here, so State must not be assigned null;
            // ToLower on a null _State throws NullReferenceException.
            if (_State.ToLower() == "video")
            {
                BlinkingIcon = Icon_Video;
            }
            else
            {
                BlinkingIcon = Icon_Normal;
            }

            StartBlinker();
        }

        public string State
        {
            set
            {
                _State = value;
                StateChange();
                
            }
            get
            {
                return _State;
            }
        }

        /// <summary>
        /// In any mode other than Monitor this leaves both video menu fields null and ContextMenu
        /// unchanged.
        /// </summary>
        private void InitializeTrackingContextMenu()
        {
          
            if (Mode == DeviceIconMode.Monitor)
            {
                _ContextMenuStrip = new ContextMenu();

                _nameToolStripMenuItem = new MenuItem();
                _nameToolStripMenuItem.Name = "nameToolStripMenuItem";
                _nameToolStripMenuItem.Header = Description;

                this._livevideoToolStripMenuItem = new MenuItem();
                this._livevideoToolStripMenuItem.Name = "livevideoToolStripMenuItem";
                this._livevideoToolStripMenuItem.Header = "Live Video";
                this._livevideoToolStripMenuItem.IsEnabled = false;
                this._livevideoToolStripMenuItem.Click += new System.Windows.RoutedEventHandler(this._liveVideoToolStripMenuItem_Click);
                // 
                // showvideoToolStripMenuItem
                // 
                this._showvideoToolStripMenuItem = new MenuItem();
                this._showvideoToolStripMenuItem.Name = "showvideoToolStripMenuItem";
                this._showvideoToolStripMenuItem.Header = "Show Recorded Video";
                this._showvideoToolStripMenuItem.IsEnabled = false;
                this._showvideoToolStripMenuItem.Click += new System.Windows.RoutedEventHandler(this._showVideoToolStripMenuItem_Click);

                _ContextMenuStrip.Items.Add(_nameToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_livevideoToolStripMenuItem);
                _ContextMenuStrip.Items.Add(_showvideoToolStripMenuItem);


                ContextMenu = _ContextMenuStrip;
                
            }
            
        }

        /// <summary>
        /// Only valid after the Monitor-mode menu has been built; in other modes both fields are
        /// null and this throws NullReferenceException.
        /// </summary>
        public void EnableVideo()
        {
            this._livevideoToolStripMenuItem.IsEnabled = true;
            this._showvideoToolStripMenuItem.IsEnabled = true;
 
        }

        public event EventHandler ShowLiveVideo;

        private void _liveVideoToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Subscribers receive a string as the sender, not this icon. For DvrCameraID 3,
            // DvrServerID 1 and Description "Lobby" it is "3.1.Lobby".
            if (ShowLiveVideo != null)
            {
                ShowLiveVideo(DvrCameraID + "." + DvrServerID  + "." + Description, new EventArgs());
            }
        }

        public event EventHandler ShowVideo;

        private void _showVideoToolStripMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ShowVideo != null)
            {
                // Same dot-joined format as the live-video sender, with UtcDate and AlertReceived
                // appended as a fourth and a fifth part, each through its default string
                // conversion.
                ShowVideo(DvrCameraID + "." + DvrServerID + "." + Description + "." + UtcDate + "." + AlertReceived, new EventArgs());
            }
        }
    }
}
