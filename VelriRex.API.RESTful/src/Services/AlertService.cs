using System.Data;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;

namespace VelriRex.API.RESTful.Services
{
    /// <summary>
    /// Hands each event that the API receives on to the clients of the alert hub.
    /// </summary>
    public static class AlertService
    {
        public static void Api_OnEventReceived(DataTable dt)
        {
            GlobalHost.ConnectionManager.GetHubContext<AlertHubService>().Clients.All.alertReceived(JsonConvert.SerializeObject(dt));
        }
    }

    /// <summary>
    /// The hub that REST clients join (Connect) to receive alerts (alertReceived).
    /// </summary>
    [HubName("alertHubService")]
    public class AlertHubService : Hub
    {
        public void Connect()
        {
            Clients.Caller.alertReceived(JsonConvert.SerializeObject(new { Connected = Context.ConnectionId }));
        }
    }
}
