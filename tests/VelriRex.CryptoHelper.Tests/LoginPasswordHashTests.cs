using VelriRex.CryptoHelper;
using Xunit;

namespace VelriRex.CryptoHelper.Tests
{
    public class LoginPasswordHashTests
    {
        [Fact]
        public void HashIsBase64Sha1OfThePasswordAndVerifiesByRecomputing()
        {
            string hash = LoginPasswordHash.GenerateLoginPasswordHash("secret");
            // SHA-1 of the ASCII bytes of "secret", in Base64.
            Assert.Equal("5en6G6MezRroT3XKqkdPOmY/BfQ=", hash);
            Assert.Equal(hash, LoginPasswordHash.GenerateLoginPasswordHash("secret"));
            Assert.NotEqual(hash, LoginPasswordHash.GenerateLoginPasswordHash("Secret"));
        }
    }
}
