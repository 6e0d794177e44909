using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never overlap with
    /// other "ui" tests on the form or on shared temp files such as messages.edb.
    /// </summary>
    [Collection("ui")]
    public class FolderTests
    {
        /// <summary>
        /// The tests compare szDate with this value's ToString(), so a stored FILETIME must read
        /// back as this same UTC time.
        /// </summary>
        internal static readonly DateTime Received = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);

        /// <summary>
        /// Adds message tables for Alice's Inbox (two messages) and Calendar (one). Their folder
        /// ids are Layout2003's ids with the mailbox prefix: "1" + "000000000000011" gives
        /// "1000000000000011".
        /// </summary>
        internal static Db WithMessages()
        {
            return Db.Layout2003()
                .Messages("1_11", "1000000000000011",
                    ("Ann", "Bob", "Hello", Received, "12"),
                    ("Cy", "Dee", "Minutes", Received.AddDays(1), "34"))
                .Messages("1_13", "1000000000000013", ("Eve", "Fay", "Lunch", Received, "5"));
        }

        /// <summary>Selects a folder in the tree as a click does and waits for its list.</summary>
        internal static List<ExMailHeaderClass> Select(Form form, params string[] path)
        {
            TreeView tree = (TreeView)Ui.Find(form, "folderTreeView");
            // The tree has one root node, and the path starts at its children, with the mailbox
            // name first.
            TreeNode node = tree.Nodes[0];
            foreach (string name in path)
            {
                // Single throws when a name is missing or appears twice among the siblings, so a
                // wrong path fails here before anything is awaited.
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            }
            tree.SelectedNode = node;
            // Both parts of the condition must hold: the form has taken this node as its selected
            // folder and the tree has been enabled again.
            Ui.Pump(() => Ui.Get<ExMailBoxFolderTreeClass>(form, "selectedFolder")?.FolderTreeNode == node && tree.Enabled);
            ListView list = (ListView)Ui.Find(form, "messageListView");
            // In virtual mode each Items[i] is built on request, and the list's Tag holds the
            // header object, so the count comes from VirtualListSize.
            return Enumerable.Range(0, list.VirtualListSize).Select(i => (ExMailHeaderClass)list.Items[i].Tag).ToList();
        }

        [Fact]
        public void SelectingAFolderListsItsMessagesAndKeepsThemForTheNextSelection()
        {
            string path = WithMessages().Save(Db.TempPath("messages.edb"));
            Form form = OpenDatabaseTests.Open(path);
            try
            {
                List<ExMailHeaderClass> inbox = Select(form, "Alice", "Inbox");
                // The fields follow the tuple order given to Messages; szItemSize is the size text
                // as stored.
                Assert.Equal(new[] { "Ann|Bob|Hello|12", "Cy|Dee|Minutes|34" }, inbox.Select(h => h.szFrom + "|" + h.szTO + "|" + h.szSubject + "|" + h.szItemSize));
                Assert.Equal(new[] { Received.ToString(), Received.AddDays(1).ToString() }, inbox.Select(h => h.szDate));
                // szNo numbers the messages from 0 in the order of the table's rows.
                Assert.Equal(new long[] { 0, 1 }, inbox.Select(h => h.szNo));
                // Every header carries the folder id with its mailbox prefix, not the 15-digit id
                // from the folder table.
                Assert.All(inbox, h => Assert.Equal("1000000000000011", h.szCurrentFolderID));
                ListView list = (ListView)Ui.Find(form, "messageListView");
                // From the fourth column on, the row shows sender, subject and date in that order;
                // the first three columns are not checked.
                Assert.Equal(new[] { "Ann", "Hello", Received.ToString() }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(3).Select(s => s.Text));

                Assert.Equal(new[] { "Lunch" }, Select(form, "Alice", "Calendar").Select(h => h.szSubject));
                // selectedFolder follows each new selection, so after Calendar it no longer refers
                // to Inbox.
                Assert.Equal("Calendar", Ui.Get<ExMailBoxFolderTreeClass>(form, "selectedFolder").FOLDER_NAME);

                // The first folder's headers are the same objects: they were kept, not read again.
                List<ExMailHeaderClass> again = Select(form, "Alice", "Inbox");
                Assert.Equal(inbox.Count, again.Count);
                Assert.True(inbox.Zip(again, (a, b) => ReferenceEquals(a, b)).All(same => same));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AnAttachmentEntryEndsAtTheFirstDelimiterCodeEvenAtTheEndOfTheData()
        {
            // Delimiter codes "AA" and "BB", one entry; "BB" never follows, and in the second
            // row "AA" is the last two characters.
            string content = "216880207450207458 Ann207450207502 Bob207450216372 Hello";
            string date = Db.FileTime(Received);
            string[] data = { "AABB0100000012AA0000", "AABB0100000012AA" };
            // The table is built by hand rather than through Messages because Messages always
            // leaves the last column (6010) empty, and this test needs data there.
            string path = Db.Layout2003()
                .Table("1_11", "5740:LongBinary", "5760", "5666:LongBinary", "5694:LongBinary", "5720:LongBinary", "5792", "5816", "5832", "5860", "5898", "5940", "5998", "6010")
                .Index("216718", "5740")
                .Row("1000000000000011", "1", date, date, date, "1", "0", "IPM.Note", "seek0", content, "", "12", data[0])
                .Row("1000000000000011", "1", date, date, date, "1", "0", "IPM.Note", "seek1", content, "", "12", data[1])
                .Save(Db.TempPath("attachments.edb"));
            Form form = OpenDatabaseTests.Open(path);
            try
            {
                // For both rows the expected text is the whole data string between the same fixed
                // pieces, so a delimiter code at the very end of the data leaves nothing out.
                Assert.Equal(data.Select(d => "1213154" + "12213154" + "216672" + d + "213154"), Select(form, "Alice", "Inbox").Select(h => h.szAttachment));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AnEmptyFolderShowsAnEmptyList()
        {
            // Bob's Sent Items has a message table with no messages in it.
            string path = WithMessages().Messages("2_21", "2000000000000021").Save(Db.TempPath("messages.edb"));
            Form form = OpenDatabaseTests.Open(path);
            try
            {
                Assert.NotEmpty(Select(form, "Alice", "Inbox"));
                // Projects has no message table at all, and it gives an empty list just as a table
                // with no rows does.
                Assert.Empty(Select(form, "Alice", "Inbox", "Projects"));
                Assert.Empty(Select(form, "Bob", "Sent Items"));
                // Its empty list is kept like any other folder's.
                Assert.NotNull(Ui.Get<ExMailBoxFolderTreeClass>(form, "selectedFolder").MessageHeaderList);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void CheckingAMailboxChecksOrClearsItsWholeSubtree()
        {
            // Checking needs only the folder tree, so no message tables are added.
            string path = Db.Layout2003().Save(Db.TempPath("layout2003.edb"));
            Form form = OpenDatabaseTests.Open(path);
            try
            {
                TreeView tree = (TreeView)Ui.Find(form, "folderTreeView");
                TreeNode alice = tree.Nodes[0].Nodes[0];
                Func<TreeNode, IEnumerable<bool>> all = null;
                // The lambda is declared as null first so that it can call itself. It lists the
                // Checked state of every descendant depth first, without the node's own state,
                // which gives Inbox, Projects and Calendar for Alice.
                all = node => node.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Checked }.Concat(all(n)));
                alice.Checked = false;
                Assert.Equal(new[] { false, false, false }, all(alice));
                // Bob's mailbox stays checked, so the change reaches only the clicked mailbox's
                // subtree and mailboxes start out checked.
                Assert.True(tree.Nodes[0].Nodes[1].Checked);
                alice.Checked = true;
                Assert.Equal(new[] { true, true, true }, all(alice));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
