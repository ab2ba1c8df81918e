/*
 * An element for a linked work item. Its tree node shows the work item title with image index 0,
 * and its Tag holds the work item ID rather than the element.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System;
using System.Windows.Forms;
using WordTemplate1.WPF;

namespace WordTemplate1.Objets
{
    public class ELink : Element
    {
        public ELink(Link link,WorkItem wi)
        {
            this.Workitem = wi;
            this.Type = TypeElement.Link;
            this.Tree =new TreeNode(Workitem.Title,0,0);
            this.Tree.Tag = wi.Id;
        }
    }
}
