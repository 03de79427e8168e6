using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading.Tasks;
using VelriRex.DVR.Base;
using VxSdkNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.DVR.PelcoVideoXpert.Tests
{
    public class PelcoControlTests
    {
        /// <summary>
        /// The control as Connect leaves it once logged in. The SDK stand-in refuses every licence,
        /// so the test starts behind Login with a system that holds the recorder's data sources.
        /// </summary>
        static caPelcoVideoXpert LoggedIn(params DataSource[] sources)
        {
            var control = new caPelcoVideoXpert("1");
            control.CreateControl();
            var system = new VXSystem("127.0.0.1", 443, true, caPelcoVideoXpert.LicenseString);
            system.DataSources.AddRange(sources);
            typeof(caPelcoVideoXpert).GetField("vxSystem", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, system);
            return control;
        }

        static DataSource Camera(string id, string name, int number)
        {
            var camera = new DataSource { Id = id, Name = name, Number = number, Type = DataSource.Types.Cameras, State = DataSource.States.Online, IsPTZ = true };
            camera.DataInterfaces.Add(new DataInterface { Protocol = DataInterface.StreamProtocols.RtspRtp, DataEncodingId = "uuid-primary" });
            return camera;
        }

        [Fact]
        public void CameraListTakesCamerasOnlyAndNumbersUnnumberedOnesInTurn()
        {
            var monitor = new DataSource { Id = "m", Name = "Wall", Type = DataSource.Types.Monitors };
            using (var control = LoggedIn(Camera("a", "Lobby", 0), monitor, Camera("b", "Gate", 0), Camera("c", "Dock", 0)))
            {
                DVRServerListClass received = null;
                control.OnCameraListReceived += list => received = list;
                control.CameraListUpdate();

                // Several sources without a number get their position among the cameras added.
                Assert.Equal(new[] { "0 Lobby a", "1 Gate b", "2 Dock c" }, received.Single()._CameraList.Select(c => $"{c.CameraID} {c.CameraName} {c.VendorCameraID}"));
            }
        }

        [Fact]
        public void PtzButtonsMoveTheLiveCamera()
        {
            var gate = Camera("b", "Gate", 7);
            using (var control = LoggedIn(Camera("a", "Lobby", 3), gate))
            {
                control.CameraListUpdate();
                control.ChangeCamera(7);

                control.DoAction("PTZ_TopLeft");
                Assert.Equal("-100 100 None", $"{gate.PTZController.PanSpeed} {gate.PTZController.TiltSpeed} {gate.PTZController.Zoom}");
                control.DoAction("PTZ_ZoomOut");
                Assert.Equal("0 0 Out", $"{gate.PTZController.PanSpeed} {gate.PTZController.TiltSpeed} {gate.PTZController.Zoom}");
            }
        }

        [Fact]
        public void ACertificateTheMachineDoesNotTrustIsRefusedForTheServersAddress()
        {
            using (var control = LoggedIn())
            {
                control._SelServer.Dvr = new DVRInfo { ServerIP = "127.0.0.1", UserID = "u", Password = "p" };
                // The request sets the check that every request of the program then goes through.
                Assert.ThrowsAny<Exception>(() => Task.Run(() => control.SendRequest(new Uri("https://127.0.0.1:1/"))).Wait());
                Assert.False(ServicePointManager.ServerCertificateValidationCallback(WebRequest.CreateHttp("https://127.0.0.1/"), null, null, SslPolicyErrors.RemoteCertificateChainErrors));
            }
        }
    }
}
