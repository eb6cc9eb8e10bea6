/*
 * Layout page on BasicLayoutPage; its load handler is empty and its error override only calls the
 * base.
 */
using Scms.Lib.Pages;
using System;

namespace Scms.Deployment.Template.Features.ScmsLayout.PageLayouts
{
    public partial class SubLevelContentPage : BasicLayoutPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected override void OnError(EventArgs e)
        {
            base.OnError(e);
        }
    }
}
