using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>Helpers of the screens' data rows.</summary>
    public static class CommonUtils
    {
        public static DataTable GetCachedResultSet(string query)
        {
            return GetCachedResultSet(query, false, null);
        }

        /// <summary>
        /// The first table of a lookup query. Without parameters it is kept in the client's cache,
        /// which ClientData empties for a table when that table changes.
        /// </summary>
        public static DataTable GetCachedResultSet(string query, bool customPartitioning, QueryParamList parameters)
        {
            DataTable table = parameters == null ? ClientData.Cache.GetData(query) as DataTable : null;
            if (table != null)
                return table;
            DataSet ds = ClientData.GetResultSet(query, parameters);
            table = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
            if (table != null && parameters == null)
                ClientData.Cache.Add(query, table);
            return table;
        }

        /// <summary>The number of rows in the list bound to a combo (0 when none is bound).</summary>
        public static int GetRowCount(Infragistics.Win.UltraWinEditors.UltraComboEditor combo)
        {
            System.Collections.IList list = System.Windows.Forms.ListBindingHelper.GetList(combo.DataSource, combo.DataMember) as System.Collections.IList;
            return list == null ? 0 : list.Count;
        }

        private static DataSet eventClassDefs;

        /// <summary>
        /// The translated class name (isClass) or description of the event class with this device
        /// code (category) and status, from the event class definitions read once; empty where none matches.
        /// </summary>
        public static string GetClassDescText(int pCat, int pStatus, bool isClass)
        {
            if (eventClassDefs == null)
                eventClassDefs = ClientData.GetLiveEventResultSet("eventclassdefs", new QueryParamList()) ?? new DataSet();
            if (Telratix.Common.MiscUtils.GotData(eventClassDefs))
                foreach (DataRow row in eventClassDefs.Tables[0].Select(string.Format("DeviceCode = {0} AND Status = {1}", pCat, pStatus)))
                    return LanguageLoader.GetText(row[isClass ? "LangEventClassName" : "LangEventDescription"].ToString());
            return string.Empty;
        }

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
