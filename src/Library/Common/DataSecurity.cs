using System.Text.RegularExpressions;

namespace EvreTix.Common
{
    public static class DataSecurity
    {
        /// <summary>
        /// The text without the characters that break out of markup or SQL: ' " &lt; &gt; ; and \.
        /// </summary>
        public static string FilterBadChar(string text)
        {
            return text == null ? "" : Regex.Replace(text, "['\"<>;\\\\]", "");
        }
    }
}
