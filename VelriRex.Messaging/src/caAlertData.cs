/*
 * Holds one alert record as private fields behind public get/set properties, almost all of which
 * store and return values unchanged; aSeqNo is the only getter that changes what it returns. A new
 * object gets C# zero defaults except for the explicit initializers, and only _EventClassID's
 * differs from zero. Clear restores nearly the same state, but string fields become empty strings
 * where a new object holds null. SetAstaChangeType is the only member that turns an external
 * numeric change code into the nested ChangeType enum, while the EventChangeType setter takes the
 * enum directly.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Serializable so alert records can be sent by value inside a DataPacket.
    /// </summary>
    [Serializable]
    public class caAlertData
    {
        #region members

        private string _SeqNo;
        private int _Priority;
        private int _Cat;
        private int _PnlNo;
        /// <summary>
        /// A new object and a cleared one both hold DateTime.MinValue here, because that is
        /// default(DateTime).
        /// </summary>
        private DateTime _EDate;
        private string _Class;
        private int _DeviceNo;
        private string _Description;
        private string _Name;
        private int _Arch;
        private string _AckOpr;
        private double _AckTStamp;
        private bool _RespReq;
        private string _caObjectID;
        private Int64 _Tag;
        private bool _Pending;
        private int _Status;
        private int _FacNo;
        private Int64 _Badge;
        private bool _HasPhoto;
        private bool _HasVideo;
        private int _ServerId;
        private bool _IsObmelorConnection;
        /// <summary>
        /// Starts as New, because New is the enum's zero value; Clear sets New as well, so both
        /// states agree.
        /// </summary>
        private ChangeType _EventChangeType;
        private int _UTCOffset;
        /// <summary>
        /// The explicit 0 matches the zero default, so this initializer and the one for _EventCode
        /// change nothing.
        /// </summary>
        private int _DeviceType = 0;
        private int _EventCode = 0;
        /// <summary>
        /// -1 is the default here and in Clear, unlike the other ints, which default to 0.
        /// </summary>
        private int _EventClassID = -1;
        private bool _BadgeUseCtrl;
        private Guid _PersonId;
        private string _HowHandled; 

        #endregion

        #region Properties
        public int aDeviceType
        {
          get 
          {
             return _DeviceType;
          }
          set
          {
              _DeviceType = value;
          }
        }
        public string aSeqNo
        {
            // Always returns upper case, and an empty string rather than null when unset, so
            // comparisons need no null check.
            get 
            {
                // Starting from an empty string means a null or empty _SeqNo both read back as
                // empty.
                string retval = string.Empty;
                if (!string.IsNullOrEmpty(_SeqNo))
                {
                    // ToUpper follows the current culture's casing rules, so the result can depend
                    // on the thread's culture.
                    retval = _SeqNo.ToUpper();
                }
                return retval;
            }
            // The setter stores the value as given, which may be null or mixed case; for example,
            // setting "ab1" keeps "ab1" in the field but reads back as "AB1".
            set { _SeqNo = value; }
        }

        public int aPriority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public int aCat
        {
            get { return _Cat; }
            set { _Cat = value; }
        }

        public int aPnlNo
        {
            get { return _PnlNo; }
            set { _PnlNo = value; }
        }

        public DateTime aEDate
        {
            get { return _EDate; }
            set { _EDate = value; }
        }

        public string aClass
        {
            get { return _Class; }
            set { _Class = value; }
        }

        public int aDeviceNo
        {
            get { return _DeviceNo; }
            set { _DeviceNo = value; }
        }

        public string aDescription
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string aName
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public int aArch
        {
            get { return _Arch; }
            set { _Arch = value; }
        }

        public string aAckOpr
        {
            get { return _AckOpr; }
            set { _AckOpr = value; }
        }


        public double aAckTStamp
        {
            get { return _AckTStamp; }
            set { _AckTStamp = value; }
        }

        public bool aRespReq
        {
            get { return _RespReq; }
            set { _RespReq = value; }
        }

        public string acaObjectID
        {
            get { return _caObjectID; }
            set { _caObjectID = value; }
        }

        public Int64 aTag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public bool aPending
        {
            get { return _Pending; }
            set { _Pending = value; }
        }

        public int aStatus
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int aFacNo
        {
            get { return _FacNo; }
            set { _FacNo = value; }
        }

        public Int64 aBadge
        {
            get { return _Badge; }
            set { _Badge = value; }
        }

        public bool aHasPhoto
        {
            get { return _HasPhoto; }
            set { _HasPhoto = value; }
        }

        public bool aHasVideo
        {
            get { return _HasVideo; }
            set { _HasVideo = value; }
        }

        public int aServerId
        {
            get { return _ServerId; }
            set { _ServerId = value; }
        }

        public bool aIsObmelorConnection
        {
            get { return _IsObmelorConnection; }
            set { _IsObmelorConnection = value; }
        }

        public ChangeType EventChangeType
        {
            get { return _EventChangeType; }
            set { _EventChangeType = value; }
        }

        public int UTCOffset
        {
            get { return _UTCOffset; }
            set { _UTCOffset = value; }
        }

        public int aEventCode
        {
            get { return _EventCode; }
            set { _EventCode = value; }
        }

        public int aEventClassID
        {
            get { return _EventClassID; }
            set { _EventClassID = value; }
        }

        public bool aBadgeUseCtrl
        {
            get { return _BadgeUseCtrl; }
            set { _BadgeUseCtrl = value; }
        }

        public Guid aPersonId
        {
            get { return _PersonId; }
            set { _PersonId = value; }
        }

        public string aHowHandled
        {
            get { return _HowHandled; }
            set { _HowHandled = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Maps the external change code to ChangeType. The numbers differ from the enum values: 0
        /// gives Update, 1 gives Delete, 2 gives New, and any other code gives Update.
        /// </summary>
        public void SetAstaChangeType(int AstaChange)
        {
            // The code and the enum value differ, so they do not round trip: a code of 1 gives
            // Delete, whose enum value is 2, and passing 2 back in gives New.
            switch (AstaChange)
            {
                case 0:
                    // This goes through the property setter, which only stores the value, so it
                    // has the same effect as assigning the field.
                    EventChangeType = caAlertData.ChangeType.Update;
                    break;
                case 1:
                    EventChangeType = caAlertData.ChangeType.Delete;
                    break;
                case 2:
                    EventChangeType = caAlertData.ChangeType.New;
                    break;
                // Codes such as 5 or -1 fall here and give Update, the same result as 0, so
                // afterwards an unknown code cannot be told apart from a real update.
                default:
                    EventChangeType = caAlertData.ChangeType.Update;
                    break;
            }
        }

        /// <summary>
        /// Resets every field to its empty value. EventChangeType becomes New and EventClassID
        /// becomes -1, matching the field default.
        /// </summary>
        public void Clear()
        {
            // Empty strings here, unlike the null of a new object, mean that after Clear every
            // string property except aSeqNo reads back as empty rather than null.
            _SeqNo = string.Empty;
            _Priority = 0;
            _Cat = 0;
            _PnlNo = 0;
            // DateTime.MinValue equals default(DateTime), so a cleared date matches a new
            // object's.
            _EDate = DateTime.MinValue;
            _Class = string.Empty;
            _DeviceNo = 0;
            _Description = string.Empty;
            _Name = string.Empty;
            _Arch = 0;
            _AckOpr = string.Empty;
            _AckTStamp = 0;
            _RespReq = false;
            _caObjectID = string.Empty;
            _Tag = 0;
            _Pending = false;
            _Status = 0;
            _FacNo = 0;
            _Badge = 0;
            _HasPhoto = false;
            _HasVideo = false;
            _ServerId = 0;
            _IsObmelorConnection = false;
            // New is also the zero default, so cleared and new records agree on this field.
            _EventChangeType = ChangeType.New;
            _UTCOffset = 0;
            _DeviceType = 0;
            _EventCode = 0;
            // This keeps the -1 default, not 0, so a cleared record matches a new one here too.
            _EventClassID = -1;
            _BadgeUseCtrl = false;
            // Guid.Empty is default(Guid), the same value a new object starts with.
            _PersonId = Guid.Empty;
            _HowHandled = string.Empty;
        }

        #endregion

        #region Types

        /// <summary>
        /// Event change type for Asta/Crime Event Updates
        /// </summary>
        [Serializable()]
        public enum ChangeType
        {
            /// <summary>
            /// These numeric values are not the codes SetAstaChangeType accepts; keep both in step
            /// when either changes.
            /// </summary>
            New = 0,
            /// <summary>
            /// Through SetAstaChangeType, Update comes from code 0 and from any unknown code, not
            /// from 1.
            /// </summary>
            Update = 1,
            /// <summary>
            /// Through SetAstaChangeType, Delete comes from code 1, not from its own value 2.
            /// </summary>
            Delete = 2,
            /// <summary>An alarm an operator is responding to: the web client's live events leave it out.</summary>
            Pending = 3
        }

        #endregion

    }
}
