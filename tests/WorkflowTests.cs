/*
 * Checks how workflow is read from a work item type and shown. GetTransistions is called on the
 * sample Bug type; its results are compared and Form1.GetStates gives the states. The second test
 * opens Form1 from the ribbon, first with no tree selection and then with a work item selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using WordTemplate1.Formulaire;
using WordTemplate1.Methodes;
using Xunit;

namespace WordTemplate1.Tests
{
    public class WorkflowTests
    {
        [Fact]
        public void TransitionsComeFromTheExportedDefinitionOnceAndGiveTheStatesInOrder()
        {
            WorkItemType bug = TestHost.Store.Projects["Contoso"].WorkItemTypes["Bug"];
            var transitions = bug.GetTransistions();
            // The first transition has an empty From, so it shows as "|New".
            Assert.Equal(new[] { "|New", "New|Active", "Active|Resolved", "Resolved|Closed", "Resolved|Active", "Closed|Active" }, transitions.Select(t => t.From + "|" + t.To));
            // Assert.Same requires the second call to return the same list instance, not a newly
            // read one.
            Assert.Same(transitions, bug.GetTransistions());
            // The states are expected once each, in this order.
            Assert.Equal(new[] { "New", "Active", "Resolved", "Closed" }, Form1.GetStates(bug));
        }

        // WPF does not run under mono: the form must open without it, and with a work item selected
        // fail only when its WPF view loads, after reading that item's workflow.
        [Fact]
        public void FluxDeTravailOpensTheFormAndFailsOnlyInTheWpfViewOfTheSelectedItem()
        {
            ThisDocument document = TestHost.Connect();
            TestHost.Run(() =>
            {
                TreeView tree = document.taskPanel.trvWI;
                // With no node selected, the form must open and is closed at once.
                tree.SelectedNode = null;
                bool shown = false;
                TestHost.WhenShown<Form1>(form => { shown = true; form.Close(); });
                Globals.Ribbons.RibbonTFSSpec.button1.PerformClick();
                Assert.True(shown);

                TreeNode item = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Tag is WorkItem);
                tree.SelectedNode = item;
                // Record.Exception captures the failure instead of letting it end the test.
                Exception error = Record.Exception(() => Globals.Ribbons.RibbonTFSSpec.button1.PerformClick());
                Assert.Contains("PresentationFramework", Assert.IsType<System.IO.FileNotFoundException>(error).Message);
                // The item's type among the stored transitions shows its workflow was read before
                // the view failed.
                Assert.Contains(((WorkItem)item.Tag).Type, MethodesExtention._allTransistions.Keys);
            });
        }
    }
}
