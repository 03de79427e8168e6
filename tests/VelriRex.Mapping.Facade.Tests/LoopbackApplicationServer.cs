using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization.Formatters;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Mapping.Facade.Tests
{
    /// <summary>
    /// Test helper: an application server on a loopback port, published where ClientData looks for it
    /// (tcp://host:port/CardAccess/Mbl). Each test scripts the IMainBusinessLayer calls it expects;
    /// every call is recorded with its arguments, and an unscripted call fails on the client side.
    /// </summary>
    public sealed class LoopbackApplicationServer : RealProxy, IRemotingTypeInfo
    {
        public readonly Dictionary<string, Func<object[], object>> Replies = new Dictionary<string, Func<object[], object>>();
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        public LoopbackApplicationServer() : base(typeof(MarshalByRefObject))
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            IDictionary props = new Hashtable();
            props["port"] = port;
            ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(),
                new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
            RemotingServices.Marshal((MarshalByRefObject)GetTransparentProxy(), "CardAccess/Mbl", typeof(IMainBusinessLayer));

            ClientData.Settings.BusinessServerPort = port;
            ClientData.AccessModule = typeof(LoopbackApplicationServer).Assembly;
            Replies["CanAcceptConnectionFromAppType"] = a => true;
            Replies["IsServerConnected"] = a => true;
        }

        public object[] LastCall(string method)
        {
            lock (Calls)
                return Calls.FindLast(c => c.Key == method).Value;
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return true;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            if (call.MethodBase.DeclaringType != typeof(IMainBusinessLayer))
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            object[] args = (object[])call.Args.Clone();
            lock (Calls)
                Calls.Add(new KeyValuePair<string, object[]>(call.MethodName, args));
            Func<object[], object> reply;
            if (!Replies.TryGetValue(call.MethodName, out reply))
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            try
            {
                return new ReturnMessage(reply(args), args, args.Length, call.LogicalCallContext, call);
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex, call);
            }
        }
    }
}
