/*
 * Encrypts and decrypts strings with DES, turning UTF-8 text into Base64 ciphertext and back.
 * EncryptString and DecryptString use one key and IV read from the application settings, while
 * EncryptStr, DecryptStr and DecryptStr_keyIv take them as arguments. A round trip only works when
 * both sides use the same key and IV. Each call builds its own provider and streams, so nothing is
 * shared beyond the two static settings. The argument-taking methods catch every exception and
 * return an empty string, while the settings-based pair lets exceptions reach the caller.
 */
using System;
using System.Text;
using System.IO;
using System.Configuration;
using System.Security.Cryptography;


namespace MsgLib.AppCode
{
    public class CEncryptText
    {
        /// <summary>
        /// Read once, when the class is first used, so later changes to the settings are not seen;
        /// either falls back to a fixed string when the setting is missing. DES needs exactly 8 key
        /// bytes and 8 IV bytes after UTF-8 encoding, otherwise assigning Key or IV throws.
        /// </summary>
        private static String pStrKey = ConfigurationManager.AppSettings["EncryptKey"] ?? "ChangeMe";
        private static String pStrIv = ConfigurationManager.AppSettings["EncryptIv"] ?? "ChangeIv";
        
        ///<summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="Value">待加密的字符串</param>
        /// <returns>加密后的字符</returns>
       public static string EncryptString(string Value)
        {
            // The provider's defaults apply, which are CBC mode with PKCS7 padding, so the
            // ciphertext is always a whole number of 8-byte blocks.
            SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();

            byte[] mBKey = System.Text.Encoding.UTF8.GetBytes(pStrKey); // 秘钥
            byte[] mBIv = System.Text.Encoding.UTF8.GetBytes(pStrIv);   // 向量

            mCSP.Key = mBKey;
            mCSP.IV = mBIv;
            ICryptoTransform ct = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);

            byte[] byt = System.Text.Encoding.UTF8.GetBytes(Value);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            // FlushFinalBlock pads and writes the last block; without it ms would lack the tail.
            // Example: 5 input bytes become one 8-byte block and 12 Base64 characters, while 8
            // input bytes gain a full padding block, giving 16 bytes and 24 characters.
            cs.FlushFinalBlock();
            cs.Close();

            // MemoryStream.ToArray still returns the bytes after cs.Close has closed ms.
            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="Value">待解密的字符串</param>
        /// <returns>解密后的字符</returns>
        public static string DecryptStr_keyIv(string Value,string strKey,string strIV)
        {
            try
            {
                // Empty input returns an empty string at once; a null Value throws here, and the
                // catch below also turns that into an empty string.
                if (Value.Length == 0)
                {
                    return "";
                }
                SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();

                byte[] mBKey = System.Text.Encoding.UTF8.GetBytes(strKey); // 秘钥
                byte[] mBIv = System.Text.Encoding.UTF8.GetBytes(strIV);   // 向量

                mCSP.Key = mBKey;
                mCSP.IV = mBIv;
                ICryptoTransform ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);

                byte[] byt = Convert.FromBase64String(Value);

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(byt, 0, byt.Length);
                cs.FlushFinalBlock();
                cs.Close();

                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                // Every failure returns an empty string, whether it is bad Base64, a key or IV not
                // 8 bytes long, or a padding error from a wrong key. Callers cannot tell this
                // apart from an encrypted empty string.
                return "";
            }
        }



        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="Value">待解密的字符串</param>
        /// <returns>解密后的字符</returns>
        public static string DecryptString(string Value)
        {
            SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();

            byte[] mBKey = System.Text.Encoding.UTF8.GetBytes(pStrKey); // 秘钥
            byte[] mBIv = System.Text.Encoding.UTF8.GetBytes(pStrIv);   // 向量

            mCSP.Key = mBKey;
            mCSP.IV = mBIv;
            ICryptoTransform ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);

            // Unlike DecryptStr_keyIv there is no early return and no catch, so invalid Base64
            // throws FormatException and key, IV or padding problems throw to the caller.
            byte[] byt = Convert.FromBase64String(Value);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
            cs.Write(byt, 0, byt.Length);
            cs.FlushFinalBlock();
            cs.Close();

            return System.Text.Encoding.UTF8.GetString(ms.ToArray());


        }


        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="strText">待加密的字符串</param>
        /// <param name="strKey">8位的字符串做为密钥</param>
        /// <param name="strIv">8位的字符串做为向量</param>
        /// <returns>加密后的字符</returns>
        public static string EncryptStr(string strText, string strKey, string strIv)
        {
            // Same steps as EncryptString, but with a caller-supplied key and IV; any exception,
            // such as a key that does not encode to 8 bytes, returns an empty string.
            try
            {
                SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();
                byte[] mBKey = System.Text.Encoding.UTF8.GetBytes(strKey);
                byte[] mBIv = System.Text.Encoding.UTF8.GetBytes(strIv);
                mCSP.Key = mBKey;
                mCSP.IV = mBIv;
                ICryptoTransform ct = mCSP.CreateEncryptor(mCSP.Key, mCSP.IV);
                byte[] byt = System.Text.Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(byt, 0, byt.Length);
                cs.FlushFinalBlock();
                cs.Close();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="strText">待解密的字符串</param>
        /// <param name="strKey">8位的字符串做为密钥</param>
        /// <param name="strIv">8位的字符串做为向量</param>
        /// <returns>解密后的字符</returns>
        public static string DecryptStr(string strText, string strKey, string strIv)
        {
            try{
                SymmetricAlgorithm mCSP = new DESCryptoServiceProvider();
                byte[] mBKey = System.Text.Encoding.UTF8.GetBytes(strKey);
                byte[] mBIv = System.Text.Encoding.UTF8.GetBytes(strIv);

                mCSP.Key = mBKey;
                mCSP.IV = mBIv;
                ICryptoTransform ct = mCSP.CreateDecryptor(mCSP.Key, mCSP.IV);

                // Same as DecryptStr_keyIv except for the early return on empty input; a failure
                // in any step still gives an empty string.
                byte[] byt = Convert.FromBase64String(strText);

                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(byt, 0, byt.Length);
                cs.FlushFinalBlock();
                cs.Close();

                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }
    }
}
