/*
 * Static string helpers: base64 encoding of text, a matched encrypt/decrypt pair, and MD5 hashing
 * to hex. Encrypt and Decrypt read the same two static fields as key and IV, so text from Encrypt
 * comes back only when Decrypt runs with identical field values. Each call builds its own cipher
 * or hash object and keeps no state between calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SelriLia.Service.Common
{
    public class CommonMethod
    {
        /// <summary>
        /// Its UTF-8 bytes are the cipher key in both Encrypt and Decrypt; changing it leaves
        /// earlier ciphertext undecryptable.
        /// </summary>
        private static readonly string key = "REPLACE_KEY_16CH";
        /// <summary>
        /// Its UTF-8 bytes are the CBC initialization vector and must come to 16 bytes to fit the
        /// 128-bit block.
        /// </summary>
        private static readonly string iv = "0392039203920300";

        /// <summary>
        /// 将字符串转成base64字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ConvertBase64(string str)
        {
            // Encoding.Default follows the runtime and system code page, unlike the UTF-8 used
            // elsewhere here; a null str throws.
            System.Text.Encoding encode = System.Text.Encoding.Default;
            byte[] bytedata = encode.GetBytes(str);
            return System.Convert.ToBase64String(bytedata, 0, bytedata.Length);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt)
        {
            byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);
            byte[] ivArray = Encoding.UTF8.GetBytes(iv);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
            

            // Key is set after KeySize, and the Key setter takes the key size from the byte
            // length, so the key field decides the effective size.
            RijndaelManaged rDel = new RijndaelManaged()
            {
                BlockSize = 128,
                KeySize = 256,
                FeedbackSize = 128,
                Padding = PaddingMode.PKCS7,
                Key = keyArray,
                IV = ivArray,
                Mode = CipherMode.CBC
            };

            ICryptoTransform dEncrypt = rDel.CreateEncryptor();
            byte[] resultArray = dEncrypt.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt(string toDecrypt)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] ivArray = Encoding.UTF8.GetBytes(iv);
            // Text that is not valid base64 throws FormatException here; a mismatched key, IV or
            // damaged input typically fails in TransformFinalBlock with a CryptographicException.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

            RijndaelManaged rDel = new RijndaelManaged()
            {
                Key = keyArray,
                IV = ivArray,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
            };

                ICryptoTransform dEncrypt = rDel.CreateDecryptor();
                byte[] resultArray = dEncrypt.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                return Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Md5(string str)
        {

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] data = Encoding.UTF8.GetBytes(str);
            data = md5.ComputeHash(data);
            md5.Clear();

            string s = "";
            for (int i = 0; i < data.Length; i++)
            {
                // Convert.ToString drops leading zeros, so byte 0x0A gives "a" and PadLeft makes
                // "0a"; 16 bytes give 32 lowercase hex characters.
                s += Convert.ToString(data[i], 16).PadLeft(2, '0');
            }
            return s.PadLeft(32, '0');
        }
    }
}
