/*
 * Internal contract pairing a settable untyped parent with a closed event.
 */
using System;

namespace VelriRex.Mapping.Module
{
    interface IManualControl
    {
        object ParentCtrl { get; set; }
        event EventHandler OnClosed;
    }
}
