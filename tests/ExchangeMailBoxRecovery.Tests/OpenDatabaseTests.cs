/*
 * Drives the main window's File > Open Database path from start to finish, then checks what the
 * folder tree, the status strip and the dialogs show. Open sets a Ui.OnDialog handler that fills
 * in the BrowseLoadDialog and presses OK, and closes any other dialog. It then clicks the menu
 * item and pumps messages until the load has either finished or been turned down. Paths flattens
 * the tree into slash-joined node texts, so a whole tree can be compared as one list. The other
 * test classes reuse both helpers. Each test closes its form in finally, so no window stays open
 * into the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, which matters because they all share
    /// Ui's static state such as OnDialog and Dialogs.
    /// </summary>
    [Collection("ui")]
    public class OpenDatabaseTests
    {
        /// <summary>Starts the program and opens the database file through File > Open Database.</summary>
        internal static Form Open(string path)
        {
            Form form = Ui.Start();
            // The handler is set before the menu click, because the dialog appears during that
            // click.
            Ui.OnDialog = dialog =>
            {
                if (dialog is BrowseLoadDialog)
                {
                    Ui.Get<TextBox>(dialog, "pathTextBox").Text = path;
                    Ui.Get<Button>(dialog, "okButton").PerformClick();
                }
                else
                {
                    // Any other dialog, such as an error box, is closed at once so nothing waits
                    // for input.
                    dialog.Close();
                }
            };
            ToolStripMenuItem file = form.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "File");
            file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Open Database").PerformClick();
            // && binds tighter than ||, so the wait ends when databaseLoaded is true, or when the
            // progress bar is hidden and some BrowseLoadDialog ended without OK, or at the 20000
            // limit.
            Ui.Pump(() => Ui.Get<bool>(form, "databaseLoaded") || !Ui.Find(form, "progressBar").Visible && Ui.Dialogs.OfType<BrowseLoadDialog>().Any(d => d.DialogResult != DialogResult.OK), 20000);
            // The condition never holds, so this just pumps for 300 to let pending UI work finish
            // before the caller inspects the form.
            Ui.Pump(() => false, 300);
            return form;
        }

        /// <summary>
        /// Depth-first, each node before its children; a root "x.edb" with child "Alice" holding
        /// "Inbox" yields "x.edb", "x.edb/Alice", "x.edb/Alice/Inbox". An empty collection yields
        /// nothing.
        /// </summary>
        internal static IEnumerable<string> Paths(TreeNodeCollection nodes, string prefix = "")
        {
            foreach (TreeNode node in nodes)
            {
                yield return prefix + node.Text;
                foreach (string child in Paths(node.Nodes, prefix + node.Text + "/"))
                {
                    yield return child;
                }
            }
        }

        [Fact]
        public void OpeningADatabaseFillsTheTreeWithItsMailboxesAndFolders()
        {
            string path = Db.Layout2003().Save(Db.TempPath("layout2003.edb"));
            Form form = Open(path);
            try
            {
                TreeView tree = (TreeView)Ui.Find(form, "folderTreeView");
                Assert.Equal(new[]
                {
                    path, path + "/Alice", path + "/Alice/Inbox", path + "/Alice/Inbox/Projects", path + "/Alice/Calendar",
                    path + "/Bob", path + "/Bob/Sent Items", path + "/Bob/Sent Items/Archive",
                }, Paths(tree.Nodes));
                // Nodes[0] is the root named after the database path; its first child is Alice.
                TreeNode alice = tree.Nodes[0].Nodes[0];
                // Mail folders and calendars get their own images.
                Assert.Equal(new[] { 4, 3 }, alice.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
                // The pattern match gives null when the control is not a StatusStrip, so the
                // assert fails instead of throwing.
                Assert.Equal("1286", Ui.Find(form, "statusStrip1") is StatusStrip strip ? strip.Items[0].Text : null);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AFileThatIsNotADatabaseLeavesTheTreeEmpty()
        {
            string path = Db.TempPath("notes.edb");
            File.WriteAllText(path, "not a database");
            Form form = Open(path);
            try
            {
                Assert.Empty(((TreeView)Ui.Find(form, "folderTreeView")).Nodes);
                Assert.False(form.IsDisposed);
                // Single also proves that exactly one load dialog was shown.
                Assert.Equal(DialogResult.Cancel, Ui.Dialogs.OfType<BrowseLoadDialog>().Single().DialogResult);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AFileGoneBeforeTheLoadReadsItIsReportedAndTheProgressBarHidden()
        {
            string path = Db.Layout2003().Save(Db.TempPath("gone.edb"));
            Form form = Ui.Start();
            Ui.OnDialog = dialog =>
            {
                if (dialog is BrowseLoadDialog)
                {
                    Ui.Get<TextBox>(dialog, "pathTextBox").Text = path;
                    // The dialog has opened the file; it goes before the load reads its size.
                    dialog.FormClosing += (sender, e) => File.Delete(path);
                    Ui.Get<Button>(dialog, "okButton").PerformClick();
                }
                else
                {
                    dialog.Close();
                }
            };
            try
            {
                ToolStripMenuItem file = form.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "File");
                file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Open Database").PerformClick();
                // Waits until the load dialog and exactly one dialog after it, the error box, have
                // been seen.
                Assert.True(Ui.Pump(() => Ui.Dialogs.SkipWhile(d => !(d is BrowseLoadDialog)).Count() == 2, 20000));
                Assert.Contains("gone.edb", Ui.Get<string>(Ui.Dialogs.Last(), "msgbox_text"));
                Assert.False(Ui.Find(form, "progressBar").Visible);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
