/*
 * Groups event class definitions under one category id, name and object id string.
 */
using System.Collections.Generic;

public class EventClassCategoryDefs        
{
    public EventClassCategoryDefs()
    {

    }

    public int EventClassCatID
    { get; set; }

    public string EventClassCatName
    { get; set; }

    public string caObjectID { get; set; }

    /// <summary>
    /// Starts as an empty list, so callers can add to it without a null check; the setter can
    /// replace it, even with null.
    /// </summary>
    private List<EventClassDefs> _eventclassDefs = new List<EventClassDefs>();

    public List<EventClassDefs> _Eventclassdefs
    {
        get { return _eventclassDefs; }
        set { _eventclassDefs = value; }
    }
}
