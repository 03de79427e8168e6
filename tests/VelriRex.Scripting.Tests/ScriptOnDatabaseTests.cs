using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using CardAccess.Settings;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.Scripting.Tests
{
    // The engine as the service starts it once its licence check has passed (here the licence refuses, so the test begins
    // behind it), on the application server over the database.
    [Collection("ScriptEngine")]
    public class ScriptOnDatabaseTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void Execute(string sql, params object[] values)
        {
            var parameters = new QueryParamList();
            for (int i = 0; i < values.Length; i++)
                parameters.AddParam("p" + i, values[i] is Guid ? DbType.Guid : DbType.String, values[i]);
            string error = null;
            ClientData.SqlQuery(sql, parameters, ref error);
            Assert.True(string.IsNullOrEmpty(error), error);
        }

        [Fact]
        public void AScriptTheDatabaseHoldsRunsOnTheEventItIsLinkedTo()
        {
            using (new LiveServer())
            {
                string dir = Path.Combine(Path.GetTempPath(), "scripts" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                string result = Path.Combine(dir, "result.txt");
                var settings = new CardAccessSettings();
                settings.LoadEsfFile();
                string events = "[" + settings.LiveEventsDatabase + "].dbo.";
                var seqNo = Guid.NewGuid();
                Execute("UPDATE SystemSettings SET UseScripting = 1");
                Execute("INSERT INTO scriptingServers (workstationID, pollingUNCname) VALUES (5, @p0)", Constants.MachineName);
                Execute("INSERT INTO WorkStationSettings (WorkstationName, UNCName, PollingUNCName, WorkstationID) VALUES (@p0, @p0, @p0, 5)", Constants.MachineName);
                Execute("INSERT INTO AlarmLink_Scripts (scriptID, scriptName, scriptLanguage, generateEvent, executeEventPriority, scriptText) VALUES (71, 'Door note', 'cs', 0, 10, @p0)",
                    "using System.IO; using VelriRex.Messaging;\npublic class DoorNote : VelriRex.Scripting.Script {\n  string text;\n" +
                    "  public override void ProcessEvent(caAlertData e) { text = e.aDescription + \" on panel \" + e.aPnlNo; }\n" +
                    "  public override void GeneratedScript() { File.WriteAllText(@\"" + result + "\", text); } }\n");
                Execute("INSERT INTO AlarmLink_ScriptLinks (cat, status, pnlNo, DeviceNo, facility, badge, scriptID, workstationID, scriptLinkEnabled) VALUES (1, 7, 3, 2, 0, 0, 71, 5, 1)");
                Execute("INSERT INTO " + events + "Event (SeqNo, Priority, Cat, PnlNo, EDate, DeviceNo, Status, Facno, Badge, Class, Description, Name, AckTStamp, Pending) " +
                    "VALUES (@p0, 5, 1, 3, GETUTCDATE(), 2, 7, 0, 0, 'Door Forced', 'Front door', 'Reader 2', GETUTCDATE(), 1)", seqNo);

                var engine = new ScriptEngine();
                Type t = typeof(ScriptEngine);
                Assert.True((bool)t.GetMethod("setPollingUNCName", Own).Invoke(engine, null));
                t.GetMethod("ScriptEngineStartpoint", Own).Invoke(engine, new object[] { dir });
                Assert.True((bool)t.GetField("_isScriptingEnabled", Own).GetValue(engine));
                engine.StartScriptLoadingThread();
                engine.StartProcessing();
                try
                {
                    for (int i = 0; i < 200 && !File.Exists(result); i++)
                        Thread.Sleep(100);
                    Assert.Equal("Front door on panel 3", File.ReadAllText(result));
                    string executed = "SELECT WorkstationId FROM " + events + "ScriptEventState WHERE SeqNo = '" + seqNo + "'";
                    for (int i = 0; i < 100 && LiveServer.Rows(executed).Rows.Count == 0; i++)
                        Thread.Sleep(100);
                    Assert.Equal(1, LiveServer.Rows(executed).Rows.Count);
                }
                finally
                {
                    engine.Stop();
                }
            }
        }
    }
}
