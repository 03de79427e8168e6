using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using CardAccess.Settings;
using ClienComponent;

namespace CentralMessagingServer
{
    /// <summary>
    /// Start of the central messaging server as a console process: hosts MySubscriptionService on the
    /// bindings that BindingProvider gives for the settings, then joins the other CMS servers.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            OtherCmsHelper.OnStatusMessageHandler += (sender, message) => Console.WriteLine(message);
            CardAccessSettings Settings = new CardAccessSettings();
            Settings.LoadEsfFile();
            Open("net.tcp://localhost:" + Settings.MessagingTCPPort, BindingProvider.GetNetTcpBinding);
            Open("net.pipe://localhost/" + Settings.MessagingNETPIPEPort, BindingProvider.GetNetNamedPipeBinding);
            OtherCmsHelper.Connect();
            Thread.Sleep(Timeout.Infinite);
        }

        static void Open(string address, Func<ServiceHost, Binding> binding)
        {
            ServiceHost host = new ServiceHost(typeof(MySubscriptionService), new Uri(address));
            try
            {
                host.AddServiceEndpoint(typeof(IMySubscriptionService), binding(host), "");
                host.Open();
                Console.WriteLine("Listening on " + address);
            }
            catch (Exception ex)
            {
                host.Abort();
                Console.WriteLine(address + " not opened: " + ex.Message);
            }
        }
    }
}
