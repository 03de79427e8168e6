/*
 * Loads report lookups from an XML config file into a static, process-wide cache. The cache maps
 * each lower-cased report name to a sorted table from lookup text to the text of a named source
 * element. The file read depends on the current database technology. GetReportLookups fills the
 * cache lazily: a miss on any name reloads the whole file and adds to the existing entries rather
 * than replacing them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using VelriRex.BL.ClientDataHandler;
using System;

namespace VelriRex.Reports
{
    public class ReportSqlParser
    {
        /// <summary>
        /// Keys are lower-cased report names and values are SortedDictionary&lt;string, string&gt;.
        /// Being static, the cache is shared by all callers and lives for the whole process.
        /// </summary>
        public static Hashtable reportSqlCollection = new Hashtable();

        public static SortedDictionary<string, string> GetReportLookups(string reportName)
        {
            reportName = reportName.ToLower();
            // When the name is still absent after the reload, the Hashtable indexer yields null,
            // and so the method returns null. Each such miss reads the file again.
            if (!reportSqlCollection.ContainsKey(reportName))
                LoadAllReportsSqlData();

            return (reportSqlCollection[reportName] as SortedDictionary<string, string>);
        }

        private static void LoadAllReportsSqlData()
        {
            string config = string.Empty;
            if (ClientData.GetCurrentDatabaseTechnology() == "SQL")
                config = "Reports/Config.xml";
            else
                config = "Reports/ORAConfig.xml";

            XElement configxml = XElement.Load(config);

            // Element names are matched case-insensitively at any depth, so "Reports" or "REPORTS"
            // also qualify.
            var reportGroupList = from descendant in configxml.Descendants() //root
                                  where descendant.NodeType == XmlNodeType.Element
                                      && descendant.Name.LocalName.ToLower() == "reports"
                                  select descendant;

            var lookupElms = from reportsElm in reportGroupList.Descendants()
                             where reportsElm.NodeType == XmlNodeType.Element
                                  && reportsElm.Name.LocalName.ToLower() == "lookup"
                             select reportsElm;

            foreach (XElement reportLookup in lookupElms)
            {
                try
                {

                    SortedDictionary<string, string> lookups = null;
                    // The lookup's parent element must carry a name attribute. It is lower-cased
                    // so it matches the key used by GetReportLookups.
                    string reportName = reportLookup.Parent.Attribute("name").Value.ToLower();
                    string source = reportLookup.Attribute("source").Value;

                    if (!reportSqlCollection.ContainsKey(reportName))
                    {
                        lookups = new SortedDictionary<string, string>();
                        reportSqlCollection.Add(reportName, lookups);
                    }
                    else
                        lookups = (reportSqlCollection[reportName] as SortedDictionary<string, string>);

                    // Searches the whole document, not just the report, for the first element
                    // whose local name equals the source attribute, compared case-sensitively. For
                    // example, <lookup source="DeptSql">Department</lookup> maps "Department" to
                    // the text of the first <DeptSql> element. When no element matches, nothing is
                    // added.
                    foreach (XElement elm in configxml.Descendants())
                    {
                        if (elm.Name.LocalName == source)
                        {
                            lookups.Add(reportLookup.Value, elm.Value);
                            break;
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }
    }
}
