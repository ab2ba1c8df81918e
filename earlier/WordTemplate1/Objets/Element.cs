/*
 * Wraps one item shown in a Windows Forms tree: a work item field, an attachment, or any other
 * value shown by its ToString text. Each constructor path builds a TreeNode whose Tag points back
 * to this wrapper, so a selected node leads back to its data. Assigning ContentControlTfs also
 * copies the control's range text into the wrapped field.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
namespace WordTemplate1.Objets
{
   public class Element
    {
       private ContentControl contentControlTfs;
       public Element()
       {

       }
       public Element(object value, TypeElement type, bool change=false)
       {
           
           Type = type;
           switch (type)
           {
               case TypeElement.Field:
                   Field = (Field)value;
                   // The change flag picks image index 2 instead of 1, so changed fields get a
                   // different icon; attachments use index 3.
                   if (change)
                       Tree = new TreeNode(Field.Name, 2, 2);
                   else
                   Tree = new TreeNode(Field.Name, 1, 1);
                   Tree.Tag = this;
                   break;
               case TypeElement.Picture:
                   Attachement = (Attachment)value;

                   Tree = new TreeNode(Attachement.Name, 3, 3);
                   Tree.Tag = this;
                   break;
               default:
                   Tree = new TreeNode(value.ToString(),1,1);
                   Tree.Tag = this;
                   break;
           }
           
       }
       public TypeElement Type { set; get; }
        public Attachment Attachement
        {
            set;
            get;
        }
       public Field Field
       {
           set;
           get;
       }
       public ContentControl ContentControlTfs
       {
           set
           {
              
               contentControlTfs = value;
               // Field must already be set, as the constructor does for Field elements; otherwise
               // this line throws.
               Field.Value = value.Range.Text;
           
           }
           get
       {

           return contentControlTfs;
           
       } 
       }
       public TreeNode Tree { set; get; }
    }
}
