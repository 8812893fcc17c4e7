using System.Configuration;

namespace IS.GTNExpert.UI.Common
{
    /// <summary>The client's settings (appSettings).</summary>
    public static class ClientOptionManager
    {
        /// <summary>Which print templates are used ("1" by default).</summary>
        public static string TemplatesType
        {
            get { return ConfigurationManager.AppSettings["TemplatesType"] ?? "1"; }
        }

        /// <summary>Addresses are printed without commas.</summary>
        public static bool RemoveCommas
        {
            get
            {
                bool value;
                return bool.TryParse(ConfigurationManager.AppSettings["RemoveCommas"], out value) && value;
            }
        }
    }
}
