/*
 * Holds the results of a server-side paged query as lazily loaded pages of bindable row objects.
 * PagedItemResultList keeps one PagedItemPageResultList per page, and the number of pages comes
 * from a total row count. Each page holds a back reference to that list, and its LoadItems calls
 * the list's DownloadPage. DownloadPage picks a ClientData query from the flags on the
 * PagedItemResultDataSet and maps each DataRow into a PagedItemResult by column position.
 * PagedItemResult exposes the row through properties that raise PropertyChanged and through
 * get/set methods keyed by PagedItemResultField. Page numbers are 1-based, while the list indexer
 * is 0-based.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Collections.Generic;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using VelriRex.Languages;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// One display row of a paged result, filled by DownloadPage from column positions; each
    /// property setter raises PropertyChanged, using the public property name, only when the new
    /// value differs from the stored one.
    /// </summary>
    public class PagedItemResult : INotifyPropertyChanged
    {
        /// <summary>
        /// Type code from result column 0; zero when that column is null.
        /// </summary>
        private int _objectType = 0;
        private Guid _caObjectId = Guid.Empty;
        private string _itemName = string.Empty;
        /// <summary>
        /// DateTime.MinValue marks "no modification time", and GetValueFromField relies on it to
        /// skip the UTC shift.
        /// </summary>
        private DateTime _lastModified = DateTime.MinValue;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Defaults to true, which is also what DownloadPage stores when column 7 is null.
        /// </summary>
        private bool _isInUserPartition = true;
        private bool _isEnabled = false;
        /// <summary>
        /// ItemField1 to ItemField17 take result columns 9 to 25 in order; fields 12, 14 and 16 are
        /// bool, and the rest are strings that stay null until assigned.
        /// </summary>
        private string _itemField1;
        private string _itemField2;
        private string _itemField3;
        private string _itemField4;
        private string _itemField5;
        private string _itemField6;
        private string _itemField7;
        private string _itemField8;
        private string _itemField9;
        private string _itemField10;
        private string _itemField11;
        private bool _itemField12;
        private string _itemField13;
        private bool _itemField14;
        private string _itemField15;
        private bool _itemField16;
        private string _itemField17;

        private int _keyValue1 = 0;
        private Int64 _keyValue2 = 0;

        /// <summary>
        /// Reads a value by field id and boxes it as object, so a caller can pick columns by
        /// PagedItemResultField instead of by property name. ObjectId comes back as its string
        /// form, not as a Guid, and an id with no case returns null.
        /// </summary>
        public object GetValueFromField(PagedItemResultField fldType)
        {
            switch (fldType)
            {
                case PagedItemResultField.ObjectId: return _caObjectId.ToString();
                case PagedItemResultField.IsEnabled: return _isEnabled;
                case PagedItemResultField.IsInUserPartition: return _isInUserPartition;
                case PagedItemResultField.ItemField1: return _itemField1;
                case PagedItemResultField.ItemField2: return _itemField2;
                case PagedItemResultField.ItemField3: return _itemField3;
                case PagedItemResultField.ItemField4: return _itemField4;
                case PagedItemResultField.ItemField5: return _itemField5;
                case PagedItemResultField.ItemField6: return _itemField6;
                case PagedItemResultField.ItemField7: return _itemField7;
                case PagedItemResultField.ItemField8: return _itemField8;
                case PagedItemResultField.ItemField9: return _itemField9;
                case PagedItemResultField.ItemField10: return _itemField10;
                case PagedItemResultField.ItemField11: return _itemField11;
                case PagedItemResultField.ItemField12:return _itemField12;
                case PagedItemResultField.ItemField13: return _itemField13;
                case PagedItemResultField.ItemField14: return _itemField14;
                case PagedItemResultField.ItemField15: return _itemField15;
                case PagedItemResultField.ItemField16: return _itemField16;
                case PagedItemResultField.ItemField17: return _itemField17;
                case PagedItemResultField.Name: return _itemName;
                case PagedItemResultField.KeyValue1: return _keyValue1;
                case PagedItemResultField.KeyValue2: return _keyValue2;
                // The stored time is shifted by MiscUtils.GetUTCOffset minutes. MinValue is
                // returned unshifted, because moving it back by a negative offset would fall below
                // DateTime's range and throw.
                case PagedItemResultField.LastModified: return (_lastModified == DateTime.MinValue ? _lastModified : _lastModified.AddMinutes(MiscUtils.GetUTCOffset));
                case PagedItemResultField.LastModifiedBy: return _lastModifiedBy;
                case PagedItemResultField.Type: return _objectType;
            }

            return null;
        }

        /// <summary>
        /// Writes a value by field id, converting pValue to the field's type, then raises
        /// PropertyChanged with the matching property name (Name raises "ItemName", Type raises
        /// "ObjectType"). Unlike the property setters, it notifies even when the value is
        /// unchanged, and it does not undo the UTC shift that GetValueFromField applies to
        /// LastModified.
        /// </summary>
        public void SetValueFromField(PagedItemResultField fldType, object pValue)
        {
            string propertyChanged = string.Empty;

            switch (fldType)
            {
                // The Guid is parsed from pValue's string form, so both a Guid and the string
                // returned by GetValueFromField(ObjectId) are accepted; text that is not a Guid
                // makes the constructor throw FormatException.
                case PagedItemResultField.ObjectId: Guid fldGuid = new Guid(pValue.ToString()); _caObjectId = fldGuid; propertyChanged = "caObjectId"; break;
                // Convert.ToBoolean, ToInt32, ToInt64 and ToDateTime turn a null pValue into
                // false, 0 or DateTime.MinValue, but the cases that call pValue.ToString() need a
                // non-null pValue.
                case PagedItemResultField.IsEnabled: _isEnabled = Convert.ToBoolean(pValue); propertyChanged = "IsEnabled"; break;
                case PagedItemResultField.IsInUserPartition: _isInUserPartition = Convert.ToBoolean(pValue); propertyChanged = "IsInUserPartition"; break;
                case PagedItemResultField.ItemField1: _itemField1 = pValue.ToString(); propertyChanged = "ItemField1"; break;
                case PagedItemResultField.ItemField2: _itemField2 = pValue.ToString(); propertyChanged = "ItemField2"; break;
                case PagedItemResultField.ItemField3: _itemField3 = pValue.ToString(); propertyChanged = "ItemField3"; break;
                case PagedItemResultField.ItemField4: _itemField4 = pValue.ToString(); propertyChanged = "ItemField4"; break;
                case PagedItemResultField.ItemField5: _itemField5 = pValue.ToString(); propertyChanged = "ItemField5"; break;
                case PagedItemResultField.ItemField6: _itemField6 = pValue.ToString(); propertyChanged = "ItemField6"; break;
                case PagedItemResultField.ItemField7: _itemField7 = pValue.ToString(); propertyChanged = "ItemField7"; break;
                case PagedItemResultField.ItemField8: _itemField8 = pValue.ToString(); propertyChanged = "ItemField8"; break;
                case PagedItemResultField.ItemField9: _itemField9 = pValue.ToString(); propertyChanged = "ItemField9"; break;
                case PagedItemResultField.ItemField10: _itemField10 = pValue.ToString(); propertyChanged = "ItemField10"; break;
                case PagedItemResultField.ItemField11: _itemField11 = pValue.ToString(); propertyChanged = "ItemField11"; break;
                case PagedItemResultField.ItemField12: _itemField12 = Convert.ToBoolean(pValue); propertyChanged = "ItemField12"; break;
                case PagedItemResultField.ItemField13: _itemField13 = pValue.ToString(); propertyChanged = "ItemField13"; break;
                case PagedItemResultField.ItemField14: _itemField14 = Convert.ToBoolean(pValue); propertyChanged = "ItemField14"; break;
                case PagedItemResultField.ItemField15: _itemField15 = pValue.ToString(); propertyChanged = "ItemField15"; break;
                case PagedItemResultField.ItemField16: _itemField16 = Convert.ToBoolean(pValue); propertyChanged = "ItemField16"; break;
                case PagedItemResultField.ItemField17: _itemField17 = pValue.ToString(); propertyChanged = "ItemField17"; break;
                case PagedItemResultField.Name: _itemName = pValue.ToString(); propertyChanged = "ItemName"; break;
                case PagedItemResultField.KeyValue1: _keyValue1 = Convert.ToInt32(pValue); propertyChanged = "KeyValue1"; break;
                case PagedItemResultField.KeyValue2: _keyValue2 = Convert.ToInt64(pValue); propertyChanged = "KeyValue2"; break;
                case PagedItemResultField.LastModified: _lastModified = Convert.ToDateTime(pValue); propertyChanged = "LastModified"; break;
                case PagedItemResultField.LastModifiedBy: _lastModifiedBy = pValue.ToString(); propertyChanged = "LastModifiedBy"; break;
                case PagedItemResultField.Type: _objectType = Convert.ToInt32(pValue); propertyChanged = "ObjectType"; break;
            }

            // An id with no case leaves the name empty, so no event is raised for it.
            if (!string.IsNullOrEmpty(propertyChanged))
            {
                this.NotifyPropertyChanged(propertyChanged);
            }
        }

        public PagedItemResult()
        {}

        /// <summary>
        /// Sets the three identity fields directly, so no PropertyChanged is raised here; every
        /// other field keeps its default until DownloadPage assigns it.
        /// </summary>
        public PagedItemResult(int objectType, Guid caObjectId, string itemName)
            : this()
        {
            this._objectType = objectType;
            this._caObjectId = caObjectId;
            this._itemName = itemName;
        }

        public int ObjectType
        {
            set
            {
                if (this._objectType != value)
                {
                    _objectType = value;
                    this.NotifyPropertyChanged("ObjectType");
                }
            }

            get { return _objectType; }
        }

        /// <summary>
        /// Raised as "caObjectId", the same name SetValueFromField uses for the ObjectId field.
        /// </summary>
        public Guid caObjectId
        {
            set
            {
                if (this._caObjectId != value)
                {
                    _caObjectId = value;
                    this.NotifyPropertyChanged("caObjectId");
                }
            }

            get { return _caObjectId; }
        }

        public string ItemName
        {
            set
            {
                if (this._itemName != value)
                {
                    _itemName = value;
                    this.NotifyPropertyChanged("ItemName");
                }
            }

            get { return _itemName; }
        }

        /// <summary>
        /// Returns the stored value, without the UTC shift that GetValueFromField(LastModified)
        /// adds.
        /// </summary>
        public DateTime LastModified
        {
            set
            {
                if (this._lastModified != value)
                {
                    _lastModified = value;
                    this.NotifyPropertyChanged("LastModified");
                }
            }

            get { return _lastModified; }
        }

        public string LastModifiedBy
        {
            set
            {
                if (this._lastModifiedBy != value)
                {
                    _lastModifiedBy = value;
                    this.NotifyPropertyChanged("LastModifiedBy");
                }
            }

            get { return _lastModifiedBy; }
        }

        public bool IsInUserPartition
        {
            set
            {
                if (this._isInUserPartition != value)
                {
                    _isInUserPartition = value;
                    this.NotifyPropertyChanged("IsInUserPartition");
                }
            }

            get { return _isInUserPartition; }
        }

        public bool IsEnabled
        {
            set
            {
                if (this._isEnabled != value)
                {
                    _isEnabled = value;
                    this.NotifyPropertyChanged("IsEnabled");
                }
            }

            get { return _isEnabled; }
        }

        public string ItemField1
        {
            set
            {
                if (this._itemField1 != value)
                {
                    _itemField1 = value;
                    this.NotifyPropertyChanged("ItemField1");
                }
            }

            get { return _itemField1; }
        }

        public string ItemField2
        {
            set
            {
                if (this._itemField2 != value)
                {
                    _itemField2 = value;
                    this.NotifyPropertyChanged("ItemField2");
                }
            }

            get { return _itemField2; }
        }

        public string ItemField3
        {
            set
            {
                if (this._itemField3 != value)
                {
                    _itemField3 = value;
                    this.NotifyPropertyChanged("ItemField3");
                }
            }

            get { return _itemField3; }
        }

        public string ItemField4
        {
            set
            {
                if (this._itemField4 != value)
                {
                    _itemField4 = value;
                    this.NotifyPropertyChanged("ItemField4");
                }
            }

            get { return _itemField4; }
        }

        public string ItemField5
        {
            set
            {
                if (this._itemField5 != value)
                {
                    _itemField5 = value;
                    this.NotifyPropertyChanged("ItemField5");
                }
            }

            get { return _itemField5; }
        }

        public string ItemField6
        {
            set
            {
                if (this._itemField6 != value)
                {
                    _itemField6 = value;
                    this.NotifyPropertyChanged("ItemField6");
                }
            }

            get { return _itemField6; }
        }

        public string ItemField7
        {
            set
            {
                if (this._itemField7 != value)
                {
                    _itemField7 = value;
                    this.NotifyPropertyChanged("ItemField7");
                }
            }

            get { return _itemField7; }
        }

        public string ItemField8
        {
            set
            {
                if (this._itemField8 != value)
                {
                    _itemField8 = value;
                    this.NotifyPropertyChanged("ItemField8");
                }
            }

            get { return _itemField8; }
        }

        public string ItemField9
        {
            set
            {
                if (this._itemField9 != value)
                {
                    _itemField9 = value;
                    this.NotifyPropertyChanged("ItemField9");
                }
            }

            get { return _itemField9; }
        }

        public string ItemField10
        {
            set
            {
                if (this._itemField10 != value)
                {
                    _itemField10 = value;
                    this.NotifyPropertyChanged("ItemField10");
                }
            }

            get { return _itemField10; }
        }

        public string ItemField11
        {
            set
            {
                if (this._itemField11 != value)
                {
                    _itemField11 = value;
                    this.NotifyPropertyChanged("ItemField11");
                }
            }

            get { return _itemField11; }
        }

        /// <summary>
        /// ItemField12, 14 and 16 are bool; DownloadPage stores false when their column is null or
        /// absent.
        /// </summary>
        public bool ItemField12
        {
            set
            {
                if (this._itemField12 != value)
                {
                    _itemField12 = value;
                    this.NotifyPropertyChanged("ItemField12");
                }
            }

            get { return _itemField12; }
        }

        public string ItemField13
        {
            set
            {
                if (this._itemField13 != value)
                {
                    _itemField13 = value;
                    this.NotifyPropertyChanged("ItemField13");
                }
            }

            get { return _itemField13; }
        }

        public bool ItemField14
        {
            set
            {
                if (this._itemField14 != value)
                {
                    _itemField14 = value;
                    this.NotifyPropertyChanged("ItemField14");
                }
            }

            get { return _itemField14; }
        }

        public string ItemField15
        {
            set
            {
                if (this._itemField15 != value)
                {
                    _itemField15 = value;
                    this.NotifyPropertyChanged("ItemField15");
                }
            }

            get { return _itemField15; }
        }

        public bool ItemField16
        {
            set
            {
                if (this._itemField16 != value)
                {
                    _itemField16 = value;
                    this.NotifyPropertyChanged("ItemField16");
                }
            }

            get { return _itemField16; }
        }

        public string ItemField17
        {
            set
            {
                if (this._itemField17 != value)
                {
                    _itemField17 = value;
                    this.NotifyPropertyChanged("ItemField17");
                }
            }

            get { return _itemField17; }
        }

        public int KeyValue1
        {
            set
            {
                if (this._keyValue1 != value)
                {
                    _keyValue1 = value;
                    this.NotifyPropertyChanged("KeyValue1");
                }
            }

            get { return _keyValue1; }
        }

        public Int64 KeyValue2
        {
            set
            {
                if (this._keyValue2 != value)
                {
                    _keyValue2 = value;
                    this.NotifyPropertyChanged("KeyValue2");
                }
            }

            get { return _keyValue2; }
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null check and the call cannot lead to invoking null.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            var temp = PropertyChanged;
            if (temp != null)
                temp.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Class for Paged Item Page Result 
    /// </summary>   
    class PagedItemPageResultList
    {
        /// <summary>
        /// 1-based page number, set to list index + 1. DownloadPage adds one more before querying,
        /// so PageNum 1 requests server page 2.
        /// </summary>
        public int PageNum { get; private set; }

        /// <summary>
        /// Null until LoadItems succeeds, and still null for a page added by AddPageDueToInsert.
        /// </summary>
        public IList<PagedItemResult> Items { get; private set; }
        public bool ItemsLoaded { get; private set; }

        /// <summary>
        /// Marks the page loaded without downloading, so a later LoadItems returns at once and
        /// Items is left as it is.
        /// </summary>
        internal void ForceSetItemsLoaded()
        {
            this.ItemsLoaded = true;
        }

        /// <summary>
        /// The owning list, whose DownloadPage supplies this page's rows; without it LoadItems does
        /// nothing.
        /// </summary>
        private PagedItemResultList pagedResultList = null;

        public PagedItemPageResultList(PagedItemResultList resultList, int iPageNum)
        {
            this.PageNum = iPageNum;
            this.Items = null;
            this.ItemsLoaded = false;

            this.pagedResultList = resultList;// hold back reference
        }

        /// <summary>
        /// Downloads this page's rows once. The query runs on a pool task, but reading Result
        /// blocks the caller until it finishes. Any failure, which surfaces from Result as an
        /// AggregateException, leaves the page unloaded with null Items, so the next call retries.
        /// </summary>
        public void LoadItems()
        {
            if (this.ItemsLoaded || this.pagedResultList == null) return;

            try
            {
                //only load ItemsData for this Page
                Func<List<PagedItemResult>> f = () => { return pagedResultList.DownloadPage(this.PageNum); };
                this.Items = System.Threading.Tasks.Task.Factory.StartNew<List<PagedItemResult>>(f).Result;
                this.ItemsLoaded = true;
            }
            catch
            {
                this.ItemsLoaded = false;
                this.Items = null;
            }
        }

        /// <summary>
        /// Empties the cached list in place, so every holder of the same list reference sees it
        /// empty. The finally block marks the page unloaded even if Clear throws, so the next
        /// LoadItems downloads again.
        /// </summary>
        public void ClearCachedItems()
        {
            try
            {
                if (this.Items != null) this.Items.Clear();
            }
            finally { this.ItemsLoaded = false; }
        }
    }

    /// <summary>
    /// Class for Paged Item Result List
    /// </summary>   
    class PagedItemResultList
    {
        /// <summary>
        /// Raised by FireDownloadStarted and FireDownloadEnded, which also set InDownload.
        /// </summary>
        public event EventHandler DownloadStarted;
        public event EventHandler DownloadEnded;

        private bool _inDownload = false;
        public bool InDownload { get { return _inDownload; } }

        /// <summary>
        /// Changing the size resets CurrentPage to 1; page objects that already exist, and their
        /// cached Items, are not rebuilt here.
        /// </summary>
        private int _pageSize = 20;
        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                if (_pageSize != value)
                {
                    _pageSize = value;
                    _currentPage = 1;
                }
            }
        }

        private int _currentPage = 1;
        public int CurrentPage
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// Supplies the query strings and flags DownloadPage chooses from, and receives
        /// ItemNameColumnName on each download.
        /// </summary>
        PagedItemResultDataSet _ds = null;

        /// <summary>
        /// Page objects in page order; index i holds PageNum i + 1.
        /// </summary>
        List<PagedItemPageResultList> _pages = new List<PagedItemPageResultList>();
        public PagedItemResultList(PagedItemResultDataSet ds)
        {
            this._ds = ds;
        }

        /// <summary>
        /// Turns a row count into a page count by ceiling division, so PageSize must be non-zero.
        /// Example: 45 rows at PageSize 20 gives 45 / 20 = 2 with remainder 5, so 3 pages. 6000
        /// rows first switch PageSize to 2000, which resets CurrentPage, and give exactly 3 pages.
        /// </summary>
        internal void SetTotalPagesFromTotalCount(int iTotalCount)
        {
            if (iTotalCount > 5000) this.PageSize = 2000;//in this case the live events view will overflow the memory
            int iPageCount = iTotalCount / this.PageSize;
            if ((iTotalCount % this.PageSize) > 0)
            {
                iPageCount++;
            }
            SetTotalPages(iPageCount);
        }

        /// <summary>
        /// Grows or shrinks _pages to the requested count and keeps the page objects that already
        /// exist, with their cached Items. New pages are appended with PageNum index + 1, and
        /// surplus pages are removed from the end; a count of zero empties the list.
        /// </summary>
        internal void SetTotalPages(int iPageCount)
        {
            if (iPageCount == _pages.Count) return;
            if (iPageCount > _pages.Count)
            {
                for (int i = _pages.Count; i < iPageCount; i++)
                {
                    PagedItemPageResultList p_tmp = new PagedItemPageResultList(this, i + 1);//p is current page num, i is array's index
                    _pages.Add(p_tmp);
                }
            }
            else
            {
                while (iPageCount < _pages.Count)
                    _pages.RemoveAt(_pages.Count - 1);
            }
        }

        internal int PageCount
        {
            get { return _pages.Count; }
        }

        /// <summary>
        /// Loads every page not yet loaded, one after another on the calling thread. Then it
        /// appends an empty page, forced to loaded so it is never downloaded, whose PageNum is the
        /// old PageCount + 1.
        /// </summary>
        internal void AddPageDueToInsert()
        {
            foreach (PagedItemPageResultList page_itemResultTmp in this._pages)
            {
                if (!page_itemResultTmp.ItemsLoaded) page_itemResultTmp.LoadItems();
            }
            PagedItemPageResultList ptmp = new PagedItemPageResultList(this, this.PageCount + 1);
            ptmp.ForceSetItemsLoaded();
            this._pages.Add(ptmp);
        }

        /// <summary>
        /// Source for the most recent LoadAllPagesItems run; each run replaces it, so
        /// CancelCancellationToken reaches only the latest run.
        /// </summary>
        private CancellationTokenSource cts = null;

        /// <summary>
        /// Requests cancellation of the latest run, does nothing before any run has started, and
        /// swallows any exception from Cancel.
        /// </summary>
        public void CancelCancellationToken()
        {
            try
            {
                if (cts != null) cts.Cancel();
            }
            catch { }
        }

        //if it's cached, reload it in background
        internal void LoadAllPagesItems()
        {
            // ParallelOptions only carries the token here; the loop itself runs sequentially on
            // the calling thread.
            cts = new CancellationTokenSource();
            var po = new ParallelOptions();
            po.CancellationToken = cts.Token;

            try
            {
                // Starts at index 2 (PageNum 3) and checks for cancellation before each page, so a
                // cancel takes effect only after the page in progress has finished downloading.
                for (int i = 2; i < this._pages.Count; i++)
                {
                    po.CancellationToken.ThrowIfCancellationRequested();

                    //the first page's Items is always loaded, same with its PagedItemPageResultList's ItemsLoaded property
                    if (!this._pages[i].ItemsLoaded) this._pages[i].LoadItems();
                    // Pauses 50 ms after every page, including pages that were already loaded.
                    Thread.Sleep(50);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Moves the first row whose third column equals 'None' to the end of table 0: its values
        /// are copied into a new row, the original is removed and the copy is appended. The DataSet
        /// passed in is changed in place and returned, unchanged when nothing matches.
        /// </summary>
        private DataSet SortNone(DataSet pTmpDs)
        {
            DataRow[] foundRows = pTmpDs.Tables[0].Select(pTmpDs.Tables[0].Columns[2] + "= 'None'");
            if (foundRows.Length != 0)
            {
                DataRow dr_None = pTmpDs.Tables[0].NewRow();
                dr_None.ItemArray = foundRows[0].ItemArray;
                pTmpDs.Tables[0].Rows.Remove(foundRows[0]);
                pTmpDs.Tables[0].Rows.Add(dr_None);
            }
            return pTmpDs;
        }

        /// <summary>
        /// Operator id and name table, fetched on the first GetLocalOperatorName lookup and reused
        /// by later lookups on this instance.
        /// </summary>
        DataTable allOperName = null;
        /// <summary>
        /// Runs one page query and maps its rows. The flags on _ds are tested in order:
        /// personnel-specific first, then live events, then config-specific, then the general
        /// paging query. For live events with a filter, the history view takes one query; otherwise
        /// the server and archive variant runs, passing the custom ordering only when one is set.
        /// Live events without a filter use the archive-specific query or the plain live-event
        /// query. totalCount is filled by each call but not read here.
        /// </summary>
        internal List<PagedItemResult> DownloadPage(int iPage)
        {
            if (_ds == null) return new List<PagedItemResult>();

            string totalCount = string.Empty;
            DataSet dSet = null;
            // The incoming number is raised by one before it is sent, so PageNum 2 is requested as
            // page 3.
            iPage = iPage + 1;

            if (_ds._isPersonnelSpecific)
                dSet = ClientData.GetPersonnelPagingResultSet(ref totalCount, _ds._personnelSearchType, _ds._personnelValue, _ds._personnelUserFieldId,
                    this.PageSize, iPage, _ds._whereQueryString, _ds._isPersonSearch);
            else if (_ds._isLiveEvents)
            {
                if (_ds._filter != null)
                {
                    if (_ds._isViewHistory)
                        dSet = ClientData.GetLiveEventPagedQueryResultSet(ref totalCount, this.PageSize, iPage, _ds._pagedQueryString, _ds._altDB, _ds._filter);
                    else
                        if (String.IsNullOrEmpty(_ds.CustomOrderBy) && String.IsNullOrEmpty(_ds.CustomFinalOrderBy))
                            dSet = ClientData.GetLiveEventPagedQueryResultSet(ref totalCount, this.PageSize, iPage, _ds._pagedQueryString, _ds._altDB,
                                                                                           _ds._server, _ds._database, _ds._filter, _ds._arcServer, _ds._arcDatabase, "", "");
                        else
                            dSet = ClientData.GetLiveEventPagedQueryResultSet(ref totalCount, this.PageSize, iPage, _ds._pagedQueryString, _ds._altDB,
                                                                                           _ds._server, _ds._database, _ds._filter, _ds._arcServer, _ds._arcDatabase, _ds.CustomOrderBy, _ds.CustomFinalOrderBy);
                }
                else if (_ds._isFromArchiveEventsSpecific)//alarms on transaction screen
                    dSet = ClientData.GetPagedQueryResultSet(ref totalCount, this.PageSize, iPage,
                    _ds._pagedQueryString, _ds._whereQueryString, _ds._isLiveEvents, _ds._altDB, _ds._server, _ds._database);
                else
                    dSet = ClientData.GetLiveEventPagedQueryResultSet(ref totalCount, this.PageSize, iPage, _ds._pagedQueryString, _ds._whereQueryString);
            }
            else if (_ds._isFromConfigSpecific)
            {
                if (String.IsNullOrEmpty(_ds.CustomOrderBy) && String.IsNullOrEmpty(_ds.CustomFinalOrderBy))
                    dSet = ClientData.GetPagedQueryResultSet(ref totalCount, this.PageSize, iPage,
                    _ds._pagedQueryString, _ds._whereQueryString, _ds._altDB, _ds._server, _ds._database);
                else
                    dSet = ClientData.GetPagedQueryResultSet(ref totalCount, this.PageSize, iPage,
                    _ds._pagedQueryString, _ds._whereQueryString, _ds._altDB, _ds._server, _ds._database, _ds.CustomOrderBy, _ds.CustomFinalOrderBy);
            }
            else
                dSet = ClientData.GetPagingResultSet(ref totalCount, this.PageSize, iPage,
                    _ds._orderByString, _ds._finalOrderByString, _ds._selectQueryString,
                    _ds._finalSelectQueryString, _ds._whereQueryString, _ds._tableQueryString,
                    _ds._objectIdString, _ds._isPartitioned);

            // A null set, a set with no table or a table with no rows all give an empty list
            // rather than null, so LoadItems still marks the page loaded.
            if (dSet == null || dSet.Tables.Count == 0 || dSet.Tables[0].Rows.Count == 0) return new List<PagedItemResult>();
            List<PagedItemResult> results = new List<PagedItemResult>();

            // Columns are read by position: 0 type, 1 id, 2 name, 3 and 4 keys, 5 modified time, 6
            // modifier, 7 partition flag, 8 enabled, 9 to 25 ItemField1 to ItemField17. Columns 0
            // to 8 must exist; from column 9 on, FldCount decides whether a field is read or left
            // empty or false.
            int FldCount = dSet.Tables[0].Columns.Count;
            // Column 7 may be bool or numeric; its type is checked once per page rather than once
            // per row.
            bool isPartitionedFld7IsBoolean = FldCount > 7 && dSet.Tables[0].Columns[7].DataType == typeof(System.Boolean);
            // Records the header of the name column on the data set; each download overwrites it.
            _ds.ItemNameColumnName = dSet.Tables[0].Columns[2].ColumnName;
            PagedItemResult pir_temp;

            foreach (DataRow dr in dSet.Tables[0].Rows)
            {
                // Each row is converted inside its own try, so a row that fails any conversion is
                // dropped without notice and the rest of the page is still returned.
                try
                {
                    Guid fldGuid = System.Guid.Empty;                    
                    // Column 1 is converted through its string form, so both Guid and text columns
                    // are accepted; a null column leaves Guid.Empty.
                    if (!dr.IsNull(1)) { GuidConverter guidConv = new GuidConverter();

                        fldGuid = (Guid)guidConv.ConvertFromString(Convert.ToString(dr[1])); }

                    pir_temp = new PagedItemResult(dr.IsNull(0) ? 0 : Convert.ToInt32(dr[0]),    //object type
                        fldGuid,                                                                 // caobjectid
                        dr.IsNull(2) ? string.Empty : Convert.ToString(dr[2]));                  // objName

                    pir_temp.KeyValue1 = dr.IsNull(3) ? 0 : Convert.ToInt32(dr[3]);//it's dbsvr, keyvalue1            
                    pir_temp.KeyValue2 = dr.IsNull(4) ? 0 : Convert.ToInt64(dr[4]);//it's timestamp, keyvalue2   
                    pir_temp.LastModified = dr.IsNull(5) ? DateTime.MinValue : Convert.ToDateTime(dr[5]);
                    // A Guid in column 6 is an operator id, resolved to a name using the row's
                    // "Arch" column, which must then exist. A DBNull value is not a Guid, so it
                    // takes the else branch and yields an empty string.
                    if (dr[6].GetType() == typeof(System.Guid))
                    {
                        pir_temp.LastModifiedBy = dr.IsNull(6) ? string.Empty : GetLocalOperatorName((Guid)dr[6], Convert.ToInt32(dr["Arch"]));
                    }
                    else
                    {
                        pir_temp.LastModifiedBy = dr.IsNull(6) ? string.Empty : Convert.ToString(dr[6]);
                    }
                    // Null counts as true. A numeric value counts as true only when above zero, so
                    // 3 gives true while 0 and -1 give false.
                    pir_temp.IsInUserPartition = dr.IsNull(7) ? true : (isPartitionedFld7IsBoolean) ? Convert.ToBoolean(dr[7]) : Convert.ToInt32(dr[7]) > 0;
                    pir_temp.IsEnabled = (dr.IsNull(8) ? false : Convert.ToBoolean(dr[8]));

                    // ItemField1 to ItemField7 go through FormatDateFields in short-date mode;
                    // ItemField8 onward keep the full text.
                    pir_temp.ItemField1 = FldCount > 9 ? (dr.IsNull(9) ? string.Empty : FormatDateFields(dr[9])) : string.Empty;
                    pir_temp.ItemField2 = FldCount > 10 ? (dr.IsNull(10) ? string.Empty : FormatDateFields(dr[10])) : string.Empty;
                    pir_temp.ItemField3 = FldCount > 11 ? (dr.IsNull(11) ? string.Empty : FormatDateFields(dr[11])) : string.Empty;
                    pir_temp.ItemField4 = FldCount > 12 ? (dr.IsNull(12) ? string.Empty : FormatDateFields(dr[12])) : string.Empty;
                    pir_temp.ItemField5 = FldCount > 13 ? (dr.IsNull(13) ? string.Empty : FormatDateFields(dr[13])) : string.Empty;
                    pir_temp.ItemField6 = FldCount > 14 ? (dr.IsNull(14) ? string.Empty : FormatDateFields(dr[14])) : string.Empty;
                    pir_temp.ItemField7 = FldCount > 15 ? (dr.IsNull(15) ? string.Empty : FormatDateFields(dr[15])) : string.Empty;
                    pir_temp.ItemField8 = FldCount > 16 ? (dr.IsNull(16) ? string.Empty : FormatDateFields(dr[16], true)) : string.Empty;
                    pir_temp.ItemField9 = FldCount > 17 ? (dr.IsNull(17) ? string.Empty : FormatDateFields(dr[17], true)) : string.Empty;
                    pir_temp.ItemField10 = FldCount > 18 ? (dr.IsNull(18) ? string.Empty : FormatDateFields(dr[18], true)) : string.Empty;
                    pir_temp.ItemField11 = FldCount > 19 ? (dr.IsNull(19) ? string.Empty : FormatDateFields(dr[19], true)) : string.Empty;
                    // The bool fields use Convert.ToBoolean and fall back to false when the column
                    // is null or absent.
                    pir_temp.ItemField12 = FldCount > 20 ? (dr.IsNull(20) ? false : Convert.ToBoolean(dr[20])) : false;
                    pir_temp.ItemField13 = FldCount > 21 ? (dr.IsNull(21) ? string.Empty : FormatDateFields(dr[21], true)) : string.Empty;
                    pir_temp.ItemField14 = FldCount > 22 ? (dr.IsNull(22) ? false : Convert.ToBoolean(dr[22])) : false;
                    pir_temp.ItemField15 = FldCount > 23 ? (dr.IsNull(23) ? string.Empty : FormatDateFields(dr[23], true)) : string.Empty;
                    pir_temp.ItemField16 = FldCount > 24 ? (dr.IsNull(24) ? false : Convert.ToBoolean(dr[24])) : false;
                    pir_temp.ItemField17 = FldCount > 25 ? (dr.IsNull(25) ? string.Empty : FormatDateFields(dr[25], true)) : string.Empty;

                    results.Add(pir_temp);
                }
                catch (Exception)
                {
                }
            }

            return results;
        }

        /// <summary>
        /// Looks up an operator's name, loading the name table the first time it is needed. If that
        /// load finds no data, the field stays null and the next call tries again. The second
        /// column of the first matching row is returned; with no match or no table, the localized
        /// String_Unseen text is returned.
        /// </summary>
        private string GetLocalOperatorName(Guid operatorid)
        {
            if (allOperName == null)
            {
                DataSet ds = ClientData.GetAllOperatorNames();
                if (ds.GotData()) allOperName = ds.Tables[0];
            }

            if (allOperName != null)
            {
                DataRow[] drs = allOperName.Select("OperatorID='" + operatorid + "'");

                if (drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        return drs[i][1].ToString();
                    }
                }
            }

            return LanguageLoader.GetText("String_Unseen");
        }

        private string GetLocalOperatorName(Guid operatorid, int Arch)
        {
            // Only the low four bits of Arch choose the case, so Arch 0x23 is treated as 3.
            // Auto-acknowledged entries skip the name lookup, and SetCAT entries get the localized
            // un-acknowledged prefix, a space and the name.
            switch ((Arch & 0xf))
            {
                case (int)ArchiveActionCode.ArchivePAAutoAck:
                    return LanguageLoader.GetText("String_AutoAcked");
                case (int)ArchiveActionCode.ArchiveSetCAT:
                    return LanguageLoader.GetText("String_UnAckedBy") + " " + GetLocalOperatorName(operatorid);
                default:
                    return GetLocalOperatorName(operatorid);
            }
        }

        /// <summary>
        /// Downloads CurrentPage and then advances it; because DownloadPage adds one, CurrentPage 1
        /// requests page 2.
        /// </summary>
        private List<PagedItemResult> DownloadNextPage()
        {
            List<PagedItemResult> results = DownloadPage(_currentPage);
            _currentPage++;
            return results;
        }

        /// <summary>
        /// Short-date overload, used for ItemField1 to ItemField7.
        /// </summary>
        private static string FormatDateFields(object pValue)
        {
            return FormatDateFields(pValue, false);
        }

        /// <summary>
        /// A value whose string form is longer than nine characters and parses as a DateTime in the
        /// current culture becomes a short date, unless allowLongDate is set. Any other value, and
        /// every value when allowLongDate is true, comes back as its plain ToString text. For
        /// example, "12345" has fewer than ten characters and is returned without a parse attempt.
        /// </summary>
        private static string FormatDateFields(object pValue, bool allowLongDate)
        {
            string strTmp = pValue.ToString();
            DateTime dtTmp = DateTime.MinValue;
            if ((strTmp.Length > 9) &&
                        (DateTime.TryParse(pValue.ToString(), out dtTmp)))
            {
                if (!allowLongDate)
                    strTmp = dtTmp.ToShortDateString();
            }
            return strTmp;
        }

        private void FireDownloadStarted()
        {
            // InDownload is set before DownloadStarted is raised, so handlers already see it as
            // true.
            this._inDownload = true;
            if (DownloadStarted != null)
                DownloadStarted(this, new EventArgs());
        }

        private void FireDownloadEnded()
        {
            // InDownload is cleared before DownloadEnded is raised, so handlers already see it as
            // false.
            this._inDownload = false;
            if (DownloadEnded != null)
                DownloadEnded(this, new EventArgs());
        }


        /// <summary>
        /// 0-based access to page objects, where index 0 holds PageNum 1; an index outside 0 to
        /// PageCount - 1 returns null instead of throwing.
        /// </summary>
        public PagedItemPageResultList this[int index]
        {
            get
            {
                if (index < 0 || index >= _pages.Count) return null;
                return _pages[index];
            }
        }
    }
}
