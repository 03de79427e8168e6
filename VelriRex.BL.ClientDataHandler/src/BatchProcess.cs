/*
 * Splits an inclusive numbered range into fixed-size batches when constructed, then tracks which
 * batches were processed or failed and derives the running totals from those lists. The
 * constructor stores the size, range and type first, because InitializeBatchList reads them
 * through the properties. Notify hands each batch and step to NotifyAction asynchronously, and a
 * completion callback ends the call and traces any exception with ErrorMessage. A small event-args
 * type carrying a table name is declared alongside.
 */
using System;
using System.Collections.Generic;
using VelriRex.KnownObjects;

namespace VelriRex.BL.ClientDataHandler
{
    [Serializable]
    public class BatchProcess : INotifyBatchProgress
    {
        public BatchProcess(int batchSize, int progressStep, long start, long end, BatchModifyType type)
        {
            DefaultBatchSize = batchSize;
            BatchProgressStep = progressStep;

            ProcessStartNumber = start;
            ProcessEndNumber = end;
            ProcessType = type;

            // Inclusive count of the range, so start 1 and end 250 give 250; when neither bound is
            // positive the count is -1.
            TotalBadge = (start > 0 || end > 0) ? end - start + 1 : -1;

            // Must run after the fields above are set, since batch building reads TotalBadge,
            // DefaultBatchSize and ProcessType.
            BatchList = InitializeBatchList();

            FailedBatchList = new List<Batch>();
            ProcessedBatchList = new List<Batch>();

            ErrorMessage = "Batch Modify Error ";
        }

        #region Public Properties

        public bool SendNotificationForChanges { get; set; }

        public long ProcessStartNumber { get; private set; }

        public long ProcessEndNumber { get; private set; }

        public BatchModifyType ProcessType { get; private set; }

        public int DefaultBatchSize { get; private set; }

        public int BatchProgressStep { get; private set; }

        public long TotalBadge { get; private set; }

        public int BatchCount
        {
            get
            {
                // Rounds up the absolute ratio, so 250 items at size 100 give 3 batches, and a
                // total of -1 gives 1; a zero total yields -1.
                return TotalBadge != 0 ? Convert.ToInt32(Math.Ceiling(Math.Abs((double)TotalBadge / (double)DefaultBatchSize))) : -1;
            }
        }

        public long NewCountTotal { get; set; }
        public long ChangeCountTotal { get; set; }

        public List<Batch> ProcessedBatchList { get; private set; }

        public long ProcessedTotalCount
        {
            get
            {
                long processedTotal = 0L;
                // Sums BatchSize over every processed batch, recomputed on each read.
                ProcessedBatchList.ForEach(p =>
                    processedTotal = processedTotal + p.BatchSize);
                return processedTotal;
            }
        }

        public List<Batch> FailedBatchList { get; private set; }

        public long FailedTotalCount
        {
            get
            {
                long failedTotal = 0;
                FailedBatchList.ForEach(p =>
                    failedTotal = failedTotal + p.BatchSize);
                return failedTotal;
            }
        }

        public long RemainingTotalCount
        {
            get
            {
                // Whatever is neither processed nor failed; with a TotalBadge of -1 this goes
                // negative.
                return TotalBadge - ProcessedTotalCount - FailedTotalCount;
            }
        }

        public int ProgressCount { get; set; }

        public string ErrorMessage { get; set; }

        public Action<Batch, int> NotifyAction { get; set; }

        #endregion

        #region INotifyBatchProgress Members

        public List<Batch> BatchList { get; set; }

        public void Notify(Batch batch, int progressStep)
        {
            if (NotifyAction != null)
            {
                // The delegate itself is passed as async state so the callback can call EndInvoke
                // on the same instance.
                NotifyAction.BeginInvoke(batch, progressStep, NotifyActionEndInvokeSink, NotifyAction);
            }
        }

        #endregion

        #region private

        private List<Batch> InitializeBatchList()
        {
            List<Batch> lstBatch = new List<Batch>();

            long currentStartNo = ProcessStartNumber;
            long currentEndNo = ProcessEndNumber;
            long currentCount = TotalBadge;

            // The range is split only when it is larger than one batch and the type is neither
            // AccessGroup nor Change; otherwise a single batch covers the whole range.
            if ((TotalBadge > DefaultBatchSize && (ProcessType != BatchModifyType.AccessGroup)) 
                && ProcessType != BatchModifyType.Change)
            {
                for (int no = 1; no <= BatchCount; no++)
                {
                    Batch batch = new Batch()
                    {
                        BatchId = no,
                        BatchSize = currentCount >= DefaultBatchSize ? DefaultBatchSize : Convert.ToInt32(currentCount),
                        BatchStartNumber = currentStartNo,
                        BatchEndNumber = currentCount >= DefaultBatchSize ? currentStartNo + DefaultBatchSize - 1 : currentStartNo + currentCount - 1
                    };

                    // For start 1, size 100 and total 250 the loop yields 1–100, 101–200 and
                    // 201–250 (size 50); after a short final batch the start becomes -1 and the
                    // count 0.
                    currentStartNo = currentCount >= DefaultBatchSize ? currentStartNo + DefaultBatchSize : -1;
                    currentCount = currentCount >= DefaultBatchSize ? currentCount - DefaultBatchSize : 0;

                    lstBatch.Add(batch);
                }
            }
            else
                lstBatch.Add(new Batch()
                {
                    BatchId = 1,
                    BatchSize = TotalBadge,
                    BatchStartNumber = currentStartNo,
                    BatchEndNumber = currentEndNo
                });


            return lstBatch;
        }

        private void NotifyActionEndInvokeSink(IAsyncResult asyncResult)
        {
            // The state is the delegate passed to BeginInvoke in Notify.
            Action<Batch, int> nextAction = (Action<Batch, int>)asyncResult.AsyncState;
            // EndInvoke completes the asynchronous call. Any exception thrown by the action is
            // rethrown here, then caught and traced.
            try
            {
                nextAction.EndInvoke(asyncResult);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ErrorMessage + ex);
            }
        }

        #endregion
    }

    /// <summary>
    /// Carries the name of the table that changed.
    /// </summary>
    public class TableChangedEventArgs : EventArgs
    {
        public string TableName { get; private set; }

        public TableChangedEventArgs(string table)
        {
            TableName = table;
        }
    }
}
