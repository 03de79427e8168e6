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
        /// Reads the next page; false when it brought no rows.
        /// </summary>
        public bool GetNextPage()
        {
            string message = string.Empty;
            DataSet page;

            if (_ds._isPersonnelSpecific)
                page = ClientData.GetPersonnelPagingResultSet(ref message, _ds._personnelSearchType, _ds._personnelValue, _ds._personnelUserFieldId,
                    PageSize, _currentPage, _ds._whereQueryString, _ds._isPersonSearch);
            else if (_ds._isFromConfigSpecific)
                page = ClientData.GetPagedQueryResultSet(ref message, PageSize, _currentPage, _ds._pagedQueryString, _ds._whereQueryString);
            else
                page = ClientData.GetPagingResultSet(ref message, PageSize, _currentPage, _ds._orderByString, _ds._finalOrderByString,
                    _ds._selectQueryString, _ds._finalSelectQueryString, _ds._whereQueryString, _ds._tableQueryString, _ds._objectIdString, _ds._isPartitioned);

            _currentPage++;
            if (page == null || page.Tables.Count == 0 || page.Tables[0].Rows.Count == 0)
                return false;

            AddRows(page.Tables[0]);
            return true;
        }

        internal void AddRows(DataTable table)
        {
            int fieldCount = Math.Min(table.Columns.Count, Enum.GetValues(typeof(PagedItemResultField)).Length);
            for (int i = 0; i < fieldCount; i++)
                _ds.FieldMappings[table.Columns[i].ColumnName] = (PagedItemResultField)i;
            if (fieldCount > (int)PagedItemResultField.ItemName)
                _ds.ItemNameColumnName = table.Columns[(int)PagedItemResultField.ItemName].ColumnName;

            foreach (DataRow row in table.Rows)
            {
                PagedItemResult item = new PagedItemResult();
                for (int i = 0; i < fieldCount; i++)
                {
                    if (!row.IsNull(i))
                        item.SetValueFromField((PagedItemResultField)i, row[i]);
                }
                Add(item);
            }
        }
    }
}
