using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VelriRex.DVR.Base;
using VideoInsightServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.DVR.VideoInsightRestful.Tests
{
    public class VideoInsightControlTests
    {
        const string Servers = "[{\"ID\":1,\"IPAddress\":\"127.0.0.1\",\"Name\":\"VI\",\"CommandPort\":4010,\"DataPort\":4011," +
            "\"ServerStatus\":{\"CameraStatus\":[{\"CameraName\":\"Lobby\",\"FrameRate\":10,\"VideoFormat\":\"MJPG\"}]}}," +
            "{\"ID\":2,\"IPAddress\":\"10.1.1.1\",\"Name\":\"Other\"}]";
        const string Cameras = "[{\"ID\":101,\"Name\":\"Lobby\",\"ServerID\":1,\"DataType\":\"C\",\"IsPtz\":true}," +
            "{\"ID\":102,\"Name\":\"Lobby microphone\",\"ServerID\":1,\"DataType\":\"A\"}," +
            "{\"ID\":103,\"Name\":\"Gate\",\"ServerID\":2,\"DataType\":\"c\"}]";

        /// <summary>The control on a UI thread, set up as the video service does: recorder info, then Connect.</summary>
        static caVideoInsightControlRestful NewControl()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var control = new caVideoInsightControlRestful("1");
            control.CreateControl();
            var dvr = new DVRInfo { DVRID = Guid.NewGuid().ToString(), ServerIP = "127.0.0.1", ServerName = "VI", UserID = VideoInsightStandIn.User, Password = VideoInsightStandIn.Password };
            control.selDVRInfo = dvr;
            control._SelServer.Dvr = dvr;
            return control;
        }

        static bool PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        static DVRServerListClass ConnectAndWait(caVideoInsightControlRestful control)
        {
            DVRServerListClass received = null;
            control.OnCameraListReceived += list => received = list;
            control.Connect();
            Assert.True(PumpUntil(() => received != null));
            return received;
        }

        [Fact]
        public void ConnectLogsInAndFetchesTheCameraList()
        {
            using (var server = new VideoInsightStandIn { Servers = Servers, Cameras = Cameras })
            using (var control = NewControl())
            {
                var received = ConnectAndWait(control);

                // Only entries of data type "c" are cameras; the microphone is left out.
                Assert.Equal(new[] { "101 Lobby 101", "103 Gate 103" }, received.Single()._CameraList.Select(c => $"{c.CameraID} {c.CameraName} {c.VendorCameraID}"));
                Assert.Equal(new[] { "POST /api/v1/authenticate?name=viewer&expiresInSeconds=3600", "GET /api/v1/authenticate?token=token1",
                    "GET /api/v1/servers", "GET /api/v1/authenticate?token=token1", "GET /api/v1/cameras?token=token1" }, server.Requests);
            }
        }

        [Fact]
        public void LiveCameraShowsPicturesAndTakesPtzCommands()
        {
            using (var server = new VideoInsightStandIn { Servers = Servers, Cameras = Cameras })
            using (var control = NewControl())
            {
                ConnectAndWait(control);
                control.ChangeCamera(101);
                var display = control.DisplayControl.Controls.OfType<PictureBox>().Single();
                Assert.True(PumpUntil(() => display.Image != null));
                // The 64x48 picture is scaled to the display, keeping its shape.
                Assert.InRange((double)display.Image.Width / display.Image.Height, 1.32, 1.35);

                control.DoAction("PTZ_TopLeft");
                Assert.True(PumpUntil(() => server.Requests.Contains("GET /api/v1/cameras/101/ptz?action=1&token=token1")));
                // Stopping sends the stop code that belongs to the last move.
                control.DoAction("PTZ_Stop");
                Assert.True(PumpUntil(() => server.Requests.Contains("GET /api/v1/cameras/101/ptz?action=205&token=token1")));
            }
        }

        [Fact]
        public void AMotionEntryOfTheServersLogBecomesAServerAlert()
        {
            // The control names the camera of a log entry by a number of five digits or more in its message.
            using (var server = new VideoInsightStandIn { Servers = Servers, Cameras = "[{\"ID\":10101,\"Name\":\"Dock\",\"ServerID\":1,\"DataType\":\"C\"}]" })
            using (var control = NewControl())
            {
                ConnectAndWait(control);
                var alerts = new System.Collections.Generic.List<VideoEvent>();
                control.DisplayControl.Controls.OfType<DisplayCtrl>().Single().SubscribeAlert(alerts.Add);
                // Typed between two polls of the log (every 5 seconds, each asking for the 5 seconds before it).
                Assert.True(PumpUntil(() => server.Requests.Any(r => r.StartsWith("GET /api/v1/logs/1/"))));
                var typed = Stopwatch.StartNew();
                PumpUntil(() => typed.ElapsedMilliseconds > 1500);
                server.Log("motion 10101");

                Assert.True(PumpUntil(() => alerts.Count > 0));
                Assert.Equal("Dock 10101 Motion Detected VI", $"{alerts[0].CameraName} {alerts[0].CameraNo} {alerts[0].EventType} {alerts[0].ServerName}");
            }
        }

        [Fact]
        public void RecordingReachesARecorderStoredWithItsPort()
        {
            using (var server = new VideoInsightStandIn(9001) { Servers = Servers, Cameras = Cameras })
            using (var control = NewControl())
            {
                control._SelServer.Dvr.ServerIP = "127.0.0.1:9001";
                ConnectAndWait(control);
                control.StartRecord(101);

                Assert.True(PumpUntil(() => server.Requests.Any(r => r.StartsWith("POST /api/v1/actions/record?ip=127.0.0.1&port=4010&id=101&"))));
            }
        }

        [Fact]
        public void AnExpiredTokenIsRenewedBeforeTheNextCall()
        {
            using (var server = new VideoInsightStandIn { Servers = Servers, Cameras = Cameras })
            using (var control = NewControl())
            {
                ConnectAndWait(control);
                control.ChangeCamera(103);
                server.Expire();
                control.DoAction("PTZ_ZoomIn");

                Assert.True(PumpUntil(() => server.Requests.Contains("GET /api/v1/cameras/103/ptz?action=10&token=token2")));
                Assert.Equal(2, server.Requests.Count(r => r.StartsWith("POST /api/v1/authenticate")));
            }
        }
    }
}
