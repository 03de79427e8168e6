/*
 * Loads a wrapper type by reflection from a DLL in the application's base directory. It builds a
 * stream proxy from a URI with two 15-second timeouts, routes the proxy's frame, failure and stop
 * events to this class's own events, and then starts it. ParseStream must run first, because
 * StopStream and Dispose work on the proxy it stores.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace VelriRex.DVR.VideoInsightRestful
{
    class MP4StreamProcessor : IDisposable
    {
        /// <summary>
        /// Held as object because its type is known only at run time, so every call on it goes
        /// through reflection.
        /// </summary>
        object _proxy;

        public event Action<Bitmap> FrameReady;
        public event Action<string> StreamError;
        public event Action StreamStopped;

        public void ParseStream(string requestUriString)
        {
            try
            {
                Uri uri = new Uri(requestUriString);
                TimeSpan timeOut = TimeSpan.FromSeconds(15);
                TimeSpan timeOut2 = TimeSpan.FromSeconds(15);

                Type type = Load();
                // The static FromUri gets the URI, both timeouts and two zero integers; the count
                // and types must match its signature, or Invoke throws.
                _proxy = type
                    .GetMethod("FromUri")
                    .Invoke(null, new object[] { uri, timeOut, timeOut2, 0, 0 });


                // Handlers are attached before Start, so events raised once streaming begins reach
                // subscribers.
                SubscribeToStreamEvents();

                _proxy
                    .GetType()
                    .GetMethod("Start")
                    .Invoke(_proxy, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void StopStream()
        {
            // The null-conditional chain makes this a no-op when ParseStream has not set _proxy.
            _proxy
                ?.GetType()
                ?.GetMethod("Stop")
                ?.Invoke(_proxy, null);
        }

        private Type Load()
        {
            // The assembly identity is read from the file, and Assembly.Load then resolves it by
            // that name.
            AssemblyName assemblyName = AssemblyName.GetAssemblyName(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebEye.Stream.Win32.dll"));

            return Assembly
                .Load(assemblyName)
                .GetType("WebEye.ManagedWrapper");
        }

        private void SubscribeToStreamEvents()
        {
            if (_proxy == null)
                return;

            // FrameRecieved
            var evt = _proxy.GetType().GetEvent("FrameRecieved");
            // The Raise methods are private instance methods, so these binding flags are needed;
            // each must match its event's delegate signature, or CreateDelegate throws.
            var met = typeof(MP4StreamProcessor).GetMethod("RaiseFrameRecievedEvent", BindingFlags.Instance | BindingFlags.NonPublic);
            var deleg = Delegate.CreateDelegate(evt.EventHandlerType, this, met);
            evt.AddEventHandler(_proxy, deleg);

            // StreamFailed
            var evt2 = _proxy.GetType().GetEvent("StreamFailed");
            var met2 = typeof(MP4StreamProcessor).GetMethod("RaiseStreamFailedEvent", BindingFlags.Instance | BindingFlags.NonPublic);
            var deleg2 = Delegate.CreateDelegate(evt2.EventHandlerType, this, met2);
            evt2.AddEventHandler(_proxy, deleg2);

            // StreamStopped
            var evt3 = _proxy.GetType().GetEvent("StreamStopped");
            var met3 = typeof(MP4StreamProcessor).GetMethod("RaiseStreamStoppedEvent", BindingFlags.Instance | BindingFlags.NonPublic);
            var deleg3 = Delegate.CreateDelegate(evt3.EventHandlerType, this, met3);
            evt3.AddEventHandler(_proxy, deleg3);
        }

        void RaiseFrameRecievedEvent(Bitmap frame)
        {
            FrameReady?.Invoke(frame);
        }

        void RaiseStreamFailedEvent(string error)
        {
            StreamError?.Invoke(error);
        }

        void RaiseStreamStoppedEvent()
        {
            StreamStopped?.Invoke();
        }

        public void Dispose()
        {
            // A delegate rebuilt from the same target and method equals the one added, so
            // RemoveEventHandler can match it. Any exception is discarded, including the one from
            // a null _proxy.
            try
            {
                (_proxy as IDisposable)?.Dispose();
                // FrameRecieved
                var evt = _proxy.GetType().GetEvent("FrameRecieved");
                var met = typeof(MP4StreamProcessor).GetMethod("RaiseFrameRecievedEvent", BindingFlags.Instance | BindingFlags.NonPublic);
                var deleg = Delegate.CreateDelegate(evt.EventHandlerType, this, met);
                evt.RemoveEventHandler(_proxy, deleg);
            }
            catch (Exception)
            {
            }
        }
    }
}
