/*
 * Opens its own connection to the DVR through CVControlClass, receives the DVR's notifications as
 * window messages and turns them into VideoEvent objects raised through OnVideoAlertReceived. The
 * constructor allocates and connects a server, StartMonitoring registers the window handle under
 * MsgListener, and the owning window's WndProc hands each such message to ProcessMessages.
 * ProcessMessages reads the reason and camera number from WParam, stores a label in _eventType
 * and, for every known reason except a lost connection, calls WriteToCVEvent, which reads that
 * same field, so the label must be set first. StopMonitoring disconnects and deletes the server
 * and leaves the instance unusable.
 */
using VelriRex.DVR.Base;
using System;
using System.Collections;
using System.Windows.Forms;

namespace VelriRex.DVR.Salient
{
    public class CVVideoEvent
    {
        public delegate void OnVideoEventReceivedHandler(VideoEvent alert);
        public event OnVideoEventReceivedHandler OnVideoAlertReceived;
        /// <summary>
        /// Set only when a server was allocated and a non-zero window handle was given; the result
        /// of _CVConnect plays no part.
        /// </summary>
        public bool IsConnected;

        /// <summary>
        /// Window that receives MsgListener messages; zero means StartMonitoring does nothing.
        /// </summary>
        private IntPtr _handle = IntPtr.Zero;
        private int _server;
        /// <summary>
        /// Label of the message being processed; ProcessMessages writes it and WriteToCVEvent reads
        /// it for EventType, Message and EventState.
        /// </summary>
        private string _eventType;

        /// <summary>
        /// Only allocates a server. Without a window handle IsConnected stays false, so
        /// StartMonitoring does nothing.
        /// </summary>
        public CVVideoEvent()
        {
            _server = CVControlClass._CVNewServer();
        }
        /// <summary>
        /// The server is connected only when allocation returned a value above zero; the handle is
        /// stored only when it is non-zero.
        /// </summary>
        public CVVideoEvent(string ipaddress, string user, string password, IntPtr handle, ArrayList cameraList = null)
        {
            _server = CVControlClass._CVNewServer();
            if (_server > 0)
            {
                CVControlClass._CVConnect(_server, ipaddress, user, password);
                if (handle != IntPtr.Zero)
                {
                    _handle = handle;
                    IsConnected = true;
                }
            }
        }

        /// <summary>
        /// Calling it more than once calls _CVMonitor again with the same window and message
        /// number.
        /// </summary>
        public void StartMonitoring()
        {
            if (_server > 0 && _handle != IntPtr.Zero)
            {
                CVControlClass._CVMonitor(_server, _handle, CVControlClass.MsgListener);
            }
        }

        /// <summary>
        /// Deletes the server even when not connected. Afterwards _handle is zero, so StartMonitoring on this
        /// instance does nothing.
        /// </summary>
        public void StopMonitoring()
        {
            if (_server > 0)
            {
                if (IsConnected)
                {
                    CVControlClass._CVDisconnect(_server);
                }
                CVControlClass._CVDeleteServer(_server);
                _server = 0;
                _handle = IntPtr.Zero;
                IsConnected = false;
            }
        }

        /// <summary>
        /// Reason and info both come from the message's WParam; the label is returned as well,
        /// though caSalientControl.WndProc discards it.
        /// </summary>
        public string ProcessMessages(Message m)
        {
            int reason = CVControlClass._CVMsgReason(m.WParam);
            int WParamInfo = CVControlClass._CVMsgInfo(m.WParam);
            switch ((CVReasonType)reason)
            {
                // A lost connection only sets the label and raises no VideoEvent.
                case CVReasonType.CVC_CONNECTION_LOST:
                    _eventType = "Connection Lost. ";
                    break;

                case CVReasonType.CVC_MOTION_STARTED:
                    _eventType = "Motion started ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_MOTION_ENDED:
                    _eventType = "Motion ended ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_MOTIONDET_STARTED:
                    _eventType = "Motion-det started";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_ALARM_STARTED:
                    _eventType = "Alarm strated ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_SCHEDULE_STARTED:
                    _eventType = "Schedule started ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_SCHEDULE_ENDED:
                    _eventType = "Schedule ended";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_EXPORT_DONE:
                    _eventType = "Export done";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_EXPORT_ERROR:
                    _eventType = "Export error ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_PREALARM_STARTED:
                    _eventType = "PreAlarm started ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_PREALARM_ENDED:
                    _eventType = "PreAlarm ended ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_SYNC_GAINED:
                    _eventType = "Sync gained ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                case CVReasonType.CVC_SYNC_LOST:
                    _eventType = "Sync lost ";
                    WriteToCVEvent(WParamInfo, m.WParam);
                    break;

                // Any reason outside 0 to 12 ends here and raises no event.
                default:
                    _eventType = "Unknown event";
                    break;
            }
            return _eventType;
        }

        /// <summary>
        /// Any exception, such as an invalid date from the server time, is swallowed and the event
        /// is dropped; for example a zero-filled SYSTEMTIME has month 0, so the DateTime
        /// constructor throws and no handler is called.
        /// </summary>
        private void WriteToCVEvent(int info, IntPtr wparam)
        {
            try
            {
                VideoEvent evt = new VideoEvent();
                SYSTEMTIME st = new SYSTEMTIME();
                // For info 3 and label "Motion started " this gives CameraName "Camera 3" and
                // Message "Motion started  at Camera 3", with two spaces because the label ends in
                // one.
                evt.CameraName = "Camera " + info.ToString();
                evt.CameraNo = info;
                CVControlClass._CVMsgServerTime(wparam, ref st);
                // Milliseconds and day of week are ignored; the DateTime has Kind Unspecified.
                DateTime dt = new DateTime(st.wYear, st.wMonth, st.wDay, st.wHour, st.wMinute, st.wSecond);
                evt.EventTime = dt;
                evt.EventType = _eventType;
                evt.Message = _eventType + " at " + evt.CameraName;
                evt.EventState = _eventType;
                // Handlers run on whatever thread called ProcessMessages, which for
                // caSalientControl is the thread running its WndProc.
                if (OnVideoAlertReceived != null)
                {
                    OnVideoAlertReceived(evt);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
