/*
 * Feeds the live events view with the operator list and with the top ten events and pending events
 * returned by ClientData.TopEvents and ClientData.TopPendingEvents, each fetched by a single
 * direct call.
 */
using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using System.Web.Script.Serialization;

using Obmelor.Web.Controllers;

public partial class EventsController : BaseController
{
    public EventsController()
    {

    }

    public DataTable GetAllOperators
    {
        get
        {
            // Only the first table of the result is exposed, so a DataSet with no tables would
            // make Tables[0] throw.
            return ClientData.GetAllOperatorNames().Tables[0];
        }
    }

    public DataSet GetLiveEventsData()
    {
        string errString = "";

        // The error text filled in by the call is discarded; callers see only the returned
        // DataSet.
        return ClientData.TopEvents(10, ref errString,default(System.Guid),false);
    }

    public DataSet GetLivePendingAlertsData()
    {
        string errString = "";

        return ClientData.TopPendingEvents(10, ref errString);
    }
}
