using System.Configuration;

namespace EvreTix.Components
{
    /// <summary>
    /// The site's settings, read from the appSettings of web.config.
    /// </summary>
    public static class SiteConfig
    {
        public static SiteInfo SiteInfo
        {
            get { return new SiteInfo(); }
        }
    }

    public class SiteInfo
    {
        public string SiteName
        {
            get { return ConfigurationManager.AppSettings["SiteName"]; }
        }
    }
}
