using System;
using System.Data;
using System.Linq;
using System.Threading;
using VelriRex.KnownObjects;
using VelriRex.Zenmezo.ConfigurationMgr;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.DeviceConnection;
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;
using Xunit;
using ZenmezoPanel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Zenmezo.Tests
{
    /// <summary>The tests whose panels hand their status to 012's status thread, which is ended after them.</summary>
    [CollectionDefinition("Status thread")]
    public class StatusThreadCollection : ICollectionFixture<VelriRex.Tests.StatusThread> { }

    [Collection("Status thread")]
    public class PollTests
    {
        static PollTests()
        {
            WithoutApplicationServer();
        }

        /// <summary>
        /// Without an application server the business layer's first use fails in its culture
        /// lookup; the instance it made then serves the ports' alert processors.
        /// </summary>
        internal static void WithoutApplicationServer()
        {
            try { var unused = Cbl.ComServerBusinessLayer.NonCallbackInstance; }
            catch (BL.ClientDataHandler.ClientData.MBLConnectionException) { }
        }

        /// <summary>
        /// The panel's database row as the server reads it; its port settings point at the
        /// stand-in on this machine.
        /// </summary>
        private static DataSet PanelRow(StandInPanel standIn)
        {
            var table = new DataTable();
            object[] values = { "PnlNo", 7, "Address", 9, "XactSize", 1000, "Node", 1, "Interactive", true, "NoFail", false,
                "DegradeMode", false, "Elevators", false, "DefaultCalendar", 0, "PanelType", 17, "ZoneId", 0, "EnableAperio", false, "IpAddress", standIn.Host, "IpPort", standIn.Port };
            for (int i = 0; i < values.Length; i += 2)
                table.Columns.Add((string)values[i], values[i + 1].GetType());
            table.Rows.Add(Enumerable.Range(0, values.Length / 2).Select(i => values[2 * i + 1]).ToArray());
            var ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        [Fact]
        public void PollingThreadSetsTheClockAndReadsThePanelStatus()
        {
            using (var standIn = new StandInPanel(9))
            {
                standIn.StatusRecord[9] = 200;
                DataRow row = PanelRow(standIn).Tables[0].Rows[0];
                var com = new caComPolling(new TcpClientDeviceConnection { IpAddress = (string)row["IpAddress"], Port = (int)row["IpPort"] }, false);
                var panel = new caPanel(17) { PanelNumber = 7, ComDevice = com, Enabled = true };
                panel.PanelInfo.GetPanelInfo(row.Table.DataSet);
                panel.SetCommandBuilder();
                panel.AddRequest(panel.BroadcastClock);
                panel.AddRequest(panel.GetPanelStatus);
                com.PanelList.Add(panel);

                StatusEventArgs status = null;
                PanelBase.SetStatusCallbackEventHandler handler = (s, e) => { if (e.Param.Item("@MXact") != null) status = e; };
                PanelBase.OnNotifyStatus += handler;
                var manager = new caCommManager();
                manager.ComPortList.Add(com);
                manager.Start();
                try
                {
                    for (int i = 0; i < 300 && status == null; i++) Thread.Sleep(100);
                }
                finally
                {
                    manager.Terminate(false);
                    manager.ComTask.Join(5000);
                    com.CloseConnection();
                    PanelBase.OnNotifyStatus -= handler;
                }

                Assert.NotNull(status);
                Assert.Equal(7, status.Param.Item("@Panel").ParamValue);
                Assert.Equal(200, status.Param.Item("@MXact").ParamValue);
                byte[] clock = standIn.Received.First(r => r[0] == 0x18);
                Assert.Equal(new[] { DateTime.Now.Month, DateTime.Now.Year % 2000 }, new int[] { clock[1], clock[3] });
            }
        }

        [Fact]
        public void APanelThatStopsAnsweringIsAskedThreeTimesMoreThenShownOffLine()
        {
            using (var standIn = new StandInPanel(9))
            {
                int frames = 0, framesWhenOffLine = 0;
                standIn.Raw = chars => { frames++; return new byte[0]; };
                var com = new caComPolling(new TcpClientDeviceConnection { IpAddress = standIn.Host, Port = standIn.Port }, false) { CommTimeout = 100 };
                var panel = new caPanel(17) { PanelNumber = 7, ComDevice = com, Enabled = true };
                panel.PanelInfo.GetPanelInfo(PanelRow(standIn));
                panel.SetCommandBuilder();
                com.PanelList.Add(panel);

                PanelBase.SetStatusCallbackEventHandler handler = (s, e) =>
                {
                    if ((int)e.Param.Item("@Status").ParamValue == ZenmezoConsts.SysOfl) framesWhenOffLine = frames;
                };
                PanelBase.OnNotifyStatus += handler;
                var manager = new caCommManager();
                manager.ComPortList.Add(com);
                manager.Start();
                try
                {
                    for (int i = 0; i < 100 && framesWhenOffLine == 0; i++) Thread.Sleep(100);
                }
                finally
                {
                    manager.Terminate(false);
                    manager.ComTask.Join(5000);
                    com.CloseConnection();
                    PanelBase.OnNotifyStatus -= handler;
                }

                Assert.Equal(4, framesWhenOffLine);
                Assert.True(panel.NotResponding);
                Assert.Equal(RespError.MaxRetries, panel.LastResponse);
            }
        }
    }
}
