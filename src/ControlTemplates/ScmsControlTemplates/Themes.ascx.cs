/*
 * Lists the theme folders under the application's App_Themes directory in a select list and shows
 * a thumbnail preview as the choice changes in the browser. Page_Load scans the folders on every
 * request, building a list of ThemeEntry items and a comma-separated JavaScript list of thumbnail
 * URLs in the same loop, so both share one order. The select list is bound only on the first
 * request, preselecting a theme given through SelectedTheme. OnPreRender registers a change
 * handler, an init function queued to run on body load, and the PreviewImageUrlArray that both
 * read at the selected option's index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    /// <summary>
    /// Name and thumbnail path of one theme folder; the list binds to these properties by name, so
    /// they must match DataValueField and DataTextField.
    /// </summary>
    [Serializable]
    public struct ThemeEntry
    {
        private string _name;
        private string _thumbnail;

        public string Name { get { return _name; } set { _name = value; } }
        public string Thumbnail { get { return _thumbnail; } set { _thumbnail = value; } }
    }
    public partial class Themes : System.Web.UI.UserControl
    {
        StringBuilder _previewImageUrlArray = new StringBuilder();
        /// <summary>
        /// Theme to preselect; read only on the first request, so it has to be set before Page_Load
        /// runs.
        /// </summary>
        string _themeName = string.Empty;

        /// <summary>
        /// The getter reads the list's current option while the setter only stores a name for
        /// preselection, so get does not return a value just set until binding has matched it.
        /// </summary>
        public string SelectedTheme
        {
            get
            {
                return lbxThemes.Items[lbxThemes.SelectedIndex].Value;
            }
            set
            {
                _themeName = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            List<ThemeEntry> themes = new List<ThemeEntry>();

            string strComma = string.Empty;

            // The list binding and the script array both follow the order in which the folders are
            // returned here, so index n of each refers to the same theme.
            foreach (string folder in Directory.GetDirectories(Server.MapPath("~/App_Themes")))
            {
                ThemeEntry item = new ThemeEntry();
                item.Name = Path.GetFileName(folder);
                item.Thumbnail = "~/Images/thumbnail_notavailable.jpg";
                // A folder without thumbnail.jpg gets a placeholder image so every theme still
                // adds exactly one array entry.
                if (File.Exists(folder + "/thumbnail.jpg"))
                {
                    // The server-side path is app-relative (~) while the script entry is
                    // site-root-relative, since the browser cannot resolve ~.
                    item.Thumbnail = string.Format("~/App_Themes/{0}/thumbnail.jpg", item.Name);
                    _previewImageUrlArray.AppendFormat("{0}'/App_Themes/{1}/thumbnail.jpg'", strComma, item.Name);
                }
                else
                    _previewImageUrlArray.AppendFormat("{0}'/App_Themes/thumbnail_notavailable.jpg'", strComma);

                strComma = ",";
                themes.Add(item);
            }


            // The folder scan above runs on each request because the script array is not kept
            // between requests; only the binding is limited to the first one.
            if (!IsPostBack)
            {
                lbxThemes.DataSource = themes;
                lbxThemes.DataValueField = "Name";
                lbxThemes.DataTextField = "Name";
                lbxThemes.DataBind();

                if (!string.IsNullOrEmpty(_themeName))
                {
                    // A name that matches no option leaves the default selection in place.
                    ListItem item = lbxThemes.Items.FindByValue(_themeName);
                    if (item != null)
                    {
                        lbxThemes.SelectedIndex = lbxThemes.Items.IndexOf(item);
                    }
                }
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptManager ClientScript = Page.ClientScript;

            if (!ClientScript.IsClientScriptBlockRegistered(this.GetType(), "OnThemeChange"))
            {
                StringBuilder script = new StringBuilder();
                script.Append("\nfunction OnThemeChange()");
                script.Append("\n{");
                // The change handler shows the thumbnail stored at the option's selected index.
                script.Append("\n\t var selectedValue = document.getElementById('" + lbxThemes.ClientID + "').selectedIndex;");
                script.Append("\n\t var descriptionElement = document.getElementById('txtPageDescription')");
                script.Append("\n\t var imgPreviewImage = document.getElementById('" + imgPreviewImage.ClientID + "');");
                script.Append("\n\t imgPreviewImage.src = PreviewImageUrlArray[selectedValue];");
                script.Append("\n\t ");
                script.Append("\n}");
                ClientScript.RegisterClientScriptBlock(this.GetType(), "OnThemeChange", script.ToString(), true);
            }

            if (!ClientScript.IsClientScriptBlockRegistered(this.GetType(), "SetInitValues"))
            {
                StringBuilder script = new StringBuilder();
                script.Append("\nfunction SetInitValues()");
                script.Append("\n{");
                script.Append("\n\t var selector = document.getElementById('" + lbxThemes.ClientID + "');");
                script.Append("\n\t\t var imgPreviewImage = document.getElementById('" + imgPreviewImage.ClientID + "');");
                // The init keeps an existing selection: when none is set (-1) it selects the first
                // option and its thumbnail, otherwise it shows the thumbnail for the selected
                // index.
                script.Append("\n\t var index = document.getElementById('" + lbxThemes.ClientID + "').selectedIndex;");
                script.Append("\n\t if (selector.size > 0){");
                script.Append("\n\t if (index == -1)");
                script.Append("\n\t {");
                script.Append("\n\t\t var descriptionElement = document.getElementById('txtPageDescription')");
                script.Append("\n\t\t selector.selectedIndex = 0;");
                script.Append("\n\t\t imgPreviewImage.src = PreviewImageUrlArray[0];");
                script.Append("\n\t} else");
                script.Append("\n\t{");
                script.Append("\n\t\t imgPreviewImage.src = PreviewImageUrlArray[index];");
                script.Append("\n\t}}");
                script.Append("\n}");

                ClientScript.RegisterClientScriptBlock(this.GetType(), "SetInitValues", script.ToString(), true);
            }

            if (!ClientScript.IsClientScriptBlockRegistered(this.GetType(), "Call_SetInitValues"))
            {
                // SharePoint calls the functions named in _spBodyOnLoadFunctionNames once the body
                // has loaded, so SetInitValues runs after the elements exist.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "Call_SetInitValues", "_spBodyOnLoadFunctionNames.push('SetInitValues');", true);
            }

            // RegisterArrayDeclaration writes the comma list as the arguments of a new Array,
            // which is why each entry is already a quoted literal.
            ClientScript.RegisterArrayDeclaration("PreviewImageUrlArray", _previewImageUrlArray.ToString());
            
            base.OnPreRender(e);
        }
    }
}
