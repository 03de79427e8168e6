using System.IO;
using System.Linq;
using System.Reflection;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.Messaging;
using VelriRex.Zenmezo.TransactionModule;
using Xunit;

namespace VelriRex.Zenmezo.Tests
{
    [Collection("Status thread")]
    public class AutoEnrolTests
    {
        [Fact]
        public void AnUnknownBadgeIsEnrolledUnderTheOperatorThatTheSettingsName()
        {
            PollTests.WithoutApplicationServer();
            var processor = new AlertProcessor();
            // enrolment on every panel and reader, into access group 1
            string cfg = Path.Combine(Path.GetDirectoryName(typeof(AlertProcessor).Assembly.Location), "ZenmezoPivEnroll.cfg");
            File.WriteAllText(cfg, "0\n0\n1\n0\n");
            MethodInfo enrol = typeof(AlertProcessor).GetMethod("AutoEntrollBadge", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] args = enrol.GetParameters().Select(p => p.DefaultValue).ToArray();
            args[0] = new caAlertData { aBadge = 1234, aFacNo = 5 };
            args[1] = 0;
            using (var server = new FakeServer())
            {
                try
                {
                    enrol.Invoke(processor, args);
                }
                finally
                {
                    File.Delete(cfg);
                    typeof(ClientData).GetField("bConnectionSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
                }
                // the operator of this project's App.config
                Assert.Equal(new object[] { "enroller", "enrol" }, server.CallsTo("IsLoginValid").Single().Take(2));
            }
        }
    }
}
