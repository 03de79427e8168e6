/*
 * Queues alert records first in, first out, and counts how many times each aSeqNo has been queued.
 * AddEventToQueue skips a record that is already waiting, queues it while its count is below
 * tryLimit, and otherwise clears the count and returns -1. Dequeuing never lowers a count, but
 * RemoveAlertFromCollection clears one.
 */
using VelriRex.Messaging;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace VelriRex.Scripting
{
    internal static class ScriptEventQueue
    {
        private static Queue<caAlertData> _queue = new Queue<caAlertData>();
        private static object lockObj = new object();
        private static ConcurrentDictionary<string,int> _caAlerts = new ConcurrentDictionary<string, int>();
        public static int tryLimit = 3;

        /// <summary>
        /// With tryLimit 3, calls for one aSeqNo see counts 0, 1 and 2 and queue the record. The
        /// fourth call sees 3, removes the entry and returns -1, so a fifth call starts again at 0.
        /// A record that is already queued returns 0 without being counted.
        /// </summary>
        public static int AddEventToQueue(caAlertData eventRec)
        {
            int ret = 0;
            bool exists = false;
            lock (lockObj)
            {
                if (_queue.Count > 0)
                {
                    if (_queue.Contains(eventRec))
                    {
                        exists = true;
                    }
                }

                if (!exists)
                {
                    int t = -1;
                    // TryGetValue writes 0 to t when the key is missing, so the -1 start value
                    // never survives.
                    _caAlerts.TryGetValue(eventRec.aSeqNo, out t);
                    if (t < tryLimit)
                    {
                        _queue.Enqueue(eventRec);
                        // Stores 1 on the first add and increments on each later add.
                        _caAlerts.AddOrUpdate(eventRec.aSeqNo, 1, (k, v) => { return v + 1; });
                    }
                    else
                    {
                        if (t > 0)
                        {
                            int o;
                            _caAlerts.TryRemove(eventRec.aSeqNo, out o);
                        }
                        ret = -1;
                    }
                }
            }
            return ret;
        }

        public static void RemoveAlertFromCollection(string aSeqNo)
        {
            int j;
            _caAlerts.TryRemove(aSeqNo, out j);
        }

        public static caAlertData GetNextEventFromQueue()
        {
            caAlertData ret = null;
            lock (lockObj)
            {
                if (_queue.Count > 0)
                {
                    ret = _queue.Dequeue();
                }
            }
            return ret;
        }

        public static caAlertData PeekNextEventFromQueue()
        {
            caAlertData ret = null;
            lock (lockObj)
            {
                if (_queue.Count > 0)
                {
                    ret = _queue.Peek();
                }
            }
            return ret;
        }

        public static bool HasEventsInQueue
        {
            get
            {
                // Count is read without lockObj, so the answer can be out of date before the
                // caller dequeues; GetNextEventFromQueue still returns null when the queue is
                // empty.
                return _queue.Count > 0;
            }
        }
    }
}
