using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AdbAppControl.AdbKeys
{
    public class AesEncryptor
    {
        /// <summary>
        /// AES-256-CBC with a random IV, followed by an HMAC-SHA256 of IV and cipher text, so a
        /// wrong password is refused (CryptographicException) instead of giving garbage.
        /// Layout: IV (16) | cipher text | MAC (32).
        /// </summary>
        public static class AesCipher
        {
            /// <summary>
            /// 32-byte key from a password (callers append their salt to it).
            /// </summary>
            public static byte[] DeriveKey(string password)
            {
                using (var sha = SHA256.Create())
                    return sha.ComputeHash(Encoding.UTF8.GetBytes(password));
            }

            public static byte[] Encrypt(byte[] data, byte[] key)
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.GenerateIV();
                    byte[] cipher;
                    using (var encryptor = aes.CreateEncryptor())
                        cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                    byte[] body = aes.IV.Concat(cipher).ToArray();
                    return body.Concat(Mac(key, body)).ToArray();
                }
            }

            public static byte[] Decrypt(byte[] data, byte[] key)
            {
                if (data.Length < 16 + 16 + 32)
                    throw new CryptographicException("Encrypted data is too short.");
                byte[] body = data.Take(data.Length - 32).ToArray();
                if (!Mac(key, body).SequenceEqual(data.Skip(data.Length - 32)))
                    throw new CryptographicException("Wrong password or damaged data.");
                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = body.Take(16).ToArray();
                    using (var decryptor = aes.CreateDecryptor())
                        return decryptor.TransformFinalBlock(body, 16, body.Length - 16);
                }
            }

            static byte[] Mac(byte[] key, byte[] body)
            {
                using (var hmac = new HMACSHA256(key))
                    return hmac.ComputeHash(body);
            }
        }
    }
}
