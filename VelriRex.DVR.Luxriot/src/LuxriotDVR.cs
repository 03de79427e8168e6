/*
 * Extension methods that write an exception to the error log as one line: optional method and
 * context labels, then its message and stack trace, plus, for a camera, the matching channel as
 * JSON.
 */
using System;
using System.Linq;
using VelriRex.Logging;
using Newtonsoft.Json;

namespace VelriRex.DVR.Luxriot
{
    public static class LuxriotDVR
    {
        private static readonly ILog Log = Logger.GetLogger(nameof(LuxriotDVR));

        /// <summary>
        /// A null or empty name or additionalInfo drops that label; if both drop, the text starts
        /// with the bare separator.
        /// </summary>
        public static void LogError(this Exception ex, string name, string additionalInfo)
        {
            var methodStr = string.IsNullOrEmpty(name) ? string.Empty : $"MethodName: {name} | ";
            var addStr = string.IsNullOrEmpty(additionalInfo) ? string.Empty : $"AdditinalInfo: {additionalInfo} | ";

            var errorStr = methodStr + addStr + " | " + $"ex.Message: {ex.Message}" + $" | ex.StackTrace: {ex.StackTrace}" + "\r\n";
            Log?.ErrorFormat("{0}", errorStr);
        }

        public static void LogError(this Exception ex, string name, int cameraNo, Added added = null)
        {
            var methodStr = string.IsNullOrEmpty(name) ? string.Empty : $"MethodName: {name} | ";
            // Camera number 0 means no camera, so its label is left out.
            var cameraStr = cameraNo == 0 ? string.Empty : $"CameraNo: {cameraNo} | ";

            // Takes the first channel whose Id, cast to long, equals cameraNo; with no added
            // object or no match, no camera info is written.
            var cameraInfo = added == null ? default(Channel) : added.Channels.Where(c => (long)c.Id == cameraNo).FirstOrDefault();
            var cameraInfoStr = cameraInfo == null ? string.Empty : "\r\nCameraInfo: " + JsonConvert.SerializeObject(cameraInfo);

            var exInfo = "ex.Message: " + ex.Message + $" | ";
            var exInfo2 = "ex.StackTrace: " + ex.StackTrace;

            var errorStr = methodStr + cameraStr + exInfo + exInfo2 +  cameraInfoStr + "\r\n";
            Log?.ErrorFormat("{0}", errorStr);
        }
    }
}
