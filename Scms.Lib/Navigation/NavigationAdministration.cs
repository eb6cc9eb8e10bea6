using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;

namespace Scms.Lib.Navigation
{
    /// <summary>
    /// What a navigation node leads to; WebAncestor is a plain link.
    /// </summary>
    public enum NavigationNodeType
    {
        Page,
        List,
        Web,
        WebAncestor
    }

    public class NavigationAdministrationNode
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public NavigationNodeType NodeType { get; set; }
        public bool IsHidden { get; set; }
    }

    public class NavigationAdministration
    {
        /// <summary>
        /// The current web's current navigation nodes, in order: all children of one parent.
        /// </summary>
        public List<NavigationAdministrationNode> GetCurrentNavigationNodes()
        {
            return SPContext.Current.Web.Navigation.QuickLaunch.Select(n => new NavigationAdministrationNode
            {
                Id = n.Id,
                Title = n.Title,
                Url = n.Url,
                NodeType = (NavigationNodeType)Enum.Parse(typeof(NavigationNodeType), (string)n.Properties["NodeType"]),
                IsHidden = !n.IsVisible
            }).ToList();
        }
    }
}
