using System;
using System.Collections.Generic;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Paging
{
    /// <summary>
    /// The loaded rows of a PagedItemResultDataSet. GetNextPage reads the next page of the data
    /// set's query from the business layer and appends its rows; column N of a row fills the
    /// PagedItemResultField numbered N, and the column names become the data set's FieldMappings.
    /// </summary>
    public class PagedItemResultList : List<PagedItemResult>
    {
        private readonly PagedItemResultDataSet _ds;
        private int _currentPage = 1;

        public PagedItemResultList(PagedItemResultDataSet ds)
        {
            _ds = ds;
        }

        public int PageSize { get; set; } = 50;

        /// <summary>
        /// The page that the next GetNextPage or DownloadNextPage reads (1 is the first).
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set { _currentPage = value; }
        }

        /// <summary>
        /// Reads page CurrentPage and returns its rows alone (a web grid shows one page at a time),
        /// in the data set's time format.
        /// </summary>
        public List<PagedItemResult> DownloadNextPage()
        {
            return DownloadNextPage(_ds.TimeFormat, _ds.UTCOffset);
        }

        /// <summary>
        /// As above; time format 1 (local time) moves LastModified by the client's UTC offset in
        /// minutes, 0 keeps it in UTC.
        /// </summary>
        public List<PagedItemResult> DownloadNextPage(int timeFormat, int utcOffset)
        {
            int first = Count;
            GetNextPage();
            List<PagedItemResult> page = GetRange(first, Count - first);
            if (timeFormat == 1)
                foreach (PagedItemResult item in page)
                    if (item.LastModified != DateTime.MinValue)
                        item.LastModified = item.LastModified.AddMinutes(utcOffset);
            return page;
        }

        /// <summary>
        /// Reads the next page; false when it brought no rows.
        /// </summary>
        public bool GetNextPage()
        {
            string message = string.Empty;
            DataSet page;

            if (_ds._isPersonnelSpecific)
                page = ClientData.GetPersonnelPagingResultSet(ref message, _ds._personnelSearchType, _ds._personnelValue, _ds._personnelUserFieldId,
                    PageSize, _currentPage, _ds._whereQueryString, _ds._isPersonSearch);
            else if (_ds._isLiveEvents)
                page = ClientData.GetLiveEventPagedQueryResultSet(ref message, PageSize, _currentPage, _ds._pagedQueryString, _ds._altDB, _ds._server, _ds._database,
                    _ds._filter, _ds._arcServer, _ds._arcDatabase);
            else if (_ds._altDB)
                page = ClientData.GetPagedQueryResultSet(ref message, PageSize, _currentPage, _ds._pagedQueryString, _ds._whereQueryString, true, _ds._server, _ds._database);
            else if (_ds._isFromConfigSpecific)
                page = ClientData.GetPagedQueryResultSet(ref message, PageSize, _currentPage, _ds._pagedQueryString, _ds._whereQueryString);
            else
                page = ClientData.GetPagingResultSet(ref message, PageSize, _currentPage, _ds._orderByString, _ds._finalOrderByString,
                    _ds._selectQueryString, _ds._finalSelectQueryString, _ds._whereQueryString, _ds._tableQueryString, _ds._objectIdString, _ds._isPartitioned);

            _currentPage++;
            if (page == null || page.Tables.Count == 0 || page.Tables[0].Rows.Count == 0)
                return false;

            DataTable table = page.Tables[0];
            if (!string.IsNullOrEmpty(_ds.Sort))
            {
                // The query has its own order; the grid's sort orders the rows of each page.
                table.DefaultView.Sort = _ds.Sort;
                table = table.DefaultView.ToTable();
            }
            AddRows(table);
            return true;
        }

        /// <summary>
        /// A column that the screen's own field mappings name (the personnel list's LastName, Badge ...)
        /// fills that field; any other fills the field of its position. A value that its field can't
        /// take (an empty text for a flag, a number for a date) leaves the field empty.
        /// </summary>
        internal void AddRows(DataTable table)
        {
            int fieldCount = Math.Min(table.Columns.Count, Enum.GetValues(typeof(PagedItemResultField)).Length);
            var fields = new PagedItemResultField[fieldCount];
            for (int i = 0; i < fieldCount; i++)
            {
                string name = table.Columns[i].ColumnName;
                string mapped = null;
                foreach (string key in _ds.FieldMappings.Keys)
                    if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase)) mapped = key;
                if (mapped == null)
                    _ds.FieldMappings[name] = (PagedItemResultField)i;
                fields[i] = _ds.FieldMappings[mapped ?? name];
            }
            if (fieldCount > (int)PagedItemResultField.ItemName)
                _ds.ItemNameColumnName = table.Columns[(int)PagedItemResultField.ItemName].ColumnName;

            foreach (DataRow row in table.Rows)
            {
                PagedItemResult item = new PagedItemResult();
                for (int i = 0; i < fieldCount; i++)
                {
                    if (!row.IsNull(i))
                        try { item.SetValueFromField(fields[i], row[i]); }
                        catch (FormatException) { }
                        catch (InvalidCastException) { }
                }
                Add(item);
            }
        }
    }
}
