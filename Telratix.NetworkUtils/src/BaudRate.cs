/*
 * Lists serial baud rates; each member's hexadecimal value is the rate itself, so casting to int
 * yields the bits per second.
 */
namespace Telratix.NetworkUtils
{
    public enum BaudRate : int
    {
        _115200 = 0x1C200,
        _1200 = 0x4B0,
        _19200 = 0x4B00,
        _230400 = 0x38400,
        _2400 = 0x960,
        _300 = 0x12C,
        _38400 = 0x9600,
        _460800 = 0x70800,
        _4800 = 0x12C0,
        _57600 = 0xe100,
        _600 = 0x258,
        _921600 = 0xE1000,
        _9600 = 0x2580
    }
}
