/*
 * Encrypts a string with DES in the provider's default mode and padding. The ASCII bytes of the
 * key serve as both key and IV, and the result is returned as uppercase hex.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 加密解密
/// </summary>
public static class JiaMi
{
    public static string Encrypt_New(string SourceText, string key)
    {
        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

        byte[] inputByteArray = Encoding.UTF8.GetBytes(SourceText);

        // DES needs an 8-byte key and IV, so the key must be 8 ASCII characters, or the setter
        // throws.
        DES.Key = ASCIIEncoding.ASCII.GetBytes(key);//密钥  
        DES.IV = ASCIIEncoding.ASCII.GetBytes(key);//初始化向量  

        MemoryStream ms = new MemoryStream();
        CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        cs.FlushFinalBlock();

        StringBuilder ret = new StringBuilder();
        // Two hex digits per byte, so 5 input bytes become 8 padded bytes and 16 characters.
        foreach (byte b in ms.ToArray())
        {
            ret.AppendFormat("{0:X2}", b);
        }
        return ret.ToString();
    }
}
