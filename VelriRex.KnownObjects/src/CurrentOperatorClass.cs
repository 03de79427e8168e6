/*
 * Holds a logged-in operator's identity, role, plugin lists, threat-level limits, display and
 * timing preferences, login-attempt history and password. The single constructor fills most
 * fields. Many values are read-only afterwards, while others, such as language, timing, logoff,
 * display, event count, station id and login attempts, stay settable. The password is kept both as
 * passed and as a hash from LoginPasswordHash.GenerateLoginPasswordHash. DoPasswordsMatch hashes a
 * candidate the same way and compares the two strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

using VelriRex.CryptoHelper;

namespace VelriRex.KnownObjects
{
    // An object of this class is used to store information about the currently logged in operator
    // it is created in DataAccess.DataAccessControl.LoginOperator and passed to the client through .net remoting this is why we need the serializable attribute
    [Serializable]
    [System.CLSCompliant(true)]
    public class CurrentOperatorClass
    {
        #region Private Variables
        private string operatorFirstName,
                        operatorLastName,
                        operatorLoginName;

        private Collection<string> authorizedPlugins,
                                   allPlugins;

        private bool canChangeThreatLevel;

        /// <summary>
        /// password holds the constructor argument exactly as given, which is already a hash when
        /// pPasswordIsHashed was true. hashedPassword stays null when that argument is null or
        /// empty.
        /// </summary>
        private string hashedPassword,
                       password;

        private bool passwordRequiresUpdate;

        private int languageId;

        /// <summary>
        /// These initial values, like those of operatorId, roleId and maxThreatLevel, are always
        /// replaced by the single constructor.
        /// </summary>
        private ClientAppDisplayType preferredDisplayType = ClientAppDisplayType.Legacy;

        private Guid operatorId = Guid.Empty,
                     roleId = Guid.Empty;

        private ThreatLevel maxThreatLevel = ThreatLevel.Elevated;

        // Local Settings storage for the client.   Could be used for any reason
        private Dictionary<string, object> localOperatorSettings = new Dictionary<string, object>();

        int autoLogOffTime = 0;

        int autoAckTime = 0;

        bool disablelogoff = false;

        private bool isAdmin = false;

        /// <summary>
        /// The constructor does not set this field, the settings dictionary or NetStationId. This
        /// field starts false and changes only through its property.
        /// </summary>
        private bool logoffWorkstationWhenWindowsLocked = false;

        private int eventCount = 0;

        private int _loginAttempts = 0;
        private DateTime _lastLoginAttemptDt = DateTime.MinValue;


        #endregion

        #region Constructor

        /// <summary>
        /// A get-only auto-property, so the constructor is the only place it can be assigned. It is
        /// false when the optional argument is omitted.
        /// </summary>
        public bool AdminPartition { get; } = false;

        /// <summary>
        /// The collections passed in are stored as given, without copies. Later changes to them
        /// show through AuthorizedPlugins and AllPlugins, and a null argument stays null.
        /// </summary>
        public CurrentOperatorClass(Guid pOperatorId,
                                    Guid pRoleId,
                                    string pFirstName,
                                    string pLastName,
                                    string pLoginName,
                                    Collection<string> pPlugins,
                                    Collection<string> pAllPlugins,
                                    ThreatLevel pMaxThreatLevel,
                                    bool pCanChangeThreatLevel,
                                    string pPassword,
                                    bool pPasswordIsHashed,
                                    bool pPasswordRequiresUpdate,
                                    ClientAppDisplayType pPreferredDisplayType,
                                    int pLanguageId,
                                    int pAutoLogOffTime,
                                    int pAutoAckTime,
                                    bool pdisablelogoff,
                                    bool pIsAdmin,
                                    int pEventCount,
                                    int loginAttempts,
                                    DateTime lastLoginAttemptDt,
                                    bool adminPartition = false
                                   )
        {
            this.operatorId = pOperatorId;
            this.roleId = pRoleId;
            this.operatorFirstName = pFirstName;
            this.operatorLastName = pLastName;
            this.operatorLoginName = pLoginName;
            this.authorizedPlugins = pPlugins;
            this.allPlugins = pAllPlugins;
            this.maxThreatLevel = pMaxThreatLevel;
            this.canChangeThreatLevel = pCanChangeThreatLevel;
            this.isAdmin = pIsAdmin;

            this.password = pPassword;

            // A null or empty password leaves hashedPassword null, which makes DoPasswordsMatch
            // return false for every candidate.
            if (!string.IsNullOrEmpty(pPassword))
            {
                // A true flag stores the value as an existing hash, and false hashes it here. A
                // plain password passed with the flag true is stored unhashed and will not equal
                // the hash of any candidate.
                if (pPasswordIsHashed)
                    this.hashedPassword = pPassword;
                else
                    this.hashedPassword = GenerateHashedPassword(pPassword);
            }

            this.passwordRequiresUpdate = pPasswordRequiresUpdate;
            this.preferredDisplayType = pPreferredDisplayType;
            this.languageId = pLanguageId;

            AutoLogOffTime = pAutoLogOffTime;
            AutoAckTime = pAutoAckTime;
            this.disablelogoff = pdisablelogoff;
            this.eventCount = pEventCount;
            _loginAttempts = loginAttempts;
            _lastLoginAttemptDt = lastLoginAttemptDt;
            AdminPartition = adminPartition;
        }

        #endregion

        #region Properties

        public Guid OperatorId
        {
            get { return this.operatorId; }
        }

        public Guid RoleId
        {
            get { return this.roleId; }
        }

        public string OperatorFirstName
        {
            get { return this.operatorFirstName; }
        }

        public string OperatorLastName
        {
            get { return this.operatorLastName; }
        }

        public string OperatorLoginName
        {
            get { return this.operatorLoginName; }

            set { this.operatorLoginName = value; }
        }

        /// <summary>
        /// Returns the stored collection itself, so callers can add or remove entries on this
        /// operator's list.
        /// </summary>
        public Collection<string> AuthorizedPlugins
        {
            get { return this.authorizedPlugins; }
        }

        public Collection<string> AllPlugins
        {
            get { return this.allPlugins; }
        }

        public ThreatLevel MaxThreatLevel
        {
            get { return maxThreatLevel; }
        }

        public bool CanChangeThreatLevel
        {
            get { return this.canChangeThreatLevel; }
        }

        public bool PasswordRequiresUpdate
        {
            get { return this.passwordRequiresUpdate; }
        }

        //
        // This holds all the local settings for the client
        //      
        // NOTE: Only the Client Application should use this as a place to store local settings
        // i.e. it better not be a place where other processes get there configuration from.
        public Dictionary<string, object> LocalOperatorSettings
        {
            // The dictionary is created with the object and cannot be replaced, only filled.
            // Because the class is serializable, values stored here must also be serializable to
            // survive serialization.
            get { return this.localOperatorSettings; }
        }

        public string Password
        {
            get { return this.password; }
        }

        public string HashedPassword
        {
            get { return this.hashedPassword; }
        }

        public int LanguageId
        {
            get
            {
                return this.languageId;
            }

            set
            {
                this.languageId = value;           
            }
        }

        public int AutoLogOffTime
        {
            get
            {
                return this.autoLogOffTime;
            }

            set
            {
                this.autoLogOffTime = value;
            }
        }

        public int AutoAckTime
        {
            get
            {
                return this.autoAckTime;
            }

            set
            {
                this.autoAckTime = value;
            }
        }

        public bool DisableLogoff
        {
            get
            {
                return this.disablelogoff;
            }

            set
            {
                this.disablelogoff = value;
            }
        }

        public bool LogoffWorkstationWhenWindowsLocked
        {
            get { return logoffWorkstationWhenWindowsLocked; }
            set { logoffWorkstationWhenWindowsLocked = value; }
        }

        //
        // Return if this opeartor is an admin or not
        public bool IsAdmin
        {
            get
            {
                return isAdmin;
            }
        }

        /// <summary>
        /// Gets or sets the preferred application display type.
        /// </summary>
        public ClientAppDisplayType PreferredDisplayType
        {
            get
            {
                return this.preferredDisplayType;
            }

            set
            {
                this.preferredDisplayType = value;
            }
        }

        /// <summary>
        /// The constructor never sets this, so it stays 0 until assigned.
        /// </summary>
        public int NetStationId {get; set;}

        public int EventCount
        {
            get
            {
                return eventCount;
            }

            set
            {
                eventCount = value;
            }
        }
        #endregion

        #region Public Baggage

        /// <summary>
        /// Static, so a password can be hashed without an operator instance. The result depends
        /// entirely on LoginPasswordHash.GenerateLoginPasswordHash.
        /// </summary>
        public static string GenerateHashedPassword(string password)
        {
            return LoginPasswordHash.GenerateLoginPasswordHash(password);
        }

        // check to see if the passwords match.
        public bool DoPasswordsMatch(string password)
        {
            // The candidate is hashed first and then compared to the stored hash with ordinal
            // string equality. A null stored hash gives false without comparing.
            string hashedPassword = GenerateHashedPassword(password);

            return this.hashedPassword != null && this.hashedPassword.Equals(hashedPassword);
        }

        public int LoginAttempts
        {
            get { return _loginAttempts; }
            set { _loginAttempts = value; }
        }

        public DateTime LastLoginAttemptDt
        {
            get { return _lastLoginAttemptDt; }
            set { _lastLoginAttemptDt = value; }
        }
        #endregion
    }
}
