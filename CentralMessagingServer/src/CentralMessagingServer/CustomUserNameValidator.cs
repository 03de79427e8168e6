/*
 * Checks WCF user-name credentials against the CmsUserName and CmsUserPassword app settings using
 * exact, case-sensitive comparison. A null name or password throws ArgumentNullException, and any
 * mismatch throws SecurityTokenException, which rejects the client.
 */
using System;
using System.Configuration;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;

namespace CentralMessagingServer
{
    public class CustomUserNameValidator : UserNamePasswordValidator
    {
        public override void Validate(string userName, string password)
        {
            if (userName == null || password == null)
            {
                throw new ArgumentNullException();
            }
            if (!(userName == ConfigurationManager.AppSettings["CmsUserName"]) || !(password == ConfigurationManager.AppSettings["CmsUserPassword"]))
            {
                throw new SecurityTokenException("Unknown Username or Incorrect Password");
            }
        }
    }
}
