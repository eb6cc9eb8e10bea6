// Stands in for SharePoint: the in-memory site collection that this host keeps for the life of the
// web application, seeded at first use, with its webs, users, lists, items and files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Linq;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.WebControls;

namespace Microsoft.SharePoint
{
    [Flags]
    public enum SPBasePermissions : ulong
    {
        EmptyMask = 0, ViewListItems = 0x1, AddListItems = 0x2, EditListItems = 0x4, ManageLists = 0x800,
        ViewPages = 0x20000, AddAndCustomizePages = 0x40000, ManageWeb = 0x40000000, FullMask = 0x7FFFFFFFFFFFFFFF
    }

    public enum SPFileLevel { Published = 1, Draft = 2 }

    public class SPUser
    {
        internal SPUser(string loginName, string name, bool isSiteAdmin, SPBasePermissions rights)
        {
            LoginName = loginName; Name = name; IsSiteAdmin = isSiteAdmin; Rights = rights;
        }
        public string LoginName { get; }
        public string Name { get; }
        public bool IsSiteAdmin { get; }
        internal SPBasePermissions Rights { get; }
    }

    public class SPWebTemplate
    {
        internal SPWebTemplate(string name, string title, string description) { Name = name; Title = title; Description = description; }
        public string Name { get; }
        public string Title { get; }
        public string Description { get; }
    }

    public class SPContentType
    {
        internal SPContentType(string id, string name, string group) { Id = id; Name = name; Group = group; }
        public string Id { get; }
        public string Name { get; }
        public string Group { get; }
    }

    public class SPSite
    {
        static SPSite current;
        internal static SPSite Current { get { lock (typeof(SPSite)) return current ?? (current = new SPSite()); } }

        internal readonly List<SPUser> Users = new List<SPUser>
        {
            new SPUser("owner", "Site Owner", true, SPBasePermissions.FullMask),
            new SPUser("editor", "Site Editor", false, SPBasePermissions.ViewPages | SPBasePermissions.ViewListItems |
                SPBasePermissions.AddListItems | SPBasePermissions.EditListItems | SPBasePermissions.AddAndCustomizePages),
            new SPUser("reader", "Site Reader", false, SPBasePermissions.ViewPages | SPBasePermissions.ViewListItems),
        };
        internal readonly List<SPWebTemplate> WebTemplates = new List<SPWebTemplate>
        {
            new SPWebTemplate("BLANKINTERNET#0", "Publishing Site", "A site for publishing web pages."),
            new SPWebTemplate("STS#0", "Team Site", "A site for a team to share information."),
            new SPWebTemplate("BLOG#0", "Blog", "A site for posts and comments."),
        };
        internal readonly List<SPContentType> ContentTypes = new List<SPContentType>
        {
            new SPContentType("0x01", "Item", "List Content Types"),
            new SPContentType("0x0104", "Announcement", "List Content Types"),
            new SPContentType("0x0101", "Document", "Document Content Types"),
            new SPContentType("0x010100C568DB52D9D0A14D9B2FDCC96666E9F2007948130EC3DB064584E219954237AF39", "Page", "Publishing Content Types"),
            new SPContentType("0x010100C568DB52D9D0A14D9B2FDCC96666E9F2007948130EC3DB064584E219954237AF3900242457EFB8B24247815D688C526CD44D", "Article Page", "Page Layout Content Types"),
        };
        internal readonly List<KeyValuePair<string, string>> DelegateControls = new List<KeyValuePair<string, string>>();

        SPSite()
        {
            RootWeb = new SPWeb(this, null, "", "Scms", "The Scms site.", "BLANKINTERNET#0");
            RootWeb.Lists["Master Page Gallery"] = new SPList(RootWeb, "_catalogs/masterpage");
            string features = HttpRuntime.AppDomainAppPath + "App_Data/Features";
            if (Directory.Exists(features))
                foreach (string manifest in Directory.GetFiles(features, "Elements.xml", SearchOption.AllDirectories))
                    ActivateFeature(XDocument.Load(manifest).Root);
            RootWeb.Provision("TopLevelContentPage.aspx");
            RootWeb.Webs.Add("news", "News", "The news of the site.", 1033, "BLANKINTERNET#0", false, false);
            RootWeb.Navigation.QuickLaunch.AddAsLast(new SPNavigationNode("Example link", "http://www.example.org/") { NodeType = "WebAncestor" });
        }

        // Does what activating a feature does: its modules' files go into their libraries, its
        // controls are registered for their delegate control IDs.
        void ActivateFeature(XElement elements)
        {
            foreach (XElement element in elements.Elements())
            {
                if (element.Name.LocalName == "Control")
                    DelegateControls.Add(new KeyValuePair<string, string>((string)element.Attribute("Id"), (string)element.Attribute("ControlSrc")));
                SPList list = RootWeb.Lists.Values.FirstOrDefault(l => l.Url == (string)element.Attribute("Url"));
                if (element.Name.LocalName != "Module" || list == null) continue;
                foreach (XElement file in element.Elements().Where(e => e.Name.LocalName == "File"))
                {
                    SPListItem item = list.AddItem((string)file.Attribute("Url"), "System Account");
                    foreach (XElement property in file.Elements())
                        item[(string)property.Attribute("Name")] = ((string)property.Attribute("Value")).Replace("~SiteCollection/", "/");
                }
            }
        }

        public SPWeb RootWeb { get; }

        internal IEnumerable<SPWeb> AllWebs => new[] { RootWeb }.Concat(RootWeb.Webs.SelectMany(w => w.AllWebsBelow));

        internal SPWeb FindWeb(string path) =>
            AllWebs.Where(w => w == RootWeb || path.Equals(w.ServerRelativeUrl, StringComparison.OrdinalIgnoreCase) ||
                               path.StartsWith(w.ServerRelativeUrl + "/", StringComparison.OrdinalIgnoreCase))
                   .OrderByDescending(w => w.ServerRelativeUrl.Length).First();
    }

    public class SPWeb
    {
        internal string welcomePage;

        internal SPWeb(SPSite site, SPWeb parent, string name, string title, string description, string template)
        {
            Site = site; ParentWeb = parent; Name = name; Title = title; Description = description; WebTemplate = template;
            Webs = new SPWebCollection(this);
            Navigation = new SPNavigation(this);
            Lists["Pages"] = new SPList(this, "Pages");
        }

        // A new web gets a welcome page on the given layout and its navigation.
        internal void Provision(string layout)
        {
            SPListItem page = Lists["Pages"].AddItem("default.aspx", "System Account");
            page["Title"] = Title;
            page["PublishingPageLayout"] = "/_catalogs/masterpage/" + layout;
            page["PublishingPageContent"] = "<p>Welcome to " + HttpUtility.HtmlEncode(Title) + ".</p>";
            welcomePage = "Pages/default.aspx";
            foreach (var node in new[] { new SPNavigationNode(Title, page.Url) { NodeType = "Page" }, new SPNavigationNode("Pages", Lists["Pages"].ServerRelativeUrl) { NodeType = "List" } })
                Navigation.QuickLaunch.AddAsLast(node);
        }

        internal IEnumerable<SPWeb> AllWebsBelow => new[] { this }.Concat(Webs.SelectMany(w => w.AllWebsBelow));

        public Guid ID { get; } = Guid.NewGuid();
        public string Name { get; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string WebTemplate { get; }
        public uint Language { get; internal set; } = 1033;
        public SPSite Site { get; }
        public SPWeb ParentWeb { get; }
        public SPWebCollection Webs { get; }
        public SPNavigation Navigation { get; }
        public Dictionary<string, SPList> Lists { get; } = new Dictionary<string, SPList>();
        public Hashtable AllProperties { get; } = new Hashtable();
        public SPFolder RootFolder => new SPFolder(this);
        public string ServerRelativeUrl => ParentWeb == null ? "/" : ParentWeb.ServerRelativeUrl.TrimEnd('/') + "/" + Name;
        /// <summary>
        /// This URL is server-relative in this stub, whereas SharePoint's SPWeb.Url is absolute,
        /// with scheme and host.
        /// </summary>
        public string Url => ServerRelativeUrl;
        public SPUser CurrentUser => HttpContext.Current?.Items["SPUser"] as SPUser;
        public List<SPContentType> AvailableContentTypes => Site.ContentTypes;

        public bool DoesUserHavePermissions(SPBasePermissions permissions) =>
            CurrentUser != null && (CurrentUser.Rights & permissions) == permissions;

        /// <summary>
        /// The language ID is ignored here, whereas SharePoint returns the templates for that
        /// language.
        /// </summary>
        public IList<SPWebTemplate> GetAvailableWebTemplates(uint lcid) => Site.WebTemplates;

        /// <summary>The in-memory web keeps each change at once: nothing is left to write.</summary>
        public void Update() { }
    }

    public class SPWebCollection : IEnumerable<SPWeb>
    {
        readonly SPWeb parent;
        readonly List<SPWeb> webs = new List<SPWeb>();
        internal SPWebCollection(SPWeb parent) { this.parent = parent; }

        public SPWeb Add(string strWebUrl, string strTitle, string strDescription, uint nLCID, string strWebTemplate, bool useUniquePermissions, bool bConvertIfThere)
        {
            if (parent.Site.AllWebs.Any(w => w.ServerRelativeUrl.Equals(parent.ServerRelativeUrl.TrimEnd('/') + "/" + strWebUrl, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A web with that URL already exists.");
            // useUniquePermissions and bConvertIfThere are ignored in this stub. In SharePoint,
            // the first breaks permission inheritance and the second turns an existing folder into
            // the web.
            SPWeb web = new SPWeb(parent.Site, parent, strWebUrl, strTitle, strDescription, strWebTemplate) { Language = nLCID };
            webs.Add(web);
            web.Provision("SubLevelContentPage.aspx");
            parent.Navigation.QuickLaunch.AddAsLast(new SPNavigationNode(strTitle, web.ServerRelativeUrl) { NodeType = "Web" });
            return web;
        }

        public IEnumerator<SPWeb> GetEnumerator() => webs.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SPFolder
    {
        readonly SPWeb web;
        internal SPFolder(SPWeb web) { this.web = web; }
        public string WelcomePage { get => web.welcomePage; set => web.welcomePage = value; }
        /// <summary>
        /// Does nothing in this stub, whereas SharePoint writes the folder's changes; the
        /// WelcomePage setter already stores the value on the web.
        /// </summary>
        public void Update() { }
    }

    public class SPList
    {
        int lastId;
        internal SPList(SPWeb web, string url) { ParentWeb = web; Url = url; }
        public SPWeb ParentWeb { get; }
        internal string Url { get; }
        public string ServerRelativeUrl => ParentWeb.ServerRelativeUrl.TrimEnd('/') + "/" + Url;
        public List<SPListItem> Items { get; } = new List<SPListItem>();

        /// <summary>
        /// An unknown ID throws InvalidOperationException here, whereas SharePoint throws
        /// ArgumentException.
        /// </summary>
        public SPListItem GetItemById(int id) => Items.First(i => i.ID == id);

        internal SPListItem AddItem(string name, string editor)
        {
            if (Items.Any(i => i.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A file named " + name + " already exists.");
            SPListItem item = new SPListItem(this, ++lastId, name);
            item["Editor"] = editor;
            Items.Add(item);
            return item;
        }
    }

    public class SPListItem
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        int uiVersion = 512;

        internal SPListItem(SPList list, int id, string name)
        {
            ParentList = list; ID = id; Name = name; values["Modified"] = DateTime.Now;
        }

        public SPList ParentList { get; }
        public int ID { get; }
        public string Name { get; }
        public string Title => this["Title"] as string;
        public string Url => ParentList.ServerRelativeUrl + "/" + Name;
        public SPFile File => new SPFile(this);
        public object this[string fieldName]
        {
            // A field the item lacks gives null here, whereas SharePoint throws ArgumentException
            // for a field that does not exist.
            get { values.TryGetValue(fieldName, out object value); return value; }
            set { values[fieldName] = value; }
        }

        /// <summary>Stores the item as a new minor version, modified by the current user now.</summary>
        public void Update()
        {
            // Always adds one minor version, so 512 (1.0) becomes 513 (1.1), whatever the list's
            // versioning settings, which SharePoint's Update follows.
            uiVersion++;
            // Editor holds the user's display name as plain text here, whereas SharePoint stores a
            // user lookup of ID and name.
            values["Editor"] = ParentList.ParentWeb.CurrentUser?.Name;
            values["Modified"] = DateTime.Now;
        }

        internal int UIVersion => uiVersion;
        internal IEnumerable<object> Values => values.Values;
    }

    public class SPFile
    {
        readonly SPListItem item;
        internal SPFile(SPListItem item) { this.item = item; }
        /// <summary>
        /// Counts the UTF-8 bytes of the item's field values run together, not the bytes of a
        /// stored file as in SharePoint.
        /// </summary>
        public long Length => Encoding.UTF8.GetByteCount(string.Concat(item.Values));
        public string UIVersionLabel => item.UIVersion / 512 + "." + item.UIVersion % 512;
        /// <summary>
        /// Never gives Checkout, which SharePoint reports for a checked-out file.
        /// </summary>
        public SPFileLevel Level => item.UIVersion % 512 == 0 ? SPFileLevel.Published : SPFileLevel.Draft;
    }

    public class SPContext
    {
        internal SPContext(SPWeb web, SPListItem item) { Web = web; ListItem = item; }
        public static SPContext Current => HttpContext.Current?.Items[typeof(SPContext)] as SPContext;
        public SPWeb Web { get; }
        public SPSite Site => Web.Site;
        public SPListItem ListItem { get; }
        public SPFormContext FormContext { get; } = new SPFormContext();
    }

    public class SPFormContext
    {
        public SPControlMode FormMode { get; set; } =
            "Edit".Equals(HttpContext.Current?.Request.QueryString["ControlMode"], StringComparison.OrdinalIgnoreCase) ? SPControlMode.Edit : SPControlMode.Display;
        public List<BaseFieldControl> FieldControlCollection { get; } = new List<BaseFieldControl>();
    }
}
