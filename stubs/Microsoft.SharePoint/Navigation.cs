// Stands in for SharePoint: a web's navigation, a tree of nodes under the current (quick launch)
// navigation's root.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Navigation
{
    public class SPNavigation
    {
        static int lastId = 2000;
        internal readonly Dictionary<int, SPNavigationNode> nodes = new Dictionary<int, SPNavigationNode>();

        internal SPNavigation(SPWeb web)
        {
            QuickLaunch = Register(new SPNavigationNode("Quick launch", web.ServerRelativeUrl)).Children;
        }

        internal SPNavigationNode Register(SPNavigationNode node)
        {
            lock (nodes) node.Id = ++lastId;
            node.Navigation = this;
            nodes[node.Id] = node;
            return node;
        }

        public SPNavigationNodeCollection QuickLaunch { get; }
        public SPNavigationNode GetNodeById(int id) { nodes.TryGetValue(id, out SPNavigationNode node); return node; }
    }

    public class SPNavigationNode
    {
        public SPNavigationNode(string title, string url)
        {
            Title = title; Url = url; Children = new SPNavigationNodeCollection(this);
        }

        public int Id { get; internal set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public bool IsVisible { get; set; } = true;
        public int ParentId { get; internal set; }
        public SPNavigation Navigation { get; internal set; }
        public SPNavigationNodeCollection Children { get; }
        public Hashtable Properties { get; } = new Hashtable();
        internal string NodeType { set => Properties["NodeType"] = value; }

        /// <summary>Moves the node into the collection, right after the previous sibling.</summary>
        public void Move(SPNavigationNodeCollection collection, SPNavigationNode previousSibling) =>
            collection.Insert(this, () => collection.nodes.IndexOf(previousSibling) + 1);

        public void MoveToFirst(SPNavigationNodeCollection collection) => collection.Insert(this, () => 0);

        public void MoveToLast(SPNavigationNodeCollection collection) => collection.Insert(this, () => collection.Count);

        /// <summary>The in-memory navigation keeps each change at once: nothing is left to write.</summary>
        public void Update() { }

        public void Delete()
        {
            Navigation.GetNodeById(ParentId)?.Children.nodes.Remove(this);
            Navigation.nodes.Remove(Id);
        }
    }

    public class SPNavigationNodeCollection : IEnumerable<SPNavigationNode>
    {
        internal readonly List<SPNavigationNode> nodes = new List<SPNavigationNode>();
        readonly SPNavigationNode parent;
        internal SPNavigationNodeCollection(SPNavigationNode parent) { this.parent = parent; }

        public SPNavigationNode AddAsLast(SPNavigationNode node)
        {
            parent.Navigation.Register(node);
            return Insert(node, () => nodes.Count);
        }

        // The index is taken once the node has left its old place.
        internal SPNavigationNode Insert(SPNavigationNode node, Func<int> index)
        {
            node.Navigation.GetNodeById(node.ParentId)?.Children.nodes.Remove(node);
            node.ParentId = parent.Id;
            nodes.Insert(index(), node);
            return node;
        }

        public int Count => nodes.Count;
        public IEnumerator<SPNavigationNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
