/*
 * Four mobile credential types, implicitly numbered 0 (SMS) to 3 (Cloud).
 */
namespace VelriRex.KnownObjects
{
    public enum MobileCredentialType
    {
        SMS,
        QRCode,
        Email,
        Cloud
    }
}
