/*
 * Creates a publishing page in the current web from a layout the user picks, using the title,
 * description and URL name typed into the form. The click handler checks the form digest and reads
 * the layout Id from the picker control. It resolves that Id to a ScmsLayoutPage, adds the page
 * through ScmsPublishingPageCollection, and leaves through CancelButtonClick. The page requires
 * the AddListItems permission.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.WebPartPages;
using Scms.Lib.Common;
using Scms.Lib.Pages;
using Scms.Lib;
using Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates;
using Scms.Lib.WebControls;

namespace Scms.Deployment.Template.Layouts.Scms
{
    public partial class CreatePage : AdminPage
    {
        /// <summary>
        /// When the designer field is null, the text box is looked up by id with
        /// Utils.FindControlRecursive and kept in the field; the value comes back trimmed.
        /// Description and UrlName follow the same pattern.
        /// </summary>
        internal string Title { get { if (txtTitleTextBox == null) txtTitleTextBox = (TextBox)Utils.FindControlRecursive(this, "txtTitleTextBox"); return txtTitleTextBox.Text.Trim(); } }
        internal string Description { get { if (txtDescriptionTextBox == null) txtDescriptionTextBox = (TextBox)Utils.FindControlRecursive(this, "txtDescriptionTextBox"); return txtDescriptionTextBox.Text.Trim(); } }
        internal string UrlName { get { if (txtUrlNameTextBox == null) txtUrlNameTextBox = (TextBox)Utils.FindControlRecursive(this, "txtUrlNameTextBox"); return txtUrlNameTextBox.Text.Trim(); } }

        protected override SPBasePermissions RightsRequired { get { return SPBasePermissions.AddListItems; } }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ButtonCreatePage_Click(object sender, EventArgs e)
        {
            // Throws unless the request is a postback carrying a valid form digest, so no page is
            // created otherwise.
            if (!SPUtility.ValidateFormDigest() ||
                Page.IsPostBack == false)
            {
                throw new System.Security.SecurityException("System error: no valid form.");
            }

            PageLayoutTemplatePicker ucPageLayoutTemplatePicker = (PageLayoutTemplatePicker)Utils.FindControlRecursive(this, "ucPageLayoutTemplatePicker");

            // The picker yields the Id of the chosen layout, which GetLayoutPageById turns into
            // the layout page passed to Add.
            int selectedItemId = ucPageLayoutTemplatePicker.SelectedItemId;

            //Instantiate page layout collection
            ScmsLayoutPageCollection layoutPageCollection = new ScmsLayoutPageCollection(SPContext.Current.Web);

            //Get the pagelayout, that the user has selected. Note we need the PageLayout Id.
            ScmsLayoutPage selectedLayoutPage = layoutPageCollection.GetLayoutPageById(selectedItemId);

            //Create new publishing page object from our new ScmsPublishingPageCollection
            ScmsPublishingPageCollection pageCollection = new
                                                          ScmsPublishingPageCollection(SPContext.Current.Web);

            //Add a new page by the selected page layout to the current content map folder
            pageCollection.Add(UrlName, this.Title, this.Description, selectedLayoutPage);

            //Return to caller
            CancelButtonClick(sender, e);
        }
    }
}
