/*
 * Starts the main window and checks its menu entries, the number of toolbar buttons, and the types
 * of its main panes and of an icon list manager, found by field name through Ui.Find and Ui.Get.
 * The form is closed in finally.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    [Collection("ui")]
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsWithItsMenusToolbarAndPanes()
        {
            Form form = Ui.Start();
            try
            {
                MenuStrip menu = form.Controls.OfType<MenuStrip>().Single();
                // Each entry becomes "Top/Item", and the '&' mnemonic marks are kept in the text.
                string[] items = menu.Items.Cast<ToolStripMenuItem>()
                    .SelectMany(top => top.DropDownItems.Cast<ToolStripItem>().Select(item => top.Text + "/" + item.Text)).ToArray();
                Assert.Equal(new[] { "File/&Open Database", "File/&Save Checked", "File/E&xit", "Help/&About", "Help/&On-Line Manual", "Help/Product on &Web" }, items);
                // MenuStrip and StatusStrip both derive from ToolStrip, so they are excluded to
                // leave the one toolbar.
                Assert.Equal(5, form.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip) && !(t is StatusStrip)).Items.OfType<ToolStripButton>().Count());
                Assert.IsType<TreeView>(Ui.Find(form, "folderTreeView"));
                Assert.IsType<BrightIdeasSoftware.FastObjectListView>(Ui.Find(form, "messageListView"));
                Assert.IsType<WebBrowser>(Ui.Find(form, "messageBrowser"));
                Assert.IsType<TextBox>(Ui.Find(form, "fromTextBox"));
                Assert.NotNull(Ui.Get<IconListManager>(form, "iconListManager1"));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
