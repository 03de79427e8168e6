using System;
using Newtonsoft.Json;
using VelriRex.API;
using VelriRex.Messaging;

namespace DorlaLia.Utility
{
    /// <summary>
    /// The one API instance that the controllers share, and the alerts and status changes that
    /// the hub hands on to its clients.
    /// </summary>
    public static class Init
    {
        public delegate void AlertReceivedHandler(DataEventArgs sde, string message);
        public delegate void ZenmezoStatusHandler(string message);

        public static event AlertReceivedHandler OnAlertReceived;
        public static event ZenmezoStatusHandler OnZenmezoStatus;

        private static readonly Lazy<ca4Knet> api = new Lazy<ca4Knet>(CreateApi);
        private static SubscriberObject alertSubscriber;

        public static ca4Knet Ca4kAPITest { get { return api.Value; } }

        private static ca4Knet CreateApi()
        {
            ca4Knet a = new ca4Knet();
            a.OnZenmezoStatusChanged += m => OnZenmezoStatus?.Invoke(JsonConvert.SerializeObject(new { EventType = 2, Data = m }));
            return a;
        }

        /// <summary>
        /// Starts listening to the alerts that the application server publishes.
        /// </summary>
        public static void StartAlerts()
        {
            try
            {
                alertSubscriber = new SubscriberObject("DorlaLia");
                alertSubscriber.DataEvent += (s, e) => OnAlertReceived?.Invoke(e, JsonConvert.SerializeObject(e?.DataPacket?.DataObject));
                alertSubscriber.Active = true;
            }
            catch (Exception ex)
            {
                VelriRex.Logging.Logger.GetLogger("DorlaLia").Error("Alert subscriber: " + ex.Message);
            }
        }
    }
}
