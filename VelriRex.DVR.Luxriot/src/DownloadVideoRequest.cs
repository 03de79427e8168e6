/*
 * Receives a video/mp4 HTTP response through a native receiver and turns the samples it emits into
 * frames. ProcessHttpHeaders checks the Content-Type and, for video/mp4, switches on continuous
 * receiving and builds the receiver with two callbacks. The codec callback creates the decoder.
 * The sample callback runs once per encoded sample. In live mode it decodes the sample into a
 * MediaBuffer and adds it to the caller's queue, which holds at most 64. In archive mode it keeps
 * an EncodedSample in Samples. AppendBuffer and Dispose both take _sync, so the native handles are
 * not destroyed while bytes are being appended.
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
    public class DownloadVideoRequest : HttpRequestBase
    {
        private const string LibName = "DecodeHelpers.dll";

        #region Decoding

        /// <summary>
        /// Queue passed in by the caller and shared with it. Live decoding adds to it, and
        /// CloseCamera empties it, disposing each buffer left in it.
        /// </summary>
        private readonly ConcurrentQueue<MediaBuffer> mediaBufferQueue;

        /// <summary>
        /// Native receiver handle. It is set in ConfigureReceiver only when the response is
        /// video/mp4, and stays IntPtr.Zero otherwise.
        /// </summary>
        private IntPtr receiverPtr;
        /// <summary>
        /// Native decoder handle. It is set only when the receiver reports a codec through
        /// OnCodecDetected, and is used by Decode.
        /// </summary>
        private IntPtr decoderPtr;

        /// <summary>
        /// The delegates are held in fields because the native receiver keeps only function
        /// pointers to them; if the GC collected a delegate, its pointer would dangle.
        /// </summary>
        private ReceiverCodecCallback codecCallback;
        private ReceiverSampleCallback sampleCallback;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate void ReceiverCodecCallback(int type);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private delegate void ReceiverSampleCallback(IntPtr encoded_sample);

        /// <summary>
        /// Set once by Dispose while holding _sync; once it is set, AppendBuffer throws.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Chooses how samples are handled: false decodes them into MediaBuffers, true keeps
        /// EncodedSample wrappers in Samples.
        /// </summary>
        private readonly bool _archive;

        [DllImport(LibName, EntryPoint = "CreateDecoder_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CreateDecoder_(DecodeMediaType type);

        [DllImport(LibName, EntryPoint = "DestroyDecoder_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyDecoder_(IntPtr decoder);

        [DllImport(LibName, EntryPoint = "CreateReceiver_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr CreateReceiver_(DecodeMediaType type);

        [DllImport(LibName, EntryPoint = "DestroyReceiver_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern void DestroyReceiver_(IntPtr receiver);

        [DllImport(LibName, EntryPoint = "SetReceiverCallback_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr SetReceiverCallback_(IntPtr receiver, IntPtr cb);

        [DllImport(LibName, EntryPoint = "SetReceiverCodecCallback_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr SetReceiverCodecCallback_(IntPtr receiver, IntPtr cbc);

        [DllImport(LibName, EntryPoint = "AppendBuffer_", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr AppendBuffer_(IntPtr receiver, IntPtr cb, uint size);

        [DllImport(LibName, EntryPoint = "DestroyDecodedSample_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern void DestroyDecodedSample_(IntPtr decoded_sample);

        /// <summary>
        /// Returns a status, and SampleHandlerLive treats only 0 as success. The processed-size
        /// value written back is not read by Decode.
        /// </summary>
        [DllImport(LibName, EntryPoint = "Decode_", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint Decode_(IntPtr decoder, IntPtr buffer, uint buffer_size,
            ref uint ProcessedDataSize, IntPtr decoded_buffer);

        [DllImport(LibName, EntryPoint = "GetEncodedSampleData2_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GetEncodedSampleData2_(IntPtr encoded_sample);

        [DllImport(LibName, EntryPoint = "GetEncodedSampleSize2_", CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern uint GetEncodedSampleSize2_(IntPtr encoded_sample);

        /// <summary>
        /// Filled only in archive mode, in the order the receiver delivers samples. Nothing in this
        /// class removes or disposes them.
        /// </summary>
        public List<PlaybackProcessor.EncodedSample> Samples { get; } = new List<PlaybackProcessor.EncodedSample>();

        #endregion

        private readonly object _sync = new object();

        public DownloadVideoRequest(string user, string password, Uri uri, ConcurrentQueue<MediaBuffer> mediaBufferQueue, bool archive = false)
            : base(user, password, uri)
        {
            _archive = archive;
            this.mediaBufferQueue = mediaBufferQueue;
        }
        /// <summary>
        /// Runs the base header handling first. Only a Content-Type starting with video/mp4 turns
        /// on continuous receiving and builds the receiver, and the method returns true either way.
        /// </summary>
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

        #region Decoding

        private void ConfigureReceiver()
        {
            // The receiver is always created for H264 here; the codec actually in the stream is
            // reported later through the codec callback.
            receiverPtr = CreateReceiver_(DecodeMediaType.H264);
            codecCallback = OnCodecDetected;
            sampleCallback = OnSampleImpl;
            SetReceiverCodecCallback_(receiverPtr, Marshal.GetFunctionPointerForDelegate(codecCallback));
            SetReceiverCallback_(receiverPtr, Marshal.GetFunctionPointerForDelegate(sampleCallback));
        }

        private void OnCodecDetected(int codec)
        {
            // Codec code 1 selects H264; every other value, unexpected ones included, selects
            // H265.
            var decoderType = codec == 1 ? DecodeMediaType.H264 : DecodeMediaType.H265;
            decoderPtr = CreateDecoder_(decoderType);
        }

        private void OnSampleImpl(IntPtr encoded_sample)
        {
            // Exceptions are caught and logged with the request URI, so none escape into the
            // native code that invoked the callback.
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
        /// Decodes one sample into a new 8 MiB buffer (8 * 1024 * 1024 = 8,388,608 bytes). A
        /// nonzero status disposes the buffer; on success it goes to Enque, which may still drop
        /// it. The finally block releases the native sample on every outcome, including an
        /// exception.
        /// </summary>
        private void SampleHandlerLive(IntPtr encoded_sample_ptr)
        {
            try
            {
                var encoded_data_ptr = GetEncodedSampleData2_(encoded_sample_ptr);
                var encoded_size = GetEncodedSampleSize2_(encoded_sample_ptr);

                var mediaBuffer = new MediaBuffer(8 * 1024 * 1024);

                var res = Decode(encoded_data_ptr, encoded_size, mediaBuffer.GetInstancePtr());

                if (res != 0)
                {
                    mediaBuffer.Dispose();
                    return;
                }

                Enque(mediaBuffer);
            }
            finally
            {
                DestroyDecodedSample_(encoded_sample_ptr);
            }
        }

        /// <summary>
        /// Wraps the native sample, calls GetDimensions on the wrapper, and stores the wrapper in
        /// Samples. Unlike the live path, it does not release the native sample here.
        /// </summary>
        private void SampleHandlerArchive(IntPtr encoded_sample)
        {
            PlaybackProcessor.EncodedSample sample = new PlaybackProcessor.EncodedSample(encoded_sample);
            uint w = 0;
            uint h = 0;
            sample.GetDimensions(ref w, ref h);

            Samples.Add(sample);
        }

        /// <summary>
        /// Uses the decoder created in OnCodecDetected. dataProcessed starts at 0, and the value
        /// written back to it is not returned.
        /// </summary>
        private uint Decode(IntPtr bufferPtr, uint bufferSize, IntPtr decodedBufferPtr)
        {
            uint dataProcessed = 0;

            return Decode_(decoderPtr, bufferPtr, bufferSize, ref dataProcessed, decodedBufferPtr);
        }

        /// <summary>
        /// Caps the shared queue at 64. When 64 or more buffers are waiting, the new buffer is
        /// disposed, so the newest frame is dropped and the older ones stay queued.
        /// </summary>
        private void Enque(MediaBuffer mediaBuffer)
        {
            const int maxQueueLen = 64;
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
        /// Feeds raw bytes to the native receiver while holding _sync. After Dispose it throws; an
        /// empty array is ignored. Exceptions raised inside the native call are logged, not
        /// rethrown.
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
                        (bufferPtr, length) => { AppendBuffer_( receiverPtr, bufferPtr, length); });
                }
                catch (Exception ex)
                {
                    ex.LogError(nameof(AppendBuffer), $"Uri: {uri}");
                }
            }
        }

        /// <summary>
        /// Pins the array so the GC cannot move it while native code reads through bufferPtr,
        /// passes its address and length to handler, then unpins it.
        /// </summary>
        private static void InvokeBuffer(byte[] buffer, Action<IntPtr, uint> handler)
        {
            var gcHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            var bufferPtr = gcHandle.AddrOfPinnedObject();
            handler(bufferPtr, (uint)buffer.Length);
            gcHandle.Free();
        }
        
        /// <summary>
        /// Closes the base request, then drains the shared queue and disposes every buffer. The
        /// native receiver and decoder are left for Dispose to destroy.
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
        /// base.Dispose runs on every call, but the decoder and receiver are destroyed only on the
        /// first. Holding _sync stops this from overlapping an AppendBuffer call.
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

                DestroyDecoder_(decoderPtr);
                DestroyReceiver_(receiverPtr);
            }
        }
    }
}
