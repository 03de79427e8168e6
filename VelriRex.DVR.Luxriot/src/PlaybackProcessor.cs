/*
 * Plays back recorded video for one channel of a remote archive over HTTP and pushes decoded
 * frames into a shared queue. Two threads cooperate. A playback thread advances the position by
 * steady-clock time about 60 times a second and asks for the frame at that position. A
 * fetch/decode thread, woken by an event, downloads sample ranges around the position, decodes
 * them and moves a separate decoder position forward. One lock guards the range lists, both
 * positions and the playing flag, and events carry the termination, decode-request,
 * decode-progress, play and seek signals between the threads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace VelriRex.DVR.Luxriot
{
    public class PlaybackProcessor
    {
        /// <summary>
        /// Channel number inserted into every archive URL path.
        /// </summary>
        private readonly uint _chan;

        private readonly object _sync = new object();
        /// <summary>
        /// Manual-reset, so once Terminate sets it, it stays signalled and every later wait in both
        /// thread loops sees it.
        /// </summary>
        private readonly ManualResetEvent _term = new ManualResetEvent(false);
        /// <summary>
        /// Auto-reset: several Set calls made before the decode thread waits again produce a single
        /// wakeup.
        /// </summary>
        private readonly AutoResetEvent _decode_needed = new AutoResetEvent(false);
        /// <summary>
        /// Set after each successfully decoded frame; GetDecodedFrameFor waits on it for up to 3 s.
        /// </summary>
        private readonly AutoResetEvent _some_decoded = new AutoResetEvent(false);
        /// <summary>
        /// Set only by the Playing setter on a change from false to true, so the playback thread
        /// restarts its clock.
        /// </summary>
        private readonly AutoResetEvent _play = new AutoResetEvent(false);
        /// <summary>
        /// Set by Forward and Rewind so the playback thread shows the frame at the new position
        /// even while paused.
        /// </summary>
        private readonly AutoResetEvent _seek = new AutoResetEvent(false);

        /// <summary>
        /// Playback position in Unix milliseconds. The playback thread advances it, Forward and
        /// Rewind move it, and the decode thread reads it on each wakeup.
        /// </summary>
        private long _PlaybackPositionTimestamp;
        /// <summary>
        /// Timestamp at the end of the latest decoded frame. GetDecodedFrameFor compares it with
        /// the requested time to decide whether it must wait for decoding.
        /// </summary>
        private long _DecoderPositionTimestamp;
        /// <summary>
        /// Not readonly because ChunkCleanup replaces the whole list with a filtered copy.
        /// </summary>
        private List<SampleRange> _Sample_ranges = new List<SampleRange>();
        /// <summary>
        /// Ranges removed by Rewind. They are held here until ChunkCleanup on the decode thread, or
        /// Terminate, releases their samples.
        /// </summary>
        private readonly List<SampleRange> _dropped_ranges = new List<SampleRange>();
        /// <summary>
        /// The constructor overwrites this initial value.
        /// </summary>
        private readonly DecodeMediaType _decodeMediaType = DecodeMediaType.H265;
        private readonly Thread _playback_thread;
        private readonly Thread _fetch_decode_thread;

        private bool _PlayingValue;
        private bool Playing
        {
            get { lock (_sync) { return _PlayingValue; } }
            // Monitor locks are reentrant, so Play, Pause and TogglePlayback can hold _sync and
            // still call this setter. Repeated Play calls signal nothing after the first.
            set { lock (_sync) { if (value != _PlayingValue) { _PlayingValue = value; if (value) { _play.Set(); } } } }
        }

        private bool _terminated;
        private readonly HttpApiConfig _cf;
        private readonly ConcurrentQueue<MediaBuffer> _que;

        /// <summary>
        /// Both threads start before the constructor returns. A background task then polls the
        /// position, every 10 ms while playing and every 1 s while paused. Once the position
        /// reaches end_time, it posts Terminate to the synchronization context of the constructing
        /// thread.
        /// </summary>
        public PlaybackProcessor(HttpApiConfig cf, ConcurrentQueue<MediaBuffer> que, uint channel, long start_time, long end_time, DecodeMediaType decodeMediaType)
        {
            // False is already the field default, so this assignment signals no event.
            Playing = false;
            _cf = cf;
            _que = que;
            _chan = channel;
            _PlaybackPositionTimestamp = start_time;
            _decodeMediaType = decodeMediaType;
            _playback_thread = new System.Threading.Thread(ThreadProc);
            _playback_thread.Start();
            _fetch_decode_thread = new System.Threading.Thread(FetchDecodeThreadProc);
            _fetch_decode_thread.Start();
            
            // Stop at the end
            Task.Run(() => { while (_PlaybackPositionTimestamp < end_time) { if (Playing) { Thread.Sleep(10); } else { Thread.Sleep(1000); } } })
                .ContinueWith((t) => { Terminate(); },
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The list can be null for a range whose download never filled it. Encoded samples may
        /// already have been disposed after decoding; their Dispose ignores the second call.
        /// </summary>
        private void ReleaseChunk(List<SamplePair> sample_pairs)
        {
            if (sample_pairs == null) return;
            foreach (var each in sample_pairs)
            {
                each.Encoded.Dispose();
                each.Decoded?.Dispose();
            }
        }

        /// <summary>
        /// Signals _term and joins both threads before touching the lists, so neither thread still
        /// uses a sample while it is released. A second call returns at once.
        /// </summary>
        public void Terminate()
        {
            if (_terminated) return;
            _terminated = true;
            _term.Set();
            _fetch_decode_thread.Join();
            _playback_thread.Join();
            // Merges the dropped ranges so they are released in the same pass.
            _Sample_ranges.AddRange(_dropped_ranges);
            foreach (var each in _Sample_ranges)
            {
                ReleaseChunk(each.SamplePairs);
            }
            _Sample_ranges.Clear();
        }

        public void Play() { lock (_sync) { Playing = true; } }
        public void Pause() { lock (_sync) { Playing = false; } }
        /// <summary>
        /// Moves the position 8 hours ahead (28,800,000 ms) and signals the playback thread.
        /// </summary>
        public void Forward() { lock (_sync) { _PlaybackPositionTimestamp += 1000 * 60 * 60 * 8; _seek.Set(); } }
        /// <summary>
        /// All ranges are dropped from the list and released later by the decode thread, and the
        /// position moves back 5 s.
        /// </summary>
        public void Rewind() { lock (_sync) { _dropped_ranges.AddRange(_Sample_ranges); _Sample_ranges.Clear(); _PlaybackPositionTimestamp -= 5000; _seek.Set(); } }
        /// <summary>
        /// The read and the write of Playing happen inside one lock, so no other caller can flip
        /// the flag between them.
        /// </summary>
        public void TogglePlayback() { lock (_sync) { Playing = !Playing; } }

        /// <summary>
        /// Placeholder ranges count as well, because their InternalBoundary is the requested
        /// window. A download already in progress is therefore not requested a second time.
        /// </summary>
        private bool HaveRequestedRangeFor(long time)
        {
            lock (_sync) 
            { 
                if (_Sample_ranges.Count < 1) return false;
                foreach (var each in _Sample_ranges)
                {
                    if (each.InternalBoundary.IsInRange(time)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a placeholder range from time−1 s to time+20 s, asks the timeline for segments in
        /// that window, streams from the start of the first suitable one, and then fills the
        /// placeholder from the stream headers. Example: for time 100000 the window is
        /// 99000..120000.
        /// </summary>
        private void RequestRangesFor(long time)
        {
            var requested_range = new Boundary() { From = time - 1000, To = time + 20000 };
            var sr = new SampleRange() { RequestedBoundary = requested_range, InternalBoundary = requested_range };
            lock (_sync)
            {
                // The placeholder is added before any network call so that HaveRequestedRangeFor
                // sees it while the request runs.
                _Sample_ranges.Add(sr);
            }
            // Acquire available~
            var substreams = new ConcurrentQueue<MediaBuffer>();
            IEnumerable<Boundary> candidates = null;
            // 1) Try a >1000 ms jump
            {
                var eventsUri = new Uri(string.Format(
                    "http://{0}:{1}/archive/{2}/timeline?start={3}&interval={4}&end={5}",
                    _cf.Host, _cf.Port, _chan, requested_range.From, 1000, requested_range.To));
                using (var jsr = new JsonRequest(_cf.User, _cf.Password, eventsUri))
                {
                    var jr = jsr.GetJsonResponse<List<long[]>>();
                    // Returning here leaves the placeholder with a null DataBoundary; the decode
                    // loop and FindRecent skip such ranges, but they still block new requests for
                    // their window.
                    if (jr == null) return;
                    // The timeline answers with [from, to] pairs. Segments longer than 1 s are
                    // preferred.
                    candidates = jr.Select(x => new Boundary { From = x[0], To = x[1] }).Where(x => x.Duration > new TimeSpan(0, 0, 1));
                    // 2) Try detecting an event of any length
                    if (candidates.Count() == 0)
                    {
                        // The fallback keeps every segment with a non-negative duration.
                        candidates = jr.Select(x => new Boundary { From = x[0], To = x[1] }).Where(x => x.Duration >= new TimeSpan(0, 0, 0));
                    }
                }
            }
            var candidate = candidates.FirstOrDefault();
            if (candidate == null) return;
            {
                var streamUri = new Uri(string.Format(
                    "http://{0}:{1}/archive/{2}/stream?time={3}",
                    _cf.Host, _cf.Port, _chan, candidate.From));
                using (var sr2 = new StreamRequest(_cf.User, _cf.Password, streamUri, substreams, _decodeMediaType, true))
                {
                    var tr = sr2.GetResponse();
                    // The response headers give the real start and end of the delivered data and
                    // the timestamp of its last sample.
                    var data_start = long.Parse(tr.MaybeResponseHeaderValue("X-Stream-Start-Time"));
                    var data_end = long.Parse(tr.MaybeResponseHeaderValue("X-Stream-End-Time"));
                    var last_sample_ts = long.Parse(tr.MaybeResponseHeaderValue("X-Stream-Last-Sample-Timestamp"));
                    var avail_bounds = new Boundary() { From = data_start, To = data_end };
                    lock (_sync)
                    {
                        // The match is by reference, against the placeholder this call added.
                        var old_sr = _Sample_ranges.SingleOrDefault(x => x == sr);
                        // Rewind or ChunkCleanup may have removed the placeholder while the
                        // request ran; in that case the downloaded samples are released instead
                        // of being stored.
                        if (old_sr == null) { foreach (var s in sr2.Samples) s.Dispose(); return; }
                        sr.RequestedBoundary = requested_range;
                        sr.DataBoundary = avail_bounds;
                        sr.TimelineBoundary = candidate;
                        // Lookups now use the extent of the delivered data instead of the
                        // requested window.
                        sr.InternalBoundary = avail_bounds;
                        sr.LastTs = last_sample_ts;
                        // Pairs start without a decoded buffer; the decode thread fills them.
                        sr.SamplePairs = sr2.Samples.Select(x => new SamplePair() { Encoded = x }).ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a native sample handle. Every native-backed property goes through Ensure, which
        /// throws once the sample is disposed.
        /// </summary>
        public class EncodedSample : IDisposable
        {
            private readonly IntPtr _instance;
            private bool _disposed;

            public EncodedSample(IntPtr p)
            {
                _instance = p;
            }
            public override string ToString()
            {
                return string.Format("{0} ({1} {2})", Boundary.HumanTimestampText(Timestamp),
                    Boundary.HumanTimeText(UnixTime.DateTime_From_UnixTimestamp_Milliseconds(Timestamp)),
                    DecodeResult);
            }
            public Nullable<int> DecodeResult { get; set; }
            public ulong Duration { get { return DecodeHelpers.GetEncodedSampleDuration_(Ensure(_instance)); } }
            public long Timestamp { get; set; }
            /// <summary>
            /// Example: a Duration of 400000 gives 40 ms.
            /// </summary>
            public long DurationMs { get { return (long)(Duration / 10000); } }// Duration is in units of 100 ns
            public long DurationMsCopy { get; set; }// From encoded to pair, for the decoded frame~
            public DateTime TimestampDate { get { return UnixTime.DateTime_From_UnixTimestamp_Milliseconds(Timestamp); } }
            /// <summary>
            /// Decode results 0 and 2 count as success; anything else makes the decode loop skip the sample.
            /// </summary>
            public bool DecodeSuccess { get { return 0 == DecodeResult || 2 == DecodeResult; } }
            public IntPtr Data2 { get { return DecodeHelpers.GetEncodedSampleData2_(Ensure(_instance)); } }
            public uint Size2 { get { return DecodeHelpers.GetEncodedSampleSize2_(Ensure(_instance)); } }
            public bool Keyframe { get { return 0 != DecodeHelpers.GetEncodedSampleKeyframe_(Ensure(_instance)); } }
            public void GetDimensions(ref uint w, ref uint h) { DecodeHelpers.GetEncodedSampleDimensions_(Ensure(_instance), ref w, ref h); }
            private IntPtr Ensure(IntPtr instance)
            {
                if (_disposed) { throw new Exception(); }
                return _instance;
            }
            /// <summary>
            /// Sets the flag before the native call, so later calls and property reads never reach
            /// the freed handle.
            /// </summary>
            public void Dispose()
            {
                if (_disposed) return;
                _disposed = true;
                DecodeHelpers.DestroyDecodedSample_(_instance);
            }
        }

        /// <summary>
        /// Decoded stays null until decoding succeeds and is disposed by FindRecent once a newer
        /// frame is chosen.
        /// </summary>
        private class SamplePair
        {
            public EncodedSample Encoded { get; set; }
            public MediaBuffer Decoded { get; set; }

            public override string ToString()
            {
                return Encoded?.ToString() ?? "(nul)";
            }
        }

        /// <summary>
        /// InternalBoundary is the boundary used for lookups. It holds the requested window until
        /// the data arrives and the delivered data range afterwards.
        /// </summary>
        private class SampleRange
        {
            public List<SamplePair> SamplePairs { get; set; }
            public Boundary RequestedBoundary { get; set; }
            public Boundary TimelineBoundary { get; set; }
            public Boundary DataBoundary { get; set; }
            public Boundary InternalBoundary { get; set; }
            public long LastTs { get; set; }
            /// <summary>
            /// Yields 0 when SamplePairs is null. On an empty list, LINQ Last throws
            /// InvalidOperationException.
            /// </summary>
            public long LastSamplesTs { get { return SamplePairs?.Last().Encoded.Timestamp ?? 0; } }
            public override string ToString()
            {
                return InternalBoundary?.ToString() ?? "(nul)";
            }
        }

        /// <summary>
        /// Takes the first range with data that contains time. Among its decoded frames it picks
        /// the latest one at or before time and less than 1000 ms older. Example: for time 50000
        /// with frames at 48900, 49500 and 49960, it picks 49960; 48900 is too old. Decoded frames
        /// older than the chosen one are then disposed.
        /// </summary>
        private MediaBuffer FindRecent(long time)
        {
            SamplePair sp = null;
            MediaBuffer ret = null;
            lock (_sync)
            {
                // Closest fit~
                var sr = _Sample_ranges.FirstOrDefault(x => x.DataBoundary != null && x.InternalBoundary.IsInRange(time));
                if (sr == null) return null;
                sp = sr.SamplePairs
                    .Where(x => x.Decoded != null && x.Decoded.Timestamp <= time && time - x.Decoded.Timestamp < 1000)
                    .OrderByDescending(x => x.Decoded.Timestamp)
                    .FirstOrDefault();
                if (sp != null)
                {
                    foreach (var each in sr.SamplePairs.Where(x => x.Decoded?.Timestamp < sp.Decoded.Timestamp))
                    {
                        each.Decoded?.Dispose();
                    }
                }
                ret = sp?.Decoded;
            }
            if (ret != null) Boundary.HumanTimestampText(ret.Timestamp);
            if (ret != null) Boundary.HumanTimeText(UnixTime.DateTime_From_UnixTimestamp_Milliseconds(ret.Timestamp));
            Boundary.HumanTimestampText(time);
            Boundary.HumanTimeText(UnixTime.DateTime_From_UnixTimestamp_Milliseconds(time));
            Boundary.HumanTimestampText(UnixTime.UnixTimestamp_Milliseconds());
            return ret;
        }

        /// <summary>
        /// Example: with the decoder at 57000 and time 51000, the decoder is 6000 ms ahead, more
        /// than 5000, so the method signals and waits. With the decoder at 51500 and time 51000, it
        /// is 500 ms ahead, under 1000, so it only nudges decoding and returns at once.
        /// </summary>
        private MediaBuffer GetDecodedFrameFor(long time)
        {
            long playback_pos = 0;
            lock (_sync) { playback_pos = _DecoderPositionTimestamp; }
            if (playback_pos < time || playback_pos - time > 5000)
            {
                _decode_needed.Set();
                int ret = WaitHandle.WaitAny(new WaitHandle[] { _term, _some_decoded }, 3000);
                // 258 is WaitHandle.WaitTimeout and 0 is the _term index; in both cases no frame
                // is returned.
                if (258 == ret) { return null; }
                else if (0 == ret) { return null; }
            }
            else
            {
                if (playback_pos - time < 1000) _decode_needed.Set();
            }
            return FindRecent(time);
        }

        private void ShowDecodedFrameAt(long time)
        {
            ShowDecodedFrameAtImpl(time);
        }

        /// <summary>
        /// Skips the frame when it is the same object as the last queued one, so a 60 Hz tick does
        /// not queue duplicates. The consumer backlog is capped at 16.
        /// </summary>
        private void ShowDecodedFrameAtImpl(long time)
        {
            var decoded = GetDecodedFrameFor(time);
            if (decoded == null) return;// nothing found?
            MediaBuffer peeked = _que.LastOrDefault();
            if (decoded != peeked && _que.Count < 16)
            {
                decoded.PreventDispose();
                _que.Enqueue(decoded);
            }
        }

        /// <summary>
        /// The decoder belongs to this thread and is disposed on termination. Each wakeup reads the
        /// position, requests a range if none covers it, cleans up old ranges, then decodes from a
        /// snapshot of the range list.
        /// </summary>
        private void FetchDecodeThreadProc()
        {
            var decoder = new FFMpegDecoder(_decodeMediaType);
            while (true)
            {
                var wh = WaitHandle.WaitAny(new WaitHandle[] { _term, _decode_needed }, Int32.MaxValue);
                // With an Int32.MaxValue timeout, a timeout result just waits again.
                if (258 == wh) continue;
                if (0 == wh) { decoder.Dispose(); break; }
                var time = 0L;
                lock (_sync) 
                { 
                    time = _PlaybackPositionTimestamp;
                }
                if (!HaveRequestedRangeFor(time))
                {
                    RequestRangesFor(time);
                }
                ChunkCleanup(time);
                List<SampleRange> sample_ranges = null;
                lock (_sync)
                {
                    // The snapshot is taken so Rewind and ChunkCleanup can change the list while
                    // decoding runs outside the lock.
                    sample_ranges = _Sample_ranges.ToList();
                }
                var loopd = 0;
                foreach (var each in sample_ranges)
                {
                    if (each.DataBoundary != null)
                    {
                        bool decode_again = false;
                        // Timestamps are rebuilt from the start of the range data by adding up
                        // durations. Example: with From 100000 and 40 ms frames, the frames get
                        // 100000, 100040 and 100080.
                        long last_ts = each.DataBoundary.From;
                        foreach (var sp in each.SamplePairs)
                        {
                            // Pairs already tried are only passed over. A failed pair adds 0,
                            // since DurationMsCopy is set only on success.
                            if (sp.Encoded.DecodeResult != null)
                            {
                                last_ts = sp.Encoded.Timestamp + sp.Encoded.DurationMsCopy;
                                decode_again = true;
                                continue;
                            }
                            var decoded_buffer = new MediaBuffer(8 * 1024 * 1024);
                            // This pair keeps a null DecodeResult and is tried again on a later
                            // pass.
                            if (decoded_buffer.GetInstancePtr() == System.IntPtr.Zero) continue;
                            sp.Encoded.DecodeResult = (int)decoder.Decode(sp.Encoded.Data2, sp.Encoded.Size2, decoded_buffer);
                            // A failed sample gets the running timestamp but adds no duration.
                            // Because DecodeResult is set, it is not retried.
                            if (!sp.Encoded.DecodeSuccess) { sp.Encoded.Timestamp = last_ts; decoded_buffer.Dispose(); continue; }
                            loopd++;
                            sp.Decoded = decoded_buffer;
                            // Fix timestamps later by taking last decoded ts + duration?
                            sp.Encoded.Timestamp = last_ts;
                            sp.Decoded.Timestamp = last_ts;
                            // The duration is copied because the encoded sample is disposed below,
                            // and Duration throws after that.
                            sp.Encoded.DurationMsCopy = sp.Encoded.DurationMs;
                            last_ts += sp.Encoded.DurationMsCopy;
                            var keyframe = sp.Encoded.Keyframe;
                            lock (_sync)
                            {
                                // We always want to find the closest match to where we are playing,
                                //  and when jumping to another part, the decoded ts needs to catch up,
                                //  so don't bother queueing 5 seconds of frames if they are 10 seconds ahead when that happens
                                if (last_ts > _DecoderPositionTimestamp)
                                {
                                    _DecoderPositionTimestamp = last_ts;
                                }
                                else if (_DecoderPositionTimestamp - _PlaybackPositionTimestamp > 5000)
                                {
                                    // Example: decoder at 70000 and playback at 60000 is 10000
                                    // ahead, more than 5000, so the decoder position snaps back to
                                    // 60000.
                                    _DecoderPositionTimestamp = _PlaybackPositionTimestamp;
                                }
                            }
                            // The native encoded sample is freed as soon as it is decoded; only
                            // the decoded buffer is kept.
                            sp.Encoded.Dispose();
                            // Catch up max 1 second ahead but only about 1 second ahead of playback
                            _some_decoded.Set();
                            const int one_second = 1000;
                            // Example: with time 100000, last_ts 101040 and To 120000, both gaps
                            // exceed 1 s, so decoding pauses. The next wakeup resumes after the
                            // pairs already tried.
                            if (each.DataBoundary.To - last_ts > one_second && last_ts - time > one_second)
                            {
                                decode_again = true;
                                break;
                            }
                        }
                        // If this range decoded nothing new, the loop goes on to the next range
                        // instead of stopping.
                        if (loopd == 0) decode_again = false;
                        // Prefetch: when decoding is within 3 s of the end of this range and
                        // nothing covers 3 s past that point, a range starting at the range's end
                        // is requested.
                        if (each.DataBoundary.IsInRange(last_ts) && each.DataBoundary.To - last_ts < 3000 &&
                            !HaveRequestedRangeFor(last_ts + 3000))
                        {
                            var nextFrameTimeUri = new Uri(string.Format(
                                "http://{0}:{1}/archive/{2}/nextFrameTime?time={3}",
                                _cf.Host, _cf.Port, _chan, each.DataBoundary.To));
                            using (var jsr = new JsonRequest(_cf.User, _cf.Password, nextFrameTimeUri))
                            {
                                var jr = jsr.GetJsonResponse<long>();
                                var next_boundary = new Boundary() { From = each.DataBoundary.To, To = jr };
                            }
                            RequestRangesFor(each.DataBoundary.To);
                            // Signals this thread again so the new range gets decoded without
                            // waiting for playback.
                            _decode_needed.Set();
                        }
                        if (decode_again) break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores a native time value in a 16-byte buffer. Elapsed reads the current time into a
        /// second buffer and asks native code for the difference, which ThreadProc adds straight to
        /// the millisecond position.
        /// </summary>
        public class SteadyClock
        {
            /// <summary>
            /// Pins the array so the garbage collector cannot move it while native code writes
            /// through the pointer. It is unpinned after the handler returns.
            /// </summary>
            public static void InvokeBuffer(byte[] buffer, Action<IntPtr, UInt32> handler)
            {
                GCHandle pinnedKey = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                IntPtr pKey = pinnedKey.AddrOfPinnedObject();
                handler(pKey, (uint)buffer.Length);
                pinnedKey.Free();
            }
            private readonly byte[] _then = new byte[16];
            public SteadyClock()
            {
                Reset();
            }
            public void Reset()
            {
                SteadyClock.InvokeBuffer(_then, (IntPtr p, uint s) => { uint s2 = s; DecodeHelpers.GetTime_(p, ref s2); });
            }
            public long Elapsed()
            {
                long ms_elapsed = 0;
                // The calls are nested so both buffers stay pinned during the difference call.
                SteadyClock.InvokeBuffer(new byte[8], (p1, s1) => {
                    uint s3 = s1; DecodeHelpers.GetTime_(p1, ref s3);
                    SteadyClock.InvokeBuffer(_then, (p2, s2) => {
                        ms_elapsed = DecodeHelpers.GetTimeDiff_(p1, p2);
                    });
                });
                return ms_elapsed;
            }
        }

        /// <summary>
        /// Owns one native decoder. Decode passes the encoded bytes and the target buffer's native
        /// pointer, and returns the native result code, which the caller stores as DecodeResult.
        /// </summary>
        public class FFMpegDecoder : IDisposable
        {
            private readonly IntPtr _decoder_instance_ptr;
            private bool _destroyed;
            private uint _frame;

            public FFMpegDecoder(DecodeMediaType type)
            {
                _decoder_instance_ptr = DecodeHelpers.CreateDecoder_(type);
            }
            /// <summary>
            /// Guarded by a flag, so disposing twice does not destroy the native decoder twice.
            /// </summary>
            public void Dispose()
            {
                if (_destroyed) return;
                DecodeHelpers.DestroyDecoder_(_decoder_instance_ptr);
                _destroyed = true;
            }
            public uint Decode(IntPtr buffer, uint buffer_size, MediaBuffer decoded_buffer)
            {
                uint decoded_buffer_size = 0;
                uint ret = DecodeHelpers.Decode_(_decoder_instance_ptr, buffer, buffer_size, ref decoded_buffer_size, decoded_buffer.GetInstancePtr());
                _frame++;
                return ret;
            }
        }

        /// <summary>
        /// Removes ranges whose InternalBoundary ends before time, but only while more than one
        /// range exists, so the last range is never dropped by age. Dropped ranges from Rewind are
        /// released too, outside the lock.
        /// </summary>
        private void ChunkCleanup(long time)
        {
            List<SampleRange> old_ranges = new List<SampleRange>();
            lock (_sync)
            { 
                if (_Sample_ranges.Count > 1)
                {
                    old_ranges = _Sample_ranges.Where(x => x.InternalBoundary.To < time).ToList();
                    // Except builds a new list object; snapshots taken earlier keep the old one.
                    _Sample_ranges = _Sample_ranges.Except(old_ranges).ToList();
                }
                old_ranges.AddRange(_dropped_ranges);
                _dropped_ranges.Clear();
            }
            foreach (var each in old_ranges)
            {
                ReleaseChunk(each.SamplePairs);
            }
        }

        /// <summary>
        /// 1000 / 60 is 16 ms in integer division. Wait results: 0 means terminate, 1 means play, 2
        /// means seek, and 258 is a timeout tick.
        /// </summary>
        private void ThreadProc()
        {
            var clock = new SteadyClock();
            Nullable<long> last = null;
            int tmo = 1000 / 60;
            while (true) 
            {
                var wh = WaitHandle.WaitAny(new WaitHandle[] { _term, _play, _seek }, tmo);
                if (0 == wh) return;
                // Restores the tick after a paused wait set the timeout to infinite.
                tmo = 1000 / 60;
                long passed = 0;
                long a = 0;
                if (1 == wh)
                {
                    // Clearing last makes the first step after play zero, so paused time is not
                    // added.
                    last = null;
                    clock.Reset();// Don't count time since stop to play in this case
                }
                else if (2 == wh)
                {
                    // Handle seeking in stopped state
                    ShowDecodedFrameAt(_PlaybackPositionTimestamp);
                    a = clock.Elapsed();
                }
                else
                {
                    a = clock.Elapsed();
                }
                // Example: readings of 84 and then 100 add 16 ms to the position.
                if (last != null) passed = a - last.Value;
                last = a;
                lock (_sync)
                {
                    // While paused, the next wait has no timeout and ends only on play, seek or
                    // terminate.
                    if (!Playing) { tmo = Int32.MaxValue; continue; }
                    _PlaybackPositionTimestamp += passed;
                }
                ShowDecodedFrameAt(_PlaybackPositionTimestamp);
            }
        }
        /// <summary>
        /// Converts between DateTime and Unix time relative to the UTC epoch.
        /// </summary>
        public static class UnixTime
        {
            /// <summary>
            /// Unix epoch time - January 1, 1970, at 00:00:00.000 UTC
            /// Unix timestamps are not affected by time zones
            /// </summary>
            public static readonly DateTime Epoch =
                new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            public static long UnixTimestamp_Milliseconds()
            {
                return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
            }
            /// <summary>
            /// ToUniversalTime converts Local values, and Unspecified ones treated as local, before
            /// subtracting.
            /// </summary>
            public static long UnixTimestamp_Milliseconds(DateTime dt)
            {
                return (long)(dt.ToUniversalTime() - Epoch).TotalMilliseconds;
            }
            /// <summary>
            /// Subtracts without conversion; DateTime subtraction ignores Kind, so a local time
            /// gives a zone-shifted result.
            /// </summary>
            public static long UnixTimestamp_Milliseconds2(DateTime dt)
            {
                return (long)(dt - Epoch).TotalMilliseconds;
            }
            /// <summary>
            /// The result has Kind Utc, inherited from Epoch.
            /// </summary>
            public static DateTime DateTime_From_UnixTimestamp_Milliseconds(long unix_timestamp_ms)
            {
                return Epoch.AddMilliseconds(unix_timestamp_ms);
            }
            public static long UnixTimestamp_Seconds()
            {
                return (long)(DateTime.UtcNow - Epoch).TotalSeconds;
            }
            public static DateTime DateTime_From_UnixTimestamp_Seconds(long unix_timestamp_s)
            {
                return Epoch.AddSeconds(unix_timestamp_s);
            }
        }
    }
}
