// Stands in for SharePoint: the host's request pipeline. It names the request's user (the HTTP
// Basic user name, no password check; none named means the owner), finds the web that the URL
// names, and serves <web url>/_layouts/..., <web url>/Pages/<page>.aspx (through its page layout),
// <web url>/Pages/Forms/EditForm.aspx?ID=<item ID> (the item form) and <web url>/ (the root
// page) for the root web and for subsites alike.
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Microsoft.SharePoint.ApplicationRuntime
{
    public class SPRequestModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => Route(((HttpApplication)sender).Context);
            // A form posts back to the URL that the browser asked for, not to the rewritten one.
            application.PreRequestHandlerExecute += (sender, e) =>
            {
                HttpContext context = ((HttpApplication)sender).Context;
                if (context.Handler is Page page)
                    page.PreRender += delegate { page.Form?.Attributes.Add("action", context.Request.RawUrl); };
            };
        }

        public void Dispose() { }

        static void Route(HttpContext context)
        {
            HttpRequest request = context.Request;
            string name = "owner", authorization = request.Headers["Authorization"];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                name = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(':')[0];
            SPSite site = SPSite.Current;
            context.Items["SPUser"] = site.Users.FirstOrDefault(u => u.LoginName.Equals(name, StringComparison.OrdinalIgnoreCase));

            SPWeb web = site.FindWeb(request.Path);
            string rest = request.Path.Substring(web.ServerRelativeUrl.TrimEnd('/').Length), target = null;
            SPListItem page = null;
            if (rest.Length <= 1)
                target = "/default.aspx";
            else if (rest.Equals("/Pages/Forms/EditForm.aspx", StringComparison.OrdinalIgnoreCase))
            {
                page = web.Lists["Pages"].GetItemById(int.Parse(request.QueryString["ID"]));
                target = "/_layouts/EditForm.aspx";
            }
            else if (rest.StartsWith("/Pages/", StringComparison.OrdinalIgnoreCase))
            {
                page = web.Lists["Pages"].Items.FirstOrDefault(i => i.Name.Equals(rest.Substring(7), StringComparison.OrdinalIgnoreCase));
                target = page?["PublishingPageLayout"] as string;
            }
            else if (web.ParentWeb != null)
                target = rest;
            context.Items[typeof(SPContext)] = new SPContext(web, page);
            if (target != null)
                context.RewritePath(target, "", request.QueryString.ToString(), false);
        }
    }
}
