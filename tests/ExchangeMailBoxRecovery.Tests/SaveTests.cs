/*
 * Exercises File > Save Checked, which opens the SaveMailbox dialog and writes each checked
 * mailbox as a personal storage file in a chosen folder. Save builds and opens a test database,
 * may open some folders in the main window, and unchecks Bob. A dialog handler then picks the
 * output folder, runs beforeStart, presses Start and closes the dialog once the run has ended. Run
 * gathers the dialog, every message box text in order, and the written file. Rows and Saved turn
 * the dialog's log list and the file into strings the tests compare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    [Collection("ui")]
    public class SaveTests
    {
        /// <summary>
        /// The messages of FolderTests.WithMessages, readable by the save dialog too: it seeks the
        /// folder's messages through an index named "Parent" and reads the header lines only from
        /// content that holds "commail".
        /// </summary>
        private static Db WithMessages(int inboxCount = 0)
        {
            // With 0 the Inbox holds two messages a day apart; otherwise it holds inboxCount
            // messages "Note 0", "Note 1"… with identical other fields, used by the cut-off and
            // stop tests.
            var inbox = inboxCount == 0
                ? new[] { ("Ann", "bob@commail.net", "Hello", FolderTests.Received, "12"), ("Cy", "dee@commail.net", "Minutes", FolderTests.Received.AddDays(1), "34") }
                : Enumerable.Range(0, inboxCount).Select(i => ("Ann", "bob@commail.net", "Note " + i, FolderTests.Received, "1")).ToArray();
            // Each Index call applies to the table built by the Messages call just before it, so
            // both tables get their own index.
            return Db.Layout2003()
                .Messages("1_11", "1000000000000011", inbox).Index("Parent", "5740")
                .Messages("1_13", "1000000000000013", ("Eve", "fay@commail.net", "Lunch", FolderTests.Received, "5")).Index("Parent", "5740");
        }

        private class Run
        {
            public SaveMailbox Dialog;
            public readonly List<string> Messages = new List<string>();
            public string Pst;

            public IEnumerable<string> Rows()
            {
                ListView list = Ui.Get<ListView>(Dialog, "LVwMailboxlist");
                // The list is virtual, so rows are fetched by index up to VirtualListSize; each
                // becomes its subitems joined by '|', e.g. "Alice|/Inbox|2|2".
                return Enumerable.Range(0, list.VirtualListSize).Select(i => string.Join("|", list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            }

            /// <summary>The PST's folders and, per message, sender, recipient, subject and time.</summary>
            public IEnumerable<string> Saved() => Pst.Split('\n').Select(l => l.Trim())
                .Where(l => l.StartsWith("Folder:") || l.StartsWith("SenderName: ") || l.StartsWith("To: ") || l.StartsWith("Subject: ") || l.StartsWith("DeliveryTime: "));
        }

        /// <summary>
        /// Opens the database (and, if asked, the given folders), leaves only Alice checked, then
        /// File > Save Checked: Browse picks the output folder (under Mono the folder dialog is a
        /// form: its SelectedPath is set and OK pressed), beforeStart runs, Write as PST starts,
        /// and the dialog is closed when the save has ended.
        /// </summary>
        private static Run Save(Db db, bool browse, Action<SaveMailbox> beforeStart = null, params string[][] open)
        {
            // The output folder is emptied first, so the file count after the save sees only this
            // run's file.
            string outDir = Db.TempPath("saved");
            if (Directory.Exists(outDir))
            {
                Directory.Delete(outDir, true);
            }
            Directory.CreateDirectory(outDir);
            Form form = OpenDatabaseTests.Open(db.Save(Db.TempPath("save.edb")));
            Run run = new Run();
            try
            {
                foreach (string[] folder in open)
                {
                    FolderTests.Select(form, folder);
                }
                ((TreeView)Ui.Find(form, "folderTreeView")).Nodes[0].Nodes[1].Checked = false;
                Ui.OnDialog = dialog =>
                {
                    if (dialog is SaveMailbox save)
                    {
                        run.Dialog = save;
                        // BeginInvoke queues the driving steps on the dialog's thread, so they run
                        // after this handler has returned and the dialog is up.
                        save.BeginInvoke((Action)(() =>
                        {
                            if (browse)
                            {
                                Ui.Get<Button>(save, "BtnOutputBrowse").PerformClick();
                            }
                            beforeStart?.Invoke(save);
                            Ui.Get<Button>(save, "BtnStart").PerformClick();
                            // Stops when the dialog is hidden (Stop closed it), when two boxes
                            // were seen (warning plus summary or error), or, without Browse, after
                            // the single no-path box; the limit is 20000.
                            Ui.Pump(() => !save.Visible || run.Messages.Count >= 2 || !browse && run.Messages.Count == 1, 20000);
                            Ui.Pump(() => false, 200);
                            save.Close();
                        }));
                    }
                    else if (dialog.Text == "Browse For Folder")
                    {
                        // The folder dialog form keeps its FolderBrowserDialog in "owner"; setting
                        // SelectedPath and pressing OK picks outDir.
                        Ui.Get<FolderBrowserDialog>(dialog, "owner").SelectedPath = outDir;
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    }
                    else
                    {
                        run.Messages.Add(Ui.Get<string>(dialog, "msgbox_text"));
                        // A box may come from the worker's thread, so closing is sent to the box's
                        // own thread when InvokeRequired says so.
                        if (dialog.InvokeRequired)
                        {
                            dialog.BeginInvoke((Action)dialog.Close);
                        }
                        else
                        {
                            dialog.Close();
                        }
                    }
                };
                ToolStripMenuItem file = form.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "File");
                file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Save Checked").PerformClick();
                string[] files = Directory.GetFiles(outDir);
                Assert.True(files.Length <= 1);
                // Null when nothing was written; otherwise "name\ncontent", so a StartsWith can
                // check the file name and the content together.
                run.Pst = files.Length == 1 ? Path.GetFileName(files[0]) + "\n" + File.ReadAllText(files[0]) : null;
                return run;
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SaveCheckedWritesTheCheckedMailboxAsPst()
        {
            // The three folders are opened in the main window before the save.
            Run run = Save(WithMessages(), true, null, new[] { "Alice", "Inbox" }, new[] { "Alice", "Calendar" }, new[] { "Alice", "Inbox", "Projects" });
            // The licence warning, then the summary.
            Assert.Equal(new[] { "222642", "Please check the track record for more information" }, run.Messages);
            Assert.StartsWith("Alice_Mailbox\nPersonal storage", run.Pst);
            Assert.Contains("\nStore: Alice\n", run.Pst);
            // The file stores delivery times in this format.
            string date = FolderTests.Received.ToString("yyyy-MM-dd HH:mm:ss");
            string next = FolderTests.Received.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
            // The standard folders, then the checked folders under the path the code splits
            // ("/Inbox/Projects" gives an empty first level here, where '/' separates folders).
            Assert.Equal(new[]
            {
                "Folder: Calendar", "Folder: Contacts", "Folder: Journal", "Folder: Inbox", "Folder: Notes", "Folder: Sent Items", "Folder: Tasks",
                "Folder:",
                "Folder: Calendar", "SenderName: Eve", "To: fay@commail.net <fay@commail.net>", "Subject: Lunch", "DeliveryTime: " + date,
                "Folder: Inbox", "SenderName: Ann", "To: bob@commail.net <bob@commail.net>", "Subject: Hello", "DeliveryTime: " + date,
                "SenderName: Cy", "To: dee@commail.net <dee@commail.net>", "Subject: Minutes", "DeliveryTime: " + next,
                "Folder: Projects",
            }, run.Saved());
            // Each row reads mailbox|folder path|messages in the folder|messages written, as the
            // 40|30 and 40|4 rows in later tests show.
            Assert.Equal(new[] { "Alice|/Calendar|1|1", "Alice|/Inbox|2|2", "Alice|/Inbox/Projects|0|0" }, run.Rows());
            Assert.Equal(Db.TempPath("saved"), Ui.Get<TextBox>(run.Dialog, "TxtEdbOutputFilePath").Text);
            Assert.Equal("No Message", Ui.Get<ToolStripStatusLabel>(run.Dialog, "Genstatuslbl").Text);
            Assert.Equal("100%", Ui.Get<Label>(run.Dialog, "LBLEDBRecCountData").Text);
            Assert.Equal("50%", Ui.Get<Label>(run.Dialog, "LBLEDBRecCount").Text);
        }

        [Fact]
        public void FoldersAreCreatedWithTheTypeOfTheirContainerClass()
        {
            // Bob is saved instead of Alice; his new folders: a journal, a task list, and an
            // untyped Calendar below an untyped folder (both made when the Calendar, first by
            // name, is saved).
            Db db = Db.Layout2003()
                .Row("1", "1", "000000000000023", "000000000000002", "0", "Log", "IPF.Journal")
                .Row("1", "1", "000000000000024", "000000000000002", "0", "To do", "IPF.Task")
                .Row("1", "1", "000000000000025", "000000000000002", "0", "Old", "")
                .Row("1", "2", "000000000000026", "000000000000025", "0", "Calendar", "");
            Run run = Save(db, true, save =>
            {
                // MailBoxRecovery is the main form, so these checks change the tree the save
                // reads: Alice is unchecked and Bob checked.
                TreeView tree = (TreeView)Ui.Find(save.MailBoxRecovery, "folderTreeView");
                tree.Nodes[0].Nodes[0].Checked = false;
                tree.Nodes[0].Nodes[1].Checked = true;
            });
            // Only folder names and their class lines are kept, in file order.
            List<string> lines = run.Pst.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("Folder:") || l.StartsWith("Class: ")).ToList();
            // The standard Notes folder holds notes.
            Assert.Equal(new[] { "Folder: Notes", "Class: IPF.StickyNote" }, lines.Skip(8).Take(2));
            // Each folder below the standard ones, with its class.
            Assert.Equal(new[]
            {
                "Folder:", "Class: IPF.Note", "Folder: Sent Items", "Class: IPF.Note", "Folder: Archive", "Class: IPF.Note",
                "Folder: Old", "Class: IPF.Note", "Folder: Calendar", "Class: IPF.Appointment",
                "Folder: Log", "Class: IPF.Journal", "Folder: To do", "Class: IPF.Task",
            }, lines.Skip(14));
        }

        [Fact]
        public void AnOutputFileThatCannotBeOpenedIsKeptAndTheSaveStops()
        {
            // Runs before Start, so a file that is not a PST already holds the output name; the
            // save must keep it unchanged and report the error.
            Run run = Save(WithMessages(), true, save => File.WriteAllText(Path.Combine(Db.TempPath("saved"), "Alice_Mailbox"), "earlier export"));
            Assert.Equal("Alice_Mailbox\nearlier export", run.Pst);
            Assert.Equal("222642", run.Messages[0]);
            Assert.StartsWith("Not a personal storage file: ", run.Messages[1]);
        }

        [Fact]
        public void AnEncodedSubjectIsSavedDecodedInItsPlace()
        {
            // The subject holds an RFC 2047 encoded word between plain text; only that word is
            // replaced.
            Run run = Save(Db.Layout2003()
                .Messages("1_11", "1000000000000011", ("Ann", "bob@commail.net", "Re: =?utf-8?B?SGk=?= there", FolderTests.Received, "1")).Index("Parent", "5740")
                .Messages("1_13", "1000000000000013", ("Eve", "fay@commail.net", "Lunch", FolderTests.Received, "5")).Index("Parent", "5740"), true);
            Assert.Contains("Subject: Re: Hi there", run.Saved());
        }

        [Fact]
        public void AnEmptyFolderReadBeforeAnotherKeepsAnEmptyList()
        {
            // Calendar's table holds only another folder's message, so Calendar is read as empty,
            // before Inbox.
            Run run = Save(Db.Layout2003()
                .Messages("1_11", "1000000000000011", ("Ann", "bob@commail.net", "Hello", FolderTests.Received, "12")).Index("Parent", "5740")
                .Messages("1_13", "1000000000000099", ("Eve", "fay@commail.net", "Lunch", FolderTests.Received, "5")).Index("Parent", "5740"), true);
            Assert.Contains("Alice|/Calendar|0|0", run.Rows());
            // The Calendar entry's list is empty and holds none of the Inbox messages read after
            // it.
            Assert.Empty(run.Dialog.AllMailboxFolderTreeList.Single(f => f.FOLDER_NAME == "Calendar").MessageHeaderList);
        }

        [Fact]
        public void WithNoOutputPathNothingIsWritten()
        {
            // Without Browse the output path stays empty, so Start only raises one box and writes
            // nothing.
            Run run = Save(WithMessages(), false, null, new[] { "Alice", "Inbox" });
            Assert.Equal(new[] { "222516" }, run.Messages);
            Assert.Null(run.Pst);
            Assert.Empty(run.Rows());
            Assert.Equal("Ready to Start", Ui.Get<ToolStripStatusLabel>(run.Dialog, "Genstatuslbl").Text);
        }

        [Fact]
        public void UnlicensedAFolderIsCutAfterItsThirtiethMessage()
        {
            // 40 messages exist; only Note 0 to Note 29 are written, in order, and the row shows
            // 40|30.
            Run run = Save(WithMessages(40), true, null, new[] { "Alice", "Inbox" });
            Assert.Equal(Enumerable.Range(0, 30).Select(i => "Subject: Note " + i), run.Saved().Where(l => l.StartsWith("Subject: Note")));
            Assert.Contains("Alice|/Inbox|40|30", run.Rows());
        }

        [Fact]
        public void StopEndsTheRunAndClosesTheDialog()
        {
            // Stop is pressed while the status shows the fourth message.
            Run run = Save(WithMessages(40), true, save =>
            {
                ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(save, "Genstatuslbl");
                status.TextChanged += (sender, e) =>
                {
                    // Stop is pressed as Note 3's name is shown, and Note 0 to Note 3 are still
                    // written, so the row reads 40|4.
                    if (status.Text == "Current Message:Note 3")
                    {
                        Ui.Get<Button>(save, "BtnStop").PerformClick();
                    }
                };
            }, new[] { "Alice", "Inbox" });
            // The dialog was already hidden when the test's own Close ran.
            Assert.False(run.Dialog.Visible);
            // No summary: the worker closed the dialog when it saw the stop.
            Assert.Equal(new[] { "222642" }, run.Messages);
            Assert.Equal(Enumerable.Range(0, 4).Select(i => "Subject: Note " + i), run.Saved().Where(l => l.StartsWith("Subject: Note")));
            Assert.Contains("Alice|/Inbox|40|4", run.Rows());
        }

        /// <summary>The current table's content column (5898) as text of the given type in code page 1252.</summary>
        private static Db Ansi(Db db, string type)
        {
            // "table" is the Db's current table, the one from its latest Messages call, so Ansi
            // has to follow the call whose content it changes.
            XElement column = Ui.Get<XElement>(db, "table").Elements("column").Single(c => (string)c.Attribute("name") == "5898");
            column.SetAttributeValue("type", type);
            column.SetAttributeValue("cp", 1252);
            return db;
        }

        [Fact]
        public void ContentStoredInAnAnsiCodePageIsReadInIt()
        {
            Db db = Ansi(Db.Layout2003().Messages("1_11", "1000000000000011", ("Ann", "bob@commail.net", "Café", FolderTests.Received, "12")).Index("Parent", "5740"), "Text");
            // The Calendar table gets "LongText" while the Inbox table above got "Text", so both
            // text types are read.
            Ansi(db.Messages("1_13", "1000000000000013", ("Eve", "fay@commail.net", "Crème brûlée", FolderTests.Received, "5")).Index("Parent", "5740"), "LongText");
            // Read by the save dialog, then by the main window when the folders were opened.
            Assert.Equal(new[] { "Subject: Crème brûlée", "Subject: Café" }, Save(db, true).Saved().Where(l => l.StartsWith("Subject: ")));
            // Calendar is saved before Inbox, so its subject comes first in both runs.
            Assert.Equal(new[] { "Subject: Crème brûlée", "Subject: Café" }, Save(db, true, null, new[] { "Alice", "Inbox" }, new[] { "Alice", "Calendar" }).Saved().Where(l => l.StartsWith("Subject: ")));
        }

        [Fact]
        public void FoldersNeverOpenedAreSavedAsIfTheyHadBeenOpened()
        {
            Run opened = Save(WithMessages(), true, null, new[] { "Alice", "Inbox" }, new[] { "Alice", "Calendar" }, new[] { "Alice", "Inbox", "Projects" });
            Run unopened = Save(WithMessages(), true);
            Assert.Equal(3, unopened.Saved().Count(l => l.StartsWith("Subject: ")));
            // Both runs give the same file name and the same content.
            Assert.Equal(opened.Pst, unopened.Pst);
            // The log holds one row per checked folder, as when the folders were opened.
            Assert.Equal(new[] { "Alice|/Calendar|1|1", "Alice|/Inbox|2|2", "Alice|/Inbox/Projects|0|0" }, unopened.Rows());
        }
    }
}
