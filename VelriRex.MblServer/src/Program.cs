using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using CardAccess.Settings;
using VelriRex.BL.ServerDataHandler;
using VelriRex.Messaging;

namespace VelriRex.MblServer
{
    /// <summary>
    /// The application server: the business layer (ServerDatabaseHandler with its query catalogue)
    /// at tcp://host:BusinessServerPort/CardAccess/Mbl, and the messaging publisher at
    /// ipc://VelriRex/RemoteObj with its message server (the central messaging servers of the
    /// settings). Runs until Ctrl+C.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var settings = new CardAccessSettings();
            settings.LoadEsfFile();
            Start(settings.BusinessServerPort);
            Console.WriteLine("Application server at tcp://{0}:{1}/CardAccess/Mbl (Ctrl+C stops)", settings.BusinessServerHost, settings.BusinessServerPort);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            PublisherObject.Instance.CleanUpBeforeClose();
        }

        /// <summary>
        /// Registers the channels (full type filter, so clients can hand in their callback objects)
        /// and the two objects; returns the business layer.
        /// </summary>
        public static ServerDatabaseHandler Start(int port)
        {
            ChannelServices.RegisterChannel(new TcpChannel(new Hashtable { ["name"] = "tcp", ["port"] = port }, new BinaryClientFormatterSinkProvider(),
                new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
            ChannelServices.RegisterChannel(new IpcChannel(new Hashtable { ["portName"] = "VelriRex" }, new BinaryClientFormatterSinkProvider(),
                new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
            var mbl = new ServerDatabaseHandler(true);
            mbl.SetXmlFileName(ServerDatabaseHandler.XmlFileName, ServerDatabaseHandler.XmlFileName);
            RemotingServices.Marshal(mbl, "CardAccess/Mbl");
            RemotingServices.Marshal(PublisherObject.Instance, "RemoteObj");
            // The publisher's class keeps the default lease, which ends after five idle minutes: a sponsor renews it.
            new ClientSponsor(TimeSpan.FromMinutes(5)).Register(PublisherObject.Instance);
            var messageServer = ServerLoader.LoadServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObmelorBroadcaster.dll")) as DortelorMessageServer;
            if (messageServer != null) PublisherObject.Instance.AddServer(messageServer);
            PublisherObject.Instance.ConnectToServers();
            return mbl;
        }
    }
}
