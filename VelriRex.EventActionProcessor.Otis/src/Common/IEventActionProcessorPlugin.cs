using VelriRex.Messaging;

namespace VelriRex.EventActionProcessor.Common
{
    /// <summary>
    /// The contract between the event-action service and a plug-in it runs: Setup once loaded,
    /// ServiceStarted/ServiceStopped with the service, and each live alert or coded message that the
    /// plug-in says it can process.
    /// </summary>
    public interface IEventActionProcessorPlugin
    {
        bool CanProcessAlerts { get; }
        bool CanProcessCodedMessages { get; }
        string DisplayName { get; }
        void Setup();
        void Shutdown();
        void ServiceStarted();
        void ServiceStopped();
        void ProcessAlert(caAlertData alertData);
        void ProcessCodedMessage(caCodedMessageData codedMessage);
    }
}
