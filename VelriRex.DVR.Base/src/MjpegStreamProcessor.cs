using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace VelriRex.DVR
{
    /// <summary>
    /// Reads a motion-JPEG stream over HTTP (a multipart reply of JPEG pictures) and raises
    /// FrameReady for each picture, on the context ParseStream was called from when it has one.
    /// </summary>
    public class MjpegStreamProcessor
    {
        public class FrameReadyEventArgs : EventArgs
        {
            public Bitmap Bitmap { get; set; }
        }

        public event EventHandler<FrameReadyEventArgs> FrameReady;

        private volatile bool stopped;
        private WebResponse response;

        public void ParseStream(string uri)
        {
            ParseStream(new Uri(uri), null, null);
        }

        public void ParseStream(Uri uri, string user, string password)
        {
            var context = SynchronizationContext.Current;
            var request = WebRequest.Create(uri);
            if (user != null)
            {
                request.Credentials = new NetworkCredential(user, password);
            }
            Task.Run(() =>
            {
                using (response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    ReadFrames(stream, bitmap =>
                    {
                        var args = new FrameReadyEventArgs { Bitmap = bitmap };
                        if (context != null) context.Post(_ => FrameReady?.Invoke(this, args), null);
                        else FrameReady?.Invoke(this, args);
                    });
                }
            });
        }

        /// <summary>
        /// Cuts the pictures out of the byte stream by their JPEG start (FF D8) and end (FF D9)
        /// markers, so the part headers between them need no parsing.
        /// </summary>
        private void ReadFrames(Stream stream, Action<Bitmap> onFrame)
        {
            var frame = new MemoryStream();
            int previous = -1, current;
            bool inFrame = false;
            while (!stopped && (current = stream.ReadByte()) >= 0)
            {
                if (!inFrame && previous == 0xFF && current == 0xD8)
                {
                    inFrame = true;
                    frame.SetLength(0);
                    frame.WriteByte(0xFF);
                }
                if (inFrame)
                {
                    frame.WriteByte((byte)current);
                    if (previous == 0xFF && current == 0xD9)
                    {
                        inFrame = false;
                        onFrame(new Bitmap(new MemoryStream(frame.ToArray())));
                    }
                }
                previous = current;
            }
        }

        public void StopStream()
        {
            stopped = true;
            response?.Close();
        }
    }
}
