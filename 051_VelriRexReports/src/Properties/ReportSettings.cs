using System.Collections.Specialized;
using System.Configuration;

namespace VelriRex.Reports.Properties
{
    /// <summary>
    /// The report screens' saved user settings: the personnel import template (the table column that each file
    /// column is written to, in file order). It starts empty: the import asks for a template until one is saved.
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
    }
}
