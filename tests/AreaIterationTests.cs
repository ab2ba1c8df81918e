using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using WordTemplate1.Formulaire;
using Xunit;

namespace WordTemplate1.Tests
{
    public class AreaIterationTests
    {
        // Clicks the ribbon's "Plan de projet" and hands the modal form to body, then closes it.
        private static void WithPlanForm(Action<AreaPathIterationForm> body)
        {
            TestHost.Run(() =>
            {
                ExceptionDispatchInfo failure = null;
                TestHost.WhenShown<AreaPathIterationForm>(form =>
                {
                    try { body(form); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    form.Close();
                });
                Globals.Ribbons.RibbonTFSSpec.btnIteration.PerformClick();
                if (failure != null) failure.Throw();
            });
        }

        // "Name(child,child)" for a tree node and for a node of the server's XML.
        private static string Shape(TreeNode n)
        {
            return n.Text + (n.Nodes.Count == 0 ? "" : "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(Shape)) + ")");
        }

        private static string Shape(XmlNode n)
        {
            return n.Attributes["Name"].Value + (n.FirstChild == null ? "" : "(" + string.Join(",", n.FirstChild.ChildNodes.Cast<XmlNode>().Select(Shape)) + ")");
        }

        // The server's "Area" or "Iteration" tree, read through a new connection.
        private static string ServerTree(string tree)
        {
            ICommonStructureService css = new TfsTeamProjectCollection(new Uri(TestHost.CollectionUri)).GetService<ICommonStructureService>();
            NodeInfo root = css.ListStructures(css.GetProjectFromName("Contoso").Uri)[tree == "Area" ? 1 : 0];
            return Shape(css.GetNodesXml(new[] { root.Uri }, true).FirstChild);
        }

        private static readonly string[] Trees = { "Area", "Iteration" };

        [Fact]
        public void PlanDeProjetEditsBothTreesOnTheServerThroughTheFormsButtons()
        {
            TestHost.Connect();
            string collection = new TfsTeamProjectCollection(new Uri(TestHost.CollectionUri)).Name;
            WithPlanForm(form =>
            {
                Assert.Equal(collection, TestHost.Field<Label>(form, "lblTeamProjectCollection").Text);
                Assert.Equal("Contoso", TestHost.Field<Label>(form, "lblTeamProjectName").Text);
                for (int s = 0; s < 2; s++)
                {
                    string t = Trees[s];
                    TestHost.Field<TabControl>(form, "tabControl1").SelectedIndex = s;
                    TreeView tv = TestHost.Field<TreeView>(form, "tv" + t);
                    TreeNode root = tv.Nodes.Cast<TreeNode>().Single();
                    Func<string, ToolStripButton> button = b => TestHost.Field<ToolStripButton>(form, "btn" + b + t);
                    // Delete, Up, Down, Left (outdent), Right (indent): enabled as the AfterSelect rules say.
                    Action<string> enabled = expected => Assert.Equal(expected, string.Concat(new[] { "Delete", "Up", "Down", "Left", "Right" }.Select(b => button(b).Enabled ? "1" : "0")));
                    Action<string> click = b => { Assert.True(button(b).Enabled, b); button(b).PerformClick(); };
                    // Ends the label edit through the TreeView's own edit box (Mono's is a child TextBox); null leaves the text.
                    Action<string> endEdit = label =>
                    {
                        Assert.True(tv.SelectedNode.IsEditing);
                        if (label != null) tv.Controls.OfType<TextBox>().Single().Text = label;
                        tv.SelectedNode.EndEdit(false);
                    };
                    // The form shows the server's tree, whose root ends with our nodes.
                    Action<string> check = tail =>
                    {
                        string server = ServerTree(Trees[s]);
                        Assert.EndsWith(tail + ")", server);
                        Assert.Equal(server, Shape(root));
                    };

                    check("");
                    Assert.All(tv.Nodes.Cast<TreeNode>().Concat(root.Nodes.Cast<TreeNode>()).Where(n => n.Nodes.Count > 0), n => Assert.True(n.IsExpanded, n.Text));
                    // Add: created on the server under the selected node, or the root when none is, when the edit ends.
                    tv.SelectedNode = null;
                    click("Add");
                    endEdit("T8 A");
                    check(",T8 A");
                    Assert.Equal("T8 A", tv.SelectedNode.Text);
                    enabled("11001");
                    tv.SelectedNode = root;
                    enabled("00000");
                    click("Add");
                    endEdit(null);
                    check(",T8 A," + t + " N");

                    // Up, down, indent under the previous sibling.
                    click("Up");
                    check("," + t + " N,T8 A");
                    enabled("11101");
                    click("Down");
                    check(",T8 A," + t + " N");
                    click("Right");
                    check(",T8 A(" + t + " N)");
                    enabled("10010");

                    // F2 renames the saved node on the server.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tv, new object[] { new KeyEventArgs(Keys.F2) });
                    endEdit("T8 C");
                    check(",T8 A(T8 C)");

                    // Outdent to the grandparent, then indent again.
                    click("Left");
                    check(",T8 A,T8 C");
                    enabled("11001");
                    click("Right");
                    check(",T8 A(T8 C)");
                }
            });

            // Opened again, the form shows the server's trees with the changes; deleting a node takes its branch.
            WithPlanForm(form =>
            {
                for (int s = 0; s < 2; s++)
                {
                    TestHost.Field<TabControl>(form, "tabControl1").SelectedIndex = s;
                    TreeView tv = TestHost.Field<TreeView>(form, "tv" + Trees[s]);
                    TreeNode root = tv.Nodes[0];
                    Assert.Equal(ServerTree(Trees[s]), Shape(root));
                    TreeNode mine = root.LastNode;
                    Assert.Equal("T8 A(T8 C)", Shape(mine));
                    Assert.True(mine.IsExpanded);
                    tv.SelectedNode = mine;
                    TestHost.Field<ToolStripButton>(form, "btnDelete" + Trees[s]).PerformClick();
                    Assert.Null(mine.TreeView);
                    // The parent is selected afterwards (Mono left none, and Add then threw): its buttons show.
                    Assert.Same(root, tv.SelectedNode);
                    Assert.False(TestHost.Field<ToolStripButton>(form, "btnDelete" + Trees[s]).Enabled);
                    Assert.DoesNotContain("T8 ", ServerTree(Trees[s]));
                    Assert.Equal(ServerTree(Trees[s]), Shape(root));
                }
            });
        }
    }
}
