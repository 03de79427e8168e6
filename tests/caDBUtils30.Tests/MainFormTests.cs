using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using caDBUtils30;
using Xunit;

namespace caDBUtils30.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ArchiveLinkQuotesServerAndDatabaseNames()
        {
            // SaveDatabaseList puts the archive server and database into ca_sp_AddToDatabaseList through this.
            MethodInfo quote = typeof(MainForm).GetMethod("QuoteSqlString", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("'Bob''s DB'", quote.Invoke(null, new object[] { "Bob's DB" }));
            Assert.Equal("''", quote.Invoke(null, new object[] { null }));
        }

        [Fact]
        public void WorkstationResetButtonRunsWorkstationReset()
        {
            // The Reset button of the Workstation Login group must not run the Active Directory reset.
            using (var form = new MainForm())
            {
                var button = (Control)typeof(MainForm).GetField("buttonResetWs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(button, null);
                FieldInfo key = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static)
                                ?? typeof(Control).GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal("buttonResetWs_Click", events[key.GetValue(null)].Method.Name);
            }
        }
    }
}
