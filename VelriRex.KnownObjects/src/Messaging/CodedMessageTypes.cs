namespace VelriRex.Messaging.Common.Messages
{
    /// <summary>
    /// Coded message ids (caCodedMessageData.CodedMessageId) that the workstation screens act on;
    /// apart from the ids of KnownConstants.
    /// </summary>
    public static class CodedMessageTypes
    {
        public const int caStartStationReading = 50;
        public const int caAppLogoffCompete = 51;
        public const int caUpdateOperatorSettings = 52;
    }
}
