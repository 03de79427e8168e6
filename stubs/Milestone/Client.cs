// Stand-in for the Milestone video SDK's image viewer (VideoOS.Platform.Client.ImageViewerControl)
// and its exporter (VideoOS.Platform.Data). With no recording server there is no picture and no
// footage: the viewer stays blank and an export reports that nothing was found.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VideoOS.Platform.Client
{
    public class LiveStreamInformationEventArgs : EventArgs
    {
        public string Information { get; set; }
    }

    public class ImageViewerControl : UserControl
    {
        public FQID PlaybackControllerFQID { get; set; }
        public FQID CameraFQID { get; set; }
        public bool EnableVisibleHeader { get; set; }
        public bool Selected { get; set; }
        public bool EnableDigitalZoom { get; set; }

        public event EventHandler ClickEvent;
        public event EventHandler<LiveStreamInformationEventArgs> LiveStreamInformationEvent;

        public ImageViewerControl()
        {
            BackColor = Color.Black;
            Click += (s, e) => ClickEvent?.Invoke(this, e);
        }

        public void Initialize() { }
        public void Connect() { }
        public void Disconnect() { }
        public void Close() { }

        public Bitmap GetCurrentDisplayedImageAsBitmap() => null;
    }
}

namespace VideoOS.Platform.Data
{
    public interface IExporter
    {
        string Path { get; set; }
        List<Item> CameraList { get; set; }
        List<Item> AudioList { get; set; }
        int Progress { get; }
        int LastError { get; }
        string LastErrorString { get; }
        void Init();
        bool StartExport(DateTime start, DateTime end);
        void EndExport();
    }

    public class AVIExporter : IExporter
    {
        public string Codec { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Filename { get; set; }
        public string Path { get; set; }
        public List<Item> CameraList { get; set; }
        public List<Item> AudioList { get; set; }
        public int Progress { get; private set; } = -1;
        public int LastError { get; private set; }
        public string LastErrorString { get; private set; } = "";

        public void Init() { }

        public bool StartExport(DateTime start, DateTime end)
        {
            Progress = 0;
            return true;
        }

        public void EndExport() { }
    }
}

namespace VideoOS.Platform.ConfigurationItems
{
    public class PtzPreset
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public double Pan { get; set; }
        public double Tilt { get; set; }
        public double Zoom { get; set; }
    }

    public class PtzPresetFolder
    {
        public List<PtzPreset> PtzPresets { get; } = new List<PtzPreset>();

        public void AddPtzPreset(string name, string description, double pan, double tilt, double zoom)
        {
            PtzPresets.Add(new PtzPreset { Name = name, Path = "PtzPreset[" + name + "]", Pan = pan, Tilt = tilt, Zoom = zoom });
        }

        public void RemovePtzPreset(string path) => PtzPresets.RemoveAll(p => p.Path == path);
    }

    public class Camera
    {
        private static readonly Dictionary<Guid, PtzPresetFolder> folders = new Dictionary<Guid, PtzPresetFolder>();

        public Camera(FQID fqid)
        {
            if (!folders.ContainsKey(fqid.ObjectId)) folders[fqid.ObjectId] = new PtzPresetFolder();
            PtzPresetFolder = folders[fqid.ObjectId];
        }

        public PtzPresetFolder PtzPresetFolder { get; }
    }
}
