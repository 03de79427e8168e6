/*
 * Holds one set of system-wide options as read-only properties, each assigned in the constructor.
 * Most are bool flags or int values. The nullable options, the password pattern, the directory
 * path and the account strings are left null, so a reader must handle null for them.
 */
namespace VelriRex.API.RESTful.Models.ResponseType
{
    public class SystemSettings
    {

        public SystemSettings()
        {
            // Each assignment below maps one-to-one to a property declared after the constructor;
            // a property added later without an assignment here keeps its default.
            UseHoliday = true;
            UseTELRATIXPermissions = true;
            UseAlp = true;
            SysBadgeLen = 11;
            TagType = 0;
            UseAPBAreas = true;
            UseCatCounters = true;
            AGCountPerBadge = 16;
            UseFacBadge = false;
            HidePinCode = false;
            HideSSN = false;
            AutoAckPriority = 41;
            UseAutoAck = false;
            // UsePIV, lockdown and PrintBySchedule are int? and start null, unlike the plain int
            // options around them.
            UsePIV = null;
            UseScripting = true;
            UseTELRATIX = true;
            BadgeReIssueLevel = 0;
            RespReqTz = 0;
            lockdown = null;
            UseHostTz = false;
            KeypadOption = 1;
            PrintPriority = 99;
            PrintBySchedule = null;
            AutoCreateDevice = true;
            UseStrongPasswords = false;
            // PasswordMinLength and PasswordMaxLength are both 0, and nothing here checks that min
            // does not exceed max; this type holds the password rules as data and never applies
            // them.
            PasswordMinLength = 0;
            PasswordMaxLength = 0;
            PasswordMinNonAlphaChars = 0;
            PasswordRegEx =null;
            // The LDAP flags are false and LDAPPath is null, but the code does not tie the path to
            // either flag.
            UseLDAPAuthentication = false;
            UseLDAPAuthorization = false;
            UseCustomMenu = false;
            LDAPPath =null;
            UseFacilityMaps = true;
            UseVideo = true;
            BroadcastValue = 0;
            APBResetPartition = "00000000-0000-0000-0000-000000000000";
            // The privacy options are independent fields; PrivacyRecordDeletionTimeInDays is 0 and
            // has no link to EnablePrivacySettings in code.
            EnablePrivacySettings = false;
            DeleteTransactionHistory = false;
            ClearCustomFields = false;
            PrivacyRecordDeletionTimeInDays = 0;
            EnabledADUserIntegration = false;
            // EnableBadgeNotOverwrite is an int, although the options around it are bools.
            EnableBadgeNotOverwrite = 0;
            ADSyncInterval = null;
            ADUserName = null;
            ADUserPassword = null;
            EnableAutoBadgeDelete = false;
            AutoBadgeOperationType = null;
            // AutoBadgeDeletionTime is 10 while EnableAutoBadgeDelete is false and
            // AutoBadgeOperationType is null; the code gives the number no unit and ties it to
            // neither.
            AutoBadgeDeletionTime = 10;
            SyncExlcADUser = false;
            // ArchLockSideBtn is the only bool? option in this type and starts null.
            ArchLockSideBtn = null;
            HideMiddleName = false;
        }
        public bool UseHoliday { get; }
        public bool UseTELRATIXPermissions { get; }
        public bool UseAlp { get; }
        public int SysBadgeLen { get; }
        public int TagType { get; }
        public bool UseAPBAreas { get; }
        public bool UseCatCounters { get; }
        public int AGCountPerBadge { get; }
        public bool UseFacBadge { get; }
        public bool HidePinCode { get; }
        public bool HideSSN { get; }
        public int AutoAckPriority { get; }
        public bool UseAutoAck { get; }
        public int? UsePIV { get; }
        public bool UseScripting { get; }
        public bool UseTELRATIX { get; }
        public int BadgeReIssueLevel { get; }
        public int RespReqTz { get; }
        public int? lockdown { get; }
        public bool UseHostTz { get; }
        public int KeypadOption { get; }
        public int PrintPriority { get; }
        public int? PrintBySchedule { get; }
        public bool AutoCreateDevice { get; }
        public bool UseStrongPasswords { get; }
        public int PasswordMinLength { get; }
        public int PasswordMaxLength { get; }
        public int PasswordMinNonAlphaChars { get; }
        public string PasswordRegEx { get; }
        public bool UseLDAPAuthentication { get; }
        public bool UseLDAPAuthorization { get; }
        public bool UseCustomMenu { get; }
        public string LDAPPath { get; }
        public bool UseFacilityMaps { get; }
        public bool UseVideo { get; }
        public int BroadcastValue { get; }
        public string APBResetPartition { get; }
        public bool EnablePrivacySettings { get; }
        public bool DeleteTransactionHistory { get; }
        public bool ClearCustomFields { get; }
        public int PrivacyRecordDeletionTimeInDays { get; }
        public bool EnabledADUserIntegration { get; }
        public int EnableBadgeNotOverwrite { get; }
        public int? ADSyncInterval { get; }
        public string ADUserName { get; }
        public string ADUserPassword { get; }
        public bool EnableAutoBadgeDelete { get; }
        public int? AutoBadgeOperationType { get; }
        public int AutoBadgeDeletionTime { get; }
        public bool SyncExlcADUser { get; }
        public bool? ArchLockSideBtn { get; }
        public bool HideMiddleName { get; }
    }
}
