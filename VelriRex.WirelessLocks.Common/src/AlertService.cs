/*
 * Receives raw event packets from wireless lock gateways through GatewayMonitorService, splits
 * each packet into per-lock records, checks each record's checksum and decodes every event's
 * badge, code, time and flag bits. ProcessEvent turns each decoded event into a caAlertData and
 * picks a handler by code: codes below 100 take the card path, and the rest go by their
 * CodeCatMapping category. The handlers fill class, description and priority from database rows
 * and the event class definitions, decide whether the alert stays pending, may queue wireless
 * commands or in-list updates, and pass the alert to SendEvent. SendEvent stores the alert through
 * the business layer and forwards it over a messaging subscriber held in a static field. It saves
 * locally a second time when forwarding fails and the data pump type is 0. Start must supply the
 * gateway list before packets are processed, and a timer retries the subscriber connection while
 * it is down.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.Cbl;
using Constants = VelriRex.KnownObjects.Constants;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using VelriRex.Messaging;
using CardAccess.Wireless.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Globalization;
using VelriRex.Languages;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Reached only through Instance. Packet handling, database writes and messaging all run
    /// through the members below, and the subscriber, retry timer and transaction event are static,
    /// so they are shared with any other code in the process that uses this type.
    /// </summary>
    public class AlertService : WirelessBase
    {
        public delegate void CodedMessageReceived(int MsgId, string s);

        /// <summary>
        /// Both delegate shapes carry a message id with a text. Within this class, SendCodedMessage
        /// raises OnEventReceived with id 5 for connection status, and the packet handler raises it
        /// with id 1 for packet traces.
        /// </summary>
        public delegate void EventReceived(int MsgId, string s);

        /// <summary>
        /// Cluster number of this machine. The constructor reads it and clamps negative values to
        /// 0. It is also handed to GatewayMonitorService, forms the messaging destination "A" plus
        /// cluster in SendEvent, and is passed with every wireless command.
        /// </summary>
        private int _cluster;
        /// <summary>
        /// Gateway list supplied by Start. Is64BitCard and ForceDownloadData search it by MAC
        /// address and lock ID. It is null until Start runs, and until then the packet handler
        /// returns early because IsRunning is still false.
        /// </summary>
        private ThreadSafeGateways _gateways;
        public bool LogDataRetrievalMode;
        /// <summary>
        /// Static switch that is copied into GatewayMonitorService only when Start actually starts
        /// monitoring, so a change made while running takes effect at the next Stop and Start.
        /// </summary>
        public static bool EnableLog;

        public delegate void SetXactCallbackEventHandler(object sender, XactEventArgs e);

        private static byte[] NotifyHostEvents = { 1, 2, 3, 4, 5, 13, 14, 15 };
        /// <summary>
        /// Created once by SetupAlertObj and shared by every instance. SendEvent reads its Active
        /// and DataPumpType, and the low battery path sends through it when it is not null.
        /// </summary>
        internal static SubscriberObject _alertSubscriber = null;
        /// <summary>
        /// Makes raises of the static OnNotifyTransaction event from concurrent callers run one at
        /// a time.
        /// </summary>
        private static object _eventLock = new object();


        /// <summary>
        /// Pairs of lock event code and panel status, read by SetClassDescText before it searches
        /// the event class definitions. GetValueByCode returns the first matching row or -1. A code
        /// missing from this table is therefore searched under its own value. Several codes share
        /// one status, for example 41, 49 and 103 all give 100. SetClassDescText and
        /// LockSpecificTextMapping tell those codes apart afterwards, using the original code.
        /// </summary>
        private static readonly int[,] WLvsZENMEZOStatusMapping =
        {
            {0, 16}, {1, 1}, {2, 2}, {3, 4}, {4, 3}, {5, 5}, {6, 128}, {7, 144}, {8, 160}, {9, 8}, {10, 32},
            {11, 48}, {12, 64}, {13, 80}, {14, 96}, {15, 112}, {16, 216}, {17, 192}, {18, 17}, {20, 240}, {21, 242},
            {103, 100}, {41, 100}, {49, 100}, {106, 8}, {107, 16}, {108, 1}, {109, 0}, {114, 1}, {115, 2}, {116, 4},
            {117, 32}, {118, 1},
            {119, 0}, {121, 64}, {29, 113}, {32, 104}, {202, 200}, {248, 248}, {247, 247}, {51, 241}, {242, 242},
            {249, 249}, {246, 246},
            {243, 243}, {245, 245}, {244, 244}, {250, 248}, {251, 245}, {252, 247}, {203, 38}, {204, 38}, {122, 5},
            {123, 6}, {211, 7}, {212, 8},
            {206, 37}, {207, 37}, {133, 133}, {134, 134}
        };

        /// <summary>
        /// Pairs of event code and handler category. ProcessEvent consults this table only for
        /// codes of 100 and above, and LocalEvent consults it for any alert type. Codes listed more
        /// than once (248, and 50 three times) resolve to their first row, and here each repeat
        /// carries the same category. An unlisted code gives -1 and falls to the default handler.
        /// </summary>
        private static readonly int[,] CodeCatMapping =
        {
            {118, 2}, {119, 2}, {106, 5}, {107, 5}, {110, 5}, {111, 5}, {114, 5},
            {115, 5}, {116, 5}, {117, 5}, {121, 5}, {124, 5}, {125, 5}, {248, 5}, {253, 5},
            {130, 5}, {248, 5}, {247, 5}, {242, 5}, {249, 5}, {246, 5}, {243, 5}, {245, 5}, {244, 5}, {250, 5},
            {251, 5}, {252, 5}, {108, 11}, {109, 11}, {203, 13}, {204, 13}, {211, 13},
            {212, 13}, {206, 15}, {207, 15}, {202, 45}, {200, 45}, {201, 45}, {205, 45}, {208, 45}, {209, 45},
            {210, 45}, {100, 47}, {101, 47}, {105, 47}, {102, 47}, {126, 47}, {127, 47},
            {128, 47}, {113, 47}, {103, 47}, {104, 47}, {48, 47}, {41, 47}, {49, 47}, {28, 47}, {24, 47}, {29, 47},
            {23, 47}, {43, 47}, {44, 47}, {45, 47}, {42, 47}, {47, 47}, {46, 47},
            {32, 47}, {33, 47}, {35, 47}, {34, 47}, {36, 47}, {37, 47}, {31, 47}, {38, 47}, {50, 47}, {50, 47},
            {50, 47}, {133, 47}, {134, 47}, {135, 47}, {136, 47}, {120, 100}, {122, 100}, {123, 100}
        };

        /// <summary>
        /// Business layer used for event class definitions, badge, relay, reader and panel lookups,
        /// event inserts and wireless commands throughout this class.
        /// </summary>
        private ComServerBusinessLayer csbl = ComServerBusinessLayer.NonCallbackInstance;
        /// <summary>
        /// Read once when the type initializes. The packet handler passes it to LanguageHelper at
        /// the start of every packet, before any LanguageLoader text is fetched.
        /// </summary>
        private static int culture = ClientData.GetRegGlobalCultureValue();

        /// <summary>
        /// Language keys by raw event code. GetTextByCode resolves the first match through
        /// LanguageLoader. SetClassDescText matches on the code before status mapping, so codes
        /// that share a mapped status still get their own class text, and that text replaces the
        /// class from the definitions.
        /// </summary>
        private readonly Object[,] LockSpecificTextMapping =
        {
            {106, "LOCK_FREE_ACCESS_START"},
            {107, "LOCK_FREE_ACCESS_END"},
            {114, "LOCK_BYPASS"},
            {121, "LOCK_KEYCODE_Unlock"},
            {0xf8, "WL_DorManOpn"},
            {0xf7, "WL_DorManODis"},
            {0xf2, "WL_DorManDis"},
            {0xf9, "WL_DorManClo"},
            {0xf6, "WL_DorManCDis"},
            {0xf3, "WL_DorManEna"},
            {0xf5, "WL_DorManOEna"},
            {0xf4, "WL_DorManCEna"},
            {250, "WL_DorManOHld"},
            {251, "WL_DorManOHldEna"},
            {252, "WL_DorManOHldDis"},
            {26, "BADGE_Unlock_Door"},
            {27, "BADGE_Lock_Door"},
            {21, "sBArmReq"},
            {20, "sBDisarmReq"}
        };

        private static readonly int[] ValidAccessType = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 18, 20, 21, 26, 27 };
        /// <summary>
        /// When true, a code 0 card event for a badge that exists in the database downloads the
        /// badge and then starts a forced full download to the lock. The default is false.
        /// </summary>
        public static bool SendDataIfBadgeViolateVoidAtLock = false;
        /// <summary>
        /// Static retry timer. StartAlertSubscriberCheck arms it with a 10 second interval, and the
        /// connect handler disarms it.
        /// </summary>
        private static System.Timers.Timer tmrAlertSubscriberCheck = new System.Timers.Timer();
        const int C_GRP_BADGES = 0;
        const int C_GRP_DOORS = 10000;
        const int C_GRP_INPUTS = 30000;
        const int C_GRP_RELAYS = 40000;
        const int C_GRP_LOCKS = 60000;

        /// <summary>
        /// Offset of the first lock record in a gateway packet. The handler skips these 9 header
        /// bytes and rejects any packet shorter than 10 bytes.
        /// </summary>
        private const int EventRecordStartingPos = 4 + 5;
        private static AlertService _instance;

        public bool IsRunning { get; private set; }
        public bool AstaConnected { get; private set; }

        /// <summary>
        /// Builds the instance on first read, without locking. The constructor connects the
        /// subscriber and subscribes to gateway packets, so that first read has side effects.
        /// </summary>
        public static AlertService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AlertService();
                }

                return _instance;
            }
        }

        public event CodedMessageReceived OnCodedMessageReceived;

        public event EventReceived OnEventReceived;

        /// <summary>
        /// Static event raised through NotifyTransactionEvent. ProcessCardAlert raises it for
        /// in-list changes (Oper 3), and ProcessOtherAlert raises it for area lock changes (Oper
        /// 7).
        /// </summary>
        public static event SetXactCallbackEventHandler OnNotifyTransaction;

        private AlertService()
            : base(VelriRex.Logging.Logger.GetLogger<AlertService>())
        {
            IsRunning = false;
            AstaConnected = false;

            ClientData.ClientAppType = ClientAppType.WirelessAlert;

            // Connects the static subscriber if this is the first time. When that first activation
            // fails, it starts the 10 second retry timer.
            SetupAlertObj();

            // The handler is attached here, but it drops every packet until Start sets IsRunning.
            GatewayMonitorService.PacketReceived += GatewayMonitorService_PacketReceived;

            // A negative cluster number from the lookup is stored as 0, and the monitor below
            // receives the clamped value as well.
            _cluster = ClientData.GetZENMEZONo(Constants.MachineName);
            if (_cluster < 0)
            {
                _cluster = 0;
            }

            GatewayMonitorService.cluster = _cluster;

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("AlertService() Constructor completed");
            }
        }

        /// <summary>
        /// Detaches the packet handler and stops the monitor when the instance is finalized. Stop
        /// is the explicit way to halt processing.
        /// </summary>
        ~AlertService()
        {
            IsRunning = false;

            GatewayMonitorService.PacketReceived -= GatewayMonitorService_PacketReceived;
            GatewayMonitorService.StopMonitoring();
        }

        /// <summary>
        /// Stores the gateway list on every call, even while running, so a later call can replace
        /// the list. Only a call made while stopped copies EnableLog and starts the monitor.
        /// </summary>
        public void Start(ThreadSafeGateways gateways)
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Start() started");
            }

            _gateways = gateways;
            if (IsRunning)
            {
                return;
            }

            // IsRunning is set before monitoring starts, so packets arriving as soon as the
            // monitor runs pass the handler's running check.
            IsRunning = true;

            GatewayMonitorService.EnableLog = EnableLog;
            GatewayMonitorService.StartMonitoring();
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Start() completed");
            }
        }

        /// <summary>
        /// Stops the monitor before clearing IsRunning. The gateway list, the subscriber and the
        /// packet subscription are kept, so Start can resume with the same list or a new one.
        /// </summary>
        public void Stop()
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Stop() started");
            }

            GatewayMonitorService.StopMonitoring();
            IsRunning = false;

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Stop() completed");
            }
        }

        /// <summary>
        /// Reports the search through OnEventReceived, then arms the retry timer at 10 seconds.
        /// Each call adds another Elapsed subscription, while the connect handler removes one.
        /// </summary>
        private void StartAlertSubscriberCheck()
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("StartAlertSubscriberCheck() started");
            }

            SendCodedMessage("Looking for messaging service connection ...");

            tmrAlertSubscriberCheck.Interval = 10000;
            tmrAlertSubscriberCheck.Elapsed += tmrAlertSubscriberCheck_Elapsed;
            tmrAlertSubscriberCheck.Enabled = true;

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("StartAlertSubscriberCheck() completed");
            }
        }

        /// <summary>
        /// Turns the timer off while it sets the subscriber Active, so a slow attempt is not
        /// overlapped by the next tick, and turns it back on afterwards. If setting Active throws,
        /// the re-enable line is skipped and the timer stays off until StartAlertSubscriberCheck
        /// runs again.
        /// </summary>
        private void tmrAlertSubscriberCheck_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("tmrAlertSubscriberCheck_Elapsed() started");
            }

            try
            {
                tmrAlertSubscriberCheck.Enabled = false;

                _alertSubscriber.Active = true;

                tmrAlertSubscriberCheck.Enabled = true;
            }
            catch
            {
                // ignored
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("tmrAlertSubscriberCheck_Elapsed() completed");
            }
        }

        /// <summary>
        /// Status text goes out on OnEventReceived with id 5, not on OnCodedMessageReceived. With
        /// no subscriber attached, nothing is sent.
        /// </summary>
        private void SendCodedMessage(string msg)
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("SendCodedMessage() started");
            }

            if (OnEventReceived != null)
            {
                OnEventReceived(5, msg);
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("SendCodedMessage() completed");
            }
        }

        /// <summary>
        /// Raises OnNotifyTransaction under _eventLock, so handlers for concurrent callers run one
        /// at a time. The sender is a new plain object, not this instance.
        /// </summary>
        private static void NotifyTransactionEvent(XactEventArgs e)
        {
            if (OnNotifyTransaction != null)
            {
                lock (_eventLock)
                {
                    OnNotifyTransaction(new object(), e);
                }
            }
        }

        #region Packet Parsing Methods

        /// <summary>
        /// Decodes a 3 byte packed stamp. The month is in the low 4 bits of byte 0 and the day in
        /// the top 5 bits of byte 1. The hour is the low 3 bits of byte 1 shifted up 2, plus the
        /// top 2 bits of byte 2, and the minute is the low 6 bits of byte 2. For example, bytes
        /// 0x43 0x52 0x9E give month 3, day 10, hour 8 + 2 = 10 and minute 30. The year always
        /// comes from the local clock.
        /// </summary>
        private DateTime GetTimestampFromPacket(byte[] pkt, int iOffset)
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GetTimestampFromPacket() started");
            }

            DateTime dt;
            try
            {
                byte mont = (byte)((pkt[(iOffset)]) & 0x0F);
                // Out-of-range month, day, hour or minute values are replaced one by one with the
                // matching part of the current local time, instead of rejecting the stamp.
                if (mont < 1 || mont > 12)
                {
                    mont = (byte)(DateTime.Now.Month & 0xFF);
                }

                byte day = (byte)((pkt[(iOffset + 1)] >> 3) & 0x1F);
                if (day < 1 || day > 31)
                {
                    day = (byte)(DateTime.Now.Day & 0xFF);
                }

                byte hour = (byte)(((pkt[(iOffset + 1)] & 0x07) << 2) + (pkt[(iOffset + 2)] >> 6));
                if ((hour > 23))
                {
                    hour = (byte)(DateTime.Now.Hour & 0xFF);
                }

                byte min = (byte)((pkt[(iOffset + 2)] & 0x3F));
                if ((min > 59))
                {
                    min = (byte)(DateTime.Now.Minute & 0xFF);
                }

                // The top 4 bits of byte 0 give the seconds in steps of 4, and the low 2 bits come
                // from the current clock. For byte 0x43 that gives 16, so the result is 16 to 19.
                // A top nibble of 15 gives 60 to 63, which makes the constructor below throw, and
                // the whole stamp then falls back to now.
                byte sec = (byte)(((pkt[(iOffset)] >> 2) & 0x3C) | (DateTime.Now.Second & 0x03));

                // A date whose fields are each in range but impossible together, such as 31 April,
                // also throws here and ends in the fallback.
                dt = new DateTime(DateTime.Now.Year, mont, day, hour, min, sec);
            }
            catch
            {
                // The fallback is the current local time, matching a decoded timestamp built
                // from local clock parts.
                dt = DateTime.Now;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("SendCGetTimestampFromPacketodedMessage() completed");
            }

            return dt;
        }

        /// <summary>
        /// Reads the facility and badge of one event. In the 32-bit form, bytes 0 to 2 and the low
        /// nibble of byte 3 make a 28 bit badge, and the top nibble of byte 3 is the facility. For
        /// example, 0x39 0x30 0x00 0x21 gives facility 2 and badge 0x01003039 = 16789561. Returns
        /// false with both values 0 when the bytes lie outside the array.
        /// </summary>
        private bool GetBadgeFacilFromPacket(byte[] pkt, int iOffset, bool is64BitCard, out byte facil, out long badge)
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GetBadgeFacilFromPacket() started");
            }
            bool isValidBadge = false;

            try
            {
                if (is64BitCard)
                {
                    // 64 Bit
                    facil = (byte)((pkt[iOffset + 7]) >> 4);
                    // The facility bits are cleared in the caller's packet array before the read.
                    // From here on the packet no longer holds them.
                    pkt[iOffset + 7] = (byte)((pkt[iOffset + 7]) & 0x0F);
                    badge = BitConverter.ToInt64(pkt, iOffset);
                }
                else
                {
                    // 32 Bit
                    facil = (byte)((pkt[iOffset + 3]) >> 4);
                    badge = pkt[iOffset];
                    badge = badge + ((pkt[iOffset + 1]) << 8);
                    badge = badge + ((pkt[iOffset + 2]) << 16);
                    badge = badge + (((pkt[iOffset + 3]) & 0x0F) << 24);
                }

                isValidBadge = true;
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("GetBadgeFacilFromPacket(): Error Badge number in event packet : {0}", ex.Message);
                facil = (byte)(0);
                badge = (long)(0);
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GetBadgeFacilFromPacket() completed");
            }

            return isValidBadge;
        }

        /// <summary>
        /// A lock record is a 7 byte header, whose byte 6 is the event count, followed by that many
        /// events of 10 bytes (32-bit cards) or 14 bytes (64-bit cards), and then one checksum
        /// byte. Returns false when the sum does not match or when the record runs past the array.
        /// </summary>
        private bool LockPktChecksum(byte[] buffer, int offset, bool is64BitCard)
        {
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GetBadgeFacilFromPacket() started");
            }

            bool isValidChecksum = false;

            try
            {
                // For example, a 32-bit record with 2 events sums 7 + 20 = 27 bytes and expects
                // the checksum at offset + 27. A card width from the wrong lock setting shifts
                // this position, so the check then fails.
                int inpLen = (7 + ((is64BitCard ? 14 : 10) * buffer[offset + 6]));
                int EndingPos = offset + inpLen;

                byte check_sum = (byte)(0x00);
                for (int i = offset; i < EndingPos; i++)
                {
                    // The byte sum wraps modulo 256. For example, 200 + 100 leaves 44.
                    check_sum += buffer[i];
                }

                isValidChecksum = (check_sum == buffer[EndingPos]);
            }
            catch
            {
                // ignored
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GetBadgeFacilFromPacket() completed");
            }

            return isValidChecksum;

        }

        /// <summary>
        /// Finds the gateway by MAC address and the lock by ID in the list given to Start. The
        /// lock's setting decides the badge width, and with it the record and event sizes used by
        /// the checksum and the parser. An unknown gateway or lock is read as 32-bit.
        /// </summary>
        private bool Is64BitCard(string macAddress, string lockId)
        {
            ThreadSafeLock srchdLock = null;
            var gw = _gateways.FirstOrDefault(x => x.MACAddress == macAddress);
            if (gw != null)
            {
                srchdLock = gw.Locks.FirstOrDefault(x => x.LockId == lockId);
            }
            bool is64Bit = false;
            if (srchdLock != null)
            {
                is64Bit = srchdLock.Is64BitCard();
            }
            else
            {
                // this could cause checksum errors in locks
                Log.ErrorFormat("Lock ID : " + lockId + " , MAC : " + macAddress + " not found !, may cause check sum error.");
            }
            return is64Bit;
        }

        #endregion

        /// <summary>
        /// Walks the packet one lock record at a time, starting at offset 9, for as long as more
        /// than 8 bytes remain after the current offset. Each event in a record is decoded and
        /// passed to ProcessEvent, and its low battery flag is handled. Errors inside one record
        /// are logged and end the walk, and any earlier records keep their effects.
        /// </summary>
        private void GatewayMonitorService_PacketReceived(object sender, PacketReceivedEventArgs e)
        {
            LanguageHelper.SetCultureInfoWithFlash(culture);
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GatewayMonitorService_PacketReceived() started");
            }

            #region Packet Parsing and Lock Event Processing

            var packetLogMsg = string.Empty;
            try
            {
                // IsRunning is tested inside the try, so a packet that arrives before Start or
                // after Stop is dropped without touching _gateways.
                if (!IsRunning)
                {
                    return;
                }

                if (e.Packet == null || e.Packet.Length < Math.Max(5, EventRecordStartingPos + 1))
                {
                    Log.Error("e.Packet == null or length is not right");
                    return;
                }

                int iOffset = EventRecordStartingPos;
                int Cnt = 0;

                while (e.Packet.Length > iOffset + 8)
                {

                    #region One Event Parse from Packet
                    try
                    {
                        // The counter goes 1, then jumps to 3, so only the first record of a
                        // packet is traced in full through OnEventReceived and the log.
                        if (++Cnt == 2) { Cnt = 3; }
                        // Bytes 1 to 4 of the record, as hex text, identify the lock. They are
                        // read before the checksum test, because the lock decides the card width
                        // that the checksum needs.
                        var lockId = ProtocolHelper.BytesToHexStr(ProtocolHelper.GetPacketSubString(e.Packet, iOffset + 1, 4));

                        var is64BitCard = Is64BitCard(e.MACAddress, lockId);

                        #region process Logging

                        if (OnEventReceived != null && Cnt == 1)
                        {
                            packetLogMsg = string.Format("Lock : {0} Gateway {1}, Packet : {2}", lockId, e.MACAddress,
                                BitConverter.ToString(e.Packet));
                            OnEventReceived(1, packetLogMsg);
                            Log?.Info(packetLogMsg);
                        }

                        #endregion

                        byte byCnt = (e.Packet[iOffset + 6]);
                        // A count of 0 or above 5 means the record length is unknown. The
                        // remaining bytes can't be walked reliably, so the whole rest of the
                        // packet is dropped, not only this record.
                        if (byCnt == 0 || byCnt > 5)
                        {
                            Log.ErrorFormat("Number of Events count corrupted in Lock packet. , iCnt= {0}, thown {1} bytes !!!", byCnt.ToString(), (e.Packet.Length - iOffset).ToString());
                            return;
                        }
                        else
                        {
                            if (LockPktChecksum(e.Packet, iOffset, is64BitCard))
                            {
                                // Moves past the 7 byte header to the first event.
                                iOffset = iOffset + 7;

                                for (int i = 0; i < byCnt; i++)
                                {
                                    byte facil;
                                    Int64 badge;

                                    // The layout of each event is the badge (4 or 8 bytes), a code
                                    // byte, a 3 byte stamp, an area byte and a flags byte, so an
                                    // event is 10 or 14 bytes.
                                    if (GetBadgeFacilFromPacket(e.Packet, iOffset, is64BitCard, out facil, out badge))
                                    {
                                        iOffset = iOffset + (is64BitCard ? 8 : 4);

                                        if (iOffset < e.Packet.Length)
                                        {
                                            var code = (e.Packet[iOffset]);
                                            // Codes outside 0 to 27 and 100 to 130 are only
                                            // logged. They are still decoded and passed on, and
                                            // ProcessEvent routes them through the category table.
                                            if (code > 27 && (code < 100 || code > 130))
                                            {
                                                Log.ErrorFormat("Bad code received = {0}", code.ToString());
                                            }

                                            iOffset++;

                                            var time = GetTimestampFromPacket(e.Packet, iOffset);
                                            iOffset = iOffset + 3;

                                            var apbArea = (e.Packet[iOffset]);
                                            // In the flags byte, bits 2 to 5 are the issue level,
                                            // bits 0 to 1 the device number and bit 7 the batch
                                            // flag. For example, 0x46 gives issue 1, device 2 and
                                            // batch false, with bit 6 set.
                                            byte issue = (byte)((e.Packet[++iOffset] >> 2) & 0x0F);
                                            var devno = (byte)(e.Packet[iOffset] & 0x03);
                                            var batch = (e.Packet[iOffset] & 0x80) != 0;
                                            // Bit 6 counts as a low battery report only for codes
                                            // above 30, and as a battery reset only for codes
                                            // below 20. For codes 20 to 30 it has no effect.
                                            var lowBattery = (e.Packet[iOffset] & 0x40) != 0 && code > 30;
                                            var lowBatteryReset = (e.Packet[iOffset] & 0x40) != 0 && code < 20;
                                            iOffset++;

                                            // Card codes below 33 that carry badge 0 are dropped.
                                            // The offset has already moved past the whole event,
                                            // so the next iteration reads the next event
                                            // correctly.
                                            if (code < 33 && badge == 0)
                                            {
                                                Log.ErrorFormat("Error: Badge Event with Badge 0 extracted from packet.");
                                                continue;
                                            }

                                            if (OnEventReceived != null)
                                            {
                                                packetLogMsg = string.Format("Lock : {0} Gateway {1}, Code: {2}, Facility: {3}, Badge : {4}, Time: {5}, APB: {6}, Issue:{7}, Batch: {8}, DevNo: {9} ", lockId, e.MACAddress, code, facil, badge, time, apbArea, issue, batch, devno);
                                                OnEventReceived(1, packetLogMsg);
                                            }

                                            // Code 129 is not turned into an alert, but its low
                                            // battery flag is still handled below.
                                            if (code != 129)
                                            {
                                                ProcessEvent(lockId, code, facil, badge, time, apbArea, issue, batch, devno,
                                                    lowBatteryReset);
                                            }


                                            if (lowBattery)
                                            {
                                                try
                                                {
                                                    // The battery level comes from the badge field: the
                                                    // second byte, a dot, then the low byte as two
                                                    // digits. For example, badge 0x0312 gives "3.18",
                                                    // and a low byte of 5 gives "x.05".
                                                    var lblbv = $"{(byte) (badge >> 8)}.{(byte) badge:00}";

                                                    if (_alertSubscriber != null)
                                                    {
                                                        var lowbatNoti = new caCodedMessageData
                                                        {
                                                            CodedMessageId = 301, // Wl_LockBatteryLow
                                                            CodedMessageStr = lblbv
                                                        };
                                                        // The same notice goes to the server under id 1234,
                                                        // the id SendEvent uses for alerts, and again under
                                                        // id 888888.
                                                        _alertSubscriber.SendToServer(1234, lockId, lowbatNoti);
                                                        _alertSubscriber.SendToServer(888888, lockId, lowbatNoti);
                                                    }

                                                    // The battery level is stored even when no
                                                    // subscriber exists. Failures here are swallowed, so
                                                    // they never stop the event loop.
                                                    QueryParamList param = QueryParamListStack.DequeueQueryParamList();
                                                    param.AddParam("LockId", DbType.String, lockId);
                                                    param.AddParam("Battery", DbType.String, lblbv);
                                                    param.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                                                    ClientData.UpdateLockStatusBattery(param);
                                                }
                                                catch (Exception)
                                                {
                                                    // ignored
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // When the badge ends at the array's end, the offset
                                            // is not advanced, so any remaining iterations of this
                                            // record land here as well.
                                            if (Log.IsDebugEnabled)
                                            {
                                                Log.DebugFormat("Offset >= Packet Length : " + e.Packet.Length.ToString() +
                                                                " , Offset = " + iOffset.ToString() + " , Data = " +
                                                                BitConverter.ToString(e.Packet));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An unreadable badge skips 10 bytes, the 32-bit event
                                        // size, whatever the card width.
                                        iOffset = iOffset + (10);
                                    }
                                }
                                // Skips the checksum byte that closes the record.
                                iOffset++;
                            }
                            else
                            {
                                Log.ErrorFormat("Checksum error in Lock packet. , iOffset = " + iOffset.ToString() +
                                                " , Data = " + BitConverter.ToString(e.Packet));

                                // On a checksum failure, the record length is rebuilt from the
                                // count so that the header, events and checksum byte can be
                                // skipped and the next record tried. If the record runs past the
                                // array, BlockCopy throws, and the catch below ends the packet.
                                int len = (7 + (byCnt * (is64BitCard ? 14 : 10)));
                                byte[] segment = new byte[len];
                                Buffer.BlockCopy(e.Packet, iOffset, segment, 0, len);

                                Log.ErrorFormat("Suspected Checksum error in Lock packet segment. , iOffset = " + iOffset.ToString() +
                                                ", Lenght = " + len.ToString() +
                                                " , Data = " + BitConverter.ToString(segment));
                                iOffset += len;
                                iOffset++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("Error : While processing event packet,  " + ex.Message);
                        Log.ErrorFormat("Exception data: Packet.Length = " + e.Packet.Length.ToString() + " , Offset = " + iOffset.ToString() +
                                        " , Data = " + BitConverter.ToString(e.Packet));
                        // Any exception inside a record stops the walk for the whole packet,
                        // because the offset can no longer be trusted.
                        break;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Error : " + ex.Message);
            }
            #endregion

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("GatewayMonitorService_PacketReceived() completed");
            }
        }

        #region [ ZENMEZO Database Insertion Methods]

        /// <summary>
        /// Applied only when SendEvent writes the Status parameter. SendEvent reads the mapped
        /// value back into the alert afterwards. Every class ID other than 28 and 29 passes through
        /// unchanged.
        /// </summary>
        public int GetStatusCodeFromClassId(int clsId)
        {
            switch (clsId)
            {
                case 28: // WL_AlertStatus_CoercionCode
                    return 230;
                case 29: // WL_AlertStatus_InvalidMacAccess
                    return 62;
                default:
                    return clsId;
            }
        }

        /// <summary>
        /// Returns true when the alert should stay pending. The auto-ack part is the same for every
        /// code: pending unless UseAutoAck is set and the priority value is not below
        /// AutoAckPriority. For example, with auto-ack at 20, priority 10 qualifies and priority 25
        /// does not. For the grouped card, free access, bypass, common code and manual door codes,
        /// that result counts only when a mask bit, the reader's Ack flag for the group or tracking
        /// asks for acknowledgement. Without one of these, such alerts are never pending.
        /// </summary>
        private bool GetEventPending(DataRow pDrSys, DataRow pDrRdr, int code, int mask, short pPriority, bool tracked)
        {
            bool _retValue = false;

            switch (code)
            {
                // For code 0 only the auto-ack threshold decides. Reader flags and the mask are
                // not read.
                case 0:
                    // wl_ValidAccess
                    _retValue = !(pDrSys["UseAutoAck"].NullableBitToBit()) ||
                                pPriority < pDrSys["AutoAckPriority"].NullableIntToInt();
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 18:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                    // Mask bit 0x10000 comes from ProcessCardAlert when a tracked badge requires a
                    // response. Callers that go through SendEventAfterSetRespPrior always pass
                    // mask 0 and not tracked.
                    _retValue = ((mask & 0x00010000) != 0) || MiscUtils.CheckBooleanNull("AckValidAccess", pDrRdr) ||
                                tracked;
                    _retValue = _retValue && (!pDrSys["UseAutoAck"].NullableBitToBit() ||
                                              pDrSys["AutoAckPriority"].NullableIntToInt() > pPriority);
                    break;
                case 106:
                case 107:
                    _retValue = ((mask & 0x00002000) != 0) || MiscUtils.CheckBooleanNull("AckFreeAccess", pDrRdr)
                        ;
                    _retValue = (_retValue && (!pDrSys["UseAutoAck"].NullableBitToBit() ||
                                               pDrSys["AutoAckPriority"].NullableIntToInt() > pPriority));
                    break;
                case 114:
                case 124:
                case 125:
                    _retValue = ((mask & 0x00001000) != 0) || MiscUtils.CheckBooleanNull("AckBypass", pDrRdr);
                    _retValue = _retValue && (!pDrSys["UseAutoAck"].NullableBitToBit() ||
                                              pDrSys["AutoAckPriority"].NullableIntToInt() > pPriority);
                    break;
                case 121:
                    _retValue = ((mask & 0x00008000) != 0) || MiscUtils.CheckBooleanNull("AckCommonCode", pDrRdr);
                    _retValue = (_retValue && (!pDrSys["UseAutoAck"].NullableBitToBit() ||
                                               pDrSys["AutoAckPriority"].NullableIntToInt() > pPriority));
                    break;
                //Manual door control
                case 130:
                case 242:
                case 243:
                case 244:
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                    _retValue = ((mask & 0x00001000) != 0) || MiscUtils.CheckBooleanNull("AckManualDoorCtrl", pDrRdr);
                    _retValue = _retValue && (!pDrSys["UseAutoAck"].NullableBitToBit() ||
                                              pDrSys["AutoAckPriority"].NullableIntToInt() > pPriority);
                    break;

                default:
                    // _retValue is still false here, so the result is the auto-ack test alone, the
                    // same as for code 0.
                    _retValue = _retValue || (!pDrSys["UseAutoAck"].NullableBitToBit() ||
                                              pDrSys["AutoAckPriority"].NullableIntToInt() > pPriority);
                    break;
            }

            return _retValue;
        }

        /// <summary>
        /// Resets every field to an unset value. Priority -1 marks "not yet chosen", and
        /// SetClassDescText turns a priority still at -1 into 40. The device number is -1, GUID
        /// fields are empty, pending is true and the event time is now. Both offset fields hold
        /// MiscUtils.GetUTCOffset negated.
        /// </summary>
        private void InitEvent(ref VelriRex.Messaging.caAlertData pHostEvent)
        {
            pHostEvent.aSeqNo = Guid.Empty.ToString();
            pHostEvent.aCat = 0;
            pHostEvent.aArch = 0;
            pHostEvent.aAckTStamp = -(MiscUtils.GetUTCOffset);
            pHostEvent.aAckOpr = "";
            pHostEvent.aPending = true;
            pHostEvent.aRespReq = false;
            pHostEvent.aTag = 0;
            pHostEvent.aHasPhoto = false;
            pHostEvent.aHasVideo = false;
            pHostEvent.aPriority = -1;
            pHostEvent.acaObjectID = Guid.Empty.ToString();
            pHostEvent.aPnlNo = 0;
            pHostEvent.aClass = "";
            pHostEvent.aDescription = "";
            pHostEvent.aName = "";
            pHostEvent.aStatus = 0;
            pHostEvent.aEDate = DateTime.Now;
            pHostEvent.aDeviceNo = -1;
            pHostEvent.aFacNo = 0;
            pHostEvent.aBadge = 0;
            pHostEvent.aName = "";
            pHostEvent.UTCOffset = MiscUtils.GetUTCOffset * -1;
        }

        /// <summary>
        /// Linear scan of a two-column table. Returns the second column of the first row whose
        /// first column equals the code, or -1 when none does.
        /// </summary>
        private static int GetValueByCode(int pCode, int[,] pArray)
        {
            int length = pArray.GetLength(0);
            for (int i = 0; i < length; ++i)
            {
                if (pArray[i, 0] == pCode)
                    return pArray[i, 1];
            }
            return -1;
        }

        /// <summary>
        /// Builds the alert for one decoded event and dispatches it to a handler. Exceptions from
        /// any handler are logged here and end processing of this event only.
        /// </summary>
        private void ProcessEvent(string lockId, byte code, byte facil, Int64 badge, DateTime timestamp, byte apbArea, byte issue, bool batch, byte devno, bool lowbattery = false)
        {
            try
            {

                VelriRex.Messaging.caAlertData pHostEvent = new VelriRex.Messaging.caAlertData();
                InitEvent(ref pHostEvent);

                pHostEvent.aFacNo = facil;
                pHostEvent.aBadge = badge;
                pHostEvent.aEDate = timestamp;
                // Stamps carry no year and take the current one. For example, a December stamp
                // decoded in early January would land about eleven months ahead, so anything more
                // than a day in the future moves back a year.
                if (pHostEvent.aEDate > DateTime.Now.AddHours(24))
                {
                    pHostEvent.aEDate = pHostEvent.aEDate.AddYears(-1);
                }
                // Device number 0 from the flags byte is treated as device 1. This number selects
                // the reader in the lookups that follow.
                pHostEvent.aDeviceNo = (devno > 0 ? devno : 1);

                if (code < 100)
                {
                    ProcessCardAlert(lockId, code, pHostEvent, apbArea, issue);
                }
                else
                {
                    // Categories 2, 5, 11, 47 and 100 have their own handlers. Every other value,
                    // including 13, 15, 45 and -1 for unlisted codes, goes to
                    // ProcessMiscellaneousAlert.
                    switch (GetValueByCode(code, CodeCatMapping))
                    {
                        case 2: // panel.cRelay
                            ProcessRelayAlert(pHostEvent, lockId, code);
                            break;

                        case 5: // panel.cDoor
                            ProcessDoorAlert(pHostEvent, lockId, code);
                            break;

                        case 11: // panel.cCategoryCounter
                            ProcessCatCntAlert(pHostEvent, lockId, code);
                            break;

                        case 47:
                            ProcessLockAlert(pHostEvent, lockId, code);
                            break;

                        case 100:
                            ProcessOtherAlert(pHostEvent, lockId, code, apbArea);
                            break;

                        default:
                            ProcessMiscellaneousAlert(pHostEvent, lockId, code);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessEvent() - Process Alert {0}", ex.Message);
            }
        }

        /// <summary>
        /// Returns the localized text for the first row whose key equals the code. Returns an empty
        /// string when no row matches.
        /// </summary>
        private static string GetTextByCode(int pCode, object[,] pArray)
        {
            string result = "";
            int length = pArray.GetLength(0);
            for (int i = 0; i < length; ++i)
            {
                if (Convert.ToInt32(pArray[i, 0]) == pCode)
                {
                    result = LanguageLoader.GetText(pArray[i, 1].ToString());
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Fills class, description, status and priority from the first event class definition
        /// whose category is in the given list and whose PanelStatus equals the mapped code. The
        /// PriorityIndex stored here is read by most callers as a selector for the real priority,
        /// not as the final value. Returns whether a definition matched. Lookup errors are
        /// swallowed, and the fallbacks at the end still run.
        /// </summary>
        bool SetClassDescText(int pLockStatus, int[] pEventClassCatIDs, ref caAlertData pAlertData, bool pUseCat = false)
        {
            var recFnd = false;
            int statusStore = pLockStatus;

            try
            {
                if (MiscUtils.GotData(csbl.DsEventClassDefs))
                {
                    DataRow dr = null;
                    // For example, code 106 maps to status 8, and the definitions are searched for
                    // PanelStatus 8. Code 200 is not in the table, so its own value is used.
                    var ZenmezoStatus = GetValueByCode(pLockStatus, WLvsZENMEZOStatusMapping);
                    if (ZenmezoStatus >= 0)
                    {
                        pLockStatus = ZenmezoStatus;
                    }

                    // Rows with a null PanelStatus are skipped before the integer read, and only
                    // the first match in table order is used.
                    dr = csbl.DsEventClassDefs.Tables[0].Select().Where(e =>
                        (pEventClassCatIDs.Contains(e.Field<int>("EventClassCategoryID")) &&
                         e.Field<int?>("PanelStatus") != null && e.Field<int>("PanelStatus").Equals(pLockStatus))).FirstOrDefault();

                    if (dr != null)
                    {
                        pAlertData.aClass = LanguageLoader.GetText(dr["LangEventClassName"].ToString());
                        pAlertData.aDescription = LanguageLoader.GetText(dr["LangEventDescription"].ToString());
                        pAlertData.aStatus = Convert.ToInt32(dr["EventClassID"]);
                        pAlertData.aPriority = MiscUtils.CheckIntNull("PriorityIndex", dr, -1);
                        // Only LocalEvent asks for this, and the alert category then comes from
                        // the matching definition's DeviceCode.
                        if (pUseCat)
                        {
                            pAlertData.aCat = dr["DeviceCode"].NullableIntToInt();
                        }

                        recFnd = true;

                        // old code accommodations
                        if (statusStore == 41 || statusStore == 49)
                        {
                            string s = string.Format("{0} {1}",
                                LanguageLoader.GetText("String_AccessGroup"),
                                LanguageLoader.GetText("Zenmezo_DataDownload"));
                            pAlertData.aDescription = statusStore == 41 ? LanguageLoader.GetText("Lock_DBadge") : s;
                        }

                        // Code 204 maps to 38, as 203 does, and only this pair receives the
                        // different status.
                        if (statusStore == 204 && pLockStatus == 38)
                        {
                            pAlertData.aStatus = 478; //wl_lockUnlockAllLock
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }

            //lock or panel specific case should override the generic mesgs
            var LockSpecificText = GetTextByCode(statusStore, LockSpecificTextMapping);
            // The code-specific text replaces the class even when a definition matched. For
            // example, code 114 always shows the bypass text.
            if (!string.IsNullOrEmpty(LockSpecificText))
            {
                pAlertData.aClass = LockSpecificText;
            }

            // With no definition and no code text, the class reads as Unknown, and the description
            // reads as Unknown with the status in parentheses. That status is 0 from InitEvent
            // unless an earlier step set it.
            if (string.IsNullOrEmpty(pAlertData.aClass))
            {
                pAlertData.aClass = LanguageLoader.GetText("String_Unknown");
            }

            if (string.IsNullOrEmpty(pAlertData.aDescription))
            {
                pAlertData.aDescription = string.Format("{0} ({1})", LanguageLoader.GetText("String_Unknown"),
                    pAlertData.aStatus.ToString());
            }

            // A priority still unset after the lookup becomes 40. The priority switches in the
            // callers have no case for 40, so it takes their default branch.
            if (pAlertData.aPriority == -1)
            {
                pAlertData.aPriority = 40;
            }

            return recFnd;
        }

        #endregion

        #region [ ZENMEZO Database Insert]

        /// <summary>
        /// Queues one wireless command for this machine's cluster through the business layer.
        /// Errors are logged and swallowed, so callers carry on sending the alert.
        /// </summary>
        private void InsertWirelessCommand(int pnlno, int cmd, int val1, long val2, int val3, long val4, int val5,int isDelete,int hour)
        {
            try
            {
                csbl.InsertWirelessCmd(_cluster, pnlno, cmd, val1, val2, val3, val4, val5, hour, isDelete,"","");
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("InsertWirelessCommand(): Error: {0}", ex.Message);
            }
        }
               
        #endregion

        /// <summary>
        /// Runs on a background task and does not block packet handling. It finds the single
        /// gateway that holds the lock, waits 2 seconds, then asks that lock for a full download,
        /// and logs the result. If no gateway or more than one gateway lists the lock, Single
        /// throws, and the catch logs the error.
        /// </summary>
        private void ForceDownloadData(string lockId, long badge, int fac)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    ThreadSafeGateway gw = _gateways.Single(g => g.Locks.FirstOrDefault(p => p.LockId == lockId) != null);

                    if (gw != null && gw.Locks != null)
                    {
                        var srchdLock = gw.Locks.FirstOrDefault(x => x.LockId == lockId);

                        System.Threading.Thread.Sleep(2000);
                        GatewayResponse downstatus = srchdLock.DoFullDownload();

                        Log.ErrorFormat("ForceDownloadData(): Info: Lock : {0} badge : {1} fac : {2} , result : {3}", lockId, badge, fac, downstatus);
                    }
                }
                catch (Exception ex)
                {
                    Log.ErrorFormat("ForceDownloadData(): Lock : {0}, Error: {1}", lockId, ex.Message);
                }
            }); // end of - Task.Factory.StartNew
        }

        /// <summary>
        /// Turns a card event (code below 100) into an alert. It reads the lock, system, reader and
        /// optional area rows, then sets text, priority, tracking, video and pending state, and
        /// sends the alert. Afterwards it may update the in-list, badge use counts and area counts.
        /// A missing lock or system row ends the method without sending anything. Later steps read
        /// the reader row without checking it, and a failure there is logged by the outer catch.
        /// </summary>
        private void ProcessCardAlert(string lockId, byte code, VelriRex.Messaging.caAlertData pHostEvent, byte apbArea, byte issue)
        {
            try
            {
                if (pHostEvent == null)
                {
                    return;
                }

                bool Tracked = false;
                bool IsAPBArea = false;
                int iRet = 0;

                DataRow drLck = null;
                DataRow dr = null;
                DataRow drRdr = null;
                DataRow drBge = null;
                DataRow drArea = null;

                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];
                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();
                }
                else
                {
                    return;
                }

                DataSet dsSys = ClientData.GetSystemForAlert();

                if (MiscUtils.GotData(dsSys))
                {
                    dr = dsSys.Tables[0].Rows[0];
                }
                else
                {
                    return;
                }

                // The reader is found by panel number and the device number taken from the flags
                // byte, or 1 when that byte gave 0.
                DataSet dsRdr = ClientData.GetReaderForAlert(pHostEvent.aPnlNo, pHostEvent.aDeviceNo);
                if (MiscUtils.GotData(dsRdr))
                {
                    drRdr = dsRdr.Tables[0].Rows[0];
                }

                if (apbArea > 0)
                {
                    DataSet dsArea = ClientData.GetAreaNameAndActivate(apbArea, false);
                    if (MiscUtils.GotData(dsArea))
                    {
                        drArea = dsArea.Tables[0].Rows[0];
                    }
                }

                // Class definitions are searched in category 2 only. The priority left here is the
                // PriorityIndex selector used in the switch below.
                SetClassDescText(code, new[] { 2 }, ref pHostEvent);

                // set description
                var dsBge = csbl.GetBadge(pHostEvent.aFacNo, pHostEvent.aBadge);

                if (MiscUtils.GotData(dsBge))
                {
                    // A code 0 event for a badge that exists in the database is reported with the
                    // void-badge text and status 54, replacing what the class definitions gave.
                    if (code == 0) // wl_ValidAccess
                    {
                        pHostEvent.aClass = LanguageLoader.GetText("BADGE_VIOLATE_VOID_at_Lock");
                        pHostEvent.aStatus = 54; // sBNotRT

                        if (SendDataIfBadgeViolateVoidAtLock) // temporarily this will be false
                        {
                            var badged = ClientData.DownloadBadges(3, pHostEvent.aPnlNo, pHostEvent.aBadge, pHostEvent.aFacNo);

                            if (MiscUtils.GotData(badged))
                            {
                                // start the thread to send the badge Data
                                ForceDownloadData(lockId, pHostEvent.aBadge, pHostEvent.aFacNo);
                            }
                            else
                            {
                                Log.ErrorFormat("ProcessCardAlert(): {0} received : {1} Badge: {2} fac : {3} is correct.",
                                    pHostEvent.aClass, lockId, pHostEvent.aBadge, pHostEvent.aFacNo);
                            }
                        }
                    }

                    drBge = dsBge.Tables[0].Rows[0];

                    // aPriority still holds the PriorityIndex from the class row, or 40 when no
                    // row matched. It picks which reader column supplies the real priority and
                    // response flag. For example, index 3 takes VPrior and RespVoidBadge, and any
                    // index outside 0 to 6, including 40, takes OTHPrior and RespOtherDenied.
                    switch (pHostEvent.aPriority)
                    {
                        case 0:
                            pHostEvent.aPriority = drRdr["ValidPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespValidAccess", drRdr);
                            break;

                        case 1:
                            pHostEvent.aPriority = drRdr["DuPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespDuress", drRdr);
                            break;

                        case 2:
                            pHostEvent.aPriority = drRdr["OTHPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespValidAccess", drRdr);
                            break;

                        case 3:
                            pHostEvent.aPriority = drRdr["VPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespVoidBadge", drRdr);
                            break;

                        case 4:
                            pHostEvent.aPriority = drRdr["APBPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespAPBViolate", drRdr);
                            break;

                        case 5:
                            pHostEvent.aPriority = drRdr["DuPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespValidAccess", drRdr);
                            break;

                        case 6:
                            pHostEvent.aPriority = drRdr["PinPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespOtherDenied", drRdr);
                            break;

                        default:
                            pHostEvent.aPriority = drRdr["OTHPrior"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespOtherDenied", drRdr);
                            break;
                    }

                    // Badge type 3 adds " (M)" after the person's name.
                    bool is3sCard = MiscUtils.CheckIntNull("BadgeType", drBge) == 3;
                    string addlm = is3sCard ? " (M)" : "";

                    pHostEvent.aDescription = drBge["LastName"] + ", " + drBge["FrstName"] + addlm;

                    Tracked = MiscUtils.NullableBitToBit(drBge["Track"]);

                    // The APB-area flag is read only for codes 2 and 3. It later keeps the in-list
                    // notification back and sets ApbType 2 in the badge event update.
                    if (code == 2 || code == 3)
                    {
                        IsAPBArea = MiscUtils.CheckIntNull("APBSet", drBge) == 2;
                    }

                    // TagType bits 3 and 4 select the optional suffix. For example, TagType 0x10
                    // gives 2, which always appends the badge and issue level, as in "Doe, Jane
                    // (12345-IL1)". Value 1 appends them only for codes outside ValidAccessType,
                    // and 0 or 3 appends nothing.
                    switch ((dr["TagType"].NullableIntToInt() >> 3) & 3) // Optional Flag
                    {
                        case 1:

                            if (!ValidAccessType.Contains(code)) // not a valid access event        
                            {
                                pHostEvent.aDescription = string.Format("{0}   ({1}-IL{2})", pHostEvent.aDescription,
                                    pHostEvent.aBadge, issue);
                            }
                            break;

                        case 2:
                            pHostEvent.aDescription = string.Format("{0}   ({1}-IL{2})", pHostEvent.aDescription,
                                pHostEvent.aBadge, issue);
                            break;
                    } // end of - switch((dr["TagType"].NullableIntToInt() >> 3) & 3) // Optional Flag

                    pHostEvent.aHasPhoto = MiscUtils.CheckBooleanNull("HasPhoto", drBge);
                }
                else
                {
                    // For a badge that is not in the database, the description is built from
                    // facility and badge alone. The issue level is added when either TagType
                    // option bit is set.
                    if (((dr["TagType"].NullableIntToInt() >> 3) & 3) != 0)
                    {
                        pHostEvent.aDescription = string.Format("Badge: {0}-{1}-IL{2}", pHostEvent.aFacNo, pHostEvent.aBadge,
                            issue);
                    }
                    else
                    {
                        pHostEvent.aDescription = $"Badge: {pHostEvent.aFacNo}-{pHostEvent.aBadge}";
                    }
                }

                pHostEvent.aName = drRdr["ReaderName"].ToString();
                // The response flag survives only when the system's RespReqTz is 0, meaning no
                // schedule, or when that schedule is active now.
                pHostEvent.aRespReq = pHostEvent.aRespReq && (dr["RespReqTz"].NullableIntToInt() == 0 || ScheduleIsValid((int)dr["RespReqTz"]));
                // The mask starts as 0 or 1 from RespTrackedBadge. Only bit 0x10000, added below,
                // is tested by GetEventPending.
                int mask = Convert.ToInt32(MiscUtils.CheckBooleanNull("RespTrackedBadge", drRdr));

                if (Tracked)
                {
                    pHostEvent.aClass = $"{pHostEvent.aClass} {LanguageLoader.GetText("sBTrk")}";
                    // Tracked badges use the next status number, except for statuses 471 and 472,
                    // which stay as they are.
                    if (pHostEvent.aStatus != 471 && pHostEvent.aStatus != 472)  // wognot-valid or invalid
                    {
                        pHostEvent.aStatus += 1;
                    }

                    // Bit 0x20 is set first, and bit 2 is OR'd in below when the alert ends up not
                    // pending.
                    pHostEvent.aArch = 0x20;
                    pHostEvent.aPending = true;

                    if (!pHostEvent.aRespReq)
                    {
                        pHostEvent.aRespReq = MiscUtils.NullableBitToBit(drRdr["RespTrackedBadge"]);
                    }

                    if (pHostEvent.aRespReq)
                    {
                        mask = mask | 0x00010000;
                    }

                    // A tracked badge can raise the urgency: the reader's TrkPrior replaces the
                    // priority only when its value is lower.
                    if (drRdr["TrkPrior"].NullableIntToInt() < pHostEvent.aPriority)
                    {
                        pHostEvent.aPriority = drRdr["TrkPrior"].NullableIntToInt();
                    }
                }

                // Video is flagged only when the reader has a non-empty DVR server ID and the
                // final priority lies within VideoPriorityFrom and VideoPriorityTo, both ends
                // included.
                if (!Convert.IsDBNull(drRdr["DvrServerID"]) && drRdr["DvrServerID"] != null && Guid.Parse(drRdr["DvrServerID"].ToString()) != Guid.Empty)
                {
                    pHostEvent.aHasVideo = drRdr["VideoPriorityFrom"].NullableIntToInt() <= pHostEvent.aPriority && (drRdr["VideoPriorityTo"].NullableIntToInt() >= pHostEvent.aPriority);
                }

                // An alert that requires a response always stays pending. Otherwise
                // GetEventPending decides from the code, the mask and the auto-ack settings.
                if (pHostEvent.aRespReq)
                {
                    pHostEvent.aPending = pHostEvent.aRespReq;
                }
                else
                {
                    pHostEvent.aPending = GetEventPending(dr, drRdr, code, mask, (short)pHostEvent.aPriority, Tracked);
                }

                pHostEvent.aArch |= pHostEvent.aPending ? 0 : 2;
                pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();

                // Keeps the decoded panel time. SendEvent may overwrite aEDate with the value read
                // back from the insert, and the area count events later set it to UTC now, while
                // the in-list and badge updates need the original time.
                var pTime = pHostEvent.aEDate;
                DoClockCheck(pHostEvent, dsLock);
                SendEvent(pHostEvent);

                bool UpdateInList = false;

                // only update inlist=1 for check in OR check out swipes
                // Not for all card swipes on configured APB Reader
                if (((apbArea > 0) && ((1 <= code) && (code <= 9))) || ((2 <= code) && (code <= 7)))
                {
                    //Check to see new incoming event is newer
                    try
                    {
                        DataSet InListDs = ClientData.GetInList();
                        if (!MiscUtils.GotData(InListDs))
                        {
                            // With no in-list data at all, or no row for this facility and badge,
                            // the event is treated as the newest one.
                            UpdateInList = true;
                        }
                        else
                        {
                            DataTable dtInList = InListDs.Tables[0];

                            DataRow dInlist = dtInList.Select("Facility = '" + pHostEvent.aFacNo + "' AND  Badge = '" + pHostEvent.aBadge + "'")
                                .FirstOrDefault();

                            if (dInlist == null)
                            {
                                UpdateInList = true;
                            }
                            else
                            {
                                // An event stamped earlier than the stored PanelTime leaves the
                                // in-list untouched, both here and in the updates further down.
                                if (pHostEvent.aEDate >= Convert.ToDateTime(dInlist["PanelTime"].ToString()))
                                {
                                    UpdateInList = true;
                                }
                            }
                        }

                        // Val5 packs the panel number with the device number shifted up 12 bits.
                        // For example, panel 5 and device 2 give 5 + 8192 = 8197.
                        if (UpdateInList && !IsAPBArea)
                        {
                            // Trigger InList event to local AlertService.cs event handler
                            NotifyTransactionEvent(new XactEventArgs(new EditRec())
                            {
                                Rec =
                                {
                                    Oper = 3,
                                    Val1 = pHostEvent.aFacNo,
                                    Val3 = apbArea,
                                    Val2 = code,
                                    Val4 = pHostEvent.aBadge,
                                    Val5 = pHostEvent.aPnlNo + ((byte) (pHostEvent.aDeviceNo) << 12),
                                    Time = pHostEvent.aEDate
                                }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("ProcessCardAlert(): Check if APB or T&A type. Error: {0}", ex);
                    }
                }

                // Runs for codes 1 to 9, 26 and 27. The person ID stays empty when the badge was
                // not found in the database.
                if ((1 <= code && code <= 9) || code == 26 || code == 27)
                {
                    var pGuid = Guid.Empty;
                    if (drBge != null)
                    {
                        pGuid = (Guid)drBge["PersonId"];
                    }

                    try
                    {

                        int TAIn = 3;// for future enhancement will be ignored 
                        // TAIn is 0 for codes 2 and 7, 1 for codes 3 and 6, and 3 for every other
                        // code. An APB area badge overrides it with ApbType 2.
                        if (code == 2 || code == 7)
                        {
                            TAIn = 0; // in
                        }
                        else if (code == 3 || code == 6)
                        {
                            TAIn = 1; // out
                        }

                        QueryParamList param = QueryParamListStack.DequeueQueryParamList();

                        param.AddParam("Facility", DbType.Int32, pHostEvent.aFacNo);
                        param.AddParam("Badge", DbType.Int64, pHostEvent.aBadge);
                        param.AddParam("ApbType", DbType.Int32, (IsAPBArea ? 2 : TAIn));
                        param.AddParam("Pnl", DbType.Int32, pHostEvent.aPnlNo);
                        param.AddParam("Rdr", DbType.Int32, pHostEvent.aDeviceNo);
                        param.AddParam("toggle", DbType.Boolean, 0);   // wouldn't have been invalid without 1st trans
                        param.AddParam("WasEnab", DbType.Boolean, 1);
                        param.AddParam("UseCtrl", DbType.Boolean, Convert.ToBoolean(drRdr["BadgeUseRegister"]));
                        // The panel time is sent as invariant-culture text, so the format does not
                        // depend on the culture that was set for the packet.
                        param.AddParam("TStamp", DbType.String, pTime.ToString(CultureInfo.InvariantCulture));
                        param.AddParam("PersonID", DbType.Guid, pGuid);
                        param.AddParam("NewArea", DbType.Int32, ((apbArea <= 0) ? -1 : apbArea));
                        param.AddParam("Shunt", DbType.Boolean, 0);
                        param.AddParam("Enable", DbType.Boolean, 0);
                        param.AddParam("Flag", DbType.Boolean, 0);
                        param.AddParam("Track", DbType.Boolean, 0);
                        param.AddParam("@valid", DbType.Boolean, ValidAccessType.Contains(code));

                        // update badge UseCount
                        csbl.ForWireless = true;
                        // csbl.ForWireless is set just before this call and is not cleared
                        // afterwards, so it stays set for later calls on the same business layer
                        // object.
                        DataSet ds = csbl.GetBadgeEvent(param, code);

                        if (MiscUtils.GotData(ds)) // badge found
                        {
                            // && binds tighter than ||. The badge is disabled when a valid-access
                            // code returns a badge that is not enabled, or when an enabled badge
                            // on a use-counting reader has UseCount different from UseCountOld.
                            if ((ValidAccessType.Contains(code) && !MiscUtils.CheckBooleanNull("Enabled", ds.Tables[0].Rows[0])) ||
                                (ValidAccessType.Contains(code) && MiscUtils.CheckBooleanNull("Enabled", ds.Tables[0].Rows[0]) && MiscUtils.CheckBooleanNull("BadgeUseRegister", drRdr)) &&
                                ((MiscUtils.CheckIntNull("UseCount", ds.Tables[0].Rows[0], 0)) != (MiscUtils.CheckIntNull("UseCountOld", ds.Tables[0].Rows[0], 0))))
                            {
                                QueryParamList param2 = new QueryParamList();
                                param2.AddParam("Facility", DbType.Int32, pHostEvent.aFacNo);
                                param2.AddParam("Badge", DbType.Int64, pHostEvent.aBadge);
                                ClientData.GetResultSet("SetBadgeDisableDate", param2);
                                ClientData.SendBadgeEvent(pHostEvent.aBadge, pHostEvent.aFacNo, 1);
                            }
                        }

                        QueryParamListStack.EnqueueQueryParamList(param);
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("ProcessCardAlert(): Error while executing condition 'if ((1 <= code && code <= 9) || code == 26 || code == 27)' - GetBadgeEvent. Error: {0}", ex);
                    }

                    try
                    {
                        int APBIn = 0;
                        int TAIn = 0;

                        // For code 1, APBIn is 1 only for area numbers above 1. Codes 2 and 7 set
                        // APBIn, and code 4 sets TAIn. Every other code leaves both at 0.
                        switch (code)
                        {
                            case 1://  Granted
                                APBIn = (apbArea > 1 ? 1 : 0);
                                break;

                            case 2: //in
                            case 7: // wl_rexin
                                APBIn = 1;
                                break;

                            case 3: //out
                            case 6: // wl_rexout
                                APBIn = 0;
                                break;

                            case 4: //  need to Log : reenter
                                TAIn = 1;
                                break;

                            case 5: // need to Log : log_outofous
                                TAIn = 0;
                                break;
                        }

                        if (UpdateInList)
                        {
                            // Besides the in and out codes, any nonzero code below 10 in an area
                            // also updates the in-list, using the stored reader ApbEntry and
                            // ApbExit values.
                            if ((APBIn > 0) || (TAIn > 0) || (((apbArea > 0) && (code != 0)) && (code < 10)))
                            {
                                QueryParamList param = QueryParamListStack.DequeueQueryParamList();
                                param.AddParam("@Facility", DbType.Int32, pHostEvent.aFacNo);
                                param.AddParam("@Badge", DbType.Int64, pHostEvent.aBadge);
                                param.AddParam("@Name", DbType.String, pHostEvent.aDescription);
                                param.AddParam("@Reader", DbType.String, drRdr["ReaderName"].ToString());
                                param.AddParam("@PnlNo", DbType.Int32, pHostEvent.aPnlNo);
                                param.AddParam("@RdrNo", DbType.Int32, pHostEvent.aDeviceNo);
                                param.AddParam("@APBArea", DbType.Int32, apbArea);
                                param.AddParam("@APBIn", DbType.Int32, APBIn);
                                param.AddParam("@TAIn", DbType.Int32, TAIn);
                                param.AddParam("@PersonId", DbType.Guid, pGuid);
                                param.AddParam("@PanelTime", DbType.DateTime, pTime);
                                param.AddParam("@utcOffset", DbType.Int32, 0);
                                param.AddParam("@ZoneId", DbType.Int32, 0);

                                iRet = csbl.UpdateInlist(param, (int)drRdr["ApbEntry"], (int)drRdr["ApbExit"]);
                                QueryParamListStack.EnqueueQueryParamList(param);

                                // send APB Count Events
                                if (iRet != 0 && drArea != null && 1 < apbArea && apbArea < 255)
                                {
                                    // Bits 0 and 1 report the count going up. Bit 0 gives the
                                    // occupied text and bit 1 alone gives the count-up text. Both
                                    // report status 1.
                                    if ((iRet & 0x3) != 0)
                                    {
                                        try
                                        {
                                            // The same alert object is reused, so any field not
                                            // reset here keeps the card event's value. If both
                                            // count alerts fire, the second one inherits the
                                            // category 0x0D set here.
                                            pHostEvent.aEDate = DateTime.UtcNow;
                                            pHostEvent.aBadge = 0;
                                            pHostEvent.aFacNo = 0;
                                            pHostEvent.aCat = 0x0D;
                                            pHostEvent.aClass = LanguageLoader.GetText("String_UC_System");
                                            if ((iRet & 0x1) != 0)
                                            {
                                                pHostEvent.aDescription = LanguageLoader.GetText("Zenmezo_AreaOccupied");
                                                pHostEvent.aStatus = 1;
                                            }
                                            else
                                            {
                                                pHostEvent.aDescription = LanguageLoader.GetText("Zenmezo_AreaCountUp");
                                                pHostEvent.aStatus = 1;
                                            }
                                            pHostEvent.aName = drArea["Description"].ToString();
                                            pHostEvent.aHasPhoto = false;
                                            pHostEvent.aHasVideo = false;
                                            pHostEvent.aDeviceNo = drArea["AreaNo"].NullableIntToInt();
                                            pHostEvent.aPriority = drRdr["APBPrior"].NullableIntToInt();
                                            // Pending is worked out before aRespReq is replaced on
                                            // the next line, so it uses the response flag of the
                                            // alert sent just before.
                                            pHostEvent.aPending = pHostEvent.aRespReq || !dr["AlertAutoDisp"].NullableBitToBit() || pHostEvent.aPriority < dr["AlertPrtyLevel"].NullableIntToInt();
                                            pHostEvent.aRespReq =
                                                drRdr["RespReq"].NullableIntToBit(32);
                                            pHostEvent.aTag = 0;
                                            pHostEvent.aArch = 0;
                                            pHostEvent.aSeqNo = Guid.Empty.ToString();
                                            pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();

                                            SendEvent(pHostEvent);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.ErrorFormat("ProcessCardAlert(): Error while executing condition 'if ((alertbits & 3) != 0)' - APB Area. Error: {0}", ex);
                                        }
                                    }

                                    // Bits 2 and 3 report the count going down. Exactly 4 gives
                                    // the vacant text, and 8 or 12 gives the count-down text.
                                    if ((iRet & 12) != 0)
                                    {
                                        try
                                        {
                                            pHostEvent.aEDate = DateTime.UtcNow;
                                            pHostEvent.aBadge = 0;
                                            pHostEvent.aFacNo = 0;
                                            pHostEvent.aClass = "SYSTEM";
                                            if ((iRet & 12) == 4)
                                            {
                                                pHostEvent.aDescription = LanguageLoader.GetText("Zenmezo_AreaVacant");
                                                pHostEvent.aStatus = 1;
                                            }
                                            else
                                            {
                                                pHostEvent.aDescription = LanguageLoader.GetText("Zenmezo_AreaCountDwn");
                                                pHostEvent.aStatus = 1;
                                            }

                                            pHostEvent.aName = drArea["Description"].ToString();
                                            pHostEvent.aHasPhoto = false;
                                            pHostEvent.aHasVideo = false;
                                            pHostEvent.aDeviceNo = drArea["AreaNo"].NullableIntToInt();
                                            pHostEvent.aPriority = drRdr["APBPrior"].NullableIntToInt();
                                            pHostEvent.aPending = pHostEvent.aRespReq || !dr["AlertAutoDisp"].NullableBitToBit() || pHostEvent.aPriority < dr["AlertPrtyLevel"].NullableIntToInt();
                                            pHostEvent.aRespReq =
                                                drRdr["RespReq"].NullableIntToBit(32);
                                            pHostEvent.aTag = 0;
                                            pHostEvent.aArch = 0;
                                            pHostEvent.aSeqNo = Guid.Empty.ToString();
                                            pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();

                                            SendEvent(pHostEvent);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.ErrorFormat("ProcessCardAlert(): Error while executing condition 'if ((alertbits & 0x0c) != 0)' - SendEvent (APB Count). Error: {0}", ex);
                                        }
                                    }
                                }
                            }
                        }

                        // Send MuStar Event - Even for APB

                        if (UpdateInList)
                        {
                            // The switch above never sets APBIn and TAIn together, so this second
                            // update runs for every event that reaches this point with
                            // UpdateInList true.
                            if ((APBIn == 0) || (TAIn == 0))
                            {
                                QueryParamList param = QueryParamListStack.DequeueQueryParamList();
                                param.AddParam("@Facility", DbType.Int32, pHostEvent.aFacNo);
                                param.AddParam("@Badge", DbType.Int64, pHostEvent.aBadge);
                                param.AddParam("@Name", DbType.String, pHostEvent.aDescription);
                                param.AddParam("@Reader", DbType.String, drRdr["ReaderName"].ToString());
                                param.AddParam("@PnlNo", DbType.Int32, pHostEvent.aPnlNo);
                                param.AddParam("@RdrNo", DbType.Int32, pHostEvent.aDeviceNo);
                                param.AddParam("@APBArea", DbType.Int32, apbArea);
                                param.AddParam("@APBIn", DbType.Int32, APBIn);
                                param.AddParam("@TAIn", DbType.Int32, TAIn);
                                param.AddParam("@PersonId", DbType.Guid, pGuid);
                                param.AddParam("@PanelTime", DbType.DateTime, pTime);
                                param.AddParam("@utcOffset", DbType.Int32, 0);
                                param.AddParam("@ZoneId", DbType.Int32, 0);

                                iRet = csbl.UpdateInlist(param, (int)drRdr["ApbEntry"], (int)drRdr["ApbExit"]);
                                QueryParamListStack.EnqueueQueryParamList(param);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("ProcessCardAlert(): Error while Send Event. Error: {0}", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessCardAlert(): Main Error : {0}", ex);
            }
        }

        /// <summary>
        /// Builds an alert for lock-level codes (category 47), using class definitions from
        /// categories 46 and 47. The device number is the panel number, and the object is the
        /// lock's own. No reader row is passed on, so only the auto-ack settings decide pending.
        /// Nothing is sent when the lock or system row is missing.
        /// </summary>
        public void ProcessLockAlert(caAlertData pHostEvent, string lockId, byte code)
        {
            DataRow drSys = null;
            DataRow drLck = null;

            if (pHostEvent == null)
            {
                return;
            }

            try
            {
                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];

                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();
                    pHostEvent.aDeviceNo = drLck["PnlNo"].NullableIntToInt();
                    pHostEvent.aName = drLck["PanelName"].ToString();
                    pHostEvent.acaObjectID = drLck["caObjectID"].ToString();

                    DataSet dsSys = ClientData.GetSystemForAlert();

                    if (MiscUtils.GotData(dsSys))
                    {
                        drSys = dsSys.Tables[0].Rows[0];
                        int[] catIDs = new int[] { 46, 47 };
                        SetClassDescText(code, catIDs, ref pHostEvent);

                        // As in the card path, the class row's PriorityIndex chooses the lock
                        // column. Index 0 uses the download priority, index 2 the off/on-line
                        // response flag, and every other index uses the power priority with the AC
                        // power response flag.
                        switch (pHostEvent.aPriority)
                        {
                            case 0:
                                pHostEvent.aPriority = drLck["DwnLoadPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespDownloads", drLck);
                                break;

                            case 1:
                                pHostEvent.aPriority = drLck["PwrPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespACPowerFail", drLck);
                                break;

                            case 2:
                                pHostEvent.aPriority = drLck["PwrPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespOffOnLine", drLck);
                                break;

                            default:
                                pHostEvent.aPriority = drLck["PwrPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespACPowerFail", drLck);
                                break;
                        }

                        DoClockCheck(pHostEvent, dsLock);

                        SendEventAfterSetRespPrior(pHostEvent, drSys, null, code);

                        if (code == 100 || code == 103) // panel power failure or  restoral
                        {
                            // After the alert is sent, code 100 queues command 1 with state 15,
                            // and code 103 queues it with state 3, for this lock's panel.
                            int state = -1;
                            if (code == 100) state = 15;
                            else state = 3;
                            InsertWirelessCommand(drLck["PnlNo"].NullableIntToInt(), 1, state, -1, -1,
                                -1, -1,0,DateTime.UtcNow.Hour);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessLockAlert(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Builds an alert for door codes (category 5), using class definitions from categories 5
        /// and 47. The reader row found by panel and device supplies the object, the description,
        /// the device number and the priority. The badge is cleared. Without a reader row, the
        /// priority from the class row is kept and pending follows the auto-ack settings.
        /// </summary>
        public void ProcessDoorAlert(caAlertData pHostEvent, string lockId, byte code)
        {

            DataRow drSys = null;
            DataRow drLck = null;
            DataRow drRdr = null;

            if (pHostEvent == null)
            {
                return;
            }

            try
            {
                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];

                    pHostEvent.aBadge = 0;
                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();
                    pHostEvent.aName = drLck["PanelName"].ToString();

                    DataSet dsSys = ClientData.GetSystemForAlert();

                    if (MiscUtils.GotData(dsSys))
                    {
                        drSys = dsSys.Tables[0].Rows[0];
                        int[] catIDs = new int[] { 5, 47 };
                        SetClassDescText(code, catIDs, ref pHostEvent);

                        DataSet dsRdr = ClientData.GetReaderForAlert(pHostEvent.aPnlNo, pHostEvent.aDeviceNo);

                        if (MiscUtils.GotData(dsRdr))
                        {
                            drRdr = dsRdr.Tables[0].Rows[0];
                            pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();
                            pHostEvent.aDescription = drRdr["ReaderName"].ToString();
                            pHostEvent.aDeviceNo = drRdr["RdrNo"].NullableIntToInt();
                        }

                        // The PriorityIndex selects the reader column here as well. For example,
                        // index 4 takes ManPrior with the manual door control response flag, and
                        // any index outside 0 to 5 takes the forced door values.
                        if (drRdr != null)
                        switch (pHostEvent.aPriority)
                        {
                            case 0:
                                pHostEvent.aPriority = drRdr["BypPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespBypass", drRdr);
                                break;

                            case 1:
                                pHostEvent.aPriority = drRdr["FDPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespForcedDoor", drRdr);
                                break;

                            case 2:
                                pHostEvent.aPriority = drRdr["OTLPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespOTL", drRdr);
                                break;

                            case 3:
                                pHostEvent.aPriority = drRdr["FreePrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespFreeAccess", drRdr);
                                break;

                            case 4:
                                pHostEvent.aPriority = drRdr["ManPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespManualDoorCtrl", drRdr);
                                break;

                            case 5:
                                pHostEvent.aPriority = drRdr["PINPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespCommonCode", drRdr);
                                break;

                            default:
                                pHostEvent.aPriority = drRdr["FDPrior"].NullableIntToInt();
                                pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespForcedDoor", drRdr);
                                break;
                        }

                        // Video requires a DVR server ID other than the empty GUID, compared
                        // without regard to case, and a priority within the reader's video range,
                        // both ends included.
                        string s = MiscUtils.CheckNull("DvrServerID", drRdr);
                        if (s != null)
                        {
                            if (string.Compare(s, Guid.Empty.ToString(), true) != 0 &&
                                drRdr["VideoPriorityFrom"].NullableIntToInt() <= pHostEvent.aPriority &&
                                drRdr["VideoPriorityTo"].NullableIntToInt() >= pHostEvent.aPriority)
                            {
                                pHostEvent.aHasVideo = true;
                            }
                        }

                        DoClockCheck(pHostEvent, dsLock);

                        SendEventAfterSetRespPrior(pHostEvent, drSys, drRdr, code);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessDoorAlert(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Builds an alert for relay codes (category 2), using category 7 definitions. When a relay
        /// row is found, its priority and response flag are used directly, with no selector.
        /// Without a relay row, only the description changes and the priority stays as set by the
        /// class lookup.
        /// </summary>
        public void ProcessRelayAlert(caAlertData pHostEvent, string lockId, byte code)
        {
            DataRow drSys = null;
            DataRow drLck = null;
            DataRow drRly = null;

            if (pHostEvent == null)
            {
                return;
            }

            try
            {
                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];
                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();

                    DataSet dsSys = ClientData.GetSystemForAlert();

                    if (MiscUtils.GotData(dsSys))
                    {
                        drSys = dsSys.Tables[0].Rows[0];

                        SetClassDescText(code, new[] { 7 }, ref pHostEvent);

                        DataSet dsRly = csbl.GetRelay(pHostEvent.aPnlNo, pHostEvent.aDeviceNo);
                        if (MiscUtils.GotData(dsRly))
                        {
                            drRly = dsRly.Tables[0].Rows[0];
                            pHostEvent.aName = drLck["PanelName"].ToString();
                            pHostEvent.aDescription = drRly["Description"].ToString();
                            pHostEvent.aPriority = drRly["Priority"].NullableIntToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespReq", drRly);
                            pHostEvent.aDeviceNo = drRly["RelNo"].NullableIntToInt();
                            pHostEvent.acaObjectID = drRly["caObjectID"].ToString();
                        }
                        else
                        {
                            pHostEvent.aDescription = LanguageLoader.GetText("Relay_Alone_String");
                        }

                        DoClockCheck(pHostEvent, dsLock);

                        SendEventAfterSetRespPrior(pHostEvent, drSys, null, code);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessRelayAlert(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Builds an alert for category counter codes. The badge field carries the counter number.
        /// An alert is sent only when the counter row exists, its EventMsg flag is set and the
        /// system row exists. Otherwise nothing is sent and no error is logged.
        /// </summary>
        public void ProcessCatCntAlert(caAlertData pHostEvent, string lockId, byte code)
        {
            DataRow drSys = null;
            DataRow drLck = null;
            DataRow drCat = null;
            DataRow drRdr = null;

            if (pHostEvent == null)
            {
                return;
            }

            try
            {
                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];
                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();
                    pHostEvent.aName = drLck["PanelName"].ToString();

                    // The badge value is narrowed to int for the counter lookup, which throws when
                    // it is out of range. The catch below logs that.
                    DataSet dsCat = ClientData.GetCategoryCounterForAlert(pHostEvent.aPnlNo,
                        Convert.ToInt32(pHostEvent.aBadge));

                    if (MiscUtils.GotData(dsCat))
                    {
                        DataSet dsRdr = ClientData.GetReaderForAlert(pHostEvent.aPnlNo, pHostEvent.aDeviceNo);
                        SetClassDescText(code, new[] { 12 }, ref pHostEvent);
                        drCat = dsCat.Tables[0].Rows[0];

                        if (MiscUtils.CheckBooleanNull("EventMsg", drCat))
                        {
                            pHostEvent.aDescription = drCat["Description"].ToString();
                            pHostEvent.aDeviceNo = drCat["CatNo"].NullableIntToInt();
                            pHostEvent.aPriority = drCat["Priority"].NullableShortToInt();
                            pHostEvent.aRespReq = MiscUtils.CheckBooleanNull("RespReq", drCat);

                            DataSet dsSys = ClientData.GetSystemForAlert();
                            if (MiscUtils.GotData(dsSys))
                            {
                                drSys = dsSys.Tables[0].Rows[0];
                                if (MiscUtils.GotData(dsRdr))
                                {
                                    drRdr = dsRdr.Tables[0].Rows[0];
                                    pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();
                                }

                                DoClockCheck(pHostEvent, dsLock);

                                SendEventAfterSetRespPrior(pHostEvent, drSys, drRdr, code);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessCatCntAlert(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Builds an alert for the codes routed as category 100 (120, 122, 123), plus case 130 for
        /// direct calls. It reads the panel, the system, the optional reader and, for nonzero
        /// areas, the area row and APB name. The code-specific steps may change area lock state,
        /// queue gateway commands and raise area notifications before the alert is sent.
        /// </summary>
        public void ProcessOtherAlert(caAlertData pHostEvent, string lockId, byte code, byte apbArea)
        {
            DataRow drSys = null;
            DataRow drLck = null;
            DataRow drRdr = null;
            DataRow drArea = null;

            if (pHostEvent == null)
            {
                return;
            }

            try
            {
                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];

                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();
                    pHostEvent.aName = drLck["PanelName"].ToString();

                    DataSet dsSys = ClientData.GetSystemForAlert();

                    if (MiscUtils.GotData(dsSys))
                    {
                        drSys = dsSys.Tables[0].Rows[0];
                        DataSet dsRdr = ClientData.GetReaderForAlert(pHostEvent.aPnlNo, pHostEvent.aDeviceNo);

                        if (MiscUtils.GotData(dsRdr))
                        {
                            drRdr = dsRdr.Tables[0].Rows[0];
                            pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();
                        }

                        DataSet dsGA = null;

                        if (apbArea > 0)
                        {
                            DataSet dsArea = ClientData.GetAreaNameAndActivate(apbArea, false);
                            if (MiscUtils.GotData(dsArea))
                            {
                                drArea = dsArea.Tables[0].Rows[0];
                            }

                            dsGA = csbl.GetAPBAreaName(apbArea);
                        }

                        switch (code)
                        {
                            case 120: // wl_KeypadKeyStuck
                                pHostEvent.aDescription = LanguageLoader.GetText("Keypad_Key_Stuck");
                                break;

                            // The description set here stays only when SetClassDescText finds no
                            // matching category 13 definition. A match replaces it. The class is
                            // replaced with the system text at the end of this case in every path.
                            case 122: // wl_lockUpdate
                                pHostEvent.aDescription = LanguageLoader.GetText("Area_Lock_Deactivated");

                                if (drArea != null)
                                {
                                    ClientData.UpdateAPBArea(apbArea, false); // 0 is for remote
                                    // Areas 239 to 254 also have their scheduled-lock flag
                                    // cleared.
                                    if (apbArea >= 239 && apbArea <= 254)
                                    {
                                        QueryParamList param = new QueryParamList();
                                        param.AddParam("areano", DbType.Int32, apbArea);
                                        param.AddParam("schedlocked", DbType.Boolean, false);
                                        ClientData.GetResultSet("updatefirstinapbschedlock", param);
                                    }
                                    SetClassDescText(122, new[] { 13 }, ref pHostEvent);

                                    pHostEvent.aName = drArea["Name"].ToString();
                                    pHostEvent.aDeviceNo = apbArea;
                                    pHostEvent.aPriority = 5;

                                    if (MiscUtils.GotData(dsGA))
                                    {
                                        pHostEvent.acaObjectID = MiscUtils.CheckNull("caObjectID", dsGA.Tables[0].Rows[0]);
                                    }

                                    // A nonzero badge appends the badge holder's name to the area
                                    // name. A zero badge leaves the name as it is.
                                    if (pHostEvent.aBadge != 0) // not an automatic event, by operator
                                    {
                                        // unlock by badge
                                        var ds = ClientData.GetBadgeName(pHostEvent.aBadge, pHostEvent.aFacNo);
                                        if (MiscUtils.GotData(ds))
                                            pHostEvent.aName = $"{pHostEvent.aName} by: {Convert.ToString(ds.Tables[0].Rows[0]["Name"])}";
                                    }
                                    // Update WL Gateways for GA Status
                                    InsertWirelessCommand(0, 0x1D, 0x02, 0, apbArea, pHostEvent.aBadge,
                                        pHostEvent.aFacNo, 0, DateTime.UtcNow.Hour);
                                    NotifyTransactionEvent(
                                        new XactEventArgs(new EditRec())
                                        {
                                            Rec = { Oper = 7, Val1 = 2, Val2 = 0, Val3 = apbArea, Val4 = 1, Val5 = 0 }
                                        });
                                }
                                else
                                {
                                    // An unknown area gets priority 100. SendEvent only stores
                                    // priorities below 99, so this alert is dropped.
                                    pHostEvent.aName = LanguageLoader.GetText("Unknown_Area") + apbArea.ToString();
                                    pHostEvent.aPriority = 100;
                                }
                                pHostEvent.aClass = LanguageLoader.GetText("sSystem");
                                break;

                            case 123: // wl_lockUpdateActivate
                                // Areas below 247 update the area lock state in the database, and
                                // only 239 to 246 can pass the scheduled-lock test inside this
                                // branch. Areas 247 and above instead queue command 0x1D with
                                // value 1 and raise Oper 7 with Val2 1.
                                if (apbArea < 247)
                                {
                                    ClientData.UpdateAPBArea(apbArea, true); // 1 is for lock
                                    if (apbArea >= 239 && apbArea <= 254)
                                    {
                                        QueryParamList param = new QueryParamList();
                                        param.AddParam("areano", DbType.Int32, apbArea);
                                        param.AddParam("schedlocked", DbType.Boolean, true);
                                        ClientData.GetResultSet("updatefirstinapbschedlock", param);
                                    }
                                    SetClassDescText(123, new[] { 13 }, ref pHostEvent);
                                }
                                else
                                {
                                    pHostEvent.aDescription = LanguageLoader.GetText("Area_Lock_Activated");
                                    InsertWirelessCommand(0, 0x1D, 0x02, 0x01, apbArea, pHostEvent.aBadge,
                                        pHostEvent.aFacNo, 0, DateTime.UtcNow.Hour);
                                    NotifyTransactionEvent(
                                        new XactEventArgs(new EditRec())
                                        {
                                            Rec = { Oper = 7, Val1 = 2, Val2 = 1, Val3 = apbArea, Val4 = 1, Val5 = 0 }
                                        });
                                }

                                pHostEvent.aPriority = 5;

                                if (drArea != null)
                                {
                                    pHostEvent.aName = drArea["Name"].ToString() + string.Format(" ( {0} )",
                                        drLck["PanelName"].ToString());
                                    pHostEvent.aDeviceNo = apbArea;

                                    if (MiscUtils.GotData(dsGA))
                                    {
                                        pHostEvent.acaObjectID = MiscUtils.CheckNull("caObjectID", dsGA.Tables[0].Rows[0]);
                                    }
                                }
                                else
                                {
                                    // As with code 122, an area without a row gets priority 100
                                    // and is dropped by SendEvent.
                                    pHostEvent.aName = LanguageLoader.GetText("Unknown_Area") + apbArea.ToString() +
                                                       string.Format(" ( {0} : WL )", Constants.MachineName);
                                    pHostEvent.aPriority = 100;
                                }
                                pHostEvent.aClass = LanguageLoader.GetText("sSystem");
                                break;

                            case 130:
                                pHostEvent.aClass = LanguageLoader.GetText("WL_DorManOpSu");
                                pHostEvent.aDescription = (string)drRdr["ReaderName"];
                                if (drRdr != null)
                                {
                                    pHostEvent.aPriority = MiscUtils.CheckIntNull("ManPrior", drRdr, 40);
                                }
                                break;
                        }

                        // Of the codes this method handles, only codes 114 to 117 reach the inner
                        // video test. The block after it covers 114 to 119 with the same rule.
                        if (!((code > 99 && code < 106) || code == 113 || (code > 125 && code < 129)))
                        {
                            if ((code > 105 && code < 118) || (code > 119 && code < 124))
                            {
                                if (code > 113 && code < 118)
                                {
                                    var s = MiscUtils.CheckNull("DvrServerID", drRdr);
                                    if (s != null)
                                    {
                                        if (string.Compare(s, Guid.Empty.ToString(), true) != 0)
                                        {
                                            pHostEvent.aHasVideo = drRdr["VideoPriorityFrom"].NullableIntToInt() <= pHostEvent.aPriority && !(pHostEvent.aPriority > drRdr["VideoPriorityTo"].NullableIntToInt());
                                        }
                                    }
                                }
                            }
                        }

                        // Sets video when the reader has a non-empty DVR server ID and the
                        // priority lies within the video range. This reads drRdr without a null
                        // check, and a failure goes to the catch below.
                        if (code > 113 && code < 120)
                        {
                            var s = MiscUtils.CheckNull("DvrServerID", drRdr);
                            if (s != null)
                            {
                                if (string.Compare(s, Guid.Empty.ToString(), true) != 0)
                                {
                                    pHostEvent.aHasVideo = drRdr["VideoPriorityFrom"].NullableIntToInt() <= pHostEvent.aPriority && !(pHostEvent.aPriority > drRdr["VideoPriorityTo"].NullableIntToInt());
                                }
                            }
                        }

                        DoClockCheck(pHostEvent, dsLock);
                        SendEventAfterSetRespPrior(pHostEvent, drSys, drRdr, code);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessCatCntAlert(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Handles every code with no dedicated category: the lock panel is both panel and device.
        /// The class is searched across all listed categories, and the name shows the panel name
        /// with the raw code. A reader row, if one exists for the panel number, supplies the object
        /// and the video flag. It is then passed to the pending decision.
        /// </summary>
        public void ProcessMiscellaneousAlert(caAlertData pHostEvent, string lockId, byte code)
        {
            DataRow drSys = null;
            DataRow drLck = null;
            DataRow drRdr = null;

            if (pHostEvent == null)
            {
                return;
            }

            try
            {
                DataSet dsLock = ClientData.GetLockForAlert(lockId);

                if (MiscUtils.GotData(dsLock))
                {
                    drLck = dsLock.Tables[0].Rows[0];

                    pHostEvent.aPnlNo = drLck["PnlNo"].NullableIntToInt();
                    pHostEvent.aDeviceNo = drLck["PnlNo"].NullableIntToInt();
                    DataSet dsSys = ClientData.GetSystemForAlert();

                    if (MiscUtils.GotData(dsSys))
                    {
                        drSys = dsSys.Tables[0].Rows[0];

                        pHostEvent.aName = string.Format("{0} - ({1})", drLck["PanelName"].ToString(), Convert.ToString(code));
                        // The category list is broad, so the first definition in table order whose
                        // status matches wins, whichever category it belongs to.
                        int[] catIDs = new int[] { 2, 5, 7, 12, 13, 15, 45, 46, 47 };
                        SetClassDescText(code, catIDs, ref pHostEvent);

                        DataSet dsRdr = ClientData.GetReaderForAlert(pHostEvent.aPnlNo, pHostEvent.aDeviceNo);

                        if (MiscUtils.GotData(dsRdr))
                        {
                            drRdr = dsRdr.Tables[0].Rows[0];
                            pHostEvent.acaObjectID = drRdr["caObjectID"].ToString();
                            if ((code > 105 && code < 118) || (code > 119 && code < 124))
                            {
                                if (code > 113 && code < 118)
                                {
                                    var s = MiscUtils.CheckNull("DvrServerID", drRdr);
                                    if (s != null)
                                    {
                                        if (string.Compare(s, Guid.Empty.ToString(), true) != 0)
                                        {
                                            pHostEvent.aHasVideo = drRdr["VideoPriorityFrom"].NullableIntToInt() <= pHostEvent.aPriority && !(pHostEvent.aPriority > drRdr["VideoPriorityTo"].NullableIntToInt());
                                        }
                                    }
                                }
                            }

                            if (code > 113 && code < 120)
                            {
                                var s = MiscUtils.CheckNull("DvrServerID", drRdr);
                                if (s != null)
                                {
                                    if (string.Compare(s, Guid.Empty.ToString(), true) != 0)
                                    {
                                        pHostEvent.aHasVideo = drRdr["VideoPriorityFrom"].NullableIntToInt() <= pHostEvent.aPriority && !(drRdr["VideoPriorityTo"].NullableIntToInt() < pHostEvent.aPriority);
                                    }
                                }
                            }
                        }

                        DoClockCheck(pHostEvent, dsLock);
                        SendEventAfterSetRespPrior(pHostEvent, drSys, drRdr, code);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("ProcessRelayAlert(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Gates the response flag by the RespReqTz schedule, then decides pending only when no
        /// response is required. With a reader row, GetEventPending runs with mask 0 and not
        /// tracked. Without a reader but with auto-ack on, pending means a priority value below
        /// AutoAckPriority. With neither, the existing aPending value is kept, which is true from
        /// InitEvent in most paths. Non-pending alerts get bit 2 in aArch before sending.
        /// </summary>
        private void SendEventAfterSetRespPrior(caAlertData pHostEvent, DataRow pDrSys, DataRow pDReader, int pCode)
        {
            try
            {
                pHostEvent.aRespReq = pHostEvent.aRespReq && (pDrSys["RespReqTz"].NullableIntToInt() == 0 || ScheduleIsValid((int)pDrSys["RespReqTz"]));

                if (!pHostEvent.aRespReq)
                {
                    if (pDReader != null)
                    {
                        pHostEvent.aPending = GetEventPending(pDrSys, pDReader, pCode, 0, (short)pHostEvent.aPriority, false);
                    }
                    else if (pDrSys["UseAutoAck"].NullableBitToBit())
                    {
                        pHostEvent.aPending = pHostEvent.aPriority < pDrSys["AutoAckPriority"].NullableIntToInt();
                    }
                }

                pHostEvent.aArch |= pHostEvent.aPending ? 0 : 2;
                SendEvent(pHostEvent);
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("SendEventAfterSetRespPrior(): Error while Send Event. Error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Compares the event time with the panel's local time for its zone. A difference of more
        /// than 10 minutes queues command 32 for the panel. For example, a panel time of 10:00
        /// against an event at 09:45 is 15 minutes and sends the command. Zone 0 or less, or a
        /// missing row, skips the check.
        /// </summary>
        private void DoClockCheck(caAlertData pHostEvent, DataSet pDsPnl)
        {
            //panel clock was off, so send command to re-sync clock
            try
            {
                if (MiscUtils.GotData(pDsPnl))
                {
                    if (pDsPnl.Tables[0].Rows[0]["ZoneId"].NullableIntToInt() > 0)
                    {
                        if (Math.Abs((ClientData.GetPanelLocalTime(pDsPnl.Tables[0].Rows[0]["ZoneId"].NullableIntToInt()) -
                            pHostEvent.aEDate).TotalMinutes) > 10)
                        {
                            //send command
                            InsertWirelessCommand(pHostEvent.aPnlNo, 32, 0, 0, 0, 0L, 1, 0, DateTime.UtcNow.Hour);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("DoClockCheck() - Process Alert {0}", ex.Message);
            }
        }

        #region [SendEvents Methods]

        /// <summary>
        /// Stores one alert and forwards it. Alerts with a priority of 99 or more are ignored
        /// entirely. The parameters are built once and cloned, then inserted with Insert equal to
        /// the subscriber's DataPumpType. When the subscriber is active and a sequence number came
        /// back, the stored values are copied into the alert and it is sent under id 1234. When the
        /// send did not succeed and DataPumpType is 0, the clone is inserted again with Insert set
        /// to 1.
        /// </summary>
        public void SendEvent(caAlertData _alertData)
        {
            if (_alertData.aPriority < 99)
            {
                bool _iRet = false;
                QueryParamList param = QueryParamListStack.DequeueQueryParamList();
                QueryParamList param2 = new QueryParamList();

                try
                {

                    param.AddParam("Priority", DbType.Int32, _alertData.aPriority);
                    param.AddParam("Cat", DbType.Int32, _alertData.aCat);
                    param.AddParam("PnlNo", DbType.Int32, _alertData.aPnlNo);
                    param.AddParam("EDate", DbType.DateTime, _alertData.aEDate);
                    param.AddParam("DeviceNo", DbType.Int32, _alertData.aDeviceNo);
                    // Status passes through GetStatusCodeFromClassId here, so 28 and 29 are stored
                    // as 230 and 62.
                    param.AddParam("Status", DbType.Int32, GetStatusCodeFromClassId(_alertData.aStatus));
                    param.AddParam("Facno", DbType.Int32, _alertData.aFacNo);
                    param.AddParam("Badge", DbType.Int64, _alertData.aBadge);
                    param.AddParam("Class", DbType.String, _alertData.aClass);
                    param.AddParam("Description", DbType.String, _alertData.aDescription);
                    param.AddParam("Name", DbType.String, _alertData.aName);
                    param.AddParam("Arch", DbType.Int32, _alertData.aArch);
                    param.AddParam("AckTStamp", DbType.String, _alertData.aAckTStamp);
                    param.AddParam("Pending", DbType.Boolean, _alertData.aPending);
                    param.AddParam("RespReq", DbType.Boolean, _alertData.aRespReq);
                    param.AddParam("caObjectID", DbType.String, _alertData.acaObjectID.ToString());
                    param.AddParam("Tag", DbType.Int32, (int)_alertData.aTag);
                    param.AddParam("HasPhoto", DbType.Boolean, Convert.ToByte(_alertData.aHasPhoto));
                    param.AddParam("HasVideo", DbType.Boolean, Convert.ToByte(_alertData.aHasVideo));
                    // The sequence number always goes in as the empty GUID. The value read back
                    // after AddNewEvent is the one the alert finally carries.
                    param.AddParam("SeqNo", DbType.String, Guid.Empty.ToString());
                    param.AddParam("UTCOffSet", DbType.Int32, MiscUtils.GetUTCOffset);
                    param.AddParam("EventCode", DbType.Int32, 22);
                    param.AddOutputParam("EventDesc", DbType.String, 64);
                    param.AddParam("Insert", DbType.Boolean, _alertSubscriber.DataPumpType); // 0 for automatic Save is mandatory
                    // The clone is taken before AddNewEvent runs, so the fallback insert starts
                    // from the values as built, not from anything the first call wrote back.
                    param2 = param.CloneMe();

                    string rtStr = csbl.AddNewEvent(ref param);

                    if (!string.IsNullOrEmpty(rtStr))
                    {
                        Log.ErrorFormat("SendEvent(): Error while calling AddNewEvent(): {0}", rtStr);
                    }

                    var pSeqNo = param.Item("SeqNo");

                    // A null SeqNo parameter, or an inactive subscriber, leaves _iRet false. That
                    // sends the event to the local fallback insert when DataPumpType is 0.
                    if (_alertSubscriber != null && _alertSubscriber.Active && pSeqNo != null)
                    {
                        // update for MuStar info
                        _alertData.aAckOpr = Guid.Empty.ToString();
                        _alertData.aAckTStamp = DateTime.UtcNow.ToOADate();
                        _alertData.UTCOffset = Convert.ToInt32(param.Item("UTCOffSet").ParamValue);
                        _alertData.aEDate = (DateTime)param.Item("EDate").ParamValue;
                        // The sequence number is wrapped in braces before it is sent, while the
                        // stored row keeps the raw value.
                        _alertData.aSeqNo = "{" + pSeqNo.ParamValue + "}";
                        _alertData.aCat = Convert.ToInt32(param.Item("Cat").ParamValue);
                        _alertData.aStatus = Convert.ToInt32(param.Item("Status").ParamValue);
                        _alertData.aClass = Convert.ToString(param.Item("Class").ParamValue);
                        _alertData.aEventCode = Convert.ToInt32(param.Item("EventCode").ParamValue);
                        // An empty description is filled from the EventDesc output parameter that
                        // AddNewEvent returns.
                        if (_alertData.aDescription.Length < 1)
                        {
                            _alertData.aDescription = Convert.ToString(param.Item("EventDesc").ParamValue);
                        }

                        try
                        {
                            if (pSeqNo.ParamValue == null || String.IsNullOrEmpty(pSeqNo.ParamValue.ToString()))
                            {
                                Log.ErrorFormat("SendEvent(): Error with WirelessAlertHandler: Sequence Number is empty!");
                            }
                            else
                            {
                                // All alerts go to destination "A" plus the cluster number under
                                // id 1234. A false return is logged and leads to the fallback
                                // insert below.
                                _iRet = _alertSubscriber.SendToServer(1234, "A" + _cluster.ToString(), _alertData);

                                if (!_iRet)
                                {
                                    Log.ErrorFormat("SendEvent(): Wireless AlertSubscriber Pkt fail");
                                }
                            }
                        }
                        catch (Exception pe)
                        {
                            Log.ErrorFormat("SendEvent(): Error while Wireless Alert Subscriber call: {0}", pe);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.ErrorFormat("SendEvent(): Error: {0}", ex);
                }

                // This test runs outside the try, so it reads _alertSubscriber even after an error
                // above.
                if (!_iRet && _alertSubscriber.DataPumpType == 0)
                {
                    //Events Sent to server are saved in the server. Save Event ONLY if the event was not sent. and local addNewEvent defaults to Insert as "1"
                    param2.Item("EventDesc").ParamValue = 64;
                    param2.Item("Insert").ParamValue = 1;
                    var rtVal = csbl.AddNewEvent(ref param2);

                    if (!String.IsNullOrEmpty(rtVal))
                    {
                        Log.ErrorFormat("SendEvent(): AddNewEvent Error: {0}", rtVal);
                    }
                }

                // Only the pooled parameter list goes back to the stack. The clone is a separate
                // object and is not returned.
                QueryParamListStack.EnqueueQueryParamList(param);
            }
        }
        #endregion

        /// <summary>
        /// Creates and connects the static subscriber only once per process. Handlers are attached
        /// before activation, so the connect handler can run on the first attempt. If the
        /// subscriber is still inactive after setting Active, the retry timer starts. Always
        /// returns true.
        /// </summary>
        bool SetupAlertObj()
        {
            if (_alertSubscriber == null)
            {
                _alertSubscriber = new SubscriberObject("WirelessAlertGenerator");
                _alertSubscriber.DisconnectEvent += _alertSubscriber_DisconnectEvent;
                _alertSubscriber.DataEvent += _alertSubscriber_DataEvent;
                _alertSubscriber.ConnectEvent += _alertSubscriber_ConnectEvent;
                _alertSubscriber.Active = true;

                if (!_alertSubscriber.Active)
                {
                    StartAlertSubscriberCheck();
                }
            }
            return true;
        }

        /// <summary>
        /// Reports the connection, detaches one timer subscription and stops the timer, ending the
        /// retry loop.
        /// </summary>
        private void _alertSubscriber_ConnectEvent(object sender, EventArgs e)
        {
            SendCodedMessage("Connected to messaging service.");

            tmrAlertSubscriberCheck.Elapsed -= tmrAlertSubscriberCheck_Elapsed;
            tmrAlertSubscriberCheck.Enabled = false;
        }

        /// <summary>
        /// Fills a command row from a packed link value. Bit 27 selects Operation 27 with Val3 0;
        /// without it, the row gets Operation 5 with Val3 1. Val1 takes bits 12 and up within 13
        /// bits, and Val2 the low 13 bits. For example, 0x00006003 gives Val1 6 and Val2 3.
        /// </summary>
        private void DoLinkActivate(ref DataRow srvr, int link)
        {
            if ((link & 0x08000000) != 0)
            {
                srvr["Operation"] = 27;
                srvr["Val3"] = 0;
            }
            else
            {
                srvr["Operation"] = 5;
                srvr["Val3"] = 1;
            }

            srvr["LastUpdated"] = DateTime.UtcNow;
            srvr["Val1"] = (link >> 12) & 0x1FFF;
            srvr["Val2"] = link & 0x1FFF;
            srvr["Val4"] = 0;
            srvr["Val5"] = 0;
        }

        /// <summary>
        /// True when any window of the schedule matches the current local time. Days compare
        /// inclusively (Sunday is 0). Times run from FrHr:FrMin up to, but not including,
        /// ToHr:ToMin, and ToHr 0 removes the upper bound. Minutes are compared as part of the time
        /// of day: with 08:00–17:30, 09:45 matches. A null
        /// dataset or no rows gives false.
        /// </summary>
        private bool ScheduleIsValid(int sched)
        {
            DataSet ds = ClientData.GetTimezone(sched);

            if (ds != null)
            {
                int locDayIndex = (int)DateTime.Now.DayOfWeek;
                int locHour = DateTime.Now.Hour;
                int locMinute = DateTime.Now.Minute;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A row whose DayFrom is greater than its DayTo never matches, because both
                    // comparisons can't hold at once.
                    if ((locDayIndex >= (int)dr["DayFrom"]) &&
                        ((int)dr["DayTo"] >= locDayIndex))
                    {
                        if (locHour >= (int)dr["FrHr"])
                        {
                            if ((locHour < (int)dr["ToHr"]) || (locHour == (int)dr["ToHr"] && locMinute < (int)dr["ToMin"]) || ((int)dr["ToHr"] == 0))
                            {
                                // The start minute applies only within the start hour. For
                                // example, with a start of 08:30, 08:15 fails this test, and 08:45
                                // or 09:10 passes.
                                if ((locHour > (int)dr["FrHr"]) || (locMinute >= (int)dr["FrMin"]))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills the lookup from the first row whose type matches. The columns are: 1 the class
        /// key, 8 the description key, 2 the status, 3 the category, 4 the response field name and
        /// 5 the priority field name. With no match the lookup is left unchanged.
        /// </summary>
        private static void LookupAlertType1(int atype, object[,] resplist, ref WlLocalAlertLookup localAlertLookup)
        {
            int rc = resplist.GetLength(0);
            for (int i = 0; i < rc; ++i)
            {
                if (Convert.ToInt32(resplist[i, 0]) == atype)
                {
                    localAlertLookup.Class = LanguageLoader.GetText(resplist[i, 1].ToString());
                    localAlertLookup.Description = LanguageLoader.GetText(resplist[i, 8].ToString());
                    localAlertLookup.Status = Convert.ToInt32(resplist[i, 2]);
                    localAlertLookup.Cat = Convert.ToInt32(resplist[i, 3]);
                    localAlertLookup.RespRequiredField = resplist[i, 4].ToString();
                    localAlertLookup.PriorityFeild = resplist[i, 5].ToString();
                    return;
                }
            }
        }

        /// <summary>
        /// Builds an alert for a locally generated event. With pnlnum 0 there is no panel lookup,
        /// so the panel stays 0 and the time stays now. The category comes from CodeCatMapping, and
        /// types without one send with InitEvent defaults only. Any exception drops the event
        /// and is logged.
        /// </summary>
        public void LocalEvent(int pnlnum, string pnlname, int alertType, int deviceNo = 0, int option = 0)
        {
            try
            {
            
            DataRow drPnl = null;
            DataRow drRdr = null;

            VelriRex.Messaging.caAlertData newEvent = new VelriRex.Messaging.caAlertData();
            InitEvent(ref newEvent);

            newEvent.aName = pnlname;

            // With pnlnum 0 the device number also stays at -1 from InitEvent, because deviceNo is
            // applied only inside this branch.
            if (pnlnum != 0)
            {
                // System Event
                newEvent.aDeviceNo = deviceNo;

                DataSet dsPan = csbl.GetPanel(pnlnum);
                if (MiscUtils.GotData(dsPan))
                {
                    // The first panel row supplies the panel number, the object and the panel's
                    // local time for the event stamp.
                    drPnl = dsPan.Tables[0].Select().FirstOrDefault();

                    // Get the Pnl
                    newEvent.aPnlNo = drPnl["PnlNo"].NullableIntToInt();
                    newEvent.acaObjectID = drPnl["caObjectId"].ToString();
                    newEvent.aEDate = csbl.GetPanelLocalTimeLocal(drPnl["ZoneId"].NullableIntToInt());
                }
            }

            // The category comes from the same table ProcessEvent uses. A type that is missing
            // from it gives -1, matches no case and is sent with InitEvent defaults.
            int locStatus = GetValueByCode(alertType, CodeCatMapping);

            switch (locStatus)
            {
                case 2: //panel.cRelay:
                SetClassDescText(alertType, new[] { 7 }, ref newEvent);
                // The first relay row for the panel and device supplies the object, the priority,
                // the response flag and the description. A missing row throws, and the outer catch
                // drops the event.
                DataRow drRelays = ClientData.DownloadRelays(newEvent.aPnlNo, newEvent.aDeviceNo).Tables[0].Select().FirstOrDefault();
                newEvent.acaObjectID = drRelays["caObjectId"].ToString();

                newEvent.aPriority = drRelays["Priority"].NullableIntToInt();
                newEvent.aRespReq = MiscUtils.CheckBooleanNull("RespReq", drRelays);
                newEvent.aDescription = drRelays["Description"].ToString();

                break;

                case 5: //panel.cDoor:
                // Passing true makes the alert category come from the definition's DeviceCode.
                // drRdr set here is the only reader row passed to the pending decision at the end.
                SetClassDescText(alertType, new[] { 5 }, ref newEvent, true);
                drRdr =
                    csbl.GetReader(newEvent.aPnlNo, newEvent.aDeviceNo).Tables[0].Select()
                        .FirstOrDefault();
                newEvent.acaObjectID = drRdr["caObjectId"].ToString();

                newEvent.aRespReq = MiscUtils.CheckBooleanNull("RespManualDoorCtrl", drRdr);
                newEvent.aPriority = drRdr["ManPrior"].NullableIntToInt();
                // Option 1 appends " (KP)" to the class. Other option values leave it as it is.
                if (option == 1)
                {
                    newEvent.aClass = newEvent.aClass + " (KP)";
                }

                newEvent.aDescription = drRdr["Description"].ToString();

                var s = MiscUtils.CheckNull("DvrServerID", drRdr);
                if (s != null)
                {
                    if (string.Compare(s, Guid.Empty.ToString(), true) != 0 &&
                        drRdr["VideoPriorityFrom"].NullableIntToInt() <= newEvent.aPriority &&
                        drRdr["VideoPriorityTo"].NullableIntToInt() >= newEvent.aPriority)
                    {
                        newEvent.aHasVideo = true;
                    }
                }

                break;

                case 13: //panel.cArea:
                SetClassDescText(alertType, new[] { 13 }, ref newEvent);
                // Areas are not part of any panel. they are purely waffer area
                // Get the Name from the APBNames...
                DataRow drAreaNames = null;


                // Areas 239 to 254 have their scheduled-lock flag cleared and take their name from
                // the APB area names. Other areas are looked up among this cluster's lockdown
                // areas, using the row for this panel.
                if (newEvent.aDeviceNo >= 239 && newEvent.aDeviceNo <= 254)
                {
                    QueryParamList param = new QueryParamList();
                    param.AddParam("areano", DbType.Int32, newEvent.aDeviceNo);
                    param.AddParam("schedlocked", DbType.Boolean, false);
                    ClientData.GetResultSet("updatefirstinapbschedlock", param);

                    var dsAreaName = csbl.GetAPBAreaName(newEvent.aDeviceNo);

                    if (MiscUtils.GotData(dsAreaName))
                    {
                        drAreaNames = dsAreaName.Tables[0].Rows[0];
                        newEvent.aName = drAreaNames["Description"].ToString() + string.Format(" ( {0} : WL )", Constants.MachineName);
                    }
                }

                else
                {
                    drAreaNames = ClientData.GetLockdownAreaDevices(newEvent.aDeviceNo, _cluster, false).Tables[0]
                        .Select("PnlRef = " + pnlnum)
                        .FirstOrDefault();
                    if (drAreaNames != null)
                    {
                        newEvent.aName = drAreaNames["AreaName"].ToString() + string.Format(" ( {0} : WL )", Constants.MachineName);
                    }
                }


                if (alertType == 203 || alertType == 204)
                {
                    newEvent.aDescription = alertType == 203 ? LanguageLoader.GetText("Zenmezo_AreaLockByOperator") : LanguageLoader.GetText("Zenmezo_AreaUnlockByOperator");
                }

                // Priority 5 is set only when an area row was found. Otherwise the class lookup's
                // priority, or 40, stays.
                if (drAreaNames != null)
                {
                    newEvent.acaObjectID = drAreaNames["caObjectId"].ToString();
                    newEvent.aPriority = 5;
                }


                break;

                case 15: //panel.cLockStatus:
                SetClassDescText(alertType, new[] { 15 }, ref newEvent);

                // A positive device number is read as a threat level whose name becomes the alert
                // name. Priority 5 applies only when a name is present.
                if (newEvent.aDeviceNo > 0)
                {
                    newEvent.aName = ClientData.GetThreatLevelName(newEvent.aDeviceNo) + string.Format(" ( {0}- WL )", Constants.MachineName);
                }

                if (alertType == 206 || alertType == 207)
                {
                    newEvent.aDescription = alertType == 206 ? LanguageLoader.GetText("Zenmezo_ThreatLevelActivate") : LanguageLoader.GetText("Zenmezo_ThreatLevelDeactivate");
                }

                if (!string.IsNullOrEmpty(newEvent.aName))
                {
                    newEvent.aPriority = 5;
                }

                break;

                case 45: //panel.cGate:
                SetClassDescText(alertType, new[] { 45 }, ref newEvent);
                // The gate object is taken from the first row returned for this machine's name,
                // with a fixed priority of 20.
                DataRow drGate = ClientData.GetZenmezoDataSetFromUNC(Constants.MachineName).Tables[0].Select().FirstOrDefault();
                newEvent.acaObjectID = drGate["caObjectId"].ToString();
                newEvent.aPriority = 20;
                break;

                case 47: //panel.cLock:
                // The lock case reads the panel row for the download response flag and priority.
                // With pnlnum 0, or no panel found, that row is null, and the exception is logged
                // by the outer catch.
                SetClassDescText(alertType, new[] { 46 }, ref newEvent, true);
                newEvent.aRespReq = MiscUtils.CheckBooleanNull("RespDownloads", drPnl);
                newEvent.aPriority = drPnl["DwnLoadPrior"].NullableIntToInt();
                break;
            }

            // The system row comes from the static GetSystemForAlert. Only the door case has set
            // drRdr, so only door events use reader-based pending rules.
            SendEventAfterSetRespPrior(newEvent, ComServerBusinessLayer.GetSystemForAlert().Tables[0].Select().FirstOrDefault(), drRdr, alertType);

            }
            catch (Exception ex)
            {
                Log.ErrorFormat("LocalEvent(): Error: {0}", ex.Message);
            }

        }


        /// <summary>
        /// Ignores disconnects while the service is stopped. Otherwise it pauses 200 ms, marks the
        /// subscriber inactive, reports the loss and starts the 10 second retry loop.
        /// </summary>
        private void _alertSubscriber_DisconnectEvent(object sender, EventArgs e)
        {
            if (!_instance.IsRunning)
            {
                return;
            }

            System.Threading.Thread.Sleep(200);
            _alertSubscriber.Active = false;
            SendCodedMessage("Lost connection to messaging service !!!");
            StartAlertSubscriberCheck();
        }

        /// <summary>
        /// Accepts only coded-message payloads and returns for anything else. The message id is
        /// read, and nothing further is done with it.
        /// </summary>
        private static void _alertSubscriber_DataEvent(object sender, VelriRex.Messaging.DataEventArgs sde)
        {
            if (sde != null && sde.DataPacket != null)
            {
                var msgData = sde.DataPacket.DataObject as caCodedMessageData;

                if (msgData == null)
                {
                    return;
                }

                var messageId = msgData.CodedMessageId;
            }
        }
    }
}
