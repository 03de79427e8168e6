/*
 * Declares a disposable type whose Dispose method does nothing.
 */
using System;

namespace VelriRex.Database
{
    public class TaskHelper : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
