using VelriRex.KnownObjects;

namespace VelriRex.EventActionProcessor.Common
{
    /// <summary>
    /// Category of the events that a plug-in raises itself (not a panel device): the system category.
    /// </summary>
    public enum AlertCategory
    {
        Software = EventCats.CatSystem
    }
}
