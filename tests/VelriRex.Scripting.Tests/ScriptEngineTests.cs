using System;
using System.IO;
using System.Reflection;
using System.Threading;
using CardAccess.SchedulerFrameWork;
using VelriRex.Messaging;
using Xunit;

namespace VelriRex.Scripting.Tests
{
    // The engines of these tests share the static event queue: one at a time (see ScriptOnDatabaseTests).
    [Collection("ScriptEngine")]
    public class ScriptEngineTests
    {
        // The engine as its loading thread leaves it: the compiler holds the loaded scripts.
        private class LoadedEngine : ScriptEngine
        {
            public LoadedEngine(ScriptCompiler compiler)
            {
                _compiler = compiler;
                _scheduler = new Scheduler();
            }
        }

        [Fact]
        public void ScriptFileIsCompiledAndRunOnAQueuedEvent()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scripts" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "EventEcho.cs"),
                "using System.IO; using VelriRex.Messaging;\n" +
                "public class EventEcho : VelriRex.Scripting.Script {\n" +
                "  public override void GeneratedScript() { }\n" +
                "  public override void ProcessEvent(caAlertData e) {\n" +
                "    File.WriteAllText(Path.Combine(PluginDirectory, \"result.txt\"), e.aDescription + \" on panel \" + e.aPnlNo); } }\n");
            ScriptCompiler compiler = new ScriptCompiler(dir);
            compiler.FindScripts();
            foreach (ScriptInfo si in compiler.Scripts.Values)
                compiler.Load(si);
            Assert.True(compiler.Scripts.Values[0].IsCurrentlyLoaded);

            LoadedEngine engine = new LoadedEngine(compiler);
            engine.StartProcessing();
            try
            {
                caAlertData alert = new caAlertData { aSeqNo = "", aDescription = "Door forced", aPnlNo = 3, aEDate = DateTime.UtcNow };
                // The engine's own step for each polled event row.
                typeof(ScriptEngine).GetMethod("AddScriptEventToQueue", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(engine, new object[] { alert });
                string result = Path.Combine(dir, "result.txt");
                for (int i = 0; i < 100 && !File.Exists(result); i++)
                    Thread.Sleep(100);
                Assert.Equal("Door forced on panel 3", File.ReadAllText(result));
            }
            finally
            {
                engine.Stop();
            }
        }

        // A queued schedule that a reload took out of the schedule list (here: none is listed) is passed over, and the schedule
        // worker goes on with the schedules queued after it.
        [Fact]
        public void ScheduleWorkerGoesOnPastAScheduleNoLongerListed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scripts" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ScheduleEcho.cs"),
                "using System.IO; using CardAccess.SchedulerFrameWork;\n" +
                "public class ScheduleEcho : VelriRex.Scripting.Script {\n" +
                "  public override void GeneratedScript() { }\n" +
                "  public override void ProcessSchedule(Schedules s) {\n" +
                "    File.AppendAllText(Path.Combine(PluginDirectory, \"result.txt\"), s.ScheduleName + \";\"); } }\n");
            ScriptCompiler compiler = new ScriptCompiler(dir);
            compiler.FindScripts();
            foreach (ScriptInfo si in compiler.Scripts.Values)
                compiler.Load(si);

            LoadedEngine engine = new LoadedEngine(compiler);
            typeof(ScriptEngine).GetMethod("StartScriptScheduler", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(engine, null);
            try
            {
                engine.AddScheduleToQueue(new Schedule { Schedules = new Schedules { ScheduleId = 1, ScheduleName = "Removed" } });
                engine.AddScheduleToQueue(new Schedule { Schedules = new Schedules { ScheduleId = 2, ScheduleName = "Nightly" } });
                string result = Path.Combine(dir, "result.txt");
                for (int i = 0; i < 100 && !(File.Exists(result) && File.ReadAllText(result).Contains("Nightly")); i++)
                    Thread.Sleep(100);
                Assert.Equal("Removed;Nightly;", File.ReadAllText(result));
            }
            finally
            {
                engine.Stop();
            }
        }

        [Theory]
        [InlineData("public class Broken : VelriRex.Scripting.Script {\n public override void GeneratedScript() { int x = ; } }", "CS", 2)]
        [InlineData("public class NotAScript { }", "Internal:01", 1)]
        public void EditorCompileReturnsTheErrors(string scriptText, string errorNumber, int line)
        {
            ScriptCompiler compiler = new ScriptCompiler(Path.GetTempPath());
            Assert.False(compiler.CompileScriptForEditor(scriptText, ScriptLanguage.cs));
            Assert.StartsWith(errorNumber, compiler.errors[0].ErrorNumber);
            Assert.Equal(line, compiler.errors[0].Line);
        }

        [Fact]
        public void ScriptTextLoadedForItsFilterFunctionsComesBackLoaded()
        {
            ScriptCompiler compiler = new ScriptCompiler(Path.GetTempPath());
            ScriptInfo si = compiler.Load("public class DoorFilter : VelriRex.Scripting.Script {\n public override void GeneratedScript() { } }", ScriptLanguage.cs);
            Assert.Equal("DoorFilter", si.Script.GetType().Name);
            Assert.True(si.IsCurrentlyLoaded);
        }
    }
}
