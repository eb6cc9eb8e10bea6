using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Publishing;

namespace Scms.Lib.Common
{
    /// <summary>
    /// A page layout of the master page gallery.
    /// </summary>
    public class ScmsLayoutPage
    {
        internal ScmsLayoutPage(PageLayout layout)
        {
            Layout = layout;
        }

        internal PageLayout Layout { get; private set; }
        public int ID { get { return Layout.ListItem.ID; } }
        public string AssociatedDisplayName { get { return Layout.Title; } }
        public string PreviewImageUrl { get { return Layout.PreviewImageUrl; } }
        public string Comments { get { return Layout.Description; } }
    }

    /// <summary>
    /// The page layouts that a web may create pages on.
    /// </summary>
    public class ScmsLayoutPageCollection
    {
        private readonly SPWeb _web;

        public ScmsLayoutPageCollection(SPWeb web)
        {
            _web = web;
            ScmsLayoutPageLibrary = new List<ScmsLayoutPage>();
        }

        /// <summary>
        /// The layouts that GetAvailablePageLayouts returned, in the same order.
        /// </summary>
        public List<ScmsLayoutPage> ScmsLayoutPageLibrary { get; private set; }

        public List<ScmsLayoutPage> GetAvailablePageLayouts()
        {
            ScmsLayoutPageLibrary = PublishingWeb.GetPublishingWeb(_web).GetAvailablePageLayouts().Select(l => new ScmsLayoutPage(l)).ToList();
            return ScmsLayoutPageLibrary;
        }

        public ScmsLayoutPage GetLayoutPageById(int id)
        {
            return GetAvailablePageLayouts().First(l => l.ID == id);
        }
    }

    /// <summary>
    /// A page of the Pages library.
    /// </summary>
    public class ScmsPublishingPage
    {
        public string Title { get; internal set; }
        public string Url { get; internal set; }
        public long FileSize { get; internal set; }
    }

    /// <summary>
    /// The pages of a web's Pages library.
    /// </summary>
    public class ScmsPublishingPageCollection
    {
        private readonly PublishingWeb _publishingWeb;

        public ScmsPublishingPageCollection(SPWeb web)
        {
            _publishingWeb = PublishingWeb.GetPublishingWeb(web);
        }

        public List<ScmsPublishingPage> Items
        {
            get
            {
                return _publishingWeb.PagesList.Items.Select(i => new ScmsPublishingPage { Title = i.Title, Url = i.Url, FileSize = i.File.Length }).ToList();
            }
        }

        /// <summary>
        /// Adds the page urlName.aspx on the given layout, with its title and description.
        /// </summary>
        public void Add(string urlName, string title, string description, ScmsLayoutPage layoutPage)
        {
            PublishingPage page = _publishingWeb.GetPublishingPages().Add(urlName + ".aspx", layoutPage.Layout);
            page.Title = title;
            page.Description = description;
            page.Update();
        }
    }
}
