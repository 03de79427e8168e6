/*
 * Defines both sides of a publish-subscribe WCF conversation. The server contract takes
 * subscriptions and incoming messages, and IMyEvents is the callback the server uses to push
 * alerts to subscribers. IMySubscriptionService binds the two together for duplex clients.
 */
namespace ClienComponent
{
    using System;
    using System.ServiceModel;

    //Client Role
    [ServiceContract]
    public interface IMyEvents
    {
        /// <summary>
        /// One-way, so the server does not wait for the client to finish handling the push.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnGlobalbroadcastAlert(AlertData e);

        [OperationContract(IsOneWay = true)]
        void OnGlobalbroadcastCoddedMessage(CaCodedMessageDataWCF e);
    }

    //Server Role
    [ServiceContract]
    public interface ISubscriptionService
    {
        /// <summary>
        /// A request-reply operation. The client blocks until the server answers or faults.
        /// </summary>
        [OperationContract]
        void Subscribe(string eventOperation);

        [OperationContract]
        void Unsubscribe(string eventOperation);

        [OperationContract]
        bool SendDataToServer(Guid Indentifier, AlertData e);

        [OperationContract]
        bool SendCodedMessageDataToServer(Guid Indentifier, CaCodedMessageDataWCF e);
    }

    /// <summary>
    /// Ties ISubscriptionService to IMyEvents as its callback, which is what makes the client a
    /// duplex one.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IMyEvents))]
    public interface IMySubscriptionService : ISubscriptionService { }
}
