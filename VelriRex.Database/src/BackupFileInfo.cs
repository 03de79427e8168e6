/*
 * Holds the header metadata of one database backup as a flat set of string properties, with no
 * logic of its own. Every value, including dates, sizes, counts, GUIDs, log sequence numbers and
 * yes/no flags, is kept as text, so whatever fills an instance decides the format and any consumer
 * must parse the values before using them as numbers, dates or booleans.
 */
namespace VelriRex.Database
{
    public class BackupFileInfo
    {
        public string BackupName { get; set; }
        public string BackupDescription { get; set; }
        public string BackupType { get; set; }
        /// <summary>
        /// Held as text with no format enforced here, so it has to be parsed before it can be
        /// compared with another date.
        /// </summary>
        public string ExpirationDate { get; set; }
        public string Compressed { get; set; }
        public string Position { get; set; }
        public string DeviceType { get; set; }
        public string UserName { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string DatabaseVersion { get; set; }
        public string DatabaseCreationDate { get; set; }
        public string BackupSize { get; set; }
        /// <summary>
        /// The LSN values are strings, so they must be parsed as numbers before ordering them,
        /// because ordinal string comparison puts "10" before "9".
        /// </summary>
        public string FirstLSN { get; set; }
        public string LastLSN { get; set; }
        public string CheckpointLSN { get; set; }
        public string DatabaseBackupLSN { get; set; }
        public string BackupStartDate { get; set; }
        public string BackupFinishDate { get; set; }
        public string SortOrder { get; set; }
        public string CodePage { get; set; }
        public string UnicodeLocaleId { get; set; }
        public string UnicodeComparisonStyle { get; set; }
        public string CompatibilityLevel { get; set; }
        public string SoftwareVendorId { get; set; }
        public string SoftwareVersionMajor { get; set; }
        public string SoftwareVersionMinor { get; set; }
        public string SoftwareVersionBuild { get; set; }
        public string MachineName { get; set; }
        public string Flags { get; set; }
        public string BindingID { get; set; }
        public string RecoveryForkID { get; set; }
        public string Collation { get; set; }
        public string FamilyGUID { get; set; }
        /// <summary>
        /// These Has/Is/Begins values are text rather than bool, so a check such as IsDamaged must
        /// parse or compare the string instead of testing it directly.
        /// </summary>
        public string HasBulkLoggedData { get; set; }
        public string IsSnapshot { get; set; }
        public string IsReadOnly { get; set; }
        public string IsSingleUser { get; set; }
        public string HasBackupChecksums { get; set; }
        public string IsDamaged { get; set; }
        public string BeginsLogChain { get; set; }
        public string HasIncompleteMetaData { get; set; }
        public string IsForceOffline { get; set; }
        public string FirstRecoveryForkID { get; set; }
        public string ForkPointLSN { get; set; }
        public string RecoveryModel { get; set; }
        public string DifferentialBaseLSN { get; set; }
        public string DifferentialBaseGUID { get; set; }
        public string BackupTypeDescription { get; set; }
        public string BackupSetGUID { get; set; }
        public string CompressedBackupSize { get; set; }
    }
}
