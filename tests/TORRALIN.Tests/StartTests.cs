/*
 * Opens the main form through the Rig without connecting, then checks the disconnected start. Only
 * the root tab page exists, and the tree is disabled but expanded. Connect is enabled and alarm
 * reset is not.
 */
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensOfflineWithOnlyTheRootPageAndConnectLive()
        {
            using (var rig = new Rig())
            {
                rig.Open();
                var tabs = rig.Get<TabControl>("TabControlMain");
                Assert.Single(tabs.TabPages);
                Assert.Equal("tabPageRoot", tabs.TabPages[0].Name);
                Assert.False(rig.Get<TreeView>("treeView1").Enabled);
                Assert.True(rig.Get<TreeView>("treeView1").Nodes[0].IsExpanded);
                Assert.True(rig.Get<ToolStripButton>("toolStripButtonConnect").Enabled);
                Assert.False(rig.Get<ToolStripButton>("btnResetAlarm").Enabled);
            }
        }
    }
}
