using System;
using System.Text;

namespace com.game.utils
{
    public static class Base64
    {
        /// <summary>
        /// Decodes base64 or base64url text (as in JWT segments, where the padding is left out) to
        /// UTF-8 text.
        /// </summary>
        public static string Base64Decode(string s)
        {
            string base64 = s.Replace('-', '+').Replace('_', '/');
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
