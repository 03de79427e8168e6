/*
 * Lists the reason codes returned by _CVMsgReason in the order of their native values 0 to 12;
 * ProcessMessages casts the raw int to this enum, so reordering or inserting members changes which
 * label each code gets.
 */
namespace VelriRex.DVR.Salient
{
    public enum CVReasonType
    {
        CVC_CONNECTION_LOST,         // 0
        CVC_MOTION_STARTED,          // 1
        CVC_MOTION_ENDED,            // 2
        CVC_MOTIONDET_STARTED,       // 3
        CVC_ALARM_STARTED,           // 4
        CVC_SCHEDULE_STARTED,        // 5
        CVC_SCHEDULE_ENDED,          // 6
        CVC_EXPORT_DONE,             // 7
        CVC_EXPORT_ERROR,            // 8
        CVC_PREALARM_STARTED,        // 9
        CVC_PREALARM_ENDED,          // 10
        CVC_SYNC_LOST,               // 11
        CVC_SYNC_GAINED              // 12
    }
}
