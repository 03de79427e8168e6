/*
 * Builds the WCF bindings for this server's TCP, dual HTTP and named-pipe endpoints from the
 * authentication type set for each transport in the settings file. The static constructor reads
 * those settings once into three static strings before any member is used, and the public setters
 * can replace them later. Each public Get method matches the stored string to a CMSSecurityMode
 * value and then calls a private factory. The certificate factories also make sure a server
 * certificate exists and add a ServiceCredentials behavior with a custom user-name validator to
 * the given host. The Windows factories first make sure a local Windows account from app settings
 * exists.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Net.Security;
using System.IdentityModel.Selectors;
using CardAccess.Settings;
using TcpSecurityMode = ClienComponent.CMSSecurityMode;
using HttpSecurityMode = ClienComponent.CMSSecurityMode;

namespace CentralMessagingServer
{
    public class  BindingProvider
    {

        /// <summary>
        /// Raw authentication names per transport, filled by Get_AuthenticationTypes; the Get
        /// methods compare them against "NoAuthentication", "WindowsAuthentication" and
        /// "CertificateAuthentication".
        /// </summary>
        static string TcpSecurity;
        static string HttpSecurity;
        static string IpcSecurity;
        /// <summary>
        /// A value set here is used by the next Get call; a null or empty value makes that call
        /// throw ApplicationException.
        /// </summary>
        public static string TcpSecurity1
        {
            get { return TcpSecurity; }
            set { TcpSecurity = value; }
        }
        public static string HttpSecurity1
        {
            get { return HttpSecurity; }
            set { HttpSecurity = value; }
        }
        public static string IpcSecurity1
        {
            get { return IpcSecurity; }
            set { IpcSecurity = value; }
        }      
        /// <summary>
        /// Runs once per process before the first use of the class, so the settings file is read a
        /// single time; if LoadEsfFile throws, every later access to BindingProvider throws
        /// TypeInitializationException.
        /// </summary>
        static BindingProvider()
        {
            Get_AuthenticationTypes();
        }

        /// <summary>
        /// Returns true only for the two result strings CreateWinUser gives when it creates the
        /// account or finds it already there. Any other string is an error message and gives false,
        /// including a failed Administrators group add after the account itself was created.
        /// </summary>
        private static bool makewindowsuser()
        {
           string result  = SecurityHelper.CreateWinUser(ConfigurationManager.AppSettings["CmsWindowsUserName"],ConfigurationManager.AppSettings["CmsWindowsUserPassword"],"For CMS Internal USE",true,true,true,"Administrators");
           if (result == "success" || result == "User already exists!")
           {
               return true;
           }
           return false;
        }

        /// <summary>
        /// Each transport falls back to NoAuthentication when its setting is null or empty, so none
        /// of the three strings is empty after this runs. NoAuthentication.ToString() yields
        /// "NoAuthentication", the same text the Get methods compare against.
        /// </summary>
        static void Get_AuthenticationTypes()
        {
            CardAccessSettings Settings = new CardAccessSettings();
            Settings.LoadEsfFile();
            if (!string.IsNullOrEmpty(Settings.AuthenticationTypeTCP))
            {
                TcpSecurity = Settings.AuthenticationTypeTCP;
            }
            else
            {
                TcpSecurity = TcpSecurityMode.NoAuthentication.ToString();
            }

            if (!string.IsNullOrEmpty(Settings.AuthenticationTypeHTTP))
            {
                HttpSecurity = Settings.AuthenticationTypeHTTP;
            }
            else
            {
                HttpSecurity = HttpSecurityMode.NoAuthentication.ToString();
            }

            if (!string.IsNullOrEmpty(Settings.AuthenticationTypeNETPIPE))
            {
                IpcSecurity = Settings.AuthenticationTypeNETPIPE;
            }
            else
            {
                IpcSecurity = "NoAuthentication";
            }
        }


        /// <summary>
        /// The comparison is exact and case-sensitive, so a value such as "windowsauthentication"
        /// matches no branch and this returns null instead of throwing.
        /// </summary>
        public static NetTcpBinding GetNetTcpBinding(ServiceHost host)
        {
            string mode = TcpSecurity;
            if (string.IsNullOrEmpty(mode))
            {
                throw new ApplicationException("No security config Found");
            }
          
            if(mode == "NoAuthentication")
            {
                return GetNetTcpBinding(TcpSecurityMode.NoAuthentication, host);
            }
            else if (mode == "WindowsAuthentication")
            {
                return GetNetTcpBinding(TcpSecurityMode.NTLM, host);
            }
            else if (mode == "CertificateAuthentication")
            {
                return GetNetTcpBinding(TcpSecurityMode.Certificate,host);
            }
            return null;
        }
        /// <summary>
        /// TcpSecurityMode and HttpSecurityMode are aliases of the same CMSSecurityMode enum. Any
        /// value other than NoAuthentication or NTLM is built as certificate security. For NTLM the
        /// result is null when the Windows account cannot be created or confirmed.
        /// </summary>
        static NetTcpBinding GetNetTcpBinding(TcpSecurityMode securitymode, ServiceHost host)
        {
            if (securitymode == TcpSecurityMode.NoAuthentication)
            {
                return Get_NoAuthentication_NetTcpBinding();
            }
            else if (securitymode == TcpSecurityMode.NTLM)
            {
                if (makewindowsuser())
                {
                  return  Get_WindowsAuthentication_NetTcpBinding();
                }
               
            }
            else
            {
                return Get_CertificateAuthentication_NetTcpBinding(host);
            }
            return null;

        }

        private static NetTcpBinding Get_NoAuthentication_NetTcpBinding()
        {
            NetTcpBinding nettcpBind = new NetTcpBinding(SecurityMode.None);

            return nettcpBind;
        }

      
        /// <summary>
        /// Transport security with Windows client credentials, encrypted and signed, plus an
        /// ordered reliable session.
        /// </summary>
        private static NetTcpBinding Get_WindowsAuthentication_NetTcpBinding()
        {
            return new NetTcpBinding(SecurityMode.Transport)
            {
                Security = 
            {
                Transport =
                {
                    ClientCredentialType =
                    TcpClientCredentialType.Windows,
                    ProtectionLevel =
                    System.Net.Security.ProtectionLevel.EncryptAndSign
                }
               
            },
                ReliableSession = { Enabled=true,Ordered=true}
            };
        }
        /// <summary>
        /// Clients send a user name and password, which CustomUserNameValidator checks against app
        /// settings. The service side uses the certificate with subject MyServerCert5 from the
        /// local machine's personal store. CreateCertificate must run first so that SetCertificate
        /// can find the certificate.
        /// </summary>
        private static NetTcpBinding Get_CertificateAuthentication_NetTcpBinding(ServiceHost host)
        {
            NetTcpBinding nettcpBind = new NetTcpBinding(SecurityMode.TransportWithMessageCredential);
            nettcpBind.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            
            System.ServiceModel.Description.ServiceCredentials mycredential = new System.ServiceModel.Description.ServiceCredentials();
            mycredential.UserNameAuthentication.UserNamePasswordValidationMode =
          System.ServiceModel.Security.UserNamePasswordValidationMode.Custom;
            mycredential.UserNameAuthentication.CustomUserNamePasswordValidator =
        new CustomUserNameValidator();
            CertificateSecurityHelper.CreateCertificate();
            mycredential.ServiceCertificate.SetCertificate(System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine, System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectName, "MyServerCert5");
            // Contains tests for this particular new instance. If Add throws, the exception is
            // discarded and the host keeps the behaviors it already had.
            if (!host.Description.Behaviors.Contains(mycredential))
            {
                try
                {
                    host.Description.Behaviors.Add(mycredential);
                }
                catch
                {

                }
            }


            return nettcpBind;
        }





        /// <summary>
        /// Uses the same exact string matching as GetNetTcpBinding but builds a WSDualHttpBinding;
        /// an unmatched value returns null.
        /// </summary>
        public static System.ServiceModel.WSDualHttpBinding GetHttpBinding(ServiceHost host)
        {
            string mode = HttpSecurity;
            if (string.IsNullOrEmpty(mode))
            {
                throw new ApplicationException("No security config Found");
            }
          
            if (mode == "NoAuthentication")
            {
                return GetHttpBinding(HttpSecurityMode.NoAuthentication, host);
            }
            else if (mode == "WindowsAuthentication")
            {
                return GetHttpBinding(HttpSecurityMode.NTLM, host);
            }
            else if (mode == "CertificateAuthentication")
            {
                return GetHttpBinding(HttpSecurityMode.Certificate, host);
            }
            return null;
        }
        /// <summary>
        /// Same mode dispatch as the TCP overload: NTLM returns null if the Windows account check
        /// fails, and every mode other than NoAuthentication and NTLM is built as certificate
        /// security.
        /// </summary>
        static WSDualHttpBinding GetHttpBinding(HttpSecurityMode securitymode, ServiceHost host)
        {
            if (securitymode == HttpSecurityMode.NoAuthentication)
            {
                return Get_NoAuthentication_NethttpBinding();
            }
            else if (securitymode == HttpSecurityMode.NTLM)
            {
                if (makewindowsuser())
                {
                    return Get_WindowsAuthentication_NethttpBinding();
                }
                
            }
            else
            {
                return Get_CertificateAuthentication_NethttpBinding(host);
            }
            return null;

        }

        private static WSDualHttpBinding Get_NoAuthentication_NethttpBinding()
        {
          
            return     new WSDualHttpBinding(WSDualHttpSecurityMode.None);          
        }


        /// <summary>
        /// Message-level security with Windows client credentials.
        /// </summary>
        private static WSDualHttpBinding Get_WindowsAuthentication_NethttpBinding()
        {

            return new WSDualHttpBinding()
            {
                Security = 
            {
               Mode =
                WSDualHttpSecurityMode.Message ,
               Message=
               {
               ClientCredentialType=MessageCredentialType.Windows
               }
               
               
            }
               
            };
        }
        /// <summary>
        /// Same validator and certificate setup as the TCP version, but with message security and
        /// no try around Add, so a failure to add the behavior reaches the caller.
        /// </summary>
        private static WSDualHttpBinding Get_CertificateAuthentication_NethttpBinding(ServiceHost host)
        {
            WSDualHttpBinding httpBind = new WSDualHttpBinding(WSDualHttpSecurityMode.Message);
            httpBind.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            System.ServiceModel.Description.ServiceCredentials mycredential = new System.ServiceModel.Description.ServiceCredentials();
            mycredential.UserNameAuthentication.UserNamePasswordValidationMode =
          System.ServiceModel.Security.UserNamePasswordValidationMode.Custom;
            mycredential.UserNameAuthentication.CustomUserNamePasswordValidator =
        new CustomUserNameValidator();
            CertificateSecurityHelper.CreateCertificate();
            mycredential.ServiceCertificate.SetCertificate(System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine, System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectName, "MyServerCert5");
            if (!host.Description.Behaviors.Contains(mycredential))
            {
                host.Description.Behaviors.Add(mycredential);
            }
            return httpBind;
        }


        /// <summary>
        /// Only "NoAuthentication" turns security off. Any other non-empty value, including
        /// "CertificateAuthentication" or an unknown string, selects transport security with
        /// encryption and signing.
        /// </summary>
        public static NetNamedPipeBinding GetNetNamedPipeBinding(ServiceHost host)
        {
            string mode = IpcSecurity;
            if (string.IsNullOrEmpty(mode))
            {
                throw new ApplicationException("No security config Found");
            }
            if (mode == "NoAuthentication")
            {
                return Get_NoAuthentication_NetNamedPipeBinding();
            }
            else
            {
                return Get_TransportSecurity_NetNamedPipeBinding();
            }
         }


        private static NetNamedPipeBinding Get_NoAuthentication_NetNamedPipeBinding()
        {

            NetNamedPipeBinding nettcpBind = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

            return nettcpBind;
        }

        private static NetNamedPipeBinding Get_TransportSecurity_NetNamedPipeBinding()
        {
            return new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport)
            {
                Security =
        {
            Transport =
            {
            ProtectionLevel =
            System.Net.Security.ProtectionLevel.EncryptAndSign
            }
        }
            };

        }


    }
}
