/*
 * A picture element built from a work item attachment. It sets the element type to Picture and the
 * Word content control type to picture. It also creates a tree node labelled with the attachment
 * name, using image index 3 for both states.
 */
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System;

namespace WordTemplate1.Objets
{
    public class EAPicture : Element
    {
        private Attachment _Attachement;

        public Attachment Attachement
        {
            get { return _Attachement; }
            set { _Attachement = value; }
        }

        // Constructor EAttachement
        public EAPicture(Attachment attachement)
        {
            this.Type = TypeElement.Picture;
            this.wdContentControl = Microsoft.Office.Interop.Word.WdContentControlType.wdContentControlPicture;
            this.Attachement = attachement;
            this.Tree=new System.Windows.Forms.TreeNode(this.Attachement.Name, 3, 3);
            // The node's Tag holds the element itself, so a selected tree node leads straight back
            // to this object.
            this.Tree.Tag = this;
        }
    }
}
