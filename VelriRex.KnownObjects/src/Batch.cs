/*
 * Serializable record of one batch: its id, size, start and end numbers, new and changed counts,
 * and whether it succeeded or completed, with any error text.
 */
using System;

namespace VelriRex.KnownObjects
{
    [Serializable]
    public class Batch
    {
        public Batch()
        {
        }

        public long BatchId { get; set; }
        public long BatchSize { get; set; }
        public long BatchStartNumber { get; set; }
        public long BatchEndNumber { get; set; }
        public long NewCount { get; set; }
        public long ChangeCount { get; set; }
        public bool IsSuccessful { get; set; }
        public bool IsCompleted { get; set; }
        public string ErrorMessage { get; set; }
    }
}
