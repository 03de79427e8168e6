using System;

namespace VelriRex.Plugin.Interface
{
    /// <summary>A message from a plug-in to the shell (and, with NotifyPlugins, to the other plug-ins).</summary>
    public class ShellNotifyEventArgs : EventArgs
    {
        public string ShellNotify { get; set; }
        public string ItemString { get; set; }
        public bool NotifyPlugins { get; set; }
    }

    /// <summary>A plug-in asks the shell to show one of its screens.</summary>
    public class ScreenDisplayNeededEventArgs : EventArgs
    {
        public ScreenDisplayNeededEventArgs(string screenKey, PopupDisplayType popupDisplay)
        {
            ScreenKey = screenKey;
            PopupDisplay = popupDisplay;
        }

        public ScreenDisplayNeededEventArgs(string screenKey, PopupDisplayType popupDisplay, string filterStr)
            : this(screenKey, popupDisplay)
        {
            FilterStr = filterStr;
        }

        public ScreenDisplayNeededEventArgs(string screenKey, PopupDisplayType popupDisplay, int securityLevel)
            : this(screenKey, popupDisplay)
        {
            SecurityLevel = securityLevel;
        }

        public string ScreenKey { get; private set; }
        public PopupDisplayType PopupDisplay { get; private set; }
        public string FilterStr { get; private set; }
        public int SecurityLevel { get; private set; }
    }

    /// <summary>Enables, disables or hides a shell menu item; a caption key or text may replace its caption.</summary>
    public class ShellMenuItemDisplayStateChangeEventArgs : EventArgs
    {
        public ShellMenuItemDisplayStateChangeEventArgs(string menuItemKey, MenuItemDisplayState displayState)
            : this(menuItemKey, displayState, 0)
        {
        }

        public ShellMenuItemDisplayStateChangeEventArgs(string menuItemKey, MenuItemDisplayState displayState, int securityLevel)
        {
            MenuItemKey = menuItemKey;
            DisplayState = displayState;
            SecurityLevel = securityLevel;
        }

        public string MenuItemKey { get; private set; }
        public MenuItemDisplayState DisplayState { get; private set; }
        public int SecurityLevel { get; private set; }
        public string CaptionKey { get; set; }
        public string HardCodedCaption { get; set; }
    }

    public class SearchEventArgs : EventArgs
    {
    }

    /// <summary>Items of a table changed; the shell passes it to every open editor.</summary>
    public class ItemsChangedEventArgs : EventArgs
    {
        public enum ChangeType { ParentChanged }

        public ItemsChangedEventArgs(ChangeType change, string tableName)
        {
            Change = change;
            TableName = tableName;
        }

        public ChangeType Change { get; private set; }
        public string TableName { get; private set; }
    }

    /// <summary>Asks for the usage and conflicts of a reader's access groups.</summary>
    public class ShowAGUsageEventArgs : EventArgs
    {
        public ShowAGUsageEventArgs(string objectTypeKey, string itemObjectId, int pnlNo, int rdrNo, string readerName)
        {
            ObjectTypeKey = objectTypeKey;
            ItemObjectId = itemObjectId;
            PnlNo = pnlNo;
            RdrNo = rdrNo;
            ReaderName = readerName;
        }

        public string ObjectTypeKey { get; private set; }
        public string ItemObjectId { get; private set; }
        public int PnlNo { get; private set; }
        public int RdrNo { get; private set; }
        public string ReaderName { get; private set; }
    }

    /// <summary>Asks for the access list of a badge holder's access group, or of a device (isAlart).</summary>
    public class ShowUGAccessGroupListAgrs : EventArgs
    {
        public ShowUGAccessGroupListAgrs(int agrpNo, string agrpName, long badgeNo, int facility, string badgeName, bool isAlart, int catNo, int pnlNo, int deviceNo)
        {
            AgrpNo = agrpNo;
            AgrpName = agrpName;
            BadgeNo = badgeNo;
            Facility = facility;
            BadgeName = badgeName;
            this.isAlart = isAlart;
            CatNo = catNo;
            PnlNo = pnlNo;
            DeviceNo = deviceNo;
        }

        public int AgrpNo { get; private set; }
        public string AgrpName { get; private set; }
        public long BadgeNo { get; private set; }
        public int Facility { get; private set; }
        public string BadgeName { get; private set; }
        public bool isAlart { get; private set; }
        public int CatNo { get; private set; }
        public int PnlNo { get; private set; }
        public int DeviceNo { get; private set; }
    }

    /// <summary>Asks for the events of a badge or a device.</summary>
    public class ShowUsageEventArgs : EventArgs
    {
        public ShowUsageEventArgs(string showEventType, long badge, int facility, int pnlNo, int deviceNo)
        {
            ShowEventType = showEventType;
            Badge = badge;
            Facility = facility;
            PnlNo = pnlNo;
            DeviceNo = deviceNo;
        }

        public string ShowEventType { get; private set; }
        public long Badge { get; private set; }
        public int Facility { get; private set; }
        public int PnlNo { get; private set; }
        public int DeviceNo { get; private set; }
    }

    /// <summary>Asks for the chart of a time schedule.</summary>
    public class ShowTimeScheduleEventArgs : EventArgs
    {
        public ShowTimeScheduleEventArgs(int tzId)
        {
            TzId = tzId;
        }

        public int TzId { get; private set; }
    }

    /// <summary>Asks for the manual control screen of a device (category, panel and device number).</summary>
    public class ManualControlEventArgs : EventArgs
    {
        public ManualControlEventArgs(int cat, int pnlNo, int deviceNo)
        {
            Cat = cat;
            PnlNo = pnlNo;
            DeviceNo = deviceNo;
        }

        public int Cat { get; private set; }
        public int PnlNo { get; private set; }
        public int DeviceNo { get; private set; }
    }

    /// <summary>
    /// Asks the shell to open the record of an event: its category, status, object id, badge and
    /// facility, and whether it names the event's location (on panel PnlRef).
    /// </summary>
    public class ViewRecordEventArgs : EventArgs
    {
        public ViewRecordEventArgs(int cat, string objectId)
        {
            Cat = cat;
            ObjectId = objectId;
        }

        public ViewRecordEventArgs(int cat, string objectId, int pnlRef)
            : this(cat, objectId)
        {
            PnlRef = pnlRef;
        }

        public ViewRecordEventArgs(int cat, int status, string objectId, long badge, int facility, bool isLocation, int pnlRef)
            : this(cat, objectId, pnlRef)
        {
            Status = status;
            Badge = badge;
            Facility = facility;
            IsLocation = isLocation;
        }

        public int Cat { get; private set; }
        public int Status { get; private set; }
        public string ObjectId { get; private set; }
        public long Badge { get; private set; }
        public int Facility { get; private set; }
        public bool IsLocation { get; private set; }
        public int PnlRef { get; private set; }
        public int AreaNo { get; set; }
        public string Filter { get; set; }
    }

    public class PendingAlertCountChangeEventArgs : EventArgs
    {
        public PendingAlertCountChangeEventArgs(int pendingAlertCount)
        {
            PendingAlertCount = pendingAlertCount;
        }

        public int PendingAlertCount { get; private set; }
    }
}
