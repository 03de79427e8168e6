using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using VelriRex.Configuration.Tests;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.ManualArchive.Tests
{
    [Collection("LiveServer")]
    public class ManualArchiveTests
    {
        private readonly VelriRex.Tests.LiveApplicationServer started;

        public ManualArchiveTests(VelriRex.Tests.LiveApplicationServer started) => this.started = started;

        [Fact]
        public void TheSystemMenuOpensTheManualArchiveScreen()
        {
            var addIn = new ManualArchiveAddIn();
            XElement tool = XDocument.Parse(addIn.MenuXML).Descendants("Tool").Single(e => e.Attribute("ScreenKey") != null);
            Assert.Equal("SystemMenu", (string)tool.Parent.Attribute("Key"));
            Assert.Contains((string)tool.Attribute("ScreenKey"), addIn.ObjectTypeEditors);
        }

        private static object Call(ManualArchiveView view, string name)
        {
            return typeof(ManualArchiveView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
        }

        /// <summary>An archive run needs the server and database it writes to: the screen says so and sends nothing.</summary>
        [Fact]
        public void AnArchiveNeedsItsDestination()
        {
            using (var server = new LiveServer(started))
            {
                var view = new ManualArchiveView();
                view.Show();
                Call(view, "DoArchive");
                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("String_Server_or_Database")));
                view.Close();
            }
        }
    }
}
