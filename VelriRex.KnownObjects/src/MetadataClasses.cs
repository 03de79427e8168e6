/*
 * Serializable metadata for schedule and holiday changes, each carrying a panel number and a
 * download flag; ScheduleMetadata also holds the modified panel numbers and a badge-update flag.
 */
using System;
using System.Collections.Generic;

namespace VelriRex.KnownObjects
{
    [Serializable]
    public class ScheduleMetadata
    {
        /// <summary>
        /// The parameterless constructor lets MetadataSerializer, whose methods require new(),
        /// create this type; it leaves ModifiedPanels null.
        /// </summary>
        public ScheduleMetadata()
        { 
        
        }

        public ScheduleMetadata(List<int> pModifiedPanels, bool pDoNotUpdateBadgesAtPanels)
        {
            ModifiedPanels = pModifiedPanels;
            DoNotUpdateBadgesAtPanels = pDoNotUpdateBadgesAtPanels;
        }

        public int PanelNo
        {
            get;
            set;
        }
        
        public bool RequireDownload
        {
            get;
            set;
        }

        public List<int> ModifiedPanels
        {
            get;
            set;
        }

        public bool DoNotUpdateBadgesAtPanels
        {
            get;
            set;
        }
    }

    [Serializable]
    public class HolidayMetadata
    {
        public HolidayMetadata()
        { 

        }
        public int PanelNo
        {
            get;
            set;
        }

        public bool RequireDownload
        {
            get;
            set;
        }
    }
}
