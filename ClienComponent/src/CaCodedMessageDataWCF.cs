/*
 * Carries a coded message between client and server as a WCF data contract: an id, its text, an
 * acknowledge count and the operator who acknowledged it. It is sent upward by
 * SendCodedMessageDataToServer and delivered back through the coded-message callback.
 */
using System;
using System.Runtime.Serialization;

namespace ClienComponent
{
    [DataContract(Name = "CaCodedMessageDataWCF")]
    public class CaCodedMessageDataWCF
    {
        /// <summary>
        /// Until assigned, a message reads as id 0, empty text, zero acknowledgements and
        /// Guid.Empty as operator.
        /// </summary>
        private int _codedMessageId = 0;
        private int acknowledgecount = 0;
        private string _codedMessageStr = "";
        private Guid ackoperator = Guid.Empty;

        [DataMember]
        public int CodedMessageId
        {
            get { return _codedMessageId; }
            set { _codedMessageId = value; }
        }

        [DataMember]
        public string CodedMessageStr
        {
            get { return _codedMessageStr; }
            set { _codedMessageStr = value; }
        }

        [DataMember]
        public int AcknowledgeCount
        {
            get { return acknowledgecount; }
            set { acknowledgecount = value; }
        }

        [DataMember]
        public Guid ackOperator
        {
            get { return ackoperator; }
            set { ackoperator = value; }
        }
    }
}
