using Microsoft.SharePoint;

namespace Scms.Lib.WebTemplates
{
    public static class WebTemplatesHelper
    {
        private const string ThemeKey = "scms_theme";

        /// <summary>
        /// The web's own theme, else the nearest parent's; empty where none has one.
        /// </summary>
        public static string GetInheritedWebTheme(SPWeb web)
        {
            for (; web != null; web = web.ParentWeb)
            {
                string theme = web.AllProperties[ThemeKey] as string;
                if (!string.IsNullOrEmpty(theme))
                    return theme;
            }
            return string.Empty;
        }

        /// <summary>
        /// Stores the theme for the web and, when asked, for every subsite below it.
        /// </summary>
        public static void SetWebTheme(string theme, SPWeb web, bool overwriteAllSubsites)
        {
            web.AllProperties[ThemeKey] = theme;
            web.Update();
            if (overwriteAllSubsites)
            {
                foreach (SPWeb subweb in web.Webs)
                    SetWebTheme(theme, subweb, true);
            }
        }
    }
}
