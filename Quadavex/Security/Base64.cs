using System;
using System.Text;

namespace Quadavex.Security
{
    /// <summary>
    /// Converts text to and from Base64 of its bytes in a given encoding.
    /// </summary>
    public static class Base64
    {
        public static string ToBase64(string text, Encoding encoding)
        {
            return Convert.ToBase64String(encoding.GetBytes(text ?? String.Empty));
        }

        /// <summary>
        /// A null or empty value gives an empty string.
        /// </summary>
        public static string FromBase64(string base64, Encoding encoding)
        {
            if (String.IsNullOrEmpty(base64))
                return String.Empty;
            return encoding.GetString(Convert.FromBase64String(base64));
        }
    }
}
