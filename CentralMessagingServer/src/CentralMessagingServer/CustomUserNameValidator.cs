using System;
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
            if (!(userName == "Obmelor") || !(password == "CHANGE_ME_PASSWORD"))
            {
                throw new SecurityTokenException("Unknown Username or Incorrect Password");
            }
        }
    }
}
