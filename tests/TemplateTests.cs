/*
 * Checks two ribbon actions on the shared test document: saving selected content controls as a
 * quick part, and inserting a building-block gallery. The first test connects and finds the first
 * work item in the panel's tree. It inserts three of that item's fields through the tree's private
 * double-click handler, selects the controls, then clicks the ribbon button with an answer queued
 * for the modal name form. The second test starts from a reset document and inspects the one
 * control it gets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordHost;
using WordTemplate1.Formulaire;
using WordTemplate1.Objets;
using Xunit;

namespace WordTemplate1.Tests
{
    public class TemplateTests
    {
        // The interop enums are embedded types the tests can't name: read them as text.
        private static string[] Read(object o, params string[] names)
        {
            // Each name is read by reflection and turned into text, so enum values compare as
            // their names, such as "wdTypeQuickParts"; an unknown name makes GetProperty return
            // null and the call throw.
            return names.Select(n => o.GetType().GetProperty(n).GetValue(o).ToString()).ToArray();
        }

        [Fact]
        public void ModeleSavesTheSelectedControlsAsAQuickPartOfCategorie1()
        {
            ThisDocument document = TestHost.Connect();
            WorkItem work = null;
            TestHost.Run(() =>
            {
                UCPanel panel = document.taskPanel;
                Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
                // all starts as null so the lambda can call itself; it yields each node before its
                // children, depth first.
                all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                // The fields below are looked up by matching each EField's Workitem against this
                // item.
                work = (WorkItem)all(panel.trvWI.Nodes).First(n => n.Tag is WorkItem).Tag;
                foreach (string field in new[] { "System.Id", "System.Title", "System.State" })
                {
                    panel.trvWI.SelectedNode = all(panel.trvWI.Nodes).First(n => n.Tag is EField && ((EField)n.Tag).Workitem == work && ((EField)n.Tag).ReferenceName == field);
                    // The private handler is called by reflection with the tree as sender, as a
                    // user's double-click would call it.
                    typeof(UCPanel).GetMethod("trvWI_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(panel, new object[] { panel.trvWI, EventArgs.Empty });
                }
                // Skipping the first control leaves the title and state controls, whose texts,
                // joined by "\r", are the Value expected below.
                document.Document.Selected.AddRange(document.Document.Controls.Skip(1));
                // The answer must be queued before the click, because the form is modal and the
                // click returns only once it closes.
                TestHost.WhenShown<frmModele>(form =>
                {
                    TestHost.Field<TextBox>(form, "txtNom").Text = "Bug card";
                    TestHost.Field<Button>(form, "btnOK").PerformClick();
                });
                Globals.Ribbons.RibbonTFSSpec.btnAddModele.PerformClick();
            });
            WordBuildingBlock entry = Assert.Single(document.Document.Template.Entries);
            // The entry must carry the typed name and the document's own CATEGORIE1 category.
            Assert.Equal(new[] { "Bug card", "wdTypeQuickParts", document.CATEGORIE1, work.Title + "\r" + work.State }, Read(entry, "Name", "Type", "CategoryName", "Value"));
        }

        [Fact]
        public void InsertionAddsAGalleryLimitedToQuickPartsOfCategorie1()
        {
            ThisDocument document = TestHost.Reset();
            TestHost.Run(() => Globals.Ribbons.RibbonTFSSpec.btnInsert.PerformClick());
            // Assert.Single fails unless the click adds exactly one control to the emptied
            // document.
            WordContentControl gallery = Assert.Single(document.Document.Controls);
            Assert.Equal(new[] { "wdContentControlBuildingBlockGallery", "wdTypeQuickParts", document.CATEGORIE1, "Insert block for Team For Word" },
                Read(gallery, "Type", "BuildingBlockType", "BuildingBlockCategory", "Title"));
        }
    }
}
