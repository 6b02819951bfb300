/*
 * Decrypts and encrypts server payloads with AES-128 in CBC mode, using a one-character key chosen
 * from a timestamp. GetTimeKey builds a 77-character table once, then indexes it by the minute and
 * second of the local time. GetCryptKey copies that character's UTF-8 bytes over a 16-byte buffer
 * filled with ASCII '0', and that buffer serves as both key and IV. DeCryption replaces a JSON
 * "Result" string with its parsed plaintext when a "dt" timestamp is present.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System;

using Newtonsoft.Json.Linq;

public class EncryptionNet : SingletonMono<EncryptionNet>
{
	static StringBuilder _keyTable = new StringBuilder();

	private const int _xSize = 7;
	private const int _ySize = 11;
	private const int _startKey = 12593;

	static byte[] _keyBytes		= new byte [16];

	public static string GetTimeKey( long currentTime )
	{
		SetTable();

		DateTime dateTime = BLUtils.UnixTimeStampToLocalDateTimeForWEB( currentTime );
		// The index is (minute % 11) * 7 + second % 7, from 0 to 76, which fits the table's 77
		// characters; e.g. minute 25 and second 40 give 3 * 7 + 5 = 26.
		int yIndex = dateTime.Minute % _ySize;
		int xIndex = dateTime.Second % _xSize;

		return System.Convert.ToString( _keyTable[ yIndex * _xSize + xIndex ] );
	}

	static void SetTable()
	{
		if( _keyTable.Length == 0 )
		{
			for( int i = _startKey; i < 12670 ; i += 1 )
			{
				char ch = System.Convert.ToChar( i );
				_keyTable.Append( ch );
			}

			SetBaseKeyBytes();
		}
	}
		

	public static JObject DeCryption( JObject data )
	{
		// Any conversion, decryption or parse failure is swallowed. Result is assigned only after
		// all of them succeed, so on failure the object comes back unchanged.
		try
		{
			JToken dt = data["dt"];
			JToken result = data["Result"];

			if (data ["dt"] == null || data ["Result"] == null)
				return data;

			string resultStr = result.ToString();

			if (string.IsNullOrEmpty (resultStr) || resultStr.Equals ("[]") || resultStr.Equals ("{}"))
				return data;

			long currTime	= System.Convert.ToInt64( dt.ToString() );
			string key		= GetTimeKey( currTime );

			var aceText		= AESDecrypt128( resultStr, key );

			data ["Result"] = JObject.Parse( aceText );

		}
		catch (Exception) { }

		return data;
	}

	static RijndaelManaged GetCryptoAlgorithm( string key )
	{
		var cryptoAlgorithm		= new RijndaelManaged();

		cryptoAlgorithm.Padding 	= PaddingMode.PKCS7;
		cryptoAlgorithm.Mode 		= CipherMode.CBC;
		cryptoAlgorithm.KeySize 	= 128;
		cryptoAlgorithm.BlockSize 	= 128;

		byte[] keys 				= GetCryptKey( key );
		cryptoAlgorithm.Key 		= keys;
		cryptoAlgorithm.IV 			= keys;

		return cryptoAlgorithm;
	}

	static byte[] GetCryptKey( string key )
	{
		// Returns the shared static buffer and overwrites only its first copyLen bytes. For a
		// table character, which is 3 UTF-8 bytes, the remaining bytes keep whatever
		// SetBaseKeyBytes or earlier calls left there.
		byte[] realKey 	= Encoding.UTF8.GetBytes( key );
		int copyLen 		= realKey.Length <= _keyBytes.Length ?
			(int)realKey.Length : _keyBytes.Length;

		Array.Copy( realKey, _keyBytes, copyLen );

		return _keyBytes;
	}

	static void SetBaseKeyBytes()
	{
		byte result 	= System.Convert.ToByte('0');

		for( int i = 0; i < _keyBytes.Length ; i += 1 )
		{
			_keyBytes[ i ] = result;
		}
	}
		

	public static string AESDecrypt128( string textToDecrypt, string key )
	{
		var cryptoAlgorithm	= GetCryptoAlgorithm( key );
		var bytesToDecrypt 	= Convert.FromBase64String( textToDecrypt );
		var decryptor 		= cryptoAlgorithm.CreateDecryptor();
		var resultBytes 	= decryptor.TransformFinalBlock( bytesToDecrypt, 0, bytesToDecrypt.Length );

		return Encoding.UTF8.GetString( resultBytes );
	}

	public static string AESEncrypt128( string textToEncrypt, long key )
	{
		var keyStr 			= GetTimeKey( key );
		var cryptoAlgorithm	= GetCryptoAlgorithm( keyStr );
		var encryptor 		= cryptoAlgorithm.CreateEncryptor();
		var bytesToEncrypt 	= Encoding.UTF8.GetBytes( textToEncrypt );
		var encryptBA 		= encryptor.TransformFinalBlock( bytesToEncrypt, 0, bytesToEncrypt.Length );

		return Convert.ToBase64String( encryptBA );
	}
}
