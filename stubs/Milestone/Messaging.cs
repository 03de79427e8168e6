// Stand-in for the Milestone video SDK's messages and their data (VideoOS.Platform.Messaging);
// the message ids are the SDK's id strings. Only the members the recorder control calls are here.
namespace VideoOS.Platform.Messaging
{
    public class Message
    {
        public Message(string messageId) : this(messageId, null) { }

        public Message(string messageId, object data)
        {
            MessageId = messageId;
            Data = data;
        }

        public string MessageId { get; }
        public object Data { get; set; }
    }

    public class MessageIdFilter
    {
        public MessageIdFilter(string messageId) { MessageId = messageId; }
        public string MessageId { get; }
    }

    public static class MessageId
    {
        public static class System
        {
            public const string ModeChangeCommand = "System.ModeChangeCommand";
        }

        public static class SmartClient
        {
            public const string PlaybackCurrentTimeIndication = "SmartClient.PlaybackCurrentTimeIndication";
        }

        public static class Control
        {
            public const string PTZMoveStartCommand = "Control.PTZMoveStartCommand";
            public const string PTZMoveStopCommand = "Control.PTZMoveStopCommand";
            public const string PTZGetAbsoluteRequest = "Control.PTZGetAbsoluteRequest";
            public const string StartRecordingCommand = "Control.StartRecordingCommand";
            public const string StopRecordingCommand = "Control.StopRecordingCommand";
        }
    }

    public class PlaybackCommandData
    {
        public string Command { get; set; }
        public double Speed { get; set; }
        public global::System.DateTime DateTime { get; set; }
    }

    public class PTZMoveStartCommandData
    {
        public double Pan { get; set; }
        public double Tilt { get; set; }
        public double Zoom { get; set; }
        public double Speed { get; set; }
    }

    public class PTZGetAbsoluteRequestData
    {
        public double Pan { get; set; }
        public double Tilt { get; set; }
        public double Zoom { get; set; }
    }
}
