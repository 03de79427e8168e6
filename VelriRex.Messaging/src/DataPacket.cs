/*
 * Serializable message unit holding an integer command code, a text, an arbitrary payload object,
 * and an acknowledgement operator and count. The constructor sets all five values; the last two
 * are optional and default to Guid.Empty and zero. Every value can be changed later through its
 * property. Binary serialization of a packet needs the payload object to be serializable as well.
 */
using System;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Summary description for DataPacket.
    /// </summary>
    [Serializable]
    public class DataPacket
    {
        #region Members

        private int fCommandId = 0;
        private string fCommandText = "";
        /// <summary>
        /// The payload can be any object, including null; readers must cast it to the type the
        /// command code implies.
        /// </summary>
        private object fDataObject = null;
        private int acknowledgeCount = 0;
        private Guid ackoperator = Guid.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for Data Packet
        /// Used for Interservice and Service to Publisher Communication
        /// </summary>
        public DataPacket(int CommandId,
                          string CommandText,
                          object DataObject, Guid pAckOper = default(Guid), int pCount = 0)
        {
            // Every field is overwritten here, so the field initializers above never survive
            // construction, and a null text or payload is stored exactly as passed.
            fCommandId = CommandId;
            fCommandText = CommandText;
            fDataObject = DataObject;
            ackoperator = pAckOper;
            acknowledgeCount = pCount;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get/Set Command Id
        /// </summary>
        public int CommandId
        {
            set
            {
                fCommandId = value;
            }
            get
            {
                return fCommandId;
            }
        }

        /// <summary>
        /// Get/Set Command Text
        /// </summary>
        public string CommandText
        {
            set
            {
                fCommandText = value;
            }
            get
            {
                return fCommandText;
            }
        }

        /// <summary>
        /// Get/Set Object for data
        /// </summary>
        public object DataObject
        {
            set
            {
                fDataObject = value;
            }
            get
            {
                return fDataObject;
            }
        }
        /// <summary>
        /// Plain storage with no range check, so zero or negative counts are accepted as given.
        /// </summary>
        public int AcknowledgeCount { get { return acknowledgeCount; } set { acknowledgeCount = value; } }

        public Guid ackOperator { get { return ackoperator; } set { ackoperator = value; } }
        #endregion

    }
}
