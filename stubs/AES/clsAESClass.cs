// Stand-in for the AES COM library (AES.dll, class AES.clsAESClass), which no registry serves.
// Only the members that VelriRex.Utility.Common.CryptoHelper calls, written from those calls:
// the framework's AES in counter mode, so data is ciphered in place and keeps its length.
using System;
using System.Security.Cryptography;
using System.Text;

namespace AES
{
    public class clsAESClass
    {
        private byte[] _iv = new byte[16];
        private long _sendPosition;
        private long _receivePosition;

        /// <summary>
        /// The key text; its ASCII bytes are the AES key, so it is 16, 24 or 32 characters long.
        /// </summary>
        public string sCypherKey { get; set; }

        /// <summary>
        /// Takes the 16-byte IV and starts both streams again.
        /// </summary>
        public void RndKey(ref Array iv)
        {
            _iv = (byte[])iv.Clone();
            _sendPosition = 0;
            _receivePosition = 0;
        }

        /// <summary>
        /// Encrypts the data in place; each call goes on where the last one ended.
        /// </summary>
        public void SendEData(ref Array data)
        {
            Apply((byte[])data, ref _sendPosition);
        }

        /// <summary>
        /// Decrypts what another instance with the same key and IV made with SendEData.
        /// </summary>
        public void GetData(ref Array data)
        {
            Apply((byte[])data, ref _receivePosition);
        }

        private void Apply(byte[] data, ref long position)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.ASCII.GetBytes(sCypherKey);
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] counter = new byte[16];
                    byte[] keyStream = new byte[16];
                    for (int i = 0; i < data.Length; i++, position++)
                    {
                        if (i == 0 || position % 16 == 0)
                        {
                            // The counter block is the IV plus the block number, big-endian.
                            long block = position / 16;
                            int carry = 0;
                            for (int k = 15; k >= 0; k--, block >>= 8)
                            {
                                int sum = _iv[k] + (int)(block & 0xff) + carry;
                                counter[k] = (byte)sum;
                                carry = sum >> 8;
                            }
                            encryptor.TransformBlock(counter, 0, 16, keyStream, 0);
                        }
                        data[i] ^= keyStream[position % 16];
                    }
                }
            }
        }
    }
}
