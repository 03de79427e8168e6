using System;

namespace VelriRex.KnownObjects
{
	#region "EventCats"

	/// <summary>
	/// The values are explicit and not contiguous, and declaration order is not numeric order: 24
	/// to 26 come after 30 to 33, and 47 comes after 99. Never rely on position or ordinal
	/// sequence.
	/// </summary>
	public enum EventCats
	{
		CatCard = 0,
		CatInp = 1,
		CatRel = 2,
		CatLnk = 3,
		CatPnl = 4,
		CatRdr = 5,
		CatHasMap = 6,
		CatUnknown = 7,
		CatTag = 8,
		CatSnapShot = 9,
		CatAlp = 10,
		CatCwm = 11,
		CatSystem = 12,
		CatApbArea = 13,
		CatAreaLockdown = 14,
		CatThreatLevel = 15,
        /// <summary>
        /// 30 to 33 and CatWLock 47 equal the DeviceType and EventClassCategoryDefs numbers for the
        /// same hardware. A change here does not carry over to them.
        /// </summary>
        CatTELRATIXPanel = 30,
        CatTELRATIXArea = 31,
        CatTELRATIXZone = 32,
        CatTELRATIXRelay = 33,

		CatLockdown = 24,
		CatFirstIn = 25,
		CatALPUnDo = 26,

		CatAll = 99,
        CatWLock = 47,
        // The API's names for the same categories (003).
        defaultcat = CatAll,
        Telratix911 = CatTELRATIXPanel,
        TelratixArea = CatTELRATIXArea,
        TelratixZone = CatTELRATIXZone,
        TelratixRelay = CatTELRATIXRelay,
        // The web client's status page's names for the same categories (063/064).
        AllDevices = CatAll,
        Panels = CatPnl,
        Doors = CatRdr,
        Relays = CatRel,
        Links = CatLnk,
        ActivityLinks = CatAlp,
        // The alarm panels' event categories of the web client's status hub; no file gives their
        // numbers, so they take the next free ones.
        UnknownCategory = 16,
        Communications = 17,
        FireActivity = 18,
        Miscellaneous = 19,
        SecurityActivity = 20,
        EmergencyCommunications = 21,
        ClosingReport = 22,
        // The scripting wizard's and schedule's device codes (057, 074); no file gives their
        // numbers, so they take the next ones after CatAll. The schedule's Category_Counter is the
        // wizard's CategoryCounters.
        EventClass31 = 100,
        AlarmPanel = 101,
        Restoral = 102,
        CategoryCounters = 103,
        EventClass = 104,
        Audit = 105,
        Telratix4820 = 106,
        MaglockReleay = 107,
        LiveEventServerConnection = 108,
        DSC800 = 109,
        Unlock = 110,
        Activity_Changed = 111,
        Unlock_Request_Denied = 112,
        TelratixMonitoringServerAuditMessages = 113,
        Category_Counter = CategoryCounters
    }

	#endregion

	#region "APBType"

	/// <summary>
	/// ApbNone and ApbArea are 4 and 16, not the next numbers after 1.
	/// </summary>
	public enum APBType
	{
		ApbIn = 0,
		ApbOut = 1,
		ApbNone = 4,
		ApbArea = 16
	}

	#endregion

	#region EventQueryType

	public enum EventQueryType
	{
		None = 0,
		ShowThisEvents = 1,
		ShowThisEventsBadge = 2,
		AutoAckedEvents = 3
	}

	#endregion

	#region "HexField"

	public enum HexField
	{
		#region "Field Options"

		/// <summary>
		/// FacilN equals N minus 1, so Facil1 is 0 and Facil10 is 9, and Facility follows at 10.
		/// </summary>
		Facil1 = 0,
		Facil2 = 1,
		Facil3 = 2,
		Facil4 = 3,
		Facil5 = 4,
		Facil6 = 5,
		Facil7 = 6,
		Facil8 = 7,
		Facil9 = 8,
		Facil10 = 9,
		Facility = 10
		#endregion
	}

	#endregion

	#region "DeviceType"

	/// <summary>
	/// Same member names as GroupType but different numbers: here Relay is 2 and Door is 5. Convert
	/// between the two by name, never by cast.
	/// </summary>
	public enum DeviceType
	{
		None = 0,
		Relay = 2,
		Input = 1,
		Link = 3,
		Panel = 4,
		Door = 5,
		Com = 6,
		Map = 7,
		CatCounter = 8,
		System = 9,
		Alp = 10,
		Lockdown = 13,
		ThreatLevel = 15,
		// ZENMEZO Panel Type
		TelratixPanel = 30,
		// ZENMEZO Panel Type
		TelratixArea = 31,
		// ZENMEZO Panel Type
		TelratixZone = 32,
		// ZENMEZO Panel Type
		TelratixRelay = 33,
        // Wireless Lock Type
        WLServer = 45,
        // Wireless Lock Type
        Lock = 47,
        FacilityMap = 50,
        Camera = 51
    }

	#endregion

	#region "GroupType"

	/// <summary>
	/// Door is 2 and Relay is 3 here, while DeviceType uses 5 and 2.
	/// </summary>
	[Serializable()]
	[CLSCompliant(true)]
	public enum GroupType
	{
		None = 0,
		Input = 1,
		Door = 2,
		Relay = 3
	}

	#endregion

	#region "BasicEditorType"

	public enum BasicEditorType
	{
		Standalone = 0,
		Administration = 1,
		Hardware = 2,
		Events = 3
	}

	#endregion

	#region "DaysOfWeek"

	/// <summary>
	/// Monday is 1, unlike System.DayOfWeek where Sunday is 0. HOL, at 8, has no DayOfWeek
	/// counterpart.
	/// </summary>
	public enum DaysOfWeek
	{
		MON = 1,
		TUE = 2,
		WED = 3,
		THU = 4,
		FRI = 5,
		SAT = 6,
		SUN = 7,
		HOL = 8
	}

	#endregion

	#region "EditType"

	public enum EditType
	{
		Insert = 0,
		Delete = 1,
		Update = 2,
		Unknown = 3,
		Refresh = 4,
		// The current object is put back into a paged list after a refresh (PluginGridNoNameTabBase.DoRefresh).
		ReinsertObject = 5
	}

	#endregion

	#region "BatchModifyType"

	public enum BatchModifyType
	{
		CreateAndModify = 0,
		CreateNewOnly = 1,
		ModifyExisting = 2,
		DeleteExisting = 3,
		// The names the batch modify handlers use.
		// Update inserts the missing badges and changes the existing ones; UpdateClearance only changes them.
		Add = CreateNewOnly,
		Update = CreateAndModify,
		Delete = DeleteExisting,
		UpdateClearance = ModifyExisting,
		AddEnabled = 5,
		TransferBadge = 6,
		AccessGroup = 7,
		Change = 8,
		None = -1
	}

	#endregion

	#region "ArchiveType"

	public enum ArchiveType
	{
		/// <summary>
		/// The lower-case "none" means a case-sensitive Enum.Parse needs "none", not "None".
		/// </summary>
		none = 0,
		All = 1,
		AccessGroups = 2,
		AlertResponses = 3,
		BadgeFormats = 4,
		FacilityCodes = 5,
		Partitions = 6,
		Hardware = 7,
		TimeSchedules = 8,
		Operators = 9,
		Maps = 10,
		SystemSettings = 11,
		PersonnelRecords = 12,
		DVRConfiguration = 13,
		BelmeTro = 14,
		ScriptingData = 15
	}

	#endregion

	#region "ClientAppType"

	public enum ClientAppType
	{
		Gui = 0,
		Zenmezo = 1,
		EventProcessingUtility = 2,
		AlertGenerator = 3,
		Other = 4,
		Web = 5,
		Mapping = 6,
        BelmeTro = 7,
		Scripting= 8,
        Wireless = 9,
        // The names the other programs and services use.
        AccessControl, CAAlarm, CAPort, CASDAL, DynamicMapping, HardwareCommunicationServer,
        QMT, ScriptingService, SmartClient, TELRATIX_STORE, WebClient, WirelessAlert,
        WirelessWorkstation, WorkstationApplication,
        // The communications server (031-033) is the server configurator that attaches its callbacks (ClientData).
        ServerConfigurator = HardwareCommunicationServer,
        // The wireless-lock server (068) attaches its callbacks as the communications server does.
        WirelessSocketServer = ServerConfigurator,
        // The two that attach callbacks get their callback channel (ClientData.RegisterChannel) under these names:
        // the workstation ("CA4K tool", port + 1) and the communications or wireless-lock server (port + 2).
        CardAccess = WorkstationApplication, LivunaConfigTool = ServerConfigurator
    }

	#endregion	

	#region "ClientAppDisplayType"

	public enum ClientAppDisplayType
	{
		Obmelor = 0,
		Legacy = 1,
		// The display choices the workstation offers. Landscape (Access Groups) and Live (Script Scheduler) are the grid display
		// that Personnel names GridParts: in each, a screen takes the selected record's keys from its grid.
		Auto, Full, GridParts, Landscape = GridParts, Live = GridParts, Portrait = GridParts + 3, Window
	}

	#endregion	

	#region "EventClassCategoryDefs"

	/// <summary>
	/// 9, 16 to 24 and 26 to 28 are unused. 30 to 33 and 47 match the EventCats and DeviceType
	/// codes.
	/// </summary>
	public enum EventClassCategoryDefs
	{
        AllEvents = 0,
        ComServerPortEvents = 1,
		BadgeEvents = 2,
		BadgeTagEvents = 3,
        PANELEvents = 4,
        DOOREvents = 5,
        INPUTEvents = 6,
        RelayEvents = 7,
        LinkEvents = 8,    
		PANELDownloadEvents = 10,
		ActivityLinksEvents = 11,
		CategoryCounterEvents = 12,
		AreaLockEvents = 13,
		APBAreaEvents = 14,
		ThreatLevelEvents = 15,
		ScriptingEvents = 25,
         // ZENMEZO Events
        TELRATIXServerPortEvents = 29,
        TELRATIXPanelEvents = 30,
        TELRATIXAreaEvents = 31,
        TELRATIXZoneEvents = 32,
        TELRATIXRelayEvents = 33,
        AlarmShuntEvent = 34,
        
        // Wireless Lock Events 
        WirelessLocks =45,
        LOCKDownloadEvents = 46,
        LOCKEvents = 47
    }

	#endregion	

	#region "APBAreas"

	public enum ApbAreas
	{
		AreaNo = 0,
		Description = 1,
		ParentArea = 2,
		ObjectId = 3,
		LastUpdated = 4
	}

	#endregion

    #region "ZenmezoComType"

    public enum ZenmezoComType
	{
        BasicCable = 0,
        BasicLan = 1,
        PolCable = 2,
        PolModem = 3,
        PolLan = 4,
        PolLanNot = 5
	}

	#endregion	

	#region "ZenmezoManufacturer"

	public enum ZenmezoManufacturer
	{
		None = 0,
		SolvetraPanel = 1,
		AlarmLock = 2
	}

	#endregion

	#region "ZenmezoHardware"

	/// <summary>
	/// Panel models run 1 to 18, then WirelessLock jumps to 101.
	/// </summary>
	public enum ZenmezoHardware
	{
		None = 0,
		Microterm = 1,
		Miniterm = 2,
		Super2 = 3,
		Smarterm = 4,
		OldSuper4 = 5,
		TurboSuper4 = 6,
		OldSuper = 7,
		TurboSuper = 8,
		SuperPlus = 9,
		SuperPlus4 = 10,
		Accelerator = 11,
		Accelerator4 = 12,
		Accelaterm = 13,
		Accelaterm8 = 14,
		Accelaterm8CL = 15,
		AccelatermCL = 16,
		SingleDoor = 17,
		SingleDoorCL = 18,
        WirelessLock = 101,
    }

	#endregion

	#region "ZenmezoDevStatus"

	public enum ZenmezoDevStatus
	{
		DoorStatus = 0,
		InputStatus = 1,
		RelayStatus = 2,
		/// <summary>
		/// 3 is skipped, so PanelStatus is 4.
		/// </summary>
		PanelStatus = 4,
	}

	#endregion

    #region "FieldSecurityLevel"

    public enum FieldSecurityLevel
    {
        FullAccess = 0,
        ReadOnly = 1,
        Hidden = 2,
        // The input page's name for the screen level that keeps an existing item from being saved: 5, as the other
        // editor pages number it (SecurityLevels.LockedWithToolbar, ScreenSecurityLevel.CreateOnly); 3 is a screen's full access.
        NoAccess = 5
    }

    #endregion

    #region "CriteriaType"

    public enum CriteriaType
    {
        None = 0,
        Info = 1,
        Detail = 2,
        Event = 3,
    }

    #endregion
}
