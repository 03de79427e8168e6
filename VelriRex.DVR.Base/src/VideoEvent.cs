/*
 * Carries one camera event's server, camera, time, type, state and message as settable properties;
 * it has no logic, and EventType and EventState are free text.
 */
using System;

namespace VelriRex.DVR.Base
{
    public class VideoEvent
    {
        public string ServerID { get; set; }
        public string ServerName { get; set; }
        public string ServerIP { get; set; }
        public Int32 CameraNo { get; set; }
        public string CameraName { get; set; }
        public System.DateTime EventTime { get; set; }
         public string EventType { get; set; }
        public string EventState { get; set; }
        public string Message { get; set; }


    }
}
