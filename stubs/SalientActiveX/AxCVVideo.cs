// Stand-in for the Salient CVVideo ActiveX control and its .NET wrapper (AxCVClientControlLib).
// The COM control and its recorder can't be had here: this plain control keeps what it is told,
// reaches no recorder (Connect reports a failed connection, ConnectSync answers false) and draws
// nothing. Only the members the recorder control calls are here.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxCVClientControlLib
{
    public class _ICVVideoEvents_OnFailedConnectionEvent
    {
        public _ICVVideoEvents_OnFailedConnectionEvent(int reason) { this.reason = reason; }
        public int reason;
    }

    public class _ICVVideoEvents_OnMouseDownEvent
    {
        public _ICVVideoEvents_OnMouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button; this.shift = shift; this.x = x; this.y = y;
        }
        public short button, shift;
        public int x, y;
    }

    public delegate void _ICVVideoEvents_OnFailedConnectionEventHandler(object sender, _ICVVideoEvents_OnFailedConnectionEvent e);
    public delegate void _ICVVideoEvents_OnMouseDownEventHandler(object sender, _ICVVideoEvents_OnMouseDownEvent e);

    public class AxCVVideo : Control, ISupportInitialize
    {
        /// <summary>The reason a connection attempt gives when no recorder answers.</summary>
        public const int NoRecorder = 1;

        public event EventHandler OnConnected;
        public event EventHandler OnLostConnection;
        public event _ICVVideoEvents_OnFailedConnectionEventHandler OnFailedConnection;
        public event _ICVVideoEvents_OnMouseDownEventHandler OnMouseDown;

        public virtual short Camera { get; set; }
        public virtual string Server { get; set; }
        public virtual string Username { get; set; }
        public virtual string Password { get; set; }
        public virtual bool ShowStatus { get; set; }

        public AxCVVideo()
        {
            MouseDown += (s, e) => OnMouseDown?.Invoke(this, new _ICVVideoEvents_OnMouseDownEvent((short)e.Button, 0, e.X, e.Y));
        }

        public void BeginInit() { }
        public void EndInit() { }

        public virtual void Connect() => OnFailedConnection?.Invoke(this, new _ICVVideoEvents_OnFailedConnectionEvent(NoRecorder));
        public virtual bool ConnectSync() => false;
        public virtual void Disconnect() { }

        public virtual int GetNumberOfCameras() => 0;

        public virtual void GetCameraInfo(short camera, out string name, out uint streamStatus)
        {
            name = "";
            streamStatus = 0;
        }

        public virtual void Playback(DateTime from, DateTime to) { }
        public virtual void PlaybackRate(double rate) { }
        public virtual void Seek(DateTime time) { }
        public virtual void Start() { }
        public virtual void Stop() { }
        public virtual void SaveSnapshot(string fileName) { }

        public virtual void PTZ(short pan, short tilt, short zoom) { }
        public virtual void Focus(short speed) { }
        public virtual void Iris(short speed) { }
        public virtual void GotoPreset(short preset) { }
        public virtual void SetPreset(short preset) { }
    }
}
