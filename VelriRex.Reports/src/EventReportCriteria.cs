/*
 * Holds the settings for one event report as plain get/set properties, plus a table of event
 * statuses grouped by category. Most properties only store and return their value, with no checks
 * on ranges or consistency between pairs such as FromDate/ToDate or BadgeFrom/BadgeTo. The
 * category table is filled through AddEvents, which replaces a category's statuses, or AddEvents2,
 * which merges new statuses into those already stored. The two methods can be mixed on the same
 * instance, since both read and write the same table.
 */
using System;
using System.Collections;
using System.Linq;


namespace VelriRex.Reports
{
    public class EventReportCriteria
    {

        int eventReportType;
        /// <summary>
        /// SearchCriteria, BadgeFrom, BadgeTo and FacilityNo start at -1, and both dates start at
        /// DateTime.MinValue, rather than the type's zero value; all other fields start at zero,
        /// false or null.
        /// </summary>
        int searchCriteria = -1;
        /// <summary>
        /// Keys are boxed int category IDs and values are int[] status arrays, as stored by
        /// AddEvents and AddEvents2.
        /// </summary>
        Hashtable categoryWiseEvents;
        bool eventPhotos;
        bool showTracked;
        DateTime fromDate = DateTime.MinValue;
        DateTime toDate = DateTime.MinValue;
        int fromHour;
        int toHour;
        bool isContiguous;
        bool showAlertResponse;
        string deviceType;
        string[] selectedDevice;
        bool hasVehicleTag;
        long badgeFrom = -1L;
        long badgeTo = -1L;
        string badgeName;
        bool matchEventRecord;
        int facilityNo = -1;
        string badgeAdvanceSearch;
        bool isBadgePartition;
        public EventReportCriteria()
        {
            // Creating the table here lets AddEvents and AddEvents2 run on a new instance without
            // any setup.
            this.categoryWiseEvents = new Hashtable();
        }


        public int EventReportType
        {
            set
            {
                this.eventReportType = value;
            }
            get
            {
                return this.eventReportType;
            }
        }

        /// <summary>
        /// The setter swaps in a whole table, which the add methods then use; AddEvents2 casts
        /// existing values to int[], so a table set here must hold only int[] values for categories
        /// that AddEvents2 will merge into.
        /// </summary>
        public Hashtable CategoryWiseEvents
        {
            set
            {
                categoryWiseEvents = value;
            }
            get
            {
                return categoryWiseEvents;
            }
        }


        public bool EventPhotos
        {
            set
            {
                this.eventPhotos = value;
            }
            get
            {
                return this.eventPhotos;
            }
        }
        public bool ShowTracked
        {
            set
            {
                this.showTracked = value;
            }
            get
            {
                return this.showTracked;
            }
        }

        public int SearchCriteria
        {
            set
            {
                this.searchCriteria = value;
            }
            get
            {
                return this.searchCriteria;
            }
        }

        public DateTime FromDate
        {
            set
            {
                this.fromDate = value;
            }
            get
            {
                return this.fromDate;
            }
        }
        public DateTime ToDate
        {
            set
            {
                this.toDate = value;
            }
            get
            {
                return this.toDate;
            }
        }


        

        public int FromHour
        {
            set
            {
                this.fromHour = value;
            }
            get
            {
                return this.fromHour;
            }
        }

        public int ToHour
        {
            set
            {
                this.toHour = value;
            }
            get
            {
                return this.toHour;
            }
        }

        public bool IsContiguous
        {
            set
            {
                this.isContiguous = value;
            }
            get
            {
                return this.isContiguous;
            }
        }

        public bool ShowAlertResponse
        {
            set
            {
                this.showAlertResponse = value;
            }
            get
            {
                return this.showAlertResponse;
            }
        }
        public string DeviceType
        {
            set
            {
                this.deviceType = value;
            }
            get
            {
                return this.deviceType;
            }
        }
        /// <summary>
        /// The array reference itself is stored and returned, so changes to its elements are shared
        /// with the caller.
        /// </summary>
        public string[] SelectedDevice
        {
            set
            {
                this.selectedDevice = value;
            }
            get
            {
                return this.selectedDevice;
            }
        }

        public bool HasVehicleTag {
            set {
                this.hasVehicleTag = value;
            }
            get {
                return this.hasVehicleTag;
            }
        }
        public long BadgeFrom
        {
            set
            {
                this.badgeFrom = value;
            }
            get
            {
                return this.badgeFrom;
            }
        }

        public long BadgeTo
        {
            set
            {
                this.badgeTo = value;
            }
            get
            {
                return this.badgeTo;
            }
        }
        public string BadgeName
        {
            get
            {
                return this.badgeName;
            }
            set
            {
                this.badgeName = value;
            }
        }

        public bool MatchEventRecord
        {
            get
            {
                return matchEventRecord;
            }
            set
            {
                matchEventRecord = value;
            }
        }
        
       
        public int FacilityNo
        {
            get
            {
                return facilityNo;
            }
            set
            {
                facilityNo = value;
            }
        }
        public string BadgeAdvanceSearch
        {
            get
            {
                return badgeAdvanceSearch;
            }
            set
            {
                badgeAdvanceSearch = value;
            }
        }

        public bool IsBadgePartition
        {
            get { return isBadgePartition; }
            set { isBadgePartition = value; }
        }


        /// <summary>
        /// Stores status as the complete set for categoryID, dropping any earlier statuses for it;
        /// calling with no statuses stores an empty array.
        /// </summary>
        public void AddEvents(int categoryID, params int[] status)
        {
            // Hashtable.Add throws ArgumentException on an existing key, so an existing entry is
            // overwritten through the indexer instead.
            if (this.categoryWiseEvents.ContainsKey(categoryID))
            {
                this.categoryWiseEvents[categoryID] = status;
            }
            else
            {
                // The params array is stored by reference, so a caller that passes its own array
                // and later changes it also changes this entry.
                this.categoryWiseEvents.Add(categoryID, status);
            }
            
        }

        /// <summary>
        /// Merges status into the category's existing statuses instead of replacing them, or adds
        /// the category if it is new.
        /// </summary>
        public void AddEvents2(int categoryID, params int[] status)
        {
            if (this.categoryWiseEvents.ContainsKey(categoryID))
            {
                // With no statuses passed, an existing category keeps its current array unchanged.
                if(status.Length > 0)
                {
                    int[] temp = (int[])this.categoryWiseEvents[categoryID];
                    // Union keeps the first occurrence of each value in order, existing values
                    // first; for example, stored {1,2,2} merged with {2,3} gives {1,2,3}.
                    int[] sc = temp.Union(status).ToArray();
                    this.categoryWiseEvents[categoryID] = sc;
                }                
            }
            else
            {
                // A new category stores status as passed, duplicates included, and with no
                // statuses it stores an empty array.
                this.categoryWiseEvents.Add(categoryID, status);
            }
        }
    }
}
