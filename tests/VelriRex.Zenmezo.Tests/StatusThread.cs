using System;
using System.Reflection;
using System.Threading;
using VelriRex.Cbl;

namespace VelriRex.Tests
{
    /// <summary>
    /// The status thread of 012's business layer, which the tests' panels and database monitors start. xUnit unloads the tests'
    /// domain at their end, and an unload that meets the thread while it opens a connection hangs: the tests end it
    /// as the programs do when they stop (ComServerBusinessLayer.Terminate), then wait until it has written what it holds.
    /// </summary>
    public sealed class StatusThread : IDisposable
    {
        /// <summary>012's field that holds the thread.</summary>
        internal static readonly FieldInfo Field = typeof(ComServerBusinessLayer).GetField("statusQueueThread", BindingFlags.Static | BindingFlags.NonPublic);

        public void Dispose() => End();

        public static void End()
        {
            ComServerBusinessLayer.Terminate();
            var thread = (Thread)Field.GetValue(null);
            if (thread.IsAlive)
                thread.Join(30000);
        }
    }
}
