/*
 * Encrypts and decrypts strings with AES in CBC mode. The key is the UTF-8 bytes of a key string,
 * the IV is 16 zero bytes, padding is zeros, and the ciphertext travels as Base64 text. Because
 * the IV never varies, the same input and key always give the same output, so the file-name
 * wrappers at the end give a name that can be recomputed later. Those wrappers then swap
 * characters from a fixed table for a marker.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class BLCrypto
{
    public static string EncryptAES(string Input, string key)
    {
        RijndaelManaged aes = new RijndaelManaged();
        aes.KeySize = 256;
        aes.BlockSize = 128;
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.Zeros;

        // Setting Key overrides the KeySize set above, so the key string's UTF-8 bytes must be 16,
        // 24 or 32 long, or this assignment throws.
        aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
        aes.IV = new byte[16];

        var encrypt = aes.CreateEncryptor(aes.Key, aes.IV);
        byte[] xBuff = null;
        using (var ms = new MemoryStream())
        {
            using (var cs = new CryptoStream(ms, encrypt, CryptoStreamMode.Write))
            {
                byte[] xXml = Encoding.UTF8.GetBytes(Input);
                cs.Write(xXml, 0, xXml.Length);
            }
            // The buffer is read only after the CryptoStream is disposed, because disposal writes
            // the final padded block. For a 3-byte input that block brings the output to 16 bytes,
            // which is 24 Base64 characters.
            xBuff = ms.ToArray();
        }
        string Output = Convert.ToBase64String(xBuff);
        return Output;
    }

    public static string DecryptAES(string Input, string key)
    {
        RijndaelManaged aes = new RijndaelManaged();
        aes.KeySize = 256;
        aes.BlockSize = 128;
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.Zeros;

        aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
        aes.IV = new byte[16];

        // CreateDecryptor with no arguments uses the Key and IV already set on this instance.
        var decrypt = aes.CreateDecryptor();
        byte[] xBuff = null;
        using (var ms = new MemoryStream())
        {
            using (var cs = new CryptoStream(ms, decrypt, CryptoStreamMode.Write))
            {
                byte[] xXml = Convert.FromBase64String(Input);
                cs.Write(xXml, 0, xXml.Length);
            }

            xBuff = ms.ToArray();
        }

        string Output = Encoding.UTF8.GetString(xBuff);
        return Output;
    }

    /// <summary>
    /// Each listed character maps to the same marker "(i1)". Of these characters, only '/' can
    /// appear in Base64 output from EncryptAES.
    /// </summary>
    private static Dictionary<string, string> replaceStrings = new Dictionary<string, string>() {
        { "\\", "(i1)"}, // 백 슬래시
        { "/", "(i1)"}, // 슬래시
        { ":", "(i1)"}, // 콜론
        { "*", "(i1)"}, // 별표
        { "?", "(i1)"}, // 물음표
        { "\"", "(i1)"}, // 따옴표
        { "<", "(i1)"}, // 꺽쇠
        { ">", "(i1)"}, // 꺽쇠
        { "|", "(i1)"} // 파이프 
    };

    //특수문자 파일명이 나오면 파일명을 변환해준다
    private static string ConvertEnCryptFileName(string fileName)
    {
        foreach (KeyValuePair<string, string> entry in replaceStrings)
        {
            fileName = fileName.Replace(entry.Key, entry.Value);
        }

        return fileName;
    }

    private static string ConvertDecryptFileName(string fileName)
    {
        foreach (KeyValuePair<string, string> entry in replaceStrings)
        {
            fileName = fileName.Replace(entry.Value, entry.Key);
        }

        return fileName;
    }

    public static string DecryptAESFileName(string Input, string key)
    {
        return ConvertDecryptFileName(DecryptAES(Input, key));
    }

    public static string EncryptAESFileName(string Input, string key)
    {
        // The character swap runs on the Base64 ciphertext, after encryption.
        return ConvertEnCryptFileName(EncryptAES(Input, key));
    }
}
