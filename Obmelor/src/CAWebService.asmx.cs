/*
 * Answers small script-callable checks against the caller's ASP.NET session and the client data
 * layer. It reports whether the session still counts as live and records the caller's workstation
 * slot from session values. It also checks whether the current operator has partitions for a
 * device type, and whether connection setup succeeds.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;


using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

using Telratix.Common;
using VelriRex.Messaging.Common;


[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class CAWebService : System.Web.Services.WebService
{
    
    public CAWebService()
    {
    }

    [WebMethod(EnableSession = true)]
    public bool CheckSessionAlive()
    {
        
        // A logged-on user listed in CAUtilityHelper.ForciblyLogoutUsersList counts as dead; any
        // other logged-on user counts as alive.
        if (Context.Session["LoggedOnUser"] != null)
        {
            
            if (CAUtilityHelper.ForciblyLogoutUsersList.ContainsKey(Context.Session["LoggedOnUser"].ToString()))
                return false;

        }
        else if (Context.Session.Contents.Count == 0)
        {
            // No user name and an empty session mean the session has lapsed, while a session
            // holding other keys but no user still reports true.
            return false;
        }


        return true;
    }

    [WebMethod(EnableSession = true)]
    public void UpdateWorkstationSlot()
    {
        string loggedInUserName = string.Empty;
        // All three session values must be present or nothing is recorded; netStationId goes
        // through Convert.ToInt32, so a non-numeric value throws.
        if (Context.Session["netStationId"] != null && Context.Session["LoggedOnUser"] != null && Context.Session["UserHostAddress"] != null)
        {
            loggedInUserName = Context.Session["LoggedOnUser"].ToString();
            ClientData.UpdateWebWorkstationSlot(Context.Session["UserHostAddress"].ToString(), loggedInUserName, Convert.ToInt32(Context.Session["netStationId"]));
        }
    }


    [WebMethod(EnableSession = true)]
    public bool IsHavingPartition(int screenDeviceType)
    {
        // Starts as true, so only a lookup that returns no data reports false; exceptions from the
        // lookup reach the caller.
        bool isHavingPartition = true;
        try
        {
            QueryParamList queryParams = new QueryParamList();
            queryParams.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId);
            queryParams.AddParam("DeviceType", System.Data.DbType.Int32, screenDeviceType);

            DataSet ds = ClientData.GetResultSet("assignedPartitionLookup", queryParams);

            if (!MiscUtils.GotData(ds))
            {
                isHavingPartition = false;
            }
        }
        catch(Exception)
        {
            throw;
        }

        return isHavingPartition;
    }
    [WebMethod(EnableSession = true)]
    public bool CheckMblConnection()
    {
        return ClientData.EnsureConnectionSetup(true, false);
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }
}
