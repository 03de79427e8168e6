using System;
using System.ComponentModel;

namespace VelriRex.WirelessLocks.Core.ThreadSafe
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the thread that owns the control: directly when already there,
        /// else through Invoke.
        /// </summary>
        public static void InvokeIfRequired<T>(this T control, Action<T> action) where T : ISynchronizeInvoke
        {
            if (control.InvokeRequired)
                control.Invoke(action, new object[] { control });
            else
                action(control);
        }
    }
}
