/*
 * Two plain data holders for an operator: account and session settings in one, and contact and
 * notification details in the other. They carry values only, so nothing here compares Password
 * with ConfirmPasword or requires a number or address when its enable flag is set.
 */
using System.Collections.Generic;

namespace VelriRex.API
{
    public class APIOperatorGeneralInfo
    {
        public string LoginName { get; set; }

        public string Password { get; set; }
        
        public string ConfirmPasword { get; set; }

        public int LogoffTime { get; set; }

        public int AutoAckTime { get; set; }

        public string RoleID { get; set; }

        public bool Enabled { get; set; }

        public bool Administrator { get; set; }

        public bool DisableAutoLogoff { get; set; }

        /// <summary>
        /// This list is null, not empty, until the caller assigns one.
        /// </summary>
        public List<int> ManualControlPriv { get; set; }

        public int EventRetain { get; set; }
    }

    public class APIOperatorPersonalInfo
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string PhoneNo { get; set; }

        public bool EnableSMS { get; set; }

        public int SMSProviderID { get; set; }

        public bool EnablePaging { get; set; }

        public string PagerNo { get; set; }

        public int Pagerprovider { get; set; }

        public bool EnableEmail { get; set; }

        public string Email { get; set; }
    }
}
