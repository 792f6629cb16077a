using System;
using System.Text;

namespace Quadavex.Security
{
    /// <summary>
    /// Reads text back from Base64 of its bytes in a given encoding.
    /// </summary>
    public static class Base64
    {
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
