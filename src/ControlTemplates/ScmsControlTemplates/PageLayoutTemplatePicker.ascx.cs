/*
 * Shows the page layouts available to the current web in a select list and, as the choice changes
 * in the browser, shows a description and preview image for the chosen layout. Page_Load binds the
 * list on the first request only, then on every request builds two comma-separated lists of
 * JavaScript string literals from the layout library. OnPreRender registers a change handler, an
 * init function queued to run on body load, and the two arrays, which both client functions index
 * by the select list's selected index.
 */
using System;
using System.Web.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Publishing;
using System.Collections.Generic;
using System.Text;
using Scms.Lib.BasicControls;
using Scms.Lib.Common;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class PageLayoutTemplatePicker : BasicAdminControl
    {
        /// <summary>
        /// Comma-separated, single-quoted JavaScript literals of encoded layout comments, rebuilt
        /// on each request and emitted as DescriptionArray.
        /// </summary>
        private string _descriptionArray = string.Empty;
        /// <summary>
        /// Same form as the description list but holding preview image URLs, emitted as
        /// PreviewImageUrlArray.
        /// </summary>
        private string _previewImageUrlArray = string.Empty;

        /// <summary>
        /// Returns the selected item id
        /// </summary>
        public int SelectedItemId
        {
            get
            {
                // Option values are the layout IDs bound in Page_Load, so parsing the selected
                // option's value yields the chosen layout's ID.
                return int.Parse(this.lbxWebTemplate.Items[this.lbxWebTemplate.SelectedIndex].Value);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The collection is built on every request because the script arrays are plain fields,
            // not kept between requests, and must be rebuilt for each render.
            var layoutPageCollection = new ScmsLayoutPageCollection(SPContext.Current.Web);

            // Binding only on the first request lets the posted-back list keep the user's choice.
            if (!this.IsPostBack)
            {
                this.lbxWebTemplate.DataSource = layoutPageCollection.GetAvailablePageLayouts();
                this.lbxWebTemplate.DataValueField = "ID";
                this.lbxWebTemplate.DataTextField = "AssociatedDisplayName";
                this.lbxWebTemplate.DataBind();
            }

            // Runs on postbacks too, since OnPreRender emits the arrays on every render.
            FillupJavascriptArrays(layoutPageCollection.ScmsLayoutPageLibrary);
        }

        private void FillupJavascriptArrays(List<ScmsLayoutPage> scmsLayoutPageLibrary)
        {
            string strComma = string.Empty;

            foreach (var layoutPage in scmsLayoutPageLibrary)
            {
                // Null URLs become empty literals so every layout still adds exactly one entry to
                // each array.
                string previewImageUrl = SPHttpUtility.EcmaScriptStringLiteralEncode(layoutPage.PreviewImageUrl ?? string.Empty);
                // Comments are HTML-encoded first because the client script assigns them to
                // innerHTML, then escaped to sit inside a single-quoted JavaScript string.
                string description = SPHttpUtility.EcmaScriptStringLiteralEncode(SPHttpUtility.HtmlEncode(layoutPage.Comments ?? string.Empty) ?? string.Empty);
                // For example, URLs a and b give 'a','b': the separator is empty before the first
                // entry and a comma before each later one.
                this._previewImageUrlArray = String.Format("{0}{1}'{2}'", this._previewImageUrlArray, strComma, previewImageUrl);
                this._descriptionArray = string.Format("{0}{1}'{2}'", this._descriptionArray, strComma, description);
                strComma = ",";
            }
        }

        /// <summary>
        /// Each block is registered under a fixed key and this control's type, so it is emitted
        /// once per page.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptManager ClientScript = Page.ClientScript;

            if (!ClientScript.IsClientScriptBlockRegistered(this.GetType(), "OnWebTemplateChange"))
            {
                StringBuilder script = new StringBuilder();
                script.Append("\nfunction OnWebTemplateChange()");
                script.Append("\n{");
                // The change handler reads both arrays at the option's selected index, so array
                // entry n is what shows for option n.
                script.Append("\n\t var selectedValue = document.getElementById('" + lbxWebTemplate.ClientID + "').selectedIndex;");
                script.Append("\n\t var descriptionElement = document.getElementById('txtPageDescription')");
                script.Append("\n\t var imgPreviewImage = document.getElementById('" + imgPreviewImage.ClientID + "');");
                script.Append("\n\t descriptionElement.innerHTML = DescriptionArray[selectedValue];");
                script.Append("\n\t imgPreviewImage.src = PreviewImageUrlArray[selectedValue];");
                script.Append("\n\t ");
                script.Append("\n}");
                ClientScript.RegisterClientScriptBlock(this.GetType(), "OnWebTemplateChange", script.ToString(), true);
            }

            if (!ClientScript.IsClientScriptBlockRegistered(this.GetType(), "SetInitValues"))
            {
                StringBuilder script = new StringBuilder();
                script.Append("\nfunction SetInitValues()");
                script.Append("\n{");

                script.Append("\n\t var selector = document.getElementById('" + lbxWebTemplate.ClientID + "');");
                script.Append("\n\t if (selector.size > 0)");
                script.Append("\n\t {");

                script.Append("\n\t\t var descriptionElement = document.getElementById('txtPageDescription')");
                script.Append("\n\t\t var imgPreviewImage = document.getElementById('" + imgPreviewImage.ClientID + "');");

                // The init forces the first option and the first array entries on every load, so a
                // selection restored by a postback is replaced on the client.
                script.Append("\n\t\t selector.selectedIndex = 0;");
                script.Append("\n\t\t descriptionElement.innerHTML = DescriptionArray[0];");
                script.Append("\n\t\t imgPreviewImage.src = PreviewImageUrlArray[0];");
                script.Append("\n\t} ");
                script.Append("\n}");

                ClientScript.RegisterClientScriptBlock(this.GetType(), "SetInitValues", script.ToString(), true);
            }

            if (!ClientScript.IsClientScriptBlockRegistered(this.GetType(), "Call_SetInitValues"))
            {
                // SharePoint calls the functions named in _spBodyOnLoadFunctionNames once the body
                // has loaded, so SetInitValues runs after the list and image elements exist.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "Call_SetInitValues", "_spBodyOnLoadFunctionNames.push('SetInitValues');", true);
            }

            // RegisterArrayDeclaration writes the comma list as the arguments of a new Array,
            // which is why each entry is already a quoted literal.
            ClientScript.RegisterArrayDeclaration("PreviewImageUrlArray", this._previewImageUrlArray);
            ClientScript.RegisterArrayDeclaration("DescriptionArray", this._descriptionArray);
            base.OnPreRender(e);
        }
    }
}
