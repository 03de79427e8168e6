/*
 * Defines one event class: its id, names, menu key, status, device code and filters, category,
 * event code, language keys, panel status and priority index, all fixed by the constructor.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class EventClassDefinition
    {
        public EventClassDefinition()
        {
            // Several assignments share each of these lines, so when adding a property check all
            // four lines to see whether it is already set.
            EventClassID = 1; EventClassName = "BADGE Valid"; EventDescription = "BADGE Valid"; MenuKey = "PersonnelMenu";
            Status = 1; DeviceCode = 0; DeviceFilter1 = 1; DeviceFilter2 = 0; EventClassCategoryID = 2;
            EventCode = 0; LangEventClassName = "sBValid"; LangEventDescription = "sBValid"; PanelStatus = 1;
            PriorityIndex = 0;

        }
        public int EventClassID { get; }
        public string EventClassName { get; }
        public string EventDescription { get; }
        public string MenuKey { get; }
        public int Status { get; }
        public int DeviceCode { get; }
        public int DeviceFilter1 { get; }
        public int DeviceFilter2 { get; }
        public int EventClassCategoryID { get; }
        public int EventCode { get; }
        public string LangEventClassName { get; }
        public string LangEventDescription { get; }
        public int PanelStatus { get; }
        public int PriorityIndex { get; }
    }
}
