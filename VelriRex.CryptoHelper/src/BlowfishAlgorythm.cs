using System;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace VelriRex.CryptoHelper
{
	/// <summary>
	/// Blowfish text encryption over BouncyCastle's engine: the text's UTF-8 bytes are encrypted
	/// block by block with PKCS#7 padding, and the cipher text travels as Base64.
	/// </summary>
	public class BlowfishAlgorythm
	{
		private KeyParameter _key;

		public void Initialize (string key)
		{
			_key = new KeyParameter (Encoding.UTF8.GetBytes (key));
		}

		public string Encrypt (string text)
		{
			return Convert.ToBase64String (Run (true, Encoding.UTF8.GetBytes (text)));
		}

		public string Decrypt (string text)
		{
			return Encoding.UTF8.GetString (Run (false, Convert.FromBase64String (text)));
		}

		private byte[] Run (bool encrypt, byte[] input)
		{
			var cipher = new PaddedBufferedBlockCipher (new BlowfishEngine ());
			cipher.Init (encrypt, _key);
			return cipher.DoFinal (input);
		}
	}
}
