using System;
using System.Web;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class TemplatePicker : global::Microsoft.SharePoint.WebControls.TemplatePicker
    {
        /// <summary>
        /// The name of the chosen web template.
        /// </summary>
        public string SelectedWebTemplate
        {
            // This returns the template Name, not the Title shown, because Name is bound as the
            // value field.
            get { return lbxWebTemplates.SelectedValue; }
        }

        /// <summary>
        /// The web templates that the site offers are listed on the first request, the first one chosen.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lbxWebTemplates.DataSource = SPContext.Current.Web.GetAvailableWebTemplates(SPContext.Current.Web.Language);
                lbxWebTemplates.DataTextField = "Title";
                lbxWebTemplates.DataValueField = "Name";
                lbxWebTemplates.DataBind();
                // The first template is preselected on the first request, so SelectedWebTemplate
                // has a value without any user action.
                lbxWebTemplates.SelectedIndex = 0;
            }
        }
    }
}
