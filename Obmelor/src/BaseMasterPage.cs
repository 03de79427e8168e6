using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.Shared.AppStyling;
using VelriRex.KnownObjects;
using System.Web.Security;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Logging;
using VelriRex.Languages;
using System.Data;
using System.DirectoryServices.AccountManagement;

/// <summary>
/// Base class for all the master pages in the card access professional project.
/// </summary>

public class BaseMasterPage : System.Web.UI.MasterPage
{
    /// <summary>
    /// Keeps the session's style set and the Infragistics style set in step: a style already in the
    /// session wins, otherwise the current global style is saved into the session.
    /// </summary>
    protected void ApplyStyling()
    {

        string styleSet = string.Empty;

        if (this.Session["Style"] != null)
        {
            styleSet = this.Session["Style"].ToString();
            AppStylingManager.Settings.StyleSetName = styleSet;
        }
        else
        {
            styleSet = AppStylingManager.Settings.StyleSetName;
            this.Session["Style"] = styleSet;
        }
    }


    /// <summary>
    /// Checks whether specified user is logged on or not
    /// </summary>
    /// <param name="hostAddress">Client IP address</param>
    /// <param name="user">Logged on user name</param>    
    private bool IsExistsUser(string hostAddress, string user)
    {
        QueryParamList parameters = new QueryParamList();
        parameters.AddParam("@UNCName", System.Data.DbType.String, hostAddress);
        parameters.AddParam("@Operator", System.Data.DbType.String, user);
        DataSet loggedOn = ClientData.GetLiveEventResultSet("userexistsstationweb", parameters);
        bool isExists = false;

        // Returns false when no data set or no rows come back, so a missing record counts as not
        // logged on.
        if (loggedOn != null && loggedOn.Tables[0].Rows.Count > 0)
        {
            isExists = Convert.ToBoolean(loggedOn.Tables[0].Rows[0]["LoggedOn"]);
        }
        return isExists;
    }

    /// <summary>
    /// Kicks out the user if he is no longer logged on or his session is no longer valid.
    /// </summary>
    protected void KickOutUser()
    {
        string user = string.Empty;
        // Prefer the address saved in the session at logon, so a changed request address still
        // matches the station the user logged on from.
        string hostAddress = this.Session["UserHostAddress"] == null ? this.Request.UserHostAddress : this.Session["UserHostAddress"].ToString();
        if (this.Session["LoggedOnUser"] != null)
        {
            user = this.Session["LoggedOnUser"].ToString();
        }
        bool isSessionvalid = false;
        // Application[user] holds the session id of that user's latest logon; a session that does
        // not match it has been replaced by a newer logon. With no user in the session the key is
        // the empty string.
        if (this.Application[user] != null)
        {
            isSessionvalid = this.Session.SessionID.Equals(this.Application[user].ToString());
        }
        // The user is kept only when the station still shows them logged on and this session is
        // the one recorded for them; otherwise the session and the forms cookie are cleared before
        // redirecting.
        if (!(IsExistsUser(hostAddress, user) && isSessionvalid))
        {
            this.Session.Clear();
            FormsAuthentication.SignOut();

            if (!string.IsNullOrEmpty(user))
            {
                string licMsg = string.Empty;
                // An entry here means the user was signed out on purpose, so it is removed once
                // used and the forced-logout message is shown instead of a licence check.
                if (CAUtilityHelper.ForciblyLogoutUsersList.ContainsKey(user))
                {
                    CAUtilityHelper.ForciblyLogoutUsersList.Remove(user);
                    FormsAuthentication.RedirectToLoginPage("kickMsg=" + this.Server.UrlEncode(LanguageLoader.GetText("String_Forcibly_Out_User")));
                }
                else if (!ClientData.ValidLicense("WorkstationCount", HttpContext.Current.Request.UserHostAddress, ref licMsg))
                {
                    // Logging must not stop the redirect, so any failure while logging is ignored.
                    try
                    {
                        ILog log = Logger.GetLogger("CardAccess.Web.UI");
                        if (log != null)
                        {
                            log.ErrorFormat("- {0}", licMsg);
                        }
                    }
                    catch { }
                    FormsAuthentication.RedirectToLoginPage("kickMsg=" + this.Server.UrlEncode(LanguageLoader.GetText("String_WS_LicLimit")));
                }
                else
                {
                    FormsAuthentication.RedirectToLoginPage("kickMsg=" + this.Server.UrlEncode(LanguageLoader.GetText("String_Kick_Out_User")));
                }
            }
            else
            {
                FormsAuthentication.RedirectToLoginPage();
            }

            // Ends the request so the rest of the page does not run after the redirect.
            this.Response.End();
        }
    }

    /// <summary>
    /// Try to check valid license else redirect the page into login page with error message of license code to inform license problems.
    /// </summary>
    protected void CheckValidLicense()
    {
        string licMsg = string.Empty;
        // Uses the runtime workstation check, unlike the check at kick-out which uses the logon
        // workstation count.
        if (!ClientData.ValidLicense("WorkstationCountRuntime", HttpContext.Current.Request.UserHostAddress, ref licMsg))
        {
            try
            {
                ILog log = Logger.GetLogger("CardAccess.Web.UI");
                if (log != null)
                {
                    log.ErrorFormat("- {0}", licMsg);
                }
            }
            catch { }
            RedirectToLoginPage(licMsg);
            this.Response.End();
        }
    }
    /// <summary>
    /// Forcibly the user goes to the login page
    /// </summary>
    protected void ChkSession()
    {
        if (Context.Session != null)
        {
            if (Context.Session.IsNewSession)
            {
                //Below code added to handle the the machines from where the system generates new session
                //even if the previous session has not been abandoned.
                string cookieheader = Page.Request.Headers["Cookie"];
                // A new session whose request still carries a cookie and a valid forms ticket
                // means the earlier session was lost, so the user is made to log on again rather
                // than continue without session state.
                if (cookieheader != null && Page.Request.IsAuthenticated)
                {
                    Session.Abandon();
                    FormsAuthentication.SignOut();
                    FormsAuthentication.RedirectToLoginPage();
                    Response.End();
                    return;
                }
            }
            else
            {
                // Restores the operator for this request from the session, with the station id
                // held in the session taking precedence over the one stored on the operator.
                CurrentOperatorClass curOp = HttpContext.Current.Session["CurrentOperator"] as CurrentOperatorClass;
                if (curOp != null)
                {
                    if (HttpContext.Current.Session["netStationId"] != null)
                    {
                        curOp.NetStationId = Convert.ToInt32(HttpContext.Current.Session["netStationId"].ToString());
                    }
                    ClientData.CurrentOperator = curOp;
                }
            }
        }
    }
    /// <summary>
    /// Redirect to login page with specified error message
    /// </summary>
    /// <param name="pErrString"> custom error message</param>
    protected void RedirectToLoginPage(string pErrString)
    {
        Session.Abandon();
        FormsAuthentication.SignOut();
        // The message is URL encoded because it is passed in the query string of the login page.
        FormsAuthentication.RedirectToLoginPage("kickMsg=" + this.Server.UrlEncode(pErrString));
    }
    /// <summary>
    /// Check That Is Controller local network configured to elevator control
    /// </summary>
    protected bool HasConfiguredSoftwareElevCtrl()
    {
       return UtilityData.HasConfiguredSoftwareElevCtrl();
    }
    /// <summary>
    /// Checks whether the connection is set up
    /// </summary>
    protected void CheckEnsureConnectionSetup()
    {
        // The access module list is filled before the connection check, which may rely on it.
        CAUtilityHelper.FillAccessModule();
        if (!ClientData.EnsureConnectionSetup(true,false))
        {
            try
            {
                ILog log = Logger.GetLogger("CardAccess.Web.UI");
                if (log != null)
                {
                    log.ErrorFormat("{0}", "MBL Connection loss");
                }
            }
            catch { }
            RedirectToLoginPage(LanguageLoader.GetText("String_MBLConnetionLoss_Web"));
            this.Response.End();
        }
    }
}
