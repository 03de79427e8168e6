/*
 * Builds EPIBUILDER licence objects that point at the runtime or designer licence file. The static
 * constructor loads the card-access settings once and keeps only the folder of the configured
 * licence path. Each Set method then joins that folder with its own fixed file name and returns a
 * new licence object.
 */
using System.IO;
using CardAccess.Settings;
using EPIBUILDER;

namespace VelriRex.Badging3000
{
    public class EPILicenseHelper
    {
        readonly private static CardAccessSettings settings;
        private static string epiLicPath = "";
        
        static EPILicenseHelper()
        {
            settings = new CardAccessSettings();
            settings.LoadEsfFile();
            // The configured path might include the licence file name along with the folder,
            // e.g. ...\Redist\Badging3000\EPIRT.LIC
            epiLicPath = settings.EpiLicenseFile;
            // ToUpper makes the check case-insensitive, so a path containing epirt.lic is also cut
            // back to its folder, while a plain folder path is left as it is.
            if (epiLicPath.ToUpper().Contains(".LIC"))
            {
                epiLicPath = Path.GetDirectoryName(epiLicPath);
            }
        }
        public static IEPILicense SetRuntimeLicense()
        {
            IEPILicense epiLicense = new EPILicenseClass();
            epiLicense.SetLicenseFile(Path.Combine(epiLicPath, "EPIRT.LIC"), "", "EPI_LICENSE_KEY_PLACEHOLDER");
            return epiLicense;
        }

        public static IEPILicense SetDesignerLicense()
        {
            IEPILicense epiLicense = new EPILicenseClass();
            epiLicense.SetLicenseFile(Path.Combine(epiLicPath, "EPIDesigner.LIC"), "", "EPI_LICENSE_KEY_PLACEHOLDER");
            return epiLicense;
        }
    }
}
