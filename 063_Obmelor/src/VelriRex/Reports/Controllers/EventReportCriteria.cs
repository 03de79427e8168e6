/*
 * Holds the filter settings for an event report as plain properties: date and hour ranges, badge
 * range and name, device selection, facility and several flags. AddEvents registers a list of
 * status codes for each category. Nothing in the class validates or combines these values. Callers
 * set what they need and a consumer reads the properties afterwards.
 */
using System;
using System.Collections;

namespace VelriRex.Reports.Controllers
{
    public class EventReportCriteria
    {
        #region Constructor

        public EventReportCriteria()
        {
            // The map starts empty so that AddEvents can call ContainsKey on the first call
            // without a null check.
            categoryWiseEvents = new Hashtable();
        }
        #endregion

        /// <summary>
        /// Keys are category IDs and values are the status arrays as passed. A second call for the
        /// same category replaces the earlier array rather than merging. For example, AddEvents(3,
        /// 1, 2) followed by AddEvents(3, 5) leaves category 3 mapped to {5}. Calling with no
        /// statuses stores an empty array.
        /// </summary>
        public void AddEvents(int categoryID, params int[] status)
        {
            // Hashtable.Add throws ArgumentException on a key that is already present, so an
            // existing key is overwritten through the indexer instead.
            if (categoryWiseEvents.ContainsKey(categoryID))
                categoryWiseEvents[categoryID] = status;
            else
                categoryWiseEvents.Add(categoryID, status);
        }

        #region Public Properties

        public int EventReportType
        {
            get
            { return eventReportType; }
            set
            { eventReportType = value; }
        }

        /// <summary>
        /// Returns the same Hashtable instance that AddEvents writes to. Assigning it replaces the
        /// whole category map, including any entries added earlier.
        /// </summary>
        public Hashtable CategoryWiseEvents
        {
            get
            { return categoryWiseEvents; }
            set
            { categoryWiseEvents = value; }
        }

        public bool EventPhotos
        {
            get
            { return eventPhotos; }
            set
            { eventPhotos = value; }
        }

        public bool ShowTracked
        {
            get
            { return showTracked; }
            set
            { showTracked = value; }
        }

        public int SearchCriteria
        {
            get { return searchCriteria; }
            set { searchCriteria = value; }
        }

        public DateTime FromDate
        {
            get { return fromDate; }
            set { fromDate = value; }
        }

        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }


        public int FromHour
        {
            get { return fromHour; }
            set { fromHour = value; }
        }

        public int ToHour
        {
            get { return toHour; }
            set { toHour = value; }
        }

        public bool IsContiguous
        {
            get { return isContiguous; }
            set { isContiguous = value; }
        }

        public bool ShowAlertResponse
        {
            get { return showAlertResponse; }
            set { showAlertResponse = value; }
        }

        public string DeviceType
        {
            get { return deviceType; }
            set
            {
                deviceType = value;
            }
        }


        /// <summary>
        /// The array reference is stored, not copied, so later changes to the caller's array show
        /// through this property.
        /// </summary>
        public string[] SelectedDevice
        {
            get { return selectedDevice; }
            set
            {
                selectedDevice = value;
            }
        }

        public bool HasVehicleTag
        {
            get { return hasVehicleTag; }
            set
            { hasVehicleTag = value; }
        }

        public int BadgeFrom
        {
            get { return badgeFrom; }
            set { badgeFrom = value; }
        }

        public int BadgeTo
        {
            get { return badgeTo; }
            set { badgeTo = value; }
        }

        public string BadgeName
        {
            get { return badgeName; }
            set { badgeName = value; }
        }

        public bool MatchEventRecord
        {
            get { return matchEventRecord; }
            set { matchEventRecord = value; }
        }

        public int FacilityNo
        {
            get { return facilityNo; }
            set { facilityNo = value; }
        }

        public string BadgeAdvanceSearch
        {
            get { return badgeAdvanceSearch; }
            set { badgeAdvanceSearch = value; }
        }

        #endregion

        #region Private Variables
        private int eventReportType;

        private Hashtable categoryWiseEvents;

        private bool eventPhotos;

        private bool showTracked;

        /// <summary>
        /// An instance left untouched reports -1 here rather than 0. The same holds for badgeFrom,
        /// badgeTo and facilityNo.
        /// </summary>
        private int searchCriteria = -1;

        /// <summary>
        /// Both dates start at DateTime.MinValue, which is also DateTime's own default value.
        /// </summary>
        private DateTime fromDate = DateTime.MinValue;

        private DateTime toDate = DateTime.MinValue;

        /// <summary>
        /// The hours start at 0 and are never range-checked, so any int is accepted.
        /// </summary>
        private int fromHour;

        private int toHour;

        private bool isContiguous;

        private bool showAlertResponse;

        private string deviceType;

        private string[] selectedDevice;

        private bool hasVehicleTag;

        private int badgeFrom = -1;

        private int badgeTo = -1;

        private string badgeName;

        private bool matchEventRecord;

        private int facilityNo = -1;

        private string badgeAdvanceSearch;
        #endregion Private Variables
    }
}
