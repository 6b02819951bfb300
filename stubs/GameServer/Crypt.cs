// A stand-in of the game's servers: the AES-128-CBC of the "params" form field, keyed by the request's time.
using System;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
	static class Crypt
	{
		/// <summary>
		/// The key is one character of a 7 x 11 table (U+3131 on), picked by the local time's minute
		/// and second; its UTF-8 bytes fill a 16-byte key of '0's, which is also the IV.
		/// </summary>
		static byte[] Key(long unixMs)
		{
			DateTime local = DateTimeOffset.FromUnixTimeMilliseconds(unixMs).LocalDateTime;
			char ch = (char)(12593 + (local.Minute % 11) * 7 + local.Second % 7);
			byte[] key = Encoding.ASCII.GetBytes(new string('0', 16));
			byte[] bytes = Encoding.UTF8.GetBytes(ch.ToString());
			Array.Copy(bytes, key, bytes.Length);
			return key;
		}

		public static string Decrypt(string base64, long unixMs)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key(unixMs);
				byte[] data = Convert.FromBase64String(base64);
				return Encoding.UTF8.GetString(aes.DecryptCbc(data, aes.Key, PaddingMode.PKCS7));
			}
		}
	}
}
