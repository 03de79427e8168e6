/*
 * Checks the server certificate for a WCF client. A null certificate is rejected outright;
 * otherwise it passes if it is trusted directly or through a chain.
 */
using System.IdentityModel.Selectors;
using System.Security.Cryptography.X509Certificates;
using System.IdentityModel.Tokens;
using System.Security;

namespace ClientComponent
{
    public class MyX509Validator : X509CertificateValidator
    {
        public override void Validate(X509Certificate2 certificate)
        {
            if (certificate == null)
                throw new SecurityTokenValidationException("No server certificate was provided.");
            X509CertificateValidator.PeerOrChainTrust.Validate(certificate);
        }
    }
}
