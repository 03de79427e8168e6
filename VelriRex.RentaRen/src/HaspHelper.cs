/*
 * Maps integer HASP status codes to readable English messages through one static dictionary shared
 * by all callers. Item is the only public entry point: it first calls Init, which fills the
 * dictionary on first use and leaves it alone afterwards, and then looks up the code. A code with
 * no entry gets a formatted fallback message instead of an exception, so Item always returns a
 * non-empty string. Because the table is static, every instance and subclass sees the same
 * messages.
 */
using System;
using System.Collections.Generic;

namespace VelriRex.RentaRen
{
    /// <summary>
    /// Helper class to validate Hasp error codes.
    /// </summary>
    public class HaspHelper
    {
        /// <summary>
        /// Initialize the dictionary of error messages
        /// </summary>
        protected static void Init()
        {
            // The null check limits filling to the first call; later calls return at once and
            // reuse the same dictionary.
            if (hashTable == null)
            {
                // create the hashtable
                hashTable = new Dictionary<int, string>();
                // Negative keys carry messages about the local key, the parallel port and the
                // device driver. Dictionary.Add throws ArgumentException on a key that is already
                // present, so a new entry must use a code not listed here, and a changed message
                // should edit its existing line rather than add a second one.
                hashTable.Add(-999, "Invalid service");
                hashTable.Add(-121, "Cannot free DOS Memory");
                hashTable.Add(-120, "Cannot allocate DOS Memory");
                hashTable.Add(-112, "Cannot close the HASP Device Driver");
                hashTable.Add(-111, "Cannot read the HASP Device Driver");
                hashTable.Add(-110, "Cannot open the HASP Device Driver");
                hashTable.Add(-103, "HASP Device Driver error");
                hashTable.Add(-102, "Cannot close the HASP Device Driver");
                hashTable.Add(-101, "Cannot read the HASP Device Driver");
                hashTable.Add(-100, "Cannot open HASP Device Driver");
                hashTable.Add(-29, "A HASP was found but it is not a HASP4 Time");
                // This text is the same as for -3, and -27 below repeats the text of -1, so a
                // message alone does not tell which code produced it; keep the numeric code when
                // logging.
                hashTable.Add(-28, "A HASP with specified passwords was not found");
                hashTable.Add(-27, "Time Out - Unsuccessful Write operation");
                hashTable.Add(-26, "Invalid address - Address is not in 0 - 15");
                hashTable.Add(-25, "Invalid hours");
                hashTable.Add(-24, "Invalid minutes");
                hashTable.Add(-23, "Invalid seconds");
                hashTable.Add(-22, "Invalid year");
                hashTable.Add(-21, "Invalid month");
                hashTable.Add(-20, "Invalid day");
                hashTable.Add(-13, "Driver version mismatch");
                hashTable.Add(-12, "Invalid parameter");
                hashTable.Add(-11, "Terminal Server with SP3 was found");
                hashTable.Add(-10, "Terminal Server was found");
                hashTable.Add(-9, "Buffer pointer is invalid");
                hashTable.Add(-8, "Not a HASP4 plug");
                hashTable.Add(-7, "Encode/Decode data is too short");
                hashTable.Add(-6, "Parallel port busy");
                hashTable.Add(-5, "Unsuccessful Write operation");
                hashTable.Add(-4, "A HASP was found but it does not have a memory");
                hashTable.Add(-3, "A HASP with specified passwords was not found");
                hashTable.Add(-2, "Address out of range");
                hashTable.Add(-1, "Time Out - Unsuccessful Write operation");
                // Positive keys carry messages about network protocols and the NetHASP License
                // Manager. The numbering has gaps: 9, 12 to 14 and 16 to 17, among others, have no
                // entry and reach the unknown-error text in Item.
                hashTable.Add(1, "IPX, NetBIOS or TCP/IP have not been installed properly");
                hashTable.Add(2, "IPX, TCP/IP: Communication error - Unable to get socket number");
                hashTable.Add(3, "IPX, TCP/IP: Communication error");
                hashTable.Add(4, "No NetHASP License Manager was found");
                hashTable.Add(5, "Cannot open NetHASP License Manager address file");
                hashTable.Add(6, "Cannot close NetHASP License Manager address file");
                hashTable.Add(7, "IPX, NetBIOS: Communication error - failed to send packet");
                hashTable.Add(8, "No answer from NetHASP License Manager");
                hashTable.Add(10, "Service requested without LOGIN");
                hashTable.Add(11, "NetBIOS: Communication error - adapter error");
                hashTable.Add(15, "No active NetHASP Licence Manager was found");
                hashTable.Add(18, "Cannot perform LOGIN - SetServerByName failed");
                hashTable.Add(19, "NetHASP configuration file syntax error");
                hashTable.Add(20, "Error handling NetHASP configuration file");
                hashTable.Add(21, "Memory allocation error");
                hashTable.Add(22, "Memory release error");
                hashTable.Add(23, "Invalid NetHASP memory address");
                hashTable.Add(24, "Invalid NetHASP service");
                hashTable.Add(25, "TCP/IP: failed to load WINSOCK.DLL");
                hashTable.Add(26, "TCP/IP: failed to unload WINSOCK.DLL");
                hashTable.Add(28, "TCP/IP: WINSOCK.DLL startup error");
                hashTable.Add(30, "TCP/IP: Failed to close socket. Please contact HASP Tech Support");
                hashTable.Add(33, "SetProtocol service requested without performing LOGOUT");
                // 34 repeats the text of -11.
                hashTable.Add(34, "Terminal Server with SP3 was found");
                hashTable.Add(40, "NetHASP services are not supported");
                hashTable.Add(129, "NetHASP key is not connected to the NetHASP Licence Manager");
                hashTable.Add(130, "Program Number is not in the Program List of the NetHASP memory");
                hashTable.Add(131, "Error reading NetHASP memory");
                hashTable.Add(132, "Error writing NetHASP memory");
                hashTable.Add(133, "Number of stations exceeded");
                hashTable.Add(134, "Number of activations exceeded");
                hashTable.Add(135, "LOGOUT called without LOGIN");
                hashTable.Add(136, "NetHASP Licence Manager is busy");
                hashTable.Add(137, "No space in NetHASP Log Table");
                hashTable.Add(138, "NetHASP Internal error");
                hashTable.Add(139, "NetHASP Licence Manager crashed and reactivated");
                hashTable.Add(140, "NetHASP Licence Manager does not support the station's network");
                hashTable.Add(141, "Invalid Service");
                hashTable.Add(142, "Invalid NetHASP Licence Manager name in configuration file");
                hashTable.Add(150, "Invalid NetHASP Licence Manager name in 'SetServerByName'");
                hashTable.Add(151, "NetHASP Licence Manager with assigned name already exists");
                hashTable.Add(152, "Encryption has failed");
                hashTable.Add(153, "Decryption has failed");
                hashTable.Add(155, "NetHASP License Manager is far too old");

            }
        }

        /// <summary>
        /// Item returns a string value based on the error key
        /// </summary>
        /// <param name="error">The error key</param>
        /// <returns>the error string that correlate to the key</returns>
        public static string Item(int error)
        {
            // Init must run before the lookup, because the dictionary field starts as null and
            // ContainsKey on it would throw NullReferenceException.
            Init();

            string returnValue = string.Empty;

            // Checking first keeps the indexer from throwing KeyNotFoundException for a code that
            // is absent from the table.
            if (hashTable.ContainsKey(error))
            {
                returnValue = hashTable[error];
            }
            else
            {
                // Example: Item(9) finds no key 9 and returns "Unknown Error: 9". Item(0) also
                // lands here because 0 has no entry, while Item(-6) takes the branch above and
                // returns "Parallel port busy".
                returnValue = string.Format("Unknown Error: {0}", error);
            }

            // Both branches assign a non-empty string, so callers can show or log the result
            // without a null check.
            return returnValue;
        }

        // my hashtable to hold the error messages.
        static Dictionary<int, string> hashTable = null;
    }
}
