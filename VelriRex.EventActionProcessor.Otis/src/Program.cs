using System;
using System.Threading;
using VelriRex.EventActionProcessor.Common;
using VelriRex.Messaging;

namespace VelriRex.EventActionProcessor.Otis
{
    /// <summary>
    /// Stand-in for the event-action service that runs this plug-in (CardAccess.EventActionProcessor,
    /// not among the parts): sets the plug-in up and starts it, hands it each alert or coded message
    /// that the messaging server publishes, and stops it when the process is ended (Ctrl+C).
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // The host reaches the application server as its own module, as every service does.
            VelriRex.BL.ClientDataHandler.ClientData.AccessModule = typeof(Program).Assembly;
            IEventActionProcessorPlugin plugin = new EventProcessManager();
            plugin.Setup();
            plugin.ServiceStarted();
            SubscriberObject subscriber = new SubscriberObject("CardAccess.EventActionProcessor");
            subscriber.DataEvent += (sender, e) =>
            {
                if (plugin.CanProcessAlerts && e.DataPacket.DataObject is caAlertData)
                    plugin.ProcessAlert((caAlertData)e.DataPacket.DataObject);
                else if (plugin.CanProcessCodedMessages && e.DataPacket.DataObject is caCodedMessageData)
                    plugin.ProcessCodedMessage((caCodedMessageData)e.DataPacket.DataObject);
            };
            try
            {
                subscriber.Active = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Messaging server not reached: " + ex.Message);
            }
            Console.WriteLine(plugin.DisplayName + " started.");
            Console.CancelKeyPress += (sender, e) => { plugin.ServiceStopped(); plugin.Shutdown(); };
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
