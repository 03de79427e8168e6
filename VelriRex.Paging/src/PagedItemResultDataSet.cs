using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Paging
{
    /// <summary>
    ///  This class implements IBindingList and represents a 
    ///  resultset that can be paged. Whenever an item beyond 
    ///  the loaded ones is requested, the next page of data 
    ///  is read.
    /// </summary>
    public class PagedItemResultDataSet : IPagedItemResultDataSet, IBindingList, IList<PagedItemResult>
    {
        #region Public Members
        /// <summary>
        /// Replacing the list does not change TotalItems.
        /// </summary>
        public PagedItemResultList itemspro
        {
            get { return items; }
            set { items = value; }
        }


        public bool PersonSearch
        {
            get { return _isPersonSearch; }
            set { _isPersonSearch = value; }
        }

        public int TimeFormat
        {
            get { return _TimeFormat; }
            set { _TimeFormat = value; }
        }


        public int UTCOffset
        {
            get { return _utcOffset; }
            set { _utcOffset = value; }
        }

        /// <summary>
        /// Sort expression (column names of the result, e.g. "lastname ASC") for the rows of each
        /// page read.
        /// </summary>
        public string Sort { get; set; }

        /// <summary>
        /// Total number of items in the resultset.
        /// </summary>
        public int TotalItems
        {
            get { return _totalItems; }
        }

        /// <summary>
        /// Number of loaded items.
        /// </summary>
        public int LoadedItems
        {
            // This can be lower than TotalItems until enough pages have been read.
            get { return this.items.Count; }
        }

        public string ItemNameColumnName
        {
            get { return _itemNameColumnName; }
            set
            {
                if (_itemNameColumnName != value)
                {
                    _itemNameColumnName = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Method to load new data in the internal DataSet.
        /// </summary>
        /// <returns></returns>
        internal bool GetNextPage()
        {
            // Each call appends the next page of rows to the loaded list.
            return this.items.GetNextPage();
        }

        /// <summary>
        /// Stops the reading of further pages (its screen is closing): the list keeps the rows already read.
        /// </summary>
        public void CancelCancellationToken()
        {
            this._totalItems = this.LoadedItems;
        }
        #region Data Members
        PagedItemResultList items;
        int _totalItems;
        internal bool _isPersonnelSpecific;
        internal bool _isFromConfigSpecific;
        internal bool _isPartitioned;
        internal object _personnelValue;
        internal int _personnelUserFieldId;
        internal int _TimeFormat;
        internal int _utcOffset;
        private object _syncRoot = new Object();
        private string _itemNameColumnName;
        private Dictionary<string, PagedItemResultField> _fieldMappings = new Dictionary<string, PagedItemResultField>();
        #endregion
        #region Internal Members
        internal string _orderByString = String.Empty;
        internal string _finalOrderByString = String.Empty;
        internal string _selectQueryString = String.Empty;
        internal string _finalSelectQueryString = String.Empty;
        internal string _whereQueryString = String.Empty;
        internal string _pagedQueryString = string.Empty;
        internal string _tableQueryString = String.Empty;
        internal string _objectIdString = String.Empty;
        internal PersonnelSearchType _personnelSearchType = PersonnelSearchType.NONE;
        internal bool _isPersonSearch = true;
        internal bool _isLiveEvents;
        internal bool _altDB;
        internal string _server, _database, _arcServer, _arcDatabase;
        internal BadgeFilterClass _filter;
        #endregion

        #region Constructor
        internal PagedItemResultDataSet()
        {
            this.items = new PagedItemResultList(this);
        }

        public PagedItemResultDataSet(PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId)
            :this()
        {
            this._isPersonnelSpecific = true;
            this._isFromConfigSpecific = false;
            this._personnelSearchType = pPersonnelSearchType;
            this._personnelValue = this.ConvertSearchFiledValue(pPersonnelSearchType, pValue);
            this._personnelUserFieldId = pUserFieldId;

            string message = string.Empty;
            // The total is read once, here, and is only changed afterwards by Add and Remove. The
            // message filled in by the data layer is not used.
            this._totalItems = ClientData.GetPersonnelPagingRowCount(ref message, this._personnelSearchType, this._personnelValue, this._personnelUserFieldId, true);
        }
        public PagedItemResultDataSet(PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId,bool isPersonSearch)
            : this()
        {
            this.PersonSearch  = isPersonSearch ;
            this._isPersonnelSpecific = true;
            this._isFromConfigSpecific = false;
            this._personnelSearchType = pPersonnelSearchType;
            this._personnelValue = this.ConvertSearchFiledValue(pPersonnelSearchType, pValue);
            this._personnelUserFieldId = pUserFieldId;

            string message = string.Empty;
            // Same as the constructor above, except the caller chooses the person-search flag. The
            // other constructor always passes true.
            this._totalItems = ClientData.GetPersonnelPagingRowCount(ref message, this._personnelSearchType, this._personnelValue, this._personnelUserFieldId, isPersonSearch);
        }

        /// <summary>
        /// To convert the input search for Personnel according to filed type.
        /// </summary>
        /// <param name="pPersonnelSearchType"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        private object ConvertSearchFiledValue(PersonnelSearchType pPersonnelSearchType,object pValue)
        {
            object searchResult = pValue;
            
            switch(pPersonnelSearchType)
            {
                case PersonnelSearchType.ACTIVATION_EXPIRATION:
                case PersonnelSearchType.AREA_NAME:
                case PersonnelSearchType.CARD_COUNT:
                case PersonnelSearchType.DEPARTMENT:
                case PersonnelSearchType.PERSONNEL_ID:
                case PersonnelSearchType.PERSONNEL_TYPE:
                case PersonnelSearchType.PERSON_CATEGORY:
                case PersonnelSearchType.PERSON_FLOOR:
                case PersonnelSearchType.PERSON_GENDER:
                case PersonnelSearchType.PERSON_NO:
                case PersonnelSearchType.PERSON_STATUS:
                case PersonnelSearchType.SERIAL_NO:
                case PersonnelSearchType.VISITOR_ID:
                case PersonnelSearchType.VISITOR_NOTE:
                    {
                        // These search types are passed to the row-count query as int. A
                        // non-numeric value throws FormatException, and a null value throws
                        // NullReferenceException, so the constructor fails before any count is
                        // read.
                        searchResult = int.Parse(pValue.ToString());
                        break;
                    }
                default:
                    {
                        // All other search types keep the caller's value unchanged.
                        searchResult = pValue;
                        break;
                    }
            }
            return searchResult;
        }
        /// <summary>
        /// constructor for paging personnel access log.
        /// </summary>
        /// <param name="pOrderByString">String containing the ORDER BY clause.(includes 'ORDER BY')</param>
        /// <param name="pFinalOrderByString">The final order by clause.</param>
        /// <param name="pSelectQueryString">String containing the SELECT statement.</param>
        /// <param name="pFinalSelectQueryString">The final select query.</param>
        /// <param name="pWhereQueryString">String containing the WHERE clause.</param>
        /// <param name="pTableQueryString">The table name.</param>
        /// <param name="pObjectIdStr">The objectId.</param>
        /// <param name="pIsPartitioned">Whether this is partitioned.</param>
        public PagedItemResultDataSet(string pOrderByString, string pFinalOrderByString, string pSelectQueryString, string pFinalSelectQueryString, string pWhereQueryString, string pTableQueryString,string pObjectIdStr,bool pIsPartitioned)
            : this()
        {
            this._isPersonnelSpecific = false;
            this._isFromConfigSpecific = false;
            this._orderByString = pOrderByString;
            this._finalOrderByString = pFinalOrderByString;
            this._selectQueryString = pSelectQueryString;
            this._finalSelectQueryString = pFinalSelectQueryString;
            this._whereQueryString = pWhereQueryString;
            this._tableQueryString = pTableQueryString;
            this._objectIdString = pObjectIdStr;
            this._isPartitioned = pIsPartitioned;
            string message = string.Empty;
            // The count uses the same clauses that later page reads rely on, so the fields must be
            // set before this call.
            this._totalItems = ClientData.GetPagingResultRowCount(ref message, this._orderByString,this._finalOrderByString,this._whereQueryString,this._tableQueryString,this._objectIdString,this._isPartitioned);
        }

        /// <summary>
        /// Constructor for Search facility.
        /// </summary>
        /// <param name="pPagedQueryName">String containing the query name.</param>
        /// <param name="pWhereQueryString">String containing the WHERE clause.</param>
        public PagedItemResultDataSet(string pPagedQueryName, string pWhereQueryString)
            : this()
        {
            this._isPersonnelSpecific = false;
            this._isFromConfigSpecific = true;
            this._whereQueryString = pWhereQueryString;
            this._pagedQueryString = pPagedQueryName;
            string message = string.Empty;
            // The total for a stored search comes from the query name plus the WHERE clause.
            this._totalItems = ClientData.GetPagedQueryResultRowCount(ref message, this._pagedQueryString,this._whereQueryString);
        }

        /// <summary>
        /// Constructor for the data views: a paged query of the live event database, with the badge
        /// filter (the server builds its where) and the archive database that the count names, or of
        /// the configuration database with the where clause; either on the alternate database
        /// (pAltDB: pServer, pDatabase) or on the live one.
        /// </summary>
        public PagedItemResultDataSet(string pPagedQueryName, string pWhereQueryString, bool pIsLiveEvents, bool pAltDB, string pServer, string pDatabase, BadgeFilterClass pFilter)
            : this()
        {
            this._isFromConfigSpecific = true;
            this._pagedQueryString = pPagedQueryName;
            this._whereQueryString = pWhereQueryString;
            this._isLiveEvents = pIsLiveEvents;
            this._altDB = pAltDB;
            this._server = pServer;
            this._database = pDatabase;
            this._filter = pFilter;
            string message = string.Empty;
            this._totalItems = pIsLiveEvents
                ? ClientData.GetLiveEventPagedQueryResultRowCount(ref message, pPagedQueryName, pAltDB, pServer, pDatabase, pFilter, ref this._arcServer, ref this._arcDatabase)
                : ClientData.GetPagedQueryResultRowCount(ref message, pPagedQueryName, pWhereQueryString, pAltDB, pServer, pDatabase);
        }

        /// <summary>
        /// Constructor for the search of a paging combo, which has already counted the rows: no count
        /// is read; pIncCount counts one row more.
        /// </summary>
        public PagedItemResultDataSet(string pPagedQueryName, string pWhereQueryString, int pRowCount, bool pIncCount)
            : this()
        {
            this._isFromConfigSpecific = true;
            this._whereQueryString = pWhereQueryString;
            this._pagedQueryString = pPagedQueryName;
            this._totalItems = pIncCount ? pRowCount + 1 : pRowCount;
        }

        #endregion

        #region IBindingList Members

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public object AddNew()
        {
            // The total is kept in step with the row appended to the loaded list.
            this._totalItems++;
            PagedItemResult item = new PagedItemResult();
            items.Add(item);
            return item;
        }

        public bool AllowEdit
        {
            get { return false; }
        }

        public bool AllowNew
        {
            get { return false; }
        }

        public bool AllowRemove
        {
            get { return false; }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotImplementedException();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotImplementedException();
        }

        public bool IsSorted
        {
            get { return false; }
        }

        public event ListChangedEventHandler ListChanged;

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public void RemoveSort()
        {
            throw new NotImplementedException();
        }

        public ListSortDirection SortDirection
        {
            get { return ListSortDirection.Ascending; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return null; }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }


        #endregion

        #region IList Members

        public int Add(object value)
        {
            PagedItemResult newRow = value as PagedItemResult;
            if (newRow == null)
            {
                return -1;
            }
            // The total is raised together with the loaded list so Count includes rows appended by
            // the caller. A value that is not a PagedItemResult returns -1 and leaves both
            // unchanged.
            this._totalItems++;
            this.items.Add(newRow);
            // The returned position is within the loaded list.
            return this.items.Count - 1;
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(object value)
        {
            throw new NotImplementedException();
        }

        public int IndexOf(object value)
        {
            // Searches only loaded rows, so a row on an unread page is not found.
            return this.items.IndexOf(value as PagedItemResult);
        }

        public void Insert(int index, object value)
        {
            throw new NotImplementedException();
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        public object this[int index]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing. The range is checked
                // against the reported total, not the loaded rows, so any index below TotalItems
                // is valid even before its page has been read.
                if (index < 0 || index >= this._totalItems) return null;
                // Pages are read in order until the requested row is loaded. For example, if pages
                // hold 50 rows and 50 are loaded, asking for index 120 reads two more pages before
                // the row is returned. A page that brings no rows (fewer rows than counted, or a
                // failed read) gives null.
                while (index > this.items.Count - 1)
                {
                    if (!this.items.GetNextPage()) return null;
                }
                return this.items[index];
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            // Count reports the total row count from the data layer, not LoadedItems. Bound
            // controls therefore see the whole resultset up front, and the indexer loads pages on
            // demand.
            get { return this._totalItems; }
        }

        public bool IsSynchronized
        {
            get { return true; }
        }

        public object SyncRoot
        {
            get { return this._syncRoot; }
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new PagedItemResultDataSetEnumerator(this);
        }


        #endregion

        #region IList<PagedItemResult> Members

        public int IndexOf(PagedItemResult item)
        {
            return this.items.IndexOf(item);
        }

        public void Insert(int index, PagedItemResult item)
        {
            throw new NotImplementedException();
        }

        PagedItemResult System.Collections.Generic.IList<PagedItemResult>.this[int index]
        {
            get
            {
                // Returns null for out-of-range indexes, as the non-generic indexer does.
                return this[index] as PagedItemResult;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion

        #region ICollection<PagedItemResult> Members

        public void Add(PagedItemResult item)
        {
            if (item != null)
            {
                // A null item is ignored and the total stays the same.
                this._totalItems++;
                this.items.Add(item);
            }
        }

        public bool Contains(PagedItemResult item)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(PagedItemResult[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public bool Remove(PagedItemResult item)
        {
            if (item != null)
            {
                // The total is lowered whenever the item is not null, whether or not the loaded
                // list held it.
                this._totalItems--;
                this.items.Remove(item);
                return true;
            }
            return false;
        }

        #endregion

        #region IEnumerable<PagedItemResult> Members

        IEnumerator<PagedItemResult> System.Collections.Generic.IEnumerable<PagedItemResult>.GetEnumerator()
        {
            return new PagedItemResultDataSetEnumerator(this);
        }

        #endregion
        #region IPagedItemResultDataSet Members

        public Dictionary<string, PagedItemResultField> FieldMappings
        {
            get { return _fieldMappings; }
            set { _fieldMappings = value; }
        }

        /// <summary>
        /// The type of a mapped column's values where it is not text (for example a DateTime), by column name.
        /// </summary>
        public Dictionary<string, Type> FieldMappingTypes { get; set; } = new Dictionary<string, Type>();

        #endregion

        /// <summary>
        /// Provides an Enumerator over the PagedItemResultDataSet.
        /// </summary>
        public class PagedItemResultDataSetEnumerator : IEnumerator<PagedItemResult> 
        {
            #region Data Members

            /// <summary>
            /// DataSet containing the enumerator.
            /// </summary>
            private PagedItemResultDataSet _ds;

            /// <summary>
            /// Index position of the current element.
            /// </summary>
            private int _currentIndex = -1;

            #endregion

            /// <summary>
            /// Constructor - Creates an enumerator over the PagedItemResultSet.
            /// </summary>
            /// <param name="ds">The PagedItemResultDataSet paged object.</param>
            internal PagedItemResultDataSetEnumerator(PagedItemResultDataSet ds)
            {
                _ds = ds;
            }

            #region IEnumerator Members

            /// <summary>
            /// Gets the current element.
            /// </summary>
            public object Current
            {
                get
                {
                    // Current is null before the first MoveNext and after the last row.
                    if (_ds != null && _ds.Count > _currentIndex && _currentIndex >= 0)
                    {
                        return _ds[_currentIndex];
                    }
                    return null;
                }
            }

            public bool MoveNext()
            {
                // MoveNext only advances while the next index is below Count. With a total of
                // zero, the first call returns false and no page is read.
                if (_ds != null && _currentIndex < _ds.Count -1)
                {
                    _currentIndex++;
                    // Pages are loaded here, before Current is read, so Current never has to
                    // fetch. Indexes are visited in order, so at most one page is read per step; a
                    // page that brings no rows ends the enumeration.
                    while (_currentIndex >=_ds.LoadedItems)
                    {
                        if (!_ds.GetNextPage()) return false;
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Resets the enumerator to its initial position.
            /// </summary>
            public void Reset()
            {
                // Reset only moves the position back. Pages already loaded stay in the list, so a
                // second pass reads no further pages.
                this._currentIndex = -1;
            }

            #endregion

            #region IEnumerator<PagedItemResult> Members

            PagedItemResult IEnumerator<PagedItemResult>.Current
            {
                get 
                {
                    if (_ds != null && _ds.Count > _currentIndex && _currentIndex >= 0)
                    {
                        return ((IList<PagedItemResult>)_ds)[_currentIndex];
                    }
                    return null;
                }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                // With the dataset dropped, later MoveNext calls return false and Current returns
                // null.
                _ds = null; // As there is nothing to release.
            }

            #endregion
        }
    }
}
