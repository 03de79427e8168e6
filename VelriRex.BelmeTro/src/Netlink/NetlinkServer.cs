using System;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using System.Data;

namespace VelriRex.BelmeTro.Netlink
{
	/// <summary>
	/// Accepts inbound panel connections and hands each one to ClientHandler, which reports back
	/// through the two handle methods.
	/// </summary>
	public class NetlinkServer
	{
        public delegate void TnlRealTimeMessageEvent(byte[] pnlNetworkID, byte aEvent, byte aPrimaryDesc, byte aSecondaryDesc, string aSocketAddress);
		public delegate void TnlStatusMessageEvent(string aSocketAddress, string aMessage);
        Socket listenSock;
        #region Private Members
		/// <summary>
		/// Default port; change it before StartListening, because it is read only when the socket
		/// is bound.
		/// </summary>
		protected int fListenPort = 5003;
		
        protected TnlRealTimeMessageEvent fOnRealTimeMessageEvent;
        protected TnlStatusMessageEvent fOnStatusEvent;
        #endregion Private Members

        public TnlRealTimeMessageEvent OnRealTimeMessageEvent
        {
            get { return fOnRealTimeMessageEvent; }
            set { fOnRealTimeMessageEvent = value; }
        }

        public TnlStatusMessageEvent OnStatusEvent
        {
            get { return fOnStatusEvent; }
            set { fOnStatusEvent = value; }
        }

        public int ListenPort
        {
            get { return fListenPort; }
            set { fListenPort = value; }
        } 
		
        public void StartListening()
        {
            // A background thread, so the database lookup and bind do not block the caller or keep
            // the process alive.
            Thread thread = new Thread(StartListeningAsynchronously);
            thread.IsBackground = true;
            thread.Name = "NetLinkServer StartListening";
            thread.Start();
        }

		private void StartListeningAsynchronously()
        {
            string ipAddress = string.Empty;

            // Get IP address for port system
            QueryParamList parm = new QueryParamList();
            parm.AddParam("pollingUNCName", ClientData.WorkStationName);
            string sql = "select pollingIPAddress from telratixWorkstations where pollingUNCName=@pollingUNCName";
            DataSet ds = ClientData.SqlQuery(sql, parm);
            
            // With no row for this workstation the address stays empty, Parse throws, and the
            // server reports the error through the status event and never listens.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                ipAddress = ds.Tables[0].Rows[0]["pollingIPAddress"].ToString();

            //---listen at the specified IP and port no for Telratix Netlink Emscenario---
            try
            {
                IPAddress localAdd = IPAddress.Parse(ipAddress.ToString());
                listenSock = new Socket(localAdd.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                listenSock.Bind(new IPEndPoint(localAdd, ListenPort));
                // The backlog allows up to 100 pending connections.
                listenSock.Listen(100);
                listenSock.BeginAccept(new AsyncCallback(OnConnectRequest), listenSock);
            }
            catch (Exception ex)
            {
                if (listenSock != null)
                    listenSock.Close();
                handleStatusEvent(ipAddress, ex.Message);
            }
        }

        private void OnConnectRequest(IAsyncResult result)
        {
            Socket listenSock = (Socket)result.AsyncState;
            
	            // Accept is armed again after each client is handed off, so only one accept is
	            // pending at a time. An exception from EndAccept or the handler is reported and
	            // accept is armed again.
            try
            {
                new ClientHandler(listenSock.EndAccept(result), this);
            }
            catch (Exception ex)
            {
                handleStatusEvent(string.Empty, ex.Message);
            }
            //Wait for the next request from another client
            listenSock.BeginAccept(new AsyncCallback(OnConnectRequest), listenSock);
        }

        public void handleRealtimeEvent(byte[] pnlNetworkID, byte aEvent, byte aPrimaryDesc, byte aSecondaryDesc, string aSocketAddress)
        {
            // Events are raised on the socket callback thread.
            if (fOnRealTimeMessageEvent != null)
                fOnRealTimeMessageEvent(pnlNetworkID, aEvent, aPrimaryDesc, aSecondaryDesc, aSocketAddress);
        }

        public void handleStatusEvent(string aSocketAddress, string aMessage)
        {
            if (fOnStatusEvent != null)
                fOnStatusEvent(aSocketAddress, aMessage);
        }
	}
}
