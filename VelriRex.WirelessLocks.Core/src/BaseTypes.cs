using System;
using System.Linq;
using System.Net.Sockets;
using VelriRex.WirelessLocks.LegacyMiddleLayer;

namespace VelriRex.WirelessLocks.Core
{
    /// <summary>
    /// Three 16-bit counter settings, each from 0 to 65535.
    /// </summary>
    public struct CategoryCounterConfig
    {

        public UInt16 ValuePreset;
        public UInt16 HighSetpoint;
        public UInt16 LowSetpoint;
    }

    /// <summary>
    /// Raised on the connection that received the data.
    /// </summary>
    public delegate void DataReceivedCallback(ServerConnection sender, DataEventArgs e);
    /// <summary>
    /// Raised with the socket arguments of the operation that ended the connection.
    /// </summary>
    public delegate void DisconnectedCallback(ServerConnection sender, SocketAsyncEventArgs e);
    /// <summary>
    /// Matches the Socket async methods that take a SocketAsyncEventArgs and return a bool.
    /// </summary>
    public delegate bool SocketAsyncMethod(SocketAsyncEventArgs args);

    /// <summary>
    /// Enum. Emergency mode of gateway.
    /// </summary>
    public enum EmergencyMode : int
    {
        /// <summary>
        /// Lockdown and GlobalPassage carry the character codes noted beside them; Normal has no
        /// such character.
        /// </summary>
        Lockdown = 0x66, //'f'
        GlobalPassage = 0x44,//'D'
        Normal = 0x88
    };

    /// <summary>
    /// FirmwareType for the upgradation of Gateway firmware
    /// </summary>
    public enum FirmwareType : int
    {
        None = 0x00,
        GatewayFirmware = 0x01,
        LockFirmware = 0x02,
        NewGateway = 0x03,
        RepeaterFirmware = 0x04,
        /// <summary>
        /// Cancel sits at 99, apart from the running upgrade kinds 0x00 to 0x04.
        /// </summary>
        Cancel = 99,
        // Other names that callers give the same kinds.
        unknown = None, internalGW = GatewayFirmware, TallatraLock = LockFirmware, ExpanderFirmware = RepeaterFirmware,
    };

    /// <summary>
    /// Codes a gateway can send back to a packet; only Ack means the request was accepted.
    /// </summary>
    public enum GatewayResponse : int
    {
        Ack = 0x00,
        Nack = 0x01,
        Busy = 0x02,
        Fail = 0x03,
        Data = 0x04,
        SecurityCodeFail = 0x05,
        NetworkFail = 0x06,
        BadgeOverFlow = 0x07,
        NoFile = 0x08,
        BadConfig = 0x09,
        // Results of the gateway and lock operations above the single packet exchange.
        Success = 0x100, None, Timeout, Error, Ignored, Completed, NotCompleted, NoResponse, NotSupported,
        InvalidResponse, BadResponse, BadCommand, ComError, ConnectFailed, RepeatRx, LostPackets, BadReqRetryTimeout,
        DownloadFail, DownloadWarning, UnableToDownloadFirmware, AlreadyEqualVersion, SuccessNoChange,
        WarningFirmwareOld, WarningRadioFirmwareOld, WarningWirelessProblem, IDsDontMatch, CommandNotAccepted,
        TransactionFailed, GeneralFailure, CriticalBatteryVoltage, BatterLowDownlaodNotStarted,
        DownloadInProgressDownloadNotStarted, WaitingForDataCollection, WAITING_INFORM, ACK_FAILURE, BAD_CHECKSUM, BAD_LOCK,
        // Other names that callers give the same results.
        SUCCESS = Success, ok = Success, PASS = Success, NoError = Success, ConfiguredSuccessfully = Success,
        NAK = Nack, NAK_RECIEVED = Nack, TIMED_OUT = Timeout, GatewayBusy = Busy, NetworkFailed = NetworkFail,
        SecurityCodeMismatch = SecurityCodeFail
    }

    /// <summary>
    /// Identifies the operation the console can wait for after any outbound packet has been acknowledged.
    /// </summary>
    public enum SendDataWait : int
    {
        /// <summary>
        /// Only wait for an ACK then exit
        /// </summary>
        None = 0,
        /// <summary>
        /// Wait for ACK, then wait for 1 - n data packets.
        /// </summary>
        Data,
        /// <summary>
        /// Wait for ACK, then wait for an ACK,
        /// </summary>
        AckNack,
        /// <summary>
        /// Wait for ACK, then wait for one ACK following a data packet.
        /// </summary>
        OneAck
    };

    /// <summary>
    /// Status of Gateway.
    /// </summary>
    [Flags]
    public enum GatewayStatus : int
    {
        /// <summary>
        /// These are bit flags, so a status may hold several at once; test each with a bitwise AND,
        /// not with equality.
        /// </summary>
        LockError = 0x0001,
        BadGatewayFirmware = 0x0002,
        SecurityCodeMismatch = 0x0004,
        GatewayInEmergencyLockdown = 0x0008,
        Ready = 0x0010,
        GatewayInEmergencyPassage = 0x0020,
        GatewayBusy = 0x0040,
        /// <summary>
        /// LockNotConfiged has the same value as LockError, so a set bit 0x0001 matches both names
        /// and ToString may show either one.
        /// </summary>
        LockNotConfiged = 0x0001,
    };

    /// <summary>
    /// Parity for the left and right parity bits of a card; custom follows none, even and odd.
    /// </summary>
    public enum Parity
    {
        none = 0,
        even,
        odd,
        custom
    }

    /// <summary>
    /// INTRO : Change in how card number are interpreted     
    /// 
    /// 1. This interface is responsible to compute the individual parts of Card
    /// according to the CardType assigned selected by the user.
    /// 
    /// 2. This interface is very useful in computing card.
    /// </summary>
    public interface ICard
    {
        /// <summary>
        /// This method decodes the card data using the card type selection, specified
        /// offsets, and lengths.       
        /// 
        /// </summary>
        /// <param name="cardData">Card Data which is to be parced according to the card type specified</param>
        /// <param name="cardType">card type</param>
        /// <param name="cardCodeOffset">card code offset from lower order bit</param>
        /// <param name="cardCodeLength">card code length</param>
        /// <param name="facilityOffset">facility code offset from lower order bit</param>
        /// <param name="facilityLength">facility code length</param>
        /// <param name="issueOffset">issue code offset from lower order bit</param>
        /// <param name="issueLength">issue code length</param>
        /// <param name="bitLength">card length of which is specified by the user.</param>
        /// <returns>card will uniquely identify and return in decimal</returns>
        string decipher(string cardData, string cardType, int cardCodeOffset, int cardCodeLength, int facilityOffset, int facilityLength, int issueOffset, int issueLength, int bitLength);
        /// <summary>
        /// This function combines the minute tasks to get a single card number.
        /// </summary>
        /// <param name="cardData">cardData</param>
        /// <param name="leftParity">parity odd or even</param>
        /// <param name="leftParityOffset">left parity bit offset</param>
        /// <param name="leftParityLength">left parity bit length</param>
        /// <param name="rightParity">parity odd or even</param>
        /// <param name="rightParityOffset">right parity bit offset</param>
        /// <param name="rightParityLength">right parity bit length</param>
        /// <param name="bitLength">card length of which is specified by the user.</param>
        /// <returns></returns>
        string cipherParity(string cardData, Parity leftParity, int leftParityOffset, int leftParityLength, Parity rightParity, int rightParityOffset, int rightParityLength, int bitLength);
        /// <summary>
        /// Builds raw card data from its parts; each part is placed by its own offset and length
        /// within bitLength bits, with parity bits at their given offsets.
        /// </summary>
        string cipher(string cardType, string cardCode, int cardCodeOffset, int cardCodeLength, string facility, int facilityOffset, int facilityLength, string issue, int issueOffset, int issueLength, Parity leftParity, int leftParityOffset, int leftParityLength, Parity rightParity, int rightParityOffset, int rightParityLength, int bitLength);

    }


}
