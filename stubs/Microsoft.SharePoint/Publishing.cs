// Stands in for SharePoint: the publishing parts that the project calls, on the in-memory site.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.Navigation;

namespace Microsoft.SharePoint.Publishing
{
    public class PublishingWeb
    {
        PublishingWeb(SPWeb web) { Web = web; }
        public static PublishingWeb GetPublishingWeb(SPWeb web) => new PublishingWeb(web);
        public SPWeb Web { get; }
        public SPList PagesList => Web.Lists["Pages"];

        /// <summary>The page layouts of the site's master page gallery.</summary>
        public PageLayout[] GetAvailablePageLayouts() =>
            Web.Site.RootWeb.Lists["Master Page Gallery"].Items.Where(i => i.Name.EndsWith(".aspx")).Select(i => new PageLayout(i)).ToArray();

        public PublishingPageCollection GetPublishingPages() => new PublishingPageCollection(this);
    }

    public class PageLayout
    {
        internal PageLayout(SPListItem item) { ListItem = item; }
        public SPListItem ListItem { get; }
        public string Title => ListItem.Title;
        public string Description => ListItem["MasterPageDescription"] as string;
        public string PreviewImageUrl => ListItem["PublishingPreviewImage"] as string;
        public string ServerRelativeUrl => ListItem.Url;
    }

    public class PublishingPageCollection
    {
        readonly PublishingWeb web;
        internal PublishingPageCollection(PublishingWeb web) { this.web = web; }

        public PublishingPage Add(string name, PageLayout layout)
        {
            SPListItem item = web.PagesList.AddItem(name, web.Web.CurrentUser?.Name);
            item["PublishingPageLayout"] = layout.ServerRelativeUrl;
            return new PublishingPage(item);
        }
    }

    public class PublishingPage
    {
        internal PublishingPage(SPListItem item) { ListItem = item; }
        public SPListItem ListItem { get; }
        public string Title { get => ListItem.Title; set => ListItem["Title"] = value; }
        public string Description { get => ListItem["Comments"] as string; set => ListItem["Comments"] = value; }
        public void Update() => ListItem.Update();
    }

    /// <summary>The base of page layouts: a page of the Pages library shown through the content master page.</summary>
    public class PublishingLayoutPage : System.Web.UI.Page
    {
        protected override void OnPreInit(EventArgs e)
        {
            // This stub always uses one fixed master page, whereas SharePoint's
            // PublishingLayoutPage takes the web's custom master page URL.
            MasterPageFile = "~/_catalogs/masterpage/default.master";
            base.OnPreInit(e);
        }
    }
}

namespace Microsoft.SharePoint.Publishing.Navigation
{
    /// <summary>
    /// The site map of the site: the breadcrumb from the site to the current page, and each web's
    /// visible current navigation nodes, which it keeps cached until they are flushed.
    /// </summary>
    public class PortalSiteMapProvider : SiteMapProvider
    {
        readonly Dictionary<string, SiteMapNodeCollection> navigation = new Dictionary<string, SiteMapNodeCollection>();

        public void FlushAll() { lock (navigation) navigation.Clear(); }

        public override SiteMapNodeCollection GetChildNodes(SiteMapNode node)
        {
            lock (navigation)
            {
                if (!navigation.TryGetValue(node.Key, out SiteMapNodeCollection children))
                {
                    SPWeb web = SPContext.Current.Site.AllWebs.First(w => w.ServerRelativeUrl == node.Key);
                    navigation[node.Key] = children = new SiteMapNodeCollection();
                    foreach (SPNavigationNode item in web.Navigation.QuickLaunch.Where(n => n.IsVisible))
                        children.Add(new SiteMapNode(this, item.Id.ToString(), item.Url, item.Title));
                }
                return children;
            }
        }

        public override SiteMapNode FindSiteMapNode(string rawUrl)
        {
            SPContext context = SPContext.Current;
            SiteMapNode node = WebNode(context.Web);
            if (context.ListItem == null) return node;
            return new SiteMapNode(this, context.ListItem.Url, context.ListItem.Url, context.ListItem.Title) { ParentNode = node };
        }

        SiteMapNode WebNode(SPWeb web) =>
            new SiteMapNode(this, web.ServerRelativeUrl, web.ServerRelativeUrl, web.Title) { ParentNode = web.ParentWeb == null ? null : WebNode(web.ParentWeb) };

        /// <summary>
        /// Gives null for every node in this stub, whereas a site map provider normally returns the
        /// node's parent. Here, parents exist only as the ParentNode values set when nodes are
        /// built.
        /// </summary>
        public override SiteMapNode GetParentNode(SiteMapNode node) => null;

        protected override SiteMapNode GetRootNodeCore() => WebNode(SPContext.Current.Site.RootWeb);
    }
}
