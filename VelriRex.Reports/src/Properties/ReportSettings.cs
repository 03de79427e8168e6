using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Configuration;

namespace VelriRex.Reports.Properties
{
    /// <summary>
    /// The report screens' saved user settings: the personnel import template (the table column that each file
    /// column is written to, in file order) and the import/export utility's column numbers. The template starts
    /// empty: the import asks for one until one is saved.
    /// </summary>
    public sealed class ReportSettings : ApplicationSettingsBase
    {
        public static ReportSettings Default { get; } = (ReportSettings)Synchronized(new ReportSettings());

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ImportPersonnal
        {
            get { return (StringCollection)this["ImportPersonnal"]; }
            set { this["ImportPersonnal"] = value; }
        }

        /// <summary>The import/export utility's file column (from 1; 0 for none) of each field, under its editor's name.</summary>
        private int Column([CallerMemberName] string name = null) { return Convert.ToInt32(this[name]); }
        private void Column(int value, [CallerMemberName] string name = null) { this[name] = value; }

        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate1 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate2 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate3 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate4 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate5 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate6 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate7 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate8 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate9 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate10 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate11 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate12 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate13 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate14 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate15 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupActivationDate16 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate1 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate2 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate3 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate4 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate5 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate6 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate7 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate8 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate9 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate10 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate11 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate12 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate13 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate14 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate15 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupExpirationDate16 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo1 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo2 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo3 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo4 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo5 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo6 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo7 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo8 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo9 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo10 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo11 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo12 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo13 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo14 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo15 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AGroupNo16 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int APBArea { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int APBSet { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AccessTime { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int ActvDate { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int AgencyCode { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Badge { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category1 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category2 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category3 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category4 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category5 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category6 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category7 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category8 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category9 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category10 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category11 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category12 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category13 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category14 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category15 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Category16 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int CompanyID { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int ContPhone { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int DateOfBirth { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int DeptID { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int DurUse { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Embossed { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Enabled { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Escort { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int ExprDate { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Facility { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int FirstInControl { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int FrstName { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Gender { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int HolidayCalendar { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int InitLoad { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Issue { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int LastName { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int License { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int LocationID { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int MApbExempt { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int MiddleName { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int OrgCategory { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int OrgId { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Phone { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Pin { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Resident { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int SDate { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int SSN { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Series { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Shunt { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int ShuntId { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Supervisor { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int SupervisorID { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Track { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UseCount { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue1 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue2 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue3 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue4 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue5 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue6 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue7 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue8 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue9 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue10 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue11 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int UserFieldValue12 { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int Vehicle { get { return Column(); } set { Column(value); } }
        [UserScopedSetting, DefaultSettingValue("0")] public int VehicleTag { get { return Column(); } set { Column(value); } }
    }
}
