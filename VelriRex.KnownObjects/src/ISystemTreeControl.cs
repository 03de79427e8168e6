/*
 * Contract for a tree control that raises events asking its host to show an editor, delete, or
 * show events or usage, and that runs an initial load.
 */
using System;

namespace VelriRex.KnownObjects
{
    public interface ISystemTreeControl
    {
        event EventHandler<EditorDisplayNeededArgs> EditorDisplayNeeded;
        event EventHandler<EditorDisplayNeededArgs> TreeDeleteNeeded;
        event EventHandler<ShowEventsEventArgs> ShowEventsNeeded;
        event EventHandler<ShowScheduleUsageEventArgs> ShowUsageNeeded;

        void PerformInitialLoad();
    }
}
