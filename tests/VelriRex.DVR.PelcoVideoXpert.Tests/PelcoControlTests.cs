using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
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

        /// <summary>
        /// An export whose file comes out smaller than the recorder's kilobyte estimate: the download's own end reports it
        /// done and releases its client.
        /// </summary>
        [Fact]
        public void AnExportSmallerThanItsEstimateIsReportedDoneWhenItsDownloadEnds()
        {
            var context = SynchronizationContext.Current;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var control = LoggedIn())
            using (var listener = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } })
            using (var answerer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                listener.Start();
                listener.BeginGetContext(r =>
                {
                    var response = listener.EndGetContext(r).Response;
                    response.ContentLength64 = 1500;
                    response.OutputStream.Write(new byte[1500], 0, 1500);
                    response.Close();
                }, null);
                var boxes = new List<string>();
                answerer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                        box.Close();
                    }
                };
                answerer.Start();

                // As VideoExport starts it, for an export that the recorder estimates at 2 kB.
                var client = new WebClient();
                bool released = false;
                client.Disposed += (s, e) => released = true;
                typeof(caPelcoVideoXpert).GetField("_webClient", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, client);
                typeof(caPelcoVideoXpert).GetField("_fileSize", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, 2 * 1024.0);
                client.DownloadProgressChanged += control.WebClientDownloadProgressChanged;
                client.DownloadFileCompleted += control.WebClientDownloadFileCompleted;
                string file = Path.GetTempFileName();
                try
                {
                    client.DownloadFileAsync(new Uri($"http://127.0.0.1:{port}/export.zip"), file);
                    for (var wait = Stopwatch.StartNew(); !released && wait.Elapsed < TimeSpan.FromSeconds(30);)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Assert.True(released);
                    Assert.Equal(1500, new FileInfo(file).Length);
                    Assert.Contains(boxes, b => b.Contains("Export completed."));
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    File.Delete(file);
                }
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
