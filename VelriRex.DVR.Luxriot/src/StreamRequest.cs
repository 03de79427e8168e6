/*
 * Streams an HTTP response body into a native receiver and decodes what it emits. When the headers
 * show video/mp4, ProcessHttpHeaders builds the receiver for the media type given to the
 * constructor and turns on continuous receiving. ProcessHttpResponseData then pushes each batch of
 * bytes through AppendBuffer until the declared Content-Length has been fed. The receiver reports
 * the codec, which creates the decoder, and then each sample. A sample is either decoded into a
 * MediaBuffer for the shared queue (at most 16) or kept in Samples in archive mode. Dispose frees
 * the native objects and empties the queue under the lock AppendBuffer takes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using VelriRex.Logging;

namespace VelriRex.DVR.Luxriot
{
    public class StreamRequest : HttpRequestBase
    {
        #region Decoding

        /// <summary>
        /// Delegates are held in fields below so the GC cannot collect them while the native
        /// receiver still holds their function pointers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate void ReceiverCodecCallback(int type);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate void ReceiverSampleCallback(IntPtr encoded_sample);

        private readonly ConcurrentQueue<MediaBuffer> mediaBufferQueue;

        private IntPtr receiverPtr;
        private IntPtr decoderPtr;

        private ReceiverCodecCallback codecCallback;
        private ReceiverSampleCallback sampleCallback;

        private bool _disposed;

        private readonly bool _archive;

        /// <summary>
        /// Media type given to the native receiver when it is created. The decoder type is chosen
        /// separately, from the codec the receiver reports.
        /// </summary>
        private readonly DecodeMediaType _decodeMediaType;

        public List<PlaybackProcessor.EncodedSample> Samples { get; } = new List<PlaybackProcessor.EncodedSample>();

        #endregion

        private readonly object _sync = new object();

        public StreamRequest(string user, string password, Uri uri, ConcurrentQueue<MediaBuffer> mediaBufferQueue,
            DecodeMediaType decodeMediaType, bool archive = false)
            : base(user, password, uri)
        {
            _archive = archive;
            _decodeMediaType = decodeMediaType;
            this.mediaBufferQueue = mediaBufferQueue;
        }
        protected override bool ProcessHttpHeaders()
        {
            base.ProcessHttpHeaders();

            var contentType = MaybeHeaderValue(internalResponse.Headers, "Content-Type");
            if (contentType != null && contentType.StartsWith("video/mp4"))
            {
                continuousReceive = true;
                ConfigureReceiver();
            }

            return true;
        }
        
        /// <summary>
        /// Does nothing and returns false unless continuous mode is on. When
        /// RemoveHeaderFromReceiveBuffer returns true, body bytes already in rcvBuffer are fed
        /// first and then cleared, so they are not fed twice; the new data follows. Example: with
        /// Content-Length 1000, 300 leftover bytes plus a 700-byte batch bring received to 1000, so
        /// _event is set and false is returned. A zero or absent length never ends processing here.
        /// </summary>
        protected override bool ProcessHttpResponseData(byte[] data)
        {
            if (continuousReceive)
            {
                if (RemoveHeaderFromReceiveBuffer())
                {
                    AppendBuffer(rcvBuffer.ToArray());
                    received += rcvBuffer.Count;
                    rcvBuffer.Clear();
                }
                if (data != null && data.Length != 0)
                {
                    AppendBuffer(data.ToArray());
                    received += data.Length;
                }
                if (haveContentLength && 0 < contentLength && received >= contentLength)
                {
                    this._event.Set();
                    return false;
                }
                return true;
            }
            return false;
        }

        #region Decoding

        private void ConfigureReceiver()
        {
            receiverPtr = DecodeHelpers.CreateReceiver_(_decodeMediaType);
            codecCallback = OnCodecDetected;
            sampleCallback = OnSampleImpl;
            DecodeHelpers.SetReceiverCodecCallback_(receiverPtr, Marshal.GetFunctionPointerForDelegate(codecCallback));
            DecodeHelpers.SetReceiverCallback_(receiverPtr, Marshal.GetFunctionPointerForDelegate(sampleCallback));
        }

        private void OnCodecDetected(int codec)
        {
            // Code 1 selects H264; every other code selects H265, whatever _decodeMediaType was.
            var decoderType = codec == 1 ? DecodeMediaType.H264 : DecodeMediaType.H265;
            decoderPtr = DecodeHelpers.CreateDecoder_(decoderType);
        }

        private void OnSampleImpl(IntPtr encoded_sample)
        {
            // Exceptions are caught and logged with the URI so that none reach the native caller.
            try
            {
                if (!_archive)
                {
                    SampleHandlerLive(encoded_sample);
                }
                else
                {
                    SampleHandlerArchive(encoded_sample);
                }
            }
            catch (Exception ex)
            {
                ex.LogError(nameof(OnSampleImpl), $"Uri: {uri}");
            }
        }

        /// <summary>
        /// Decodes into a new 8 MiB buffer. A nonzero status disposes the buffer. On both branches
        /// the native sample is released once, after Enque on success.
        /// </summary>
        private void SampleHandlerLive(IntPtr encoded_sample_ptr)
        {
            var encoded_data_ptr = DecodeHelpers.GetEncodedSampleData2_(encoded_sample_ptr);
            var encoded_size = DecodeHelpers.GetEncodedSampleSize2_(encoded_sample_ptr);

            var mediaBuffer = new MediaBuffer(8 * 1024 * 1024);

            var res = Decode(encoded_data_ptr, encoded_size, mediaBuffer.GetInstancePtr());

            if (res != 0)
            {
                mediaBuffer.Dispose();
                DecodeHelpers.DestroyDecodedSample_(encoded_sample_ptr);
                return;
            }

            Enque(mediaBuffer);

            DecodeHelpers.DestroyDecodedSample_(encoded_sample_ptr);
        }

        /// <summary>
        /// Calls GetDimensions on the wrapper and keeps it in Samples; the native sample is not
        /// released here.
        /// </summary>
        private void SampleHandlerArchive(IntPtr encoded_sample)
        {
            var sample = new PlaybackProcessor.EncodedSample(encoded_sample);
            uint w = 0;
            uint h = 0;
            sample.GetDimensions(ref w, ref h);

            Samples.Add(sample);
        }

        private uint Decode(IntPtr bufferPtr, uint bufferSize, IntPtr decodedBufferPtr)
        {
            uint dataProcessed = 0;

            return DecodeHelpers.Decode_(decoderPtr, bufferPtr, bufferSize, ref dataProcessed, decodedBufferPtr);
        }

        /// <summary>
        /// Caps the queue at 16. When 16 or more buffers are waiting, the newest one is disposed
        /// and dropped.
        /// </summary>
        private void Enque(MediaBuffer mediaBuffer)
        {
            const int maxQueueLen = 16;
            if (mediaBufferQueue.Count < maxQueueLen)
            {
                mediaBufferQueue.Enqueue(mediaBuffer);
            }
            else
            {
                mediaBuffer.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Throws after Dispose and ignores an empty array. Otherwise it feeds the bytes to the
        /// receiver while holding _sync, and logs any exception from the native call.
        /// </summary>
        private void AppendBuffer(byte[] buffer)
        {
            lock (_sync)
            {
                if (_disposed)
                {
                    throw new Exception();
                }

                if (buffer.Length == 0)
                {
                    return;
                }

                try
                {
                    InvokeBuffer(buffer,
                        (bufferPtr, length) => { DecodeHelpers.AppendBuffer_(receiverPtr, bufferPtr, length); });
                }
                catch (Exception ex)
                {
                    ex.LogError(nameof(AppendBuffer), $"Uri: {uri}");
                }
            }
        }

        /// <summary>
        /// Pins the array for the duration of the handler call so native code reads a fixed
        /// address, then unpins it.
        /// </summary>
        private static void InvokeBuffer(byte[] buffer, Action<IntPtr, uint> handler)
        {
            var gcHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            var bufferPtr = gcHandle.AddrOfPinnedObject();
            handler(bufferPtr, (uint)buffer.Length);
            gcHandle.Free();
        }

        /// <summary>
        /// Closes the base request and disposes every queued buffer. The native objects are freed
        /// only in Dispose.
        /// </summary>
        public void CloseCamera()
        {
            base.Dispose();

            while (mediaBufferQueue.TryDequeue(out var buffer))
            {
                buffer.Dispose();
            }
        }

        /// <summary>
        /// base.Dispose runs on every call; the rest runs only once. The native decoder and
        /// receiver are destroyed first, then the queue is drained. The loop checks IsEmpty and
        /// tries again whenever TryDequeue comes back empty-handed.
        /// </summary>
        public override void Dispose()
        {
            lock (_sync)
            {
                base.Dispose();
                if (_disposed)
                {
                    return;
                }

                _disposed = true;

                DecodeHelpers.DestroyDecoder_(decoderPtr);
                DecodeHelpers.DestroyReceiver_(receiverPtr);

                while (!mediaBufferQueue.IsEmpty)
                {
                    if (mediaBufferQueue.TryDequeue(out var element))
                    {
                        element.Dispose();
                    }
                }
            }
        }
    }
}
