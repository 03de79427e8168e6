/*
 * Declares integer-backed enums for device settings and parse results. Every member has an
 * explicit value, so the number written is what a cast to int yields, whatever the declaration
 * order. Several enums start at 1 rather than 0, so their default value matches no named member.
 * In others the zero member is what an unset field reads as.
 */
using System.Net.NetworkInformation;
using NCL = Telratix.NetworkUtils;

namespace Telratix.NetworkUtils
{
    /// <summary>
    /// Determines whether the associated EDS is accepting the connection.
    /// </summary>
    public enum ConnectionAcceptance : int
    {
        Yes = 0,
        No = 1,
        WithActiveDTR = 2
    }

    /// <summary>
    /// Blink is 0, so default(ConnectionLED) is Blink, not Off.
    /// </summary>
    public enum ConnectionLED : int
    {
        Off = 1,
        Blink = 0
    }

    public enum ConnectionResponse : int
    {
        None = 0,
        CharacterResponse = 1
    }

    /// <summary>
    /// Values are not in declaration order and 5 is unassigned, so casting an arbitrary int can
    /// give an unnamed value.
    /// </summary>
    public enum ConnectionStartup : int
    {
        AutoStart = 4,
        ManualConnection = 3,
        None = 0,
        WithActiveDTR = 6,
        WithAnyCharacter = 1,
        WithCarriageReturn = 2
    }

    /// <summary>
    /// No member is 0, so a default DownLoadType is not a named value.
    /// </summary>
    public enum DownLoadType : int
    {
        Binary = 2,
        Raw = 1,
    }

    /// <summary>
    /// None is 1, so the zero default differs from None.
    /// </summary>
    public enum EraseType : int
    {
        All = 3,
        FileLength = 2,
        None = 1,
        WipeFlash = 4,
    }

    /// <summary>
    /// Only 1, 2 and 4 are named; 3 has no member.
    /// </summary>
    public enum FlushMode : int
    {
        AtTimeToDisconnect = 4,
        OnActiveConnection = 1,
        OnPassiveConnection = 2
    }

    public enum LoadType : int
    {
        EOS = 4,
        EOS_Special = 5,
        EX = 3,
        LX = 2,
        NotApplicable = 1
    }

    public enum ModemEmulationMode : int
    {
        None = 0,
        FullVerbose = 1,
        WithoutEcho = 2,
        CharacterResponse = 3,
    }

    /// <summary>
    /// A zero-initialised value reads as NotSupportedOnThisDevice; Ok is 2.
    /// </summary>
    public enum PacketParseResult : int
    {
        NotSupportedOnThisDevice = 0,
        PacketError = 1,
        Ok = 2
    }

    /// <summary>
    /// The values are ordinals 1 to 4; the time appears only in the name, so casting to int does
    /// not give milliseconds.
    /// </summary>
    public enum PackingIdleTime : int
    {
        Force_Transmit_52_ms = 2,
        Force_Transmit_12_ms = 1,
        Force_Transmit_250_ms = 3,
        Force_Transmit_5000_ms = 4,
    }

    /// <summary>
    /// Each value equals the character count it names.
    /// </summary>
    public enum PackingTrailingCharacters : int
    {
        None = 0,
        One = 1,
        Two = 2,
    }

    public enum RecoverType : int
    {
        EDS = 2,
        MatchPort = 3,
        NotApplicable = 1
    }

    public enum StorageType : int
    {
        SerialFlash = 1,
        ParallelFlash = 2,
        ParallelFlashInsertVector = 3
    }  
}
