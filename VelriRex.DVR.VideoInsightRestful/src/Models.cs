/*
 * Property-only data classes for server and camera details. A Server holds NetworkProfiles and a
 * ServerStatus, which lists a CameraStatus per camera. A Camera carries a ServerID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VelriRex.DVR.VideoInsightRestful
{
    #region video insight class
    public class NetworkProfile
    {
        public int CommandPort { get; set; }
        public int DataPort { get; set; }
        public int MaximumFramesPerSecond { get; set; }
        public int ID { get; set; }
        public string IPAddress { get; set; }
        public string Name { get; set; }
    }

    public class CameraStatus
    {
        public string VideoFormat { get; set; }
        public bool IsDisabled { get; set; }
        public string CameraName { get; set; }
        public double FrameRate { get; set; }
        public double NetworkBandwidth { get; set; }
        public int FrameHeight { get; set; }
        public int FrameWidth { get; set; }
        public double SecondStreamBandwidth { get; set; }
        public double SecondStreamFrameRate { get; set; }
        public int SecondStreamFrameHeight { get; set; }
        public int SecondStreamFrameWidth { get; set; }
        public bool IsReceivingVideo { get; set; }
        public bool IsWritingVideo { get; set; }
        /// <summary>
        /// DateTime properties hold DateTime.MinValue until assigned.
        /// </summary>
        public DateTime LastRecievedTime { get; set; }
        public DateTime LastWrite { get; set; }
    }

    public class ServerStatus
    {
        public int AvailableCameras { get; set; }
        /// <summary>
        /// The list is not initialized here, so it is null until assigned.
        /// </summary>
        public List<CameraStatus> CameraStatus { get; set; }
        public double CPUUsage { get; set; }
        /// <summary>
        /// Disk space and total memory are kept as text, unlike the numeric usage values, so any
        /// arithmetic on them needs parsing first.
        /// </summary>
        public string DiskSpace { get; set; }
        public string TotalMemory { get; set; }
        public int MaxCameras { get; set; }
        public double MemoryUsage { get; set; }
        public string SerialNumber { get; set; }
        public string Version { get; set; }
        public int NetworkStatus { get; set; }
    }

    public class Server
    {
        public int ID { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// These ports are short here but int on NetworkProfile; a short holds at most 32767.
        /// </summary>
        public short CommandPort { get; set; }
        public short DataPort { get; set; }
        public string Name { get; set; }
        public List<NetworkProfile> NetworkProfiles { get; set; }
        public bool SecurityEnabled { get; set; }
        public string RecordingPath { get; set; }
        public ServerStatus ServerStatus { get; set; }
        public string DataType { get; set; }
        public int TimezoneOffsetSeconds { get; set; }
    }

    public class Camera
    {
        public int ID { get; set; }
        /// <summary>
        /// The attribute itself does not assign Name, which stays null until set unless a
        /// serializer setting applies the attribute.
        /// </summary>
        [DefaultValue("Camera")]
        public string Name { get; set; }
        public string IPAddress { get; set; }
        public int ServerID { get; set; }
        public string CameraType { get; set; }
        public string DataType { get; set; }
        public bool Is360 { get; set; }
        public bool IsPtz { get; set; }
    }

    #endregion
}
