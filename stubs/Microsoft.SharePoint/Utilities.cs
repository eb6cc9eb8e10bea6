// Stands in for SharePoint: the utilities that the project calls.
using System.Collections.Generic;
using System.Web;

namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        internal static readonly HashSet<string> IssuedDigests = new HashSet<string>();

        /// <summary>True only for a post that carries a digest that a FormDigest control issued.</summary>
        public static bool ValidateFormDigest()
        {
            string digest = HttpContext.Current.Request.Form["__REQUESTDIGEST"];
            lock (IssuedDigests) return digest != null && IssuedDigests.Contains(digest);
        }
    }

    public static class SPHttpUtility
    {
        public static string HtmlEncode(string value) => HttpUtility.HtmlEncode(value);
        public static string EcmaScriptStringLiteralEncode(string value) => HttpUtility.JavaScriptStringEncode(value);
    }
}
