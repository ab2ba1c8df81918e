/*
 * Checks how the ribbon's Connexion button, the team project picker, the query combo and the
 * refresh fill the task panel and the document properties. Tests either reset the document and go
 * through the picker, or connect with a saved query name through TestHost.Connect. They compare
 * the tree with what the store returns at test time. Fresh, ItemNodes and Texts are shared
 * helpers, also used by the query rule tests. Fresh computes the expected ids; ItemNodes and Texts
 * read the tree's type folders and the item nodes beneath them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Xunit;

namespace WordTemplate1.Tests
{
    /// <summary>Connect, refresh, choose a query, node detail. Mutates work item 2 only.</summary>
    public class ConnectTests
    {
        // The store's current answer to a stored query, read at test time.
        internal static int[] Fresh(UCPanel panel, string name)
        {
            // Casts the named entry of the panel's query list to a definition and runs its WIQL
            // with the "project" parameter set, so the expected ids reflect the store as it is
            // now; First throws when no query has that name.
            QueryDefinition q = (QueryDefinition)panel.ListeQuery.First(x => x.Name == name);
            return TestHost.Store.Query(q.QueryText, new Dictionary<string, string> { { "project", "Contoso" } }).Select(w => w.Id).ToArray();
        }

        internal static IEnumerable<TreeNode> ItemNodes(UCPanel panel)
        {
            // The tree's roots are type folders and their children are the work item nodes, so
            // this flattens exactly one level.
            return panel.trvWI.Nodes.Cast<TreeNode>().SelectMany(t => t.Nodes.Cast<TreeNode>());
        }

        internal static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ConnectOnSavedPropertiesSelectsAndRunsTheSavedQueryWithoutPicker()
        {
            // TFS.dp is cleared first so the test can check that connecting on saved properties
            // leaves it null.
            TestHost.Run(() => TFS.dp = null);
            UCPanel panel = TestHost.Connect("All Tasks").taskPanel;
            TestHost.Run(() =>
            {
                Assert.Null(TFS.dp);
                Assert.Equal("All Tasks", panel.cbxQueries.Text);
                Assert.Equal("All Tasks", Globals.ThisDocument.ReadDocumentProperty("Query"));
                // The All Tasks query yields only Task items, so the tree has a single type
                // folder.
                Assert.Equal(new[] { "Task" }, Texts(panel.trvWI.Nodes));
                Assert.Equal(Fresh(panel, "All Tasks"), ItemNodes(panel).Select(n => ((WorkItem)n.Tag).Id));
            });
        }

        [Fact]
        public void ConnectThroughThePickerFillsQueriesTreeTypesAndRibbon()
        {
            // Starting from a reset document, the Connexion click below goes through the picker,
            // whose callback is registered before the click.
            ThisDocument doc = TestHost.Reset();
            RibbonTFSSpec ribbon = TestHost.Ribbon;
            UCPanel panel = doc.taskPanel;
            TestHost.Run(() =>
            {
                object[] listed = null;
                TestHost.WhenShown<TeamProjectPicker>(picker =>
                {
                    // Captures the list box items before OK is clicked, so the projects offered
                    // can be asserted after the dialog closes.
                    listed = TestHost.Field<ListBox>(picker, "lstProjects").Items.Cast<object>().ToArray();
                    TestHost.Field<Button>(picker, "btnOk").PerformClick();
                });
                ribbon.brnConexion.PerformClick();

                Assert.Equal(new object[] { "Contoso" }, listed);

                // Only LocalPath is compared, so the two URIs may differ in scheme, host or port.
                Assert.Equal(new Uri(TestHost.CollectionUri).LocalPath, new Uri(doc.ReadDocumentProperty("TFS")).LocalPath);
                Assert.Equal("Contoso", doc.ReadDocumentProperty("Project"));
                // Five queries: the flattened list that the query rule tests name one by one.
                Assert.Equal(5, panel.cbxQueries.Items.Count);
                Assert.Equal(new[] { "Bug", "Task" }, Texts(panel.trvWI.Nodes).OrderBy(t => t));
                int[] all = TestHost.Store.Query("SELECT [System.Id] FROM WorkItems").Select(w => w.Id).ToArray();
                // The test expects the unfiltered store query to list ids in the same ascending
                // order as the sorted tree ids.
                Assert.Equal(all, ItemNodes(panel).Select(n => ((WorkItem)n.Tag).Id).OrderBy(i => i));
                // Every item node begins with its three fixed folders, in this order, before any
                // field groups.
                Assert.All(ItemNodes(panel), n => Assert.Equal(new[] { "Attachement", "WorkItemLinks", "Links" }, Texts(n.Nodes).Take(3)));
                TreeNode first = TestHost.ItemNode(1);
                // Item 1's first folder holds its one sample attachment, and its third folder, the
                // links, names item 3 by title.
                Assert.Equal(new[] { "LoginError.png" }, Texts(first.Nodes[0].Nodes));
                Assert.Contains(TestHost.Store.GetWorkItem(3).Title, Texts(first.Nodes[2].Nodes));

                Assert.Equal(new[] { "Bug", "Task" }, ribbon.cbbTypeWorkitem.Items.Select(i => i.Label));
                Assert.True(ribbon.btnRefrech.Enabled && ribbon.btnPublish.Enabled && ribbon.btnCreate.Enabled && ribbon.cbbTypeWorkitem.Enabled);
                Assert.All(panel.Controls.Cast<Control>(), c => Assert.True(c.Enabled));
                Assert.Equal("SampleServer\\DefaultCollection", ribbon.txtServer.Text);
                Assert.Equal("Contoso", ribbon.txtProjet.Text);
            });
        }

        [Fact]
        public void CancellingThePickerOrChoosingNoProjectConnectsNothing()
        {
            ThisDocument doc = TestHost.Reset();
            RibbonTFSSpec ribbon = TestHost.Ribbon;
            TestHost.Run(() =>
            {
                // Cancelling is the first case; OK with nothing selected is the second, below.
                TestHost.WhenShown<TeamProjectPicker>(picker => TestHost.Field<Button>(picker, "btnCancel").PerformClick());
                ribbon.brnConexion.PerformClick();

                // Nothing from a connection is left: no project, no saved server, an empty tree,
                // and a disabled type box and panel.
                Assert.Null(TFS.tfsTP);
                Assert.Null(doc.ReadDocumentProperty("TFS"));
                Assert.Empty(doc.taskPanel.trvWI.Nodes);
                Assert.Empty(ribbon.cbbTypeWorkitem.Items);
                Assert.False(ribbon.cbbTypeWorkitem.Enabled);
                Assert.All(doc.taskPanel.Controls.Cast<Control>(), c => Assert.False(c.Enabled));

                // OK with no project saves no server, so the next Connexion shows the picker again.
                TestHost.WhenShown<TeamProjectPicker>(picker =>
                {
                    TestHost.Field<ListBox>(picker, "lstProjects").SelectedIndex = -1;
                    TestHost.Field<Button>(picker, "btnOk").PerformClick();
                });
                ribbon.brnConexion.PerformClick();
                Assert.Null(doc.ReadDocumentProperty("TFS"));
            });
        }

        [Fact]
        public void RefreshShowsAValueChangedOnTheServer()
        {
            UCPanel panel = TestHost.Connect("All Bugs").taskPanel;
            // A random eight-character suffix makes the new title differ from whatever an earlier
            // run saved.
            string title = "Report totals " + Guid.NewGuid().ToString("N").Substring(0, 8);
            WorkItem item = TestHost.Store.GetWorkItem(2);
            item.Title = title;
            // The item is saved in the store after the panel was built, so the tree keeps the old
            // title until the refresh.
            item.Save();
            TestHost.Run(() =>
            {
                Assert.NotEqual(title, TestHost.ItemNode(2).Text);
                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                Assert.Equal(title, TestHost.ItemNode(2).Text);
            });
        }

        [Fact]
        public void ChoosingAQuerySavesItAndRefreshRunsIt()
        {
            ThisDocument doc = TestHost.Connect("All Bugs");
            UCPanel panel = doc.taskPanel;
            TestHost.Run(() =>
            {
                // Choosing a query in the combo saves its name at once but leaves the tree on the
                // previous Bug results.
                panel.cbxQueries.SelectedItem = panel.ListeQuery.First(q => q.Name == "All Tasks");
                Assert.Equal("All Tasks", doc.ReadDocumentProperty("Query"));
                Assert.Equal(new[] { "Bug" }, Texts(panel.trvWI.Nodes));

                // The panel's private refresh handler is called by reflection, with a null sender,
                // to run the newly chosen query.
                typeof(UCPanel).GetMethod("btnActualiser_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "Task" }, Texts(panel.trvWI.Nodes));
                Assert.Equal(Fresh(panel, "All Tasks"), ItemNodes(panel).Select(n => ((WorkItem)n.Tag).Id));
            });
        }

        [Fact]
        public void SelectingANodeShowsTheFieldValueOrTheWorkItemDescription()
        {
            WorkItem item = TestHost.Store.GetWorkItem(2);
            // A null description lets the test check that an item with no description shows an
            // empty detail.
            item.Description = null;
            item.Save();
            UCPanel panel = TestHost.Connect("All Bugs").taskPanel;
            WorkItem first = TestHost.Store.GetWorkItem(1);
            TestHost.Run(() =>
            {
                TextBox detail = TestHost.Field<TextBox>(panel, "txtDetail");
                IntPtr handle = panel.trvWI.Handle; // Mono raises AfterSelect only once the tree has a handle
                panel.trvWI.SelectedNode = TestHost.ItemNode(1);
                Assert.Equal(first.Description, detail.Text);
                // A field node sits two levels below the item: under the "Status" group, named by
                // the field.
                panel.trvWI.SelectedNode = TestHost.ItemNode(1).Nodes.Cast<TreeNode>().Single(n => n.Text == "Status").Nodes.Cast<TreeNode>().Single(n => n.Text == "State");
                Assert.Equal(first.State, detail.Text);
                panel.trvWI.SelectedNode = TestHost.ItemNode(2);
                Assert.Equal("", detail.Text);
            });
        }
    }
}
