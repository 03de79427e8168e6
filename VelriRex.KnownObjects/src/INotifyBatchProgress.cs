/*
 * Contract for reporting a Batch's progress step, holding a settable batch list and a
 * SendNotificationForChanges flag.
 */
using System;
using System.Collections.Generic;

using VelriRex.KnownObjects;

namespace VelriRex.KnownObjects
{
    public interface INotifyBatchProgress
    {
        List<Batch> BatchList { get; set; }
        Boolean SendNotificationForChanges { get; set; }
        void Notify(Batch batch, int progressStep);
    }
}
