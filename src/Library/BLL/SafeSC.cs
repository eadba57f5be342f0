/*
 * Checks submitted strings against a pattern of SQL injection text and ends the response with an
 * error message at the first string that matches.
 */
using System.Text.RegularExpressions;
using EvreTix.Common;

namespace EvreTix.BLL
{
    public static class SafeSC
    {
        /// <summary>
        /// Stops the request when a value holds SQL injection text.
        /// </summary>
        public static void CheckDataEx(params string[] values)
        {
            foreach (string value in values)
            {
                // Null values are skipped. Keywords must stand as whole words and are matched
                // case-insensitively, so "Select" matches but "selected" does not.
                if (value != null && Regex.IsMatch(value, @"'|--|;|/\*|\b(select|insert|update|delete|drop|exec|union|declare|truncate|and|or)\b", RegexOptions.IgnoreCase))
                {
                    function.WriteErrMsg("您提交的数据中含有非法字符！");
                }
            }
        }
    }
}
