/*
 * Supplies the live events view: a table of all operator names, the ten most recent events and the
 * ten most recent pending alerts. Each is read through ClientData, and any error text is
 * discarded.
 */
using System;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Obmelor.Web.Controllers;

/// <summary>
/// Summary description for EventsController
/// </summary>
public class EventsController : BaseController
{
    public EventsController()
    {
    }

    public DataTable GetAllOperators
    {
        get
        {
            return ClientData.GetAllOperatorNames().Tables[0];
        }
    }

    public DataSet GetLiveEventsData()
    {
        string errStr = "";
        return ClientData.TopEvents(10, ref errStr, Guid.Empty, false);
    }

    public DataSet GetLivePendingAlertsData()
    {
        string errStr = "";
        return ClientData.TopPendingEvents(10, ref errStr);
    }
}
