using System.Linq;
using Xunit;

namespace VelriRex.Utility.Common.Tests
{
    public class CryptoHelperTests
    {
        private static readonly byte[] Message = Enumerable.Range(0, 150).Select(i => (byte)i).ToArray();

        [Fact]
        public void DataEncryptedByOneHelperDecryptsOnAnotherWithTheSameIv()
        {
            CryptoHelper sender = CryptoHelper.PopCryptoHelper();
            byte[] encrypted = sender.EncryptData(Message);
            Assert.Equal(Message.Length, encrypted.Length);
            Assert.NotEqual(Message, encrypted);

            // The receiver reads a header, then the rest, as the gateway clients do: the stream
            // goes on from one call to the next.
            CryptoHelper receiver = CryptoHelper.PopCryptoHelper(sender.RandomNumber);
            byte[] head = receiver.DecryptData(encrypted, 0, 3);
            byte[] rest = receiver.DecryptData(encrypted, 3, encrypted.Length - 3);
            Assert.Equal(Message, head.Concat(rest).ToArray());

            Assert.NotEqual(Message, CryptoHelper.PopCryptoHelper(new byte[16]).DecryptData(encrypted));
        }

        [Fact]
        public void PooledHelperStartsAgainFromItsNewIvAndUsesAChangedKey()
        {
            byte[] iv = new byte[CryptoHelper.IV_Length];
            iv[0] = 7;
            CryptoHelper helper = CryptoHelper.PopCryptoHelper(iv);
            byte[] first = helper.EncryptData(Message);
            CryptoHelper.PushCryptoHelper(helper);

            CryptoHelper reused = CryptoHelper.PopCryptoHelper(iv);
            Assert.Same(helper, reused);
            Assert.Equal(first, reused.EncryptData(Message));

            reused.CypherKey = "0123456789ABCDEF";
            reused.SetupIV(iv);
            byte[] otherKey = reused.EncryptData(Message);
            Assert.NotEqual(first, otherKey);
            CryptoHelper receiver = CryptoHelper.PopCryptoHelper(iv);
            receiver.CypherKey = "0123456789ABCDEF";
            Assert.Equal(Message, receiver.DecryptData(otherKey));
        }
    }
}
