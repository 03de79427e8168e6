/*
 * Wraps the ClientData back end for the login page. It sets up the connection and lists companies,
 * chooses a company, writes audit entries, checks a user's credentials and records the web
 * station, and it also holds Active Directory helpers. ValidateUser first ensures the connection,
 * then asks ClientData.IsLoginValid for an operator. On success it stores the operator in the
 * session, sets the LanguageId cookie and adds the operator once to the shared
 * BaseController.LoginOperatorsList under a lock. The directory helpers build PrincipalContext
 * objects for a domain path and read a UserPrincipal's group names, given name and surname.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using CardAccess.Settings;
using System.Web;
using VelriRex.Languages;
using System.DirectoryServices.AccountManagement;

namespace Obmelor.Web.Controllers
{
    public class LoginController
    {
        /// <summary>
        /// Returns null instead of a collection when the connection cannot be set up, so callers
        /// must check for null before reading companies.
        /// </summary>
        public CompanyCollection GetCompanyList()
        {
            bool success = ClientData.EnsureConnectionSetup(true, false);
            if (success)
                return ClientData.GetCompanyList;
            else
                return null;
        }

        public void SetCompanyNumber(int pCompanyNumber)
        {
            // Any exception from the setter is swallowed, so a rejected company number gives the
            // caller no sign of failure.
            try
            {
                ClientData.CompanyNumber = pCompanyNumber;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes the entry with no table name through the two-argument ClientData.LogAudit, so no
        /// host address is passed.
        /// </summary>
        public string LogAudit(string pText)
        {
            return ClientData.LogAudit(string.Empty, pText);
        }

        public string LogAudit(string pTableName, string pDescription, string hostAddress)
        {
            return ClientData.LogAudit(pTableName, pDescription, hostAddress);
        }
        /// <summary>
        /// Returns true only when IsLoginValid yields an operator whose password matched (LoginAttempts
        /// 0), or any operator for a directory (LDAP) login, which the page hands in without a password.
        /// A thrown exception or a failed connection sets errString; a rejected password leaves
        /// errString as it was.
        /// </summary>
        public bool ValidateUser(string UserLogin, string Password, bool MakeCurrentOperator, ref string errString)
        {
            // oper stays null when the connection cannot be set up, so the final check returns
            // false in that case too, after errString has been set.
            CurrentOperatorClass oper = null;
            bool flag = false; 
            if (ClientData.EnsureConnectionSetup(true, false))
            {
                try
                {
                    oper = ClientData.IsLoginValid(UserLogin, Password);
                }
                catch
                {
                    // Returns at once on an exception, so no session, cookie or operator-list step
                    // runs.
                    errString = VelriRex.Languages.LanguageLoader.GetText("String_Connection_Could_Not_Be_Established");
                    return false;
                }
            }
            else
            {
                errString = VelriRex.Languages.LanguageLoader.GetText("String_Connection_Could_Not_Be_Established");
            }

             if (oper != null && (oper.LoginAttempts == 0 || Password == null))
            {
                // When MakeCurrentOperator is false, a match still returns true but nothing is
                // stored, so the call works as a plain credential test.
                if (MakeCurrentOperator && !flag)
                {
                    HttpContext.Current.Session["CurrentOperator"] = oper;
                    HttpContext.Current.Response.Cookies["LanguageId"].Value = oper.LanguageId.ToString();
                    // The lock is needed because LoginOperatorsList is static and shared across
                    // requests. The lookup by OperatorId keeps one entry per operator, so a repeat
                    // login by the same operator keeps the object stored first.
                    lock (BaseController.LoginOperatorsList)
                    {
                        if (BaseController.LoginOperatorsList.Where(l => l.OperatorId == oper.OperatorId).FirstOrDefault() == null)
                            BaseController.LoginOperatorsList.Add(oper);
                    }
                }
                return true;
            }
            else
                return false;
        }

        public void InsertUpdateStation(string currentOperator)
        {
            // -1 means no station. The station is looked up by the request's host address and
            // operator name, and only when a real id comes back is it put in the session under
            // netStationId and written as running with this operator.
            int stationId = -1;
            bool logout = false;

            ClientData.GetLoggedInStationWeb(HttpContext.Current.Request.UserHostAddress, currentOperator, 0, out stationId, out logout);

            if (!stationId.Equals(-1))
            {
                HttpContext.Current.Session["netStationId"] = stationId;
                ClientData.InsertUpdateStationWeb(stationId, 0, HttpContext.Current.Request.UserHostAddress, WorkstationStatus.RunningWithOperator, currentOperator);
            }
        }

        #region ADAuthentication

        /// <summary>
        /// Collects only the names of GroupPrincipal entries among the user's authorization groups
        /// and disposes each principal after reading it. A null user gives an empty list.
        /// </summary>
        public static List<string> GetUserGroup(UserPrincipal userp)
        {
            List<string> usergroup = new List<string>();
            if (userp != null)
            {
                using (PrincipalSearchResult<Principal> groups = userp.GetAuthorizationGroups())
                {
                    foreach (Principal gp in groups)
                    {
                        using (gp)
                        {
                            if (gp is GroupPrincipal)
                            {
                                usergroup.Add(gp.Name);
                            }
                        }
                    }
                }
            }
            return usergroup;
        }

        /// <summary>
        /// Always returns a two-element array, given name first and surname second; for a null user
        /// both entries stay null.
        /// </summary>
        public static string[] GetUserName(UserPrincipal userp)
        {
            string[] username = new string[2];
            if (userp != null)
            {
                username[0] = userp.GivenName;
                username[1] = userp.Surname;
            }
            return username;
        }

        /// <summary>
        /// Returns null when no context can be made or the user is not found. Context creation
        /// failures set error to the exception message.
        /// </summary>
        public static UserPrincipal FindLDAPPrincipal(string ldapDomain, string username, string password, out string error)
        {
            PrincipalContext domCtx = null;
            UserPrincipal usercontext = null;
            error = string.Empty;

            try
            {
                ldapDomain = ldapDomain.Replace("LDAP://", "");

                if (!string.IsNullOrEmpty(ldapDomain))
                {
                    try
                    {
                        // When the web request already carries an authenticated identity, the
                        // context binds without the typed credentials; otherwise it binds with the
                        // given username and password.
                        if (HttpContext.Current.User.Identity.IsAuthenticated)
                        {
                            domCtx = new PrincipalContext(ContextType.Domain, ldapDomain);
                        }
                        else
                        {
                            domCtx = new PrincipalContext(ContextType.Domain, ldapDomain, username, password);
                        }
                     
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                }
                else
                {
                    try
                    {
                        domCtx = new PrincipalContext(ContextType.Domain, ldapDomain);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;

                    }
                }
                // If context creation failed, domCtx is null, the search is skipped, and null is
                // returned with error holding the exception message.
                if (domCtx != null)
                {
                    usercontext = UserPrincipal.FindByIdentity(domCtx, username);
                }
            }
            catch (Exception ex)
            {
                usercontext = null;
                error = ex.Message;
            }

            // The context is disposed only when no user is returned. A found UserPrincipal keeps
            // its context open, so disposing it falls to the caller.
            if (usercontext == null && domCtx != null)
                domCtx.Dispose();

            return usercontext;
        }

        /// <summary>
        /// A domain context for the LDAP path (its LDAP:// or LDAPS:// prefix dropped), bound with the given
        /// credentials, or with the process identity when both are empty. A secure (SSL) context that cannot be
        /// made is tried once more without SSL; null when neither can be made.
        /// </summary>
        public static PrincipalContext GetPrincipalContext(string ldapPath, string userName, string password, bool isSecure)
        {
            PrincipalContext context = null;
            string ldapUrl = ldapPath.Replace("LDAP://", "").Replace("LDAPS://", "");
            // Only both values empty count as no credentials; a user name with an empty password
            // still binds with those credentials.
            bool noCredentials = string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(password);
            try
            {
                if (isSecure)
                    context = noCredentials ? new PrincipalContext(ContextType.Domain, ldapUrl, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer)
                                            : new PrincipalContext(ContextType.Domain, ldapUrl, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, userName, password);
                else
                    context = noCredentials ? new PrincipalContext(ContextType.Domain, ldapUrl) : new PrincipalContext(ContextType.Domain, ldapUrl, userName, password);
            }
            catch (Exception)
            {
                // Example: with isSecure true, if the SSL bind throws, one recursive call is made
                // with isSecure false. If that call also throws, its own catch does nothing
                // because isSecure is false, and null is returned. A failure on a non-secure call
                // returns null directly.
                if (isSecure)
                    context = GetPrincipalContext(ldapUrl, userName, password, false);
            }
            return context;
        }

        #endregion
    }
}
