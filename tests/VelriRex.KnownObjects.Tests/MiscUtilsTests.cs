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
    }
}
