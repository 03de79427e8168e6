using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AxCVClientControlLib;
using VelriRex.DVR.Base;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.DVR.Salient.Tests
{
    public class SalientControlTests
    {
        /// <summary>A CVVideo control that reaches a recorder with three cameras, the second unnamed.</summary>
        class Recorder : AxCVVideo
        {
            public readonly List<string> Moves = new List<string>();
            public override bool ConnectSync() => true;
            public override void Connect() { }
            public override int GetNumberOfCameras() => 3;
            public override void GetCameraInfo(short camera, out string name, out uint streamStatus)
            {
                name = new[] { "Lobby", "", "Gate" }[camera - 1];
                streamStatus = 1;
            }
            public override void PTZ(short pan, short tilt, short zoom) => Moves.Add($"{pan} {tilt} {zoom}");
        }

        static caSalientControl WithRecorder(Recorder recorder)
        {
            var control = new caSalientControl("1");
            typeof(caSalientControl).GetField("cvvideo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, recorder);
            var dvr = new DVRInfo { DVRID = "7", ServerIP = "127.0.0.1", UserID = "u", Password = "p" };
            control.selDVRInfo = dvr;
            control._SelServer.Dvr = dvr;
            return control;
        }

        [Fact]
        public void ConnectListsTheRecordersCamerasAndKeepsTheirSettings()
        {
            using (var control = WithRecorder(new Recorder()))
            {
                control._SelServer._CameraList.Add(new DVRCameraClass { CameraID = 3, CameraName = "Old gate", Priority = 70, EnableNotification = true, TimeSchedule = 2 });
                DVRServerListClass received = null;
                control.OnCameraListReceived += list => received = list;
                control.Connect();

                Assert.Equal(new[] { "1 Lobby 0", "2 Camera 2 0", "3 Gate 70" }, received.Single()._CameraList.Select(c => $"{c.CameraID} {c.CameraName} {c.Priority}"));
                Assert.True(received.Single()._CameraList[2].EnableNotification);
            }
        }

        [Fact]
        public void PtzButtonsSendSignedSpeeds()
        {
            var recorder = new Recorder();
            using (var control = WithRecorder(recorder))
            {
                control.DoAction("PTZ_TopLeft");
                control.DoAction("PTZ_Speed", "5");
                control.DoAction("PTZ_DownRight");
                control.DoAction("PTZ_ZoomOut");

                Assert.Equal(new[] { "-2 -2 0", "5 5 0", "0 0 -5" }, recorder.Moves);
            }
        }
    }
}
