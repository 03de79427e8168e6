using VelriRex.Logging;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Records which screen toolbar and menu items the operators use, in the program's log.
    /// </summary>
    public static class UsageLogger
    {
        private static readonly ILog Log = Logger.GetLogger("UsageLogger");

        public static void AddMenuItemClick(object editor, string toolKey)
        {
            Log.InfoFormat("{0}: {1}", editor == null ? string.Empty : editor.GetType().Name, toolKey);
        }
    }
}
