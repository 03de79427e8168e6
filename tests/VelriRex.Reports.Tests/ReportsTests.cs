using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Reports.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Reports.Tests
{
    public class ReportsTests
    {
        static readonly Guid Partition = Guid.NewGuid();

        static DataSet Set(DataTable table) { var ds = new DataSet(); ds.Tables.Add(table); return ds; }

        static DataTable Table(string name, string columns, params object[][] rows)
        {
            var t = new DataTable(name);
            var names = columns.Split(',');
            for (int i = 0; i < names.Length; i++) t.Columns.Add(names[i], rows[0][i].GetType());
            foreach (var r in rows) t.Rows.Add(r);
            return t;
        }

        /// <summary>The server's answers that every report screen needs: the operator's partitions.</summary>
        static Dictionary<string, Func<object[], object>> Answers()
        {
            return new Dictionary<string, Func<object[], object>>
            {
                ["GetResultSet"] = a => (string)a[0] == "assignedPartitionLookup" ? Set(Table("P", "ValueMember,DisplayMember", new object[] { Partition, "Main" })) : null,
            };
        }

        static T Open<T>() where T : Form, new()
        {
            // A screen that an earlier test left open goes (and its message box closer with it).
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Close();
            var form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Run(Form form, string method)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
        }

        /// <summary>A report previewed on the application server shows the rows the database holds for the operator's partition.</summary>
        [Fact]
        public void APreviewedReportShowsTheRowsOfTheDatabase()
        {
            using (new VelriRex.Configuration.Tests.LiveServer())
            {
                // The panel's facility codes, in the operator's partition.
                Guid codes = Guid.NewGuid();
                VelriRex.Configuration.Tests.LiveServer.Rows("INSERT INTO Panel (PnlNo, PanelName, PanelType) VALUES (7, 'Front Door', 1); " +
                    "INSERT INTO Facility (PnlRef, Facil1, UTCOffset, caObjectID, LastUpdated) VALUES (7, 255, 0, '" + codes + "', GETUTCDATE()); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) SELECT '" + codes + "', PartitionId FROM OperatorPartitions; SELECT 1");
                var form = Open<FacilityCodeParameter>();
                Run(form, "PrepareReport");
                var viewer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<CrystalReportViewer>()).Single();
                string written = viewer.ReportSource.ToString();
                Assert.Contains("7,Front Door,", written);
                Assert.Contains(",ff,", written);
                viewer.FindForm().Close();
                form.Close();
            }
        }

        static int Viewers() { return Application.OpenForms.Cast<Form>().Count(f => f.Controls.OfType<CrystalReportViewer>().Any()); }

        /// <summary>A preview run without a partition shows nothing, not the report of the run before it.</summary>
        [Fact]
        public void APreviewWithoutAPartitionDoesNotShowTheEarlierReport()
        {
            var answers = Answers();
            answers["GetDataForReport"] = a => Set(Table("qReport1", "PanelID,PanelName", new object[] { 7, "Front Door" }));
            new FakeServer(answers).Install();
            var form = Open<FacilityCodeParameter>();
            var boxes = FakeServer.CloseMessageBoxes(form);
            Run(form, "PrepareReport");
            Assert.Equal(1, Viewers());
            foreach (Form viewer in Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<CrystalReportViewer>().Any()).ToList()) viewer.Close();

            ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)typeof(BaseReportScreen).GetField("cboPartition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).SelectedIndex = -1;
            Run(form, "PrepareReport");

            Assert.Equal(0, Viewers());
            Assert.Single(boxes);
            form.Close();
        }

        /// <summary>An All Data badge report whose criteria match no badge tells the operator so.</summary>
        [Fact]
        public void AnAllDataBadgeReportThatFindsNoBadgeSaysSo()
        {
            new FakeServer(Answers()).Install();
            var form = Open<BadgeParameter>();
            var boxes = FakeServer.CloseMessageBoxes(form);
            ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)form.Controls.Find("chkBadges", true)[0]).Checked = true;
            ((Infragistics.Win.UltraWinEditors.UltraOptionSet)form.Controls.Find("rgReportContent", true)[0]).CheckedIndex = 2;

            Run(form, "PrepareReport");

            Assert.Equal(0, Viewers());
            Assert.Single(boxes);
            form.Close();
        }

        /// <summary>A range entered after a group was picked is the range that the access group report asks for.</summary>
        [Fact]
        public void AnAccessGroupRangeEnteredAfterPickingAGroupIsTheOneReported()
        {
            var answers = Answers();
            answers["GetReportLookUpData"] = a => Set(Table("AccessGroups", "Agno,Description", new object[] { 3, "Staff" }, new object[] { 4, "Guests" }));
            var server = new FakeServer(answers).Install();
            var form = Open<AccessGroupParameter>();
            FakeServer.CloseMessageBoxes(form);
            ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)form.Controls.Find("chkAllGroup", true)[0]).Checked = false;
            ((Infragistics.Win.UltraWinEditors.UltraComboEditor)form.Controls.Find("cmbAccessGroup", true)[0]).SelectedIndex = 1;
            SetNumber(form, "spnFrom", 5);
            SetNumber(form, "spnThru", 20);

            Run(form, "PrepareReport");

            Assert.Equal(new object[] { false, 5, 20 }, server.Last("GetDataForAccessGroupReport").Take(3));
            form.Close();
        }

        /// <summary>A person as the server hands a new one out: one blank row in each table the import writes.</summary>
        static BusinessLayerClass NewPerson()
        {
            var data = new DataSet();
            var people = data.Tables.Add("Individuals");
            foreach (var c in new[] { "caObjectID", "PersonID" }) people.Columns.Add(c, typeof(Guid));
            foreach (var c in new[] { "ExcludeFromPrivacyMode", "PrivacyModeStatus", "Gender" }) people.Columns.Add(c, typeof(int));
            foreach (var c in new[] { "LastName", "FirstName" }) people.Columns.Add(c);
            var badge = data.Tables.Add("Badge");
            foreach (var c in new[] { "caObjectID", "PersonID" }) badge.Columns.Add(c, typeof(Guid));
            badge.Columns.Add("Badge", typeof(long));
            foreach (var c in "Facility,TELRATIXPermissionId,BadgeType,UTCOffset,MApbExempt,FirstInControl,issue,UseCount,series,SiteNo,AgencyCode,PersPIVId,OrgCategory,OrgId,OrgAssoc".Split(','))
                badge.Columns.Add(c, typeof(int));
            foreach (var c in "Enabled,Resident,InitLoad,Track,Shunt,DurUse,Escort,AccessTime".Split(',')) badge.Columns.Add(c, typeof(bool));
            foreach (var c in new[] { "ActvDate", "ExprDate" }) badge.Columns.Add(c, typeof(DateTime));
            var access = data.Tables.Add("BadgeAccess");
            access.Columns.Add("Badge", typeof(long));
            access.Columns.Add("Facility", typeof(int));
            foreach (DataTable t in data.Tables) t.Rows.Add(t.NewRow());
            var person = new BusinessLayerClass();
            person.WriteData.Data = data;
            person.WriteData.MainTable = "Individuals";
            return person;
        }

        /// <summary>A file line: the given columns, then empty ones up to the APB flag in column 79.</summary>
        static string Line(string apb, params string[] first) { var c = new string[79]; first.CopyTo(c, 0); c[78] = apb; return string.Join(",", c.Select(x => x ?? "")); }

        [Fact]
        public void ImportedPersonnelFollowTheTemplateAndTheImportRules()
        {
            var saved = new List<DataSet>();
            var answers = Answers();
            answers["AddNewPerson"] = a => NewPerson();
            answers["SetData"] = a => { saved.Add(((BusinessLayerDataClass)a[0]).Data.Copy()); return null; };
            var server = new FakeServer(answers).Install();
            ReportSettings.Default.ImportPersonnal = new StringCollection();
            ReportSettings.Default.ImportPersonnal.AddRange(new[] { "Facility", "Badge", "LastName", "FirstName", "Gender", "Enabled" });
            string file = Path.Combine(Path.GetTempPath(), "personnel-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, new[]
            {
                Line("Y", "12", "1001", "Smith", "Ann", "f", "YES"),
                Line("Y", "12", "1001", "Smith", "Again"),     // the same facility and badge again: dropped
                Line("Y", "12", "1002", "", "NoName"),         // no last name: dropped
                "",
                Line("TRUE", "12", "1003", "Jones", "Bob", "Male", "yes"),
                Line("N", "13", "1004", "Ng", "Cy", "x", "1"),
            });
            var form = Open<ImportPersonnelParameter>();
            var boxes = FakeServer.CloseMessageBoxes(form);
            form.Controls.Find("lblImportBadgeFilePath", true)[0].Text = file;
            form.Controls.Find("txtImportBadgesFileSeperator", true)[0].Text = ",";

            Run(form, "ImportPersonnelFromFile");

            Assert.True(3 == saved.Count, string.Join(" | ", boxes));
            Func<int, string, string, object> cell = (i, table, column) => saved[i].Tables[table].Rows[0][column];
            Assert.Equal(new object[] { 1001L, 1003L, 1004L }, saved.Select((s, i) => cell(i, "Badge", "Badge")));
            Assert.Equal(new object[] { "Smith", "Jones", "Ng" }, saved.Select((s, i) => cell(i, "Individuals", "LastName")));
            // Gender: F and MALE in any case, anything else 0; Enabled: only the exact true words.
            Assert.Equal(new object[] { 2, 1, 0 }, saved.Select((s, i) => cell(i, "Individuals", "Gender")));
            Assert.Equal(new object[] { true, false, true }, saved.Select((s, i) => cell(i, "Badge", "Enabled")));
            // Column 79 is the APB flag: anything but a true word exempts the badge.
            Assert.Equal(new object[] { 0, 0, 1 }, saved.Select((s, i) => cell(i, "Badge", "MApbExempt")));
            // Each saved person goes into the chosen partition.
            Assert.Equal(3, server.Calls.Count(c => c.Item1 == "AddToPartition" && (Guid)c.Item2[0] == Partition));
            Assert.Contains(boxes, b => b.Contains("= 3"));
            form.Close();
        }

        [Fact]
        public void APersonnelFileWithShortRowsImportsItsGoodRows()
        {
            var saved = new List<DataSet>();
            var answers = Answers();
            answers["AddNewPerson"] = a => NewPerson();
            answers["SetData"] = a => { saved.Add(((BusinessLayerDataClass)a[0]).Data.Copy()); return null; };
            new FakeServer(answers).Install();
            ReportSettings.Default.ImportPersonnal = new StringCollection();
            ReportSettings.Default.ImportPersonnal.AddRange(new[] { "Facility", "Badge", "LastName", "FirstName" });
            string file = Path.Combine(Path.GetTempPath(), "personnel-" + Guid.NewGuid().ToString("N") + ".txt");
            // Rows as a short template gives them, without the APB column, and one row without the separator.
            File.WriteAllLines(file, new[] { "12,2001,Short", "Nobody", "12,2002,Brief,Bo" });
            var form = Open<ImportPersonnelParameter>();
            var boxes = FakeServer.CloseMessageBoxes(form);
            form.Controls.Find("lblImportBadgeFilePath", true)[0].Text = file;
            form.Controls.Find("txtImportBadgesFileSeperator", true)[0].Text = ",";

            Run(form, "ImportPersonnelFromFile");

            Assert.True(2 == saved.Count, string.Join(" | ", boxes));
            Assert.Equal(new object[] { "Short", "Brief" }, saved.Select(s => s.Tables["Individuals"].Rows[0]["LastName"]));
            form.Close();
        }

        /// <summary>The new person as the import/export utility reads it: the tables and columns its import writes too.</summary>
        static BusinessLayerClass NewImportPerson()
        {
            var person = NewPerson();
            DataSet data = person.WriteData.Data;
            data.Tables["Individuals"].Columns.Add("FrstName");
            data.Tables["Individuals"].Columns.Add("Supervisor", typeof(bool));
            DataTable badge = data.Tables["Badge"];
            badge.Columns.Remove("MApbExempt");
            foreach (var c in new[] { "MApbExempt", "Shunt" }) if (!badge.Columns.Contains(c)) badge.Columns.Add(c, typeof(bool));
            foreach (var c in new[] { "APBArea", "APBSet", "ShuntId", "HolidayCalendar" }) badge.Columns.Add(c, typeof(int));
            DataTable access = data.Tables["BadgeAccess"];
            access.Columns.Add("AGSeq", typeof(int));
            access.Columns.Add("AGroupNo", typeof(int)).DefaultValue = 0;
            access.Columns.Add("caObjectID", typeof(Guid));
            access.Rows[0]["AGroupNo"] = 0;
            foreach (var t in new[] { Table("BadgeCategories", "Badge,Facility,CatNumber", new object[] { 0L, 0, 0 }),
                Table("UserFields", "PersonID,caObjectID,Badge,Facility,UserFieldID,UserFieldValue", new object[] { Guid.Empty, Guid.Empty, 0L, 0, 0, "" }) })
            {
                t.Rows.Clear();
                data.Tables.Add(t);
            }
            return person;
        }

        /// <summary>The import/export utility against a server that hands out new people and keeps what is saved.</summary>
        static ImportExportUtilityParameter OpenImportExport(List<DataSet> saved, out FakeServer server)
        {
            var answers = Answers();
            answers["AddNewPerson"] = a => NewImportPerson();
            answers["SetData"] = a => { saved.Add(((BusinessLayerDataClass)a[0]).Data.Copy()); return null; };
            server = new FakeServer(answers).Install();
            ReportSettings.Default.Reset();   // no column numbers saved by an earlier run
            return Open<ImportExportUtilityParameter>();
        }

        static void SetNumber(Form form, string editor, object value) { ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)form.Controls.Find(editor, true)[0]).Value = value; }

        [Fact]
        public void TheImportExportUtilityImportsACsvOfPersonnelByItsColumnMapping()
        {
            var saved = new List<DataSet>();
            FakeServer server;
            string file = Path.Combine(Path.GetTempPath(), "staff-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, new[]
            {
                "12,1001,Smith,Ann,yes,3",
                "12,1001,Smith,Again,yes,4",     // the same facility and badge again: dropped
                "12,1002,,NoName,yes,",          // no last name: dropped
                "12,1003,\"Jones, Jr\",Bob,no,",  // a quoted comma stays in the field
            });
            var form = OpenImportExport(saved, out server);
            var boxes = FakeServer.CloseMessageBoxes(form);
            form.Controls.Find("lblImportBadgeFilePath", true)[0].Text = file;
            string[] columns = { "Facility", "Badge", "LastName", "FrstName", "Enabled", "AGroupNo1" };
            for (int i = 0; i < columns.Length; i++) SetNumber(form, "seColumn" + columns[i], i + 1);

            Run(form, "ImportBadgesFromFile");

            Assert.True(1 == saved.Count, string.Join(" | ", boxes));
            DataSet set = saved[0];
            Assert.Equal(new object[] { 1001L, 1003L }, set.Tables["Badge"].Rows.Cast<DataRow>().Select(r => r["Badge"]));
            Assert.Equal(new object[] { "Smith", "Jones, Jr" }, set.Tables["Individuals"].Rows.Cast<DataRow>().Select(r => r["LastName"]));
            Assert.Equal(new object[] { "Ann", "Bob" }, set.Tables["Individuals"].Rows.Cast<DataRow>().Select(r => r["FrstName"]));
            Assert.Equal(new object[] { true, false }, set.Tables["Badge"].Rows.Cast<DataRow>().Select(r => r["Enabled"]));
            // Each badge's row points at its own new person.
            Assert.Equal(set.Tables["Individuals"].Rows.Cast<DataRow>().Select(r => r["PersonID"]), set.Tables["Badge"].Rows.Cast<DataRow>().Select(r => r["PersonID"]));
            // Access group 1's column gives badge 1001 group 3; the badge with none keeps no access row.
            DataRow access = Assert.Single(set.Tables["BadgeAccess"].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted));
            Assert.Equal(new object[] { 1001L, 3, 1 }, new[] { access["Badge"], access["AGroupNo"], access["AGSeq"] });
            Assert.Equal(2, server.Calls.Count(c => c.Item1 == "AddToPartition" && ((List<Guid>)c.Item2[4]).Contains(Partition)));
            Assert.Contains(boxes, b => b.Contains("2 "));
            // The column numbers are kept for the next time the screen opens.
            form.Close();
            Assert.Equal(2, ReportSettings.Default.Badge);
            form = Open<ImportExportUtilityParameter>();
            Assert.Equal(6, ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)form.Controls.Find("seColumnAGroupNo1", true)[0]).Value);
            form.Close();
        }

        [Fact]
        public void AFileBatchWithAnInvalidBadgeIsNotSaved()
        {
            var saved = new List<DataSet>();
            FakeServer server;
            var form = OpenImportExport(saved, out server);
            FakeServer.CloseMessageBoxes(form);
            string file = Path.Combine(Path.GetTempPath(), "staff-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, new[] { "12;0;Zero", "12;1005;Fine" });
            form.Controls.Find("lblImportBadgeFilePath", true)[0].Text = file;
            form.Controls.Find("txtImportBadgesFileSeperator", true)[0].Text = ";";
            foreach (var column in new[] { "Facility", "Badge", "LastName" }) SetNumber(form, "seColumn" + column, Array.IndexOf(new[] { "Facility", "Badge", "LastName" }, column) + 1);

            Run(form, "ImportBadgesFromFile");

            // Badge 0 is no badge: the batch that holds it, good rows too, is not saved.
            Assert.Empty(saved);
            form.Close();
        }

        [Fact]
        public void EachBadgeOfAFileBatchKeepsItsOwnFacility()
        {
            var saved = new List<DataSet>();
            FakeServer server;
            var form = OpenImportExport(saved, out server);
            FakeServer.CloseMessageBoxes(form);
            string file = Path.Combine(Path.GetTempPath(), "staff-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, new[] { "12,1006,North", "13,1007,South" });
            form.Controls.Find("lblImportBadgeFilePath", true)[0].Text = file;
            string[] columns = { "Facility", "Badge", "LastName" };
            for (int i = 0; i < columns.Length; i++) SetNumber(form, "seColumn" + columns[i], i + 1);

            Run(form, "ImportBadgesFromFile");

            DataSet set = Assert.Single(saved);
            Assert.Equal(new object[] { 12, 13 }, set.Tables["Badge"].Rows.Cast<DataRow>().Select(r => r["Facility"]));
            form.Close();
        }

        [Fact]
        public void AFileWhoseFirstBatchFailsToSaveSaysSo()
        {
            var saved = new List<DataSet>();
            FakeServer server;
            var form = OpenImportExport(saved, out server);
            var boxes = FakeServer.CloseMessageBoxes(form);
            // Two batches (100 rows and 1); the server refuses the first.
            server = new FakeServer(new Dictionary<string, Func<object[], object>>(Answers())
            {
                ["AddNewPerson"] = a => NewImportPerson(),
                ["SetData"] = a => { saved.Add(null); return saved.Count == 1 ? "The first batch was refused" : null; },
            }).Install();
            string file = Path.Combine(Path.GetTempPath(), "staff-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(file, Enumerable.Range(3001, 101).Select(b => "12," + b + ",Row"));
            form.Controls.Find("lblImportBadgeFilePath", true)[0].Text = file;
            foreach (var column in new[] { "Facility", "Badge", "LastName" }) SetNumber(form, "seColumn" + column, Array.IndexOf(new[] { "Facility", "Badge", "LastName" }, column) + 1);

            Run(form, "ImportBadgesFromFile");

            Assert.Equal(2, saved.Count);
            Assert.Contains(boxes, b => b.Contains("The first batch was refused"));
            form.Close();
        }

        [Fact]
        public void BadgeModeImportsTheBadgeRangeWithTheFormsValues()
        {
            var saved = new List<DataSet>();
            FakeServer server;
            var form = OpenImportExport(saved, out server);
            var boxes = FakeServer.CloseMessageBoxes(form);
            SetNumber(form, "txtBadgeFrom", 2001);
            SetNumber(form, "txtBadgeTo", 2003);
            SetNumber(form, "valueFacility", 5);
            form.Controls.Find("valueLastName", true)[0].Text = "Guest";
            ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)form.Controls.Find("valueEnabled", true)[0]).Checked = true;

            Run(form, "ImportBadgesBadgeMode");

            DataSet set = Assert.Single(saved);
            Assert.Equal(new object[] { 2001L, 2002L, 2003L }, set.Tables["Badge"].Rows.Cast<DataRow>().Select(r => r["Badge"]));
            Assert.All(set.Tables["Badge"].Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { 5, true }, new[] { r["Facility"], r["Enabled"] }));
            Assert.All(set.Tables["Individuals"].Rows.Cast<DataRow>(), r => Assert.Equal("Guest", r["LastName"]));
            Assert.Equal(3, server.Calls.Count(c => c.Item1 == "AddToPartition"));
            form.Close();
        }

        [Fact]
        public void ABadgeRangeWhoseMiddleChunkFailsToSaveSaysSo()
        {
            var saved = new List<DataSet>();
            FakeServer server;
            var form = OpenImportExport(saved, out server);
            var boxes = FakeServer.CloseMessageBoxes(form);
            // Three chunks of up to 100 badges; the server refuses the second.
            int calls = 0;
            server = new FakeServer(new Dictionary<string, Func<object[], object>>(Answers())
            {
                ["AddNewPerson"] = a => NewImportPerson(),
                ["SetData"] = a => { saved.Add(((BusinessLayerDataClass)a[0]).Data.Copy()); return ++calls == 2 ? "The second chunk was refused" : null; },
            }).Install();
            SetNumber(form, "txtBadgeFrom", 1);
            SetNumber(form, "txtBadgeTo", 250);
            SetNumber(form, "valueFacility", 5);
            form.Controls.Find("valueLastName", true)[0].Text = "Guest";
            ((Infragistics.Win.UltraWinEditors.UltraCheckEditor)form.Controls.Find("valueEnabled", true)[0]).Checked = true;

            Run(form, "ImportBadgesBadgeMode");

            Assert.Equal(3, saved.Count);
            Assert.Contains(boxes, b => b.Contains("The second chunk was refused"));
            // Every badge's access row has its own object ID.
            var ids = saved.SelectMany(s => s.Tables["BadgeAccess"].Rows.Cast<DataRow>()).Select(r => r["caObjectID"]).ToList();
            Assert.Equal(250, ids.Where(id => id is Guid).Distinct().Count());
            form.Close();
        }
    }
}
