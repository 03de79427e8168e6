// Stand-in for Crystal Reports (a report renderer, not served by any registry): a report holds named text objects in
// sections, formula fields and a data table; the viewer shows the texts above the table's rows. Only the members the
// callers use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportObject
    {
        public string Name { get; set; }
    }

    public class TextObject : ReportObject
    {
        public string Text { get; set; }
    }

    public class ReportObjects
    {
        private readonly List<ReportObject> list = new List<ReportObject>();
        public ReportObject this[string name] { get { return list.Find(o => o.Name == name); } }
        internal void Add(ReportObject o) { list.Add(o); }
        internal IEnumerable<ReportObject> All { get { return list; } }
    }

    public class Section
    {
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
        public string Text { get; set; }
    }

    public class FormulaFieldDefinitions
    {
        private readonly Dictionary<string, FormulaFieldDefinition> fields = new Dictionary<string, FormulaFieldDefinition>();
        public FormulaFieldDefinition this[string name]
        {
            get { FormulaFieldDefinition f; if (!fields.TryGetValue(name, out f)) fields[name] = f = new FormulaFieldDefinition(); return f; }
        }
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
    }

    /// <summary>
    /// A report: a derived report names its text objects per section (section 0 is the report
    /// header, 1 the page header) with AddTextObject.
    /// </summary>
    public class ReportDocument
    {
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public DataTable DataSource { get; private set; }

        protected void AddTextObject(int section, string name)
        {
            while (ReportDefinition.SectionList.Count <= section) ReportDefinition.SectionList.Add(new Section());
            ReportDefinition.SectionList[section].ReportObjects.Add(new TextObject { Name = name });
        }

        public void SetDataSource(DataTable table) { DataSource = table; }
        public void SetDataSource(DataSet dataSet) { DataSource = dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null; }

        /// <summary>The texts of the report's objects, section by section.</summary>
        public IEnumerable<string> Texts
        {
            get { return ReportDefinition.SectionList.SelectMany(s => s.ReportObjects.All).OfType<TextObject>().Select(t => t.Text); }
        }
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
