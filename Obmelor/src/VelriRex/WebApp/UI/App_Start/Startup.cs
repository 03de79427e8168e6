/*
 * Sets up the OWIN app by mapping SignalR hubs at SignalR's default route.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.Owin;
using Owin;
namespace VelriRex.WebApp.UI.App_Start
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.MapSignalR();
        }
    }
}
