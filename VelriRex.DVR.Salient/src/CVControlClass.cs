/*
 * Declares P/Invoke bindings to the native CVControl library, plus the message text constants and
 * the window message number used for DVR notifications. A caller gets an int server value from
 * _CVNewServer, passes it to _CVConnect, _CVMonitor, the time and alarm functions, and finally to
 * _CVDisconnect and _CVDeleteServer. The _CVMsg* functions take the WParam of a MsgListener window
 * message that the library posts to a window registered with _CVMonitor. Each EntryPoint is the
 * stdcall-decorated export name, in which the number after "@" is the byte count of the arguments,
 * for example four 4-byte values for _CVConnect@16.
 */
using System;
using System.Runtime.InteropServices;

namespace VelriRex.DVR.Salient
{
    public static class CVControlClass
    {
        /// <summary>
        /// Window message number handed to _CVMonitor and compared against in
        /// caSalientControl.WndProc; 0x8000 is WM_APP, the first value of the range Windows leaves
        /// for application-defined messages.
        /// </summary>
        public static int MsgListener = 0x8000;
        /// <summary>
        /// Each of these texts ends so that a camera number or name can be appended directly.
        /// </summary>
        public static string MotionDetected = "Motion detected at Camera ";
        public static string AlarmDetected = "DVR Alarm Recording detected at Camera ";
        public static string CameraEventDetected = " detected at Camera ";

        /// <summary>
        /// Fills a SYSTEMTIME with the current UTC time; coredll.dll is the Windows CE system
        /// library.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

        /// <summary>
        /// Callers treat a returned value above zero as an allocated server; CVVideoEvent skips
        /// connecting and monitoring when it is zero or less.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVNewServer@0")]
        public static extern int _CVNewServer();

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVDeleteServer@4")]
        public static extern int _CVDeleteServer(int _server);

        /// <summary>
        /// The three strings use the DllImport default Ansi marshalling; the callers in
        /// caSalientControl and CVVideoEvent do not check the returned int.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVConnect@16")]
        public static extern int _CVConnect(int _server, string ipaddress, string user, string password);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVDisconnect@4")]
        public static extern int _CVDisconnect(int _server);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVFriendlyServerName@4")]
        public static extern string _CVFriendlyServerName(int _server);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVServerAddress@4")]
        public static extern int _CVServerAddress(int _server);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVResultToString@4")]
        public static extern int _CVResultToString();

        /// <summary>
        /// caSalientControl.VideoRecord uses this on a short-lived server to make the DVR record
        /// the given camera for the given number of seconds.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVTimedAlarm@12")]
        public static extern int _CVTimedAlarm(int _server, int camera, int seconds);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMakeBSTR@4")]
        public static extern string _CVMakeBSTR(int _server);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVSetServerTime@8")]
        public static extern int _CVSetServerTime(int _server, ref SYSTEMTIME systemtime);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVGetServerTime@8")]
        public static extern int _CVGetServerTime(int _server, ref SYSTEMTIME systemtime);

        /// <summary>
        /// Registers a window to receive notification messages with number wMessage; the owning
        /// window must then pass those messages to ProcessMessages.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMonitor@12")]
        public static extern int _CVMonitor(int _server, IntPtr window, int wMessage);

        /// <summary>
        /// Unlike the other string-returning imports, this one names CharSet.Ansi explicitly.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVCameraName@8", CharSet = CharSet.Ansi)]
        public static extern string _CVCameraName(int _server, int _camera);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMsgDelete@4")]
        public static extern int _CVMsgDelete(int MsgID);

        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMsgServer@4")]
        public static extern int _CVMsgServer(IntPtr MsgID);

        /// <summary>
        /// The value returned here is used as the camera number of the event.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMsgInfo@4")]
        public static extern int _CVMsgInfo(IntPtr MsgID);

        /// <summary>
        /// The returned int is cast to CVReasonType, so its numbering must match that enum's member
        /// order.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMsgReason@4")]
        public static extern int _CVMsgReason(IntPtr MsgID);

        /// <summary>
        /// Fills the struct with the DVR's timestamp for the message whose WParam is passed in.
        /// </summary>
        [DllImport("CVControl.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "_CVMsgServerTime@8")]
        public static extern int _CVMsgServerTime(IntPtr _wMesage, ref SYSTEMTIME systemtime);
    }
}
