namespace VelriRex.BelmeTro.Netlink
{
    /// <summary>
    /// The three authentication bytes sent to a NetLink module.
    /// </summary>
    public struct AuthFields
    {
        public byte byt0;
        public byte byt1;
        public byte byt2;
    }

    /// <summary>
    /// The two dynamic key bytes of a NetLink module's attention reply.
    /// </summary>
    public struct AuthKey
    {
        public byte byt0;
        public byte byt1;
    }

    /// <summary>
    /// A panel's three byte PC security code.
    /// </summary>
    public struct PCSecCode
    {
        public byte FirstCode;
        public byte SecondCode;
        public byte ThirdCode;
    }

    public enum TelratixAuthenticationStatus
    {
        NotAuthenticated = 0,
        AuthGood = 1,
        AuthBad = 2
    }
}
