using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Linq;

namespace Telratix.Common
{
    public static class MiscUtils
    {
        #region Registry
        private const string cultureKey = "Culture";
        #endregion

        #region Private Classes
        private class ICMP
        {
            public byte Type;
            public byte Code;
            public UInt16 Checksum;
            public int MessageSize;
            public byte[] Message = new byte[1024];

            public ICMP()
            {
            }

            public ICMP(Byte[] data, int size)
            {
                Type = data[20];
                Code = data[21];
                Checksum = BitConverter.ToUInt16(data, 22);
                MessageSize = size - 24;
                Buffer.BlockCopy(data, 24, Message, 0, MessageSize);
            }

            public Byte[] getBytes()
            {
                Byte[] data = new Byte[MessageSize + 9];
                Buffer.BlockCopy(BitConverter.GetBytes(Type), 0, data, 0, 1);
                Buffer.BlockCopy(BitConverter.GetBytes(Code), 0, data, 1, 1);
                Buffer.BlockCopy(BitConverter.GetBytes(Checksum), 0, data, 2, 2);
                Buffer.BlockCopy(Message, 0, data, 4, MessageSize);
                return data;
            }

            public UInt16 getChecksum()
            {
                UInt32 chcksm = 0;
                Byte[] data = getBytes();
                int packetsize = MessageSize + 8;
                int index = 0;

                while (index < packetsize)
                {
                    chcksm += Convert.ToUInt32(BitConverter.ToUInt16(data, index));
                    index += 2;
                }
                chcksm = (chcksm >> 16) + (chcksm & 0xffff);
                chcksm += (chcksm >> 16);

                return (UInt16)(~chcksm);
            }
        }
        #endregion

        #region Public Delegates
        public delegate void ClearChangesMade();
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Badge kinds of the badge download methods.
        /// </summary>
        public static class BadgeType
        {
            public const int EMPLOYEE = 0;
            public const int MobileCredentials = 3;
        }

        public static string MakeSureItHasTheSquigglies(string guidStr)
        {
            if (!String.IsNullOrEmpty(guidStr) && (guidStr.Length > 0) && (guidStr[0] != '{'))
                return "{" + guidStr + "}";
            else
                return guidStr;
        }

        public static Color GetInverseColor(Color inColor)
        {
            Color inverseCol;

            if (inColor.R.Equals((byte)128) && (inColor.G.Equals((byte)128) && (inColor.B.Equals((byte)128) || inColor.B.Equals((byte)64))))
                inverseCol = Color.White;
            else
                inverseCol = Color.FromArgb(FixColorByte(inColor.R), FixColorByte(inColor.G), FixColorByte(inColor.B));

            return inverseCol;
        }

        public static byte FixColorByte(byte b)
        {
            return (byte)(255 - b);
        }


        public static bool CheckBooleanNull(string pCol, DataRow dr)
        {
            bool retVal = false;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    retVal = System.Convert.ToBoolean(dr[pCol]);
                }
            }
            return retVal;
        }


        /// <summary>The same as CheckIntNull(pCol, dr), called on the row (row.CheckIntNull("PanelType")).</summary>
        public static int CheckIntNull(this DataRow dr, string pCol)
        {
            return CheckIntNull(pCol, dr, 0);
        }

        public static int CheckIntNull(string pCol, DataRow dr)
        {
            return CheckIntNull(pCol, dr, 0);
        }

        public static int CheckIntNull(string pCol, DataRow dr, int defaultVal)
        {
            int retVal = defaultVal;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    retVal = Convert.ToInt32(dr[pCol]);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks the if datetime null.
        /// </summary>
        /// <returns></returns>
        public static DateTime CheckDatetimeNull(string pCol, DataRow dr)
        {
            DateTime retVal = DateTime.MinValue;
            if (!(dr[pCol] == DBNull.Value))
            {
                retVal = System.Convert.ToDateTime(dr[pCol]);
            }
            return retVal;

        }
        public static DateTime CheckDateTimeDBNull(string pCol, DataRow dr)
        {
            DateTime retVal = new DateTime(2000, 1, 1);
            try
            {
                if (dr != null && dr.Table.Columns.Contains(pCol))
                {
                    if (!(dr[pCol] == DBNull.Value))
                    {
                        retVal = System.Convert.ToDateTime(dr[pCol]);
                    }
                }
            }
            catch
            {
            }
            return retVal;

        }
        public static double CheckDoubleNull(string pCol, DataRow dr)
        {
            return CheckDoubleNull(pCol, dr, 0);
        }

        public static double CheckDoubleNull(string pCol, DataRow dr, double defaultVal)
        {
            double retVal = defaultVal;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    retVal = Convert.ToDouble(dr[pCol]);
                }
            }
            return retVal;
        }

        public static Guid CheckGuidNull(string pCol, DataRow dr)
        {
            Guid retVal = Guid.Empty;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    String guidStr = dr[pCol].ToString();
                    Guid.TryParse(guidStr, out retVal);
                }
            }
            return retVal;
        }

        public static string CheckNull(string pCol, DataRow dr)
        {
            string retVal = null;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    retVal = dr[pCol].ToString();
                }
            }
            return retVal;
        }
        public static string CheckStringNull(string pCol, DataRow dr)
        {
            string retVal = String.Empty;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    retVal = dr[pCol].ToString();
                }
            }
            return retVal;
        }
        public static string CheckNull(string pCol, DataRow dr, DataRowVersion rowVersion)
        {
            string retVal = null;

            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (dr.IsNull(dr.Table.Columns[pCol], rowVersion))
                {
                    switch (dr.Table.Columns[pCol].DataType.Name)
                    {
                        case "Byte":
                        case "Decimal":
                        case "Double":
                        case "Int16":
                        case "Int32":
                        case "Int64":
                        case "SByte":
                        case "Single":
                        case "UInt16":
                        case "UInt32":
                        case "UInt64":
                            retVal = "0";
                            break;
                        default:
                            retVal = String.Empty;
                            break;
                    }
                }
                else
                    retVal = dr[pCol, rowVersion].ToString();
            }
            return retVal;
        }

        public static bool CheckNullBoolean(string pCol, DataRow dr, DataRowVersion rowVersion)
        {
            bool retVal = false;

            try
            {
                if (dr != null && dr.Table.Columns.Contains(pCol))
                {
                    if (!dr.IsNull(dr.Table.Columns[pCol], rowVersion))
                        retVal = Convert.ToBoolean(dr[pCol, rowVersion]);
                }
            }
            catch
            {
            }

            return retVal;
        }

        public static long CheckInt64Null(string pCol, DataRow dr)
        {
            long retVal = 0;
            if (dr != null && dr.Table.Columns.Contains(pCol))
            {
                if (!(dr[pCol] == DBNull.Value))
                {
                    retVal = System.Convert.ToInt64(dr[pCol]);
                }
            }
            return retVal;
        }

        public static int NullableShortToInt(this object val)
        {
            return ((!DBNull.Value.Equals(val)) ? Convert.ToInt32(val) : 0);
        }

        public static int NullableIntToInt(this object val)
        {
            return ((!DBNull.Value.Equals(val)) ? Convert.ToInt32(val) : 0);
        }
        public static long NullableLongToLong(this object val)
        {
            return ((!DBNull.Value.Equals(val)) ? Convert.ToInt64(val) : 0);
        }

        public static bool NullableBitToBit(this object val)
        {
            return ((!DBNull.Value.Equals(val)) ? Convert.ToBoolean(val) : false);
        }

        public static bool NullableIntToBit(this object val, int tstVal)
        {
            int tmpVal = ((!DBNull.Value.Equals(val)) ? (int)val : 0);
            return ((tmpVal & tstVal) != 0);
        }

        public static string GetNextBigChunk(string pTarget, ref string pOrigStr)
        {
            string retStr = null;

            if (pOrigStr != null)
            {
                if (!String.IsNullOrEmpty(pTarget))
                {
                    int srchStart = pOrigStr.IndexOf(pTarget, StringComparison.OrdinalIgnoreCase);
                    if (srchStart > -1)
                    {
                        retStr = pOrigStr.Substring(0, srchStart);
                        pOrigStr = pOrigStr.Substring(srchStart + pTarget.Length);
                    }
                    else
                    {
                        retStr = pOrigStr;
                        pOrigStr = null;
                    }
                }
            }
            return retStr;
        }

        private static bool InSet(char[] pDelimeter, char c)
        {
            bool ret = false;
            foreach (var item in pDelimeter)
            {
                if (c.Equals(item))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        public static string StripCharSet(char[] pDelimeter, string pStr)
        {
            string retStr = null;

            if (!String.IsNullOrEmpty(pStr))
            {
                StringBuilder sb = new StringBuilder();

                foreach (var item in pStr)
                {
                    if (!InSet(pDelimeter, item))
                    {
                        sb.Append(item);
                    }
                }
                retStr = sb.ToString();
            }
            return retStr;
        }

        public static bool IsNumeric(string pTextToTest)
        {
            double retNum;
            bool isNum = double.TryParse(pTextToTest, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);

            return isNum;
        }

        public static T DeepCopy<T>(T source)
        {
            if (!typeof(T).IsSerializable)
                throw new ArgumentException("The type must be serializable.", "source");

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter SeRial = new BinaryFormatter();
            MemoryStream SaveData = new MemoryStream();
            using (SaveData)
            {
                SeRial.Serialize(SaveData, source);
                SaveData.Seek(0, SeekOrigin.Begin);
                return (T)SeRial.Deserialize(SaveData);
            }
        }

        public static bool CanPing(String pServer, ref string pErrString, ref string pIpAddress)
        {
            bool pingable = false;
            Byte[] recvBuffer = new byte[1024];
            int nBytes;

            //Create the socket
            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);

            bool hostResolved = true;
            IPHostEntry iphost = null;
            IPEndPoint ep = null;
            try
            {
                iphost = Dns.GetHostEntry(pServer);
            }
            catch (Exception ex)
            {
                hostResolved = false;
                pErrString = "Error pinging server " + pServer + Environment.NewLine + ex.Message;
            }

            if (hostResolved)
            {
                if (iphost.AddressList[0].AddressFamily == AddressFamily.InterNetwork)
                {
                    pIpAddress = iphost.AddressList[0].ToString();
                    ep = new IPEndPoint(iphost.AddressList[0], 0);
                }
                else
                {
                    if (iphost.AddressList.Length > 1 && iphost.AddressList[1].AddressFamily == AddressFamily.InterNetwork)
                    {
                        pIpAddress = iphost.AddressList[1].ToString();
                        ep = new IPEndPoint(iphost.AddressList[1], 0);
                    }
                }

                //Defining the endpoint of the device we want 
                EndPoint ep2 = ep;

                ICMP packet = new ICMP();

                //Building the ICMP packet
                packet.Type = 0x08; //type of the packet 
                packet.Code = 0x00; //code
                packet.Checksum = 0;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)1), 0, packet.Message, 0, 2);
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)1), 0, packet.Message, 2, 2);

                recvBuffer = Encoding.ASCII.GetBytes("test packet");
                Buffer.BlockCopy(recvBuffer, 0, packet.Message, 4, recvBuffer.Length);
                packet.MessageSize = recvBuffer.Length + 4;

                int packetsize = packet.MessageSize + 4;

                UInt16 chcksum = packet.getChecksum();
                packet.Checksum = chcksum;

                try
                {
                    // set timeout for 3 seconds when receiving data back from IP address
                    sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 3000);

                    sock.SendTo(packet.getBytes(), packetsize, SocketFlags.None, ep);
                    recvBuffer = new byte[1024];
                    //Receiving packets from sent 
                    nBytes = sock.ReceiveFrom(recvBuffer, ref ep2);
                    pingable = true;
                }
                catch
                {
                }
            }
            return pingable;
        }

        public static DataTable CloneDataTable(DataTable dt)
        {
            DataTable retVal = new DataTable();
            if (dt != null)
            {
                retVal = dt.Clone();
                foreach (DataRow dr in dt.Select())
                {
                    retVal.ImportRow(dr);
                }
            }
            return retVal;
        }

        public static bool IsNavKey(Keys pKeyCode)
        {
            bool IsNavigationKey = false;

            IsNavigationKey = (pKeyCode.Equals(Keys.Back) || pKeyCode.Equals(Keys.Tab)
                || pKeyCode.Equals(Keys.Delete) || pKeyCode.Equals(Keys.Left)
                || pKeyCode.Equals(Keys.Right) || pKeyCode.Equals(Keys.Home)
                || pKeyCode.Equals(Keys.End) || pKeyCode.Equals(Keys.Up)
                || pKeyCode.Equals(Keys.Down));
            return IsNavigationKey;
        }

        public static bool IsNumericKey(this int pKeyValue, Keys pKeyCode)
        {
            bool IsNavigationKeyOrNumber = false;

            IsNavigationKeyOrNumber = (pKeyCode.Equals(Keys.Back) || pKeyCode.Equals(Keys.Tab)
                || pKeyCode.Equals(Keys.Delete) || pKeyCode.Equals(Keys.Left)
                || pKeyCode.Equals(Keys.Right) || pKeyCode.Equals(Keys.Home)
                || pKeyCode.Equals(Keys.End) || MiscUtils.IsNumberKey(pKeyValue, pKeyCode));
            return IsNavigationKeyOrNumber;
        }

        public static bool IsNumberKey(int pKeyValue, Keys pKeyCode)
        {
            bool IsNumberOnlyKey = false;

            IsNumberOnlyKey = (pKeyCode.Equals(Keys.D0) || pKeyCode.Equals(Keys.D1) || pKeyCode.Equals(Keys.D2) || pKeyCode.Equals(Keys.D3) || pKeyCode.Equals(Keys.D4) || pKeyCode.Equals(Keys.D5) || pKeyCode.Equals(Keys.D6) || pKeyCode.Equals(Keys.D7) || pKeyCode.Equals(Keys.D8) || pKeyCode.Equals(Keys.D9) || pKeyCode.Equals(Keys.NumPad0) || pKeyCode.Equals(Keys.NumPad1) || pKeyCode.Equals(Keys.NumPad2) || pKeyCode.Equals(Keys.NumPad3) || pKeyCode.Equals(Keys.NumPad4) || pKeyCode.Equals(Keys.NumPad5) || pKeyCode.Equals(Keys.NumPad6) || pKeyCode.Equals(Keys.NumPad7) || pKeyCode.Equals(Keys.NumPad8) || pKeyCode.Equals(Keys.NumPad9));
            return IsNumberOnlyKey;
        }

        /// <summary>
        /// Writes to log info.
        /// </summary>
        /// <param name="messagaSource">The messaga source.</param>
        /// <param name="eventMessage">The event message.</param>
        /// <param name="msgType">Type of the MSG.</param>
        public static void WriteToEventLog(string messagaSource, string eventMessage, EventLogEntryType msgType)
        {
            try
            {
                if (!(EventLog.SourceExists(messagaSource)))
                {
                    EventLog.CreateEventSource(messagaSource, "Application");
                }

                EventLog ev = new EventLog();
                ev.Source = messagaSource;

                switch (msgType)
                {
                    case EventLogEntryType.Error:
                    case 0:
                        ev.WriteEntry(eventMessage, EventLogEntryType.Error, 10110, 4);
                        break;
                    case EventLogEntryType.Information:
                        ev.WriteEntry(eventMessage, EventLogEntryType.Information, 10110, 4);
                        break;
                    case EventLogEntryType.Warning:
                        ev.WriteEntry(eventMessage, EventLogEntryType.Warning, 10110, 4);
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region CheckDateRange
        /// <summary>
        /// Checks whether the End Time of day is not after the Start Time of day,
        /// unless end time is 00:00 (midnight)
        /// </summary>
        /// <param name="pStart"> </param>
        /// <param name="pEnd"> </param>
        /// <returns>
        /// 	<c>true</c> if the end time is not after the start time and is not midnight; otherwise, <c>false</c>.
        /// </returns>
        public static bool CheckDateRange(DateTime pStart, DateTime pEnd)
        {
            bool rtnVal = false;
            rtnVal = ((pEnd.Minute + (60 * pEnd.Hour)) <= (pStart.Minute + (60 * pStart.Hour)) && (pEnd.Hour + pEnd.Minute) != 0);

            return rtnVal;

        }
        #endregion

        #region GetUTCOffset
        public static int GetUTCOffset
        {
            get
            {
                int minOffset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes;
                return minOffset;
            }
        }
        #endregion

        #region SafeAddMinutes
        /// <summary>
        /// Use this wrapper instead of addMinutes, because of sql date nonsense
        /// </summary>
        /// <param name="pDateTime"></param>
        /// <param name="pOffset"></param>
        /// <returns></returns>
        public static DateTime SafeAddMinutes(DateTime pDateTime, int pOffset)
        {
            DateTime retVal = DateTime.MinValue;
            if (!DateTime.Compare(pDateTime, DateTime.MinValue).Equals(0))
            {
                retVal = pDateTime.AddMinutes(pOffset);
            }

            return retVal;
        }
        #endregion

        #region GotData
        public static bool GotData(this DataSet ds)
        {
            bool retVal = false;
            retVal = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;

            return retVal;
        }

        public static bool GotTable(this DataSet ds)
        {
            bool retVal = false;
            retVal = ds != null && ds.Tables.Count > 0;

            return retVal;
        }

        public static bool GotData(this DataSet ds, string pTableName)
        {
            bool retVal = false;
            retVal = ds != null && ds.Tables.Count > 0 && ds.Tables[pTableName].Rows.Count > 0;

            return retVal;
        }
        #endregion

        #region RegistrySettings
        #region Dim and loc
        public static void GetRegSettings(Form f, string pKey, string pBaseKey)
        {
            RegistryKey mainKey = Registry.CurrentUser.CreateSubKey(pBaseKey + pKey);
            if (mainKey != null)
            {
                string ht = null;
                ht = mainKey.GetValue("Width", f.Width.ToString()).ToString();
                if (!String.IsNullOrEmpty(ht))
                {
                    f.Width = Convert.ToInt32(ht);
                }

                ht = mainKey.GetValue("Height", f.Height.ToString()).ToString();
                if (!String.IsNullOrEmpty(ht))
                {
                    f.Height = Convert.ToInt32(ht);
                }

                ht = mainKey.GetValue("Top", f.Top.ToString()).ToString();
                if (!String.IsNullOrEmpty(ht))
                {
                    f.Top = Convert.ToInt32(ht);
                }

                ht = mainKey.GetValue("Left", f.Left.ToString()).ToString();
                if (!String.IsNullOrEmpty(ht))
                {
                    f.Left = Convert.ToInt32(ht);
                }
                mainKey.Close();
            }
        }

        public static void SetRegSettings(Form f, string pKey, string pBaseKey)
        {
            RegistryKey mainKey = Registry.CurrentUser.CreateSubKey(pBaseKey + pKey);
            if (mainKey != null)
            {
                mainKey.SetValue("Width", f.Width.ToString());
                mainKey.SetValue("Height", f.Height.ToString());
                mainKey.SetValue("Top", f.Top.ToString());
                mainKey.SetValue("Left", f.Left.ToString());
                mainKey.Close();
            }
        }

        #endregion
        public static int GetRegCulture(string pBaseKey)
        {
            int retVal = 0;

            try
            {
                RegistryKey mainKey = Registry.CurrentUser.CreateSubKey(pBaseKey);
                if (mainKey != null)
                {
                    Object tmpVal = mainKey.GetValue(cultureKey);
                    if (tmpVal != null)
                    {
                        retVal = Convert.ToInt32(tmpVal);
                    }
                    mainKey.Close();
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        public static int GetRegGlobalCulture(string pBaseKey)
        {
            int retVal = 0;
            try
            {
                RegistryKey mainKey = Registry.LocalMachine.OpenSubKey(pBaseKey);
                if (mainKey != null)
                {
                    Object tmpVal = mainKey.GetValue(cultureKey);
                    if (tmpVal != null)
                    {
                        retVal = Convert.ToInt32(tmpVal);
                    }
                    mainKey.Close();
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        public static void SetRegCulture(string pBaseKey, int pCulture)
        {
            try
            {
                RegistryKey mainKey = Registry.CurrentUser.CreateSubKey(pBaseKey);
                if (mainKey != null)
                {
                    mainKey.SetValue(cultureKey, pCulture);
                    mainKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public static void SetRegGlobalCulture(string pBaseKey, int pCulture)
        {
            try
            {
                RegistryKey mainKey = Registry.LocalMachine.CreateSubKey(pBaseKey);
                if (mainKey != null)
                {
                    mainKey.SetValue(cultureKey, pCulture);
                    mainKey.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region EventHandling
        /// <summary>
        /// Writes the event log entry.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="entType">Type of the ent.</param>
        public static void WriteEventLogEntry(string source, string msg, EventLogEntryType entType)
        {
            try
            {
                EventLog.WriteEntry(source, msg, entType);
            }
            catch (ArgumentException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// Writes the event log entry.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="msg">The MSG.</param>
        public static void WriteEventLogEntry(string source, string msg)
        {
            WriteEventLogEntry(source, msg, EventLogEntryType.Information);
        }
        #endregion

        #region Binary Serialization
        /// <summary>
        /// Converts a string to a UTF-8 byte array
        /// </summary>
        /// <param name="pXmlString">Input string</param>
        /// <returns>UTF-8 encoded byte array</returns>
        private static byte[] StringToUtf8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

        /// <summary>
        /// Used to Serialize Object to XML
        /// </summary>
        /// <param name="obj">Serializable Object</param>
        /// <returns>XML string</returns>
        public static string SerializeObject<T>(T obj)
        {
            try
            {
                // Serialize
                MemoryStream ms = new MemoryStream();
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                XmlTextWriter xsWriter = new XmlTextWriter(ms, Encoding.UTF8);
                serializer.Serialize(xsWriter, obj);
                ms = (MemoryStream)xsWriter.BaseStream;

                ms.Seek(0, SeekOrigin.Begin);
                return new StreamReader(ms).ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Used to De-Serialize XML data to an object 
        /// </summary>
        /// <param name="xml">Serialized XML</param>
        /// <returns>De-Serialized Object</returns>
        /// <exception cref="InvalidOperationException">If the XML Control Status is not valid</exception>
        /// <exception cref="OutOfMemoryException">If Insufficient memory available</exception>
        /// <exception cref="XmlException">If data cannot be copied to the buffer</exception>
        /// <exception cref="Exception">If any other error occured</exception>
        public static T DeserializeObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            MemoryStream ms = new MemoryStream(StringToUtf8ByteArray(xml));
            XmlTextWriter writer = new XmlTextWriter(ms, Encoding.UTF8);
            return (T)serializer.Deserialize(ms);
        }
        #endregion
    }
}
