using System;

namespace VelriRex.RentaRen
{
    /// <summary>
    /// Error codes used by libraries
    /// </summary>
    public enum HaspError
    {
        /// <summary>
        /// Operation was successful.
        /// </summary>
        HASPERR_SUCCESS = 0,
        /// <summary>
        ///  Invalid service code.
        /// </summary>
        HASPERR_INVALID_SERVICE = -999,
        /// <summary>
        /// Can't dealocate real mode memory.
        /// </summary>
        HASPERR_CANT_FREE_DOSMEM = -121,
        /// <summary>
        /// Can't allocate real mode memory.
        /// </summary>
        HASPERR_CANT_ALLOC_DOSMEM = -120,
        /// <summary>
        /// Error while closing the hardware key.
        /// DOS driver only
        /// </summary>
        HASPERR_DOS_CANT_CLOSE_HDD = -112,
        /// <summary>
        /// Error while reading the hardware key.
        /// DOS driver only
        /// </summary>
        HASPERR_DOS_CANT_READ_HDD = -111,
        /// <summary>
        /// Error while opening the hardware key.
        /// DOS driver only
        /// </summary>
        HASPERR_DOS_CANT_OPEN_HDD = -110,
        /// <summary>
        /// Error while closing the hardware key.
        /// </summary>
        HASPERR_CANT_CLOSE_HDD = -102,
        /// <summary>
        /// Error while reading the hardware key.
        /// </summary>
        HASPERR_CANT_READ_HDD = -101,        
        /// <summary>
        /// Can't open the hardware key driver.
        /// </summary>
        HASPERR_CANT_OPEN_HDD = -100,
        /// <summary>
        /// Attempt to use a time_hasp_login()-function on a memory key.
        /// </summary>
        HASPERR_NOT_A_TIMEHASP = -29,
        /// <summary>
        /// Invalid combination of the network passwords.
        /// </summary>
        HASPERR_TH_INVALID_PASSWORDS = -28,
        /// <summary>
        /// Timeout during communication with the hardware key.
        /// </summary>
        HASPERR_TH_TIMEOUT = -27,
        /// <summary>
        /// Invalid address parameter supplied to time_hasp_login(), time_hasp_read() or time_hasp_write().
        /// </summary>
        HASPERR_TH_INVALID_ADDRESS = -26,
        /// <summary>
        /// The parameter nHour was out of range.
        /// </summary>
        HASPERR_TH_INVALID_HOUR = -25,
        /// <summary>
        /// The parameter nMinute was out of range.
        /// </summary>
        HASPERR_TH_INVALID_MINUTE = -24,
        /// <summary>
        /// The parameter nSecond was out of range.
        /// </summary>
        HASPERR_TH_INVALID_SECOND = -23,
        /// <summary>
        /// The parameter nYear was out of range or has crossed the timelock's limit.
        /// </summary>
        HASPERR_TH_INVALID_YEAR = -22,
        /// <summary>
        /// The parameter nMonth was out of range.
        /// </summary>
        HASPERR_TH_INVALID_MONTH = -21,
        /// <summary>
        /// The parameter nDay was out of range or has crossed the timelock's limit.
        /// </summary>
        HASPERR_TH_INVALID_DAY = -20,
        /// <summary>
        /// The program passed an invalid parameter.
        /// </summary>
        HASPERR_INVALID_PARAMETER = -12,
        /// <summary>
        /// NT terminal services do not work with V3.2 hardware keys.
        /// </summary>
        HASPERR_TS_SP3_FOUND = -11,
        /// <summary>
        /// NT terminal services are incompatible with this software.
        /// </summary>
        HASPERR_TS_FOUND = -10,
        /// <summary>
        /// An invalid pointer was passed to the function.
        /// </summary>
        HASPERR_INVALID_POINTER = -9,
        /// <summary>
        /// The hardware is not supported by the driver.
        /// </summary>
        HASPERR_HARDWARE_NOT_SUPPORTED = -8,
        /// <summary>
        /// Data to received from HASP was too short to proceed. 
        /// <remarks>(not used in current driver versions), HASPERR_DATA_TOO_SHORT is no longer used in current driver versions.</remarks>
        /// </summary>
        HASPERR_DATA_TOO_SHORT = -7,
        /// <summary>
        /// The port required by the hardware is already used by another device.
        /// </summary>
        HASPERR_PORT_BUSY = -6,
        /// <summary>
        /// Error while writing in a memory key.
        /// </summary>
        HASPERR_MH_WRITE_FAIL = -5,
        /// <summary>
        /// Attempt to use a memory function on an HASP hardware key.
        /// </summary>
        HASPERR_NOT_A_MEMOHASP = -4,
        /// <summary>
        /// Invalid combination of the memory passwords.
        /// </summary>
        HASPERR_MH_INVALID_PASSWORDS = -3,
        /// <summary>
        /// No supported HASP hardware was found. (HASPERR_HASP_NOT_FOUND) is used in current driver versions.
        /// </summary>
        HASPERR_HASP_NOT_FOUND = -3,
        /// <summary>
        /// Invalid address (Address violation exception)
        /// </summary>
        HASPERR_MH_INVALID_ADDRESS = -2,
        /// <summary>
        /// Timeout during communication with memory key.
        /// </summary>
        HASPERR_MH_TIMEOUT = -1,

        //Networking

        /// <summary>
        /// (HASPERR_NO_PROTOCOLS) No network transport protocols installed in system.
        /// </summary>
        HASPERR_NO_PROTOCOLS = 1,
        /// <summary>
        /// (HASPERR_NO_SOCKET_NUMBER) No valid Sentinel LM socket number.
        /// </summary>
        HASPERR_NO_SOCKET_NUMBER,
        /// <summary>
        /// (HASPERR_COMM_ERROR) Can't communicate with licence manager.
        /// </summary>
        HASPERR_COMM_ERROR,
        /// <summary>
        /// (HASPERR_NO_NHLM) License manager not found.
        /// </summary>
        HASPERR_NO_NHLM = 4,
        /// <summary>
        /// HASPERR_NO_NHLM_ADDRFILE) Can't find license manager address file.
        /// </summary>
        HASPERR_NO_NHLM_ADDRFILE,
        /// <summary>
        /// (HASPERR_CANT_CLOSE_NHLM_ADDRFILE) Can't close license manager address file.
        /// </summary>
        HASPERR_CANT_CLOSE_NHLM_ADDRFILE,
        /// <summary>
        /// (HASPERR_CANT_SEND_PACKET) Can't send a request to licence manager.
        /// </summary>
        HASPERR_CANT_SEND_PACKET,
        /// <summary>
        /// (HASPERR_SILENT_NHLM) License manager doesn't respond to request sent.
        /// </summary>
        HASPERR_SILENT_NHLM,
        /// <summary>
        /// (HASPERR_NO_LOGIN) Verification attempt before a login or after a logout.
        /// </summary>
        HASPERR_NO_LOGIN = 10,
        /// <summary>
        /// (HASPERR_ADAPTER_ERROR) Network adapter error occurred.
        /// </summary>
        HASPERR_ADAPTER_ERROR,
        /// <summary>
        /// (HASPERR_NO_ACTIVE_NHLM) No licence manager running on local machine.
        /// </summary>
        HASPERR_NO_ACTIVE_NHLM = 15,
        /// <summary>
        /// (HASPERR_SSBN_FAILED) Can't get systemwide information.
        /// </summary>
        HASPERR_SSBN_FAILED = 18,
        /// <summary>
        /// (HASPERR_NHCF_SYNTAX_ERROR) License Manager configuration file nethasp.ini contains a syntax error.
        /// </summary>
        HASPERR_NHCF_SYNTAX_ERROR,
        /// <summary>
        /// (HASPERR_NHCF_GENERIC_ERROR) License Manager configuration file error.
        /// </summary>
        HASPERR_NHCF_GENERIC_ERROR,
        /// <summary>
        /// (HASPERR_NH_ENOMEM) Not enough memory.
        /// </summary>
        HASPERR_NH_ENOMEM,
        /// <summary>
        /// (HASPERR_NH_CANT_FREE_MEM) Can't allocate memory through a call to Windows System.
        /// </summary>
        HASPERR_NH_CANT_FREE_MEM,
        /// <summary>
        /// (HASPERR_NH_INVALID_ADDRESS) Invalid address parameter.
        /// </summary>
        HASPERR_NH_INVALID_ADDRESS,
        /// <summary>
        /// (HASPERR_NH_ENCDEC_ERR) Encryption_decryption error.
        /// </summary>
        HASPERR_NH_ENCDEC_ERR,
        /// <summary>
        /// (HASPERR_CANT_LOAD_WINSOCK) Can't load Win socket library.
        /// </summary>
        HASPERR_CANT_LOAD_WINSOCK,
        /// <summary>
        /// (HASPERR_CANT_UNLOAD_WINSOCK) Can't unload Win socket library.
        /// </summary>
        HASPERR_CANT_UNLOAD_WINSOCK,
        /// <summary>
        /// (HASPERR_WINSOCK_ERROR) Internal Windows socket error.
        /// </summary>
        HASPERR_WINSOCK_ERROR = 28,
        /// <summary>
        /// (HASPERR_CANT_CLOSE_SOCKET) Can't close UDP socket.
        /// </summary>
        HASPERR_CANT_CLOSE_SOCKET = 30,
        /// <summary>
        /// (HASPERR_SETPROTOCOL_FAILED) Can't change protocol, a station is currently logged on.
        /// </summary>
        HASPERR_SETPROTOCOL_FAILED = 33,
        /// <summary>
        /// (HASPERR_NH_NOT_SUPPORTED) Driver version supplied to license manager is too old.
        /// </summary>
        HASPERR_NH_NOT_SUPPORTED = 40,


        /// <summary>
        /// Codes from 129 upward form a separate block from the 1 to 40 networking codes. The
        /// values are set explicitly, so adding a member between them does not shift any existing
        /// number.
        /// </summary>
        HASPERR_NH_HASPNOTFOUND = 129,
        /// <summary>
        /// Program number passed = = = 0 or higher then highest available.
        /// </summary>
        HASPERR_INVALID_PROGNUM = 130,
        /// <summary>
        /// Explicit values keep each name tied to the exact number the library returns; reordering
        /// these lines changes nothing, but editing a number breaks the mapping.
        /// </summary>
        HASPERR_NH_READ_ERROR = 131,
        HASPERR_NH_WRITE_ERROR = 132,
        /// <summary>
        /// Number of hardware keys that may be simultaneously used has been exceeded.
        /// </summary>
        HASPERR_NO_MORE_STATIONS = 133,
        /// <summary>
        /// No 134 to 137 member is implied by position; each one is numbered by hand.
        /// </summary>
        HASPERR_NO_MORE_ACTIVATIONS = 134,
        HASPERR_LOGOUT_BEFORE_LOGIN = 135,
        HASPERR_NHLM_BUSY = 136,
        /// <summary>
        /// License Manager table is full.
        /// </summary>
        HASPERR_NHLM_FULL = 137,
        /// <summary>
        /// 138 to 142 run consecutively, but each is still written out so that removing one member
        /// leaves the others unchanged.
        /// </summary>
        HASPERR_NH_INTERNAL_ERROR = 138,
        HASPERR_NHLM_CRASHED = 139,
        HASPERR_NHLM_UNSUPPORTED_NETWORK = 140,
        /// <summary>
        /// The _2 suffix keeps the name distinct from HASPERR_INVALID_SERVICE (-999), because
        /// member names must be unique within an enum. The two members hold different values.
        /// </summary>
        HASPERR_NH_INVALID_SERVICE_2 = 141,
        HASPERR_NHCF_INVALID_NHLM = 142,
        /// <summary>
        /// The gaps at 143 to 149, 151 and 154 have no member, so a cast from one of these numbers
        /// gives an unnamed HaspError value, and ToString() returns the bare number.
        /// </summary>
        HASPERR_SSBN_INVALID_NHLM = 150,
        HASPERR_ENC_ERROR_NHLM = 152,
        HASPERR_DEC_ERROR_NHLM = 153,
        /// <summary>
        /// 155 is the highest code named here. Larger codes cast to HaspError without error but
        /// have no name.
        /// </summary>
        HASPERR_OLD_LM_VERSION_NHLM = 155,
    }

    /// <summary>
    /// These values overlap HaspError on purpose of numbering only: 1 here is
    /// HASPERR_IPX_UNAVAILABLE but 1 in HaspError is HASPERR_NO_PROTOCOLS, and 18 is
    /// HASPERR_SUSPICIOUS_LOGOUT here but HASPERR_SSBN_FAILED there. A raw code must be cast to the
    /// enum that matches the call that returned it, or it will be read as the wrong condition.
    /// </summary>
    public enum NetWarning
    {
        /// <summary>
        /// Only NetBIOS and/or TCP/IP transport protocols were found on server station.
        /// </summary>
        HASPERR_IPX_UNAVAILABLE = 1,
        /// <summary>
        /// Only IPX and/or TCP/IP transport protocols were found on server station.
        /// </summary>
        HASPERR_NETBIOS_UNAVAILABLE,
        /// <summary>
        /// Only TCP/IP transport protocol was found on server station.
        /// </summary>
        HASPERR_IPX_NETBIOS_UNAVAILABLE,
        /// <summary>
        /// Only IPX and/or NetBIOS transport protocols were found on server station.
        /// </summary>
        HASPERR_TCPIP_UNAVAILABLE,
        /// <summary>
        /// Only NetBIOS transport protocol was found on server station.
        /// </summary>
        HASPERR_IPX_TCPIP_UNAVAILABLE,
        /// <summary>
        /// Only IPX transport protocol was found on server station.
        /// </summary>
        HASPERR_TCPIP_NETBIOS_UNAVAILABLE,
        /// <summary>
        /// No network transport protocols installed on server station.
        /// </summary>
        HASPERR_PROTOCOLS_UNAVAILABLE = 7,
        /// <summary>
        /// An attempt was made to free a non-existing login.
        /// </summary>
        HASPERR_SUSPICIOUS_LOGOUT = 18,
        /// <summary>
        /// The user tried to gain unauthorized access to a network-licensed program.
        /// </summary>
        HASPERR_NHCF_BAD_TOKEN,
        /// <summary>
        /// An External IP address was defined for the Sentinel License Manager installed on the server station, but the detected server sub-nets do not correspond to the defined External IP address.
        /// </summary>
        HASPERR_MISSING_IP_ADDR = 20,
        /// <summary>
        /// Problem in freeing the memory.
        /// </summary>
        HASPERR_CANT_FREE_MEM = 22
    }

    /// <summary>
    /// The underlying type is int, which keeps the enum CLS-compliant for callers in other .NET
    /// languages.
    /// </summary>
    [CLSCompliant(true)]
    public enum LicenseMethod
    {
        /// <summary>
        /// This is also default(LicenseMethod), so a field that has never been assigned reads as
        /// None.
        /// </summary>
        None = 0,
        Hardware = 1,
        Software = 2,
        /// <summary>
        /// Values are explicit, so a stored or compared number keeps its meaning even if the
        /// members are reordered. New methods need a new number, not a renumbering.
        /// </summary>
        Hardware48HourMode = 3,
    }

    /// <summary>
    /// The underlying type is int and the enum is marked CLS-compliant, like LicenseMethod.
    /// </summary>
    [CLSCompliant(true)]
    public enum LicenseStatus
    {
        /// <summary>
        /// This is also default(LicenseStatus), so an unassigned status reads as Invalid rather
        /// than as any valid state.
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// Every member except Invalid starts with Valid. A test for "not Invalid" therefore
        /// accepts trial, unactivated and expired-activation states as well as ValidFull.
        /// </summary>
        ValidTrial = 1,
        ValidNotActivated = 2,
        ValidActivationExpired = 3,
        /// <summary>
        /// ValidFull has the highest value, but the code shown here does not require ordering
        /// comparisons to be meaningful. Comparing against named members is what the shown code
        /// supports.
        /// </summary>
        ValidFull = 4,
    }
}
