/*
 * Defines serial line standards and connection modes as int enums; after UDP, ConnectionType
 * members take implicit values 1 to 4.
 */
namespace Telratix.NetworkUtils
{
    public enum SerialProtocol : int
    {
        RS232 = 0,
        RS422 = 1,
        RS485 = 2
    }

    public enum ConnectionType : int
    {
        UDP = 0,
        DynamicUDP,
        DirectedUDP,
        UseHostList,
        TCP
    }
}
