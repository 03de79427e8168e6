/*
 * Parses a chunked HTTP response body into separate chunks. On the first data call it strips the
 * HTTP header from rcvBuffer and switches to chunked mode. After that, each complete chunk is
 * passed to GetMotionResponseHandler and removed from the buffer.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using VelriRex.Logging;

namespace VelriRex.DVR.Luxriot
{
    public class MotionRequest : HttpRequestBase
    {
        public Action<byte[]> GetMotionResponseHandler;

        private bool chunkedMode;

        public MotionRequest(string user, string password, Uri uri) : base(user, password, uri)
        {
        }
        protected override bool ProcessHttpResponseData(byte[] data)
        {
            if (! chunkedMode)
            {
                RemoveHeaderFromReceiveBuffer();

                chunkedMode = true;
            }

            // Each pass reads a hex size line and waits until the data and its trailing CRLF are
            // all present. For example, "1A\r\n" plus 26 bytes plus "\r\n" gives an end index of 2
            // + 2 + 26 + 2 = 30. An incomplete chunk stays buffered for the next call. A size line
            // that is not hex makes uint.Parse throw.
            while (true)
            {
                var buffer = rcvBuffer.ToArray();

                var lineIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("\r\n"));
                if (0 > lineIndex)
                {
                    break;
                }

                var lineStr = Encoding.ASCII.GetString(buffer, 0, lineIndex);

                var chunkLen = uint.Parse(lineStr, NumberStyles.AllowHexSpecifier);

                var bufferLen = buffer.Length;
                var chunkEndIndex = lineIndex + "\r\n".Length + chunkLen + "\r\n".Length;
                if (bufferLen < chunkEndIndex)
                {
                    break;
                }

                var chunkData = buffer.Skip(lineIndex + "\r\n".Length).Take((int)chunkLen).ToArray();

                GetMotionResponseHandler?.Invoke(chunkData);

                rcvBuffer.RemoveRange(0, (int)chunkEndIndex);
            }

            return true;
        }
    }
}
