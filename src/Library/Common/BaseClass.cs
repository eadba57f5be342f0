using System;
using System.Text;

namespace EvreTix.Common
{
    public static class BaseClass
    {
        /// <summary>
        /// The text's UTF-8 bytes in Base64.
        /// </summary>
        public static string ToBase64String(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
