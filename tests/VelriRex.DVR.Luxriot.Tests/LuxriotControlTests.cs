using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VelriRex.DVR.Base;
using LuxriotServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.DVR.Luxriot.Tests
{
    public class LuxriotControlTests
    {
        const string ChannelList = "{\"added\":{" +
            "\"servers\":[{\"id\":1,\"ip\":\"127.0.0.1:8080\",\"name\":\"Recorder\"}]," +
            "\"channels\":[{\"id\":3,\"title\":\"Lobby\",\"server\":1,\"ptzCapabilities\":12,\"status\":{\"streams\":[{\"imageType\":1195724874}]}}," +
            "{\"id\":5,\"title\":\"Gate\",\"server\":1,\"ptzCapabilities\":0}]," +
            "\"resources\":[{\"id\":41,\"title\":\"StartRecord3\",\"server\":1,\"type\":101},{\"id\":42,\"title\":\"StopRecord3\",\"server\":1,\"type\":7}]}}";

        /// <summary>The control as the video service sets it up: recorder info first, then Connect.</summary>
        static caLuxriotControl NewControl()
        {
            var control = new caLuxriotControl("1");
            control.CreateControl();
            var dvr = new DVRInfo { DVRID = Guid.NewGuid().ToString(), ServerIP = "127.0.0.1", ServerName = "Recorder", UserID = LuxriotStandIn.User, Password = LuxriotStandIn.Password };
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

        [Fact]
        public void ConnectFetchesTheCameraListThroughDigestLogin()
        {
            using (var server = new LuxriotStandIn { Channels = ChannelList })
            using (var control = NewControl())
            {
                DVRServerListClass received = null;
                control.OnCameraListReceived += list => received = list;
                control.Connect();

                Assert.True(PumpUntil(() => received != null));
                var cameras = received.Single()._CameraList;
                Assert.Equal(new[] { "3 Lobby 3", "5 Gate 5" }, cameras.Select(c => $"{c.CameraID} {c.CameraName} {c.VendorCameraID}"));
                Assert.Equal("/channels?once=0", server.Requests.Single());
            }
        }

        [Fact]
        public void PtzCommandsBecomeRequestsOnTheCameraPath()
        {
            using (var server = new LuxriotStandIn())
            using (var control = NewControl())
            {
                control.DoAction("PTZ_TopLeft");
                control.DoAction("PTZ_LensStop");
                control.DoAction("FocusOut");

                Assert.Equal(new[] { "/ptz/0/pantilt?tilt=1&pan=-1&speed=2", "/ptz/0/pantilt?tilt=0&pan=0", "/ptz/0/zoom?speed=0", "/ptz/0/focus?speed=-2" }, server.Requests);
            }
        }

        [Fact]
        public void RecordingActivatesTheUserButtonNamedForTheCamera()
        {
            using (var server = new LuxriotStandIn { Channels = ChannelList })
            using (var control = NewControl())
            {
                DVRServerListClass received = null;
                control.OnCameraListReceived += list => received = list;
                control.Connect();
                Assert.True(PumpUntil(() => received != null));

                control.StartRecord(3);
                // Resource 42 has the stop title but is no user button (type 7), so nothing is sent.
                control.StopRecord(3);

                Assert.Equal(new[] { "/channels?once=0", "/userButton/41/activate" }, server.Requests);
            }
        }

        [Fact]
        public void TimedRecordingActivatesTheStartButtonThenTheStopButton()
        {
            using (var server = new LuxriotStandIn { Channels = ChannelList.Replace("\"type\":7", "\"type\":101") })
            using (var control = NewControl())
            {
                DVRServerListClass received = null;
                control.OnCameraListReceived += list => received = list;
                control.Connect();
                Assert.True(PumpUntil(() => received != null));

                control.VideoRecord(3, 0);

                Assert.Equal(new[] { "/channels?once=0", "/userButton/41/activate", "/userButton/42/activate" }, server.Requests);
            }
        }

        [Fact]
        public void ADigestChallengeWithoutOpaqueIsAnswered()
        {
            var header = HttpRequestBase.ComputeDigestHeader(new Uri("http://127.0.0.1:8080/channels"), "operator", "pa55",
                "Digest realm=\"StandIn\", nonce=\"7c1e0b2a\", qop=\"auth\"", "GET");

            Assert.StartsWith("Digest username=\"operator\",realm=\"StandIn\",nonce=\"7c1e0b2a\",uri=\"/channels\"", header);
            Assert.DoesNotContain("opaque", header);
        }

        [Fact]
        public void MotionEventsOfASubscriptionBecomeServerAlerts()
        {
            var events = new[] { "{\"sourceId\":3,\"event\":5,\"timestamp\":1}", "{\"sourceId\":3,\"event\":4,\"timestamp\":2}", "{\"sourceId\":3,\"event\":6,\"timestamp\":3}" };
            using (var server = new LuxriotStandIn { Events = events })
            using (var control = NewControl())
            {
                var alerts = new List<VideoEvent>();
                control.OnServerAlertReceived += alerts.Add;
                control.SubscribeMotionEvent(new DVRCameraClass { CameraID = 3, CameraName = "Lobby" });

                Assert.True(PumpUntil(() => alerts.Count == 2));
                Assert.Equal(new[] { "Motion started", "Motion ended" }, alerts.Select(a => a.EventState));
                Assert.All(alerts, a => Assert.Equal("Lobby 3 127.0.0.1 Recorder", $"{a.CameraName} {a.CameraNo} {a.ServerIP} {a.ServerName}"));
                Assert.Equal("/events/3/subscribe?mask=112", server.Requests.Single());
            }
        }
    }
}
