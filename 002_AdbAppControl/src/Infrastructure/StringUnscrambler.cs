/*
 * Rebuilds a string from numeric tokens by looking each one up in a caller-supplied character
 * table, offset by the last token.
 */
using System.Collections.Generic;
using System.Linq;

namespace AdbAppControl.Infrastructure
{
    static class StringUnscrambler
    {
        /// <summary>
        /// 提取字串
        /// </summary>
        public static string UnCrypt(string s, string charTable)
        {
            if (s == string.Empty || s == null)
            {
                return "";
            }
            char[] CSArray = s.ToCharArray();
            try
            {
                // The second character of s is the separator. Tokens at odd positions are indexes,
                // and the last token is subtracted from each: with ",", "x,5,x,7,2" reads table[3]
                // then table[5]. Any parse or range failure returns an empty string.
                List<string> CSList = s.Split(CSArray[1]).ToList();

                int index = int.Parse(CSList[CSList.Count - 1]);
                string CSString = string.Empty;

                for (int i = 1; i < CSList.Count; i += 2)
                {
                    CSString += charTable[int.Parse(CSList[i]) - index];
                }

                return CSString;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
