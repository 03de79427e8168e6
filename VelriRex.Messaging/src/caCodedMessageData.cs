using System;

namespace VelriRex.Messaging
{
    /// <summary>
    /// // This class is passed to DataLink when CweAPI
    /// // receives coded message
    /// </summary>

    public class caCodedMessageData:MarshalByRefObject
    {
        /// <summary>
        /// Unlike the serializable classes, this one is passed by reference, so a remote side that
        /// reads these properties calls back into the owning process.
        /// </summary>
        private int _codedMessageId = 0;

        /// <summary>
        /// Gets or sets for coded message id member
        /// </summary>
        public int CodedMessageId
        {
            get { return _codedMessageId; }
            set { _codedMessageId = value; }
        }

        private string _codedMessageStr = "";

        /// <summary>
        /// Gets or sets for coded message string
        /// </summary>
        public string CodedMessageStr
        {
            get { return _codedMessageStr; }
            set { _codedMessageStr = value; }
        }
        private int acknowledgecount = 0;
        private Guid ackoperator = Guid.Empty;

        #region Constructor

        public caCodedMessageData()
        {
        }
        #endregion
        /// <summary>
        /// Gets or sets the acknowledgeTobe Count of the Object
        /// </summary>
        public int AcknowledgeCount
        {
            get { return acknowledgecount; }
            set { acknowledgecount = value; }
        }

        /// <summary>
        /// Gets or sets the acknowledgeTobe Operator of the Object
        /// </summary>
        public Guid ackOperator
        {
            get { return ackoperator; }
            set { ackoperator = value; }
        }

        /// <summary>
        /// Overrides any initialization activities including lease time
        /// </summary>
        [System.Security.Permissions.SecurityPermission(
           System.Security.Permissions.SecurityAction.Demand,
           Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease =
                (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();

            // Lease times can only be set while the lease is in its Initial state. After 5 minutes
            // without calls the object may be collected remotely, and each call renews the lease
            // to at least 5 minutes.
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                lease.InitialLeaseTime = TimeSpan.FromMinutes(5.0);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(2.0);
                lease.RenewOnCallTime = TimeSpan.FromMinutes(5.0);
            }

            return lease;
        }
    }

    public class GuardStationCodedMessageData : caCodedMessageData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the Coded Message Related to disabled action alert
        /// </summary>
        public bool IsAlertDisabled { get; set; }
    }
    /// <summary>
    /// This Class represents the AcknowledgeAll coded Message 
    /// The client will have this Object and decode the properties on his side
    /// This coded message is to differentiate between SeqNo not found(-101) and 
    /// Acknowledge All coded message. This class has SeqNo Property to which the Alert deatils
    /// is passed to DataLink 
    /// </summary>
    public class AcknowledgeAllCodedMessageData : caCodedMessageData
    {
        /// <summary>
        /// A Guid here, while caAlertData.aSeqNo is a string.
        /// </summary>
        public Guid SeqNo { get; set; }
    }
}
