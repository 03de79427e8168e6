using System;
using VelriRex.RentaRen;

namespace VelriRex.KnownObjects
{
    // An object of this class is passed to DataAccess.DataAccessControl.AddSoftwareKey 
    [Serializable]
    [System.CLSCompliant(true)]
    public class LicenseDetails
    {
        /// <summary>
        /// Plain holder: nothing here derives one value from another, so whoever fills it must keep
        /// IsValid in line with LicStatus.
        /// </summary>
        public LicenseStatus LicStatus { get; set; }              // The working license state (SoftwareLicensed, RegistrationExpired, NewLicenseNeeded, Exception)

        public LicenseMethod LicMethod { get; set; }              // How are we determining the license type (LicString, MailingNumber) 

        public int SoftwareCode { get; set; }                   // The generation that this license supports
        //While a software code provides the definitive number of workstations and devices, 
        //these properties provide more granular access to this information

        public int WorkstationCount { get; set; }               // The number of workstations allowed by this license
        /// <summary>
        /// The per-item counts are 0 until set and are not checked against SoftwareCode.
        /// </summary>
        public int ComServerCount { get; set; }                 // The number of COM port servers allowed by this license
        public int PanelCount { get; set; }                     // The number of panels allowed by this license
        public int ReaderCount { get; set; }                    // The number of readers allowed by this license
        public int ComPortCount { get; set; }                   // The number of COM ports allowed by this license
        public int DVRCount { get; set; }                       // The number of DVR channels allowed by this license
        public int TelratixServerCount { get; set; }               // The number of seperate Telratix servers allowed by this license
        public int ScriptServerCount { get; set; }              // The number of scripting servers allowed by this license
        public int APICount { get; set; }                       // The number of api objects allowed by this license
        public int PIVCount { get; set; }                       // The number of PIV objects allowed by this license

        /// <summary>
        /// SerialNumber and SupportedSoftwareText stay null until set.
        /// </summary>
        public string SerialNumber { get; set; }                // The serial number of the hardware key this software was bought with

        public bool IsTrial { get; set; }                       // True if we are in a 30 day trial period

        public bool CentralStationReporting {get; set;}         // True if central station file format is enabled by this license

        /// <summary>
        /// Despite the comment, this is a TimeSpan, not a count; read Days for whole days, unlike
        /// the int ActivationDaysLeft.
        /// </summary>
        public TimeSpan TrialDaysLeft { get; set; }             // The number of days left in the 30 day trial period

        /// <summary>
        /// Both hardware times are DateTime.MinValue until set.
        /// </summary>
        public DateTime Hardware48HourExpiration { get; set; }  // On a hardware key, we are given 48 hours after the presumtive expiration date to correct problems
        public DateTime Hardware48HourLastGoodTime { get; set; }// The last time that we were given a correct date

        public bool IsValid { get; set; }                       // True if SoftwareLicensed

        public bool ProfileMismatch { get; set; }               // True if a valid license has been found, but the hardware key profile does not match the stored database profile

        public string SupportedSoftwareText { get; set; }       // Text that describes the supported software (generation)

        public bool NeedsActivation { get; set; }               // False if license doesn't need to be activated e.g. value obtained via site conversion
        public int  ActivationDaysLeft { get; set; }            // Number of days before activation becomes required

        public bool IsRegistered { get; set; }                  // False if license has not been registered
    }
}
