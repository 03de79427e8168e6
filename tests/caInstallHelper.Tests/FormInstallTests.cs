using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace caInstallHelper.Tests
{
    // FormInstall's own update rules, called as its handlers call them (the methods are private).
    public class FormInstallTests
    {
        private static object Call(object form, string name, params object[] args)
        {
            return typeof(FormInstall).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(form, args);
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CopyFileKeepsTheReplacedFileInOldFiles()
        {
            string source = NewFolder(), target = NewFolder();
            File.WriteAllText(Path.Combine(source, "a.dll"), "new");
            File.WriteAllText(Path.Combine(target, "a.dll"), "old");
            using (var form = new FormInstall())
                Call(form, "CopyFile", target, source, "a.dll");
            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "a.dll")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(target, "Old_Files", "a.dll")));
        }

        [Fact]
        public void ValidatePathRefusesAFolderWithoutTheProgramAndAnotherVersion()
        {
            using (var form = new FormInstall())
            {
                var install = (Button)typeof(FormInstall).GetField("btnInsall", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var label = (Label)typeof(FormInstall).GetField("lblValidPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                string folder = NewFolder();
                Call(form, "ValidatePath", folder);
                Assert.Equal(" * Invalid CardAccess4K installed path.", label.Text);

                // A database-only install is found through Tools\caDBUtils4K.exe; its version must be the service pack's.
                Directory.CreateDirectory(Path.Combine(folder, "Tools"));
                File.Copy(typeof(FormInstall).Assembly.Location, Path.Combine(folder, "Tools", "caDBUtils4K.exe"));
                install.Enabled = true;
                Call(form, "ValidatePath", folder);
                Assert.StartsWith("Version Missed matched !!! detected: ", label.Text);
                Assert.False(install.Enabled);
            }
        }

        [Fact]
        public void WebUpdatePointsTheReportViewerAtTheNewResources()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "web.config"),
                "<configuration><businessObjects><crystalReports><crystalReportViewer><add key=\"resourceURI\" value=\"old\" /></crystalReportViewer></crystalReports></businessObjects></configuration>");
            Call(null, "ConfigResourceUriUpdate", folder);
            var doc = new XmlDocument();
            doc.Load(Path.Combine(folder, "web.config"));
            Assert.Equal("../../aspnet_client/system_web/4_0_30319/crystalreportviewers13", doc.SelectSingleNode("//add[@key='resourceURI']/@value").Value);
        }
    }
}
