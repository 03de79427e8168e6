/*
 * Data classes for a camera channel as the server describes it: identity, servers, per-stream
 * status and PTZ capabilities, plus a derived decoder type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelriRex.DVR.Luxriot
{
    public class Resolution
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Stream
    {
        public double Bitrate { get; set; }
        public double Fps { get; set; }
        public Resolution Resolution { get; set; }
        public double ImageType { get; set; }
    }

    public class Status
    {
        public List<Stream> Streams { get; set; }
    }

    public class Channel
    {
        public uint Id { get; set; }
        public Guid Guid { get; set; }
        public string Title { get; set; }
        public uint Server { get; set; }
        public List<uint> ArchiveServers { get; set; }
        public List<ArchiveServerStream> ArchiveServerStreams { get; set; }
        public Status Status { get; set; }
        public PtzCapabilities PtzCapabilities { get; set; }

        /// <summary>
        /// Uses the ImageType of the first stream, cast to StreamImageType, to pick a decoder; an
        /// empty list gives 0 through FirstOrDefault, and any unmatched type gives Unknown. A
        /// missing Status or Streams makes the lookup throw, which is logged with the channel's Id
        /// and Title and also yields Unknown.
        /// </summary>
        public DecodeMediaType DecodeMediaType
        {
            get
            {
                try {
                    var imgType = (StreamImageType)Status.Streams.Select(s => s.ImageType).FirstOrDefault();
                    if (imgType == StreamImageType.LXH5) {
                        return DecodeMediaType.H265;
                    }
                    if (imgType == StreamImageType.LXH4) {
                        return DecodeMediaType.H264;
                    }
                    if (imgType == StreamImageType.JPEG) {
                        return DecodeMediaType.JPEG;
                    }

                    return DecodeMediaType.Unknown;
                }
                catch (Exception e) {
                    LuxriotDVR.LogError(e, nameof(DecodeMediaType), $"CameraID: {Id}, Title: {Title}");
                    return DecodeMediaType.Unknown;
                }
            }
        }
    }
}
