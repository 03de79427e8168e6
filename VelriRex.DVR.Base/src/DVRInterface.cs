/*
 * Declares the shared vocabulary of the video module: vendor numbers, PTZ directions, open modes,
 * and the contracts that configuration and vendor video controls implement. DVRTYPES values are
 * stored and passed as plain ints (DVRInfo.DVRVendor, IsDVRControlEnabled, SaveDVRCameraList), so
 * renumbering a member changes what stored ids mean. DVRConfigurationClass implements
 * IDVRInterface and throws NotSupportedException for five of its members.
 */
using System;
using System.Data;
using System.Collections;

using System.Collections.Specialized;

using Telratix.Common;

using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.DVR.Base
{
    public enum DVRTYPES
    {
        INTEGRAL=1,
        SALIENT=2,
        HITRON = 3,
        DEDICATEDMICRO = 4,
        PELCO = 5,
        MILESTONE=6,
        DSCONNEX=7,
        VIDEOINSIGHT = 8,
        EXACQVISION=9,
        AVIGILON=10,
        AVENTURA = 11,
        PELCOVIDEOXP=12,
        LUXRIOT = 13

    }

    /// <summary>
    /// No values are given, so members number from 0 in order: DOWN is 0 and STOP is 11, and
    /// inserting a member shifts every later number.
    /// </summary>
    public enum TelratixPTZCommand
    {
        DOWN,
        DOWNLEFT,
        DOWNRIGHT,
        HOME,
        LEFT,
        RIGHT,
        UP,
        UPLEFT,
        UPRIGHT,
        ZOOM_IN,
        ZOOM_OUT,
        STOP
    }

    /// <summary>
    /// All interface functions to be implemented in DVR Confguration 
    /// </summary>
    public interface IDVRInterface
    {
        /// <summary>
        /// The one-argument GetDVRCameras and SaveDVRCameraList exist only on
        /// DVRConfigurationClass, so code holding just this interface cannot reach them.
        /// </summary>
        void WriteToEventLog(Exception e, string EventSource);
       bool SaveDVRServers(QueryParamList _sbvalues);
       bool GetEsxSettings();
       DataTable GetDVRServers(ArrayList _fieldList);
       string EncryptDVRPassword(string Pwd, bool encrypt);
       DataTable ExecuteNReturnData(string Query);
       void ExecuteNReturnNoData(string Query);
       string CheckDVRServerLimit();
       DataTable LoadZoneInformation();
       DataTable GetDVRGroups(Int32 opno);
       DataTable GetDVRTimeSchedules();
       DataTable GetDVRServerInfo(string DvrID);
       /// <summary>
       /// This two-argument form is the only camera reader on the interface, and
       /// DVRConfigurationClass throws NotSupportedException for it.
       /// </summary>
       DataTable GetDVRCameras(string DVRID, Int32 _opno);
       bool SaveDVRCamera(QueryParamList sb);
       bool SaveDVRCameras(NameValueCollection _cameraList, string ServerID);
       string DeleteFromDevicePartition(Guid g);

    }

    /// <summary>
    /// All public functions to be implemented in Hitron DVR
    /// </summary>
   public interface IHitronDVRInterface
    {
       void ShowServerList();
         void ShowPTZBar();
        void SetView(Int16 value); 
        void Connect();
        void ConnectSearch();
        void DisconnectSearch();
        void Disconnect();
        void CameraListUpdate();
        void Play();
        void Stop();
        void Rewind();
        void Forward();
        void VideoExport();
        void SaveImage();
        void SetBlurImage(Int16 camera);
        void SetSharpenImage(Int16 camera);
        void SetEqualizeImage(Int16 camera);
        void SetInterpolationImage(Int16 camera);
        void SetRevertImage(Int16 camera);
        void ZoomIn(Int32 value);
        void ZoomOut(Int32 value);
        void IrisClose();
        void IrisOpen();
        void FocusNear();
        void FocusFar();
        void SetPreset();
        void CallPreset();
        bool IsPTZCamera();
        void DoPTZ(Int32 value);
        void SetBrightness(Int16 camera, Int32 value);
        void SetContrast(Int16 camera, Int32 value);
        void SetSaturation(Int16 camera, Int32 value);
        void SetHueLevel(Int16 camera, Int32 value);
    }


    /// <summary>
    /// DVR open mode enum
    /// </summary>
    public enum OpenMode
    {
        /// <summary>
        /// The first seven members number 0 to 6 in order, and the aliases below reuse those
        /// numbers.
        /// </summary>
        LiveVideo,
        RecordedVideo,
        SearchVideo,
        ConfigurationVideo,
        OneCameraLiveVideo,
        TestLiveVideo,
        TestSearchVideo,
        // The names the video parts and their hosts use for the modes above.
        View = LiveVideo,
        RealTimeMonitoring = LiveVideo,
        Alarms = LiveVideo,
        LIVE = LiveVideo,
        Play = RecordedVideo,
        Playback = RecordedVideo,
        /// <summary>
        /// ALARM maps to SearchVideo while Alarms maps to LiveVideo, so these two similar names
        /// mean different modes.
        /// </summary>
        ALARM = SearchVideo,
        AutoView = SearchVideo,
        Configuration = ConfigurationVideo
    }

    /// <summary>
    /// What every recorder control (a BaseUserControl of one vendor) offers its hosts.
    /// </summary>
    public interface IVideoInterface
    {
        /// <summary>
        /// The optional time range defaults to null, so callers can pass just the id, camera number
        /// and mode.
        /// </summary>
        void Initialize(string dvrid, int cameraNumber, OpenMode mode, DateTime? fromDateTime = null, DateTime? toDateTime = null);
        void CameraListUpdate();
        void ChangeServer(string ipAddress, string user, string password, int camera);
        void SetBrightness(short camera, int value);
        void SetContrast(short camera, int value);
        void SetSaturation(short camera, int value);
        void SetHueLevel(short camera, int value);
        string GetDisplayName();
    }

    /// <summary>
    /// Vendors that SetVendorCameraId2 looks up by list; no DVRTYPES number is DLink.
    /// </summary>
    internal enum DVRVendor
    {
        DLink = 14
    }

    /// <summary>
    /// Values of the recorder's flag column (DVRInfo.Flag).
    /// </summary>
    internal enum Flag
    {
        OFFLINE = 0,
        ONLINE = 1
    }
}
