using System;
using System.Collections.Generic;
using System.Linq;
using VelriRex.DVR.Base;
using VideoOS.Platform;
using VideoOS.Platform.Messaging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.DVR.Milestone.Tests
{
    public class MilestoneControlTests
    {
        /// <summary>The control with a camera chosen, as StartupCode leaves it once the camera is resolved.</summary>
        class CameraControl : caMilestoneVideoControl
        {
            public CameraControl() : base("1") { }
            public void SelectVendorCamera(Guid id) { VendorCameraId = id.ToString(); }
        }

        static readonly Item Lobby = new Item(new FQID(null, Guid.NewGuid(), Kind.Camera), "Lobby");
        static readonly Item Gate = new Item(new FQID(null, Guid.NewGuid(), Kind.Camera), "Gate");

        static MilestoneControlTests()
        {
            // The site: cameras sit in folders below the server's top level.
            var all = new Item(new FQID(null, Guid.NewGuid(), Guid.Empty, FolderType.SystemDefined), "All cameras");
            var outdoor = new Item(new FQID(null, Guid.NewGuid(), Guid.Empty, FolderType.UserDefined), "Outdoor");
            outdoor.Children.Add(Gate);
            all.Children.Add(Lobby);
            all.Children.Add(outdoor);
            Configuration.Instance.Items.Add(all);
            Configuration.Instance.Items.Add(new Item(new FQID(null, Guid.NewGuid(), Kind.Server), "Recording server"));
        }

        static CameraControl Connected(Action<DVRServerListClass> onCameras = null)
        {
            var control = new CameraControl();
            var dvr = new DVRInfo { DVRID = Guid.NewGuid().ToString(), ServerIP = "127.0.0.1", ServerName = "XProtect", UserID = "u", Password = "p" };
            control.selDVRInfo = dvr;
            control._SelServer.Dvr = dvr;
            if (onCameras != null) control.OnCameraListReceived2 += list => onCameras(list);
            control.Connect();
            return control;
        }

        [Fact]
        public void ConnectListsEveryCameraOfTheSite()
        {
            DVRServerListClass received = null;
            using (Connected(list => received = list))
            {
                Assert.Equal(new[] { $"0 Lobby {Lobby.FQID.ObjectId}", $"1 Gate {Gate.FQID.ObjectId}" },
                    received.Single()._CameraList.Select(c => $"{c.CameraID} {c.CameraName} {c.VendorCameraID}"));
            }
        }

        [Fact]
        public void PtzButtonsSendMoveCommandsToTheChosenCamera()
        {
            var sent = new List<string>();
            MessageReceiver record = (message, destination, sender) =>
            {
                var move = message.Data as PTZMoveStartCommandData;
                sent.Add($"{message.MessageId} {destination.ObjectId == Gate.FQID.ObjectId}" + (move == null ? "" : $" {move.Pan} {move.Tilt} {move.Zoom} {move.Speed}"));
                return null;
            };
            EnvironmentManager.Instance.RegisterReceiver(record, new MessageIdFilter(MessageId.Control.PTZMoveStartCommand));
            EnvironmentManager.Instance.RegisterReceiver(record, new MessageIdFilter(MessageId.Control.PTZMoveStopCommand));
            using (var control = Connected())
            {
                control.SelectVendorCamera(Gate.FQID.ObjectId);
                control.DoAction("PTZ_TopLeft");
                control.DoAction("PTZ_Stop");
            }

            Assert.Equal(new[] { "Control.PTZMoveStartCommand True -1 -1 0 0.5", "Control.PTZMoveStopCommand True", "Control.PTZMoveStartCommand True 0 0 0 0.5" }, sent);
        }

        [Fact]
        public void FocusOutMovesTheLensFocusDown()
        {
            var sent = new List<string>();
            EnvironmentManager.Instance.RegisterReceiver((message, destination, sender) => { sent.Add(message.Data as string); return null; },
                new MessageIdFilter("Control.LensCommand"));
            using (var control = Connected())
            {
                control.SelectVendorCamera(Gate.FQID.ObjectId);
                control.DoAction("FocusOut");
            }

            Assert.Equal(new[] { "FocusDown", "FocusStop" }, sent);
        }

        [Fact]
        public void PlaybackTimeBeforeAnyStreamIsLeftAlone()
        {
            // Connected, but no live or search stream has made the playback controller yet.
            using (Connected())
                EnvironmentManager.Instance.SendMessage(new Message(MessageId.SmartClient.PlaybackCurrentTimeIndication, DateTime.UtcNow),
                    null, new FQID(null, Guid.NewGuid(), Kind.PlaybackController));
        }
    }
}
