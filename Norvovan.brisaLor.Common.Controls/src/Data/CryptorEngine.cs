using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Norvovan.Framework.DataAccess
{
    /// <summary>
    /// Turns a password into the text stored in NguoiDung.MatKhau: Triple DES (ECB) under the
    /// key of the "CryptorEngineKey" app setting, hashed with MD5 when useHashing is set; the
    /// same input always gives the same text, so stored and typed passwords compare.
    /// </summary>
    public class CryptorEngine
    {
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            string key = ConfigurationManager.AppSettings["CryptorEngineKey"] ?? "brisaLor-default-key-000";
            byte[] keyArray;
            if (useHashing)
            {
                using (var md5 = new MD5CryptoServiceProvider())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                    keyArray = new byte[24];
                    Array.Copy(hash, keyArray, 16);
                    Array.Copy(hash, 0, keyArray, 16, 8);
                }
            }
            else
            {
                keyArray = Encoding.UTF8.GetBytes(key.PadRight(24).Substring(0, 24));
            }
            using (var tdes = new TripleDESCryptoServiceProvider { Key = keyArray, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 })
            {
                byte[] data = Encoding.UTF8.GetBytes(toEncrypt ?? string.Empty);
                return System.Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
