/*
 * Lets an administrator reorder, hide, show and delete the current web's navigation nodes from a
 * list box whose entry values are node Ids. Each click handler changes the selected
 * SPNavigationNode, calls FlushCache, then calls LoadData, which rebinds the list and reselects an
 * index so the selection follows the node. LoadData also writes client script: a
 * NavigationAdministrationNode constructor, a NaviItemList array filled on body load, and
 * ReloadButtonStates, which updates buttons and detail fields from NaviItemList[selectedIndex].
 * That lookup works because the array and the list box are built from one node list in the same
 * order.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.Utilities;

using Scms.Lib.Navigation;
using Scms.Lib.BasicControls;

using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;

namespace Scms.Deployment.Template.ControlTemplates.ScmsControlTemplates
{
    public partial class NavigationEditor : BasicAdminControl
    {
        /// <summary>
        /// Binds the list and emits the scripts only on the first request; on postbacks the click
        /// handlers call LoadData themselves once their change is saved.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.LoadData(0);
            }
        }

        /// <summary>
        /// Moves the selected node one place down among its siblings, and the last entry wraps to
        /// the top. Example with [A,B,C] and A selected: the next entry B becomes the sibling A is
        /// placed after, giving [B,A,C] with index 1 reselected.
        /// </summary>
        protected void btnDown_Click(object sender, EventArgs e)
        {
            //get selecte the item
            if (this.lbxNavigationItems.SelectedIndex > -1)
            {
                // Stays 0 in the wrap case, so the node moved to the top stays selected.
                int returnIndex = 0;
                // The list's value field is the node Id, so the selected value resolves directly
                // to the SPNavigationNode.
                int selectedItem = int.Parse(this.lbxNavigationItems.SelectedValue);
                SPNavigationNode selectedNode = SPContext.Current.Web.Navigation.GetNodeById(selectedItem);

                int currentIndex = this.lbxNavigationItems.SelectedIndex;

                //Move Node

                if (currentIndex == (this.lbxNavigationItems.Items.Count - 1))
                {
                    // if last item
                    MoveNodeToFirst(selectedNode);
                }
                else
                {
                    //get next item
                    int nextItem = int.Parse(this.lbxNavigationItems.Items[currentIndex + 1].Value);
                    returnIndex = currentIndex + 1;

                    //get next item node
                    SPNavigationNode nextItemNode = SPContext.Current.Web.Navigation.GetNodeById(nextItem);
                    // Move puts the node right after the given sibling in the parent's Children
                    // collection, which swaps it with its lower neighbour.
                    selectedNode.Move(selectedNode.Navigation.GetNodeById(selectedNode.ParentId).Children, nextItemNode);
                }

                //refresh the global nav
                this.FlushCache();

                //reload the form data
                this.LoadData(returnIndex);
            }
        }

        /// <summary>
        /// Moves the selected node one place up, and the first entry wraps to the bottom. Because
        /// Move only places a node after a sibling, going up means placing it after the entry two
        /// above. Example with [A,B,C,D] and D (index 3) selected: Items[1] is B, D goes after B
        /// giving [A,B,D,C], and index 2 is reselected.
        /// </summary>
        protected void btnUp_Click(object sender, EventArgs e)
        {
            //get selcted the item
            if (this.lbxNavigationItems.SelectedIndex > -1)
            {
                int returnIndex = 0;
                int selectedItem = int.Parse(this.lbxNavigationItems.SelectedValue);
                SPNavigationNode selectedNode = SPContext.Current.Web.Navigation.GetNodeById(selectedItem);

                int currentIndex = this.lbxNavigationItems.SelectedIndex;

                //Move Node

                if (currentIndex == 0)
                {
                    // if first item
                    MoveNodeToLast(selectedNode);

                    // Count is taken before the rebind; a move does not change it, so this is the
                    // new last index.
                    returnIndex = this.lbxNavigationItems.Items.Count - 1;
                }
                else if (currentIndex == 1)
                {
                    // second item to first item
                    MoveNodeToFirst(selectedNode);

                    // Index 1 has no entry two above it to place the node after, so the node goes
                    // to the front and index 0 is reselected.
                    returnIndex = 0;
                }
                else
                {
                    //get previous item 
                    int previousItem = int.Parse(this.lbxNavigationItems.Items[currentIndex - 2].Value);
                    returnIndex = currentIndex - 1;


                    //get previous item node
                    SPNavigationNode previousItemNode = SPContext.Current.Web.Navigation.GetNodeById(previousItem);
                    selectedNode.Move(selectedNode.Navigation.GetNodeById(selectedNode.ParentId).Children, previousItemNode);
                }


                //refresh the global nav
                this.FlushCache();

                // Runs after the move and the flush, so both the list and the emitted NaviItemList
                // show the new order.
                this.LoadData(returnIndex);
            }
        }

        /// <summary>
        /// Flips the selected node's visibility and saves it with Update. The node keeps its
        /// position, so reloading with the same index keeps it selected; here the reload runs
        /// before FlushCache.
        /// </summary>
        protected void btiShowHide_Click(object sender, EventArgs e)
        {
            //get selecte the item
            if (this.lbxNavigationItems.SelectedIndex > -1)
            {
                int selectedItem = int.Parse(this.lbxNavigationItems.SelectedValue);
                SPNavigationNode selectedNode = SPContext.Current.Web.Navigation.GetNodeById(selectedItem);

                selectedNode.IsVisible = !selectedNode.IsVisible;
                selectedNode.Update();

                //reload the form data
                LoadData(this.lbxNavigationItems.SelectedIndex);

                //refresh the global nav
                this.FlushCache();
            }
        }


        /// <summary>
        /// Deletes the node whose Id is the selected value and reselects the first entry, since the
        /// removed index may no longer exist.
        /// </summary>
        protected void btiRemoveLink_Click(object sender, EventArgs e)
        {
            if (this.lbxNavigationItems.SelectedIndex > -1)
            {
                SPContext.Current.Web.Navigation.GetNodeById(int.Parse(this.lbxNavigationItems.SelectedValue)).Delete();

                //refresh the global nav
                this.FlushCache();

                //reload the form data
                this.LoadData(0);
            }
        }

        /// <summary>
        /// Finds the parent through the node's own navigation by ParentId and moves the node to the
        /// front of the parent's Children.
        /// </summary>
        private void MoveNodeToFirst(SPNavigationNode node)
        {
            SPNavigationNode parentNode = node.Navigation.GetNodeById(node.ParentId);
            node.MoveToFirst(parentNode.Children);
        }

        /// <summary>
        /// Uses the same parent lookup, moving the node to the end of the parent's Children.
        /// </summary>
        private void MoveNodeToLast(SPNavigationNode node)
        {
            node.MoveToLast(node.Navigation.GetNodeById(node.ParentId).Children);
        }

        private void LoadData(int selectedIndex)
        {
            //Get the nodes
            NavigationAdministration adminUi = new NavigationAdministration();
            List<NavigationAdministrationNode> naviNodes = adminUi.GetCurrentNavigationNodes();

            // The scripts are built from the same list, in the same order, that the list box binds
            // to, so list index i matches NaviItemList[i].
            this.CreateNavigationItemScriptArray(naviNodes);
            this.CreateButtonViewLogic();

            this.lbxNavigationItems.DataSource = naviNodes;
            this.lbxNavigationItems.DataTextField = "Title";
            this.lbxNavigationItems.DataValueField = "Id";

            //Select the requested item
            if (this.lbxNavigationItems.Items.Count > 0)
            {
                // The index is applied only when the list already holds entries from an earlier
                // binding. When the list is still empty, SetInitValues in the browser picks the
                // first entry instead.
                this.lbxNavigationItems.SelectedIndex = selectedIndex;
            }

            this.lbxNavigationItems.DataBind();
        }

        /// <summary>
        /// Registers ReloadButtonStates once per page, keyed by this control's type. It indexes
        /// NaviItemList with the list's selectedIndex, so it expects an entry to be selected.
        /// </summary>
        private void CreateButtonViewLogic()
        {
            //New ClientScriptManager
            ClientScriptManager csm = this.Page.ClientScript;

            if (!csm.IsClientScriptBlockRegistered(this.GetType(), "ReloadButtonStates"))
            {
                //Create js function
                StringBuilder js = new StringBuilder();
                js.Append("\n\t");
                js.Append("function ReloadButtonStates()");
                js.Append("\n");
                js.Append("{");
                js.Append("\n\t");
                // Client IDs are resolved on the server, so the script finds the controls whatever
                // naming container they end up in.
                js.Append("\n\t var selectedIndex = document.getElementById('" + this.lbxNavigationItems.ClientID + "').selectedIndex;");
                js.Append("\n\t var hideButton = document.getElementById('" + this.btiShowHide.ClientID + "');");
                js.Append("\n\t var hideButtonImage = document.getElementById('" + this.btiShowHideImage.ClientID + "');");
                js.Append("\n\t var removeLinkButton = document.getElementById('" + this.btiRemoveLink.ClientID + "');");
                js.Append("\n\t var removeLinkButtonImage = document.getElementById('" + this.btiRemoveLinkImage.ClientID + "');");
                js.Append("\n\t");
                js.Append("var node = NaviItemList[selectedIndex];");

                //Only links can be removed
                js.Append("\n\tif (!removeLinkButton.dataset.href) {removeLinkButton.dataset.href = removeLinkButton.getAttribute('href');removeLinkButtonImage.dataset.href = removeLinkButtonImage.getAttribute('href');}");
                // The original href is saved once in data-href. Stripping it for non-WebAncestor
                // nodes can then be undone when a WebAncestor node is selected, and only
                // WebAncestor nodes keep the remove buttons active.
                js.Append("\n\tif (node.GetNodeType() != 'WebAncestor') {removeLinkButton.disabled='disabled';removeLinkButton.removeAttribute('href');}");
                js.Append("\n\tif (node.GetNodeType() != 'WebAncestor') {removeLinkButtonImage.disabled='disabled';removeLinkButtonImage.removeAttribute('href');}");
                js.Append("\n\tif (node.GetNodeType() == 'WebAncestor') {removeLinkButton.disabled=false;removeLinkButton.setAttribute('href', removeLinkButton.dataset.href);removeLinkButtonImage.disabled=false;removeLinkButtonImage.setAttribute('href', removeLinkButtonImage.dataset.href);}");

                // A hidden node gets a Show label with the visible icon; any other node gets Hide
                // with the hidden icon. Nodes of type Web use the site variants of these icons.
                js.Append("\n\tif (node.GetIsHidden() == true)");
                js.Append("\n\t{");
                js.Append("\n\t\t");
                js.Append("\n\t\thideButton.innerHTML = 'Show'");
                js.Append("\n\t\thideButtonImage.src = 'page.gif'");
                js.Append("\n\t\tif (node.GetNodeType() == 'Web') hideButtonImage.src = 'site.gif';");
                js.Append("\n\t}else{");
                js.Append("\n\t\thideButton.innerHTML = 'Hide'");
                js.Append("\n\t\thideButtonImage.src = 'hiddenpage.gif';");
                js.Append("\n\t\tif (node.GetNodeType() == 'Web') hideButtonImage.src = 'hiddensite.gif';");
                js.Append("\n\t\t");
                js.Append("\n\t}");

                // Fills the detail elements with the fixed ids selecteditem_title, _url, _imgurl
                // and _type. Title and URL go through textContent, so they are not parsed as
                // markup, and the icon is picked by comparing the written type name.
                js.Append("\n\tvar selecteditem_title = document.getElementById('selecteditem_title');");
                js.Append("\n\tvar selecteditem_url = document.getElementById('selecteditem_url');");
                js.Append("\n\tvar selecteditem_imgurl = document.getElementById('selecteditem_imgurl');");
                js.Append("\n\tvar selecteditem_type = document.getElementById('selecteditem_type');");
                js.Append("\n\tselecteditem_title.textContent = node.GetTitle();");
                js.Append("\n\tselecteditem_url.textContent = node.GetUrl();");
                js.Append("\n\tselecteditem_type.innerHTML = node.GetNodeType();");
                js.Append("\n\tif (selecteditem_type.innerHTML == 'Page') selecteditem_imgurl.src='../Images/page.gif'");
                js.Append("\n\tif (selecteditem_type.innerHTML == 'List') selecteditem_imgurl.src='../Images/list.gif'");
                js.Append("\n\tif (selecteditem_type.innerHTML == 'Web') selecteditem_imgurl.src='../Images/site.gif'");
                js.Append("\n\tif (selecteditem_type.innerHTML == 'WebAncestor') selecteditem_imgurl.src='../Images/link.gif'");
                js.Append("\n\t");
                js.Append("}");
                js.Append("\n");

                //Add function to the page
                csm.RegisterClientScriptBlock(this.GetType(), "ReloadButtonStates", js.ToString(), true);
            }
        }

        /// <summary>
        /// Registers the node data script: the constructor, an empty NaviItemList array,
        /// LoadNavigationAdministrationNodeList with one object per node, SetInitValues, and its
        /// body-load call.
        /// </summary>
        private void CreateNavigationItemScriptArray(List<NavigationAdministrationNode> navigationNodes)
        {
            // The constructor block is registered first, so the generated list function has
            // NavigationAdministrationNode to instantiate.
            CreateNaviItemScriptClass();

            //New ClientScriptManager
            ClientScriptManager csm = this.Page.ClientScript;

            //Create js variable
            csm.RegisterArrayDeclaration("NaviItemList", "");

            //Create js function
            StringBuilder js = new StringBuilder();
            // Node data is written into the script only at the first registration in a request.
            // The click handlers call LoadData after saving their change, so the captured data is
            // already current.
            if (!csm.IsClientScriptBlockRegistered(this.GetType(), "LoadNavigationAdministrationNodeList"))
            {
                js.Append("\n\t");
                js.Append("function LoadNavigationAdministrationNodeList()");
                js.Append("\n");
                js.Append("{");
                js.Append("\n\t");

                // Each block reuses the same function-scoped var naviItem. The object is pushed
                // before the next iteration replaces it, so NaviItemList gets one entry per node
                // in list order.
                foreach (NavigationAdministrationNode naviNode in navigationNodes)
                {
                    js.Append("\n\t{");
                    js.Append("\n\t\t");
                    js.Append("var naviItem = new NavigationAdministrationNode();");
                    js.Append("\n\t\t");
                    js.Append(string.Format("naviItem.SetId('{0}')", naviNode.Id));
                    js.Append("\n\t\t");
                    // Title and URL are escaped for a JavaScript string literal, so quotes in them
                    // cannot end it; the Id and node type are written as they are.
                    js.Append(string.Format("naviItem.SetTitle('{0}')", SPHttpUtility.EcmaScriptStringLiteralEncode(naviNode.Title)));
                    js.Append("\n\t\t");
                    js.Append(string.Format("naviItem.SetUrl('{0}')", SPHttpUtility.EcmaScriptStringLiteralEncode(naviNode.Url)));
                    js.Append("\n\t\t");
                    js.Append(string.Format("naviItem.SetNodeType('{0}')", naviNode.NodeType.ToString()));
                    js.Append("\n\t\t");
                    // bool.ToString gives True or False, and lowering it yields the JavaScript
                    // literals true and false, which ReloadButtonStates compares with == true.
                    js.Append(string.Format("naviItem.SetIsHidden({0})", naviNode.IsHidden.ToString().ToLower()));
                    js.Append("\n\t\t");
                    js.Append("NaviItemList.push(naviItem);");
                    js.Append("\n\t}");
                }
                js.Append("\n");
                js.Append("}");
                js.Append("\n");

                //Add function to the page
                csm.RegisterClientScriptBlock(this.GetType(), "LoadNavigationAdministrationNodeList", js.ToString(), true);
            }
            if (!csm.IsClientScriptBlockRegistered(this.GetType(), "SetInitValues"))
            {
                StringBuilder js2 = new StringBuilder();
                js2.Append("\nfunction SetInitValues()");
                js2.Append("\n{");
                // The array is filled on body load before the first item is selected, when the
                // server selected none, and the button states are set. ReloadButtonStates reads
                // NaviItemList, so this order matters.
                js2.Append("\n\tLoadNavigationAdministrationNodeList();");
                // Selects the first entry when the select's size is above zero and nothing is
                // selected, so ReloadButtonStates does not index NaviItemList with -1.
                js2.Append("\n\t var selector = document.getElementById('" + this.lbxNavigationItems.ClientID + "');");
                js2.Append("\n\t if (selector.size > 0 && selector.selectedIndex < 0)");
                js2.Append("\n\t {");
                js2.Append("\n\t\t selector.selectedIndex = 0;");
                js2.Append("\n\t} ");
                js2.Append("\n\tReloadButtonStates();");
                js2.Append("\n}");

                //Add function to the page
                csm.RegisterClientScriptBlock(this.GetType(), "SetInitValues", js2.ToString(), true);
            }

            // Queues SetInitValues on SharePoint's _spBodyOnLoadFunctionNames, so it runs once the
            // page has loaded and the list and buttons exist.
            if (!csm.IsClientScriptBlockRegistered(this.GetType(), "Call_SetInitValues"))
                csm.RegisterClientScriptBlock(this.GetType(), "Call_SetInitValues", "_spBodyOnLoadFunctionNames.push('SetInitValues');", true);
        }

        /// <summary>
        /// Registers once per page a JavaScript constructor whose fields are closure variables
        /// reached only through its Set and Get functions. The inner function declarations are
        /// hoisted, so assigning them to this before they appear works, and each instance keeps its
        /// own values.
        /// </summary>
        private void CreateNaviItemScriptClass()
        {
            //New ClientScriptManager
            ClientScriptManager csm = this.Page.ClientScript;

            if (!csm.IsClientScriptBlockRegistered(this.GetType(), "NavigationAdministrationNode"))
            {
                //Create js function
                StringBuilder js = new StringBuilder();
                js.Append("\n\t");
                js.Append("function NavigationAdministrationNode()");
                js.Append("\n\t");
                js.Append("{");

                js.Append("\n\t\t");
                js.Append("var _id;");

                js.Append("\n\t\t");
                js.Append("var _title;");

                js.Append("\n\t\t");
                js.Append("var _url;");

                js.Append("\n\t\t");
                js.Append("var _nodeType;");

                js.Append("\n\t\t");
                js.Append("var _isHidden;");


                js.Append("\n\t\t");
                js.Append("this.SetId = SetId;");

                js.Append("\n\t\t");
                js.Append("this.SetTitle = SetTitle;");

                js.Append("\n\t\t");
                js.Append("this.SetUrl = SetUrl;");

                js.Append("\n\t\t");
                js.Append("this.SetNodeType = SetNodeType;");

                js.Append("\n\t\t");
                js.Append("this.SetIsHidden = SetIsHidden;");



                js.Append("\n\t\t");
                js.Append("this.GetId = GetId;");

                js.Append("\n\t\t");
                js.Append("this.GetTitle = GetTitle;");

                js.Append("\n\t\t");
                js.Append("this.GetUrl = GetUrl;");

                js.Append("\n\t\t");
                js.Append("this.GetNodeType = GetNodeType;");

                js.Append("\n\t\t");
                js.Append("this.GetIsHidden = GetIsHidden;");

                //Set functions
                js.Append("\n\t\t");
                js.Append("function SetId(id){_id = id;}");

                js.Append("\n\t\t");
                js.Append("function SetTitle(title){_title = title;}");

                js.Append("\n\t\t");
                js.Append("function SetUrl(url){_url = url;}");

                js.Append("\n\t\t");
                js.Append("function SetNodeType(nodeType){_nodeType = nodeType;}");

                js.Append("\n\t\t");
                js.Append("function SetIsHidden(isHidden){_isHidden = isHidden;}");

                //Get functions
                js.Append("\n\t\t");
                js.Append("function GetId(){return _id;}");

                js.Append("\n\t\t");
                js.Append("function GetTitle(){return _title;}");

                js.Append("\n\t\t");
                js.Append("function GetUrl(){return _url;}");

                js.Append("\n\t\t");
                js.Append("function GetNodeType(){return _nodeType;}");

                js.Append("\n\t\t");
                js.Append("function GetIsHidden(){return _isHidden;}");


                js.Append("\n\t");
                js.Append("}");
                js.Append("\n\n\n");
                //Add function to the page
                csm.RegisterClientScriptBlock(this.GetType(), "NavigationAdministrationNode", js.ToString(), true);
            }
        }
    }
}
