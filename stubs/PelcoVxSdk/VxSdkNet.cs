// Stand-in for the Pelco VideoXpert SDK (VxSdkNet). No VideoXpert system can be had here, and the
// SDK's licence cannot be checked, so Login always answers Unlicensed: the system stays empty
// unless its lists are filled in-process. Media controls draw nothing; PTZ controllers keep the
// motion they were last given. Only the members the recorder control calls are here.
using System;
using System.Collections.Generic;
using VxSdkNet.Filters;
using VxSdkNet.Results;

namespace VxSdkNet
{
    public class VXSystem : IDisposable
    {
        public VXSystem(string ip, int port, bool useSsl, string licenseString)
        {
        }

        public List<DataSource> DataSources { get; } = new List<DataSource>();
        public List<Export> Exports { get; } = new List<Export>();
        public List<ManualRecording> ManualRecordings { get; } = new List<ManualRecording>();

        public delegate void SystemEventCallback(Event systemEvent);
        public event SystemEventCallback SystemEvent;

        public Value Login(string user, string password) => Value.Unlicensed;

        public List<Export> GetExports(Dictionary<Value, string> filters)
        {
            return Exports.FindAll(e => !filters.ContainsKey(Value.DataSourceId) || e.DataSourceId == filters[Value.DataSourceId]);
        }

        public ManualRecording AddManualRecording(NewManualRecording recording)
        {
            var added = new ManualRecording { DataSourceId = recording.DataSourceId };
            ManualRecordings.Add(added);
            return added;
        }

        public Value DeleteManualRecording(ManualRecording recording) => ManualRecordings.Remove(recording) ? Value.Success : Value.NotFound;

        public void Dispose() { }
    }

    public class Event
    {
        public string SourceDeviceId { get; set; }
    }

    public class DataInterface
    {
        public enum StreamProtocols { Unknown, MjpegPull, RtspRtp }

        public StreamProtocols Protocol { get; set; }
        public bool SupportsMulticast { get; set; }
        public string DataEncodingId { get; set; }
    }

    public class Clip
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string SnapshotEndpoint { get; set; }

        public string GetSnapshotEndpoint(SnapshotFilter filter) => SnapshotEndpoint + "?time=" + filter.StartTime.ToString("o") + "&offset=" + filter.Offset;
    }

    public class Preset
    {
        public int Index { get; set; }
    }

    public class PtzController
    {
        public enum ZoomDirections { None, In, Out }
        public enum IrisDirections { None, Open, Close }
        public enum FocusDirections { None, In, Out }

        public int PanSpeed { get; private set; }
        public int TiltSpeed { get; private set; }
        public ZoomDirections Zoom { get; private set; }
        public IrisDirections Iris { get; private set; }
        public FocusDirections Focus { get; private set; }
        public List<Preset> Presets { get; } = new List<Preset>();
        public int LastTriggeredPreset { get; private set; }

        public void ContinuousMove(int panSpeed, int tiltSpeed, ZoomDirections zoom)
        {
            PanSpeed = panSpeed;
            TiltSpeed = tiltSpeed;
            Zoom = zoom;
        }

        public void ContinuousIris(IrisDirections iris) => Iris = iris;
        public void ContinuousFocus(FocusDirections focus) => Focus = focus;

        public void Stop()
        {
            ContinuousMove(0, 0, ZoomDirections.None);
            Iris = IrisDirections.None;
            Focus = FocusDirections.None;
        }

        public void TriggerPreset(int index) => LastTriggeredPreset = index;

        public void AddPreset(int index)
        {
            if (!Presets.Exists(p => p.Index == index)) Presets.Add(new Preset { Index = index });
        }

        public void DeletePreset(Preset preset) => Presets.Remove(preset);
    }

    public class DataSource
    {
        public enum Types { Unknown, Cameras, Monitors, Encoders }
        public enum States { Unknown, Online, Offline }

        public string Id { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
        public Types Type { get; set; }
        public States State { get; set; }
        public bool IsPTZ { get; set; }
        public List<DataInterface> DataInterfaces { get; } = new List<DataInterface>();
        public List<Clip> Clips { get; } = new List<Clip>();
        public PtzController PTZController { get; } = new PtzController();
    }

    public class MediaEvent
    {
        public DateTime Timestamp { get; set; }
    }

    /// <summary>Plays one data source into a window; with no stream to receive it only keeps its state.</summary>
    public class MediaControl : IDisposable
    {
        public MediaControl(DataSource videoSource, DataInterface videoInterface, DataSource audioSource, DataInterface audioInterface)
        {
            CurrentDataSource = videoSource;
        }

        public DataSource CurrentDataSource { get; private set; }
        public bool IsPipelineActive { get; private set; }

        public delegate void TimestampEventHandler(MediaEvent timeEvent);
        public event TimestampEventHandler TimestampEvent;

        public void SetVideoWindow(IntPtr handle) { }

        public bool Play(float speed)
        {
            IsPipelineActive = true;
            return true;
        }

        public bool Seek(DateTime time, float speed)
        {
            TimestampEvent?.Invoke(new MediaEvent { Timestamp = time });
            return Play(speed);
        }

        public void GoToLive() => Play(1f);
        public void Pause() => IsPipelineActive = false;
        public void Stop() => IsPipelineActive = false;

        public void Dispose()
        {
            Stop();
            CurrentDataSource = null;
        }
    }

    public class Export
    {
        public string DataSourceId { get; set; }
        public string DataUri { get; set; }
        public long FileSizeKb { get; set; }
    }

    public class ManualRecording
    {
        public string DataSourceId { get; set; }
    }

    public class NewManualRecording
    {
        public string DataSourceId { get; set; }
    }
}

namespace VxSdkNet.Filters
{
    public class SnapshotFilter
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int Offset { get; set; }
    }
}

namespace VxSdkNet.Results
{
    /// <summary>The SDK's result codes; the filter keys of GetExports share this enum here.</summary>
    public enum Value
    {
        Success,
        NotFound,
        Unauthorized,
        Unlicensed,
        DataSourceId,
        FromTime,
        ToTime
    }
}
