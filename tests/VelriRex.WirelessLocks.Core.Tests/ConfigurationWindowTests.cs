using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.WirelessLocks.Gui;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    // The wireless-lock configuration window (067) as its add-in opens it behind the workstation's licence check: its station
    // list and the gateways of the station chosen, from the database through the application server.
    [Collection("LiveServer")]
    public class ConfigurationWindowTests
    {
        private readonly LiveApplicationServer server;

        public ConfigurationWindowTests(LiveApplicationServer server)
        {
            this.server = server;
            server.Connect();
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void TheWindowListsTheStationsAndTheGatewaysOfTheStationChosen()
        {
            server.Execute("INSERT INTO MCom (ZENMEZONo, Description, UNCName, hcsno) VALUES (67, 'Wireless station', 'WLWS', 67)");
            server.Execute("INSERT INTO Com (ComPort, Type, ZENMEZONo, IPAddress, MACAddress, Description) VALUES (3, 10, 67, '127.0.0.67', '00-20-4A-0A-0B-67', 'Lobby gateway')");
            var window = new WirelessLockConfiguration();
            window.Show();
            var stations = Field<ToolStripComboBox>(window, "toolStripCboComServer");
            stations.SelectedIndex = stations.ComboBox.Items.Cast<object>().ToList().FindIndex(i => stations.ComboBox.GetItemText(i) == "Wireless station");
            Application.DoEvents();
            var gateways = Field<DataGridView>(window, "gvAssignedGateways");
            Assert.Equal(new[] { "00-20-4A-0A-0B-67" }, gateways.Rows.Cast<DataGridViewRow>().Select(r => ((ThreadSafeGateway)r.DataBoundItem).MACAddress));
            // closed, so the gateways' notices no longer wait for this (unpumped) thread
            window.Close();
        }

        /// <summary>A port that a gateway was added on (the add dialog's Add) is no longer among the ports that the dialog offers.</summary>
        [Fact]
        public void APortGivenAGatewayIsOfferedNoMore()
        {
            using (var standIn = new WirelessLockGateway.GatewayStandIn())
            {
                LockEventOnDatabaseTests.AddGateway(server, standIn, 62);
                server.Execute("INSERT INTO Com (ZENMEZONo, ComPort, Type) VALUES (48, 63, 1)");
                try
                {
                    // the add dialog with this machine's station chosen (cboWorkstations_SelectedIndexChanged)
                    var dialog = new ManualAddGateway(new ThreadSafeGateways());
                    dialog.GetAvailableports(48);
                    var ports = Field<ComboBox>(dialog, "cboComports").Items.Cast<string>().ToList();
                    Assert.Contains("63", ports);
                    Assert.DoesNotContain("62", ports);
                    dialog.Dispose();
                }
                finally
                {
                    server.Execute("DELETE FROM Com WHERE ZENMEZONo = 48 AND ComPort IN (62, 63)");
                }
            }
        }

        /// <summary>
        /// Presses the button of the dialog that <paramref name="open"/> shows modally, closes each box that the press shows,
        /// then cancels the dialog if the press left it open.
        /// </summary>
        private static void PressIn<TDialog>(string button, System.Action open) where TDialog : Form
        {
            bool pressed = false, pressing = false;
            using (var answer = new Timer { Interval = 50 })
            {
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (!(box is TDialog))
                            box.DialogResult = DialogResult.Cancel;
                        else if (!pressed)
                        {
                            // pressed once this tick has ended, so that the ticks go on to close the press's boxes
                            pressed = pressing = true;
                            box.BeginInvoke(new System.Action(() => { Field<Button>(box, button).PerformClick(); pressing = false; }));
                        }
                        else if (!pressing)
                            box.DialogResult = DialogResult.Cancel;
                    }
                };
                answer.Start();
                open();
            }
        }

        /// <summary>A gateway of another station than this machine's, edited and saved, keeps its own station.</summary>
        [Fact]
        public void AGatewayEditedAndSavedKeepsItsStation()
        {
            // the dialog opens on this machine's station, else on the first listed: another than the gateway's
            server.Execute("INSERT INTO MCom (ZENMEZONo, Description, UNCName, hcsno) VALUES (53, 'Near station', 'WLNEAR', 53)");
            server.Execute("INSERT INTO MCom (ZENMEZONo, Description, UNCName, hcsno) VALUES (54, 'Far station', 'WLFAR', 54)");
            var gateway = new ThreadSafeGateway { Cluster = 54, ComPortNum = 5, MACAddress = "00204A0A0B54", IPAddress = "127.0.0.54", GatewayPort = 10001 };
            using (var dialog = new ManualAddGateway(true, new ThreadSafeGateways()))
                PressIn<ManualAddGateway>("btnAdd", () => Assert.True(dialog.EditGateway(ref gateway)));
            Assert.Equal(54, gateway.Cluster);
        }

        /// <summary>An expander id whose checksum does not come out, or that is no hex, is refused and nothing is replaced.</summary>
        [Fact]
        public void AnExpanderIdThatFailsItsChecksumIsRefused()
        {
            var gateway = new ThreadSafeGateway { Cluster = 48, ComPortNum = 55 };
            var repeater = new ThreadSafeRepeater(new RepeaterConfig { rfAddress = 1, Id = "0A0B0C0D" });
            gateway.Repeaters.Add(repeater);
            foreach (string id in new[] { "12345678", "0Q0P0P0Q" })
                using (var dialog = new ReplaceRepeater(gateway, repeater))
                {
                    Field<TextBox>(dialog, "txtNewRepeater").Text = id;
                    DialogResult result = DialogResult.None;
                    PressIn<ReplaceRepeater>("btnAdd", () => result = dialog.ShowDialog());
                    // left open by the refusal, then cancelled
                    Assert.Equal(DialogResult.Cancel, result);
                    Assert.Equal("0A0B0C0D", repeater.RepeaterId);
                }
        }
    }
}
