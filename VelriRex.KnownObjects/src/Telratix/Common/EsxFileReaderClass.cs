using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using Telratix.Common;
using System.Net.Sockets;
using System.Windows.Forms;
using VelriRex.KnownObjects;


namespace Telratix.Common
{
    public class EsxFileReaderClass
    {
        #region Properties
        private int caWorkstationNumber;

        public int WorkstationNumber
        {
            get { return caWorkstationNumber; }
            set { caWorkstationNumber = value; }
        }

        private string caLiveServer;

        #region Live Group
        /// <summary>
        /// Get or Set the Database Server. Use form: SERVER_NAME\INSTANCE
        /// </summary>
        public string LiveServer
        {
            get { return caLiveServer; }
            set { caLiveServer = value; }
        }

        private string caLiveDatabase;
        /// <summary>
        /// Get or Set the Database Name.
        /// </summary>
        public string LiveDatabase
        {
            get { return caLiveDatabase; }
            set { caLiveDatabase = value; }
        }
        #endregion

        private string caUserName;
        /// <summary>
        /// Get or Set the User Name for Database authentication. Ignored if Integrated Security is used
        /// </summary>
        public string SQL_UserName
        {
            get { return caUserName; }
            set { caUserName = value; }
        }

        private string caPassword;
        /// <summary>
        /// Get or Set the User Password for Database authentication. Ignored if Integrated Security is used
        /// </summary>
        public string SQL_Password
        {
            get { return caPassword; }
            set { caPassword = value; }
        }

        private bool caIntegratedSecurity;
        /// <summary>
        /// Get or Set flag to use Integrated Security or SQL Server Authentication
        /// </summary>
        public bool UseIntegratedSecurity
        {
            get { return caIntegratedSecurity; }
            set { caIntegratedSecurity = value; }
        }

        private string caAstaHost;
        public string AstaHost
        {
            get { return caAstaHost; }
            set { caAstaHost = value; }
        }

        private string caAstaPort;
        public string AstaPort
        {
            get { return caAstaPort; }
            set { caAstaPort = value; }
        }


        /// <summary>
        /// True when the wireless locks run as the service rather than the socket server window.
        /// </summary>
        public bool WirelessService { get; set; }

        private string Settings_FilePath;
        /// <summary>
        /// Get or Set the CardAccess .esx File path,ie..."C:\ProgramData\Telratix Security Technologies\CardAccess" 
        /// </summary>
        public string SettingsFilePath
        {
            get
            {
                return Settings_FilePath;
            }
            set
            {
                Settings_FilePath = value;
            }
        }
        #endregion

        public EsxFileReaderClass()
        {
        }
        public EsxFileReaderClass(string settingFilePath)
        {
            Settings_FilePath = settingFilePath;
        }

        public string GetConnectionString()
        {
            if (RefreshConnectionSettings())
            {
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();

                sb.ApplicationName = "CardAccess30";
                sb.DataSource = LiveServer;
                sb.InitialCatalog = LiveDatabase;
                sb.WorkstationID = Constants.MachineName;
                sb.UserID = SQL_UserName;
                sb.Password = SQL_Password;
                sb.IntegratedSecurity = UseIntegratedSecurity;

                if (UseIntegratedSecurity)
                {
                    sb.IntegratedSecurity = true;
                }
                else
                {
                    sb.UserID = SQL_UserName;
                    sb.Password = SQL_Password;
                }

                return sb.ConnectionString;
            }
            else
                return "";

        }

        protected bool RefreshConnectionSettings()
        {
            if (SettingsFilePath == null || !SettingsFilePath.Contains("CardAccess30.esx"))
            {
                SettingsFilePath = Path.Combine(SettingsFilePath, @"CardAccess30.esx");
            }

            if (File.Exists(SettingsFilePath))
            {
                try
                {
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(GetConnectionSettingsFromXML());
                    XmlElement root = xml["CardAccessSettings"];

                    foreach (XmlNode el in root.ChildNodes)
                    {
                        switch (el.Name.ToLower())
                        {
                            case "workstationnumber":
                                WorkstationNumber = Convert.ToInt32(el.InnerText);
                                break;
                            case "databaseserver":
                                LiveServer = el.InnerText;
                                break;
                            case "databasename":
                                LiveDatabase = el.InnerText;
                                break;
                            case "databaseusername":
                                SQL_UserName = el.InnerText;
                                break;
                            case "databaseuserpassword":
                                SQL_Password = el.InnerText;
                                break;
                            case "useintegratedsecurity":
                                UseIntegratedSecurity = Convert.ToBoolean(el.InnerText);
                                break;
                            case "astaport":
                                AstaPort = el.InnerText;
                                break;

                            case "astahost":
                                AstaHost = el.InnerText;
                                break;
                            case "wirelessservice":
                                WirelessService = Convert.ToBoolean(el.InnerText);
                                break;

                        }
                    }
                    return true;
                }
                catch
                {
                    return false;
                }

            }
            else
            {
                return false;
            }

        }

        protected string GetConnectionSettingsFromXML()
        {
            RijndaelManaged dl = new RijndaelManaged();
            dl.Mode = CipherMode.CBC;
            dl.KeySize = 128;

            byte[] key = new byte[16];

            for (int i = 0; i < 16; i++)
            {
                key[i] = 0;
            }
            key[0] = Convert.ToByte('X');
            key[1] = Convert.ToByte('X');
            key[2] = Convert.ToByte('X');
            key[3] = Convert.ToByte('X');

            dl.Key = key;

            ICryptoTransform ict = dl.CreateDecryptor();
            int iSize = dl.BlockSize;
            StringBuilder electronicCodeBookText = new StringBuilder();

            FileStream fs = null;
            try
            {
                fs = new FileStream(SettingsFilePath, FileMode.Open, FileAccess.Read);
                bool done = false;
                int i = 0;
                while (!done)
                {
                    byte[] encryptedBytes = new byte[iSize];
                    byte[] decryptedBytes = new byte[iSize];
                    int count =
                      (int)Math.Min(fs.Length - fs.Position, iSize);

                    int bytesRead;
                    try
                    {
                        bytesRead = fs.Read(encryptedBytes, 0, count);
                    }
                    catch
                    {
                        return "";
                    }
                    if (bytesRead != 0)
                    {
                        try
                        {
                            done = bytesRead < iSize;
                            ict.TransformBlock(
                              encryptedBytes, 0, bytesRead, decryptedBytes, 0);

                            if (i == 0)
                            {
                                for (int s = 16; s < bytesRead; s++)
                                    if (decryptedBytes[s] != 0)
                                        electronicCodeBookText.
                                          Append((char)decryptedBytes[s]);
                            }
                            else
                            {
                                for (int s = 0; s < bytesRead; s++)
                                    if (decryptedBytes[s] != 0)
                                        electronicCodeBookText.
                                          Append((char)decryptedBytes[s]);
                            }
                            i++;
                        }
                        catch 
                        {
                            return "";
                        }
                    }
                    else
                    {
                        done = true;

                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            string s1 = electronicCodeBookText.ToString();
            int i1 = s1.LastIndexOf("<!");

            s1 = s1.Substring(0, i1 - 1);

            return s1;
        }

        public bool IsSettingsFileExists()
        {
            string FilePath = SettingsFilePath;
            if (!FilePath.Contains("CardAccess30.esx"))
            {
                FilePath = Path.Combine(SettingsFilePath, "CardAccess30.esx");
            }

            return File.Exists(FilePath);
        }
    }
}
