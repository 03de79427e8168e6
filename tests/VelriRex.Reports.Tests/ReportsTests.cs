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
            var form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Run(Form form, string method)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
        }

        [Fact]
        public void APreviewedReportAsksTheServerForItsRowsInThePartitionAndShowsThem()
        {
            var answers = Answers();
            answers["GetDataForReport"] = a => Set(Table("FacilityCode", "PanelID,PanelName,FacOne,LastEdit,UTCOffset", new object[] { 7, "Front Door", "ff", "2024-03-05 10:00:00", 0 }));
            var server = new FakeServer(answers).Install();
            var form = Open<FacilityCodeParameter>();
            FakeServer.CloseMessageBoxes(form);

            Run(form, "PrepareReport");

            object[] call = server.Last("GetDataForReport");
            Assert.Equal("FacilityCode", call[0]);
            Assert.Equal(FakeServer.OperatorId, call[1]);
            Assert.Equal(Partition, call[3]);
            // Local time (the first time format) is asked for with this workstation's UTC offset.
            Assert.Equal(Telratix.Common.MiscUtils.GetUTCOffset, ((QueryParamList)call[2]).Item("UTCOffset").ParamValue);

            var viewer = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<CrystalReportViewer>()).Single();
            string written = viewer.ReportSource.ToString();
            Assert.Contains("PanelID,PanelName,FacOne,LastEdit,UTCOffset", written);
            Assert.Contains("7,Front Door,ff,", written);
            viewer.FindForm().Close();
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
    }
}
