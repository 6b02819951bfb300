/*
 * Encrypts a UTF-8 string with DES in ECB mode using a fixed key and returns the ciphertext as
 * lowercase hex; byteToHexStr does the hex step.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WellaTra
{
	/// <summary>
	/// DES 加密
	/// </summary>
	class DesEncryption {
		private const string DES_KEY = "<DESKEY>";

	    /// <summary>
	    /// DES 加密
	    /// </summary>
	    /// <returns>加密后的数据</returns>
	    /// <param name="data">要加密的数据.</param>
	    public static string DesEncrypt(string data) {        
			byte[] resultEncData;
			using (var des = new DESCryptoServiceProvider()) {
				// DES needs an 8-byte key, so the UTF-8 form of DES_KEY must be exactly 8 bytes or
				// this assignment throws.
				des.Key = Encoding.UTF8.GetBytes(DES_KEY);
				des.IV = Encoding.UTF8.GetBytes(DES_KEY);
				des.Mode = CipherMode.ECB;
				using (ICryptoTransform encryptor = des.CreateEncryptor()) {
					byte[] inputBytes = Encoding.UTF8.GetBytes (data);
					using (MemoryStream ms = new MemoryStream ()) {
						using (var cs = new CryptoStream (ms, encryptor, CryptoStreamMode.Write)) {
							cs.Write (inputBytes, 0, inputBytes.Length);
							// Flushing adds the default PKCS7 padding: 5 input bytes become one
							// 8-byte block, which is 16 hex characters.
							cs.FlushFinalBlock ();
							resultEncData = ms.ToArray ();
						}
					}
				}
			}
			return byteToHexStr(resultEncData).ToLower();
	    }

		/// <summary>
		/// byte字符串转16进制字符串
		/// </summary>
		/// <param name="bytes">byte数组</param>
		/// <returns>返回16进制字符串</returns>
		public static string byteToHexStr(byte[] bytes)
		{
			string returnStr = string.Empty;
			if (bytes != null)
			{
				for (int i = 0; i < bytes.Length; i++)
				{
					// "X2" gives two uppercase digits per byte, e.g. {0x0A, 0xFF} becomes "0AFF";
					// null input yields an empty string.
					returnStr += bytes[i].ToString("X2");
				}
			}
			return returnStr;
		}

	}
}
