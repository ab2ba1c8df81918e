/*
 * Drives Word content controls bound to work item fields through the task panel's tree and the
 * changes pane. Double-clicking a node inserts a control, and editing then leaving a control marks
 * its field changed. The pane's menus and the ribbon's publish then write or discard those
 * changes. A control is tied to its Element through its Tag, which GetElement resolves against the
 * panel's ListElement. The window's handlers and GetElement take Word interop types, so Call finds
 * them by name and invokes them by reflection. Changes reads the changes pane's list, and the task
 * panel's lstDonneeInDocument is expected to hold the same edited fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1.Formulaire;
using WordTemplate1.Methodes;
using WordTemplate1.Objets;
using Xunit;
using ContentControl = WordHost.WordContentControl;

namespace WordTemplate1.Tests
{
    // Fields in the document: insert, edit, delete, the changed list, the changes pane, publish.
    // Only work item 6 is written.
    public class DocumentFieldsTests
    {
        // The node of the item's own tree (not under another item's links) whose tag matches.
        private static TreeNode Node(ThisDocument doc, int id, Func<object, bool> tag)
        {
            // A node's owner is its nearest ancestor whose tag is a WorkItem; First returns the
            // first match in the order TestHost.All yields the nodes, and throws when none
            // matches.
            return TestHost.All(doc.taskPanel.trvWI.Nodes).First(n =>
            {
                TreeNode p = n.Parent;
                while (p != null && !(p.Tag is WorkItem)) p = p.Parent;
                return tag(n.Tag) && p != null && ((WorkItem)p.Tag).Id == id;
            });
        }

        // Selects the node and double-clicks the tree; returns the control inserted.
        private static ContentControl DoubleClick(ThisDocument doc, TreeNode node)
        {
            doc.taskPanel.trvWI.SelectedNode = node;
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(doc.taskPanel.trvWI, new object[] { EventArgs.Empty });
            // LastOrDefault takes the most recently added control, or null on an empty document;
            // when the double-click adds nothing, the previous last control comes back.
            return doc.Document.Controls.LastOrDefault();
        }

        private static ContentControl Insert(ThisDocument doc, int id, string refName)
        {
            // Picks the item's first field node with this reference name and double-clicks it.
            return DoubleClick(doc, Node(doc, id, t => t is EField && ((EField)t).ReferenceName == refName));
        }

        // What the window does when a control's text is edited and the cursor leaves it.
        private static void Edit(ThisDocument doc, ContentControl cc, string text)
        {
            // Sets the text, then runs the window's exit handler on the control, which is where
            // the tests expect a change to be recorded.
            cc.Text = text;
            Call(doc, "ExitContentControl", cc);
        }

        // The program's calls that take Word's interop types (embedded, so not named here).
        private static object Call(object target, string method, ContentControl cc)
        {
            // A Type target calls a static method with a null instance, and any other object is
            // searched by its runtime type; First takes the first public method of that name, so
            // overloads are not told apart.
            Type type = target as Type ?? target.GetType();
            return type.GetMethods().First(m => m.Name == method).Invoke(target is Type ? null : target, new object[] { cc });
        }

        private static Element ElementOf(ContentControl cc)
        {
            // GetElement is static on MethodesExtention, so the type itself is passed as the
            // target.
            return (Element)Call(typeof(MethodesExtention), "GetElement", cc);
        }

        private static List<EField> Changes(ThisDocument doc)
        {
            // Each row of the changes pane is the EField itself, so tests compare field
            // references.
            return doc.taskInformation.lstInformation.Items.Cast<EField>().ToList();
        }

        private static void Menu(ThisDocument doc, string name)
        {
            TestHost.Field<ToolStripMenuItem>(doc.taskInformation, name).PerformClick();
        }

        [Fact]
        public void DoubleClickingAFieldInsertsALinkedControlAndAnImageInsertsThePicture()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl title = Insert(doc, 6, "System.Title");
                EField field = (EField)ElementOf(title);
                // The control's title joins the document's identifier, the work item id and the
                // field's reference name with bars, for example prefix|6|System.Title.
                Assert.Equal(doc.IdentifiantContent + "|6|System.Title", title.Title);
                Assert.Equal(field.ValueTFS, title.Text);
                Assert.Equal("System.Title", field.ReferenceName);
                // An editable field is left unlocked, and the field records the id of each control
                // that shows it.
                Assert.False(title.LockContents);
                Assert.Equal(new[] { title.ID }, field.ContentcontrolsId);

                Assert.True(Insert(doc, 6, "System.Id").LockContents);
                Assert.True(Insert(doc, 6, "System.Rev").LockContents);

                // Item 1's picture node inserts a picture control; its type is read by reflection
                // because the enumeration belongs to Word.
                ContentControl picture = DoubleClick(doc, Node(doc, 1, t => t is EAPicture));
                Assert.Equal("wdContentControlPicture", picture.GetType().GetProperty("Type").GetValue(picture).ToString());
                Assert.NotNull(picture.Image);

                // A folder node (no element) inserts nothing.
                Assert.Same(picture, DoubleClick(doc, Node(doc, 1, t => t == null)));
            });
        }

        [Fact]
        public void EditingALinkedControlListsTheChangeInBothPanes()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl cc = Insert(doc, 6, "System.Description");
                EField field = (EField)ElementOf(cc);
                Edit(doc, cc, "Edited in the document");
                Assert.True(field.IsModify);
                Assert.Equal("Edited in the document", field.ValueDocument);
                Assert.Equal(new[] { field }, Changes(doc));
                Assert.Equal(new[] { field }, doc.taskPanel.lstDonneeInDocument.Items.Cast<Element>());
                // Editing counts no new control, so InDocument stays 1.
                Assert.Equal(1, field.InDocument);
            });
        }

        [Fact]
        public void DeletingAnEditedControlStopsItsTracking()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                // Two controls show the same State field; only the second is edited and then
                // deleted.
                ContentControl kept = Insert(doc, 6, "System.State");
                ContentControl cc = Insert(doc, 6, "System.State");
                EField field = (EField)ElementOf(cc);
                Edit(doc, cc, "Closed");
                Call(doc, "DeleteContentControl", cc);
                // Deleting through the window's handler drops that control's id and leaves
                // InDocument at 1, with the kept control still tracked.
                Assert.Equal(1, field.InDocument);
                Assert.Equal(new[] { kept.ID }, field.ContentcontrolsId);
            });
        }

        [Fact]
        public void ChangesPaneMenuRefreshesCancelsAndUpdatesTheDocumentAndShowsTheDetail()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl cc = Insert(doc, 6, "System.AssignedTo");
                EField field = (EField)ElementOf(cc);
                string server = field.ValueTFS;
                // Setting IsModify in code lists nothing by itself; the pane's refresh menu picks
                // up the flag.
                field.IsModify = true;
                Assert.Empty(Changes(doc));
                Menu(doc, "actualiserToolStripMenuItem");
                Assert.Equal(new[] { field }, Changes(doc));

                // Cancelling clears both the list and the flag.
                Menu(doc, "annulerToolStripMenuItem");
                Assert.Empty(Changes(doc));
                Assert.False(field.IsModify);

                Edit(doc, cc, "Carol Smith");
                string[] detail = null;
                // The detail form's text boxes are read in its shown callback and the form is
                // closed; the callback is registered before the menu item that opens the form is
                // clicked.
                TestHost.WhenShown<DetailChange>(f =>
                {
                    detail = new[] { "txtTitre", "txtChange", "txtID", "txtAncienValeur", "txtNouvelleValeur" }.Select(n => TestHost.Field<TextBox>(f, n).Text).ToArray();
                    f.Close();
                });
                Menu(doc, "menuDetail");
                // The detail shows the title, the field name, the id as text, the old server value
                // and the new document value.
                Assert.Equal(new[] { field.Workitem.Title, field.Name, "6", server, "Carol Smith" }, detail);

                // Updating the document writes the server value back into the control and clears
                // the list.
                Menu(doc, "menuMAJDocument");
                Assert.Equal(server, cc.Text);
                Assert.Empty(Changes(doc));
            });
        }

        [Fact]
        public void ChangesPaneUpdateTheWorkItemWritesTheDocumentValueToTheServer()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl cc = Insert(doc, 6, "System.IterationPath");
                // Chooses whichever release path differs from the stored value, so the edit is a
                // real change on every run.
                string value = TestHost.Store.GetWorkItem(6).Fields["System.IterationPath"].Value as string == @"Contoso\Release 2" ? @"Contoso\Release 1" : @"Contoso\Release 2";
                Edit(doc, cc, value);
                Menu(doc, "menuMAJWorkitem");
                Assert.Equal(value, TestHost.Store.GetWorkItem(6).Fields["System.IterationPath"].Value);
                Assert.Empty(Changes(doc));

                // A save the server refuses (an empty title) keeps the change listed.
                ContentControl title = Insert(doc, 6, "System.Title");
                Edit(doc, title, "");
                EField field = Changes(doc).Single();
                string message = null;
                // Captures the text of the message shown when the save fails; afterward the
                // refused field stays listed and the stored title stays non-empty.
                TestHost.WhenMessage(text => message = text);
                Menu(doc, "menuMAJWorkitem");
                Assert.Contains("Title", message);
                Assert.Equal(new[] { field }, Changes(doc));
                Assert.NotEqual("", TestHost.Store.GetWorkItem(6).Title);
            });
        }

        [Fact]
        public void PublishSavesEveryChangedFieldAndClearsTheChanges()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                string title = "Published " + Guid.NewGuid().ToString("N");
                Edit(doc, Insert(doc, 6, "System.Title"), title);
                // Two edited fields, both saved by a single publish.
                Edit(doc, Insert(doc, 6, "Microsoft.VSTS.Common.Severity"), "4 - Low " + title);
                Assert.Equal(2, Changes(doc).Count);
                Globals.Ribbons.RibbonTFSSpec.btnPublish.PerformClick();
                WorkItem saved = TestHost.Store.GetWorkItem(6);
                Assert.Equal(title, saved.Title);
                Assert.Equal("4 - Low " + title, saved.Fields["Microsoft.VSTS.Common.Severity"].Value);
                Assert.Empty(Changes(doc));
            });
        }

        [Fact]
        public void RefreshMarksTheEditedFieldsAgainFromTheDocument()
        {
            // An item whose id holds item 1's digits: its control stays its own.
            WorkItem tenth = null;
            // Each pass saves a new item of item 1's type; the loop ends once an item has an id of
            // at least 10, such as 10 or 11, which begin with item 1's digit.
            while (tenth == null || tenth.Id < 10)
            {
                tenth = new WorkItem(TestHost.Store.GetWorkItem(1).Type) { Title = "Copy " + Guid.NewGuid() };
                tenth.Save();
            }
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl copy = Insert(doc, tenth.Id, "System.Title");
                ContentControl cc = Insert(doc, 6, "System.Description");
                // The text changes without the exit handler running, so only the refresh can
                // detect the change from the control's content.
                cc.Text = "Changed without leaving the control";
                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                // Every field that lists the copy's control must belong to the new item, not to
                // item 1.
                Assert.All(doc.taskPanel.ListElement.OfType<EField>().Where(f => f.ContentcontrolsId.Contains(copy.ID)), f => Assert.Equal(tenth.Id, f.Workitem.Id));
                EField field = Changes(doc).Single();
                // The refresh keeps the same EField object, the one the control's tag resolves to.
                Assert.Same(field, ElementOf(cc));
                Assert.Equal("Changed without leaving the control", field.ValueDocument);
                Assert.Equal(new[] { field }, doc.taskPanel.lstDonneeInDocument.Items.Cast<Element>());
            });
        }

        [Fact]
        public void OnlyCaseOrOuterSpacesChangedMarksNothingOnExitOrRefresh()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl cc = Insert(doc, 6, "System.AreaPath");
                EField field = (EField)ElementOf(cc);
                // The server value in upper case, with spaces on both ends, counts as unchanged
                // both on exit and on refresh.
                Edit(doc, cc, "  " + field.ValueTFS.ToUpperInvariant() + " ");
                Assert.False(field.IsModify);
                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                Assert.Empty(Changes(doc));
            });
        }

        [Fact]
        public void ReadOnlyFieldsAreLockedAndNeverMarkedChanged()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                foreach (string refName in new[] { "System.Id", "System.Rev" })
                {
                    ContentControl cc = Insert(doc, 6, refName);
                    Assert.True(((EField)ElementOf(cc)).ReadOnly);
                    // The lock is lifted so the edit can be typed; the field's ReadOnly flag still
                    // keeps it out of the changes.
                    cc.LockContents = false;
                    Edit(doc, cc, "999");
                }
                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                Assert.Empty(Changes(doc));
                // The read-only lookup by reference name ignores case, as SYSTEM.REV shows.
                Assert.True(Contents.GetReadOnly("SYSTEM.REV"));
                Assert.False(Contents.GetReadOnly("System.Title"));
            });
        }

        [Fact]
        public void GetElementFindsTheElementByTagOnly()
        {
            ThisDocument doc = TestHost.Connect();
            TestHost.Run(() =>
            {
                ContentControl cc = Insert(doc, 6, "System.Title");
                Element element = ElementOf(cc);
                Assert.Same(element, doc.taskPanel.ListElement.Single(e => e.Id == element.Id));
                // A missing tag, an empty one, one that is not a GUID and a fresh GUID matching no
                // element each resolve to null.
                foreach (string tag in new[] { null, "", "not a guid", Guid.NewGuid().ToString() })
                {
                    cc.Tag = tag;
                    Assert.Null(ElementOf(cc));
                }
                // A control with no element raises nothing on exit or delete.
                Edit(doc, cc, "Other");
                Call(doc, "DeleteContentControl", cc);
                // InDocument stays 1 after the delete, since no element was found for the control.
                Assert.Equal(1, element.InDocument);
                Assert.Empty(Changes(doc));
            });
        }
    }
}
