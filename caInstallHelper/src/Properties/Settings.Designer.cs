namespace caInstallHelper.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.8.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/QS /ACTION=Install /IAcceptSQLServerLicenseTerms /FEATURES=SQLENGINE,REPLICATION" +
            " /INSTANCENAME=MSSQLSERVER /TCPENABLED=1 /NPENABLED=1 /SECURITYMODE=SQL /SAPWD=\"" +
            "SA_PASSWORD_PLACEHOLDER\"  /sqlsvcaccount= \"NT AUTHORITY\\SYSTEM\" /SQLSYSADMINACCOUNTS=\"BUI" +
            "LTIN\\ADMINISTRATORS\" /AGTSVCACCOUNT=\"NT AUTHORITY\\Network Service\" /ASSVCACCOU" +
            "NT= \"NT AUTHORITY\\Network Service\" /ISSVCACCOUNT=\"NT AUTHORITY\\NETWORK SERVICE" +
            "\" /RSSVCACCOUNT= \"NT AUTHORITY\\NETWORK SERVICE\" /ASSYSADMINACCOUNTS=\"NT AUTHOR" +
            "ITY\\Network Service\"  /BROWSERSVCSTARTUPTYPE=\"Automatic\" /skiprules=RebootRequi" +
            "redCheck /UpdateEnabled=False")]
        public string SqlInstallArg {
            get {
                return ((string)(this["SqlInstallArg"]));
            }
            set {
                this["SqlInstallArg"] = value;
            }
        }
    }
}
