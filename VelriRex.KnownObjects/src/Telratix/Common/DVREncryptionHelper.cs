using VelriRex.CryptoHelper;

namespace Telratix.Common
{
    public static class DVREncryptionHelper
    {
        public static string EncryptDecryptData(string cipherText, bool bType)
        {
            BlowfishAlgorythm blowFish = new BlowfishAlgorythm();

            //Initialze the cryptography engine
            blowFish.Initialize("BLOWFISH_KEY_PLACEHOLDER");

            if (bType)
                return blowFish.Encrypt(cipherText);
            else
                return blowFish.Decrypt(cipherText);
             
        }
    }
}
