/*
 * Layout page on BasicLayoutPage whose load handler adds nothing.
 */
using Scms.Lib.Pages;
using System;

namespace Scms.Deployment.Template.Features.ScmsLayout.PageLayouts
{
    public partial class TopLevelContentPage : BasicLayoutPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
