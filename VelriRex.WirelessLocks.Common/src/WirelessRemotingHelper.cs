/*
 * Publishes WirelessStat over .NET Remoting on a TCP channel whose port depends on the cluster id.
 * SetupRemoting builds the channel properties and server formatter, registers the channel, then
 * exposes WirelessStat both as a client-activated type and as one shared singleton.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Messaging;

namespace VelriRex.WirelessLocks.Common
{
    /// <summary>
    /// Exposes the Wireless Status object over remoting
    /// </summary>
    public class WirelessRemotingHelper
    {
        WirelessStat wlstat;
        TcpChannel remoteChan;

        /// <summary>
        /// Setting up Remoting 
        /// </summary>
        /// <param name="pCluster">Cluster Server Id</param>
        public void SetupRemoting(int pCluster)
        {
            wlstat = new WirelessStat();

            // Each cluster server gets its own port, e.g. cluster 3 listens on 5603.
            int port = 5600 + pCluster; ;
            IDictionary rempoprop = new Hashtable(); 
            rempoprop["port"] = port;
            rempoprop["name"] = "WLStatusRemoting";
            rempoprop["secure"] = true;

            // The Low filter level limits which types incoming binary-formatted calls may
            // deserialize.
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;

            remoteChan = new TcpChannel(rempoprop,null, serverProvider);
            ChannelServices.RegisterChannel(remoteChan,true);
            
            // Set before the type registrations, so client-activated objects are reached under
            // this application name.
            RemotingConfiguration.ApplicationName = "WLREMOTING";
            RemotingConfiguration.RegisterActivatedServiceType(typeof(WirelessStat));
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(WirelessStat), "WirelessStat", WellKnownObjectMode.Singleton);
        }
    }
}
