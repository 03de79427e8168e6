// Stand-in for Crystal Reports (a report renderer, not served by any registry): a report holds named objects in
// sections, formula fields, parameters and a data table that the project's own code computed; the viewer shows the
// texts above the table's rows, and printing or exporting writes the same out plainly (texts, parameters, then the
// rows as CSV, each with the rows of its linked subreports indented under it), so a report's rows can be read. Only
// the members the callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { CharacterSeparatedValues, Text, Excel, PortableDocFormat }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;

    public class RequestContext { }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class ReportObject
    {
        public string Name { get; set; }
        public Color Color { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public ObjectFormat ObjectFormat { get; } = new ObjectFormat();
    }

    public class TextObject : ReportObject
    {
        public string Text { get; set; }
    }

    public class FieldObject : ReportObject { }
    public class BoxObject : ReportObject
    {
        public int Bottom { get; set; }
    }

    public class LineObject : ReportObject
    {
        public bool EnableExtendToBottomOfSection { get; set; }
    }

    public class ReportObjects : IEnumerable
    {
        private readonly List<ReportObject> list = new List<ReportObject>();
        public ReportObject this[string name] { get { return list.Find(o => o.Name == name); } }
        public ReportObject this[int index] { get { return list[index]; } }
        public int Count { get { return list.Count; } }
        internal void Add(ReportObject o) { list.Add(o); }
        internal IEnumerable<ReportObject> All { get { return list; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Section
    {
        public int Height { get; set; }
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class ReportDefinition
    {
        internal readonly List<Section> SectionList = new List<Section>();
        public List<Section> Sections { get { return SectionList; } }

        /// <summary>The objects of every section, looked up by name.</summary>
        public ReportObjects ReportObjects
        {
            get
            {
                var all = new ReportObjects();
                foreach (var s in SectionList) foreach (var o in s.ReportObjects.All) all.Add(o);
                return all;
            }
        }
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; internal set; }
        /// <summary>The name as a formula refers to it: {@Name}.</summary>
        public string FormulaName { get { return "{@" + Name + "}"; } }
        public string Text { get; set; }
    }

    /// <summary>Formula fields by name or by the order they were first named.</summary>
    public class FormulaFieldDefinitions : IEnumerable
    {
        private readonly List<FormulaFieldDefinition> fields = new List<FormulaFieldDefinition>();
        public FormulaFieldDefinition this[string name]
        {
            get
            {
                var f = fields.Find(x => x.Name == name);
                if (f == null) fields.Add(f = new FormulaFieldDefinition { Name = name });
                return f;
            }
        }
        public FormulaFieldDefinition this[int index]
        {
            get { while (fields.Count <= index) fields.Add(new FormulaFieldDefinition { Name = "Formula" + fields.Count }); return fields[index]; }
        }
        public int Count { get { return fields.Count; } }
        internal IEnumerable<FormulaFieldDefinition> All { get { return fields; } }
        public IEnumerator GetEnumerator() { return fields.GetEnumerator(); }
    }

    public class ParameterFieldDefinitions
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public int Count { get { return Values.Count; } }
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
        public int PageContentWidth { get; set; } = 11000;
    }

    /// <summary>A table of the report's data, by name; the first one is the rows that the report shows.</summary>
    public class Table
    {
        private readonly ReportDocument report;
        internal Table(ReportDocument report, string name) { this.report = report; Name = name; }
        public string Name { get; private set; }
        internal DataTable Rows { get; private set; }
        public void SetDataSource(DataTable table) { Rows = table; if (report.Database.Tables.IndexOf(this) == 0) report.DataSource = table; }
    }

    public class Tables : List<Table>
    {
        public Table this[string name] { get { return Find(t => t.Name == name); } }
    }

    /// <summary>The report's tables: one for each table of the data set that it was given.</summary>
    public class Database : IDisposable
    {
        public Tables Tables { get; } = new Tables();
        public void Dispose() { }
    }

    public class Subreports : List<ReportDocument>
    {
        public ReportDocument this[string name] { get { return Find(r => r.Name == name); } }
    }

    /// <summary>
    /// A report: the five standard sections (0 report header, 1 page header, 2 details, 3 report footer,
    /// 4 page footer); a derived report names its objects per section with AddTextObject and the like.
    /// </summary>
    public class ReportDocument : Component
    {
        public ReportDocument()
        {
            while (ReportDefinition.SectionList.Count < 5) ReportDefinition.SectionList.Add(new Section());
        }

        public string Name { get; set; }
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public Subreports Subreports { get; } = new Subreports();
        public Database Database { get; } = new Database();
        public DataTable DataSource { get; internal set; }

        private void Add(int section, ReportObject[] objects)
        {
            while (ReportDefinition.SectionList.Count <= section) ReportDefinition.SectionList.Add(new Section());
            foreach (var o in objects) ReportDefinition.SectionList[section].ReportObjects.Add(o);
        }

        protected void AddTextObject(int section, params string[] names) { Add(section, names.Select(n => new TextObject { Name = n }).ToArray()); }
        protected void AddFieldObject(int section, params string[] names) { Add(section, names.Select(n => new FieldObject { Name = n }).ToArray()); }
        protected void AddBoxObject(int section, params string[] names) { Add(section, names.Select(n => new BoxObject { Name = n }).ToArray()); }
        protected void AddLineObject(int section, params string[] names) { Add(section, names.Select(n => new LineObject { Name = n }).ToArray()); }
        protected void AddSubreports(params string[] names) { foreach (var n in names) Subreports.Add(new ReportDocument { Name = n }); }

        /// <summary>A subreport in the details, linked on a column: under each row, its rows with the same value there;
        /// shown only while the boolean parameter named (if any) is true.</summary>
        protected void AddSubreport(string name, string link, string shownBy) { Subreports.Add(new ReportDocument { Name = name, link = link, shownBy = shownBy }); }
        private string link, shownBy;

        public void SetDataSource(DataTable table)
        {
            DataSource = table;
            Database.Tables.Clear();
            if (table != null) { var t = new Table(this, table.TableName); Database.Tables.Add(t); t.SetDataSource(table); }
        }
        public void SetDataSource(DataSet dataSet)
        {
            DataSource = dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
            Database.Tables.Clear();
            if (dataSet != null) foreach (DataTable t in dataSet.Tables) { var table = new Table(this, t.TableName); Database.Tables.Add(table); table.SetDataSource(t); }
        }
        public void SetDataSource(IEnumerable rows) { DataSource = rows as DataTable ?? (rows as DataView)?.ToTable(); }
        public void SetParameterValue(string name, object value) { DataDefinition.ParameterFields.Values[name] = value; }

        /// <summary>The texts of the report's objects, section by section.</summary>
        public IEnumerable<string> Texts
        {
            get { return ReportDefinition.SectionList.SelectMany(s => s.ReportObjects.All).OfType<TextObject>().Select(t => t.Text); }
        }

        /// <summary>The report written out plainly: its texts, parameters and formulas, then its rows as CSV.</summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var t in Texts.Where(t => !string.IsNullOrEmpty(t))) sb.AppendLine(t);
            foreach (var p in DataDefinition.ParameterFields.Values) sb.AppendLine(p.Key + "=" + p.Value);
            foreach (var f in DataDefinition.FormulaFields.All.Where(f => !string.IsNullOrEmpty(f.Text))) sb.AppendLine(f.Name + "=" + f.Text);
            sb.AppendLine();
            Func<object, string> csv = v => { var s = Convert.ToString(v); return s.IndexOfAny(new[] { ',', '"', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\""; };
            // The shown rows, then the report's other tables under their names.
            foreach (var table in new[] { DataSource }.Concat(Database.Tables.Skip(1).Select(t => t.Rows)).Where(t => t != null))
            {
                if (table != DataSource) sb.AppendLine("[" + table.TableName + "]");
                sb.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => csv(c.ColumnName))));
                foreach (DataRow row in table.Rows)
                {
                    sb.AppendLine(string.Join(",", row.ItemArray.Select(csv)));
                    if (table != DataSource) continue;
                    object shown;
                    foreach (var sub in Subreports.Where(r => r.link != null && r.DataSource != null && table.Columns.Contains(r.link) && r.DataSource.Columns.Contains(r.link)
                        && (r.shownBy == null || DataDefinition.ParameterFields.Values.TryGetValue(r.shownBy, out shown) && true.Equals(shown))))
                        foreach (DataRow linked in sub.DataSource.Select().Where(r => Equals(r[sub.link], row[sub.link])))
                            sb.AppendLine("    " + string.Join(",", linked.ItemArray.Select(csv)));
                }
            }
            return sb.ToString();
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName) { File.WriteAllText(fileName, ToString()); }

        /// <summary>A printer here is a text file of that name in the temp folder; each copy is appended.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string name = string.Join("_", (PrintOptions.PrinterName ?? "printer").Split(Path.GetInvalidFileNameChars()));
            for (int i = 0; i < Math.Max(1, nCopies); i++) File.AppendAllText(Path.Combine(Path.GetTempPath(), name + ".txt"), ToString());
        }

        public void Close() { }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    /// <summary>Shows a report: its texts in a heading above a read-only grid of its data rows.</summary>
    public class CrystalReportViewer : UserControl
    {
        private readonly Label heading = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly DataGridView rows = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(rows);
            Controls.Add(heading);
        }

        public ToolPanelViewType ToolPanelView { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowParameterPanelButton { get; set; }
        public bool DisplayGroupTree { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                var report = value as ReportDocument;
                heading.Text = report == null ? string.Empty : string.Join(Environment.NewLine, report.Texts.Where(t => !string.IsNullOrEmpty(t)));
                rows.DataSource = report == null ? null : report.DataSource;
            }
        }
    }
}
