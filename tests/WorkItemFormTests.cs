/*
 * Drives the work item form CreateWorkitem and the task panel's search, open and apply actions
 * against the sample collection. Each test connects through TestHost, runs its UI steps inside
 * TestHost.Run, and queues WhenShown or WhenMessage before the click that opens a modal window.
 * Results are checked on the panel's lists and the document's controls. A separate WorkItemStore
 * also confirms what the server holds. SaveWith and Raise reach private members of the forms by
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordHost;
using WordTemplate1.Formulaire;
using WordTemplate1.Objets;
using Xunit;

namespace WordTemplate1.Tests
{
    /// <summary>Create, search by ID, open and apply a work item.</summary>
    public class WorkItemFormTests
    {
        private static int ItemCount()
        {
            // Counts the project's items on the server, so a test can show that a step added
            // exactly one item or none.
            return TestHost.Store.Query("SELECT [System.Id] FROM WorkItems WHERE [System.TeamProject] = 'Contoso'").Count;
        }

        /// <summary>Fills one field of the open form and clicks Save.</summary>
        private static void SaveWith(CreateWorkitem form, string referenceName, string value)
        {
            // The grid is a private field of the form, read by reflection.
            DataGridView grid = TestHost.Field<DataGridView>(form, "dgvFields");
            // The row is found through the Field in its Tag; Single throws if no row or several
            // rows carry that reference name. The value goes in the second column.
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((Field)r.Tag).ReferenceName == referenceName).Cells[1].Value = value;
            TestHost.Field<Button>(form, "btnSave").PerformClick();
        }

        /// <summary>Raises a control's event as the user would (its handler is private; the pane is not shown here).</summary>
        private static void Raise(Control control, string onEvent)
        {
            // Calls Control's protected On* method, so every handler attached to that event runs.
            typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void RibbonNouveauCreatesAWorkItemOfTheTypedTypeAndNothingForAnUnknownType()
        {
            TestHost.Connect();
            string title = "Created from the ribbon " + Guid.NewGuid();
            WorkItem shown = null;
            bool wasNew = false;
            // Counted on the server before any click, to compare after each attempt.
            int before = ItemCount();
            TestHost.Run(() =>
            {
                RibbonTFSSpec ribbon = Globals.Ribbons.RibbonTFSSpec;
                TestHost.WhenShown<CreateWorkitem>(form =>
                {
                    // The item is read from the form's private field; IsNew is taken before
                    // saving, since a saved item is no longer new.
                    shown = TestHost.Field<WorkItem>(form, "_Work");
                    wasNew = shown.IsNew;
                    SaveWith(form, "System.Title", title);
                });
                // "Epic" is the type this test expects to open no form.
                ribbon.cbbTypeWorkitem.Text = "Epic";
                ribbon.btnCreate.PerformClick();
                // These checks run on the UI thread, so a failure comes back through Run's
                // rethrow.
                Assert.Null(shown);
                Assert.Equal(before, ItemCount());

                ribbon.cbbTypeWorkitem.Text = "Task";
                ribbon.btnCreate.PerformClick();
            });
            Assert.True(wasNew);
            // A non-zero Id shows the save reached the server.
            Assert.NotEqual(0, shown.Id);
            WorkItem saved = TestHost.Store.GetWorkItem(shown.Id);
            Assert.Equal(title, saved.Title);
            Assert.Equal("Task", saved.Type.Name);
            Assert.Equal(before + 1, ItemCount());
        }

        [Fact]
        public void FindAWiListsTheFieldsInsertsTheLoadedElementAndEmptiesTheListForAnUnknownId()
        {
            ThisDocument doc = TestHost.Connect();
            // The expected values come from a store of the test's own, not the panel's.
            WorkItem expected = TestHost.Store.GetWorkItem(2);
            string unknown = null;
            // The server's message for an unknown id is kept to compare with the message box text
            // shown later.
            try { TestHost.Store.GetWorkItem(999); } catch (Exception e) { unknown = e.Message; }
            string message = null;
            TestHost.Run(() =>
            {
                UCPanel panel = doc.taskPanel;
                ListView list = TestHost.Field<ListView>(panel, "listView1");
                TestHost.Field<MaskedTextBox>(panel, "txtID").Text = "2";
                Raise(TestHost.Field<Button>(panel, "btnSearch"), "OnClick");
                // Each row must read name, value (empty when null), reference name and the item id
                // "2", in the item's field order.
                Assert.Equal(expected.Fields.Select(f => string.Join("|", f.Name, f.Value == null ? "" : f.Value.ToString(), f.ReferenceName, "2")),
                    list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

                IntPtr handle = list.Handle; // Mono's ListView reports no selected item until its handle exists
                // The third subitem holds the reference name.
                list.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "System.Title").Selected = true;
                Raise(list, "OnDoubleClick");
                WordContentControl cc = doc.Document.Controls.Single();
                // The control's Title joins the document's IdentifiantContent, the item id and the
                // field's reference name with "|".
                Assert.Equal(doc.IdentifiantContent + "|2|System.Title", cc.Title);
                Assert.Equal(expected.Title, cc.Text);
                // The control's Tag holds the Id of the Element the panel recorded, which links
                // back to item 2.
                Element element = panel.ListElement.Single(e => e.Id.ToString() == cc.Tag);
                Assert.Equal(2, element.Workitem.Id);

                // No number, no item.
                TestHost.Field<MaskedTextBox>(panel, "txtID").Text = "";
                // An empty id must leave the list empty without a message.
                Raise(TestHost.Field<Button>(panel, "btnSearch"), "OnClick");
                Assert.Empty(list.Items);

                TestHost.Field<MaskedTextBox>(panel, "txtID").Text = "999";
                // The message box is modal, so its reader is queued before the click.
                TestHost.WhenMessage(text => message = text);
                Raise(TestHost.Field<Button>(panel, "btnSearch"), "OnClick");
                Assert.Empty(list.Items);
            });
            Assert.NotNull(unknown);
            // The box must show the server's own error text.
            Assert.Contains(unknown, message);
        }

        [Fact]
        public void OpenTheWorkItemOnANodeBelowItSavesAChangeToTheServer()
        {
            // The query fills the tree, so item 5 has a node under its type's node.
            ThisDocument doc = TestHost.Connect("All Work Items");
            string description = "Opened from the panel " + Guid.NewGuid();
            int opened = 0;
            TestHost.Run(() =>
            {
                UCPanel panel = doc.taskPanel;
                // The last field node below item 5 is selected, so the action must find the work
                // item from a node beneath it.
                panel.trvWI.SelectedNode = TestHost.All(TestHost.ItemNode(5).Nodes).Last(n => n.Tag is EField);
                TestHost.WhenShown<CreateWorkitem>(form =>
                {
                    opened = TestHost.Field<WorkItem>(form, "_Work").Id;
                    SaveWith(form, "System.Description", description);
                });
                TestHost.Field<ToolStripMenuItem>(panel, "ouvrirLeWorkitemToolStripMenuItem").PerformClick();
            });
            // The form must open on item 5, and the saved description must reach the server.
            Assert.Equal(5, opened);
            Assert.Equal(description, TestHost.Store.GetWorkItem(5).Description);
        }

        [Fact]
        public void ApplyTheWorkItemRetargetsTheSelectedControlsAndNeedsASelection()
        {
            ThisDocument doc = TestHost.Connect("All Work Items");
            WorkItem five = TestHost.Store.GetWorkItem(5);
            string message = null;
            TestHost.Run(() =>
            {
                UCPanel panel = doc.taskPanel;
                // Inserts one field of item 2 by selecting its node through the EField's Tree and
                // double-clicking. It returns the control this adds last.
                Func<string, WordContentControl> insert = name =>
                {
                    panel.trvWI.SelectedNode = panel.ListElement.OfType<EField>().First(f => f.Workitem.Id == 2 && f.ReferenceName == name).Tree;
                    Raise(panel.trvWI, "OnDoubleClick");
                    return doc.Document.Controls.Last();
                };
                WordContentControl title = insert("System.Title");
                WordContentControl id = insert("System.Id");
                WordContentControl severity = insert("Microsoft.VSTS.Common.Severity");
                // This control stays outside the selection, so it must keep pointing at item 2.
                WordContentControl outside = insert("System.State");
                string outsideText = outside.Text;
                doc.Document.Selected.AddRange(new[] { title, id, severity });
                panel.trvWI.SelectedNode = TestHost.ItemNode(5);
                ToolStripMenuItem apply = TestHost.Field<ToolStripMenuItem>(panel, "appliquerLeWorkitemToolStripMenuItem");
                apply.PerformClick();

                // Selected controls take item 5's id in their Title and its value as text. The
                // title stays editable while the id control becomes locked.
                Assert.Equal(doc.IdentifiantContent + "|5|System.Title", title.Title);
                Assert.Equal(five.Title, title.Text);
                Assert.False(title.LockContents);
                Assert.Equal(doc.IdentifiantContent + "|5|System.Id", id.Title);
                Assert.Equal("5", id.Text);
                Assert.True(id.LockContents);
                // The severity control is expected to be left with empty text.
                Assert.Equal("", severity.Text);
                Assert.Equal(doc.IdentifiantContent + "|2|System.State", outside.Title);
                Assert.Equal(outsideText, outside.Text);

                // With nothing selected, the same click must only report it in a message box.
                doc.Document.Selected.Clear();
                TestHost.WhenMessage(text => message = text);
                apply.PerformClick();
            });
            Assert.Contains("No selection in the document does apply the information selected WI", message);
        }
    }
}
