/*
 * Carries a user name, the old password, and the new password with its confirmation.
 */
using System;

namespace DorlaLia.Models
{
    public class ChangePassword
    {
        public String userName { get; set; }
        public String oldPassword { get; set; }
        public String NewPassword { get; set; }
        public String ConfirmPassword { get; set; }
    }
}
