using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization.Formatters;
using System.Threading.Tasks;
using CardAccess.Settings;
using VelriRex.KnownObjects;
using Xunit;

namespace VelriRex.BL.ClientDataHandler.Tests
{
    public class ClientDataConnectionTests
    {
        [Fact]
        public void WithNoApplicationServerClientDataFailsWithItsConnectionMessage()
        {
            // The shipped settings, pointed at a port of this machine where no application server listens.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            CardAccessSettings settings = new CardAccessSettings();
            settings.LoadEsfFile();
            settings.BusinessServerPort = port;
            settings.SaveEsfFile();

            // A module that is not the product's own never gets as far as the server.
            ClientData.AccessModule = new[] { "Other.Module", "", "", "", "" };
            Assert.False(ClientData.EnsureConnectionSetup());
            Assert.Equal(0, ClientData.LastErrorCode);

            ClientData.AccessModule = typeof(ClientDataConnectionTests).Assembly;
            Assert.False(ClientData.EnsureConnectionSetup());
            Assert.Equal(101, ClientData.LastErrorCode);
            ClientData.MBLConnectionException error = Assert.Throws<ClientData.MBLConnectionException>(() => ClientData.GetRegCultureValue());
            Assert.EndsWith(":" + port, error.Message);
        }

        /// <summary>An application server on a loopback port that answers the calls each test scripts.</summary>
        private sealed class ScriptedServer : RealProxy, IRemotingTypeInfo
        {
            public static readonly ScriptedServer Instance = new ScriptedServer();
            public readonly Dictionary<string, Func<object[], object>> Replies = new Dictionary<string, Func<object[], object>>();
            public readonly int Port;

            private ScriptedServer() : base(typeof(MarshalByRefObject))
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                IDictionary props = new Hashtable();
                props["port"] = Port;
                ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(),
                    new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }), false);
                RemotingServices.Marshal((MarshalByRefObject)GetTransparentProxy(), "CardAccess/Mbl", typeof(IMainBusinessLayer));
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o) { return true; }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object[] args = (object[])call.Args.Clone();
                Func<object[], object> reply;
                if (call.MethodBase.DeclaringType != typeof(IMainBusinessLayer) || !Replies.TryGetValue(call.MethodName, out reply))
                    return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
                try { return new ReturnMessage(reply(args), args, args.Length, call.LogicalCallContext, call); }
                catch (Exception ex) { return new ReturnMessage(ex, call); }
            }
        }

        /// <summary>Runs a case against the scripted server, then leaves ClientData unconnected, its module unchecked and the settings file unread.</summary>
        private static void OnScriptedServer(Action<ScriptedServer> run)
        {
            ScriptedServer server = ScriptedServer.Instance;
            server.Replies.Clear();
            server.Replies["CanAcceptConnectionFromAppType"] = a => true;
            server.Replies["IsServerConnected"] = a => true;
            ClientData.Settings.BusinessServerPort = server.Port;
            ClientData.AccessModule = typeof(ClientDataConnectionTests).Assembly;
            try
            {
                run(server);
            }
            finally
            {
                ClientData.CurrentOperator = null;
                ClientData.LastErrorCode = 0;
                foreach (string field in new[] { "bConnectionSetup", "_moduleAccessValidated", "config" })
                {
                    FieldInfo f = typeof(ClientData).GetField(field, BindingFlags.NonPublic | BindingFlags.Static);
                    f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : null);
                }
            }
        }

        [Fact]
        public void AnApplicationServerThatRefusesThisClientEndsTheConnectionAttempt()
        {
            OnScriptedServer(server =>
            {
                server.Replies["CanAcceptConnectionFromAppType"] = a => false;
                Task<bool> attempt = Task.Run(() => ClientData.EnsureConnectionSetup(true));
                Assert.True(attempt.Wait(20000));
                Assert.False(attempt.Result);
            });
        }

        [Fact]
        public void OperatorSettingsAreReadWhenTheSystemSettingsHaveNoRow()
        {
            OnScriptedServer(server =>
            {
                DataSet operatorRow = new DataSet();
                operatorRow.Tables.Add("OperatorSettings").Columns.Add("UIViewStyle", typeof(int));
                operatorRow.Tables[0].Rows.Add(2);
                server.Replies["GetResultSet"] = a => (string)a[0] == "operatorsettings" ? operatorRow : new DataSet();
                ClientData.CurrentOperator = new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "Desk", "Operator", "deskop",
                    new Collection<string>(), new Collection<string>(), ThreatLevel.Low, false, "secret", false, false,
                    ClientAppDisplayType.Legacy, 0, 15, 0, true, false, 0, 0, DateTime.MinValue);
                Assert.True(ClientData.EnsureConnectionSetup());
                Assert.Null(ClientData.SystemSettings());
                // the first call loads them; every later call checks them against the system settings' company
                Assert.Equal(2, ClientData.OperatorSettings().UIViewStyle);
                Assert.Equal(2, ClientData.OperatorSettings().UIViewStyle);
            });
        }

        [Fact]
        public void ASaveThatFailsAtTheServerCallIsReportedAsAnError()
        {
            OnScriptedServer(server =>
            {
                server.Replies["SetData"] = a => { throw new InvalidOperationException("connection dropped"); };
                Assert.True(ClientData.EnsureConnectionSetup());
                Assert.Equal("connection dropped", ClientData.SetData(new BusinessLayerDataClass()));
            });
        }

        [Fact]
        public void ACallBackForAllPanelsAsksTheServerForAllPanels()
        {
            OnScriptedServer(server =>
            {
                object sendToAllPanels = null;
                server.Replies["InvokeZenmezoCallBack"] = a => { sendToAllPanels = a[a.Length - 1]; return null; };
                Assert.True(ClientData.EnsureConnectionSetup());
                Assert.Null(ClientData.InvokeZenmezoCallBack(3, true, KnownConstants.AccessGroupEdit, -1, true));
                Assert.Equal(true, sendToAllPanels);
            });
        }

        [Fact]
        public void AnExpirationDateForAPanelWithNoZoneComesBackUnconverted()
        {
            OnScriptedServer(server =>
            {
                server.Replies["GetPanelZoneDS"] = a => new DataSet();
                DateTime expires = new DateTime(2031, 5, 1, 17, 0, 0);
                Assert.True(ClientData.EnsureConnectionSetup());
                Assert.Equal(expires, ClientData.GetEDateUTC(expires, 3));
            });
        }
    }
}
