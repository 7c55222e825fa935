/*
 * Computes the MD5 or SHA-256 digest of a file's contents and returns it as lowercase hexadecimal
 * text. The file is passed to ComputeHash as a stream and closed when hashing ends.
 */
using System.IO;
using System.Security.Cryptography;

namespace MidaVik
{
    static class HashUtil
    {
        public static string GetFileSha256(string filename)
        {
            return BytesToString(GetHashSha256(filename));
        }

        public static string GetFileMD5(string filename)
        {
            return BytesToString(GetHashMD5(filename));
        }

        static byte[] GetHashMD5(string filename)
        {
            using (var stream = File.OpenRead(filename))
            {
                return MD5.Create().ComputeHash(stream);
            }
        }

        static byte[] GetHashSha256(string filename)
        {
            using (var stream = File.OpenRead(filename))
            {
                return SHA256.Create().ComputeHash(stream);
            }
        }


        static string BytesToString(byte[] bytes)
        {
            string result = "";
            // Each byte becomes exactly two lowercase hex digits, for example 0x0A becomes "0a". A
            // 16-byte MD5 digest therefore gives 32 characters, and a 32-byte SHA-256 digest gives
            // 64.
            foreach (byte b in bytes) result += b.ToString("x2");
            return result;
        }
    }
}
