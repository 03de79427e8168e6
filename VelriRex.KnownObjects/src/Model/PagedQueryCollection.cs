using System;
using System.Collections.ObjectModel;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// One paged query of the query file: the parts the server joins into a paged select.
    /// </summary>
    [Serializable]
    public class PagedQueryObj
    {
        public string Name { get; set; }
        public string Orderby { get; set; }
        public string FinalOrderby { get; set; }
        public string Select { get; set; }
        public string FinalSelect { get; set; }
        public string Where { get; set; }
        public string Table { get; set; }
        public bool Partitioned { get; set; }
        public string ObjectIdColumnName { get; set; }
    }

    /// <summary>
    /// Cache of paged queries; names match exactly, case included.
    /// </summary>
    [Serializable]
    public class PagedQueryCollection : Collection<PagedQueryObj>
    {
        public PagedQueryObj AddQuery(string pName, string pOrderby, string pFinalOrderby, string pSelect, string pFinalSelect, string pWhere, string pTable, bool pPartitioned, string pObjectIdColumnName)
        {
            PagedQueryObj query = new PagedQueryObj();
            query.Name = pName;
            query.Orderby = pOrderby;
            query.FinalOrderby = pFinalOrderby;
            query.Select = pSelect;
            query.FinalSelect = pFinalSelect;
            query.Where = pWhere;
            query.Table = pTable;
            query.Partitioned = pPartitioned;
            query.ObjectIdColumnName = pObjectIdColumnName;
            Add(query);
            return query;
        }

        public PagedQueryObj Item(string pName)
        {
            foreach (PagedQueryObj query in this)
            {
                if (query.Name == pName)
                    return query;
            }
            return null;
        }
    }
}
