using System.Web;
using System.Xml;

namespace EvreTix.Common
{
    public static class function
    {
        /// <summary>
        /// Writes the message and ends the response.
        /// </summary>
        public static void WriteErrMsg(string message)
        {
            HttpContext.Current.Response.Write(message);
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// The inner text of the node of that name in the list; empty when there is none.
        /// </summary>
        public static string GetXmlNode(XmlNodeList nodes, string name)
        {
            foreach (XmlNode node in nodes)
            {
                if (node.Name == name)
                {
                    return node.InnerText;
                }
            }
            return "";
        }

        public static string HtmlEncode(string text)
        {
            return text == null ? "" : HttpUtility.HtmlEncode(text);
        }
    }
}
