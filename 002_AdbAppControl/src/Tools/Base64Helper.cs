/*
 * Converts text to and from Base64 through UTF-8 bytes; decoding throws FormatException on input
 * that is not valid Base64.
 */
using System;
using System.Text;

namespace AdbAppControl.Tools
{
    public static class Base64Helper
    {
        public static string DecodeBase64(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        public static string EncodeBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
