/*
 * Adds content controls to the current document and keeps the task panel tree trvListWiDoc in step
 * with the work item fields placed in it. In that tree, top-level nodes match a work item by
 * title, and child nodes hold a field reference name in Tag. Each repeated AddInformation for the
 * same field prepends "(*)" to the child's text. Each RemoveInformation strips one prefix, and
 * deletes the child only once no prefix remains.
 */
using System;
using Microsoft.Office.Interop.Word;
using WordTemplate1.Methodes;
using Microsoft.TeamFoundation;
using Microsoft.VisualStudio.Tools.Word;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1.Objets;
using System.Collections.Generic;
using Microsoft.Office.Tools.Word;
using Microsoft.Office.Core;
using System.Linq;
using System.Windows.Forms;

namespace WordTemplate1
{
    public class AddContents
    {
        /// <summary>
        /// Passing Type.Missing leaves out the optional Range argument of Add; the new control is
        /// titled, filled with text and returned so the caller can set more on it.
        /// </summary>
        public static Microsoft.Office.Interop.Word.ContentControl AddContentText(Microsoft.Office.Interop.Word.WdContentControlType type, string title, string text)
        {
            Microsoft.Office.Interop.Word.ContentControl   richTextCC;
            richTextCC = Globals.ThisDocument.ContentControls.Add(type, Type.Missing) as Microsoft.Office.Interop.Word.ContentControl;
            richTextCC.Title = title;
            richTextCC.Range.Text = text;
            

            return richTextCC;
        }

        /// <summary>
        /// Creates a gallery control that offers Quick Parts entries from the category held in
        /// CATEGORIE1.
        /// </summary>
        public static void AddContentBlock()
        {
            Microsoft.Office.Interop.Word.ContentControl buildingBlockGalleryCC;

            // Add a building block gallery content control.
            buildingBlockGalleryCC = Globals.ThisDocument.ContentControls.Add(WdContentControlType.wdContentControlBuildingBlockGallery, Type.Missing) as Microsoft.Office.Interop.Word.ContentControl;
            buildingBlockGalleryCC.BuildingBlockType = WdBuildingBlockTypes.wdTypeQuickParts;
            buildingBlockGalleryCC.BuildingBlockCategory = Globals.ThisDocument.CATEGORIE1;
            buildingBlockGalleryCC.Title = "2";
        }

        /// <summary>
        /// Finds the top-level node whose text equals wi.Title, then the child whose Tag equals RN.
        /// An existing child is prefixed, so "Name" becomes "(*)Name" and then "(*)(*)Name". A
        /// missing child is built from the field of wi with that reference name, and a missing work
        /// item node is created holding it.
        /// </summary>
        internal static void AddInformation(WorkItem wi, string RN)
        {

            var search = from TreeNode ff in Globals.ThisDocument.taskPanel.trvListWiDoc.Nodes
                         where ff.Text == wi.Title
                         select ff;

            if (search.Count() > 0)
            {
                TreeNode ffound = search.First();

                var searchSub = from TreeNode ff in ffound.Nodes
                             where ff.Tag.ToString() == RN
                             select ff;

                if (searchSub.Count() > 0)
                {
                    searchSub.First().Text = "(*)" + searchSub.First().Text;
                }
                else
                {
                    var searchSubF = from Field fd in wi.Fields
                                     where fd.ReferenceName == RN
                                     select fd;

                    if (searchSubF.Count() > 0)
                    {
                        TreeNode NewField = new TreeNode();
                        NewField.Text = searchSubF.First().Name;
                        NewField.Tag = searchSubF.First().ReferenceName;
                        ffound.Nodes.Add(NewField);
                    }
                }
            }
            else
            {
                TreeNode NewWI = new TreeNode(wi.Title);
                    
                TreeNode NewField = new TreeNode();
                var searchSubField = from Field fd in wi.Fields
                                 where fd.ReferenceName == RN
                                 select fd;

                // With no matching field, the work item node is still added, but with no children.
                if (searchSubField.Count() > 0)
                {
                    NewField.Text = searchSubField.First().Name;
                    NewField.Tag = searchSubField.First().ReferenceName;
                    NewWI.Nodes.Add(NewField);
                }

                Globals.ThisDocument.taskPanel.trvListWiDoc.Nodes.Add(NewWI);
            }
        }


        /// <summary>
        /// Undoes one AddInformation for field p. A prefixed child loses three characters, so
        /// "(*)(*)Name" becomes "(*)Name". Otherwise the child is removed, and the work item node
        /// goes too once it has no children left.
        /// </summary>
        internal static void RemoveInformation(WorkItem wi, string p)
        {
            var search = from TreeNode ff in Globals.ThisDocument.taskPanel.trvListWiDoc.Nodes
                         where ff.Text == wi.Title
                         select ff;

            if (search.Count() > 0)
            {
                var searchSub = from TreeNode ff in search.First().Nodes
                                where ff.Tag.ToString() == p
                                select ff;

                if (searchSub.Count() > 0)
                {
                    if (searchSub.First().Text.Contains("(*)")) searchSub.First().Text = searchSub.First().Text.Substring(3);
                    else
                    {
                        search.First().Nodes.Remove( searchSub.First());
                        if (search.First().Nodes.Count == 0) Globals.ThisDocument.taskPanel.trvListWiDoc.Nodes.Remove(search.First());
                    }
                }
            }
        }
    }
}
