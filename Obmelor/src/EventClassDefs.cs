/// <summary>
/// Plain record of one event class: its id, name, description, status, device and event codes, and
/// the category id that ties it to a category.
/// </summary>
public class EventClassDefs
{
    public int EventClassID
    { get; set; }

    public string EventClassName
    { get; set; }

    public string EventDescription
    { get; set; }

    public int Status
    { get; set; }

    public int DeviceCode
    { get; set; }

    public int EventClassCategoryID
    { get; set; }

    public int EventCode
    { get; set; }

    public EventClassDefs()
    {

    }
}
