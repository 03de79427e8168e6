/*
 * Runs one HTTP/1.1 exchange over a TCP socket that the constructor connects, retrying once with
 * Digest authentication after a 401 challenge. GetResponse sends the request and blocks on an
 * auto-reset event, while asynchronous receives add bytes to rcvBuffer, find the end of the
 * header, parse the status line and headers, then wait for Content-Length body bytes. Each receive
 * callback uses a bool result to choose between reading again, resending with an Authorization
 * header, or stopping. ProcessHttpResponseData is the completion hook: the base version takes the
 * body and sets the event, and a derived class can keep returning true to stream data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using VelriRex.DVR;

namespace VelriRex.DVR.Luxriot
{
   public class HttpRequestBase : IDisposable
   {
      /// <summary>
      /// Despite its name, this 65536-byte array is what every BeginReceive fills; Send uses
      /// whatever array it is given.
      /// </summary>
      protected readonly byte[] sndBuffer = new byte[4096 * 16];

      /// <summary>
      /// Holds the received bytes of the current response, header included, until the response is
      /// complete; Reset empties it before a resend.
      /// </summary>
      protected readonly List<byte> rcvBuffer = new List<byte>();
      /// <summary>
      /// Used both in the request line and in the digest HA2 hash, so the two always agree.
      /// </summary>
      protected string httpMethod = "GET";

      protected readonly Uri uri;
      protected string _user;
      protected string _password;
      protected readonly IPEndPoint endpoint;
      protected readonly Socket socket;
      /// <summary>
      /// Extra header lines, each ending in CRLF, added as they are after Host and User-Agent; null
      /// until AddHeader is first called.
      /// </summary>
      string requestHeaders;
      /// <summary>
      /// When true, the raw bytes of each read go straight to ProcessHttpResponseData, with no
      /// buffering or header parsing.
      /// </summary>
      protected bool continuousReceive;
      bool haveHeader;
      protected InternalResponse internalResponse;
      protected int contentLength;
      protected bool haveContentLength;
      /// <summary>
      /// Set after a 401 challenge so that the next receive callback sends the request again
      /// instead of reading on.
      /// </summary>
      bool resend;
      /// <summary>
      /// Auto-reset, so each Set releases one waiting GetResponse; it is set on completion, on a
      /// closed socket, on a zero-byte read and on errors.
      /// </summary>
      protected readonly EventWaitHandle _event = new EventWaitHandle(false, EventResetMode.AutoReset);
      protected readonly string requestData;

      /// <summary>
      /// Http request constructor
      /// </summary>
      public HttpRequestBase(string user, string password, Uri uri)
      {
         this.uri = uri ?? throw new ArgumentNullException(nameof(uri));
         _user = user;
         _password = password;

         // Resolution and connection happen here, synchronously, so a DNS or connect failure
         // throws out of the constructor. A host that is not an IP literal uses its first IPv4
         // address, and a name with none is rejected with ArgumentOutOfRangeException.
         if (!IPAddress.TryParse(this.uri.DnsSafeHost, out var ipAddress))
         {
            ipAddress = Dns.GetHostEntry(this.uri.DnsSafeHost).AddressList.
               FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);

            if (ipAddress == null)
            {
               throw new ArgumentOutOfRangeException(nameof(uri));
            }
         }

         endpoint = new IPEndPoint(ipAddress, this.uri.Port);
         socket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
         socket.Connect(endpoint);
      }

      public void AddHeader(string headerWithNewLine)
      {
         // The CRLF check keeps the plain string concatenation in GetHeader producing separate
         // lines.
         if (!headerWithNewLine.EndsWith(NEWLINE))
         {
            throw new ArgumentOutOfRangeException(nameof(headerWithNewLine));
         }

         requestHeaders += headerWithNewLine;
      }

      public void SendRequest()
      {
         // The read is started before the send, so a receive callback is already pending when the
         // reply comes.
         Receive();
         // GetHeader ends every line with CRLF, so this extra NEWLINE makes the blank line that
         // ends the header block.
         Send(Encoding.UTF8.GetBytes(GetHeader() + NEWLINE + requestData));
      }

      protected void Receive()
      {
         var so = new StateObject
         {
            Socket = socket,
            Buffer = sndBuffer
         };

         try
         {
            if (so.Socket.Connected)
            {
               so.Socket.BeginReceive(so.Buffer, 0, so.Buffer.Length, SocketFlags.None, OnReceive, so);
            }
         }
         catch (Exception exp)
         {
            LuxriotDVR.LogError(exp, "Receive", $"Uri: {uri}");
         }
      }

      protected void OnReceive(IAsyncResult ar)
      {
         var so = (StateObject)ar.AsyncState;

         // A closed socket or a zero-byte read means the peer is done; setting the event wakes
         // GetResponse with whatever was parsed so far.
         if (!so.Socket.Connected)
         {
            _event.Set();
            return;
         }

         try
         {
            int received = so.Socket.EndReceive(ar);

            if (received == 0)
            {
               _event.Set();
               return;
            }

            // True keeps the exchange going: after a 401 challenge the request is sent again,
            // otherwise another read is started. False ends the read loop.
            if (ProcessReceiveBuffer(so.Buffer, received))
            {
               if (resend)
               {
                  resend = false;
                  SendRequest();
               }
               else
               {
                  Receive();
               }
            }
         }
         catch (SocketException exp)
         {
            LuxriotDVR.LogError(exp, "OnReceive", $"Uri: {uri}");
            _event.Set();
         }
         catch (Exception exp)
         {
            LuxriotDVR.LogError(exp, "OnReceive", $"Uri: {uri}");
            _event.Set();
         }
      }

      protected const string NEWLINE = "\r\n";

      /// <summary>
      /// Returns true to read more and false once the response is complete. Example: a 124-byte
      /// header block that arrives with 300 bytes of a 500-byte body returns true, and the read
      /// that brings the remaining 200 bytes returns false.
      /// </summary>
      protected virtual bool ProcessReceiveBuffer(byte[] buffer, int bytesRead)
      {
         if (continuousReceive)
         {
            return ProcessHttpResponseData(buffer.Take(bytesRead).ToArray());
         }

         rcvBuffer.AddRange(buffer.Take(bytesRead));
         if (!haveHeader)
         {
            return ReadHttpResponse();
         }

         return ProcessHttpResponse();
      }

      /// <summary>
      /// Base completion: the body is everything in rcvBuffer after HeaderDataSize, the data
      /// argument is ignored, and returning false stops reading.
      /// </summary>
      protected virtual bool ProcessHttpResponseData(byte[] data)
      {
         internalResponse.Data = rcvBuffer.Skip(internalResponse.HeaderDataSize).ToArray();
         _event.Set();
         return false;
      }

      bool ReadHttpResponse()
      {
         var bufferLength = rcvBuffer.ToArray();
         var index = IndexOf(bufferLength, new[] { (byte)13, (byte)10, (byte)13, (byte)10 });
         if (0 > index) // need more data
         {
            // While no CRLFCRLF has arrived, reading continues; once more than 1024 bytes have
            // been buffered without one, those bytes are discarded.
            if (1024 < rcvBuffer.Count)
            {
               rcvBuffer.Clear();
            }

            return true;
         }

         haveHeader = true;
         // HeaderDataSize includes the terminator: a CRLFCRLF that starts at index 120 gives 124,
         // the offset where the body begins.
         internalResponse.HeaderDataSize = index + (NEWLINE + NEWLINE).Length;

         return ProcessHttpHeaders()
                && ProcessHttpResponse();
      }

      protected virtual bool ProcessHttpHeaders()
      {
         // Splitting on CRLF leaves two empty entries at the end, from the blank line that ends
         // the header, so Headers always ends with empty strings.
         var responseHeaders = Encoding.ASCII.GetString(rcvBuffer.ToArray(), 0, internalResponse.HeaderDataSize).Split(new[] { "\r\n" }, StringSplitOptions.None);
         var regex = new Regex("HTTP/1\\.[01]\\s+([0-9]{3})\\s+(.+)");

         Match match;
         if ((match = regex.Match(responseHeaders[0])).Success)
         {
            internalResponse.StatusCode = int.Parse(match.Groups[1].Value);
         }
         else
         {
            // A first line that is not an HTTP/1.0 or 1.1 status line throws; OnReceive logs the
            // exception and sets the event.
            throw new Exception("http_match");
         }

         internalResponse.HttpHeader = responseHeaders.First();
         internalResponse.Headers = responseHeaders.Length > 1 ? responseHeaders.Skip(1).ToArray() : new string[0];
         return true;
      }

      protected virtual bool ProcessHttpResponse()
      {
         string value;

         // With no Content-Length, or a zero one, the response completes on the read that finishes
         // the header, with whatever body bytes came along.
         if ((value = MaybeHeaderValue(internalResponse.Headers, "Content-Length")) != null)
         {
            contentLength = int.Parse(value);
            haveContentLength = true;
         }

         if (haveContentLength && 0 < contentLength)
         {
            if (rcvBuffer.Count < internalResponse.HeaderDataSize + contentLength)
            {
               // wait for more data
               return true;
            }
         }

         if (401 == internalResponse.StatusCode)
         {
            // Authorization is added only once; a second 401 is passed on to the caller.
            if (MaybeRequestHeader("Authorization") == null)
            {
               string authHeader;
               if ((authHeader = MaybeResponseHeader("WWW-Authenticate")) != null)
               {
                  // The header value passed here is the whole 'WWW-Authenticate: Digest ...' line,
                  // which the attribute regexes search as it is.
                  var digestHeader = ComputeDigestHeader(uri, _user, _password, authHeader, httpMethod);
                  AddHeader("Authorization: " + digestHeader + NEWLINE);
                  // Reset clears the 401 response so that the reply to the retry is parsed from
                  // the start, and resend makes OnReceive send instead of read.
                  Reset();
                  resend = true;
                  return true;
               }
            }
         }

         // Reached for any other status, and for a 401 that already carried Authorization or came
         // with no challenge.
         return ProcessHttpResponseData(null);
      }

      /// <summary>
      /// Finds the first line that starts with the name, ignoring case, then captures the value
      /// after the colon from a limited set of characters, so 'Content-Length: 512' gives '512'.
      /// Returns null when no line matches or the value starts with none of those characters.
      /// </summary>
      protected static string MaybeHeaderValue(string[] headers, string header)
      {
         string stringWithHeader;
         if ((stringWithHeader =
            headers.FirstOrDefault(h => h.StartsWith(header, StringComparison.InvariantCultureIgnoreCase))) == null)
         {
            return null;
         }

         var regex = new Regex(header
            + "\\s?:\\s?([ .\"a-zA-Z0-9;/_=-]+)"
            , RegexOptions.IgnoreCase);

         Match match;
         if ((match = regex.Match(stringWithHeader)).Success)
         {
            return match.Groups[1].Value;
         }

         return null;
      }

      /// <summary>
      /// Searches the headers added so far and gives null when none were added; SingleOrDefault
      /// throws if two added lines have the same title.
      /// </summary>
      protected string MaybeRequestHeader(string headerTitle) => requestHeaders?.Split(new[] { NEWLINE }, StringSplitOptions.None).SingleOrDefault(h => h.StartsWith(headerTitle + ":", StringComparison.InvariantCultureIgnoreCase));

      /// <summary>
      /// Gives the whole header line, name included, not just its value.
      /// </summary>
      protected string MaybeResponseHeader(string headerName) => internalResponse.Headers.FirstOrDefault(h => h.StartsWith(headerName, StringComparison.InvariantCultureIgnoreCase));

      /// <summary>
      /// Clears the parse state for a resend; headerRemovedFromBuffer and received keep their
      /// values.
      /// </summary>
      void Reset()
      {
         haveHeader = false;
         contentLength = 0;
         haveContentLength = false;
         rcvBuffer.Clear();
         internalResponse.Clear();
      }

      protected void Send(byte[] data)
      {
         var so = new StateObject
         {
            Socket = socket,
            Buffer = data
         };

         try
         {
            so.Socket.BeginSend(so.Buffer, 0, so.Buffer.Length, SocketFlags.None, OnSend, so);
         }
         catch (Exception exp)
         {
            LuxriotDVR.LogError(exp, "Send", $"Uri: {uri}");
         }
      }

      protected virtual void OnSend(IAsyncResult ar)
      {
      }

      /// <summary>
      /// Builds the request line with the path and query, then Host with the port, User-Agent and
      /// the added lines; Content-Length is added only when requestData is set.
      /// </summary>
      string GetHeader()
      {
         var result =
            httpMethod + " " + uri.PathAndQuery + " HTTP/1.1\r\n"
            + string.Format("Host: {0}:{1}\r\n", uri.DnsSafeHost, uri.Port)
            + "User-Agent: VelriRex4k\r\n";

         result += requestHeaders;

         if (requestData != null)
         {
            result += string.Format("Content-Length: {0}\r\n", requestData.Length);
         }

         return result;
      }

      bool headerRemovedFromBuffer;
      protected int received;

      /// <summary>
      /// Works at most once per instance: it removes the header bytes from the front of rcvBuffer,
      /// adds their count to received, and returns false on later calls.
      /// </summary>
      protected bool RemoveHeaderFromReceiveBuffer()
      {
         if (headerRemovedFromBuffer)
         {
            return false;
         }

         rcvBuffer.RemoveRange(0, internalResponse.HeaderDataSize);
         headerRemovedFromBuffer = true;
         received += internalResponse.HeaderDataSize;
         return true;
      }

      /// <summary>
      /// Linear search that gives the first match, or -1 if none. Near the end Take gives fewer
      /// bytes than the pattern, so SequenceEqual fails there rather than matching part of the
      /// pattern.
      /// </summary>
      public static int IndexOf(byte[] source, byte[] pattern)
      {
         var position = -1;

         for (int i = 0; i < source.Length; i++)
         {
            if (source.Skip(i).Take(pattern.Length).SequenceEqual(pattern))
            {
               position = i;
               break;
            }
         }

         return position;
      }

      /// <summary>
      /// Builds a Digest Authorization value from the challenge with nonce count 1 and a new
      /// cnonce. The response is MD5(HA1:nonce:00000001:cnonce:qop:HA2), where HA1 =
      /// MD5(user:realm:password) and HA2 = MD5(method:path); opaque is sent back only when the
      /// challenge contains one.
      /// </summary>
      public static string ComputeDigestHeader(Uri uri, string user, string pass, string authHeader, string httpMethod)
      {
         var realm = GetDigestHeaderAttribute("realm", authHeader);
         var nonce = GetDigestHeaderAttribute("nonce", authHeader);
         var qop = GetDigestHeaderAttribute("qop", authHeader);
         var opaque = Regex.IsMatch(authHeader, "opaque=\"[^\"]*\"") ? GetDigestHeaderAttribute("opaque", authHeader) : null;
         const int nonceCount = 1;
         var randomBytes = new byte[4];
         using (var rng = RandomNumberGenerator.Create())
         {
            rng.GetBytes(randomBytes);
         }
         // The random value modulo 9876599, plus 123400, gives a cnonce from 123400 to 9999998.
         var cnonce = (123400 + (int)(BitConverter.ToUInt32(randomBytes, 0) % (9999999 - 123400))).ToString();

         var ha1 = ComputeMd5Hash($"{user}:{realm}:{pass}");
         var ha2 = ComputeMd5Hash($"{httpMethod}:{uri.PathAndQuery}");

         var digestResponse = ComputeMd5Hash($"{ha1}:{nonce}:{nonceCount:00000000}:{cnonce}:{qop}:{ha2}");

         // The format slots are out of order: {4} is the digest response, {5} qop, {6} the count
         // written as 00000001, {7} cnonce and {8} the optional opaque part.
         var authorization = string.Format(CultureInfo.InvariantCulture
            , "Digest username=\"{0}\",realm=\"{1}\",nonce=\"{2}\",uri=\"{3}\",cnonce=\"{7}\",nc={6:00000000},qop={5},response=\"{4}\"{8}", user, realm, nonce,
            uri.PathAndQuery, digestResponse, qop, nonceCount, cnonce, opaque == null ? string.Empty : ",opaque=\"" + opaque + "\"");

         return authorization;
      }

      public static string GetDigestHeaderAttribute(string attributeName, string digestAuthHeader)
      {
         // Captures the quoted value of the first attributeName="..." in the header; an empty
         // quoted value gives an empty string.
         var regex = new Regex(string.Format(CultureInfo.InvariantCulture, "{0}=\"([^\"]*)\"", attributeName));
         Match match;
         if ((match = regex.Match(digestAuthHeader)).Success)
         {
            return match.Groups[1].Value;
         }

         // A challenge lacking realm, nonce or qop ends the login with this exception.
         throw new ApplicationException(string.Format(CultureInfo.InvariantCulture, "Header {0} not found", attributeName));
      }

      /// <summary>
      /// Hashes the ASCII bytes and writes them as lowercase hex; any non-ASCII character becomes
      /// '?' before hashing.
      /// </summary>
      public static string ComputeMd5Hash(string input)
      {
         var asciiBytes = System.Text.Encoding.ASCII.GetBytes(input);
         var hashBytes = MD5.Create().ComputeHash(asciiBytes);
         var sb = new StringBuilder();
         foreach (var b in hashBytes)
         {
            sb.Append(b.ToString("x2"));
         }

         return sb.ToString();
      }

      public virtual void Dispose()
      {
         Terminate();
      }

      /// <summary>
      /// A mutable struct kept in a field, so its members are updated in place; Clear leaves Data
      /// unchanged.
      /// </summary>
      protected struct InternalResponse
      {
         public int StatusCode;
         public int HeaderDataSize;
         public string HttpHeader;
         public string[] Headers;
         public byte[] Data;

         public void Clear()
         {
            StatusCode = 0;
            HeaderDataSize = 0;
            HttpHeader = null;
            Headers = new string[0];
         }
      }

      /// <summary>
      /// What callers get back; its arrays are the same instances that internalResponse holds, not
      /// copies.
      /// </summary>
      public struct Response
      {
         public int StatusCode;
         public string[] Headers;
         public byte[] Data;
         public int HeadersSize;

         public string MaybeResponseHeaderValue(string header) => MaybeHeaderValue(Headers, header);

         /// <summary>
         /// Throws when Data is null, as when the exchange ended through a close or an error before
         /// completing.
         /// </summary>
         public string DataAsUtf8Text => Encoding.UTF8.GetString(Data);
      }

      protected struct StateObject
      {
         public Socket Socket;
         public byte[] Buffer;
      };

      bool isDisposed;

      /// <summary>
      /// Calls Shutdown, then Close; Close and the disposed flag run even if Shutdown throws, and
      /// any exception is logged, not rethrown. Later calls do nothing.
      /// </summary>
      protected virtual void Terminate()
      {
         try
         {
            if (!isDisposed)
            {
               try
               {
                  socket.Shutdown(SocketShutdown.Both);
               }
               finally
               {
                  socket.Close();
                  isDisposed = true;
               }
            }
         }
         catch (Exception exp)
         {
            LuxriotDVR.LogError(exp, "Terminate", $"Uri: {uri}");
         }
      }

      /// <summary>
      /// Blocks the calling thread until completion, a close, a zero-byte read or an error sets the
      /// event, then copies the parsed fields.
      /// </summary>
      public Response GetResponse()
      {
         SendRequest();
         _event.WaitOne();

         return new Response
         {
            Headers = internalResponse.Headers,
            Data = internalResponse.Data,
            HeadersSize = internalResponse.HeaderDataSize,
            StatusCode = internalResponse.StatusCode
         };
      }
   }
}
