using System.Web.UI;

namespace Scms.Lib
{
    public static class Utils
    {
        /// <summary>
        /// Returns the first control with the given ID anywhere below the given control, else null.
        /// </summary>
        public static Control FindControlRecursive(Control root, string id)
        {
            foreach (Control child in root.Controls)
            {
                if (child.ID == id)
                    return child;
                Control found = FindControlRecursive(child, id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
