namespace VelriRex.WirelessLocks.Core
{
    public static class EncryptionHelper
    {
        /// <summary>
        /// Encrypts and decrypts the data.
        /// </summary>
        /// <param name="cipherText">The text to encrypt or decrypt.</param>
        /// <param name="bType">if set to <c>true</c> the text is encrypted; otherwise it is decrypted.</param>
        /// <returns></returns>
        public static string EncryptDecryptData(string cipherText, bool bType)
        {
            var bf = new VelriRex.CryptoHelper.BlowfishAlgorythm();
            bf.Initialize("BLOWFISH_KEY_PLACEHOLDER");
            if (bType)
                return bf.Encrypt(cipherText);
            else
                return bf.Decrypt(cipherText);
        }
    }
}
