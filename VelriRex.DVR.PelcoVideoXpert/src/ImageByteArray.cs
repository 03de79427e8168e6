using System.Net.Http.Headers;

namespace VelriRex.DVR.PelcoVideoXpert
{
    /// <summary>
    /// One picture of a multipart snapshot reply: its bytes and the headers of its part.
    /// </summary>
    public class ImageByteArray
    {
        public ImageByteArray(byte[] bytes, HttpContentHeaders headers)
        {
            Bytes = bytes;
            Headers = headers;
        }

        public byte[] Bytes { get; }
        public HttpContentHeaders Headers { get; }
    }
}
