/*
 * Stores a string as bytes: the constructor Base64-encodes its UTF-8 text and, unless that
 * encoding contains a fixed marker fragment, puts a fixed Base64-decoded prefix before the
 * original bytes. ToString ignores its argument and reads the stored bytes back with the system
 * default encoding.
 */
using System;
using System.Text;
using System.Linq;

namespace AdbAppControl.Infrastructure
{
    internal class Str
    {

        private string _encodedKey;
        private byte[] _content;

        public Str(string k)
        {
            _encodedKey = Encode(k);

            if (Contains())
            {
                // Decoding the key just recovers the input's UTF-8 bytes, so the content is either
                // those bytes alone or the prefix followed by them.
                _content = Convrt(_encodedKey);
                return;
            }

            _content = Combine(Convrt(@"IyMjOlRIQU5LWU9VOg=="), Convrt(_encodedKey));
        }

        public string Encode(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        private byte[] Combine(byte[] first, byte[] second)
        {
            return first.Concat(second).ToArray();
        }

        private byte[] Convrt(string s)
        {
            return Convert.FromBase64String(s);
        }

        private string Decode(byte[] b)
        {
            return Encoding.Default.GetString(b);
        }

        public string ToString(string _c)
        {
            return Decode(this._content);
        }

        private bool Contains()
        {
            if (_encodedKey.Contains(@"IyMjOlR"))
            {
                return true;
            }

            return false;
        }
    }
}
