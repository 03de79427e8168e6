/*
 * Wraps a video-management REST service in a PictureBox that shows live video, recorded playback
 * and exported clips for one camera on one server. The caller sets credentials, then calls
 * AddServerAsync, which fetches a token and the matching server record, then AddCameraAsync to
 * pick the camera. Every later request builds its URI from the shared address, port, token, server
 * and camera fields, and most go through AuthenticateUserAsync first so an expired token is
 * renewed. Playback, pause, stop and seek share the isPlaying flag and frame counters. An optional
 * Windows Forms timer polls the server log and raises motion alerts through a callback.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.Languages;
using VelriRex.DVR.Base;
using Newtonsoft.Json;

#endregion

namespace VelriRex.DVR.VideoInsightRestful
{
    /// <summary>
    /// Numeric PTZ command codes sent as the action query parameter; movement codes below 100 have
    /// matching stop codes at 200 and above, which GetPtzAction pairs up.
    /// </summary>
    public class PtzAction
    {
        public const short Unknown = 0;
        public const short MoveUpperLeft = 1;
        public const short TiltUp = 2;
        public const short MoveUpperRight = 3;
        public const short PanLeft = 4;
        public const short Stop = 5;
        public const short PanRight = 6;
        public const short MoveLowerLeft = 7;
        public const short TiltDown = 8;
        public const short MoveLowerRight = 9;
        public const short ZoomIn = 10;
        public const short ZoomOut = 11;
        public const short FocusNear = 20;
        public const short FocusFar = 21;
        public const short ShutterOpen = 30;
        public const short ShutterClose = 31;
        public const short CycleStop = 50;
        public const short CycleSlow = 51;
        public const short CycleMedium = 52;
        public const short CycleFast = 53;
        public const short TiltUpStop = 200;
        public const short TiltDownStop = 201;
        public const short PanLeftStop = 202;
        public const short PanRightStop = 203;
        public const short LeftUpStop = 205;
        public const short RightUpStop = 206;
        public const short DownLeftStop = 207;
        public const short DownRightStop = 208;
        public const short ZoomInStop = 220;
        public const short ZoomOutStop = 221;
    }

    /// <summary>
    /// Property holder for one recorded-file entry, carrying its start and end both as DateTime and
    /// as integer Unix seconds.
    /// </summary>
    public class FileInfo
    {
        public int FileID { get; set; }
        public string FileName { get; set; }
        public int CameraID { get; set; }
        public int ServerID { get; set; }
        public int TotalFrames { get; set; }
        public int FrameRate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int UnixStartTime { get; set; }
        public int UnixEndTime { get; set; }
    }

    /// <summary>
    /// Preset entry deserialized from the camera presets endpoint; RecallPtzPresetAsync checks
    /// PresetID against the requested preset.
    /// </summary>
    public class Preset
    {
        public int PresetID { get; set; }
        public string PresetName { get; set; }
    }

    /// <summary>
    /// The integer value of each member is sent as the mode parameter of the force-recording
    /// request.
    /// </summary>
    public enum RecordingMode
    {
        Default = 0,
        ForceRecordingON = 1,
        ForceRecordingOFF = 2
    }

	public class DisplayCtrl : PictureBox
    {

        #region Variable Declarations
        /// <summary>
        /// When true, GetCamerasAsync keeps only cameras whose ServerID equals the current server's
        /// ID.
        /// </summary>
        private bool filterCamerasByIP;
        private string ipAddress;
        private short port;
        private string username;
        private string password;
        /// <summary>
        /// Token lifetime requested from the server, in seconds, so one token lasts an hour before
        /// AuthenticateUserAsync must renew it.
        /// </summary>
        private const short expiresInSeconds = 3600;
        /// <summary>
        /// Bearer of the session, appended as a query parameter by most URI builders; SetUserToken
        /// replaces it and every builder reads it at call time.
        /// </summary>
        private string userToken = "";
        private Server currentServer;
        public Camera currentCamera;
        /// <summary>
        /// Remembers the last movement started so StopPTZAsync can send the matching stop code.
        /// </summary>
        private short lastPtzAction;
        /// <summary>
        /// Set only by ClearResources; once true, PlayLive returns without starting a new stream.
        /// </summary>
        private bool cancelAll;
        private MjpegStreamProcessor mjpegStreamProcessor;
        private MP4StreamProcessor mP4StreamProcessor;
        public IEnumerable<Camera> cameras;
        /// <summary>
        /// Running count of frames requested during playback; Pause turns it into elapsed seconds
        /// and Stop resets it.
        /// </summary>
        private int totalFramesAdvanced;
        /// <summary>
        /// Seconds of seek queued by Forward or Rewind, positive or negative; the playback loop
        /// converts it to frames on its next request and zeroes it.
        /// </summary>
        private int forwardRequestSeconds;
        private Action<VideoEvent> alertCallback;
        private System.Windows.Forms.Timer vidoeMotionCheckTimer;
        /// <summary>
        /// Poll period of the motion timer in milliseconds, also used as the length of the log
        /// window each tick asks for.
        /// </summary>
        private int motionCheckInterval = 5000;
        #endregion

        #region Constructor

        /// <summary>
        /// Fills its parent and centres frames; isPlaying starts true, so a playback loop runs
        /// until Stop, Pause or ClearResources clears it.
        /// </summary>
        public DisplayCtrl()
        {
            Dock = DockStyle.Fill;
            SizeMode = PictureBoxSizeMode.CenterImage;
            isPlaying = true;
        }
        #endregion

        #region SubscribeAlert

        /// <summary>
        /// Each call stores the callback and starts a fresh timer that ticks every
        /// motionCheckInterval milliseconds on the UI thread.
        /// </summary>
        public void SubscribeAlert(Action<VideoEvent> alertCallback)
        {
            this.alertCallback = alertCallback;
            vidoeMotionCheckTimer = new System.Windows.Forms.Timer { Enabled = true, Interval = motionCheckInterval};
            vidoeMotionCheckTimer.Tick += VidoeMotionCheckTimer_Tick;
        }

        /// <summary>
        /// Asks the server log for the last interval, keeps entries of type 3 and turns each into a
        /// VideoEvent for the camera whose ID appears in the message. Any exception, including a
        /// failed request or an unknown server, is swallowed, so that tick raises no alerts and the
        /// next tick tries again.
        /// </summary>
        private async void VidoeMotionCheckTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // The window runs from one interval ago to now, so consecutive ticks cover
                    // roughly adjoining spans.
                    DateTime startTime = DateTime.Now.AddMilliseconds(-this.motionCheckInterval);
                    int unixStartTimeGMT = GetUnixTime(startTime);
                    int unixEndTimeGMT = GetUnixTime(DateTime.Now);
                    var uri = GetSystemLogsUri(unixStartTimeGMT, unixEndTimeGMT);
                    var response = await httpClient.GetStringAsync(uri);
                    var logs = JsonConvert.DeserializeObject<IEnumerable<Log>>(response);
                    // Log times are shifted from server time to local time by subtracting the
                    // server offset and adding the local one. For example, with a server offset of
                    // 3600 s and a local offset of 7200 s, each time moves 3600 s later. The
                    // entries are changed in place, and those earlier than the window start are
                    // dropped.
                    logs.Where(l => l.LogType == 3).Select(l => { l.LogTime = l.LogTime.AddSeconds(-currentServer.TimezoneOffsetSeconds + DateTimeOffset.Now.Offset.TotalSeconds); return l; }).Where(l => l.LogTime >= startTime).ToList().ForEach(log =>
                       {
                           // The first run of five or more digits in the message is taken as the
                           // camera ID; a message without one is skipped.
                           var regex = new System.Text.RegularExpressions.Regex(@"\d{5,}");
                           var match = regex.Match(log.Message);
                           if (match.Success)
                           {
                               // A run too long for an int throws here; the outer catch then drops
                               // the remaining entries of this tick.
                               int cameraId = Convert.ToInt32(match.Value);
                               var motionCamera = cameras.Where(c => c.ID == cameraId).FirstOrDefault();
                               if (motionCamera != null)
                               {
                                   alertCallback?.Invoke(new VideoEvent
                                   {
                                       CameraName = motionCamera.Name,
                                       CameraNo = motionCamera.ID,
                                       EventState = "Motion Detected",
                                       EventTime = log.LogTime,
                                       EventType = "Motion Detected",
                                       Message = "Motion detected for camera " + motionCamera?.Name,
                                       ServerID = currentServer.ID.ToString(),
                                       ServerIP = currentServer.IPAddress,
                                       ServerName = currentServer.Name
                                   });
                               }
                           }
                       });
                }
            }
            catch { }
        }
        #endregion

        #region Private Variables

        private bool _isPlaying;

        /// <summary>
        /// Shared stop flag for playback; InitializePlaybackAsync checks it after each await, so
        /// Stop or Pause ends the loop at the next check rather than at once.
        /// </summary>
        private bool isPlaying
        {
            get { return _isPlaying; }
 
            set { _isPlaying = value; }
        }

        /// <summary>
        /// Looks up the current camera's frame rate in the server status by camera name and uses 10
        /// when it is missing or zero. SingleOrDefault throws if two status entries share the name.
        /// </summary>
        private int frameRate => currentServer.ServerStatus.CameraStatus.Where(cs => cs.CameraName == currentCamera.Name)
                                                                        .Select(c => (int)c.FrameRate).SingleOrDefault() == 0 ?
                                                                        10 :
                                                                        currentServer.ServerStatus.CameraStatus.Where(cs => cs.CameraName == currentCamera.Name)
                                                                        .Select(c => (int)c.FrameRate).SingleOrDefault();

        #endregion

        #region Set Urls

        /// <summary>
        /// Root of every endpoint, plain http on the configured address and port.
        /// </summary>
        private string GetBaseUri()
        {
            return $"http://{ipAddress}:{port}/api/v1";
        }

        /// <summary>
        /// Carries the user name and token lifetime in the query; SetUserToken sends the password
        /// separately in a form body.
        /// </summary>
        private string GetTokenUri()
        {
            return $"{GetBaseUri()}/authenticate?name={username}&expiresInSeconds={expiresInSeconds}";
        }

        /// <summary>
        /// Used only to test whether the current token is still accepted.
        /// </summary>
        private string GetAuthenticateUri()
        {
            return $"{GetBaseUri()}/authenticate?token={userToken}";
        }

        private string GetServersUri()
        {
            return $"{GetBaseUri()}/servers";
        }

        private string GetCamerasUri()
        {
            return $"{GetBaseUri()}/cameras?token={userToken}";
        }

        private string GetMJpegLiveVideoUri()
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/mjpeg?token={userToken}";
        }

        private string GetMP4LiveVideoUri()
        {
            return $"{GetBaseUri()}/mp4/{currentCamera.ID}/live?token={userToken}&streamId=live-{currentCamera.ID}";
        }

        private string PerformPtzUri(short ptzAction)
        {
            return $"{GetBaseUri()}/cameras/{currentCamera.ID}/ptz?action={ptzAction}&token={userToken}";
        }

        private string GetRecordedVideoUri(int unixStartTimeGMT, int unixEndTimeGMT)
        {
            return $"{GetBaseUri()}/cameras/{currentCamera.ID}/files/?start={unixStartTimeGMT}&end={unixEndTimeGMT}";
        }

        private string GetNearestKeyframeFromAFileUri(int fileId, int frameIndex)
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/files/{fileId}/keyframe/{frameIndex}?token={userToken}";
        }

        private string GetNearestRecordedframeUri(int unixStartTimeGMT)
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/frame/{unixStartTimeGMT}?token={userToken}";
        }

        private string SetInitializePlaybackUri(int unixStartTimeGMT)
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/seek?unixTime={unixStartTimeGMT}&token={userToken}";
        }

        private string GetNextAvailableVideoFrameUri(int noOfFramesToAdvance)
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/forward?numFrames={noOfFramesToAdvance}&token={userToken}";
        }

        private string GetPreviousVideoFrameUri(int noOfFramesToAdvance)
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/reverse?numFrames={noOfFramesToAdvance}&token={userToken}";
        }

        private string GetSingleLiveImageUri()
        {
            return $"{GetBaseUri()}/video/{currentCamera.ID}/keyframe?token={userToken}";
        }

        /// <summary>
        /// Converts to UTC and counts whole seconds since 1970-01-01, truncating fractions. For
        /// example, 1970-01-01 00:01:30.9 UTC gives 90.
        /// </summary>
        private int GetUnixTime(DateTime dateTime)
        {
            return (int)dateTime.ToUniversalTime().Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private string GetListOfCreatedClipsUri()
        {
            return $"{GetBaseUri()}/clips";
        }

        private string CreateAviClipUri(int unixStartTimeGMT, int unixEndTimeGMT)
        {
            return $"{GetBaseUri()}/clips?id={currentCamera.ID}&unixStartTime={unixStartTimeGMT}&unixEndTime={unixEndTimeGMT}&token={userToken}";
        }

        private string CreateMP4ClipUri(int unixStartTimeGMT, int unixEndTimeGMT)
        {
            return $"{GetBaseUri()}/clips/mp4?id={currentCamera.ID}&unixStartTime={unixStartTimeGMT}&unixEndTime={unixEndTimeGMT}&token={userToken}";
        }

        private string GetDownloadClipUri(long clipID)
        {
            return $"{GetBaseUri()}/clips/{clipID}?token={userToken}";
        }

        private string DeleteExistingClipUri(long clipID)
        {
            return $"{GetBaseUri()}/clips/{clipID}?token={userToken}";
        }

        /// <summary>
        /// Adds no token; GetDataAsync still authenticates before calling it.
        /// </summary>
        private string GetClipStatusUri(long clipID)
        {
            return $"{GetBaseUri()}/clips/{clipID}/status";
        }

        private string GetClipFileNameUri(long clipID)
        {
            return $"{GetBaseUri()}/clips/{clipID}/name";
        }

        private string GetCameraPresetsUri()
        {
            return $"{GetBaseUri()}/cameras/{currentCamera.ID}/ptz/presets?token={userToken}";
        }

        private string GetRecallPtzPresetUri(int presetID)
        {
            return $"{GetBaseUri()}/cameras/{currentCamera.ID}/ptz/{presetID}?token={userToken}";
        }

        /// <summary>
        /// Targets the server's command port, not the REST port, and passes the REST host address
        /// as ip.
        /// </summary>
        private string GetForceRecordingUri(RecordingMode recordingMode)
        {
            return $"{GetBaseUri()}/actions/record?ip={ipAddress}&port={currentServer.CommandPort}&id={currentCamera.ID}&mode={(int)recordingMode}&token={userToken}";
        }

        private string GetSystemLogsUri(int unixStartTimeGMT, int unixEndTimeGMT)
        {
            return $"{GetBaseUri()}/logs/{currentServer.ID}/?unixStartTime={unixStartTimeGMT}&unixEndTime={unixEndTimeGMT}";
        }

        #endregion

        #region Set Image

        /// <summary>
        /// Forwards each decoded MJPEG frame to the same scaling path the other sources use.
        /// </summary>
        private void Mjpeg_FrameReady(object sender, MjpegStreamProcessor.FrameReadyEventArgs e)
        {
            SetImage(e.Bitmap);
        }

        /// <summary>
        /// Scales the frame to fit the control while keeping its aspect ratio, first fitting to
        /// height and then, if too wide, to width. Despite their names, scaleHeight holds the
        /// target width and scaleWidth the target height. For example, an 800x600 control and a
        /// 1920x1080 frame first give 1066.7 by 600; that is wider than 800, so the result is 800
        /// by 450.
        /// </summary>
        private void SetImage(Bitmap bitmap)
        {
            double newWidth = Width;
            double newHeight = Height;
            double imageWidth = bitmap.Width;
            double imageHeight = bitmap.Height;

            double scaleWidth = newHeight;
            double scaleHeight = imageWidth / imageHeight * scaleWidth;

            if (scaleHeight > newWidth)
            {
                scaleHeight = newWidth;
                scaleWidth = imageHeight / imageWidth * scaleHeight;
            }
            // Casts truncate the sizes, and a new Bitmap is assigned on every frame.
            Image = new Bitmap(bitmap, (int)scaleHeight, (int)scaleWidth);
        }
        #endregion

        #region Public Functions called from main Assemlby

        /// <summary>
        /// Only stores the values; nothing is sent until AddServerAsync calls SetUserToken.
        /// </summary>
        public void SetCredentials(string username, string password)
        {
            try
            {
                this.username = username;
                this.password = password;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns at once if the current server already has this IP, so a call with the same IP
        /// and a different port keeps the old port.
        /// </summary>
        public async Task AddServerAsync(string ipAddress, short port)
        {
            try
            {
                if(currentServer != null && currentServer.IPAddress == ipAddress)
                {
                    return;
                }
                this.ipAddress = ipAddress;
                this.port = port;

                // The token must exist before the server list is requested, and the server must be
                // set before cameras can be filtered by it.
                await SetUserToken();
                await SetCurrentServerAsync();

                // SetCurrentServerAsync leaves null when no server in the list has this IP.
                if (currentServer == null)
                {
                    throw new Exception(LanguageLoader.GetText("String_Server_Not_Found"));
                }
            }
            catch
            {
                throw;
            }
        }

        public void SetFilterCamerasByIP(bool filterCamerasByIP)
        {
            this.filterCamerasByIP = filterCamerasByIP;
        }

        /// <summary>
        /// Fetches the camera list only on first use. Later calls pick from the cached list, so
        /// cameras added on the server afterwards are not seen.
        /// </summary>
        public async Task AddCameraAsync(int cameraID)
        {
            if (cameras == null)
            {
                await GetCamerasAsync();
            }
            if (cameras != null)
            {
                currentCamera = cameras.Where(c => c.ID == cameraID).FirstOrDefault();
            }
            if (currentCamera == null)
            {
                throw new Exception(LanguageLoader.GetText("String_Camera_not_found"));
            }
        }

        /// <summary>
        /// Stops any running stream and clears the picture before starting live video. The camera
        /// status entry matched by name decides between the MP4 and MJPEG stream.
        /// </summary>
        public async Task PlayLive()
        {
            ClearMjpegStreamProcessor();
            mP4StreamProcessor?.Dispose();
            Image = null;
            // After ClearResources nothing restarts, even though old processors were just stopped
            // above.
            if(cancelAll)
            {
                return;
            }
            if (currentServer.ServerStatus.CameraStatus.Any(cs => cs.CameraName == currentCamera.Name && cs.VideoFormat == "875967048"))
            {
                mP4StreamProcessor = new MP4StreamProcessor();
                // MP4 frames arrive as a Bitmap, so SetImage is subscribed directly.
                mP4StreamProcessor.FrameReady += SetImage;
                // A fresh token is fetched for the MP4 path only; the MJPEG URI uses the stored
                // token as is.
                await SetUserToken();
                mP4StreamProcessor.ParseStream(GetMP4LiveVideoUri());
            }
            else
            {
                mjpegStreamProcessor = new MjpegStreamProcessor();
                mjpegStreamProcessor.FrameReady += Mjpeg_FrameReady;
                mjpegStreamProcessor.ParseStream(GetMJpegLiveVideoUri());
            }
        }

        /// <summary>
        /// Asks the server to build a clip in the format given by the file extension, polls until
        /// it reports 100 percent, then downloads it to filePath. Server progress fills 0 to 50 of
        /// progDel, and the download reports 50, 90 and 100.
        /// </summary>
        public async Task ExportVideoAsync(DateTime startTime, DateTime endTime, string filePath, Action<int> progDel, Action<string> capDel)
        {
            int unixStartTimeGMT = GetUnixTime(startTime);
            int unixEndTimeGMT = GetUnixTime(endTime);
            string authenticatingStr = LanguageLoader.GetText("String_Authenticating");
            var extension = Path.GetExtension(filePath);
            Func<string> createClipUri;
            switch (extension)
            {
                case ".mp4":
                    {
                        createClipUri = () => CreateMP4ClipUri(unixStartTimeGMT, unixEndTimeGMT);
                        break;
                    }
                case ".avi":
                    {
                        createClipUri = () => CreateAviClipUri(unixStartTimeGMT, unixEndTimeGMT);
                        break;
                    }
                default:
                    {
                        // Any extension other than .mp4 or .avi, including upper case, is rejected
                        // before any request is sent.
                        throw new Exception(LanguageLoader.GetText("String_UnsupportedFileType"));
                    }
            }

            await AuthenticateUserAsync();

            using (HttpClient httpClient = new HttpClient())
            {
                try
                {
                    // Clip generation and download can take long, so the client waits up to 30
                    // minutes per request.
                    httpClient.Timeout = TimeSpan.FromMinutes(30);
                    var sendingClipGenRequestStr = LanguageLoader.GetText("String_SendingClipGenerationRequest");
                    capDel.Invoke(sendingClipGenRequestStr);
                    var response = await httpClient.PostAsync(createClipUri(), null);
                    if (response.IsSuccessStatusCode == false)
                    {
                        throw new Exception(response.ReasonPhrase);
                    }

                    var dataObj = await response.Content.ReadAsStringAsync();
                    // The POST body is the new clip ID, used by the status and download URIs.
                    long clipID = Helpers.DeserializeObject<long>(dataObj);

                    string generatingClipStr = LanguageLoader.GetText("String_GeneratingClip");

                    capDel(generatingClipStr);

                    int percentageCompleted = 0;
                    // Polls with no pause between requests; a status of -1 aborts, and the loop
                    // ends only at exactly 100. Each poll goes through GetDataAsync and so
                    // authenticates again.
                    do
                    {
                        percentageCompleted = await GetDataAsync<int>(() => GetClipStatusUri(clipID));
                        // Halves the server percentage so generation fills the first half of the
                        // bar, for example 60 percent is shown as 30.
                        progDel.Invoke(percentageCompleted / 2);
                        if (percentageCompleted == -1)
                        {
                            throw new Exception(LanguageLoader.GetText("StringFileNotFound"));
                        }
                    } while (percentageCompleted != 100);

                    var sendingDownloadRequestStr = LanguageLoader.GetText("String_SendingDownloadRequest");

                    capDel.Invoke(sendingDownloadRequestStr);
                    progDel.Invoke(50);

                    response = await httpClient.GetAsync(GetDownloadClipUri(clipID));
                    if (response.IsSuccessStatusCode == true)
                    {
                        string downloadingClipStr = LanguageLoader.GetText("String_DownloadingClip");
                        capDel.Invoke(downloadingClipStr);
                        progDel.Invoke(90);
                        var contentStream = await response.Content.ReadAsStreamAsync();
                        // File.Create overwrites an existing file at filePath.
                        using (var fileStream = File.Create(filePath))
                        {
                            contentStream.CopyTo(fileStream);
                        }
                        progDel.Invoke(100);
                    }
                    else
                    {
                        throw new Exception(response.ReasonPhrase);
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns null when no frame has been shown yet.
        /// </summary>
        public Bitmap GetCurrentBitmap()
        {
            return Image as Bitmap;
        }

        /// <summary>
        /// Seeks the server-side playback to startTime, then repeatedly asks for the frame matching
        /// the elapsed wall-clock time and displays it until isPlaying is cleared. endTime is
        /// converted but not used to stop the loop. The caption callback shows progress until the
        /// first frame arrives, and then closeLoaderDel runs once.
        /// </summary>
        public async Task InitializePlaybackAsync(DateTime startTime, DateTime endTime, Action<string> setCaptionDel, Action closeLoaderDel)
        {
            try
            {
                int unixStartTimeGMT = GetUnixTime(startTime);
                int unixEndTimeGMT = GetUnixTime(endTime);

                string authenticatingStr = LanguageLoader.GetText("String_Authenticating");

                setCaptionDel.Invoke(authenticatingStr);

                await AuthenticateUserAsync();

                if (!isPlaying)
                {
                    return;
                }

                using (HttpClient httpClient = new HttpClient())
                {
                    string settingInitialPlaybackStr = LanguageLoader.GetText("String_Setting_Initial_Playback");

                    setCaptionDel.Invoke(settingInitialPlaybackStr);

                    // The seek must succeed before forward requests make sense, so a failure here
                    // ends playback through EnsureSuccessStatusCode.
                    var response = await httpClient.PostAsync(this.SetInitializePlaybackUri(unixStartTimeGMT), null);

                    if (!isPlaying)
                    {
                        return;
                    }

                    response.EnsureSuccessStatusCode();
                }

                bool loaderClosed = false;
                DateTime lastRequestTime = DateTime.Now;
                // Fraction of a frame carried between requests so rounding down does not lose
                // time.
                double adjust = 0;

                using (HttpClient httpClient = new HttpClient())
                {
                    while (isPlaying)
                    {
                        // Up to ten attempts per displayed frame; a successful frame breaks out,
                        // and the outer loop starts the next one.
                        for (int i = 0; i < 10; i++)
                        {
                            if (!loaderClosed)
                            {
                                string gettingNextFrameStr = LanguageLoader.GetText("String_Get_Next_Frame");

                                setCaptionDel.Invoke(gettingNextFrameStr);
                            }
                            DateTime currentTime = DateTime.Now;
                            // Frames owed are elapsed seconds times frame rate plus the carried
                            // fraction. For example, at 10 fps, 0.35 s gives 3.5, so 3 frames are
                            // requested and 0.5 is carried; a following 0.25 s gives 2.5 plus 0.5,
                            // so 3 frames and no carry.
                            double noOfFramesPassedAfterLastRequestTime = ((currentTime - lastRequestTime).TotalSeconds * frameRate) + adjust;
                            double noOfFramesToAdvance = Math.Floor(noOfFramesPassedAfterLastRequestTime);
                            adjust = noOfFramesPassedAfterLastRequestTime - noOfFramesToAdvance;
                            // Adds the queued seek, for example Forward(5) at 10 fps adds 50
                            // frames; after Rewind the sum can be negative and is sent unchanged.
                            noOfFramesToAdvance += forwardRequestSeconds * frameRate;
                            lastRequestTime = currentTime;

                            forwardRequestSeconds = 0;
                            using (var response = await httpClient.GetAsync(GetNextAvailableVideoFrameUri((int)noOfFramesToAdvance)))
                            {
                                if (!isPlaying)
                                {
                                    return;
                                }

                                // Counted before the status is checked, so attempts answered with
                                // 503 also add to the total used by Pause.
                                totalFramesAdvanced += (int)noOfFramesToAdvance;

                                // A 503 is retried after one second, and the tenth one in a row
                                // ends playback with an error. Because lastRequestTime was already
                                // moved forward, the retry asks for about one second of frames.
                                if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                                {
                                    if (i == 9)
                                    {
                                        throw new Exception(LanguageLoader.GetText("String_Camera_Not_Responding"));
                                    }
                                    await Task.Delay(1000);
                                    if (!isPlaying)
                                    {
                                        return;
                                    }
                                    continue;
                                }
                                // Matches this exact server message on a 500 to report an invalid
                                // camera instead of a generic HTTP error.
                                if (response.StatusCode == HttpStatusCode.InternalServerError && response.ReasonPhrase == "Object reference not set to an instance of an object.")
                                {
                                    throw new Exception(LanguageLoader.GetText("String_Invalid_Camera"));
                                }

                                response.EnsureSuccessStatusCode();
                                using (var contentStream = await response.Content.ReadAsStreamAsync())
                                {
                                    if (!isPlaying)
                                    {
                                        return;
                                    }
                                    if (!loaderClosed)
                                    {
                                        loaderClosed = true;
                                        closeLoaderDel.Invoke();
                                    }
                                    // The frame is disposed after SetImage, which draws a scaled
                                    // copy.
                                    using (var frame = new Bitmap(contentStream))
                                    {
                                        SetImage(frame);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper with no-op progress callbacks. It sets isPlaying first, because
        /// InitializePlaybackAsync returns early when it is false, and it logs any failure instead
        /// of throwing.
        /// </summary>
        public async void Play(DateTime fromTime, DateTime toTime)
        {
            isPlaying = true;
            try
            {
                await InitializePlaybackAsync(fromTime, toTime, s => { }, () => { });
            }
            catch (Exception e)
            {
                isPlaying = false;
                e.LogError();
            }
        }

        public void Stop()
        {
            isPlaying = false;
            totalFramesAdvanced = 0;
        }

        /// <summary>
        /// Stops the loop and returns elapsed playback seconds, frames divided by frame rate, for
        /// example 250 frames at 10 fps gives 25.
        /// </summary>
        public double Pause()
        {
            isPlaying = false;
            return totalFramesAdvanced == 0 ? 0 : (double)totalFramesAdvanced / frameRate;
        }

        /// <summary>
        /// Seconds accumulate across calls until the playback loop consumes them.
        /// </summary>
        public void Forward(int seconds)
        {
            try
            {
                forwardRequestSeconds += seconds;
            }
            catch
            {
                throw;
            }
        }

        public void Rewind(int seconds)
        {
            forwardRequestSeconds -= seconds;
        }

        /// <summary>
        /// Keeps only entries whose DataType is "c" in any case; a null DataType is dropped. The
        /// result is a deferred query, so the filters, including the current server ID, run again
        /// each time cameras is enumerated.
        /// </summary>
        public async Task GetCamerasAsync()
        {
            try
            {
                var list = await GetDataAsync<IEnumerable<Camera>>(GetCamerasUri);
                cameras = list.Where(d => (d.DataType)?.ToLower() == "c");
                if (filterCamerasByIP)
                {
                    cameras = cameras.Where(c => c.ServerID == currentServer.ID);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stores the action before sending so a later StopPTZAsync can stop it even if this
        /// request fails.
        /// </summary>
        public async Task StartPTZAsync(short ptzAction)
        {
            try
            {
                lastPtzAction = ptzAction;
                await PerformGetAsync(() => PerformPtzUri(ptzAction));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing when the last action has no stop code.
        /// </summary>
        public async Task StopPTZAsync()
        {
            try
            {
                short ptzAction = GetPtzAction();
                if (ptzAction == 0)
                {
                    return;
                }
                await PerformGetAsync(() => PerformPtzUri(ptzAction));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// On failure, fetches the preset list to tell a missing preset apart from other errors; if
        /// the preset exists, the original exception is rethrown.
        /// </summary>
        public async Task RecallPtzPresetAsync(int preset)
        {
            try
            {
                await PerformGetAsync(() => GetRecallPtzPresetUri(preset));
            }
            catch
            {
                var presets = await GetDataAsync<List<Preset>>(() => GetCameraPresetsUri());
                if (!presets.Any(p => p.PresetID == preset))
                {
                    throw new Exception(LanguageLoader.GetText("String_PresetNotFound"));
                }
                throw;
            }
        }

        public async Task ForceRecordingStartAsync()
        {
            await ForceRecordingAsync(RecordingMode.ForceRecordingON);
        }

        public async Task ForceRecordingStopAsync()
        {
            await ForceRecordingAsync(RecordingMode.ForceRecordingOFF);

        }

        /// <summary>
        /// Posts without calling AuthenticateUserAsync first, so it relies on the token already
        /// held.
        /// </summary>
        private async Task ForceRecordingAsync(RecordingMode recordingMode)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    var response = await httpClient.PostAsync(GetForceRecordingUri(recordingMode), null);
                    response.EnsureSuccessStatusCode();
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Private Functions      

        /// <summary>
        /// Maps the last started action to the code that stops it. Both focus directions map to the
        /// generic Stop, and all cycle speeds map to CycleStop. Stop, shutter and unknown codes
        /// give 0, which StopPTZAsync treats as nothing to stop.
        /// </summary>
        private short GetPtzAction()
        {
            switch (lastPtzAction)
            {
                case PtzAction.TiltUp:
                    return PtzAction.TiltUpStop;

                case PtzAction.TiltDown:
                    return PtzAction.TiltDownStop;

                case PtzAction.PanLeft:
                    return PtzAction.PanLeftStop;

                case PtzAction.PanRight:
                    return PtzAction.PanRightStop;

                case PtzAction.MoveUpperLeft:
                    return PtzAction.LeftUpStop;

                case PtzAction.MoveUpperRight:
                    return PtzAction.RightUpStop;

                case PtzAction.MoveLowerLeft:
                    return PtzAction.DownLeftStop;

                case PtzAction.MoveLowerRight:
                    return PtzAction.DownRightStop;

                case PtzAction.ZoomIn:
                    return PtzAction.ZoomInStop;

                case PtzAction.ZoomOut:
                    return PtzAction.ZoomOutStop;

                case PtzAction.FocusNear:
                    return PtzAction.Stop;

                case PtzAction.FocusFar:
                    return PtzAction.Stop;

                case PtzAction.CycleSlow:
                    return PtzAction.CycleStop;

                case PtzAction.CycleMedium:
                    return PtzAction.CycleStop;

                case PtzAction.CycleFast:
                    return PtzAction.CycleStop;

                default:
                    return PtzAction.Unknown;

            }
        }

        /// <summary>
        /// Posts the password as a form field to the token endpoint and stores the JSON string it
        /// returns; a non-success status throws with the reason phrase.
        /// </summary>
        private async Task SetUserToken()
        {
            using (HttpClient httpClient = new HttpClient())
            {
                var formContent = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string,string>("password",password)
                });
                try
                {
                    var response = await httpClient.PostAsync(GetTokenUri(), formContent);
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception(response.ReasonPhrase);
                    }
                    var dataObj = await response.Content.ReadAsStringAsync();
                    userToken = Helpers.DeserializeObject<string>(dataObj);
                }
                catch
                {
                    throw;
                }
            }
        }

        private async Task SetCurrentServerAsync()
        {
            try
            {
                var serversList = await GetDataAsync<IEnumerable<Server>>(GetServersUri);
                // SingleOrDefault gives null when no server has the IP and throws when more than
                // one does.
                currentServer = serversList.Where(s => s.IPAddress == ipAddress).SingleOrDefault();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Checks the stored token and, if the server does not return 200, fetches a new one and
        /// checks once more before failing.
        /// </summary>
        private async Task AuthenticateUserAsync()
        {
            using (HttpClient httpClient = new HttpClient())
            {
                try
                {
                    string authenticateUri = GetAuthenticateUri();
                    var response = await httpClient.GetAsync(authenticateUri);
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        await SetUserToken();
                        authenticateUri = GetAuthenticateUri();
                        response = await httpClient.GetAsync(authenticateUri);
                        if (response.StatusCode != HttpStatusCode.OK)
                        {
                            throw new Exception(LanguageLoader.GetText("String_CouldNotAuthentcateUser"));
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion

        #region Clear Resources
        /// <summary>
        /// Stops the MJPEG stream, ends any playback loop, blocks further PlayLive calls, tears
        /// down the motion timer and disposes the MP4 processor.
        /// </summary>
        public void ClearResources()
        {
            ClearMjpegStreamProcessor();
            isPlaying = false;
            cancelAll = true;
            if(vidoeMotionCheckTimer != null)
            {
                vidoeMotionCheckTimer.Stop();
                // Unhooking before Dispose keeps a pending tick from firing the handler again.
                vidoeMotionCheckTimer.Tick -= VidoeMotionCheckTimer_Tick;
                vidoeMotionCheckTimer.Dispose();
                vidoeMotionCheckTimer = null;
            }
            mP4StreamProcessor?.Dispose();
        }

        /// <summary>
        /// Stops the stream and unhooks the handler but keeps the reference, so a later call stops
        /// it again.
        /// </summary>
        private void ClearMjpegStreamProcessor()
        {
            if (mjpegStreamProcessor != null)
            {
                mjpegStreamProcessor.StopStream();
                mjpegStreamProcessor.FrameReady -= Mjpeg_FrameReady;
            }
        }

        #endregion

        #region Http Functions      

        /// <summary>
        /// The URI delegate runs only after authentication, so it picks up a token renewed by
        /// AuthenticateUserAsync.
        /// </summary>
        private async Task PerformGetAsync(Func<string> getUriDelegate)
        {
            try
            {
                await AuthenticateUserAsync();
                using (HttpClient httpClient = new HttpClient())
                {
                    string uri = getUriDelegate.Invoke();
                    var response = await httpClient.GetAsync(uri);
                    response.EnsureSuccessStatusCode();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Authenticates, then builds the URI and deserializes the response body as T; a
        /// non-success status makes GetStringAsync throw.
        /// </summary>
        private async Task<T> GetDataAsync<T>(Func<string> getUriDelegate)
        {
            try
            {
                await AuthenticateUserAsync();
                using (HttpClient httpClient = new HttpClient())
                {
                    string uri = getUriDelegate.Invoke();
                    var dataString = await httpClient.GetStringAsync(uri);
                    return Helpers.DeserializeObject<T>(dataString);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// JSON shape of one server log entry read by the motion timer, which uses only LogType,
        /// LogTime and Message.
        /// </summary>
        public class Log
        {
            public long LogId { get; set; }
            public long ServerId { get; set; }
            public long CameraId { get; set; }
            public long ErrorCount { get; set; }
            public DateTime LogTime { get; set; }
            public long ApplicationId { get; set; }
            public long LogType { get; set; }
            public string Component { get; set; }
            public long Line { get; set; }
            public string Message { get; set; }
        }

        #endregion
    }
}
