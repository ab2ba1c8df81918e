/*
 * Creates Word content controls for work item fields and a Quick Parts gallery control, and
 * decides which fields are read-only. AddContentText titles each control with a key built from the
 * document identifier, work item id and reference name, fills it with the field's value, and
 * registers it with the field.
 */
using System;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;

namespace WordTemplate1.Methodes
{
    public class Contents
    {
        internal static Word.ContentControl AddContentText(Objets.EField element)
        {

            // The parts are joined by "|", so a work item 42 field System.Title gives
            // "<identifier>|42|System.Title".
            string identifantContent = Globals.ThisDocument.IdentifiantContent + "|" + element.Workitem.Id + "|" + element.ReferenceName;
            string name = element.ValueTFS;

            object missing = System.Reflection.Missing.Value;
            Word.ContentControl HD = Globals.ThisDocument.ContentControls.Add(element.wdContentControl, ref missing);
            HD.Title = identifantContent;
            HD.Range.Text = name;
            // Read-only fields are locked, so their text cannot be edited in the document.
            HD.LockContents = element.ReadOnly;
            element.AddContentControl(HD);
            return HD;
        }

        internal static bool GetReadOnly(string champ)
        {
            string[] lstKnowChampToReadOnly = { "system.id", "system.rev" };
            // The name is lowercased first, so "System.Id" also matches, and a null name throws.
            if (lstKnowChampToReadOnly.Contains(champ.ToLower()))
                return true;
            else
                return false;
        }

        public static void AddContentBlock()
        {
            object missing = System.Reflection.Missing.Value;
            Word.ContentControl HD = Globals.ThisDocument.ContentControls.Add(Word.WdContentControlType.wdContentControlBuildingBlockGallery, ref missing);
            // The gallery offers Quick Parts limited to the document's CATEGORIE1 category.
            HD.BuildingBlockType = Microsoft.Office.Interop.Word.WdBuildingBlockTypes.wdTypeQuickParts;
            HD.BuildingBlockCategory = Globals.ThisDocument.CATEGORIE1;
            HD.Title = "Insert block for Team For Word";
        }
    }
}
