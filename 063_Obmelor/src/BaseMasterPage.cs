/*
 * Gives master pages shared per-request guards for the web UI. Each guard, on failure, signs the
 * forms-authentication user out, redirects to the login page (usually with a localized kickMsg
 * query value) and ends the response. KickOutUser checks two things: that this session still owns
 * the operator's entry in Application state, and that the database still reports the station as
 * logged on. CheckValidLicense and CheckEnsureConnectionSetup check the workstation licence and
 * the back-end connection. ChkSession turns away a new session on an authenticated, cookie-bearing
 * request, and otherwise copies the session's operator into ClientData. ApplyStyling keeps the
 * style set name in Session["Style"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Logging;
using Infragistics.WebUI.Shared.AppStyling;

public class BaseMasterPage : MasterPage
{
    /// <summary>
    /// The session value wins over the AppStylingManager setting: a stored name is pushed into the
    /// setting, otherwise the current setting is recorded in the session for later requests.
    /// </summary>
    protected void ApplyStyling()
    {
        string styleName = string.Empty;
        if (Session["Style"] != null)
        {
            styleName = Session["Style"].ToString();
            AppStylingManager.Settings.StyleSetName = styleName;
        }
        else
        {
            styleName = AppStylingManager.Settings.StyleSetName;
            Session["Style"] = styleName;
        }
    }

    /// <summary>
    /// Runs the userexistsstationweb result set for this host and operator and reads LoggedOn from
    /// the first row of the first table; a null DataSet or an empty first table gives false.
    /// </summary>
    private bool IsExistsUser(string hostAddress, string user)
    {
        QueryParamList param = new QueryParamList();
        param.AddParam("@UNCName", DbType.String, hostAddress);
        param.AddParam("@Operator", DbType.String, user);
        DataSet ds = ClientData.GetLiveEventResultSet("userexistsstationweb", param);
        bool loggedOn = false;
        if (ds != null && ds.Tables[0].Rows.Count > 0)
            loggedOn = Convert.ToBoolean(ds.Tables[0].Rows[0]["LoggedOn"]);
        return loggedOn;
    }

    protected void KickOutUser()
    {
        string loggedOnUser = string.Empty;
        // The host address stored in the session takes precedence over the address of the current
        // request.
        string hostAddress = Session["UserHostAddress"] == null ? Request.UserHostAddress : Session["UserHostAddress"].ToString();
        if (Session["LoggedOnUser"] != null)
            loggedOnUser = Session["LoggedOnUser"].ToString();

        // sameSession stays false when the Application state has no entry for the operator name
        // (including an empty name), so such a request is treated as not owning the login.
        bool sameSession = false;
        if (Application[loggedOnUser] != null)
            sameSession = Session.SessionID.Equals(Application[loggedOnUser].ToString());

        bool userExists = IsExistsUser(hostAddress, loggedOnUser);
        // Either condition is enough to log the user out: the station is no longer logged on in
        // the database, or a different session ID now holds the operator's Application entry.
        if (!userExists || !sameSession)
        {
            Session.Clear();
            FormsAuthentication.SignOut();
            if (!string.IsNullOrEmpty(loggedOnUser))
            {
                string errString = string.Empty;
                // The message is chosen in order: a pending forced logout (its entry is removed
                // here, so it is shown once), then a failed WorkstationCount licence check, which
                // is also logged, then the generic kick-out text.
                if (CAUtilityHelper.ForciblyLogoutUsersList.ContainsKey(loggedOnUser))
                {
                    CAUtilityHelper.ForciblyLogoutUsersList.Remove(loggedOnUser);
                    FormsAuthentication.RedirectToLoginPage("kickMsg=" + Server.UrlEncode(LanguageLoader.GetText("String_Forcibly_Out_User")));
                }
                else if (!ClientData.ValidLicense("WorkstationCount", HttpContext.Current.Request.UserHostAddress, ref errString))
                {
                    try
                    {
                        ILog log = Logger.GetLogger("CardAccess.Web.UI");
                        if (log != null)
                            log.ErrorFormat("- {0}", errString);
                    }
                    catch
                    {
                    }
                    FormsAuthentication.RedirectToLoginPage("kickMsg=" + Server.UrlEncode(LanguageLoader.GetText("String_WS_LicLimit")));
                }
                else
                {
                    FormsAuthentication.RedirectToLoginPage("kickMsg=" + Server.UrlEncode(LanguageLoader.GetText("String_Kick_Out_User")));
                }
            }
            else
            {
                FormsAuthentication.RedirectToLoginPage();
            }
            // FormsAuthentication.RedirectToLoginPage only sets the redirect, so Response.End is
            // what stops the rest of the page from running.
            Response.End();
        }
    }

    /// <summary>
    /// Same licence check as KickOutUser but for the WorkstationCountRuntime key; on failure the
    /// licence error text itself becomes the kickMsg, after the session is abandoned.
    /// </summary>
    protected void CheckValidLicense()
    {
        string errString = string.Empty;
        if (!ClientData.ValidLicense("WorkstationCountRuntime", HttpContext.Current.Request.UserHostAddress, ref errString))
        {
            try
            {
                ILog log = Logger.GetLogger("CardAccess.Web.UI");
                if (log != null)
                    log.ErrorFormat("- {0}", errString);
            }
            catch
            {
            }
            RedirectToLoginPage(errString);
            Response.End();
        }
    }

    /// <summary>
    /// Besides the new-session check, copies the session's operator into
    /// ClientData.CurrentOperator, refreshing NetStationId from Session["netStationId"], which
    /// LoginController.InsertUpdateStation stores at login.
    /// </summary>
    protected void ChkSession()
    {
        if (Context.Session != null)
        {
            if (Context.Session.IsNewSession)
            {
                string cookieHeader = Page.Request.Headers["Cookie"];
                // A new session without a Cookie header, or on an unauthenticated request, passes
                // through as a first visit; only a new session on an authenticated request
                // carrying cookies is sent back to log in.
                if (cookieHeader == null || !Page.Request.IsAuthenticated)
                    return;

                Session.Abandon();
                FormsAuthentication.SignOut();
                FormsAuthentication.RedirectToLoginPage();
                Response.End();
                return;
            }

            CurrentOperatorClass oper = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
            if (oper != null)
            {
                if (HttpContext.Current.Session["netStationId"] != null)
                    oper.NetStationId = Convert.ToInt32(HttpContext.Current.Session["netStationId"].ToString());
                ClientData.CurrentOperator = oper;
            }
        }
    }

    /// <summary>
    /// Does not end the response itself; the callers here follow it with Response.End.
    /// </summary>
    protected void RedirectToLoginPage(string pErrString)
    {
        Session.Abandon();
        FormsAuthentication.SignOut();
        FormsAuthentication.RedirectToLoginPage("kickMsg=" + Server.UrlEncode(pErrString));
    }

    protected bool HasConfiguredSoftwareElevCtrl()
    {
        return UtilityData.HasConfiguredSoftwareElevCtrl();
    }

    /// <summary>
    /// FillAccessModule runs before the connection check; if EnsureConnectionSetup fails, the loss
    /// is logged and the user is sent to login with the localized connection-loss text.
    /// </summary>
    protected void CheckEnsureConnectionSetup()
    {
        CAUtilityHelper.FillAccessModule();
        if (!ClientData.EnsureConnectionSetup(true, false))
        {
            try
            {
                ILog log = Logger.GetLogger("CardAccess.Web.UI");
                if (log != null)
                    log.ErrorFormat("{0}", "MBL Connection loss");
            }
            catch
            {
            }
            RedirectToLoginPage(LanguageLoader.GetText("String_MBLConnetionLoss_Web"));
            Response.End();
        }
    }
}
