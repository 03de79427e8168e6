/*
 * Hashes a password's ASCII bytes with SHA-1 and returns the 20-byte digest as 28 Base64
 * characters.
 */
using System;

using System.Text;
using System.Security.Cryptography;

namespace VelriRex.CryptoHelper
{
	public static class LoginPasswordHash
	{
		public static string GenerateLoginPasswordHash (string strPassword)
		{
			SHA1 service = SHA1.Create ();
			// Characters outside ASCII become '?', so "é" and "ü" hash alike.
			byte[] dataJ = Encoding.ASCII.GetBytes (strPassword);
			return Convert.ToBase64String (service.ComputeHash (dataJ));
		}
	}
}
