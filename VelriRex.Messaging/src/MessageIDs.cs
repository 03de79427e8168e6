/*
 * Named integer command codes kept as const fields. Because they are constants, their values are
 * copied into every referencing assembly at compile time, so changing one requires rebuilding all
 * code that uses it.
 */
namespace VelriRex.Messaging
{
    public static class MessageIds
    {
        public const int GlobalBroadcast = 999999;
        public const int LocalBroadcast = 888888;
        public const int PublisherOnly = 777777;
        public const int BroadcastAll = 1234;
        public const int HeartBeat = 555555;
        public const int ScriptChanged = 21111;
        public const int ScriptDelete = 21116;
        public const int ScheduleChanged = 21112;
        public const int ExecuteScript = 21113;
        public const int ScriptLinkChanged = 21114;
        public const int ScriptSettingChanged = 21115;
        public const int SendTelratixServerCommand = 650;
        public const int WorkStationSettingChanged = 33333;
    }
}
