using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.Tests;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.WirelessLocks.Gui;
using Xunit;

namespace VelriRex.WirelessLocks.Core.Tests
{
    // The configuration window's lock commands (067) act on the lock row that the operator chose, and on no other.
    [Collection("LiveServer")]
    public class ConfigurationWindowLockChoiceTests
    {
        public ConfigurationWindowLockChoiceTests(LiveApplicationServer server)
        {
            server.Connect();
        }

        /// <summary>Presses a toolbar or menu command of the window, answering No to each box it shows; gives their captions.</summary>
        private static List<string> Press(Form window, string handler)
        {
            var captions = new List<string>();
            using (var answer = new Timer { Interval = 50 })
            {
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != window && f.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        box.DialogResult = DialogResult.No;
                    }
                };
                answer.Start();
                window.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, EventArgs.Empty });
            }
            return captions;
        }

        [Fact]
        public void ALockCommandWithNoLockRowChosenOffersNoOtherLock()
        {
            var window = new WirelessLockConfiguration();
            window.Show();
            try
            {
                var gateway = new ThreadSafeGateway { MACAddress = "00-20-4A-0A-0B-69" };
                byte[] found = new byte[16];
                ProtocolHelper.HexStrToBytes("F0F06901").CopyTo(found, 1);
                found[6] = (byte)LockType.Lock;
                var earlier = new ThreadSafeLock(gateway, new DiscoveredNetworkLock(found, 0));
                gateway.Locks.Add(earlier);
                Type type = typeof(WirelessLockConfiguration);
                type.GetField("_selectedgateway", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, gateway);
                type.GetField("_selectedlock", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, earlier);

                // the lock list emptied after a lock was chosen: Reset Lock asks for a lock, not to reset the earlier one
                Assert.Equal(new[] { window.Text }, Press(window, "toolStripButtonResetLock_Click"));

                // the lock listed but its row not chosen: Send Data offers nothing (nor throws)
                var locks = (DataGridView)type.GetField("gvAssignedLocks", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
                locks.DataSource = new List<ThreadSafeLock> { earlier };
                Application.DoEvents();
                locks.ClearSelection();
                Assert.Empty(Press(window, "menuSendDataToLock_Click"));
            }
            finally
            {
                window.Close();
            }
        }
    }
}
