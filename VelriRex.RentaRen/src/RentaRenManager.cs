using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using VelriRex.Logging;

namespace VelriRex.RentaRen
{
   /// <summary>
   /// Logic to determine software licensing
   /// </summary>
   public class RentaRenManager
   {
      private ILog Log;
      #region Local Members
      private BaseLicenseObj m_currentLicense = null;
      public string SoftLicenseError = null;
      public bool ProfileMismatch = false;
      #endregion

      #region Constructors
      public RentaRenManager()
      {
         Log = Logger.GetLogger<RentaRenManager>();
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - RentaRenManager() completed.");
      }
      #endregion

      #region Public Read Only properties
      /// <summary>
      /// Get the current status of the license activation
      /// </summary>
      public VelriRex.RentaRen.LicenseStatus LicenseStatus
      {
         get
         {
            if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - LicenseStatus get started.");
            // Every read of this property rebuilds the license from scratch. The previous license
            // is disposed and the software and hardware checks run again, so a read can be slow
            // and is never cached.
            ValidateLicense();

            LicenseStatus returnValue = VelriRex.RentaRen.LicenseStatus.Invalid;
            if (m_currentLicense != null)
               returnValue = m_currentLicense.LicenseStatus;

            if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - LicenseStatus get completed. returnValue: {0}", returnValue);
            return returnValue;
         }
      }

      /// <summary>
      /// Get Current license, if available
      /// </summary>
      public BaseLicenseObj CurrentLicense
      {
         get
         {
            return m_currentLicense;
         }
      }

      /// <summary>
      /// Get the supported software to a verbose text string
      /// </summary>
      public string SupportedSoftwareText
      {
         get
         {
            if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - SupportedSoftwareText get started.");
            string returnValue = "Unknown";

            if (IsLicenseValid())
            {
               // m_currentLicense is not null here, because IsLicenseValid has just run validation
               // and returned true only with a license present.
               returnValue = SoftwareCodeToSupportedSoftwareText(m_currentLicense.SoftwareCode);
            }

            if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - SupportedSoftwareText get completed.");
            return returnValue;
         }
      }
      #endregion

      #region Helper Members
      private string executeDir = "";
      /// <summary>
      /// Returns the path to the current assemblies executable directory
      /// </summary>
      protected string ExecuteDir
      {
         get
         {
            // The directory is looked up once and then cached. An empty string is the marker for
            // "not yet looked up".
            if (executeDir == "")
               executeDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            return executeDir;
         }
      }

      /// <summary>
      /// Get if the license needs to be activated.
      ///  Attempts to Activate the License will return false if the the 
      ///  License is a trial or the License is activated
      /// </summary>
      public bool NeedsActivation
      {
         get
         {
            if (m_currentLicense != null)
            {
               if (m_currentLicense.LicenseMethod == LicenseMethod.Software)
               {
                  // A trial never asks for activation, whatever the software license itself
                  // reports.
                  if (m_currentLicense.IsTrial)
                     return false;
                  else
                    return (m_currentLicense as SoftwareLicenseDef).NeedsActivation;
               }
               else
                  return false;
            }
            else
               return false;
         }
      }

      /// <summary>
      /// Gets a value indicateing if the product has been registered
      /// </summary>
      public bool IsRegistered
      {
         get
         {
            if (m_currentLicense != null)
            {
               return m_currentLicense.IsRegistered;
            }
            else
               return false;
         }
      }

      /// <summary>
      /// Get number of Activation days left
      /// </summary>
      public int ActivationDaysLeft
      {
         get
         {
            if (m_currentLicense != null)
            {
               if (m_currentLicense.LicenseMethod == LicenseMethod.Software)
               {
                  return (m_currentLicense as SoftwareLicenseDef).ActivationDaysLeft;
               }
               else
                  return 0;
            }
            else
               return 0;
         }
      }

      #endregion

      #region Private Methods
      /// <summary>
      /// Destroy current license.
      /// </summary>
      private void ClearCurrentLicense()
      {

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - ClearCurrentLicense() started.");
         if (m_currentLicense != null)
         {
            // The license is disposed before the reference is dropped, because it is a Component.
            // The error and mismatch state is also reset, so every validation starts from a blank
            // state.
            m_currentLicense.Dispose();
            m_currentLicense = null;
         }
         ProfileMismatch = false;
         SoftLicenseError = string.Empty;
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - ClearCurrentLicense() completed.");
      }


      /// <summary>
      /// Check License configuration
      /// </summary>
      private void ValidateLicense()
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - ValidateLicense() started.");
         BaseLicenseObj lic = null;
         // Validation always begins from no license. If every attempt fails, m_currentLicense ends
         // up null and callers report Invalid.
         ClearCurrentLicense();

         // Retry up to 3 times in case of a connectivity issue.
         for (int i = 0; i < 3; i++)
         {
            // try software license
            try
            {
               lic = new SoftwareLicenseDef();
               // The mismatch flag is read before the status check. When the software license is
               // Invalid, the ClearCurrentLicense call below resets this flag to false, so it only
               // survives together with an accepted software license.
               ProfileMismatch = (lic as SoftwareLicenseDef).ProfileMismatch;

               if (lic.LicenseStatus != LicenseStatus.Invalid)
               {
                  m_currentLicense = lic;
                  return;
               }
               else
                  SoftLicenseError = (lic as SoftwareLicenseDef).LicenseError;

               ClearCurrentLicense();
            }
            catch (Exception ex)
            {
               if (Log != null) Log.ErrorFormat("Licensing - ValidateLicense() Error: {0}", ex);
               ClearCurrentLicense();
               // This is set after the clear so the exception message is kept for the caller, at
               // least until the next clear.
               SoftLicenseError = ex.Message;
            }

            // try hardware license
            lic = new HaspLicenseDef();
            if (lic.LicenseStatus != LicenseStatus.Invalid)
            {
               m_currentLicense = lic;
               return;
            }

            ClearCurrentLicense();
            // A short pause between rounds, so a key or connection has time to come back before
            // the next attempt.
            System.Threading.Thread.Sleep(50);
         }

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - ValidateLicense() completed.");
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Check if the hardware license or software license is valid
      /// </summary>
      /// <returns>true if license is valid</returns>
      public bool IsLicenseValid()
      {
         // The parameterless overload accepts licenses whose activation has expired.
         return IsLicenseValid(true);
      }

      /// <summary>
      /// Check if the hardware license or software license is valid
      /// </summary>
      /// <param name="expiredIsOk">flags to return true if the
      /// license is expired.  Useful to see if the license is there, but expired.</param>
      /// <returns>true if license is valid, if expiredIsOk was true, then only expired status is requried.</returns>
      public bool IsLicenseValid(bool expiredIsOk)
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - IsLicenseValid(expiredIsOk: {0}) started.", expiredIsOk);
         ValidateLicense();
         bool returnValue = false;

         if (m_currentLicense != null && m_currentLicense.LicenseStatus != LicenseStatus.Invalid)
         {
            // ValidActivationExpired is the only status that depends on the flag. Any other status
            // except Invalid counts as valid.
            if (m_currentLicense.LicenseStatus == LicenseStatus.ValidActivationExpired)
               returnValue = expiredIsOk;
            else
               returnValue = true;
         }

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - IsLicenseValid(expiredIsOk: {0}) completed. returnValue: {1}", expiredIsOk, returnValue);
         return returnValue;
      }

      /// <summary>
      /// Check if the hardware license or software license is valid
      /// </summary>
      /// <param name="expiredIsOk">flags to return true if the
      /// license is expired.  Useful to see if the license is there, but expired.</param>
      /// <returns>true if license is valid, if expiredIsOk was true, then only expired status is requried.</returns>
      public bool IsLicenseValid(bool expiredIsOk, out LicenseMethod licMethod, out LicenseStatus licStatus)
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - IsLicenseValid(expiredIsOk: {0}, LicenseMethod, LicenseStatus) started.", expiredIsOk);
         bool returnValue = false;

         // IsLicenseValid re-runs validation, so the out values describe the license found by that
         // fresh check.
         if (IsLicenseValid(expiredIsOk) && m_currentLicense != null)
         {
            licMethod = m_currentLicense.LicenseMethod;
            licStatus = m_currentLicense.LicenseStatus;
            returnValue = true;
         }
         else
         {
            licMethod = LicenseMethod.None;
            licStatus = LicenseStatus.Invalid;
            returnValue = false;
         }


         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - IsLicenseValid(expiredIsOk: {0}, LicenseMethod, LicenseStatus) started. returnValue: {1}", expiredIsOk, returnValue);
         return returnValue;
      }

      /// <summary>
      /// Converts software code to a verbose text string
      /// </summary>
      /// <param name="softwareCode">The software code returned from the license</param>
      /// <returns>Verbose text string</returns>
      public static string SoftwareCodeToSupportedSoftwareText(int softwareCode)
      {
         string returnValue = "Unknown";
         // Codes not listed here, for example 9 or 13 to 19, fall through to "Unknown".
         switch (softwareCode)
         {
            case 1: returnValue = "CardAccess 3000 Build 127"; break;
            case 2: returnValue = "CardAccess 3000 ver 2.0"; break;
            case 3: returnValue = "CardAccess 3000 ver 2.1/2.2/2.3"; break;
            case 4: returnValue = "CardAccess 3000 ver 2.5"; break;
            case 5: returnValue = "CardAccess 3000 ver 2.6"; break;
            case 6: returnValue = "CardAccess 3000 ver 2.7"; break;
            case 7: returnValue = "CardAccess 3000 ver 2.8"; break;
            case 8: returnValue = "CardAccess 3000 ver 2.9"; break;
            case 10: returnValue = "CardAccess 4K ver 1.0 Beta"; break;
            case 11: returnValue = "CardAccess 4K ver 1.0"; break;
            case 12: returnValue = "CardAccess 4K ver 1.1"; break;
            case 20: returnValue = "AccessPro ver 3.0"; break;
         }
         return returnValue;
      }

      /// <summary>
      /// For Database Editor licensing.
      /// </summary>
      public void Expire48Hour()
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - Expire48Hour() started.");
         // This does nothing unless the current license is a hardware-key license.
         if (m_currentLicense != null && m_currentLicense is HaspLicenseDef)
         {
            ((HaspLicenseDef)m_currentLicense).Expire48Hour();
         }
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - Expire48Hour() completed.");
      }

      /// <summary>
      /// Calls web service for a soft license.
      /// </summary>
      /// <param name="serialNumber">The serial number to use to request.</param>
      /// <returns>Returns true if license downloaded and saved correctly.</returns>
      public bool DownloadSoftLicense(string serialNumber)
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - DownloadSoftLicense(serialNumber: {0}) started.", serialNumber);
         bool returnValue = false;
         try
         {

            ContActivationService.TallatraActivationService service = new ContActivationService.TallatraActivationService();
            service.Url = "http://serial-server.example/Licensing/ActivationService.asmx";
            string lic = service.DownloadLicense(serialNumber);
            MessageBox.Show(lic);
            // When a software license is already loaded, it saves the downloaded pack itself.
            // Otherwise the pack is parsed and written straight to the license file path.
            if (m_currentLicense != null && m_currentLicense is SoftwareLicenseDef)
            {
               returnValue = (m_currentLicense as SoftwareLicenseDef).SaveNewSoftLicPack(lic);
            }
            else
            {
               // A null or empty reply from the service counts as failure, and no file is written.
               if (string.IsNullOrEmpty(lic))
                  returnValue = false;
               else
               {

                  Tallatra.Licensing.ExtendedLicensePack pack = new Tallatra.Licensing.ExtendedLicensePack();
                  pack.FromXmlString(lic);
                  pack.Save(SoftwareLicenseDef.LicenseFilePath);
                  returnValue = true;
               }
            }
         }
         catch (Exception ex)
         {
            MessageBox.Show("DownloadSoftLicense error\r\n" + ex.Message);
            if (Log != null) Log.ErrorFormat("Licensing - DownloadSoftLicense(serialNumber: {0}) Error: {1}", serialNumber, ex);
            returnValue = false;
         }

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - DownloadSoftLicense(serialNumber: {0}) completed. returnValue: {1}", serialNumber, returnValue);
         return returnValue;
      }

      /// <summary>
      /// Unregister a software licence
      /// </summary>
      /// <returns>true if it unregistered, or noop, false if not</returns>
      public bool UnregisterSoftLicense()
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - UnregisterSoftLicense() started.");
         bool returnValue = false;
         // Running as a service always returns false without touching the license.
         if (Tallatra.Licensing.Configuration.ConfigSettings.RunningAsService)
            returnValue = false;
         else
         {
            try
            {
               if (m_currentLicense != null && m_currentLicense.LicenseMethod == LicenseMethod.Software)
               {
                  returnValue = (m_currentLicense as SoftwareLicenseDef).UnregisterLicense();
               }
               else
                  returnValue = true;

            }
            catch (Exception ex)
            {
               if (Log != null) Log.ErrorFormat("Licensing - UnregisterSoftLicense() Error: {0}", ex);
               returnValue = false;
            }

         }

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - UnregisterSoftLicense() completed. returnValue: {0}", returnValue);
         return returnValue;
      }

      /// <summary>
      /// Register a software licence
      /// </summary>
      /// <returns>true if it registered, or noop, false if not</returns>
      public bool RegisterSoftLicense()
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - RegisterSoftLicense() started.");
         bool returnValue = false;
         if (Tallatra.Licensing.Configuration.ConfigSettings.RunningAsService)
            returnValue = false;
         else
         {
            try
            {
               if (m_currentLicense != null && m_currentLicense.LicenseMethod == LicenseMethod.Software)
               {
                  returnValue = (m_currentLicense as SoftwareLicenseDef).RegisterLicense();
               }
               else
                  returnValue = true;

            }
            catch (Exception ex)
            {
               if (Log != null) Log.ErrorFormat("Licensing - RegisterSoftLicense() Error: {0}", ex);
               returnValue = false;
            }

         }

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - RegisterSoftLicense() completed. returnValue: {0}", returnValue);
         return returnValue;
      }
      /// <summary>
      /// Activate a software licence 
      /// </summary>
      /// <returns>1=Success
      /// 		0=Failed
      ///         8=Connection Error;
      ///         28=Internal server error;
      ///         27=Wrong serial number and seedcode combination;
      ///         2=The server recognizes your software, but the version is not supported;
      ///         3=Expired Support contract;
      ///         1000=Invalid File Stream;
      ///         1001=Invalid Activation Id; 
      ///         1002=Invalid Serial Number; 
      ///         1003=Invalid Function Name; 
      ///         1004=Software Version is below minimum; 
      ///         1005=Invalid License Feature Code; 
      ///         1006=Invalid Seedcode; 
      /// </returns>
      public int ActivateSoftLicense()
      {
         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - ActivateSoftLicense() started.");
         int returnValue = 0;
         try
         {
            if (m_currentLicense != null && m_currentLicense.LicenseMethod == LicenseMethod.Software)
            {
               returnValue = (m_currentLicense as SoftwareLicenseDef).ActivateLicense();
            }
            else
               returnValue = 1;

         }
         catch (Exception ex)
         {
            if (Log != null) Log.ErrorFormat("Licensing - ActivateSoftLicense() Error: {0}", ex);
            // An exception maps to 0, which means Failed in the documented codes.
            returnValue = 0;
         }

         if (Log?.IsDebugEnabled == true) Log.DebugFormat("Licensing - ActivateSoftLicense() completed. returnValue: {0}", returnValue);
         return returnValue;
      }
      #endregion
   }
}
