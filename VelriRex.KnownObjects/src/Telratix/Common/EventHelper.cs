using VelriRex.KnownObjects;

namespace Telratix.Common
{
    /// <summary>
    /// Event categories as the guard station reads them from an event's category number: the card,
    /// input, output and panel events are the event categories of those devices (EventCats); the
    /// alarm-panel categories after them have codes that are not among the files, so they follow the
    /// highest event category.
    /// </summary>
    public static class EventHelper
    {
        public enum EventCategoryType
        {
            Card = EventCats.CatCard,
            Input = EventCats.CatInp,
            Output = EventCats.CatRel,
            Panel = EventCats.CatPnl,
            UserCode = EventCats.CatAll + 1, PhoneExchange, FireInput, AutomationControlInput, CommSensor, TimeClock
        }
    }
}
