using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvreTix.Tests
{
    /// <summary>
    /// The site that test.sh serves (EVRETIX_URL) on its own database (EVRETIX_DB), which holds
    /// the rows of example.sql.
    /// </summary>
    public static class Site
    {
        public const string Alice = "UserState=LoginName=alice&UserPwd=alice123";
        public const string Bob = "UserState=LoginName=bob&UserPwd=bob123";
        public const string Admin = "ManageState=LoginName=admin&UserPwd=admin123";

        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { UseCookies = false })
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("EVRETIX_URL") + "/User/Shopfee/")
        };

        public static string Get(string page, string cookie = "")
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, page), cookie);
        }

        /// <summary>
        /// GETs the page and posts its form back as a browser would: every field it rendered,
        /// with the values given here in place of its own.
        /// </summary>
        public static string Post(string page, string cookie, params (string Name, string Value)[] values)
        {
            return PostBack(page, cookie, Get(page, cookie), values);
        }

        /// <summary>
        /// Posts the form of the page's html back, as Post does.
        /// </summary>
        public static string PostBack(string page, string cookie, string html, params (string Name, string Value)[] values)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input [^>]*>"))
            {
                string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
                if (name != null && type != "submit" && (type != "checkbox" && type != "radio" || input.Value.Contains("checked")))
                {
                    form[name] = System.Net.WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
                }
            }
            foreach (Match select in Regex.Matches(html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                form[select.Groups[1].Value] = (option.Success ? option : Regex.Match(select.Value, "<option value=\"([^\"]*)\"")).Groups[1].Value;
            }
            foreach ((string name, string value) in values)
            {
                form[name] = value;
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, page) { Content = new FormUrlEncodedContent(form) }, cookie);
        }

        private static string Attribute(string tag, string name)
        {
            Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// The response's headers, then its body.
        /// </summary>
        private static string Send(HttpRequestMessage request, string cookie)
        {
            request.Headers.TryAddWithoutValidation("Cookie", cookie);
            HttpResponseMessage response = Client.Send(request);
            return response.Headers + response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Runs SQL on the test database and returns what sqlite3 prints.
        /// </summary>
        public static string Sql(string sql)
        {
            ProcessStartInfo start = new ProcessStartInfo("sqlite3", new[] { Environment.GetEnvironmentVariable("EVRETIX_DB"), sql }) { RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }
    }
}
