namespace VelriRex.BelmeTro.CommonCodes
{
    /// <summary>
    /// Bit helpers for alarm panel command bytes: flag arrays packed into a byte (element 0 is
    /// bit 0) and area masks (area 1 is bit 0).
    /// </summary>
    public class AlarmCommonCodes
    {
        public static bool[] InitArrayBits()
        {
            return new bool[8];
        }

        public static byte EncodeBitToByte(bool[] bits)
        {
            byte value = 0;
            for (int i = 0; i < 8 && i < bits.Length; i++)
                if (bits[i]) value |= (byte)(1 << i);
            return value;
        }

        public static byte makeAreaBitMask(int area)
        {
            return (byte)(area >= 1 && area <= 8 ? 1 << (area - 1) : 0);
        }
    }
}
