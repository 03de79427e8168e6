using System;
using System.Text;

namespace VelriRex.WirelessLocks.Core
{
    public static class Binary
    {
        #region Convert Binary
        public static string B2H(this string binary)
        {
            if (String.IsNullOrEmpty(binary))
                return String.Empty;
            StringBuilder returnValue = new StringBuilder();
            int remainder = binary.Length % 4;
            if (remainder > 0)
                binary = binary.PadLeft(binary.Length + (4 - binary.Length % 4), '0');
            string fourBits = String.Empty;
            for (int i = 0; i < binary.Length; i += 4)
            {
                fourBits = binary.Substring(i, 4);
                returnValue.Append(Convert.ToInt32(fourBits, 2).ToString("X"));
            }
            return returnValue.ToString();
        }

        public static string A2H(this string ascii)
        {
            if (String.IsNullOrEmpty(ascii))
                return String.Empty;
            StringBuilder hexData = new StringBuilder();
            for (int i = 0; i < ascii.Length; i++)
            {
                hexData.Append(A2H(ascii[i]));
            }
            return hexData.ToString();
        }

        public static string A2H(this char ascii)
        {
            int i = ascii;
            return i.ToString("X").PadLeft(2, '0');
        }

        public static string N2B(this string source, int length)
        {
            if (String.IsNullOrEmpty(source))
                source = "0";
            return (N2B(Convert.ToInt32(source), length));
        }
        public static string N2B(this byte source, int length)
        {
            return N2B((int) source, length);
        }
        public static string N2B(this int source, int length)
        {
            if (length > 0) 
            {
                string returnValue = N2B(source).PadLeft(length, '0');
                if (returnValue.Length < length)
                    return returnValue.PadLeft(length, '0');
                if (returnValue.Length > length)
                    return returnValue.Substring(returnValue.Length - length, length);
                return returnValue;
            }
            return String.Empty;
        }

        public static string N2B(this int source)
        {
            string returnValue = Convert.ToString(source, 2);
            int remainder = returnValue.Length % 4;
            return remainder == 0 ? returnValue : returnValue.PadLeft(returnValue.Length + (4 - returnValue.Length % 4), '0');
        }

        public static string N2H(this byte source, int length)
        {
            return source.ToString("X").PadLeft(length, '0');
        }
        public static string N2H(this byte source)
        {
            return source.ToString("X");
        }
        public static string N2H(this int source)
        {
            return source.ToString("X");
        }
        public static string N2A(this int source)
        {
            return N2A(Convert.ToDouble(source));
        }
        public static string N2A(this double source)
        {
            string result = String.Empty;
            while (source > 0)
            {
                result = Convert.ToChar((int)mod(source, 256)).ToString() + result;
                source = Math.Truncate(source / 256);
            }
            return result;
        }

        public static double mod(double numerator, double denominator)
        {
            numerator = Convert.ToInt32(numerator + 0.5);
            denominator = Convert.ToInt32(denominator + 0.5);
            return numerator - denominator * Math.Truncate(numerator / denominator);
        }

        public static string H2B(this string hexData)
        {
            if (String.IsNullOrEmpty(hexData))
                return String.Empty;
            StringBuilder returnValue = new StringBuilder();
            for (int i = 0; i < hexData.Length; i++)
            {
                returnValue.Append(N2B(Convert.ToInt32(hexData[i].ToString(), 16)));
            }
            return returnValue.ToString();
        }

        public static string H2A(this string hexData)
        {
            return H2A(hexData, null, null);
        }

        public static string H2A(this string hexData, int? start, int? length)
        {
            if (String.IsNullOrEmpty(hexData))
                return String.Empty;
            StringBuilder result = new StringBuilder();
            if (hexData.Length % 2 != 0)
                hexData = hexData.PadLeft(hexData.Length + 1, '0');
            hexData = hexData.ToUpper();
            start = start > 0 ? start * 2 :(int?)0;

            length = length.HasValue ? length * 2 : (int?)null;
            length = (start + length) ?? (int?)hexData.Length;

            while (start < length)
            {
                result.Append((char)Convert.ToInt32(hexData.Substring(start.Value, 2), 16));
                start = start + 2 ??(int?)null;
            }

            return result.ToString();
        }

        public static bool bitGet(this string byteString, int bit, bool isLockID = true)
        {
            if (isLockID)
                bit--;
            if (String.IsNullOrEmpty(byteString))
                byteString = Convert.ToString('\0');
            int offset = byteString.Length - (bit / 8);
            if (offset <= 0)
                offset = (bit / 8) + 1;
            if (offset > byteString.Length)
                return false;
            bit %= 8;
            if ((bit >= 0) && (bit <= 7))
            {
                string bits = new string(new char[] {
                            (char)0xFF,
                            (char)0x01,
                            (char)0x02,
                            (char)0x04,
                            (char)0x08,
                            (char)0x10,
                            (char)0x20,
                            (char)0x40,
                            (char)0x80
                    });

                return (Convert.ToInt32(byteString[offset - 1]) & Convert.ToInt32(bits[bit + 1])) > 0;
            }
            return false;
        }
        public static string bitSet(this string byteString, bool value, int bit)
        {
            return bitSet(byteString, value, bit, null);
        }
        private static string bitSet(this string byteString, bool value, int bit, int? offset)
        {
            bit--;
            if (String.IsNullOrEmpty(byteString))
                byteString = Convert.ToString('\0');
            if (offset == null)
            {
                offset = byteString.Length - (bit / 8);
                if (offset <= 0)
                    offset = (bit / 8) + 1;
            }
            else
            {
                offset = byteString.Length - offset - 1;
            }
            if (offset > byteString.Length)
            {
                byteString = byteString.PadLeft((int)offset, '\0');
                offset = byteString.Length - (bit / 8);
            }
            offset = offset - 1;

            bit = bit % 8;
            if ((bit >= 0) && (bit <= 7))
            {
                string bits = String.Empty;
                int result;
                if (value)
                {
                    bits = new String(new char[] { 
                        (char) 0xFF,
                        (char) 0x1,
                        (char) 0x2,
                        (char) 0x4,
                        (char) 0x8,
                        (char) 0x10,
                        (char) 0x20,
                        (char) 0x40,
                        (char) 0x80 });
                    result = (Convert.ToInt32(byteString[(int)offset]) | Convert.ToInt32(bits[bit+1]));
                }
                else
                {
                    bits = new String(new char[] { 
                        (char) 0x0,
                        (char) 0xFE,
                        (char) 0xFD,
                        (char) 0xFB,
                        (char) 0xF7,
                        (char) 0xEF,
                        (char) 0xDF,
                        (char) 0xBF,
                        (char) 0x7F });
        
                    result = (Convert.ToInt32(byteString[(int)offset]) & Convert.ToInt32(bits[bit+1]));
                }
                byteString = byteString.Remove((int) offset, 1).Insert((int)offset, new String(new char[] { (char) result }));
            }

            return byteString;
        }

        public static string A2B(this string ascii)
        {
            string result = String.Empty;
            for (int i = 0; i < ascii.Length * 8; i++)
            {
                if (bitGet(ascii, i, false))
                    result = "1" + result;
                else
                    result = "0" + result;
            }
            return result;
        }
        #endregion
    }
}
