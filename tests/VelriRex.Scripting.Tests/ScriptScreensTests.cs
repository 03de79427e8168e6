using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;
using VelriRex.Configuration.Tests;

namespace VelriRex.Scripting.Tests
{
    public class ScriptScreensTests
    {
        private static T Field<T>(object view, string name)
        {
            return (T)view.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        private static object Call(object view, string name)
        {
            return view.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void TheEditorCompilesItsDefaultScriptAndListsTheErrorsOfABrokenOne()
        {
            using (new FakeServer())
            {
                var view = new ScriptEditorView();
                // A change of language loads that language's default script (the editor's App.config).
                view.ScriptLanguage = ScriptLanguage.vb;
                view.ScriptLanguage = ScriptLanguage.cs;
                var document = Field<Puzzle.SourceCode.SyntaxDocument>(view, "sdSyntaxDocument");
                document.Text = view.ScriptText;
                Call(view, "btnCompile_Click");
                Assert.Empty(Field<ListBox>(view, "lbErrors").Items);
                Assert.Equal(System.Drawing.Color.Green, Field<Control>(view, "lblCompileStatus").ForeColor);

                document.Text = view.ScriptText.Replace("alertData = eventRec;", "alertData = eventRec");
                Call(view, "btnCompile_Click");
                Assert.Single(Field<ListBox>(view, "lbErrors").Items);
                Assert.Equal("Errors :[1]", Field<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(view, "tpErrors").Tab.Text);
                Assert.Equal(System.Drawing.Color.Red, Field<Control>(view, "lblCompileStatus").ForeColor);
            }
        }

        [Fact]
        public void TheWizardWritesOneRelayCommandPerChangedRowAndTheEngineCompilesIt()
        {
            var ds = new DataSet();
            ds.Tables.Add("Panel");
            DataTable relays = ds.Tables.Add("Relay");
            relays.Columns.Add("pnlRef", typeof(int));
            relays.Columns.Add("RelNo", typeof(int));
            relays.Columns.Add("Action", typeof(int));
            relays.Rows.Add(3, 2, 0);
            relays.Rows.Add(3, 4, 0);
            relays.Rows.Add(5, 1, 0);
            ds.AcceptChanges();
            relays.Rows[0]["Action"] = (int)RelayAction.MomentaryOn;
            relays.Rows[2]["pnlRef"] = 6; // changed, but no action chosen

            string lines = (string)typeof(ScriptWizardView).GetMethod("GetRelayCommandScriptString", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { ds });
            Assert.Equal("performRelayCommand(3, 2, RelayAction.MomentaryOn);", lines.Trim().Split(new[] { "  //" }, StringSplitOptions.None)[0]);

            string script = "using VelriRex.Scripting;\npublic class S : Script { public override void ProcessEvent(VelriRex.Messaging.caAlertData e) { }\n" +
                "public override void GeneratedScript() {" + lines + "\n} }";
            var compiler = new ScriptCompiler(System.IO.Path.GetTempPath());
            Assert.True(compiler.CompileScriptForEditor(script, ScriptLanguage.cs), compiler.errors?.Cast<object>().FirstOrDefault()?.ToString());
        }

        [Fact]
        public void AWeeklyScheduleWithoutADayOrAMonthlyRangeBackwardsIsRefused()
        {
            using (var server = new FakeServer())
            {
                var view = new ScriptScheduleView();
                Field<UltraTextEditor>(view, "txtDeviceName").Text = "Nightly";
                var scripts = Field<UltraComboEditor>(view, "cmbScriptID");
                scripts.Items.Add(1, "Door report");
                scripts.SelectedIndex = 0;
                var type = Field<UltraComboEditor>(view, "cmbScheduleType");
                Func<bool> valid = () => (bool)view.GetType().GetMethod("ValidData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);

                type.SelectedIndex = 1; // Weekly
                Assert.False(valid());
                Assert.Contains(Languages.LanguageLoader.GetText("ScriptSchedule_Msg_DaysOfWeek"), server.Boxes.Last());
                Field<UltraCheckEditor>(view, "chkMonday").Checked = true;
                Assert.True(valid());

                type.SelectedIndex = 2; // Monthly, days 10 to 5
                Field<UltraOptionSet>(view, "rdoScheduleMonthly").CheckedIndex = 1;
                Field<UltraNumericEditor>(view, "spnScheduleMonthlyFrom").Value = 10;
                Field<UltraNumericEditor>(view, "spnScheduleMonthlyTo").Value = 5;
                Assert.False(valid());
                Assert.Contains(Languages.LanguageLoader.GetText("ScriptSchedule_Msg_ValueCompare"), server.Boxes.Last());
            }
        }
    }
}
