using System.Linq;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Tests;
using Xunit;

namespace VelriRex.ManualArchive.Tests
{
    [Collection("LiveServer")]
    public class DatabaseListTests
    {
        private readonly LiveApplicationServer server;

        public DatabaseListTests(LiveApplicationServer server) => this.server = server;

        [Fact]
        public void TheScreenOffersTheConfigurationDatabasesListedForTheChosenServer()
        {
            server.Connect();
            // As the system settings add an archive database of a server (059) and the communications server its own (012).
            ClientData.UpdateDatabaseList("ARCHSRV", "CAArchive1", -1, 0);
            ClientData.UpdateDatabaseList("ARCHSRV", "CardAccessCom", 1, 2);

            var view = new ManualArchiveView();
            view.Show();
            var servers = (UltraComboEditor)typeof(ManualArchiveView).GetField("cboServer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            servers.Items.Add("ARCHSRV", "ARCHSRV");
            servers.SelectedIndex = servers.Items.Count - 1;
            var databases = (UltraComboEditor)typeof(ManualArchiveView).GetField("cboDatabase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Assert.Equal(new[] { "CAArchive1" }, databases.Items.Cast<ValueListItem>().Select(i => i.DisplayText));
            view.Close();
        }
    }
}
