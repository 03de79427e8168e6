using System;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.Tests;
using Xunit;

namespace VelriRex.DVRConfiguration.Tests
{
    [Collection("LiveServer")]
    public class RecorderListTests
    {
        private readonly LiveApplicationServer server;

        public RecorderListTests(LiveApplicationServer server) => this.server = server;

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void TheWindowListsTheRecordersInTheSignedInOperatorsPartitions()
        {
            server.Connect();
            string lobby = Guid.NewGuid().ToString(), other = Guid.NewGuid().ToString();
            const string insert = "INSERT INTO DvrConfig (DvrID, ServerName, ServerIP, Active, EnableNotification, DVRVendor, ZoneID, UserName, Password) " +
                "VALUES (@p0, @p1, '127.0.0.1', 1, 1, 13, 4, 'operator', @p2)";
            string password = new DVRConfigurationClass().EncryptDVRPassword("pa55", true);
            server.Execute(insert, lobby, "Lobby recorder", password);
            server.Execute(insert, other, "Recorder of no partition", password);
            server.Execute("INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT @p0, PartitionId FROM OperatorPartitions WHERE OperatorID = @p1",
                new Guid(lobby), ClientData.CurrentOperator.OperatorId);

            using (var form = new FormConfig())
            {
                form.Show();
                Application.DoEvents();
                var control = Field<ConfigControl>(form, "configControl");
                Assert.Equal(1, control.GetDVRServerCount());
                Assert.Equal("Lobby recorder", Field<TextBox>(control, "txtServerName").Text);
                Assert.Equal("pa55", new DVRConfigurationClass().EncryptDVRPassword(Field<TextBox>(control, "txtCPwd").Text, false));
                Assert.True(Field<CheckBox>(control, "chkNotificationEnabled").Checked);
            }
        }
    }
}
