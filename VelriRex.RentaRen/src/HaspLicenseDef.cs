/*
 * Reads license limits from a hardware dongle. When the dongle cannot be used, it falls back to a
 * copy of those limits cached in machine-level isolated storage for up to 48 hours. The
 * constructor runs InitKeys first, which probes the dongle with two parameter pairs stored in
 * p1/p2; every later dongle call (serial number, block reads) reuses whatever pair InitKeys left
 * there. A successful hardware read fills the inherited m_ fields, and Save48Hour then writes
 * them, with a timestamp and an HMAC-SHA1 digest, to one file. With no valid dongle, Check48Hour
 * reads that file back, checks the time window and recomputes the digest before the license is
 * granted as ValidFull under a separate license method.
 */
namespace VelriRex.RentaRen
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    using Tallatra.Licensing;

    public class HaspLicenseDef : BaseLicenseObj
    {
        /// <summary>
        /// Logs the error and shows a message box for any nonzero dongle result code, using the
        /// text from HaspHelper.Item. A zero code returns silently, so callers can run it after
        /// every dongle call and then branch on the code themselves.
        /// </summary>
        private void ShowHaspError(int resultCode)
        {
            if (0 == resultCode)
                return;

            DebugInfoProvider.AddDebugInfo(string.Format("HASP Error: {0}", HaspHelper.Item(resultCode)));

            if (0 != resultCode)
                MessageBox.Show("Hasp error: " + HaspHelper.Item(resultCode));
        }

        /// <summary>
        /// Name of the cache file in the machine isolated store; Save48Hour, Check48Hour and
        /// ClearHaspIsolatedStorageFile all locate the file by this exact name.
        /// </summary>
        const string Dongle48HourFile = "4E0D113950A0B4FBE91F.AD4";

        /// <summary>
        /// p1 and p2 form the parameter pair passed to every HaspAPIWrapper.CallHasp call. InitKeys
        /// sets them, and they keep the last pair tried even when neither probe succeeds.
        /// </summary>
        private int p1 = 0;
        private int p2 = 0;

        /// <summary>
        /// Both are set by InitKeys. Check48Hour can also overwrite dongleType with the value
        /// stored in the cache file.
        /// </summary>
        private bool validHasp = false;
        private DongleType dongleType = DongleType.Unknown;

        public HaspLicenseDef()
        {
            bool valid = false;

            // This is the default method; it is replaced with Hardware48HourMode only when the
            // cache fallback succeeds.
            m_licMethod = LicenseMethod.Hardware;

            InitKeys();

            if (validHasp)
            {
                // An AccessPro dongle gets fixed limits here instead of block reads, and
                // m_pivCount is not set on this path.
                if (dongleType == DongleType.AccessPro)
                {
                    m_serialNumber = GetDongleSerialNumber();
                    m_softwareCode = 20;
                    m_workstationCount = 5;
                    m_comServerCount = 0;
                    m_panelCount = 64;
                    m_readerCount = 128;
                    m_comPortCount = 64;
                    m_dvrCount = 0;
                    m_telratixServerCount = 5;
                    m_scriptServerCount = 0;
                    m_apiCount = 0;
                    m_licStatus = LicenseStatus.ValidFull;
                    m_CentralStationReporting = false;

                    // Save48Hour runs only after m_licStatus is set to ValidFull, because it
                    // returns early for any other status.
                    Save48Hour();
                    valid = true;
                }

                else if (ValidSoftwareVersion())
                {

                    // Blocks 0 to 10 and block 15 map to fixed license fields. GetBlockValue
                    // returns 0 for any failed read and for 0xFFFF, so a missing limit reads as
                    // zero. Block 0 is read a second time here, after ValidSoftwareVersion.
                    m_serialNumber = GetDongleSerialNumber();
                    m_softwareCode = GetBlockValue(0);
                    m_workstationCount = GetBlockValue(1);
                    m_comServerCount = GetBlockValue(2);
                    m_panelCount = GetBlockValue(3);
                    m_readerCount = GetBlockValue(4);
                    m_comPortCount = GetBlockValue(5);
                    m_dvrCount = GetBlockValue(6);
                    m_telratixServerCount = GetBlockValue(7);
                    m_scriptServerCount = GetBlockValue(8);
                    m_apiCount = GetBlockValue(9);
                    m_pivCount = GetBlockValue(15);


                    // Any positive value in block 10 enables central station reporting; a 0 or an
                    // unprogrammed block leaves it off.
                    m_CentralStationReporting = GetBlockValue(10) > 0;
                    m_licStatus = LicenseStatus.ValidFull;

                    Save48Hour();
                    valid = true;
                }
            }

            // Reached when no dongle answered, or when a CardAccess dongle failed the software
            // version check.
            if (!valid)
            {
                // Check48Hour restores the cached limit fields itself; this branch only changes
                // the method and status.
                if (Check48Hour())
                {
                    DebugInfoProvider.AddDebugInfo("HASP: 48 Hour Mode");
                    m_licMethod = LicenseMethod.Hardware48HourMode;
                    m_licStatus = LicenseStatus.ValidFull;
                }
                else
                {
                    m_licStatus = LicenseStatus.Invalid;
                }
            }
        }

        private bool ValidSoftwareVersion()
        {
            // Block 0 holds the software code. Any value below 4 counts as invalid, including the
            // 0 that GetBlockValue returns on a failed read.
            bool valid = GetBlockValue(0) >= 4;
            if (!valid)
                DebugInfoProvider.AddDebugInfo("HASP: Invalid software version!");
            return valid;
        }

        /// <summary>
        /// Service 1 asks whether a dongle answers to the current p1/p2. The result is true only
        /// when the wrapper call succeeds and reports a positive dongle id. Exceptions are shown in
        /// a message box and turned into false rather than propagated.
        /// </summary>
        private bool CheckHasp()
        {
            try
            {

                int resultCode = 0;
                int dongleId = 0;

                int wMemSize = 0;
                int memOffset = 0;

                try
                {
                    // The out parameters are positional; the third one carries the result code
                    // that ShowHaspError inspects.
                    if (!HaspAPIWrapper.CallHasp(
                  1,
                  0,
                  0,
                  p1,
                  p2,
                  out dongleId,                    // result: which Dongle is connected or 0
                  out wMemSize,
                  out resultCode,
                  out memOffset
                ))
                        return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception in CheckHasp call to HaspKey.Hasp\r\n" + ex.Message);
                    return false;
                }

                ShowHaspError(resultCode);
                return (0 < dongleId);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception in CheckHasp\r\n" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Service 6 returns the serial number split across two outputs. The result is an empty
        /// string when the wrapper call fails or the result code is nonzero.
        /// </summary>
        private string GetDongleSerialNumber()
        {
            int dongleId = 0;
            int retPad1 = 0;
            int resultCode = 0;
            int retPad2 = 0;

            if (!HaspAPIWrapper.CallHasp(6,
               0,
               0,
               p1,
               p2,
               out dongleId,   // result which Dongle served or Handle
               out retPad1,    // --> retPad1
               out resultCode,      // result code
               out retPad2    // --> retPad2
               ))
            {
                return String.Empty;
            }

            ShowHaspError(resultCode);
            if (resultCode != 0)
                return "";

            // retPad1 supplies the upper 16 bits and dongleId is added to it, and the sum is
            // formatted as uppercase hex. For example, retPad1 = 0x12 and dongleId = 0x3456 give
            // "123456".
            string s = ((retPad1 << 16) + dongleId).ToString("X");
            DebugInfoProvider.AddDebugInfo(string.Format("HASP Serial Number: {0}", s));

            return s;
        }

        /// <summary>
        /// Service 3 reads a single memory block. A wrapper failure, a nonzero result code, an
        /// exception and the value 0xFFFF all produce 0, so a caller cannot tell an unprogrammed
        /// block from a stored zero.
        /// </summary>
        private int GetBlockValue(int blockNum)
        {
            int readIndex;
            int resultCode = 0;
            int blockValue = 0;
            readIndex = blockNum;
            int retPad2 = 0;

            try
            {
                if (!HaspAPIWrapper.CallHasp(3, // read a given block
                                    0,
                                    0,
                                    p1,
                                    p2,
                                    out readIndex,
                                    out blockValue, // --> value which was read
                                    out resultCode, // result code
                                    out retPad2
                                   ))
                {
                    return 0;
                }

                ShowHaspError(resultCode);
                if (resultCode != 0)
                {
                    return 0;
                }

                // 0xFFFF is treated as an empty block and reported as 0.
                if (blockValue == 0xFFFF)
                    return 0;

                return blockValue;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Tries the CardAccess parameter pair first and tries the AccessPro pair only if that
        /// fails. p1/p2 are left holding the last pair tried, and later serial and block reads use
        /// that pair.
        /// </summary>
        private void InitKeys()
        {
            //check for hasp dongle
            dongleType = DongleType.Unknown;

            try
            {
                // VelriRex dongle data
                p1 = 31565;
                p2 = 16290;

                try
                {
                    validHasp = CheckHasp();
                    if (validHasp)
                        dongleType = DongleType.CardAccess;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception in InitKeys call to CheckHasp\r\n" + ex.Message);
                }

                // See if we have an Access Pro hasp
                // Call Hasp with Access Pro parameters
                if (validHasp == false)
                {
                    // Access Pro hasp data
                    p1 = 13374;
                    p2 = 14744;

                    try
                    {
                        validHasp = CheckHasp();
                        if (validHasp)
                            dongleType = DongleType.AccessPro;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Exception in InitKeys call to CheckHasp\r\n" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception in InitKeys\r\n" + ex.Message);
            }
        }

        #region 48 Hour License

        /// <summary>
        /// Deletes the cache file if it exists. The exact file name is passed as the search
        /// pattern, so the lookup works as an existence check. Errors are logged, shown in a
        /// message box and swallowed, so a caller carries on even if the delete failed.
        /// </summary>
        private void ClearHaspIsolatedStorageFile()
        {
            IsolatedStorageFile file = null;
            try
            {
                file = IsolatedStorageFile.GetMachineStoreForAssembly();

                string[] files = file.GetFileNames(Dongle48HourFile);

                foreach (string name in files)
                {
                    if (name == Dongle48HourFile)
                        file.DeleteFile(name);
                }
            }
            catch (Exception ex)
            {
                DebugInfoProvider.AddDebugInfo(string.Format("HASP Exception in ClearHaspIsolatedStorageFile: {0}", ex.Message));
                if (ex.InnerException != null)
                    DebugInfoProvider.AddDebugInfo(string.Format("HASP Inner Exception in ClearHaspIsolatedStorageFile: {0}", ex.InnerException.Message));
                MessageBox.Show("Exception in ClearHaspIsolatedStorageFile\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Computes an HMAC-SHA1 over the timestamp followed by the license fields and returns the
        /// digest as hex. Save48Hour and Check48Hour both call this with the same timestamp, so any
        /// change to which fields are written here, or in what order, changes every digest and
        /// makes existing cache files fail the check. The timestamp goes in as its text form, so
        /// the digest matches only if the time read back from the file formats to the same text.
        /// </summary>
        private string GenerateHashForValues(DateTime timeStamp)
        {
            byte[] randomKey = Encoding.ASCII.GetBytes("HMAC_KEY_PLACEHOLDER");

            HMACSHA1 myhashAlg = new HMACSHA1(randomKey);

            MemoryStream strm = new MemoryStream();
            StreamWriter writer = new StreamWriter(strm);

            writer.Write(timeStamp);

            writer.WriteLine(m_serialNumber);
            writer.WriteLine(m_workstationCount);
            writer.WriteLine(m_comServerCount);
            writer.WriteLine(m_panelCount);
            writer.WriteLine(m_readerCount);
            writer.WriteLine(m_comPortCount);
            writer.WriteLine(m_dvrCount);
            writer.WriteLine(m_telratixServerCount);
            writer.WriteLine(m_scriptServerCount);
            writer.WriteLine(m_apiCount);
            writer.WriteLine(m_softwareCode);
            writer.WriteLine(m_CentralStationReporting);
            writer.Flush();

            // Rewinds the stream before hashing; without this the position would be at the end and
            // the hash would cover no bytes.
            strm.Seek(0, System.IO.SeekOrigin.Begin);

            byte[] result = myhashAlg.ComputeHash(strm);

            writer.Close();

            string hashstring = string.Empty;
            // Each byte becomes two lowercase hex digits, so the 20-byte SHA-1 digest becomes a
            // 40-character string.
            foreach (byte s in result)
            {
                hashstring += String.Format("{0:x2}", s);
            }
            return hashstring;
        }

        /// <summary>
        /// Writes the current limits to the cache file, one value per line, in the order
        /// Check48Hour reads them: validity flag, timestamp, serial, ten integer limits, dongle
        /// type, reporting flag, digest. It does nothing unless the status is already ValidFull.
        /// </summary>
        private void Save48Hour()
        {
            try
            {
                if (m_licStatus != LicenseStatus.ValidFull)
                    return;

                // The old file is removed first because FileMode.CreateNew throws if the file
                // already exists.
                ClearHaspIsolatedStorageFile();
                IsolatedStorageFile file = IsolatedStorageFile.GetMachineStoreForAssembly();

                try
                {
                    StreamWriter writer = null;
                    try
                    {
                        // The same instant is written to the file and fed to the digest, so
                        // Check48Hour can rebuild the digest from the stored time.
                        DateTime now = DateTime.Now;

                        writer = new StreamWriter(new IsolatedStorageFileStream(Dongle48HourFile, FileMode.CreateNew, file));

                        writer.WriteLine(true);       //is valid
                        writer.WriteLine(now);
                        writer.WriteLine(m_serialNumber);
                        writer.WriteLine(m_workstationCount);
                        writer.WriteLine(m_comServerCount);
                        writer.WriteLine(m_panelCount);
                        writer.WriteLine(m_readerCount);
                        writer.WriteLine(m_comPortCount);
                        writer.WriteLine(m_dvrCount);
                        writer.WriteLine(m_telratixServerCount);
                        writer.WriteLine(m_scriptServerCount);
                        writer.WriteLine(m_apiCount);
                        writer.WriteLine(m_softwareCode);
                        // Stored as an int so that Check48Hour can cast it back to DongleType.
                        writer.WriteLine((int)dongleType);
                        writer.WriteLine(m_CentralStationReporting);
                        writer.WriteLine(GenerateHashForValues(now));

                        writer.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Exception in Save48Hour (inner)\r\n" + ex.Message);
                    }
                }
                finally
                {
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                DebugInfoProvider.AddDebugInfo(string.Format("HASP Exception in Save48Hour (outer): {0}", ex.Message));
                if (ex.InnerException != null)
                    DebugInfoProvider.AddDebugInfo(string.Format("HASP Inner Exception in Save48Hour (outer): {0}", ex.InnerException.Message));
                MessageBox.Show("Exception in Save48Hour (outer)\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Removes the cache file, so the next construction without a working dongle ends with
        /// LicenseStatus.Invalid instead of the 48 hour mode.
        /// </summary>
        public void Expire48Hour()
        {
            try
            {
                ClearHaspIsolatedStorageFile();
            }
            catch (Exception ex)
            {
                DebugInfoProvider.AddDebugInfo(string.Format("HASP Exception in Expire48Hour: {0}", ex.Message));
                if (ex.InnerException != null)
                    DebugInfoProvider.AddDebugInfo(string.Format("HASP Inner Exception in Expire48Hour: {0}", ex.InnerException.Message));
                MessageBox.Show("Exception in Expire48Hour\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the file exists, its first line parses as true, the stored time
        /// lies inside the 48 hour window, and the recomputed digest matches. The m_ fields are
        /// assigned from the file before the digest is compared, so after a mismatch they still
        /// hold the file's values even though the result is false.
        /// </summary>
        private bool Check48Hour()
        {
            bool rVal = false;

            try
            {
                IsolatedStorageFile file = IsolatedStorageFile.GetMachineStoreForAssembly();
                StreamReader reader = null;
                try
                {
                    string[] files = file.GetFileNames(Dongle48HourFile);

                    if (files.Length != 0)
                    {
                        try
                        {
                            reader = new StreamReader(new IsolatedStorageFileStream(Dongle48HourFile, FileMode.Open, file));

                            bool isValid = Convert.ToBoolean(reader.ReadLine());
                            if (isValid)
                            {
                                //lastgood time
                                this.m_48HourLastGoodTime = Convert.ToDateTime(reader.ReadLine());
                                m_48HourExpiration = m_48HourLastGoodTime;

                                //expiration
                                m_48HourExpiration = m_48HourExpiration.Add(new TimeSpan(48, 0, 0));

                                // For example, a file saved at 10:00 expires at 10:00 two days
                                // later and is accepted at any moment between those two times. The
                                // last condition rejects a stored time that lies in the future.
                                if (m_48HourExpiration >= DateTime.Now &&
                                        m_48HourExpiration <= DateTime.Now.AddHours(48) &&
                                        m_48HourLastGoodTime <= DateTime.Now)
                                {
                                    m_serialNumber = reader.ReadLine();
                                    m_workstationCount = Convert.ToInt32(reader.ReadLine());
                                    m_comServerCount = Convert.ToInt32(reader.ReadLine());
                                    m_panelCount = Convert.ToInt32(reader.ReadLine());
                                    m_readerCount = Convert.ToInt32(reader.ReadLine());
                                    m_comPortCount = Convert.ToInt32(reader.ReadLine());
                                    m_dvrCount = Convert.ToInt32(reader.ReadLine());
                                    m_telratixServerCount = Convert.ToInt32(reader.ReadLine());
                                    m_scriptServerCount = Convert.ToInt32(reader.ReadLine());
                                    m_apiCount = Convert.ToInt32(reader.ReadLine());
                                    m_softwareCode = Convert.ToInt32(reader.ReadLine());

                                    // A parse failure on any of these lines throws, and the catch
                                    // below turns it into a false result.
                                    dongleType = (DongleType)Convert.ToInt32(reader.ReadLine());

                                    m_CentralStationReporting = Convert.ToBoolean(reader.ReadLine());

                                    string r_hash = reader.ReadLine();
                                    string t_hash = GenerateHashForValues(m_48HourLastGoodTime);

                                    // The hex digests are compared without regard to case.
                                    rVal = string.Equals(r_hash, t_hash, StringComparison.InvariantCultureIgnoreCase);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugInfoProvider.AddDebugInfo(string.Format("HASP Exception in Check48Hour: {0}", ex.Message));
                            if (ex.InnerException != null)
                                DebugInfoProvider.AddDebugInfo(string.Format("HASP Inner Exception in Check48Hour: {0}", ex.InnerException.Message));
                            MessageBox.Show("Exception in Check48Hour\r\n" + ex.Message);
                            rVal = false;
                        }
                    }
                }
                finally
                {
                    // Both the reader and the store are closed whether the read succeeded, failed
                    // or was skipped.
                    if (reader != null)
                        reader.Close();
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                DebugInfoProvider.AddDebugInfo(string.Format("Error opening Isolated Storage: {0}", ex.Message));
                if (ex.InnerException != null)
                    DebugInfoProvider.AddDebugInfo(string.Format("Isolated Storage Inner Exception in Check48Hour: {0}", ex.InnerException.Message));
                MessageBox.Show("Exception in Check48Hour Isolated Storage\r\n" + ex.Message);
                rVal = false;
            }


            return rVal;
        }
        #endregion
    }
}
