using System.Data;
using VelriRex.Languages;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>Helpers of the screens' data rows.</summary>
    public static class CommonUtils
    {
        /// <summary>
        /// Translates an event row's texts: the columns after the category and status columns
        /// (class, description) get their text from the language resources where it is a key.
        /// </summary>
        public static void TranslateEventByColNames(DataRow dr, string[] colNames)
        {
            for (int i = 2; i < colNames.Length; i++)
            {
                if (!dr.Table.Columns.Contains(colNames[i]) || dr[colNames[i]] == System.DBNull.Value)
                    continue;
                string text = dr[colNames[i]].ToString();
                dr[colNames[i]] = LanguageLoader.GetText(text, text);
            }
        }
    }
}
