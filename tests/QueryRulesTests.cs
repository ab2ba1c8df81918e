/*
 * Checks the rules the panel rests on. Each stored query, and the run with no query, must return
 * the project's items in the order its WIQL asks for. The query folders must flatten into five
 * definitions. Each item node's fields must be grouped under the form's group labels. Expected
 * results are built in memory from the store with LINQ and compared by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Xunit;
using static WordTemplate1.Tests.ConnectTests;

namespace WordTemplate1.Tests
{
    /// <summary>The rules that connecting, refreshing and choosing a query rest on: the WIQL run, the flattened query list, the field categories.</summary>
    public class QueryRulesTests
    {
        private static string V(WorkItem w, string field)
        {
            // Casts straight to string, so fields read this way must hold text or null.
            return (string)w.Fields[field].Value;
        }

        private static long? Priority(WorkItem w)
        {
            string p = V(w, "Microsoft.VSTS.Common.Priority");
            // Parses the text priority to a number so that 10 sorts after 2; a missing priority
            // becomes null, which OrderBy puts first.
            return p == null ? (long?)null : long.Parse(p);
        }

        [Fact]
        public void QueriesKeepTheProjectsItemsMatchingTheirConditionsInTheirOrder()
        {
            // Titles and text fields compare ordinally, ignoring case.
            StringComparer text = StringComparer.OrdinalIgnoreCase;
            IEnumerable<WorkItem> all = TestHost.Store.Query("SELECT [System.Id] FROM WorkItems").Where(w => w.Project.Name == "Contoso");
            Func<WorkItem, string, bool> type = (w, t) => w.Type.Name == t;
            // The key "" stands for the run with no query and every other key names a stored
            // query, ordered as that query sorts: by title, by id, by type then id, or by priority
            // then descending id.
            var expected = new Dictionary<string, IEnumerable<WorkItem>>
            {
                { "", all.OrderBy(w => w.Title, text) },
                { "All Bugs", all.Where(w => type(w, "Bug")).OrderBy(w => w.Title, text) },
                { "Assigned to Alice", all.Where(w => text.Equals(V(w, "System.AssignedTo"), "Alice Martin")).OrderBy(w => w.Id) },
                { "All Work Items", all.OrderBy(w => w.Type.Name).ThenBy(w => w.Id) },
                { "Active Tasks", all.Where(w => type(w, "Task") && text.Equals(w.State, "In Progress")).OrderBy(w => w.Title, text) },
                { "All Tasks", all.Where(w => type(w, "Task")).OrderBy(Priority).ThenByDescending(w => w.Id) },
            };
            UCPanel panel = TestHost.Connect().taskPanel;
            TestHost.Run(() =>
            {
                // A null query is put first so the default run is checked by the same loop.
                foreach (QueryItem q in new QueryItem[] { null }.Concat(panel.ListeQuery))
                {
                    // A new TFS object per query keeps each result separate.
                    TFS tfs = new TFS();
                    tfs.ExecuteQuery(q);
                    Assert.Equal(expected[q == null ? "" : q.Name].Select(w => w.Id), tfs.workItems.Select(w => w.Id));
                }
            });
        }

        [Fact]
        public void QueryFoldersAreFlattenedIntoTheComboOnceEachTime()
        {
            UCPanel panel = TestHost.Connect("All Bugs").taskPanel;
            string[] names = { "All Bugs", "Assigned to Alice", "All Work Items", "Active Tasks", "All Tasks" };
            TestHost.Run(() =>
            {
                // Only definitions appear, with no folder entries, in folder order.
                Assert.Equal(names, panel.ListeQuery.Select(q => q.Name));
                Assert.All(panel.ListeQuery, q => Assert.IsType<QueryDefinition>(q));
                Globals.Ribbons.RibbonTFSSpec.btnRefrech.PerformClick();
                // After a refresh the combo holds the same five names, with none repeated.
                Assert.Equal(names, panel.cbxQueries.Items.Cast<QueryItem>().Select(q => q.Name));
            });
        }

        [Fact]
        public void FieldsWithAValueAreGroupedByTheFormsGroupLabelsTheRestUnderAutre()
        {
            UCPanel panel = TestHost.Connect("All Work Items").taskPanel;
            TestHost.Run(() =>
            {
                TreeNode first = TestHost.ItemNode(1);
                Func<TreeNode, string, string[]> group = (n, label) => Texts(n.Nodes.Cast<TreeNode>().Single(c => c.Text == label).Nodes);
                // The three fixed folders come first, then the field groups in form order, with
                // ungrouped fields under "Autre".
                Assert.Equal(new[] { "Attachement", "WorkItemLinks", "Links", "Autre", "Status", "Classification" }, Texts(first.Nodes));
                Assert.Equal(new[] { "ID", "Rev", "Title", "Description", "Team Project", "Work Item Type" }, group(first, "Autre"));
                Assert.Equal(new[] { "State", "Assigned To", "Priority", "Severity" }, group(first, "Status"));
                Assert.Equal(new[] { "Area Path", "Iteration Path" }, group(first, "Classification"));
                // Item 2 lacks Assigned To in its Status group, since only fields with a value are
                // shown.
                Assert.Equal(new[] { "State", "Priority", "Severity" }, group(TestHost.ItemNode(2), "Status"));
                // Item 3's form brings a group label of its own.
                Assert.Equal(new[] { "Iteration Path", "Remaining Work" }, group(TestHost.ItemNode(3), "Échéancier"));
            });
        }
    }
}
