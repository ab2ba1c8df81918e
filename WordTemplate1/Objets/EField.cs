/*
 * Holds one work item field for the task panel tree and its document content controls. It compares
 * the server value with the document text, flags edits of editable fields, and refreshes the
 * modified list. Save writes the document text back to the work item.
 */
using System;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1.Methodes;
using Word=Microsoft.Office.Interop.Word;
using System.Linq;
namespace WordTemplate1.Objets
{
    public class EField : Element
    {
        private string _nomChamp = string.Empty;
        private string _valueTFS = string.Empty;
        private string _valueDocument;
        private string _referenceName = string.Empty;
        private string _name = string.Empty;

        public string NomChamp { get { return _nomChamp; } set { _nomChamp = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string ReferenceName { get { return _referenceName; } set { _referenceName = value; } }
        /// <summary>
        /// Line feeds become "\r", the paragraph mark Word uses in range text, so values compare
        /// like for like with control text.
        /// </summary>
        public string ValueTFS { get { return _valueTFS.Replace("\n", "\r"); } set { _valueTFS = value.Replace("\n", "\r"); } }
        public string ValueDocument { get => _valueDocument; set => _valueDocument = value; }

        public EField(Field field)
        {
            Type = TypeElement.Field;
            Tree = new System.Windows.Forms.TreeNode(field.Name, 1, 1);
            Tree.Tag = this;
            Workitem = field.WorkItem;
            _referenceName = field.ReferenceName;
            _nomChamp = field.ReferenceName;
            _name = field.Name;
            // A field is read-only if the server marks it uneditable or its reference name is
            // system.id or system.rev.
            ReadOnly = !field.IsEditable;
            if (!ReadOnly)
                ReadOnly = Contents.GetReadOnly(field.ReferenceName);

            // A null value leaves ValueTFS empty.
            if (field.Value != null)
            {
                ValueTFS = field.Value.ToString().Replace("\n", "\r");
            }
        }

        public override string ToString()
        {
            return "La propriété (" + _nomChamp + ") de l'élément ID : " + Workitem.Id.ToString() +" a été modifiée";
        }

        public void Modify(Word.ContentControl value)
        {           
            // The comparison trims and ignores case, so "Done " against "done" counts as
            // unchanged.
            if (value.Range.Text.Trim().ToUpperInvariant().CompareTo(ValueTFS.Trim().ToUpperInvariant()) != 0)
            {
                if (ReadOnly == false)
                {
                    IsModify = true;
                    // The untrimmed control text is kept for Save.
                    ValueDocument = value.Range.Text;
                    // Only controls already tracked by this field refresh the list of modified
                    // fields.
                    if (ContentcontrolsId.Contains(value.ID))
                    {
                        ActualiseFieldInDocument();
                    }
                    // The information panel is refreshed for any edit of an editable field,
                    // tracked control or not.
                    Globals.ThisDocument.taskInformation.ActualiseInformation();
                }
            }
        }

        public static void ActualiseFieldInDocument()
        {
            // Shows only elements placed in the document at least once that carry unsaved edits.
            var listeDonneeModify = Globals.ThisDocument.taskPanel.ListElement.Where(search => search.InDocument > 0 && search.IsModify);
            Globals.ThisDocument.taskPanel.lstDonneeInDocument.DataSource = listeDonneeModify.ToList();
            Globals.ThisDocument.taskPanel.lstDonneeInDocument.DisplayMember = "Field.Name";
        }

        public void Save()
        {
            Workitem.Open();
            // If the work item is invalid nothing is written and IsModify stays true.
            if (Workitem.IsValid())
            {
                Workitem.Fields[ReferenceName].Value = ValueDocument;
                // ValueTFS takes the saved text, so later Modify calls compare against the stored
                // value.
                ValueTFS = ValueDocument;
                Workitem.Save();
                IsModify = false;
            }
        }
    }
}
