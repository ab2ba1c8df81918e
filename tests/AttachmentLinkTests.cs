/*
 * Drives the task panel's tree, its context menu and its add forms to attach a file to work item 4
 * and to link item 4 to item 2. Each test then checks both the work item store and the tree. Each
 * test connects with the "All Work Items" query and runs its steps inside TestHost.Run. Every menu
 * action depends on which node is selected when the menu item is clicked, so each test selects a
 * node first. The link tests first bring the store to a known state, removing or adding the 4-to-2
 * link, so they can run in either order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1.Formulaire;
using Xunit;

namespace WordTemplate1.Tests
{
    // Mutates work item 4 only (its attachments and its related link to item 2).
    public class AttachmentLinkTests
    {
        /// <summary>
        /// Returns the direct child whose text matches exactly, or null when none does;
        /// SingleOrDefault throws if two children share the text.
        /// </summary>
        private static TreeNode Child(TreeNode node, string text)
        {
            return node.Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == text);
        }

        /// <summary>
        /// Finds the panel's menu item by its field name and clicks it, so its handler runs against
        /// whatever node is selected in the tree.
        /// </summary>
        private static void Menu(string name)
        {
            TestHost.Field<ToolStripMenuItem>(Globals.ThisDocument.taskPanel, name).PerformClick();
        }

        // Adds (through the menu and the form) a related link from item 4 to item 2, then refreshes.
        private static void AddLinkFrom4To2()
        {
            // The menu acts on the selected node, so the item's "Links" folder must be selected
            // before the click.
            Globals.ThisDocument.taskPanel.trvWI.SelectedNode = Child(TestHost.ItemNode(4), "Links");
            // The callback that fills and confirms the AddLink form, with 2 as the id to link, is
            // registered before the menu click below.
            TestHost.WhenShown<AddLink>(form =>
            {
                TestHost.Field<MaskedTextBox>(form, "txtID").Text = "2";
                TestHost.Field<Button>(form, "btnOK").PerformClick();
            });
            Menu("ajouterUnLienToolStripMenuItem");
            // The refresh rebuilds the tree, so nodes looked up before this call must be fetched
            // again afterward.
            Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
        }

        /// <summary>
        /// Removes the 4-to-2 related link directly through the store, without the panel; returns
        /// without opening or saving the item when there is no such link.
        /// </summary>
        private static void RemoveLink4To2InStore()
        {
            WorkItem four = TestHost.Store.GetWorkItem(4);
            Link link = four.Links.FirstOrDefault(l => ((RelatedLink)l).RelatedWorkItemId == 2);
            if (link == null) return;
            four.Open();
            four.Links.Remove(link);
            four.Save();
        }

        [Fact]
        public void AddedImageShowsUnderAttachementAfterRefreshAndDoubleClickInsertsIt()
        {
            // A unique temp name keeps runs from colliding; the 7 by 5 size is checked on the
            // picture inserted at the end.
            string file = Path.Combine(Path.GetTempPath(), "wt-attach-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bitmap = new Bitmap(7, 5))
                bitmap.Save(file, ImageFormat.Png);
            ThisDocument doc = TestHost.Connect("All Work Items");
            TestHost.Run(() =>
            {
                // Selecting the "Attachement" folder tells the attach menu which item receives the
                // file.
                doc.taskPanel.trvWI.SelectedNode = Child(TestHost.ItemNode(4), "Attachement");
                TestHost.WhenShown<AddElementInWork>(form =>
                {
                    TestHost.Field<TextBox>(form, "txtFichier").Text = file;
                    TestHost.Field<TextBox>(form, "txtCommentaire").Text = "build log";
                    TestHost.Field<Button>(form, "btnOK").PerformClick();
                });
                Menu("ajoutDunePièceJointeToolStripMenuItem");
                // The store is checked before any refresh: the attachment is matched by file name
                // and comment.
                Assert.Contains(TestHost.Store.GetWorkItem(4).Attachments, a => a.Name == Path.GetFileName(file) && a.Comment == "build log");

                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                // After the refresh the new file appears under the item's "Attachement" folder,
                // named by its file name only.
                TreeNode node = Child(Child(TestHost.ItemNode(4), "Attachement"), Path.GetFileName(file));
                Assert.NotNull(node);
                doc.taskPanel.trvWI.SelectedNode = node;
                // OnDoubleClick is protected on Control, so it is invoked by reflection to run the
                // tree's double-click handler without a mouse event.
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(doc.taskPanel.trvWI, new object[] { EventArgs.Empty });

                // Single requires that the double-click added exactly one control to the document;
                // its image must keep the 7 by 5 size of the saved bitmap.
                Image image = doc.Document.Controls.Single().Image;
                Assert.Equal(new Size(7, 5), image.Size);
            });
        }

        [Fact]
        public void AddedLinkShowsUnderLinksWithTheOtherItemsFieldsAfterRefresh()
        {
            ThisDocument doc = TestHost.Connect("All Work Items");
            TestHost.Run(() =>
            {
                // Starting with no 4-to-2 link, followed by a refresh, means the add below is what
                // makes the link appear, whatever earlier tests left behind.
                RemoveLink4To2InStore();
                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                AddLinkFrom4To2();

                Assert.Contains(TestHost.Store.GetWorkItem(4).Links, l => ((RelatedLink)l).RelatedWorkItemId == 2);
                WorkItem two = TestHost.Store.GetWorkItem(2);
                // The link node sits under item 4's "Links" folder, titled with item 2's title and
                // tagged with the id 2.
                TreeNode link = Child(Child(TestHost.ItemNode(4), "Links"), two.Title);
                Assert.NotNull(link);
                Assert.Equal(2, link.Tag);
                // Gathers the link's children and grandchildren, keeps their EField tags, and
                // looks for item 2's State field holding the server's value.
                Assert.Contains(link.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Select(n => n.Tag).OfType<Objets.EField>(),
                    f => f.Workitem.Id == 2 && f.ReferenceName == "System.State" && f.ValueTFS == two.State);
            });
        }

        [Fact]
        public void DeleteLinkRemovesItFromTheServerAndTheTree()
        {
            ThisDocument doc = TestHost.Connect("All Work Items");
            TestHost.Run(() =>
            {
                // Adds the link only when the store lacks it, so the test works whether or not the
                // add test ran first.
                if (!TestHost.Store.GetWorkItem(4).Links.Any(l => ((RelatedLink)l).RelatedWorkItemId == 2))
                    AddLinkFrom4To2();
                // 2.Equals(n.Tag) compares the boxed tag with the int 2 and is false for null or
                // non-int tags, so this picks out the single link node to item 2.
                TreeNode link = Child(TestHost.ItemNode(4), "Links").Nodes.Cast<TreeNode>().Single(n => 2.Equals(n.Tag));
                // With one of the linked item's fields selected, no link is named: none is removed.
                doc.taskPanel.trvWI.SelectedNode = TestHost.All(link.Nodes).First(n => n.Tag is Objets.EField);
                Menu("supprimerLeLienToolStripMenuItem");
                Assert.Contains(TestHost.Store.GetWorkItem(4).Links, l => ((RelatedLink)l).RelatedWorkItemId == 2);

                doc.taskPanel.trvWI.SelectedNode = link;
                // With the link node itself selected, the same menu item deletes the link.
                Menu("supprimerLeLienToolStripMenuItem");

                Assert.DoesNotContain(TestHost.Store.GetWorkItem(4).Links, l => ((RelatedLink)l).RelatedWorkItemId == 2);
                // The reverse link from item 2 to item 4 must be gone too, so deletion is checked
                // on both ends.
                Assert.DoesNotContain(TestHost.Store.GetWorkItem(2).Links, l => ((RelatedLink)l).RelatedWorkItemId == 4);
                // The tree is checked without a refresh, so the delete itself must take the node
                // out.
                Assert.DoesNotContain(Child(TestHost.ItemNode(4), "Links").Nodes.Cast<TreeNode>(), n => 2.Equals(n.Tag));
            });
        }
    }
}
