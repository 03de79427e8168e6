// Stand-in for Crystal Reports' typed report base (ReportClass) and its ASP.NET viewer (CrystalDecisions.Web),
// which the web client (063/064) uses: a renderer, so a plain stand-in. The viewer writes the report's texts
// above an HTML table of its data rows.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CrystalDecisions.CrystalReports.Engine
{
    public static class ReportObjectsEnumeration
    {
        /// <summary>A section's objects, one by one (foreach over ReportObjects).</summary>
        public static IEnumerator<ReportObject> GetEnumerator(this ReportObjects objects) { return objects.All.GetEnumerator(); }
    }

    /// <summary>The base of a report class built from a report file; its parameters by name.</summary>
    public class ReportClass : ReportDocument
    {
        public Dictionary<string, object> ParameterValues { get { return DataDefinition.ParameterFields.Values; } }
    }
}

namespace CrystalDecisions.Web
{
    using CrystalDecisions.CrystalReports.Engine;

    public class CrystalReportViewer : WebControl
    {
        public CrystalReportViewer() : base(HtmlTextWriterTag.Div) { }

        public object ReportSource { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool HasCrystalLogo { get; set; }
        public bool HasToggleGroupTreeButton { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var report = ReportSource as ReportDocument;
            if (report == null) return;
            foreach (string text in report.Texts.Where(t => !string.IsNullOrEmpty(t)))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.H3);
                writer.WriteEncodedText(text);
                writer.RenderEndTag();
            }
            DataTable data = report.DataSource;
            if (data == null) return;
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (DataColumn c in data.Columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(c.Caption);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            foreach (DataRow r in data.Rows)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (object v in r.ItemArray)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(System.Convert.ToString(v));
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
