/*
 * Declares a single-method contract that takes a parameterless action to run.
 */
using System;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    public interface ISubscriber 
    {
        void Execute(Action code);            
    }
}
