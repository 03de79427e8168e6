/*
 * Mirrors the Win32 SYSTEMTIME layout of eight 16-bit fields; field order, with wDayOfWeek between
 * month and day, must stay as is for the native calls.
 */
namespace VelriRex.DVR.Salient
{
    public struct SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}
