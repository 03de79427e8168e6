using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.ManualControls.Tests
{
    public class ManualControlsTests
    {
        static T F<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }
        static void Call(object o, string name) { o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty }); }

        [Fact]
        public void TheEventsMenuOpensTheDoorAndRelayDialogs()
        {
            var keys = XDocument.Parse(new ManualControlsAddIn().MenuXML).Descendants().Where(e => e.Attribute("ScreenKey") != null)
                .ToDictionary(e => (string)e.Attribute("Key"), e => (string)e.Attribute("ScreenKey"));
            Assert.Equal("Manual Door Control", keys["ManualDoorMenu"]);
            Assert.Equal("Manual Relay Control", keys["ManualRelayMenu"]);
        }

        /// <summary>
        /// The doors of the operator's partitions are listed from the database; locking one queues the command for the panel's
        /// communications server (CommunCache: no communications server is attached).
        /// </summary>
        [Fact]
        public void ADoorOfTheOperatorsPartitionIsListedAndItsLockIsQueuedForTheCommunicationsServer()
        {
            using (new LiveServer())
            {
                Guid door = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO MCom (ZENMEZONo, Description, UNCName) VALUES (41, 'Door station', 'DOORSRV'); " +
                    "INSERT INTO Panel (PnlNo, PanelName, PanelType, ZENMEZONo, ComPort, Enabled) VALUES (41, 'Door panel', 1, 41, 1, 1); " +
                    "INSERT INTO Reader (PnlRef, RdrNo, ReaderName, Enabled, caObjectID) VALUES (41, 2, 'Front door', 1, '" + door + "'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + door + "', PartitionId FROM OperatorPartitions WHERE OperatorID = '" +
                    VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId + "'; SELECT 1");
                using (var view = new ManualDoorControlView())
                {
                    view.SetupManualControl();
                    view.Show();
                    var doors = F<CheckedListBox>(view, "clbDoor");
                    var execute = F<Control>(view, "btnExecuteDoorAction");
                    Assert.False(execute.Enabled);
                    int index = doors.Items.Count - 1;
                    Assert.Equal(1, doors.Items.Count);
                    F<RadioButton>(view, "rbLock").Checked = true;
                    doors.SetItemChecked(index, true);
                    doors.SelectedIndex = index;
                    Assert.True(execute.Enabled);
                    Call(view, "btnExecuteDoorAction_Click");
                }
                DataTable queued = LiveServer.Rows("SELECT Operation, Key1 FROM CommunCache WHERE PnlNo = 41");
                Assert.Equal(new object[] { KnownConstants.ManualDoorControl, 2 }, queued.Rows.Cast<DataRow>().Single().ItemArray);
            }
        }

        /// <summary>A door checked and then hidden by the filter box leaves nothing to execute.</summary>
        [Fact]
        public void ADoorHiddenByTheFilterLeavesNothingToExecute()
        {
            using (new LiveServer())
            {
                Guid door = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, Enabled) VALUES (45, 'Hall panel', 1, 1); " +
                    "INSERT INTO Reader (PnlRef, RdrNo, ReaderName, Enabled, caObjectID) VALUES (45, 1, 'Hall door', 1, '" + door + "'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + door + "', PartitionId FROM OperatorPartitions WHERE OperatorID = '" +
                    VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId + "'; SELECT 1");
                try
                {
                    using (var view = new ManualDoorControlView())
                    {
                        view.SetupManualControl();
                        view.Show();
                        var doors = F<CheckedListBox>(view, "clbDoor");
                        var execute = F<Control>(view, "btnExecuteDoorAction");
                        var filter = F<Control>(view, "txtEditorFilter");
                        filter.Text = "Hall door";
                        doors.SetItemChecked(0, true);
                        doors.SelectedIndex = 0;
                        Assert.True(execute.Enabled);
                        filter.Text = "No door is named so";
                        Assert.False(execute.Enabled);
                    }
                }
                finally
                {
                    // The door test above lists the operator's doors and expects its own alone.
                    LiveServer.Rows("DELETE FROM devicepartitions WHERE caObjectID = '" + door + "'; DELETE FROM Reader WHERE PnlRef = 45; DELETE FROM Panel WHERE PnlNo = 45; SELECT 1");
                }
            }
        }

        /// <summary>A partition chosen that holds no relays empties the list: the relay checked in the partition before is gone.</summary>
        [Fact]
        public void APartitionWithoutRelaysLeavesNoRelayOfThePartitionBeforeListed()
        {
            using (new LiveServer())
            {
                Guid relay = Guid.NewGuid(), empty = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, Enabled) VALUES (42, 'Yard panel', 1, 1); " +
                    "INSERT INTO Relay (PnlRef, RelNo, RelayName, Enabled, caObjectID) VALUES (42, 1, 'Gate', 1, '" + relay + "'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('" + relay + "', '" + Constants.ADMIN_PARTITION_ID + "'); " +
                    "INSERT INTO Partition (PartitionID, PartitionName, DeviceType) VALUES ('" + empty + "', 'Yard without relays', 0); " +
                    "INSERT INTO OperatorPartitions (OperatorID, PartitionID) VALUES ('" + VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId + "', '" + empty + "'); SELECT 1");
                using (var view = new ManualRelayControl())
                {
                    view.SetupManualControl();
                    view.Show();
                    var relays = F<CheckedListBox>(view, "clbRelay");
                    relays.SetItemChecked(relays.Items.Count - 1, true);
                    F<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboRelayPartition").Value = empty;
                    Assert.Empty(relays.Items);
                }
            }
        }

        /// <summary>An area checked before the operator types in the filter box is still checked, so the command still covers it.</summary>
        [Fact]
        public void AnAreaKeepsItsCheckWhenTheListIsFiltered()
        {
            using (new LiveServer())
            {
                LiveServer.Rows("INSERT INTO telratixPanelAreas (AlarmPanelID, AreaNumber, AreaName) VALUES (61, 2, 'Filter store area'); SELECT 1");
                using (var view = new TELRATIXArmDisarmView(61, 2))
                {
                    view.Show();
                    var areas = F<CheckedListBox>(view, "clbControl");
                    Assert.Equal(1, areas.CheckedItems.Count);
                    F<Control>(view, "txtEditorFilter").Text = "store";
                    Assert.Equal(1, areas.CheckedItems.Count);
                }
            }
        }

        /// <summary>An area checked and then hidden by the filter box leaves nothing to execute.</summary>
        [Fact]
        public void AnAreaHiddenByTheFilterLeavesNothingToExecute()
        {
            using (new LiveServer())
            {
                LiveServer.Rows("INSERT INTO telratixPanelAreas (AlarmPanelID, AreaNumber, AreaName) VALUES (62, 3, 'Hidden store area'); SELECT 1");
                using (var view = new TELRATIXArmDisarmView(62, 3))
                {
                    view.Show();
                    var execute = F<Control>(view, "btnExecuteTELRATIXAlarmAction");
                    Assert.True(execute.Enabled);
                    F<Control>(view, "txtEditorFilter").Text = "No area is named so";
                    Assert.False(execute.Enabled);
                }
            }
        }

        /// <summary>
        /// A relay checked before another partition is chosen (or before the alphabetical order is turned off, which loads the list
        /// again) is no longer checked, so Execute is no longer enabled.
        /// </summary>
        [Fact]
        public void ChoosingAnotherPartitionLeavesNothingToExecute()
        {
            using (new LiveServer())
            {
                Guid relay = Guid.NewGuid(), empty = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, Enabled) VALUES (43, 'Dock panel', 1, 1); " +
                    "INSERT INTO Relay (PnlRef, RelNo, RelayName, Enabled, caObjectID) VALUES (43, 1, 'Dock gate', 1, '" + relay + "'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('" + relay + "', '" + Constants.ADMIN_PARTITION_ID + "'); " +
                    "INSERT INTO Partition (PartitionID, PartitionName, DeviceType) VALUES ('" + empty + "', 'Dock without relays', 0); " +
                    "INSERT INTO OperatorPartitions (OperatorID, PartitionID) VALUES ('" + VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId + "', '" + empty + "'); SELECT 1");
                using (var view = new ManualRelayControl())
                {
                    view.SetupManualControl();
                    view.Show();
                    var relays = F<CheckedListBox>(view, "clbRelay");
                    var execute = F<Control>(view, "btnExecuteRelayAction");
                    Action check = () => { relays.SetItemChecked(relays.Items.Count - 1, true); relays.SelectedIndex = relays.Items.Count - 1; };
                    check();
                    Assert.True(execute.Enabled);
                    var sort = F<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(view, "chkAlphaSort");
                    sort.Checked = true;
                    sort.Checked = false;
                    Assert.False(execute.Enabled);
                    check();
                    Assert.True(execute.Enabled);
                    F<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboRelayPartition").Value = empty;
                    Assert.False(execute.Enabled);
                }
            }
        }

        /// <summary>
        /// A relay checked before the operator types in the filter box is still checked while it is listed, and again when the
        /// filter is cleared; a filter that hides it leaves nothing to execute.
        /// </summary>
        [Fact]
        public void ARelayKeepsItsCheckWhenTheListIsFiltered()
        {
            using (new LiveServer())
            {
                Guid relay = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType, Enabled) VALUES (44, 'Pier panel', 1, 1); " +
                    "INSERT INTO Relay (PnlRef, RelNo, RelayName, Enabled, caObjectID) VALUES (44, 1, 'Pier barrier', 1, '" + relay + "'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('" + relay + "', '" + Constants.ADMIN_PARTITION_ID + "'); SELECT 1");
                using (var view = new ManualRelayControl())
                {
                    view.SetupManualControl();
                    view.Show();
                    var relays = F<CheckedListBox>(view, "clbRelay");
                    var execute = F<Control>(view, "btnExecuteRelayAction");
                    var filter = F<Control>(view, "txtEditorFilter");
                    filter.Text = "Pier barrier";
                    Assert.Equal(1, relays.Items.Count);
                    relays.SetItemChecked(0, true);
                    relays.SelectedIndex = 0;
                    filter.Text = "Pier barr";
                    Assert.Equal(1, relays.CheckedItems.Count);
                    filter.Text = "No relay is named so";
                    Assert.False(execute.Enabled);
                    filter.Text = "";
                    Assert.Equal(1, relays.CheckedItems.Count);
                    Assert.True(execute.Enabled);
                }
            }
        }
    }
}
