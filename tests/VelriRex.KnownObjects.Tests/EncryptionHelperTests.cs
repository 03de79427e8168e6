using Telratix.Common;
using Xunit;

namespace VelriRex.KnownObjects.Tests
{
    public class EncryptionHelperTests
    {
        [Fact]
        public void StoredPasswordIsCipherTextThatDecryptsBack()
        {
            string stored = EncryptionHelper.Encrypt("mail-pässword");
            Assert.NotEqual("mail-pässword", stored);
            Assert.Equal("mail-pässword", EncryptionHelper.Decrypt(stored));
            Assert.Equal("mail-pässword", DVREncryptionHelper.EncryptDecryptData(DVREncryptionHelper.EncryptDecryptData("mail-pässword", true), false));
        }
    }
}
