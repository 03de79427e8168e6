/*
 * Talks to one gateway over TCP. Each request is built by the protocol helpers around the security
 * code and gets a checksum appended before it goes to SendData2. SendData2 opens a new socket for
 * every call, sends the crypto helper's random number and then the encrypted packet, and reads
 * replies through GetNextGatewayResponse according to the chosen SendDataWait mode. Higher-level
 * operations (configuration writes, reset, status requests and firmware download) build their
 * packets and act on the returned GatewayResponse. Progress text goes out through the debug event
 * unless _suppressLog is set. Shared flags such as CancelDiscovery, EscapeSent and hasRepeaters
 * change how replies are waited for and classified.
 */
using VelriRex.InfoLogger;
using VelriRex.Utility.Common;
using Telratix.AES;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace VelriRex.SDCFinder
{
	/// <summary>
	/// Holds one gateway's address, port, security code and optional AES key; every method below
	/// reaches the device through these fields.
	/// </summary>
	public class GatewayComm
	{
		#region Variables

		/// <summary>
		/// Persistent socket opened by Connect and read by ReceiveCallback; SendData2 does not use
		/// it and opens its own socket for each request instead.
		/// </summary>
		private Socket _gatewaySocket = null;
		/// <summary>
		/// ACK_TIMEOUT bounds the first reply in most wait modes, ACKNACK_TIMEOUT bounds each wait
		/// for the second reply in AckNack mode, and DEFAULT_TIMEOUT is used for waits after a Busy
		/// reply and as the default caller timeout.
		/// </summary>
		public static readonly TimeSpan
			ACKNACK_TIMEOUT = TimeSpan.FromSeconds(60),
			 ACK_TIMEOUT = TimeSpan.FromSeconds(30),
			DEFAULT_TIMEOUT = TimeSpan.FromSeconds(60),
			DISCOVERY_TIMEOUT = TimeSpan.FromMinutes(2);
		/// <summary>
		/// Milliseconds passed to WaitOne when connecting in SendData2, so a connect attempt gives
		/// up after 5 seconds.
		/// </summary>
		private const int ASYN_SOCKET_TIMEOUT = 5000;
		public const int MAX_RETRY_COUNT = 5;


		/// <summary>
		/// Receive buffer for ReceiveCallback; it is shrunk to the received count for decoding and
		/// then restored to ReceiveBufferSize before the next receive.
		/// </summary>
		private byte[] _buffer;
		public byte CurrentCommand;
		/// <summary>
		/// When non-empty, copied into the crypto helper's CypherKey before each send; null or
		/// empty leaves the helper's own key in place.
		/// </summary>
		public string AesKey = null;

		/// <summary>
		/// Handlers run synchronously on whatever thread logs the message, including the background
		/// task started by SendFirmware.
		/// </summary>
		public delegate void DebugMessageCallbackEventHandler(object sender, string e);
		public event DebugMessageCallbackEventHandler OnNotifyDebugMessage;

		public string MACAddress { get; private set; }
		public PanelDevice device;

		private IPAddress _remoteIP;
		private int _remotePort;

		/// <summary>
		/// Copied as the first 6 bytes of the configuration payload and placed in every request
		/// header through MakeGenericSecurityPacket.
		/// </summary>
		public byte[] SecurityCode;
		/// <summary>
		/// Six zero bytes, used for a reset configuration and as the fallback code when the gateway
		/// answers SecurityCodeFail.
		/// </summary>
		public byte[] BLANK_SECURITY_CODE = new byte[6];
		private string FirmwareVersion;
		/// <summary>
		/// Once an escape command has gone out during a wait, GATEWAY_BUSY replies are reported as
		/// Ack instead of Busy.
		/// </summary>
		private bool EscapeSent = false;

		/// <summary>
		/// When true, a Busy reply is re-polled every 100 ms until something other than Busy
		/// arrives; when false, only one extra read follows a Busy.
		/// </summary>
		private bool hasRepeaters = false;
		/// <summary>
		/// Polled inside the GetNextGatewayResponse wait loop; setting it makes the next wait send
		/// an escape command and clear the flag.
		/// </summary>
		private bool CancelDiscovery = false;
		/// <summary>
		/// Refreshed after each SendData2 call that leaves its retry loop.
		/// </summary>
		private DateTime _lastTransferTimestamp = DateTime.Now;

		#endregion

		private bool IsEventTurnedOff = false;
		/// <summary>
		/// Only stores the endpoint and credentials; no connection is made until Connect or
		/// SendData2 runs.
		/// </summary>
		public GatewayComm(string macAddress, IPAddress remoteIp, int remotePort, byte[] securityCode)
		{
			_remoteIP = remoteIp;
			_remotePort = remotePort;
			SecurityCode = securityCode;
			MACAddress = macAddress;
		}

		private void NotifyDebugMessage(string message)
		{
			OnNotifyDebugMessage?.Invoke(this, message);
		}
		/// <summary>
		/// Returns false on any connect error, after shutting down and closing the partly created
		/// socket so it is not left open.
		/// </summary>
		public bool Connect()
		{
			try
			{
				_gatewaySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				_gatewaySocket.Connect(_remoteIP, _remotePort);
				NotifyDebugMessage("Connected.");

				return true;
			}
			catch (Exception ex)
			{
				NotifyDebugMessage(ex.Message);
				if (_gatewaySocket != null)
				{
					if (_gatewaySocket.Connected)
						_gatewaySocket.Shutdown(SocketShutdown.Both);
					_gatewaySocket.Close();
				}
				return false;
			}
		}

		/// <summary>
		/// Completes one asynchronous receive on _gatewaySocket, logs the bytes as ASCII and starts
		/// the next receive. An exception is logged and issues no new BeginReceive, so the chain of
		/// receives stops there.
		/// </summary>
		private void ReceiveCallback(IAsyncResult AR)
		{
			try
			{
				int received = _gatewaySocket.EndReceive(AR);
				// Shrinking to the received count makes GetString decode only real data; for
				// example, 12 bytes into an 8192-byte buffer give a 12-character string.
				Array.Resize(ref _buffer, received);
				string _recieveddata = Encoding.ASCII.GetString(_buffer);
				NotifyDebugMessage(_recieveddata);
				Array.Resize(ref _buffer, _gatewaySocket.ReceiveBufferSize);
				_gatewaySocket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
			}
			catch (Exception exception)
			{
				NotifyDebugMessage(exception.Message);
			}
		}

		/// <summary>
		/// Sends the event on/off command with the single-Ack overload (ACK_TIMEOUT). The switch
		/// does not change the response, so the caller gets exactly what SendData2 returned.
		/// </summary>
		internal GatewayResponse TurnOffOnEvents(bool Off)
		{
			byte[] pkt = GatewayProtocolHelper.MakeGenericSecurityPacket((byte)GatewayCommandID.TurnOffOnEvents, 14, SecurityCode);
			// Byte 11 carries the flag: 0 when Off is true, 1 otherwise.
			pkt[11] = Off ? (byte)0 : (byte)1;
			// The checksum is appended after byte 11 is set, so it covers the flag.
			ProtocolHelper.AppendChecksum(ref pkt);

			GatewayResponse response = SendData2(pkt);
			switch (response)
			{
				case GatewayResponse.Ack:
					{
						break;
					}
				case GatewayResponse.Nack:
					{
						break;
					}
				case GatewayResponse.Busy:
					{
						break;
					}
				case GatewayResponse.Fail:
					{
						break;
					}
				case GatewayResponse.SecurityCodeFail:
					{
						break;
					}
				case GatewayResponse.NetworkFail:
					{
						break;
					}
			}
			return response;
		}

		/// <summary>
		/// Writes a payload built with the blank security code and isReset left true, so channel,
		/// sync words and bytes 9 to 11 are all zero. Both Ack and Data count as accepted.
		/// </summary>
		public bool ResetGateway()
		{
			try
			{

				byte[] gatewayConfigPayload = GetGatewayConfigPayload(BLANK_SECURITY_CODE);
				GatewayResponse response = WriteGatewayConfig(gatewayConfigPayload);
				return response == GatewayResponse.Ack || response == GatewayResponse.Data;
			}
			catch (Exception ex)
			{
				NotifyDebugMessage($"MAC: {MACAddress} ResetGateway() Error: {ex}");
			}
			// Reached only when the write throws.
			return false;
		}

		/// <summary>
		/// Writes a configuration with the security code, a random channel and new sync words to the gateway.
		/// Returns true only when the gateway accepts the write; errors are reported as debug messages.
		/// </summary>
		public bool ConfigGateway()
		{
			try
			{
				// generate Aes Sync Workd

				GatewayProtocolHelper.CreateSyncWord(out byte syncWord1, out byte syncWord2);
				// Random.Next's upper bound is exclusive, so the channel is drawn from 1 to 48.
				Random rand = new Random();
				var channel = (byte)rand.Next(1, 49);

				// isReset false makes the payload carry the channel, the sync words and the fixed
				// bytes 9 to 11 instead of zeros.
				byte[] gatewayConfigPayload = GetGatewayConfigPayload(SecurityCode, false, channel, syncWord1, syncWord2);
				GatewayResponse response = WriteGatewayConfig(gatewayConfigPayload);
				return response == GatewayResponse.Ack || response == GatewayResponse.Data;
			}
			catch (Exception ex)
			{
				NotifyDebugMessage($"MAC: {MACAddress} ResetGateway() Error: {ex}");
			}
			// Reached only when the write throws.
			return false;
		}

		/// <summary>
		/// The out values start as GatewayBusy, {0,0} and false, and keep those values unless a
		/// Data reply of at least 14 bytes arrives.
		/// </summary>
		GatewayResponse RequestGatewayStatus(out GatewayStatus status, out byte[] firmwareVersion, out bool isDefaultStatus)
		{

			TurnOffEvents();
			status = GatewayStatus.GatewayBusy;

			isDefaultStatus = false;
			firmwareVersion = new byte[2] { 0, 0 };

			// Sent in Data mode with DEFAULT_TIMEOUT, through the overload with an out result.
			byte[] pkt = GatewayProtocolHelper.MakeGenericSecurityPacket((byte)GatewayCommandID.GatewayStatus, 13, this.SecurityCode);

			ProtocolHelper.AppendChecksum(ref pkt);

			byte[] rslt;
			GatewayResponse response = SendData2(pkt, out rslt);

			switch (response)
			{
				case GatewayResponse.Ack:
					{
						break;
					}
				case GatewayResponse.Nack:
					{
						break;
					}
				case GatewayResponse.Busy:
					{
						break;
					}
				case GatewayResponse.Fail:
					{
						break;
					}
				case GatewayResponse.Data:
					{
						// Reply layout used here: byte 11 is the status and bytes 12 and 13 the
						// firmware version. isDefaultStatus is true only when bytes 3 to 8 are all
						// zero; for example, 00 00 00 00 00 00 gives true and any non-zero byte
						// gives false.
						if (rslt.Length >= 14)
						{
							status = (GatewayStatus)rslt[11];
							firmwareVersion[0] = rslt[12];
							firmwareVersion[1] = rslt[13];
							isDefaultStatus = ((rslt[3] | rslt[4] | rslt[5] | rslt[6] | rslt[7] | rslt[8]) == 0);

						}
						break;
					}
				case GatewayResponse.SecurityCodeFail:
					{
						break;
					}
				case GatewayResponse.NetworkFail:
					{
						break;
					}
			}

			TurnOffEvents();
			return response;
		}

		/// <summary>
		/// Without an out result the wait is SendDataWait.None with ACK_TIMEOUT; the out overload
		/// waits for Data with DEFAULT_TIMEOUT, and the wait-mode overload uses DEFAULT_TIMEOUT.
		/// </summary>
		public GatewayResponse SendData2(byte[] pkt)
		{
			return SendData2(pkt, SendDataWait.None, ACK_TIMEOUT, out _);
		}
		public GatewayResponse SendData2(byte[] pkt, out byte[] rslt)
		{
			return SendData2(pkt, SendDataWait.Data, DEFAULT_TIMEOUT, out rslt);
		}
		public GatewayResponse SendData2(byte[] pkt, SendDataWait waitForData)
		{
			return SendData2(pkt, waitForData, DEFAULT_TIMEOUT, out _);
		}
		/// <summary>
		/// Core exchange. It takes a crypto helper, connects a fresh socket, sends the random
		/// number and then the encrypted packet, waits for replies in the requested mode and closes
		/// the socket. It returns NetworkFail when connecting or sending fails, Fail on an
		/// unexpected exception, and otherwise the last classified reply, with the reply packet in
		/// rslt.
		/// </summary>
		public GatewayResponse SendData2(byte[] pkt, SendDataWait waitForData, TimeSpan timeout, out byte[] rslt)
		{
			try
			{
				rslt = null;

				GatewayResponse ret = GatewayResponse.Fail;

				Socket socket = null;
				// The same helper instance decrypts the replies later in this call, so encryption
				// and decryption share one key state.
				CryptoHelper crypto = CryptoHelper.PopCryptoHelper();
				if (!string.IsNullOrEmpty(AesKey))
					crypto.CypherKey = AesKey;
				byte[] pktRandomNumber = crypto.RandomNumber;
				// Sometimes the MakeExtendedPacket() will exceed the length of original packet when using escape to make new data.
				byte[] pktEncrypted = crypto.EncryptData(pkt);

				// A length mismatch stops the call before any connection is made.
				if (pktEncrypted.Length != pkt.Length)
				{
					WriteOutPut($"MAC: {MACAddress} - Unable to send Data,encrypted packet lenght does not match original packet length.");
					return GatewayResponse.Fail;
				}

				bool hasSocketConnected = false;

				WriteOutPut($"MAC: {MACAddress} - Connect request to {_remoteIP.ToString()} for {GetFunctionName(pkt)}.");
				// Both retry loops run a single pass. The break after the wait switch leaves the
				// outer loop, so the timestamp and socket close below still run.
				for (int iretryCount = 0; iretryCount < 1; iretryCount++)
				{
					// connect then send data otherwise return fail.
					try
					{
						for (int retryConnected = 0; retryConnected < 1; retryConnected++)
						{
							WriteOutPut($"MAC: {MACAddress} - Connecting to {_remoteIP.ToString()} attempt {(retryConnected + 1)}  Please wait...");
							try
							{
								socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
								// BeginConnect with a timed WaitOne limits the attempt to
								// ASYN_SOCKET_TIMEOUT. EndConnect throws if the connect failed,
								// and that is caught just below.
								IAsyncResult aSyncConnect = socket.BeginConnect(_remoteIP, _remotePort, null, null);
								hasSocketConnected = aSyncConnect.AsyncWaitHandle.WaitOne(ASYN_SOCKET_TIMEOUT);

								if (hasSocketConnected)
								{
									socket.EndConnect(aSyncConnect);
									if (socket.Connected)
									{
										break;
									}
								}
								else
								{
									WriteOutPut($"MAC: {MACAddress} - SOCKET error 101 : can't connect to {_remoteIP.ToString()}.");
									CloseSocket(socket);
								}
							}
							catch (Exception ex)
							{
								WriteOutPut($"MAC: {MACAddress} - SOCKET error 102 : {ex.Message}");
								CloseSocket(socket);
								hasSocketConnected = false;
							}
						}

						if (!hasSocketConnected)
						{
							WriteOutPut($"MAC: {MACAddress} - SOCKET connection failed to {_remoteIP.ToString()}.");
							return GatewayResponse.NetworkFail;
						}

						// The random number goes out unencrypted and ahead of the encrypted
						// packet.
						socket.Send(pktRandomNumber);

						int bytesSent = 0, bytesToSend = 0;
						SocketError socketCode = SocketError.Success;

						// Packets over 2000 bytes, such as firmware, are logged with a placeholder
						// instead of a hex dump.
						string bytesString = (pkt.Length > 2000) ? " ******* Too many bytes to display ...  *********** " : GatewayProtocolHelper.BytesToSpacedHexStr(pkt);
						WriteOutPut(
						$"MAC: {MACAddress} - \n\n   - - - - - - >>   SendData2 = {GetFunctionName(pkt)} : Len {pkt.Length} : {bytesString}\n");

						// Sends in chunks of at most 2048 bytes; a 5000-byte packet goes out as
						// 2048, 2048 and 904. An error code from one chunk is seen on the next
						// pass, which closes the socket and returns NetworkFail.
						while (bytesSent < pktEncrypted.Length)
						{
							if (socketCode == SocketError.Success)
							{
								bytesToSend = Math.Min(2048, pktEncrypted.Length - bytesSent);
								socket.Send(pktEncrypted, bytesSent, bytesToSend, SocketFlags.None, out socketCode);
								bytesSent += bytesToSend;
							}
							else
							{
								//If it fails once, no need to continue.  Exit the function with failure result.
								CloseSocket(socket);
								WriteOutPut($"MAC: {MACAddress} - Send data failed to {_remoteIP.ToString()}");
								return GatewayResponse.NetworkFail;
							}
						}
						WriteOutPut($"MAC: {MACAddress} - Data Sent to {_remoteIP.ToString()} success");

						switch (waitForData)
						{
							case SendDataWait.None:
							case SendDataWait.OneAck:
								WriteOutPut($"MAC: {MACAddress} - Data: wait for Ack.");
								// None uses the caller's timeout and OneAck uses ACK_TIMEOUT. A
								// Busy reply is re-read after 100 ms sleeps, repeating only while
								// hasRepeaters is true.
								ret = GetNextGatewayResponse(socket, crypto, waitForData == SendDataWait.None ? timeout : ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
								if (ret == GatewayResponse.Busy)
								{
									do
									{
										Thread.Sleep(100);
										ret = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
									} while (ret == GatewayResponse.Busy && hasRepeaters);
									WriteOutPut($"MAC: {MACAddress} - Received after Busy {ret.ToString()}");
								}
								// Ack we asked for
								WriteOutPut($"MAC: {MACAddress} - Received {ret.ToString()}");
								break;
							// Data mode first re-reads for as long as the reply is Busy, whatever
							// hasRepeaters is, then looks for the Data packet.
							case SendDataWait.Data:
								WriteOutPut($"MAC: {MACAddress} - Data: wait for 1 Ack then Data.");
								int cnt = 0;
								do
								{
									// received busy  see GatewayResponse.Busy below. this is just a loop repeater
									ret = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
								} while (ret == GatewayResponse.Busy);

								if (ret == GatewayResponse.Ack)
								{
									// After the first Ack, up to 5 more Acks are skipped while
									// waiting for Data, each with the caller's timeout, so this
									// can take five times that.
									while (ret == GatewayResponse.Ack && cnt++ < 5)
									{
										// Passing Data as the expected kind means the wait ends
										// early only once 16 bytes are buffered; a shorter reply
										// is read when the timeout runs out. Example: Ack, Ack,
										// Data returns Data after two passes, with rslt holding
										// the packet.
										ret = GetNextGatewayResponse(socket, crypto, timeout, out rslt, GatewayResponse.Data);
									}

									if (ret == GatewayResponse.Ack)
										WriteOutPut($"MAC: {MACAddress} - Ack received.");
									else if (ret == GatewayResponse.Busy)
									{
										do
										{
											Thread.Sleep(100);
											ret = GetNextGatewayResponse(socket, crypto, DEFAULT_TIMEOUT, out rslt, GatewayResponse.Ack);
										} while (ret == GatewayResponse.Busy && hasRepeaters);
									}
								}
								else if (ret == GatewayResponse.Fail)
								{
									WriteOutPut($"MAC: {MACAddress} - Received response {ret.ToString()} from {_remoteIP.ToString()}, even after waiting for {ACK_TIMEOUT} seconds.");
								}

								WriteOutPut($"MAC: {MACAddress} - Received response {ret.ToString()} from {_remoteIP.ToString()}");
								break;
							// The first reply is awaited within ACK_TIMEOUT. Only an Ack goes on
							// to the second wait; any other first reply is returned as is.
							case SendDataWait.AckNack:
								WriteOutPut($"MAC: {MACAddress} - Wait for AckNack");
								// wait for first AckNack
								int i = 0;
								ret = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);

								switch (ret)
								{
									case GatewayResponse.Ack:
										// wait for a second Ack or Nack, stop on Nack, SecurityCodeFail or Fail, loop maximum 5 times
										WriteOutPut($"MAC: {MACAddress} - Ack received. Waiting for 2nd Ack");
										// Setting Fail guarantees that the loop condition is true
										// on entry.
										ret = GatewayResponse.Fail; // to set the stage for loop
										// Up to 5 more reads, each within ACKNACK_TIMEOUT. Nack,
										// SecurityCodeFail and Fail stop at once, Busy is
										// re-polled as above, and an Ack ends the loop.
										while (
											ret != GatewayResponse.Ack &&
											ret != GatewayResponse.Nack &&
											i++ < 5)
										{
											// now wait for a second Ack or Nack
											ret = GetNextGatewayResponse(socket, crypto, ACKNACK_TIMEOUT, out rslt, GatewayResponse.Ack);
											if (ret == GatewayResponse.Nack ||
												ret == GatewayResponse.SecurityCodeFail ||
												ret == GatewayResponse.Fail)
												break;
											if (ret == GatewayResponse.Busy)
											{
												do
												{
													Thread.Sleep(100);
													ret = GetNextGatewayResponse(socket, crypto, DEFAULT_TIMEOUT, out rslt, GatewayResponse.Ack);
												} while (ret == GatewayResponse.Busy && hasRepeaters);
											}
										}

										switch (ret)
										{
											case GatewayResponse.Ack:
												WriteOutPut($"MAC: {MACAddress} - 2nd Ack received");

												break;
											case GatewayResponse.Nack:
												WriteOutPut($"MAC: {MACAddress} - Nack received");
												break;
											case GatewayResponse.Fail:
												WriteOutPut($"MAC: {MACAddress} - Timeout waiting for Ack");
												break;
											default:
												WriteOutPut($"MAC: {MACAddress} - Not sure what received");
												break;
										}
										break;
									default:
										break;
								}
								break;
							default:
								// Any other wait value reads a single reply within ACK_TIMEOUT.
								ret = GetNextGatewayResponse(socket, crypto, ACK_TIMEOUT, out rslt, GatewayResponse.Ack);
								break;
						}
						break;
					}

					catch (Exception ex)
					{
						// may here be basis for some error messaging to user
						string _errorMessage = "Connection error to " + MACAddress;
						// The error is only logged; ret keeps whatever value it had when the
						// exception hit.
						_errorMessage += Environment.NewLine + ex.Message;
						WriteOutPut($"MAC: {MACAddress} - {_errorMessage}");
						break;
					}
				} // end retry count loop

				// Reached on every path out of the retry loop, including the inner catch, which
				// logs the error and returns the default Fail.
				MarkTransferTimestamp();
				CloseSocket(socket);
				return ret;
			}
			catch (Exception ex)
			{
				// Covers errors outside the send and receive block, such as in crypto setup; rslt
				// is nulled so callers never see stale data.
				rslt = null;
				WriteOutPut($"MAC: {MACAddress} - SendData2() Error 104: {ex}");
				return GatewayResponse.Fail;
			}
		}

		/// <summary>
		/// Null sockets are skipped. Shutdown is attempted only on a connected socket, and errors
		/// are logged rather than thrown.
		/// </summary>
		private void CloseSocket(Socket sck)
		{
			try
			{
				WriteOutPut($"MAC: {MACAddress} - CloseSocket : Closing  socket ...");
				if (sck != null)
				{
					if (sck.Connected)
						sck.Shutdown(SocketShutdown.Both);
					sck.Close();
					WriteOutPut($"MAC: {MACAddress} - CloseSocket : Closed");
				}
			}
			catch (Exception ex)
			{
				WriteOutPut($"MAC: {MACAddress} - CloseSocket Error : {ex.Message}");
			}
			finally
			{
				sck = null;
			}
		}

		private void MarkTransferTimestamp()
		{
			_lastTransferTimestamp = DateTime.Now;
		}

		/// <summary>
		/// Decrypts the gateway response packet
		/// </summary>
		/// <param name="socket">The TCP/IP socket the original request was sent out on.</param>
		/// <param name="crypto">The Crypto class instance with the decryption key.</param>
		/// <param name="timeout"></param>
		/// <param name="pkt">The decrypted response packet.</param>
		/// <param name="reversePacketLen">true if the packet length is Little Endian, false if it is Big Endian. No time to make this more intuitive.</param>
		/// <returns>GatewayResponse enum</returns>
		private GatewayResponse GetNextGatewayResponse(Socket socket, CryptoHelper crypto, TimeSpan
			timeout, out byte[] pkt, GatewayResponse isAck, bool reversePacketLen = false)
		{
			// pkt stays null on every failure path that returns before the reply is reassembled.
			pkt = null;
			if (!(socket != null && crypto != null) || !socket.Connected)
			{
				WriteOutPut($"MAC: {MACAddress} - Receive failed. socket not connected.");

				return GatewayResponse.Fail;
			}

			try
			{
				// Polls until the deadline. With Ack expected it stops once 5 bytes are buffered,
				// otherwise once 16 are. It sleeps 20 ms only while fewer than 3 bytes are
				// waiting, so with 3 to 15 bytes buffered it loops without sleeping.
				DateTime dtxTimeout = DateTime.Now.Add(timeout);

				while (dtxTimeout >= DateTime.Now)
				{
					if (CancelDiscovery)
					{
						// The escape command is encrypted with this call's crypto helper and sent
						// on the same socket. The flag is then cleared and EscapeSent is set, so
						// later Busy replies count as Ack.
						byte[] pktcancelDiscovery = GatewayProtocolHelper.MakeDiscoveryEscapeCommand(SecurityCode);
						CryptoHelper cryptocancelDiscovery = CryptoHelper.PopCryptoHelper();
						byte[] randomcancelDiscovery = crypto.RandomNumber;
						byte[] pktEncryptedcancelDiscovery = crypto.EncryptData(pktcancelDiscovery);
						socket.Send(pktEncryptedcancelDiscovery);
						WriteOutPut($"MAC: {MACAddress} - Sending Data: Esc Command.");
						CancelDiscovery = false;
						EscapeSent = true;

					}

					if (isAck == GatewayResponse.Ack && socket.Available >= 5)
					{
						WriteOutPut($"MAC: {MACAddress} - Received . socket available data greater than 3 bytes for Ack.");
						break;
					}
					else if (socket.Available >= 16)
					{
						WriteOutPut($"MAC: {MACAddress} - Received . socket available data greater than 15 bytes.");
						break;
					}
					else if (socket.Available < 3)
						Thread.Sleep(20);

				}
				string remoteIpString = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
				WriteOutPut($"MAC: {MACAddress} - Receiving data from Gateway : {remoteIpString}");

				// available data must be gt 3 ( more than just packet header )
				if (socket.Available < 3)
				{
					WriteOutPut($"MAC: {MACAddress} - Receive failed. socket available data less than 3 bytes.");
					return GatewayResponse.Fail;
				}

				byte[] pktHeaderEncrypted = new byte[3];
				if (socket.Receive(pktHeaderEncrypted) < 3)
				{
					WriteOutPut($"MAC: {MACAddress} - Receive failed. socket received data packet header length less than 3 bytes.");
					return GatewayResponse.Fail;
				}

				// something is here
				byte[] pktHeader = crypto.DecryptData(pktHeaderEncrypted);

				int iLen;
				if (reversePacketLen)
				{
					// Little Endian
					iLen = (pktHeader[2] << 8) + pktHeader[1];
				}
				else
				{
					// Big Endian
					iLen = (pktHeader[1] << 8) + pktHeader[2];
				}

				// Anything below 5 cannot hold the 3-byte header plus a body and is rejected.
				if (iLen < 5)
				{
					WriteOutPut($"MAC: {MACAddress} - Receive failed. data iLen less than 5 bytes.");
					return GatewayResponse.Fail;
				}

				// The deadline restarts for the body, so one call can wait close to twice the
				// timeout.
				dtxTimeout = DateTime.Now.Add(timeout);

				int dataSize = iLen - 3;

				WriteOutPut($"MAC: {MACAddress} - Wating for {dataSize} bytes ( iLen : {iLen} - 3 ) " + $"... from {DateTime.Now.ToLongTimeString()}  to  {dtxTimeout.ToLongTimeString()}");

				while (socket.Available < dataSize && dtxTimeout >= DateTime.Now)
					Thread.Sleep(100);

				// One extra 100 ms grace period is allowed before giving up on a short body.
				if (socket.Available < dataSize)
				{
					Thread.Sleep(100);
					if (socket.Available < dataSize)
					{
						WriteOutPut($"MAC: {MACAddress} - Receive failed. socket available data less than waiting length.");
						return GatewayResponse.Fail;
					}
				}

				byte[] pktosEncrypted = new byte[dataSize];
				if (socket.Receive(pktosEncrypted) < dataSize)
				{
					WriteOutPut($"MAC: {MACAddress} - Receive failed. socket received data less than waiting length.");
					return GatewayResponse.Fail;
				}

				byte[] pktosdata = crypto.DecryptData(pktosEncrypted);
				// The reassembled packet is iLen bytes long: the decrypted header followed by the
				// decrypted body, with pkt[0] holding the reply code.
				pkt = new byte[iLen];
				Array.Copy(pktHeader, 0, pkt, 0, pktHeader.Length);
				Array.Copy(pktosdata, 0, pkt, 3, pktosdata.Length);

				// Packets over 2048 bytes are logged without a hex dump, and any pending
				// CancelDiscovery request is dropped.
				if (pkt.Length > 2048)
				{
					WriteOutPut(
						$"MAC: {MACAddress} - \n\n   <<   Data received: {GetFunctionName(pkt)}, Len: {pkt.Length}\n");
					CancelDiscovery = false;
				}
				else
				{
					WriteOutPut($"MAC: {MACAddress} - \n\n   <<   Data received : {GetFunctionName(pkt)}, Len: {pkt.Length}, Packet = {GatewayProtocolHelper.BytesToSpacedHexStr(pkt)}\n");
				}

				// Classified by the first byte. Busy turns into Ack once an escape has been sent,
				// and any code not listed is Data, with the packet left in pkt.
				switch (pkt[0])
				{
					case ProtocolHelper.ACK:
						WriteOutPut($"MAC: {MACAddress} - Command executed by GatewayIP: {remoteIpString} successfully.");
						return GatewayResponse.Ack;
					case ProtocolHelper.NACK:
						WriteOutPut($"MAC: {MACAddress} - Command NOT executed by GatewayIP: {remoteIpString}");
						return GatewayResponse.Nack;
					case ProtocolHelper.GATEWAY_BUSY:
						WriteOutPut($"MAC: {MACAddress} - Gateway is busy GatewayIP: {remoteIpString}");
						return EscapeSent ? GatewayResponse.Ack : GatewayResponse.Busy;
					case ProtocolHelper.SECURITY_CODE_FAIL:
						WriteOutPut($"MAC: {MACAddress} - Gateway security code failed. GatewayIP: {remoteIpString}");
						return GatewayResponse.SecurityCodeFail;
					default:
						WriteOutPut($"MAC: {MACAddress} - Data received from GatewayIP: {remoteIpString}");
						return GatewayResponse.Data;
				}
			}
			catch (Exception )
			{
				// Any socket or decryption exception while receiving is reported as Fail.
				return GatewayResponse.Fail;
			}
		}

		/// <summary>
		/// Builds a log label from the command byte. For SendDataToLock packets longer than 18
		/// bytes, byte 18 adds a sub-command label. Codes not listed stay "Unknown", and listed
		/// codes with no label keep only the base name.
		/// </summary>
		private string GetFunctionName(byte[] cmd)
		{
			string functionName = "Unknown";
			switch (cmd[0])
			{
				case (byte)GatewayCommandID.GatewayConfig:
					functionName = "GatewayConfig";
					break;
				case (byte)GatewayCommandID.GatewayAndLockConfig:
					functionName = "GatewayAndLockConfig";
					break;
				case (byte)GatewayCommandID.RepeaterConfig:
					functionName = "RepeaterConfig";
					break;
				case (byte)GatewayCommandID.RepeaterResetGateway:
					functionName = "ResetRepeater";
					break;
				case (byte)GatewayCommandID.RepeaterRoutingTable:
					functionName = "RepeaterRoutingTable";
					break;
				case (byte)GatewayCommandID.SendApbDataToLock:
					functionName = "SendApbDataToLock";
					break;
				case (byte)GatewayCommandID.SendLockStayInReceive:
					functionName = "SendLockStayInReceive";
					break;
				case (byte)GatewayCommandID.SendDataToLock:
					functionName = "SendDataToLock";
					if (cmd.Length > 18)
					{
						switch (cmd[18]) // the command part (data)
						{
							case 1:
								functionName += " - Initialize Lock";
								break;
							case 12:
								functionName += " - Update Lock";
								break;
							case 13:
								functionName += " - Set Clock in Lock";
								break;
							case 3:
								functionName += " - Delete Badge";
								break;
							case 2:
								functionName += " - Download Badge";
								break;
							case 4:
								functionName += " - Edit Badge";
								break;
							case 34:
								functionName += " - All locks stay in Rx mode";
								break;
							case 18:
								functionName += " - Category Counters 1-8";
								break;
							case 19:
								functionName += " - Category Counters 9-16";
								break;
							case 20:
								functionName += " - Category Counters Presets";
								break;
							case 9:
								functionName += " - Delete Time Schedule";
								break;
							case 8:
								functionName += " - Download Time Schedule";
								break;
							case 11:
								functionName += " - Delete Holiday";
								break;
							case 10:
								functionName += " - Download Holiday";
								break;
							case 7:
								functionName += " - Delete Badge Format";
								break;
							case 6:
								functionName += " - Download Badge Format";
								break;
							case 5:
								functionName += " - Download Facility Numbers";
								break;
							case 98:
								functionName += " - Download of badges start";
								break;
							case 99:
								functionName += " - Download Complete";
								break;
							case 15:
								functionName += " - Door Control";
								break;
							case 17:
								functionName += " - Lockdown";
								break;
							case 21:
								functionName += " - Card APB Update";
								break;
							case 16:
								functionName += " - Firmware Download";
								break;
							case 23:
								functionName += " - Program Remote Release Device";
								break;
							case 25:
								functionName += " - Arm/Disarm command";
								break;
							case 26:
								functionName += " - Retrieve all log data from lock";
								break;
							case 14:
							case 22:
							case 24:
							case 27:
							case 28:
							case 29:
							case 30:
							case 31:
							case 32:
							case 33:
								break;
						}
					}
					break;
				case (byte)GatewayCommandID.SendLockFirmware:
					functionName = "SendLockFirmware";
					break;
				case (byte)GatewayCommandID.SendGatewayFirmware:
					functionName = "SendGatewayFirmware";
					break;
				case (byte)GatewayCommandID.SendRepeaterFirmware:
					functionName = "SendRepeaterFirmware";
					break;
				case (byte)GatewayCommandID.TurnOffOnEvents:
					functionName = "TurnOffOnEvents";
					break;
				case (byte)GatewayCommandID.GatewayStatus:
					functionName = "GatewayStatus";
					break;
				case (byte)GatewayCommandID.UpdateGatewayIPAddressTable:
					functionName = "UpdateGatewayIPAddressTable";
					break;
				case (byte)GatewayCommandID.DiscoverLocks:
					functionName = "DiscoverLocks";
					break;
				case 0x90:
					functionName = "DiscoverRepeaters";
					break;
				case 0x28:
					functionName = "RunTestMode-Start";
					break;
				case 0x29:
					functionName = "RunTestMode-End";
					break;

				case 0x1C:
					functionName = "SendLocate";
					break;
				case 0x1B:
					functionName = "SetClock";
					break;
				case 0x1D:
					functionName = "ResetLock";
					break;
				case 0x17:
					functionName = "LockStatusUpdateRequest";
					break;
				case 0x15:
					functionName = "AckFromGateway";
					break;
				case 0x1E:
					functionName = "GatewayBusy";
					break;
				case 0x16:
					functionName = "CommandNotExecuted";
					break;
				case 0x21:
					functionName = "SecurityMismatch";
					break;
				case 0xB0:
					functionName = "SingleLockRefresh";
					break;
				case 0xB1:
					functionName = "SendLockFirmwareByType";
					break;
				case 0xB2:
					functionName = "SendDataToLockGroup";
					break;

				default:
					break;
			}
			return functionName;
		}

		/// <summary>
		/// Drops messages while _suppressLog is true; DownloadFirmware sets it while polling status
		/// after a reboot.
		/// </summary>
		internal void WriteOutPut(string data)
		{
			if (!_suppressLog)
				NotifyDebugMessage(data);
		}

		private bool _suppressLog = false;
		private bool _downloadigFirmware = false;

		public delegate void FirmwareDownloadCompleteHandler(GatewayResponse gatewayResponse, byte[] firmwareVersion, bool isDefaultStatus);
		public event FirmwareDownloadCompleteHandler OnFirmwareDownloadComplete;

		/// <summary>
		/// Returns true at once and does the work on a thread-pool task. Callers learn the outcome
		/// only through OnFirmwareDownloadComplete. An exception from reading the file ends the
		/// task before that event is raised.
		/// </summary>
		public bool SendFirmware(string fwFile)
		{
			Task.Run(() =>
			{
				_downloadigFirmware = true;
				GatewayResponse gatewayResponse = GatewayResponse.Busy;
				GatewayStatus gatewayStatus = GatewayStatus.GatewayBusy;
				byte[] firmwareVersion = new byte[2] { 0, 0 };
				bool isDefaultStatus = false;

				WriteOutPut($"Firmware download start.");
				byte[] fwBytes = System.IO.File.ReadAllBytes(fwFile);
				(gatewayResponse, gatewayStatus, firmwareVersion, isDefaultStatus) = DownloadFirmware(fwBytes);

				// Ack and Data both count as success; the message differs only by a fixed
				// substring in the file name.
				if (gatewayResponse == GatewayResponse.Data || gatewayResponse == GatewayResponse.Ack)
				{
					if (fwFile.Contains("Gen3_ContiHosting"))
						WriteOutPut($"Firmware download: Cloud hosting firmware has been successfully downloaded to the Gateway.");
					else
						WriteOutPut($"Firmware download: Success");
				}
				else
					WriteOutPut($"Firmware download: Fail");

				// The event passes the response, the firmware version and the default flag from
				// DownloadFirmware, but not the status.
				OnFirmwareDownloadComplete?.Invoke(gatewayResponse, firmwareVersion, isDefaultStatus);
				_downloadigFirmware = false;
			});
			return true;
		}
		/// <summary>
		/// Sends the firmware, waits a fixed 30 s whatever the response, and polls status only when
		/// the send returned Ack. Exceptions are swallowed and the latest values are returned.
		/// </summary>
		public (GatewayResponse, GatewayStatus, byte[], bool) DownloadFirmware(byte[] firmwareBytes)
		{
			GatewayResponse gatewayResponse = GatewayResponse.Busy;
			byte[] firmwareVersion = new byte[2] { 0, 0 };
			GatewayStatus gatewayStatus = GatewayStatus.GatewayBusy;
			bool isDefaultStatus = false;

			try
			{
				gatewayResponse = SendGatewayFirmware(firmwareBytes);
				WriteOutPut($"Firmware data has been sent successfully.");
				WriteOutPut($"Gateway reboot: Please allow a few seconds for it to complete...");
				Thread.Sleep(30 * 1000);
				var maxRetryRequestStatus = 3;

				switch (gatewayResponse)
				{
					case GatewayResponse.Ack:
						// k runs from 0 to 3, so up to 4 status requests with a 10 s sleep after
						// each failure. If all fail, that is 30 s plus 40 s of sleeping, plus the
						// request time.
						for (int k = 0; k <= maxRetryRequestStatus; k++)
						{
							_suppressLog = true;
							gatewayResponse = RequestGatewayStatus(out gatewayStatus, out firmwareVersion, out isDefaultStatus);
							if (gatewayResponse == GatewayResponse.Ack || gatewayResponse == GatewayResponse.Data)
							{
								break;
							}

							// Logging is turned back on just long enough to show the waiting
							// message, then muted again.
							_suppressLog = false;
							WriteOutPut($"Gateway reboot: Still waiting for response...");
							_suppressLog = true;
							Thread.Sleep(10 * 1000);
						}

						break;

					case GatewayResponse.Nack:
						{
							break;
						}
					case GatewayResponse.Busy:
						{
							break;
						}
					case GatewayResponse.Fail:
						{
							break;
						}
					case GatewayResponse.Data:
						{
							break;
						}
					case GatewayResponse.SecurityCodeFail:
						{
							break;
						}
					case GatewayResponse.NetworkFail:
						{
							break;
						}
				}
			}
			catch { }
			finally
			{
				// Runs on every exit, including the break that leaves the loop with logging still
				// muted.
				_suppressLog = false;
			}

			return (gatewayResponse, gatewayStatus, firmwareVersion, isDefaultStatus);
		}
		/// <summary>
		/// Null or empty firmware returns Fail without sending. The firmware is copied from offset
		/// 11 into a packet created with size argument 13 plus its length, then checksummed.
		/// </summary>
		public GatewayResponse SendGatewayFirmware(byte[] firmwarePkt)
		{
			if ((firmwarePkt == null) || (firmwarePkt.Length == 0))
				return GatewayResponse.Fail;

			TurnOffEvents();
			byte[] pkt = GatewayProtocolHelper.MakeGenericSecurityPacket((byte)GatewayCommandID.SendGatewayFirmware, 13 + firmwarePkt.Length, this.SecurityCode);
			Array.Copy(firmwarePkt, 0, pkt, 11, firmwarePkt.Length);

			ProtocolHelper.AppendChecksum(ref pkt);

			// Calling SendData2() will send a message to the SDC to download the new firmware.  The SDC will not send any
			// response back to the server until the download has completed.  Once the download is complete it all about 1 second
			// for the gateway to reboot.  Once the gateway has been reset it will send a response regarding the results of the
			// update.  The SendData2() routine needs to wait for this response.

			WriteOutPut($"MAC: {MACAddress} - Sending Gateway firmware");
			// Waits for the one Ack up to DEFAULT_TIMEOUT (60 s), since the reply comes only after
			// the download and reboot.
			GatewayResponse response = SendData2(pkt, SendDataWait.None, DEFAULT_TIMEOUT, out _);
			TurnOnEvents();

			return response;
		}

		public void TurnOffEvents()
		{
		}
		public void TurnOnEvents()
		{
		}

		/// <summary>
		/// Public entry to the status request; its out values follow the defaults described there.
		/// </summary>
		public GatewayResponse GetGatewayStatus(out GatewayStatus status, out byte[] firmwareVersion, out bool isDefaultSts)
		{
			return RequestGatewayStatus(out status, out firmwareVersion, out isDefaultSts);
		}

		/// <summary>
		/// Builds a 1024-byte payload, (63 + 1) × 16: a 16-byte header and then 63 lock records of
		/// 16 bytes each. The records are all zero except their ID. The security code must have at
		/// least 6 bytes or Array.Copy throws.
		/// </summary>
		private byte[] GetGatewayConfigPayload(byte[] _securityCode, bool isReset = true, byte channelNum = 0, byte syncWord1 = 0, byte syncWord2 = 0, byte logDelay = 5)
		{
			int numLocks = 63;

			byte[] pkt = new byte[(numLocks + 1) * 16];

			// Copy the security code
			Array.Copy(_securityCode, 0, pkt, 0, 6);

			// CommunicationChannel
			pkt[6] = isReset ? (byte)0x00 : channelNum;

			// SyncCode07
			pkt[7] = isReset ? (byte)0x00 : syncWord1;

			// SyncCode15
			pkt[8] = isReset ? (byte)0x00 : syncWord2;

			//Gateway password done to disable gateway password protection.
			pkt[9] = (byte)(isReset ? 0x00 : 0x4F);
			pkt[10] = (byte)(isReset ? 0x00 : 0x43);
			pkt[11] = (byte)(isReset ? 0x00 : 0x52);

			// LockCommTries, gateway default 5
			pkt[12] = logDelay;
			// OfflineModeThreshold, LOW = 0 so battery charge motor will turn on
			pkt[14] = 0;
			// PasswordEnable
			pkt[15] = 0;

			// Record j starts at 16 + 16j; lock 63 (j = 62) starts at 1008 and ends at 1023, the
			// buffer's last byte.
			int i = 16;
			for (int j = 0; j < numLocks; j++)
			{
				pkt[i] = (byte)(j + 1); // ID
				Array.Copy(new byte[4] { 0, 0, 0, 0 }, 0, pkt, i + 1, 4); // Serial Number

				pkt[i + 5] = 0; // 0x00, Lock Indication Type
				pkt[i + 6] = 0; // 0x00, Init State
				pkt[i + 7] = 0; // 0x00, Reserved
				pkt[i + 8] = 0; // Alarm State
				pkt[i + 9] = 0; // 0x00, Reserved
				pkt[i + 10] = 0; // 0x00, Reserved
				pkt[i + 11] = 0; // 0x00, Reserved
				pkt[i + 12] = 0; // Upper 3 bits are access level , Status Flags?
				pkt[i + 13] = 0; // 0xFF present, 0x00 not present
				pkt[i + 14] = 0; // hours offset
				pkt[i + 15] = 0; // 0x00, Status Flags

				i += 16;
			}
			return pkt;
		}

		/// <summary>
		///Writes gateway configuration to the SDC.
		/// </summary>
		/// <param name="configPkt"></param>
		/// <returns></returns>
		public GatewayResponse WriteGatewayConfig(byte[] configPkt)
		{
			// Waits in Data mode for up to two minutes per read. A 1024-byte payload gives size
			// argument 1037.
			if (configPkt == null)
				return GatewayResponse.Fail;

			TurnOffEvents();
			byte[] pkt = GatewayProtocolHelper.MakeGenericSecurityPacket((byte)GatewayCommandID.GatewayConfig, 13 + configPkt.Length, this.SecurityCode);
			Array.Copy(configPkt, 0, pkt, 11, configPkt.Length);

			ProtocolHelper.AppendChecksum(ref pkt);

			TimeSpan gatewayTimeout = new TimeSpan(0, 0, 2, 0, 0);  // 2 minutes

			// Because Data mode may skip up to 5 Acks at the same timeout each, one write can take
			// several times two minutes.
			GatewayResponse response = SendData2(pkt, SendDataWait.Data, gatewayTimeout, out byte[] returnData);
			// Network failures return at once, with no retry.
			if (response == GatewayResponse.NetworkFail)
			{
				TurnOnEvents();
				return response;
			}
			// returnData is checked for length 14 because byte 11 holds the status. A status whose
			// name contains "LockError" is resent once, using the same packet.
			if (response == GatewayResponse.Data && returnData.Length >= 14)
			{
				GatewayStatus status = (GatewayStatus)returnData[11];
				if (status.ToString().Contains("LockError"))
				{
					// try again.
					response = SendData2(pkt, SendDataWait.Data, gatewayTimeout, out returnData);
				} 
			}

			// The blank-code retry uses the single-Ack overload, so success comes back as Ack
			// instead of Data; ResetGateway and ConfigGateway accept both.
			if (response == GatewayResponse.SecurityCodeFail)
			{
				// try again with blank code
				pkt = GatewayProtocolHelper.MakeGenericSecurityPacket((byte)GatewayCommandID.GatewayConfig, 13 + configPkt.Length, this.BLANK_SECURITY_CODE);
				Array.Copy(configPkt, 0, pkt, 11, configPkt.Length);
				ProtocolHelper.AppendChecksum(ref pkt);
				response = SendData2(pkt);
			}
			TurnOnEvents();
			return response;
		}
	}
}
