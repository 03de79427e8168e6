/*
 * Keeps pending schedules in a first-in, first-out queue shared across threads, with every member
 * except HasScheduleInQueue taking lockObj. AddScheduleToQueue accepts duplicates. ScheduleExists
 * reports whether an equal schedule is already waiting, using Schedule's equality.
 */
using System.Collections.Generic;
using CardAccess.SchedulerFrameWork;

namespace VelriRex.Scripting
{
    internal static class ScriptScheduleQueue
    {
        private static Queue<Schedule> _queue = new Queue<Schedule>();
        private static object lockObj = new object();

        public static void AddScheduleToQueue(Schedule Schedule)
        {
            lock (lockObj)
            {
                _queue.Enqueue(Schedule);
            }
        }

        public static Schedule GetNextScheduleFromQueue()
        {
            Schedule ret = null;
            lock (lockObj)
            {
                if (_queue.Count > 0)
                {
                    ret = _queue.Dequeue();
                }
            }
            return ret;
        }

        public static Schedule PeekNextScheduleFromQueue()
        {
            Schedule ret = null;
            lock (lockObj)
            {
                if (_queue.Count > 0)
                {
                    ret = _queue.Peek();
                }
            }
            return ret;
        }

        public static bool HasScheduleInQueue
        {
            get
            {
                // Count is read without the lock, so the answer can be stale by the time a caller
                // dequeues; GetNextScheduleFromQueue still returns null when the queue is empty.
                return _queue.Count > 0;
            }
        }

        public static bool ScheduleExists(Schedule schedule)
        {
            lock (lockObj)
            {
                return _queue.Contains(schedule);
            }
        }
    }
}
