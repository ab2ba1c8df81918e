/*
 * After a reset, checks that the ribbon is registered with its five groups in order and that both
 * panes sit in the actions pane. It also checks that the work item type box and every panel
 * control start disabled before any connection.
 */
using System.Linq;
using Xunit;

namespace WordTemplate1.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRegistersTheRibbonAndPutsBothPanesInTheActionsPane()
        {
            ThisDocument document = TestHost.Reset();
            TestHost.Run(() =>
            {
                // The ribbon is looked up by type and cast, so a missing ribbon gives null and
                // fails the next assertion.
                RibbonTFSSpec ribbon = (RibbonTFSSpec)Globals.Ribbons.GetRibbon(typeof(RibbonTFSSpec));
                Assert.NotNull(ribbon);
                Assert.Equal(new[] { "Connexion", "Synchroniser", "Modèle", "Documentation", "Autre" }, ribbon.Tabs[0].Groups.Select(g => g.Label));
                Assert.Contains(document.taskPanel, document.ActionsPane.Controls.Cast<System.Windows.Forms.Control>());
                Assert.Contains(document.taskInformation, document.ActionsPane.Controls.Cast<System.Windows.Forms.Control>());
                Assert.False(ribbon.cbbTypeWorkitem.Enabled);
                Assert.All(document.taskPanel.Controls.Cast<System.Windows.Forms.Control>(), c => Assert.False(c.Enabled));
            });
        }
    }
}
