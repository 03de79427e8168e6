using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.DVRConfiguration.Tests
{
    public class DVRConfigurationTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        [Fact]
        public void ARecorderIsSavedOnlyWithEveryFieldFilledAndThePasswordConfirmed()
        {
            var server = new FakeServer();
            var control = new ConfigControl { Dock = DockStyle.Fill };
            using (server)
            using (var form = new Form { Controls = { control } })
            {
                form.Show();
                var zones = new DataTable();
                zones.Columns.Add("ValueMember", typeof(int));
                zones.Columns.Add("DisplayMember", typeof(string));
                zones.Rows.Add(4, "Eastern");
                var zone = Field<ComboBox>(control, "cboServerZone");
                zone.DataSource = zones;
                zone.ValueMember = "ValueMember";
                zone.DisplayMember = "DisplayMember";
                var vendor = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(control, "cboVideoPackage");
                vendor.Items.Add(1, "Recorder");
                vendor.SelectedIndex = 0;
                Application.DoEvents();
                control.DVRServerID = Guid.NewGuid().ToString();
                foreach (string[] f in new[] { new[] { "txtIPAddress", "127.0.0.1" }, new[] { "txtUID", "admin" }, new[] { "txtPwd", "secret" }, new[] { "txtCPwd", "secrets" } })
                    Field<TextBox>(control, f[0]).Text = f[1];

                // An edited recorder whose address is unchanged (type 2): the name is still blank.
                Assert.False(control.SaveDVRServer(1, 2));
                Field<TextBox>(control, "txtServerName").Text = "Lobby recorder";
                Assert.False(control.SaveDVRServer(1, 2));
                Assert.Empty(server.Calls.Where(c => c.Item2.Length > 0 && "DVRDataUpdate".Equals(c.Item2[0])));
                Assert.Equal(2, server.Boxes.Count);
                Assert.Contains(LanguageLoader.GetText("String_CannotBeBlank"), server.Boxes[0]);
                Assert.Contains(LanguageLoader.GetText("String_DVR_PasswordMismatch"), server.Boxes[1]);

                Field<TextBox>(control, "txtCPwd").Text = "secret";
                Assert.True(control.SaveDVRServer(1, 2));
                var saved = (QueryParamList)server.Calls.Single(c => c.Item2.Length > 0 && "DVRDataUpdate".Equals(c.Item2[0])).Item2[1];
                Assert.Equal("Lobby recorder", saved.Cast<QueryParamObj>().Single(p => p.ParamName == "ServerName").ParamValue);
            }
        }
    }
}
