/*
 * Base class for the items placed in the document. Each one gets a fresh Guid when created, and
 * content controls store that Guid in their Tag to find their element again. Each element also
 * keeps the IDs of its bound content controls and a count of them in InDocument. A modification
 * flag marks elements that UCInformation lists as changed.
 */
using Microsoft.Office.Interop.Word;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WordTemplate1.Methodes;

namespace WordTemplate1.Objets
{
    /// <summary>
    /// Generaliste de tout les elements du classeur
    /// </summary>
    public abstract class Element
    {

        /// <summary>
        /// The list is created again here, although the field initializer has already made one.
        /// </summary>
        public Element()
        {
            _id = Guid.NewGuid();
            _contentcontrolsId = new List<string>();
        }


        /// <summary>
        /// Raised by AddContentControl and lowered by DeleteDocument. Keeping it equal to the
        /// number of bound controls depends on calling those two methods in pairs.
        /// </summary>
        private int _InDocument = 0;
        public int InDocument
        {
            get { return _InDocument; }
            set { _InDocument = value; }
        }

        private Guid _id;
        private WorkItem _Workitem;
        private List<string> _contentcontrolsId = new List<string>();
        /// <summary>
        /// When true, the element appears in UCInformation's list of changes. Its Save, Update and
        /// Cancel actions set it back to false.
        /// </summary>
        private bool _IsModify;

        public bool IsModify
        {
            get { return _IsModify; }
            set { _IsModify = value; }
        }
        private Microsoft.Office.Interop.Word.WdContentControlType _wdContentControl;

        public Microsoft.Office.Interop.Word.WdContentControlType wdContentControl
        {
            get { return _wdContentControl; }
            set { _wdContentControl = value; }
        }


        /// <summary>
        /// Content controls that were tagged earlier keep the old value, so changing Id stops
        /// GetElement from finding this element through them.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _ReadOnly;

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; }
        }


        /// <summary>
        /// Liste des controle de contenu 
        /// </summary>
        public List<string> ContentcontrolsId
        {
            get { return _contentcontrolsId; }
        }

        /// <summary>
        /// Type de l'elements
        /// </summary>
        private WordTemplate1.Objets.TypeElement _Type;

        public WordTemplate1.Objets.TypeElement Type
        {
            get { return _Type; }
            set { _Type = value; }
        }


        private System.Windows.Forms.TreeNode _Tree;

        public System.Windows.Forms.TreeNode Tree
        {
            get { return _Tree; }
            set { _Tree = value; }
        }


        /// <summary>
        /// WorkItem
        /// </summary>
        public WorkItem Workitem
        {
            get { return _Workitem; }
            set { _Workitem = value; }
        }
        /// <summary>
        /// Ajout un control de conten a la list 
        /// </summary>
        /// <param name="cc"></param>
        public void AddContentControl(ContentControl cc)
        {
            // The Tag is written before the ID is recorded, so the control can already be resolved
            // back to this element by GetElement.
            cc.AddElement(this);
            this.ContentcontrolsId.Add(cc.ID);
            InDocument++;
        }

        public void DeleteDocument(ContentControl cc)
        {
            // Removes only the first matching entry from the ID list.
            _contentcontrolsId.Remove(cc.ID);
            InDocument--;
        }

    }
}
