/*
 * Handles operator sign-in for the mapping client through static calls to ClientData: connection
 * checks, credential validation, password change, company selection and auditing. ValidateUser
 * makes sure the connection is set up and asks ClientData to check the login. On success it stores
 * the operator as ClientData.CurrentOperator, loads that operator's mapping settings through
 * OperatorFacade, and switches the thread culture to the operator's language.
 * IsPasswordRequiredToBeUpdated reads that stored operator, so its answer is meaningful only after
 * a successful ValidateUser.
 */
using System;
using System.Globalization;
using System.Threading;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using CardAccess.Settings;

namespace VelriRex.Mapping.Facade
{
    public class  ObmelorLogin
    {
        /// <summary>
        /// Returns true only when an operator object comes back with zero recorded login attempts.
        /// A connection failure or an exception puts ClientData.ConnectionToServerMessage into
        /// errorMsg, while a rejected login returns false with errorMsg unchanged. The auto-logoff
        /// ref values are written whenever an operator object comes back, even one that is then
        /// rejected.
        /// </summary>
        public static bool ValidateUser(string UserLogin, string Password, bool MakeCurrentOperator,ref int pAutoLogOffTime, ref bool pDisableAutoLogoff,
            ref string errorMsg)
        {
            CurrentOperatorClass co = null;
            if (ClientData.EnsureConnectionSetup(false, false))
            {
                try
                {
                    co = ClientData.IsLoginValid(UserLogin, Password);
                    if (co != null)
                    {
                        pAutoLogOffTime = co.AutoLogOffTime;
                        pDisableAutoLogoff = co.DisableLogoff;
                    }
                }
                catch
                {
                    errorMsg = ClientData.ConnectionToServerMessage;
                    return false;
                }
            }
            else
                errorMsg = ClientData.ConnectionToServerMessage;

            // A wrong password comes back as the operator with its failed attempts counted.
            if (co != null && co.LoginAttempts == 0)
            {
                ClientData.CurrentOperator = co;
                //to make mapping similar to the alpha workstation. Eg, the add map menu
                //is grayed out according to the operator group.
                OperatorFacade.setOperatorSettings();

                try
                {
                    // An operator with no stored language gets 1033 before the lookup. An unknown
                    // identifier throws, the empty catch swallows it, and the thread cultures stay
                    // as they were.
                    if (co.LanguageId == 0)
                        co.LanguageId = 1033;
                    CultureInfo ci = CultureInfo.GetCultureInfo(co.LanguageId);

                    if (ci != null)
                    {
                        // Setting both cultures makes formatting and localized resource lookup
                        // follow the operator's language, on this thread only.
                        Thread.CurrentThread.CurrentCulture = ci;
                        Thread.CurrentThread.CurrentUICulture = ci;
                    }
                }
                catch { }
           
                return true;
            }
            else
                return false;
        }

        public static bool IsPasswordRequiredToBeUpdated()
        {
            CurrentOperatorClass co = ClientData.CurrentOperator;
            //user must change password
            if (co != null && co.PasswordRequiresUpdate)
            {
                return true;
            }

            return false;
        }

        public static bool ChangeOperatorPassword(string userName, string oldPassword, 
            string newPassword, out string newPasswordHash )
        {
            return ClientData.ChangeOperatorPassword(userName, oldPassword,  newPassword,out newPasswordHash );
        }

        #region Public Methods
        public static bool EnsureConnectionSetup(ref string errorMsg)
        {
            if(!ClientData.EnsureConnectionSetup(false, false))
            {
                errorMsg = ClientData.ConnectionToServerMessage;
                return false;
            }
            return true;
        }
        public static string DecryptPassword(string pPass)
        {
            return DVREncryptionHelper.EncryptDecryptData(pPass, true);
        }
        public static CompanyCollection GetCompanyList()
        {
            if(ClientData.EnsureConnectionSetup(false, false))
                return VelriRex.BL.ClientDataHandler.ClientData.GetCompanyList;
            else
                return null;
        }
        public static void SetCompanyNumber(int pCompanyNumber)
        {
            // Any exception from setting the company number is swallowed, so the caller gets no
            // sign of failure.
            try
            {
                ClientData.CompanyNumber = pCompanyNumber;
            }
            catch (Exception)
            {
            	
            }
        }
        /// <summary>
        /// log to audit
        /// </summary>
        /// <param name="pText"></param>
        /// <returns></returns>
        public static String LogAudit(String pText)
        {
            return ClientData.LogAudit(String.Empty, pText);
        }

        #endregion
    }

}
