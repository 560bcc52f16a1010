/*
 * Encrypt and Decrypt share one layout, a 16-byte IV followed by AES cipher text, all in Base64.
 * Both derive the key the same way from configuration, so text decrypts only under the SecurityKey
 * setting it was encrypted with.
 */
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Norvovan.Framework.Utils
{
    /// <summary>
    /// Encrypts passwords kept in settings tables (AES under the "SecurityKey" app setting, a
    /// fresh IV before the cipher text, Base64) and decrypts them back; empty text stays empty.
    /// </summary>
    public class Security
    {
        /// <summary>
        /// SHA-256 of the setting's UTF-8 bytes always gives 32 bytes, the size of an AES-256 key.
        /// A fixed fallback text is hashed when the setting is absent.
        /// </summary>
        static byte[] Key()
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["SecurityKey"] ?? "brisaLor-default-security-key"));
            }
        }

        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText)) return plainText;
            using (var aes = Aes.Create())
            {
                aes.Key = Key();
                // A fresh IV on each call makes two encryptions of the same password differ, so
                // the IV is written ahead of the cipher text for Decrypt to read back.
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (var stream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        stream.Write(data, 0, data.Length);
                    }
                    return System.Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return cipherText;
            byte[] data = System.Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = Key();
                byte[] iv = new byte[16];
                // The first 16 bytes are the IV that Encrypt wrote, matching the AES block size;
                // decoded input shorter than 16 bytes makes Array.Copy throw.
                System.Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (var input = new MemoryStream(data, 16, data.Length - 16))
                using (var stream = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
