using VelriRex.CryptoHelper;
	
namespace Telratix.Common 
{
	static public class EncryptionHelper
	{

        private static string _key = "BLOWFISH_KEY_PLACEHOLDER";

		static public string Encrypt( string Text )
		{
			BlowfishAlgorythm blowFish = new BlowfishAlgorythm();

			//Initialze the cryptography engine
			blowFish.Initialize(_key);

			//Call Blowfish Encription routine
			return blowFish.Encrypt(Text);
		}

		static public string Decrypt( string Text )
		{
			BlowfishAlgorythm blowFish = new BlowfishAlgorythm();

			//Initialze the cryptography engine
			blowFish.Initialize(_key);

			//Call Blowfish Decryption routine
			return blowFish.Decrypt(Text);
		}

	}
}
