using System;
using System.Linq;
using System.Data;
using VelriRex.Logging;
using VelriRex.Languages;
using VelriRex.Zenmezo.Miscellaneous;

namespace VelriRex.Zenmezo.SolvetraPolling.caPanelInfo
{
    /// <summary>
    ///     Class to hold current panel infromation.
    /// </summary>
    public class PanelInfo
    {
        private static readonly ILog Log = Logger.GetLogger<PanelInfo>();
        private int _rawType;
        private int _panelType;
        private bool _isLegacy;
        private int _panelMfgr;
        private int _maxXact;
        private byte _baud;
        private int _nodeId;
        private int _panelAddress;
        private int _defaultCalendar;
        private int _zoneid;
        private bool _noFail;
        private bool _degrade;
        private bool _intact;
        private bool _elevators;
        private int _maxReaders;
        private int _maxInputs;
        private int _maxRelays;
        private bool _enableAperio;

        /// <summary>
        ///     True if this panel is a Solvetra2800 or later panel, else false
        /// </summary>
        public bool Solvetra2800
        {
            get
            {
                // Only raw types 13, 16 and 18 count as Solvetra2800; 14, 15 and 17 map to the same
                // families in GetPanelInfo yet report false here.
                switch (_rawType)
                {
                    case 13:
                    case 16:
                    case 18:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        ///     Method to get panel information for the current panel
        /// </summary>
        /// <param name="ds">dataset to read panel data from</param>
        /// <returns>null on success, otherwise an error text</returns>
        public String GetPanelInfo(DataSet ds)
        {
            // A null dataset is reported as an error text rather than thrown, so callers must test
            // the returned string for null to detect success.
            if (ds is null)
            {
                return LanguageLoader.GetText("Zenmezo_ErrPanel");
            }
            try
            {
                // Baud is never read from the database; it is reset to 0 on every load.
                _baud = 0;
                // Every field comes from the first row of the first table, so an empty table
                // throws here and the catch turns it into an error text.
                _maxXact = (int)ds.Tables[0].Rows[0]["XactSize"];
                _nodeId = (int)ds.Tables[0].Rows[0]["Node"];
                _intact = (bool)ds.Tables[0].Rows[0]["Interactive"];
                _panelAddress = (int)ds.Tables[0].Rows[0]["Address"];
                _noFail = (bool)ds.Tables[0].Rows[0]["NoFail"];
                _degrade = (bool)ds.Tables[0].Rows[0]["DegradeMode"];
                _elevators = (bool)ds.Tables[0].Rows[0]["Elevators"];
                // DefaultCalendar is the only nullable column handled; a DBNull in any other cast
                // column throws InvalidCastException and fails the whole load.
                _defaultCalendar = ds.Tables[0].Rows[0].IsNull("DefaultCalendar") ? 0 : (int)ds.Tables[0].Rows[0]["DefaultCalendar"];
                _rawType = (int)ds.Tables[0].Rows[0]["PanelType"];
                _zoneid = (int)ds.Tables[0].Rows[0]["ZoneId"];
                // EnableAperio must be read before the type switch, because cases 13 to 18 choose
                // the Aperio ("CL") panel type from it.
                _enableAperio = Telratix.Common.MiscUtils.CheckBooleanNull("EnableAperio", ds.Tables[0].Rows[0]);
                // Four readers is the fallback when no panel type detail row exists; inputs and
                // relays then keep whatever values a previous call left.
                _maxReaders = 4;

                // The detail lookup is keyed by PnlNo, not by PanelType, so the limits follow the
                // individual panel record.
                var dtPanelTypeDetail = Cbl.ComServerBusinessLayer.GetPanelTypeDetail((int)ds.Tables[0].Rows[0]["PnlNo"]);
                if (Telratix.Common.MiscUtils.GotData(dtPanelTypeDetail))
                {
                    _maxReaders = (int)dtPanelTypeDetail.Tables[0].Rows[0]["MaxReaders"];
                    _maxInputs = (int)dtPanelTypeDetail.Tables[0].Rows[0]["MaxInputs"];
                    _maxRelays = (int)dtPanelTypeDetail.Tables[0].Rows[0]["MaxRelays"];
                }

                // Manufacturer defaults to 1 and only the wireless case changes it to 2.
                _panelMfgr = 1;
                // Maps the database panel type onto a protocol family; for example raw type 17
                // with EnableAperio true becomes PnlSingleDoorCL (8), and without it PnlSingleDoor
                // (7).
                switch (_rawType)
                {
                    case 1:
                    case 2:
                    case 4:
                        _panelType = (int)ZenmezoPanelType.PnlLegacy;
                        _isLegacy = true;
                        break;
                    case 3:
                        _panelType = (int)ZenmezoPanelType.PnlSuper2;
                        _isLegacy = false;
                        break;
                    case 5:
                    case 7:
                        _panelType = (int)ZenmezoPanelType.PnlSuper1;
                        _isLegacy = true;
                        break;
                    case 6:
                    case 8:
                    case 9:
                    case 10:
                        _panelType = (int)ZenmezoPanelType.PnlSuper;
                        _isLegacy = false;
                        break;
                    case 11:
                    case 12:
                        _panelType = (int)ZenmezoPanelType.PnlAccel;
                        _isLegacy = false;
                        break;
                    case 13: //Sage4+
                    case 14: //Executrol1+
                    case 15: //CyberSx
                    case 16: //EntryPoint] 
                        _panelType = (int)ZenmezoPanelType.PnlAccelaterm;
                        if(EnableAperio)
                            _panelType = (int)ZenmezoPanelType.PnlAccelatermCL;
                        _isLegacy = false;
                        break;
                    case 17: //DGP2600/2650 panel
                        _panelType = (int)ZenmezoPanelType.PnlSingleDoor;
                        if (EnableAperio)
                            _panelType = (int)ZenmezoPanelType.PnlSingleDoorCL;
                        _isLegacy = false;
                        break;
                    // Case 18 reaches the same result as case 17 with the test inverted: CL when
                    // Aperio is on, plain single door otherwise.
                    case 18: //DGP2400 panel
                        _panelType = (int)ZenmezoPanelType.PnlSingleDoorCL;
                        if (!EnableAperio)
                            _panelType = (int)ZenmezoPanelType.PnlSingleDoor;
                        _isLegacy = false;
                        break;
                    // The wireless raw type is matched by the enum value 101 itself, so the raw
                    // code and the family code must stay equal.
                    case (int)ZenmezoPanelType.PnlWireless:
                        // This branch leaves _isLegacy unchanged, so a wireless panel reports
                        // whatever IsLegacy value an earlier call set, false on a fresh instance.
                        _panelType = (int)ZenmezoPanelType.PnlWireless;
                        _panelMfgr = 2;
                        break;
                    // Unknown raw types are treated as a 64 byte Accelaterm rather than rejected.
                    default:
                        _panelType = (int)ZenmezoPanelType.PnlAccelaterm;
                        _isLegacy = false;
                        break;
                }

                // Null means success; any non-null return is a user-facing error message.
                return null;
            }
            catch (Exception e)
            {
                Log?.ErrorFormat("GetPanelInfo() Error: {0}", e);
                // The exception text is appended to the localized message, so the returned string
                // includes exception details.
                return LanguageLoader.GetText("Zenmezo_ErrPanel") + e;
            }
        }
        /// <summary>
        ///     @returns panel address
        /// </summary>
        public int PanelAddress => _panelAddress;
        /// <summary>
        ///     @returns panel type interpolated to one of the known panel types
        /// </summary>
        public int PanelType
        {
            get => _panelType;
            set => _panelType = value;
        }
        /// <summary>
        ///     @returns panel type as read from the database
        /// </summary>
        public int RawType => _rawType;
        /// <summary>
        ///     @returns current zone ID
        /// </summary>
        public int ZoneId
        {
            get => _zoneid;
            set => _zoneid = value;
        }
        /// <summary>
        ///     @returns panel manufacturer code
        /// </summary>
        public int PanelMfgr => _panelMfgr;
        public bool EnableAperio
        {
            get => _enableAperio;
            set => _enableAperio = value;
        }
        /// <summary>
        ///     Convert the internal panel type to the metadata best representation
        /// </summary>
        public int HardwareType
        {
            get
            {
                switch (_rawType)
                {
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3:
                        return 3;
                    case 5:
                        return 5;
                    case 6:
                        return 6;
                    case 7:
                        return 7;
                    case 8:
                        return 8;
                    case 9:
                        return 9;
                    case 10:
                        return 10;
                    case 11:
                        return 11;
                    case 12:
                        return 12;
                    case 13:
                        return 13;
                    case 14:
                        return 14;
                    case 15:
                        return 15;
                    case 16:
                        return 16;
                    case 17: //DGP2600/2650 panel
                        return 17;
                    case 18: //DGP2400 panel
                        return 18;
                    case 101: //Wireless panel
                        return 101;
                    default:
                        return 4;
                }
            }
        }
        /// <summary>
        ///     @returns true if this is not a Super panel
        /// </summary>
        public bool IsLegacy
        {
            get => _isLegacy;
        }
        /// <summary>
        ///     @returns maximum transaction smaller supporteed by this panel
        /// </summary>
        public int MaxXact { get => _maxXact; }
        /// <summary>
        ///     @returns maximum readers/channels supported by this panel
        /// </summary>
        public int MaxReaders => _maxReaders;
        /// <summary>
        ///     @returns maximum relays supported by this panel
        /// </summary>
        public int MaxRelays => _maxRelays;
        /// <summary>
        ///     @returns maximum inputs supported by this panel
        /// </summary>
        public int MaxInputs => _maxInputs;
        /// <summary>
        ///     @returns baud that this panel is operating at (not supported, always 0)
        /// </summary>
        public int Baud { get => _baud; }
        /// <summary>
        ///     @returns node id for this panel
        /// </summary>
        public int NodeId => _nodeId;
        /// <summary>
        ///     @returns interactive mode state for this panel
        /// </summary>
        public bool Intact => _intact;

        /// <summary>
        ///     @returns true if this panel is configured to ignore certain failures when operating as a host
        /// </summary>
        public bool NoFail => _noFail;
        /// <summary>
        ///     @returns true if this panel is configured for degraded mode
        /// </summary>
        public bool DegradeMode => _degrade;
        /// <summary>
        ///     @returns true if this panel supports and uses reolved elevators
        /// </summary>
        public bool HasElevators => _elevators;
        /// <summary>
        ///     @returns default calendar index for this panel
        /// </summary>
        public int DefaultCalendar => _defaultCalendar;
    }
}
