/*
 * Builds the SQL batch text for a system health report from its configured criteria and queries. A
 * schema holds ReportCriteria, each with ReportItems that may carry a ReportQuery, plus standalone
 * ReportQuery entries. BuildQuery walks the required criteria and their marked items and asks each
 * item's query to render itself for the chosen DateSelection. It joins that text into QueryString
 * and returns fresh ReportItems numbered in visiting order. ReportQuery.Build fills its @dateRange
 * placeholder with a date filter, choosing WHERE or AND by looking for a WHERE in the
 * placeholder's own parenthesis scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelriRex.KnownObjects
{
    [Serializable]
    public class SystemHealthReportSchema
    {
        #region Public methods

        public SystemHealthReportSchema(string fileName)
        {
            SchemaFileName = fileName;
            CriteriaList = new List<ReportCriteria>();
            QueryList = new List<ReportQuery>();
        }

        #endregion // Public methods

        #region Public properties

        public string SchemaFileName { get; private set; }
        public string QueryString { get; private set; }

        public List<ReportCriteria> CriteriaList { get; set; }

        public List<ReportQuery> QueryList { get; set; }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Resets QueryString on each call, so it reflects only the latest date selection. Only
        /// kept items consume an index: with two required criteria holding two and one marked items
        /// that have queries, the returned items get indexes 0, 1 and 2. Unmarked items, items
        /// without a query and non-required criteria take none.
        /// </summary>
        public List<ReportItem> BuildQuery(DateSelection dateSelection)
        {
            QueryString = string.Empty;
            List<ReportItem> itemList = new List<ReportItem>();
            int idx = 0;

            foreach (ReportCriteria c in CriteriaList.Where(c => c.Required))
            {
                foreach (ReportItem e in c.ItemList.Where(i => i.Marked))
                {
                    if (e.Query == null) continue;
                    
                    // Event criteria still yield a result item but add no statement to the batch.
                    if (c.Type != CriteriaType.Event)
                        QueryString = QueryString + e.Query.Build(dateSelection) + ";";

                    // The copy does not take over the item's Query, and it starts with a new empty
                    // Result list.
                    ReportItem item = new ReportItem(c, idx, e.Name, e.Description, e.DeviceCode);
                    itemList.Add(item);
                    idx++;
                }
            }

            // Standalone queries are appended after all item statements with no separator added,
            // so each text must end its own statement.
            foreach (ReportQuery q in QueryList)
                QueryString += q.Build(dateSelection);

            return itemList;
        }

        #endregion // Public methods
    }

    #region SubClasses

    [Serializable]
    public class ReportCriteria
    {
        #region Public methods

        public ReportCriteria(string name, CriteriaType type, bool required)
        {
            Name = name;
            Type = type;
            Required = required;
            ItemList = new List<ReportItem>();
        }

        #endregion // Public methods

        #region Public properties

        public string Name { get; private set; }
        public CriteriaType Type { get; private set; }
        public bool Required { get; private set; }
        public List<ReportItem> ItemList { get; private set; }

        #endregion // Public properties
    }

    [Serializable]
    public class ReportItem
    {
        #region Public methods

        public ReportItem(ReportCriteria criteria, int index, string name, string description, int devcode = -1)
        {
            Criteria = criteria;
            Index = index;
            Name = name;
            Description = description;
            DeviceCode = devcode;
            Result = new List<string>();
        }

        public ReportItem(ReportCriteria criteria, int index, int devcode, bool marked, int qindex, string qname, string name, string description)
        {
            Criteria = criteria;
            Index = index;
            DeviceCode = devcode;
            Marked = marked;
            QIndex = qindex;
            QName = qname;
            Name = name;
            Description = description;
        }

        #endregion // Public methods

        #region Public properties

        public ReportCriteria Criteria { get; private set; }
        public int Index { get; private set; }
        public int DeviceCode { get; private set; }

        public bool Marked { get; set; }
        public int QIndex { get; private set; }
        public string QName { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public ReportQuery Query { get; set; }
        public List<string> Result { get; private set; }

        #endregion // Public properties
    }

    [Serializable]
    public class ReportQuery
    {
        #region Public methods

        public ReportQuery(int index, string name, bool dateRange, string text)
        {
            Index = index;
            Name = name;
            DateApplies = dateRange;
            QueryText = text;
            ItemList = new List<ReportItem>();
        }

        public string Build(DateSelection dateSelection)
        {
            string dateWhere = string.Empty;
            if (DateApplies && dateSelection.Selected)
            {
                string dateFrom = (dateSelection.DateFrom ?? string.Empty).Replace("'", "''");
                string dateTo = (dateSelection.DateTo ?? string.Empty).Replace("'", "''");

                // A WHERE in any casing counts only when it is in the same scope as, and before,
                // the @dateRange placeholder; a WHERE inside a nested subquery does not.
                dateWhere = HasWhereBeforeDateRange()
                    ? "AND CAST(CONVERT(VARCHAR(10), EDate, 101) AS DATETIME) BETWEEN '" + dateFrom + "' AND '" + dateTo + "'"
                    : "WHERE CAST(CONVERT(VARCHAR(10), EDate, 101) AS DATETIME) BETWEEN '" + dateFrom + "' AND '" + dateTo + "'";

                // Only the query whose Index is 20 filters on the ArchiveDate column instead of
                // EDate.
                if (Index == 20)
                    dateWhere = dateWhere.Replace("EDate", "ArchiveDate");
            }     

            string queryString = QueryText;
            queryString = queryString.Replace("@dateRange", dateWhere);

            return queryString;
        }

        private bool HasWhereBeforeDateRange()
        {
            int end = QueryText.IndexOf("@dateRange", StringComparison.Ordinal);
            if (end < 0) end = QueryText.Length;
            int depth = 0;
            // A match needs a word boundary on both sides, with letters, digits and underscores
            // counting as word characters, so NOWHERE or WHERE_ID is not taken as the keyword. The
            // five letters must also end at or before the placeholder.
            for (int i = end - 1; i >= 0; i--)
            {
                char ch = QueryText[i];
                if (ch == ')') depth++;
                else if (ch == '(') { if (depth == 0) break; depth--; }
                else if (depth == 0 && i + 5 <= end
                    && string.Compare(QueryText, i, "WHERE", 0, 5, StringComparison.OrdinalIgnoreCase) == 0
                    && (i == 0 || (!char.IsLetterOrDigit(QueryText[i - 1]) && QueryText[i - 1] != '_'))
                    && (i + 5 >= QueryText.Length || (!char.IsLetterOrDigit(QueryText[i + 5]) && QueryText[i + 5] != '_')))
                    return true;
            }
            return false;
        }

        #endregion // Public methods

        #region Public properties

        public int Index { get; private set; }
        public string Name { get; private set; }
        public bool DateApplies { get; private set; }
        public string QueryText { get; private set; }
        public List<ReportItem> ItemList { get; private set; }

        #endregion // Public properties
    }

    #endregion // Subclasses
}
