using Telratix.Common;
using Xunit;

namespace VelriRex.KnownObjects.Tests
{
    public class MiscUtilsTests
    {
        [Fact]
        public void NullableShortToIntTakesASmallintValue()
        {
            // A smallint column comes back boxed as a short.
            object priority = (short)3;
            Assert.Equal(3, priority.NullableShortToInt());
        }

        [Fact]
        public void AHostWithOnlyAnIPv6AddressIsNotPingable()
        {
            // "::1" resolves to the one IPv6 loopback address; CanPing pings IPv4 only.
            string error = string.Empty, ip = string.Empty;
            Assert.False(MiscUtils.CanPing("::1", ref error, ref ip));
        }
    }
}
