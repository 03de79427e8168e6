/*
 * Kinds of object whose events can be shown, numbered 0 to 12; the default value 0 is None, and
 * the Telratix kinds take 4 to 7.
 */
namespace VelriRex.KnownObjects
{
    public enum ShowEventType
    {
        None = 0,

        Personnel = 1,

        Input = 2,

        Links = 3,

        TelratixArea = 4,

        TelratixPanel = 5,

        TelratixRelay = 6,
        
        TelratixZone = 7,
        
        Panel = 8,
        
        Reader = 9,
        
        Relay = 10,
        
        ThreatLevel = 11,

        Alarm_Responses = 12,
    }
}
