/*
 * Backs a user control that holds a site actions menu; loading adds no logic.
 */
using System;
using Microsoft.SharePoint;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
	public partial class ActionMenu : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
		}
	}
}
