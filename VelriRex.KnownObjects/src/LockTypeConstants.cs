/*
 * String constants whose values each spell exactly their own identifier. The unprefixed names sit
 * in two regions, and the block after the second iRX comment repeats every one of them with a
 * leading C, giving 47 unprefixed and 47 prefixed codes. Because they are const, their values are
 * copied at compile time into each assembly that uses them, so a changed value needs those
 * assemblies rebuilt.
 */
namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Only constants are declared, so they are reached through the class name, as in
    /// LockTypeConstants.PDL6300, and an instance carries nothing.
    /// </summary>
    public class LockTypeConstants
    {
        #region ULTRAPROX
        /// <summary>
        /// Seven JT and IS suffixes each appear twice here, once after N95_ and once after N90_,
        /// giving fourteen codes.
        /// </summary>
        public const string N95_JT90 = "N95_JT90";
        public const string N90_JT90 = "N90_JT90";
        public const string N95_JT78 = "N95_JT78";
        public const string N90_JT78 = "N90_JT78";
        public const string N95_JT12 = "N95_JT12";
        public const string N90_JT12 = "N90_JT12";
        public const string N95_JTAB = "N95_JTAB";
        public const string N90_JTAB = "N90_JTAB";
        public const string N95_JT34 = "N95_JT34";
        public const string N90_JT34 = "N90_JT34";
        public const string N95_IS90 = "N95_IS90";
        public const string N90_IS90 = "N90_IS90";
        public const string N95_IS78 = "N95_IS78";
        public const string N90_IS78 = "N90_IS78";
        #endregion

        #region PDL
        /// <summary>
        /// This region runs to the end of the class. It also holds the IS12, ISAB and IS34 codes
        /// and every C-prefixed code, including the prefixed forms of the region above.
        /// </summary>
        public const string PDL6300 = "PDL6300";
        public const string PL1300 = "PL1300";
        public const string PDL1300 = "PDL1300";
        public const string CABL1 = "CABL1";
        public const string PDL6100 = "PDL6100";
        public const string DL6100 = "DL6100";
        public const string PDL6500 = "PDL6500";
        public const string DL6500 = "DL6500";
        public const string PL6100 = "PL6100";
        public const string PL6500 = "PL6500";
        public const string NetPanel = "NetPanel";
        public const string ETPDLN = "ETPDLN";
        public const string ETDLN = "ETDLN";
        public const string ETPLN = "ETPLN";


        public const string PDL8600 = "PDL8600";
        public const string PDL7100 = "PDL7100";

        public const string PDL6200 = "PDL6200";
        public const string PDL6600 = "PDL6600";
        public const string ETPDNRX = "ETPDNRX";

        public const string PL6200 = "PL6200";
        public const string PL6600 = "PL6600";
        public const string ETPLNRX = "ETPLNRX";
        /// <summary>
        /// Casing differs between ETPLNiRx and ETPDNiRX, and .NET string equality is ordinal by
        /// default, so a value must match the casing shown exactly.
        /// </summary>
        public const string ETPLNiRx = "ETPLNiRx";

        public const string PL8200 = "PL8200";
        public const string PL8600 = "PL8600";

        //iRX
        public const string PDL8200 = "PDL8200";
        public const string ETPDNiRX = "ETPDNiRX";

        /// <summary>
        /// These six follow the same N95_/N90_ pattern as the first region, with the suffixes IS12,
        /// ISAB and IS34.
        /// </summary>
        public const string N95_IS12 = "N95_IS12";
        public const string N90_IS12 = "N90_IS12";
        public const string N95_ISAB = "N95_ISAB";
        public const string N90_ISAB = "N90_ISAB";
        public const string N95_IS34 = "N95_IS34";
        public const string N90_IS34 = "N90_IS34";


        //Contego
        public const string CPDL6300 = "CPDL6300";
        public const string CPL1300 = "CPL1300";
        public const string CPDL1300 = "CPDL1300";
        /// <summary>
        /// CCABL1 is C plus CABL1, so the doubled C comes from the prefix rule rather than being a
        /// separate name.
        /// </summary>
        public const string CCABL1 = "CCABL1";
        public const string CPDL6100 = "CPDL6100";
        public const string CDL6100 = "CDL6100";
        public const string CPDL6500 = "CPDL6500";
        public const string CDL6500 = "CDL6500";
        public const string CPL6100 = "CPL6100";
        public const string CPL6500 = "CPL6500";
        public const string CNetPanel = "CNetPanel";
        public const string CETPDLN = "CETPDLN";
        public const string CETDLN = "CETDLN";
        public const string CETPLN = "CETPLN";


        public const string CPDL8600 = "CPDL8600";
        public const string CPDL7100 = "CPDL7100";

        public const string CPDL6200 = "CPDL6200";
        public const string CPDL6600 = "CPDL6600";
        public const string CETPDNRX = "CETPDNRX";

        public const string CPL6200 = "CPL6200";
        public const string CPL6600 = "CPL6600";
        public const string CETPLNRX = "CETPLNRX";
        /// <summary>
        /// The prefixed forms keep the mixed casing of ETPLNiRx and ETPDNiRX, so adding C never
        /// changes the rest of the value.
        /// </summary>
        public const string CETPLNiRx = "CETPLNiRx";

        public const string CPL8200 = "CPL8200";
        public const string CPL8600 = "CPL8600";

        //iRX
        public const string CPDL8200 = "CPDL8200";
        public const string CETPDNiRX = "CETPDNiRX";

        public const string CN95_IS12 = "CN95_IS12";
        public const string CN90_IS12 = "CN90_IS12";
        public const string CN95_ISAB = "CN95_ISAB";
        public const string CN90_ISAB = "CN90_ISAB";
        public const string CN95_IS34 = "CN95_IS34";
        public const string CN90_IS34 = "CN90_IS34";

        /// <summary>
        /// The prefixed forms of the fourteen codes from the first region sit here at the end, not
        /// next to their unprefixed forms.
        /// </summary>
        public const string CN95_JT90 = "CN95_JT90";
        public const string CN90_JT90 = "CN90_JT90";
        public const string CN95_JT78 = "CN95_JT78";
        public const string CN90_JT78 = "CN90_JT78";
        public const string CN95_JT12 = "CN95_JT12";
        public const string CN90_JT12 = "CN90_JT12";
        public const string CN95_JTAB = "CN95_JTAB";
        public const string CN90_JTAB = "CN90_JTAB";
        public const string CN95_JT34 = "CN95_JT34";
        public const string CN90_JT34 = "CN90_JT34";
        public const string CN95_IS90 = "CN95_IS90";
        public const string CN90_IS90 = "CN90_IS90";
        public const string CN95_IS78 = "CN95_IS78";
        public const string CN90_IS78 = "CN90_IS78";

        #endregion
    }
}
