/*
 * JSON payloads for server notifications, subscribed events and export sessions, read with
 * Newtonsoft.Json; JsonProperty attributes map the camelCase wire names onto the C# properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VelriRex.DVR.Luxriot
{
    /// <summary>
    /// Entities announced as newly added; a list absent from the payload stays null.
    /// </summary>
    public class Added
    {
        public List<Server> Servers { get; set; }
        public List<Channel> Channels { get; set; }
        public List<Resource> Resources { get; set; }
    }

    public class Notification
    {
        public Added Added { get; set; }
    }

    public class SubscribedEvent
    {
        /// <summary>
        /// SourceId and Event are plain ints, so a missing field deserialises as 0.
        /// </summary>
        [JsonProperty(PropertyName = "sourceId")]
        public int    SourceId { get; set; }

        [JsonProperty(PropertyName = "event")]
        public int    Event { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public double Timestamp { get; set; }
    }

    public class ExportSession
    {
        [JsonProperty(PropertyName = "sessionId")]
        public string SessionId { get; set; }

        /// <summary>
        /// Nullable so a field absent from the message stays null rather than becoming false or 0.
        /// </summary>
        [JsonProperty(PropertyName = "expired")]
        public bool? Expired { get; set; }

        [JsonProperty(PropertyName = "reasonCode"),]
        public int? ReasonCode { get; set; }

        [JsonProperty(PropertyName = "reasonText")]
        public string ReasonText { get; set; }
    }

    public class ExportStatus
    {
        [JsonProperty(PropertyName = "sessionId")]
        public string SessionId { get; set; }

        [JsonProperty(PropertyName = "resourceId")]
        public string ResourceId { get; set; }

        [JsonProperty(PropertyName = "progress")]
        public double Progress { get; set; }

        [JsonProperty(PropertyName = "workStarted")]
        public string WorkStarted { get; set; }

        /// <summary>
        /// Generated is not nullable, so an absent value reads as false.
        /// </summary>
        [JsonProperty(PropertyName = "generated")]
        public bool Generated { get; set; }

        [JsonProperty(PropertyName = "downloading")]
        public string Downloading { get; set; }

        /// <summary>
        /// Nullable so an omitted time stays null instead of 0.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public long? StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public long? EndTime { get; set; }

        [JsonProperty(PropertyName = "nextTime")]
        public long? NextTime { get; set; }

        [JsonProperty(PropertyName = "fileExtension")]
        public string FileExtension { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
    }
}
