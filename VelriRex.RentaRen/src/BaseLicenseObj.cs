using System;

namespace VelriRex.RentaRen
{
   /// <summary>
   /// Base for the software and hardware-key license types. Fields start at Invalid, None, zero
   /// counts and false flags, so a subclass that never fills them in reads as an invalid license
   /// with nothing permitted.
   /// </summary>
   public class BaseLicenseObj : System.ComponentModel.Component
   {
      #region Common Properties from all types of licenses
      protected LicenseStatus m_licStatus = LicenseStatus.Invalid;
      /// <summary>
      /// License Status
      /// </summary>
      public LicenseStatus LicenseStatus
      {
         get { return m_licStatus; }
      }

      protected LicenseMethod m_licMethod = LicenseMethod.None;
      /// <summary>
      /// Type of license - hardware, software or none
      /// </summary>
      public LicenseMethod LicenseMethod
      {
         get { return m_licMethod; }
      }

      protected int m_softwareCode = 0;
      /// <summary>
      /// Which software the license is made for
      /// </summary>
      public int SoftwareCode
      {
         get { return m_softwareCode; }
      }

      protected int m_workstationCount = 0;
      /// <summary>
      /// How many workstations are allowed to connect (if unlimited -1)
      /// </summary>
      public int WorkstationCount
      {
         get { return m_workstationCount; }
      }

      protected int m_comServerCount = 0;
      /// <summary>
      /// How many communication servers are allowed to connect (if unlimited -1)
      /// </summary>
      public int ComServerCount
      {
         get { return m_comServerCount; }
      }

      protected int m_panelCount = 0;
      /// <summary>
      /// How many panels are allowed to connect (if unlimited -1)
      /// </summary>
      public int PanelCount
      {
         get { return m_panelCount; }
      }

      protected int m_readerCount = 0;
      /// <summary>
      /// How many readers are allowed to connect (if unlimited -1)
      /// </summary>
      public int ReaderCount
      {
         get { return m_readerCount; }
      }

      protected int m_comPortCount = 0;
      /// <summary>
      /// How many comport are allowed to connect (if unlimited -1)
      /// </summary>
      public int ComPortCount
      {
         get { return m_comPortCount; }
      }

      protected int m_dvrCount = 0;
      /// <summary>
      /// How many DVR are allowed to connect (if unlimited -1)
      /// </summary>
      public int DVRCount
      {
         get { return m_dvrCount; }
      }

      protected int m_telratixServerCount = 0;
      /// <summary>
      /// How many TelratixServers are allowed to connect (if unlimited -1)
      /// </summary>
      public int TelratixServerCount
      {
         get { return m_telratixServerCount; }
      }

      protected int m_scriptServerCount = 0;
      /// <summary>
      /// How many ScriptServers are allowed to connect (if unlimited -1)
      /// </summary>
      public int ScriptServerCount
      {
         get { return m_scriptServerCount; }
      }


      protected int m_apiCount = 0;
      /// <summary>
      /// How many APIs are allowed to connect (if unlimited -1)
      /// </summary>
      public int APICount
      {
        get { return m_apiCount; }
      }
      /// <summary>
      /// Set to zero by default like the other counts. Unlike them, it carries no note about -1
      /// meaning unlimited.
      /// </summary>
      protected int m_pivCount = 0;
      public int PIVCount
      {
          get { return m_pivCount; }
      }

      protected string m_serialNumber = "";
      /// <summary>
      /// The serial number of the license
      /// </summary>
      public string SerialNumber
      {
         get { return m_serialNumber; }
      }

      protected bool m_isTrial = false;
      /// <summary>
      /// Is this a trial license
      /// </summary>
      public bool IsTrial
      {
         get { return m_isTrial; }
      }

      protected bool m_CentralStationReporting = false;
      /// <summary>
      /// Does this license have Central Station Reporting enabled
      /// </summary>
      public bool CentralStationReporting
      {
         get { return m_CentralStationReporting; }
      }

      /// <summary>
      /// A default TimeSpan is zero, so a license that never sets this reports no trial time left.
      /// </summary>
      protected TimeSpan m_trialDaysLeft = new TimeSpan();
      public TimeSpan TrialDaysLeft
      {
         get { return m_trialDaysLeft; }
      }

      /// <summary>
      /// Both 48-hour times start at construction time. Until a subclass sets them, they only
      /// record when the object was created.
      /// </summary>
      protected DateTime m_48HourExpiration = DateTime.Now;
      /// <summary>
      /// Time of the hardware failing or if the software couldn't connect
      /// to the server, where the last 48 hour chunk was added on.
      /// </summary>
      public DateTime Hardware48HourExpiration
      {
         get { return m_48HourExpiration; }
      }

      protected DateTime m_48HourLastGoodTime = DateTime.Now;
      /// <summary>
      /// Basically when the license counts down to zero. It saves it then
      /// figures out the extra that needs to be added.
      /// </summary>
      public DateTime Hardware48HourLastGoodTime
      {
         get { return m_48HourLastGoodTime; }
      }

      /// <summary>
      /// The base returns 0, which RentaRenManager.ActivateSoftLicense documents as Failed.
      /// Register and Unregister return false, and IsRegistered is false, unless a subclass
      /// overrides them.
      /// </summary>
      public virtual int ActivateLicense()
      {
         return 0;
      }

      public virtual bool RegisterLicense()
      {
         return false;
      }

      public virtual bool UnregisterLicense()
      {
         return false;
      }

      public virtual bool IsRegistered
      {
         get
         {
            return false;
         }
      }
      #endregion
   }
}
