/*
 * Makes sure a certificate with subject name MyServerCert5 exists in the local machine's personal
 * store. It checks by calling SetCertificate on a throwaway ServiceCredentials and treats any
 * exception as a missing certificate. Only in that case does it run makecert.exe from the
 * CertificateUtility folder beside the executable.
 */
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Description;
using System.Windows.Forms;

namespace CentralMessagingServer
{
    class CertificateSecurityHelper
    {
        public static void CreateCertificate()
        {
            string makecertPath = Application.StartupPath + "\\CertificateUtility\\makecert.exe";
            string arguments = " -sr LocalMachine -ss My -a sha1 -n CN=MyServerCert5 -sky exchange -pe";
            ServiceCredentials credentials = new ServiceCredentials();
            bool certificateExists = true;
            try
            {
                credentials.ServiceCertificate.SetCertificate(StoreLocation.LocalMachine, StoreName.My, X509FindType.FindBySubjectName, "MyServerCert5");
            }
            catch
            {
                certificateExists = false;
            }
            if (!certificateExists)
            {
                try
                {
                    // WaitForExit blocks until makecert finishes, so the SetCertificate call the
                    // bindings make next can see a newly created certificate. A failure to start
                    // the tool is only printed.
                    Process.Start(makecertPath, arguments).WaitForExit();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine("Could not create the server certificate: " + ex.Message);
                }
            }
        }
    }
}
