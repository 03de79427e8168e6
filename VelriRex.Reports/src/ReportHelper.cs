/*
 * Builds a map from every column name of a DataTable to a display label, taken from LanguageLoader
 * under the key "Report_" plus the name, then under "String_" plus the name, and otherwise the
 * bare column name.
 */
using System.Collections.Generic;
using System.Data;
using VelriRex.Languages;

namespace VelriRex.Reports
{
  public  class ReportHelper
    {
         
        public Dictionary<string, string> TranslateColumns(DataTable dt)
        {
            Dictionary<string, string> columnTranslations = new Dictionary<string, string>();
            string reportName = "Report";
            foreach (DataColumn c in dt.Columns)
            {
                string colName = c.ColumnName;
                // The prefix is always "Report". A column "Status" first tries "Report_Status" and
                // then "String_Status".
                string colTranslation = LanguageLoader.GetText(reportName + "_" + colName);
                if (string.IsNullOrEmpty(colTranslation))
                {
                    colTranslation = LanguageLoader.GetText("String_" + colName);
                }
                if (!string.IsNullOrEmpty(colTranslation))
                {
                    columnTranslations.Add(colName, colTranslation);
                }
                else
                {
                    // With no translation under either key, the column keeps its own name, so each
                    // column still gets an entry in the map.
                    columnTranslations.Add(colName, colName);
                 }
            }

            return columnTranslations;
        }
    }
}
