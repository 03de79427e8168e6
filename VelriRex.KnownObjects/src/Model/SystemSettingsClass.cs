using System;
using System.Data;
using Telratix.Common;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// System wide options, one property a column of the first row of the system settings query.
    /// A null DataSet, or one with no row, leaves every value at its default.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class SystemSettingsClass
    {
        public SystemSettingsClass(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                    CompanyNumber = MiscUtils.CheckIntNull("CompanyNumber", dr);
                    ADSyncInterval = MiscUtils.CheckIntNull("ADSyncInterval", dr);
                    MaxAccessGroups = MiscUtils.CheckIntNull("MaxAccessGroups", dr);
                    PasswordMaxLength = MiscUtils.CheckIntNull("PasswordMaxLength", dr);
                    PasswordMinLength = MiscUtils.CheckIntNull("PasswordMinLength", dr);
                    PasswordMinNonAlphaChars = MiscUtils.CheckIntNull("PasswordMinNonAlphaChars", dr);
                    AutoAckPriority = MiscUtils.CheckIntNull("AutoAckPriority", dr);
                    BadgeLen = MiscUtils.CheckIntNull("BadgeLen", dr);
                    UseHostTz = MiscUtils.CheckIntNull("UseHostTz", dr);
                    PrintBySchedule = MiscUtils.CheckIntNull("PrintBySchedule", dr);
                    PrintPriority = MiscUtils.CheckIntNull("PrintPriority", dr);
                    RespSchedule = MiscUtils.CheckIntNull("RespSchedule", dr);
                    TagType = MiscUtils.CheckIntNull("TagType", dr);
                    UsePIV = MiscUtils.CheckIntNull("UsePIV", dr);
                    KeypadOption = MiscUtils.CheckIntNull("KeypadOption", dr);
                    BadgeReIssueLevel = MiscUtils.CheckIntNull("BadgeReIssueLevel", dr);
                    BroadcastValue = MiscUtils.CheckIntNull("BroadcastValue", dr);
                    PrivacyRecordDeletionTimeInDays = MiscUtils.CheckIntNull("PrivacyRecordDeletionTimeInDays", dr);
                    ADUserName = MiscUtils.CheckNull("ADUserName", dr);
                    ADUserPassword = MiscUtils.CheckNull("ADUserPassword", dr);
                    LDAPPath = MiscUtils.CheckNull("LDAPPath", dr);
                    PasswordRegEx = MiscUtils.CheckNull("PasswordRegEx", dr);
                    ArchLockSideBtn = MiscUtils.CheckBooleanNull("ArchLockSideBtn", dr);
                    AutoCreateDevice = MiscUtils.CheckBooleanNull("AutoCreateDevice", dr);
                    EPIBuilderInstalled = MiscUtils.CheckBooleanNull("EPIBuilderInstalled", dr);
                    EnablePrivacySettings = MiscUtils.CheckBooleanNull("EnablePrivacySettings", dr);
                    EnabledADUserIntegration = MiscUtils.CheckBooleanNull("EnabledADUserIntegration", dr);
                    EnabledBadgeNotOverwrite = MiscUtils.CheckBooleanNull("EnabledBadgeNotOverwrite", dr);
                    SyncExlcudeADReadUser = MiscUtils.CheckBooleanNull("SyncExlcudeADReadUser", dr);
                    EnforceGroups = MiscUtils.CheckBooleanNull("EnforceGroups", dr);
                    FacBadge = MiscUtils.CheckBooleanNull("FacBadge", dr);
                    HideMiddleName = MiscUtils.CheckBooleanNull("HideMiddleName", dr);
                    HidePinCode = MiscUtils.CheckBooleanNull("HidePinCode", dr);
                    HideSSN = MiscUtils.CheckBooleanNull("HideSSN", dr);
                    UseAlp = MiscUtils.CheckBooleanNull("UseAlp", dr);
                    UseCatCounters = MiscUtils.CheckBooleanNull("UseCatCounters", dr);
                    UseCustomMenu = MiscUtils.CheckBooleanNull("UseCustomMenu", dr);
                    UseFacilityMaps = MiscUtils.CheckBooleanNull("UseFacilityMaps", dr);
                    UseHol = MiscUtils.CheckBooleanNull("UseHol", dr);
                    UseMultiApb = MiscUtils.CheckBooleanNull("UseMultiApb", dr);
                    UseScripting = MiscUtils.CheckBooleanNull("UseScripting", dr);
                    UseTELRATIXPermissions = MiscUtils.CheckBooleanNull("UseTELRATIXPermissions", dr);
                    UseTelratix = MiscUtils.CheckBooleanNull("UseTelratix", dr);
                    UseVideo = MiscUtils.CheckBooleanNull("UseVideo", dr);
                    UseAutoAck = MiscUtils.CheckBooleanNull("UseAutoAck", dr);
                    UseStrongPasswords = MiscUtils.CheckBooleanNull("UseStrongPasswords", dr);
                    UseLDAPAuthentication = MiscUtils.CheckBooleanNull("UseLDAPAuthentication", dr);
                    UseLDAPAuthorization = MiscUtils.CheckBooleanNull("UseLDAPAuthorization", dr);
                    DeleteTransactionHistory = MiscUtils.CheckBooleanNull("DeleteTransactionHistory", dr);
                    ClearCustomFields = MiscUtils.CheckBooleanNull("ClearCustomFields", dr);
            }
        }

        public int CompanyNumber { get; set; }
        public int ADSyncInterval { get; set; }
        public int MaxAccessGroups { get; set; }
        public int PasswordMaxLength { get; set; }
        public int PasswordMinLength { get; set; }
        public int PasswordMinNonAlphaChars { get; set; }
        public int AutoAckPriority { get; set; }
        public int BadgeLen { get; set; }
        public int UseHostTz { get; set; }
        public int PrintBySchedule { get; set; }
        public int PrintPriority { get; set; }
        public int RespSchedule { get; set; }
        public int TagType { get; set; }
        public int UsePIV { get; set; }
        public int KeypadOption { get; set; }
        public int BadgeReIssueLevel { get; set; }
        public int BroadcastValue { get; set; }
        public int PrivacyRecordDeletionTimeInDays { get; set; }
        public string ADUserName { get; set; }
        public string ADUserPassword { get; set; }
        public string LDAPPath { get; set; }
        public string PasswordRegEx { get; set; }
        public bool ArchLockSideBtn { get; set; }
        public bool AutoCreateDevice { get; set; }
        public bool EPIBuilderInstalled { get; set; }
        public bool EnablePrivacySettings { get; set; }
        public bool EnabledADUserIntegration { get; set; }
        public bool EnabledBadgeNotOverwrite { get; set; }
        public bool SyncExlcudeADReadUser { get; set; }
        public bool EnforceGroups { get; set; }
        public bool FacBadge { get; set; }
        public bool HideMiddleName { get; set; }
        public bool HidePinCode { get; set; }
        public bool HideSSN { get; set; }
        public bool UseAlp { get; set; }
        public bool UseCatCounters { get; set; }
        public bool UseCustomMenu { get; set; }
        public bool UseFacilityMaps { get; set; }
        public bool UseHol { get; set; }
        public bool UseMultiApb { get; set; }
        public bool UseScripting { get; set; }
        public bool UseTELRATIXPermissions { get; set; }
        public bool UseTelratix { get; set; }
        public bool UseVideo { get; set; }
        public bool UseAutoAck { get; set; }
        public bool UseStrongPasswords { get; set; }
        public bool UseLDAPAuthentication { get; set; }
        public bool UseLDAPAuthorization { get; set; }
        public bool DeleteTransactionHistory { get; set; }
        public bool ClearCustomFields { get; set; }
    }

    /// <summary>
    /// The logged-on operator's display options, from the first row of the operator settings
    /// query.
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class OperatorSettingsClass
    {
        public OperatorSettingsClass(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                DisplayType = (ClientAppDisplayType)MiscUtils.CheckIntNull("DisplayType", dr);
                UIViewStyle = MiscUtils.CheckIntNull("UIViewStyle", dr);
                ShowQuickSearch = MiscUtils.CheckBooleanNull("ShowQuickSearch", dr);
                SearchOnChange = MiscUtils.CheckBooleanNull("SearchOnChange", dr);
            }
        }

        public ClientAppDisplayType DisplayType { get; set; }
        public int UIViewStyle { get; set; }
        public bool ShowQuickSearch { get; set; }
        public bool SearchOnChange { get; set; }
    }
}
