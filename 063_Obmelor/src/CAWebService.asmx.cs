/*
 * Script-callable web service that keeps a web client's session in step with the server. It
 * reports whether the session is still usable, refreshes the workstation slot recorded for the
 * session's user and host address, and checks the connection through ClientData.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Script.Services;

using VelriRex.BL.ClientObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using VelriRex.Languages;
using VelriRex.Settings;

[ScriptService]
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class CAWebService : System.Web.Services.WebService
{
    /// <summary>
    /// CTor
    /// </summary>
    public CAWebService()
    {
    }

    [WebMethod(EnableSession = true)]
    public bool CheckSessionAlive()
    {
        // Because && binds tighter than ||, this returns false when the logged-on user is in the
        // forced-logout list, or when the session holds no items at all.
        if (HttpContext.Current.Session["LoggedOnUser"] != null &&
            CAUtilityHelper.ForciblyLogoutUsersList.ContainsKey(HttpContext.Current.Session["LoggedOnUser"].ToString()) ||
            (HttpContext.Current.Session.Contents.Count == 0))
                return false;

        return true;
    }

    [WebMethod(EnableSession = true)]
    public void UpdateWorkstationSlot()
    {
        string remoteIpAdr = string.Empty;
        //IP Address from session
        if (HttpContext.Current.Session["netStationId"] != null && HttpContext.Current.Session["LoggedOnUser"] != null && HttpContext.Current.Session["UserHostAddress"] != null)
        {
            string userName = HttpContext.Current.Session["LoggedOnUser"].ToString();
            ClientData.UpdateWebWorkstationSlot(HttpContext.Current.Session["UserHostAddress"].ToString(), userName, Convert.ToInt32(HttpContext.Current.Session["netStationId"]));
        }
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
