using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    /// <summary>
    /// Message preview (2003 layout). The preview's WebBrowser has no engine under Mono (its host
    /// is Mono's NullBrowser: Navigate keeps nothing, Url stays empty), so these tests read the
    /// files the preview writes in the temp folder for Navigate.
    /// </summary>
    [Collection("ui")]
    public class PreviewTests
    {
        private static readonly string Temp = Path.GetTempPath();
        // The body file (HTML body / any other body), the item file and the item page.
        private static readonly string[] Files = { "217718", "217740", "217792", "217930" };

        /// <summary>Selects the list's row as a click does and waits for the preview worker.</summary>
        private static ExMailHeaderClass Show(Form form, int row)
        {
            foreach (string file in Files)
            {
                File.Delete(Temp + file);
            }
            ListView list = (ListView)Ui.Find(form, "messageListView");
            list.SelectedIndices.Clear();
            list.SelectedIndices.Add(row);
            Assert.True(Ui.Pump(() => !Ui.Get<BackgroundWorker>(form, "previewWorker").IsBusy));
            return (ExMailHeaderClass)list.Items[row].Tag;
        }

        private static string[] Fields(Form form) => new[] { "fromTextBox", "subjectTextBox", "toTextBox", "dateTextBox" }.Select(name => Ui.Find(form, name).Text).ToArray();

        [Fact]
        public void SelectingAMessageShowsItsHeaderAndTheNextReplacesIt_NoBodyIsReadForThisVersion()
        {
            string path = FolderTests.WithMessages().Save(Db.TempPath("preview.edb"));
            Form form = OpenDatabaseTests.Open(path);
            try
            {
                FolderTests.Select(form, "Alice", "Inbox");
                ListView attachments = (ListView)Ui.Find(form, "attachmentListView");

                ExMailHeaderClass second = Show(form, 1);
                Assert.Equal(new[] { "Cy", "Minutes", "Dee", FolderTests.Received.AddDays(1).ToString() }, Fields(form));
                ExMailHeaderClass first = Show(form, 0);
                Assert.Equal(new[] { "Ann", "Hello", "Bob", FolderTests.Received.ToString() }, Fields(form));

                // ExtractMessageData dispatches on the version as text ("2003") against hidden
                // strings (placeholders 203228/203240/203432/205914), so no version reads a body:
                // no body file is written, the preview is handed the empty path, no attachments.
                Assert.Null(first.MessageBody);
                Assert.Null(second.MessageBody);
                Assert.All(Files, file => Assert.False(File.Exists(Temp + file)));
                Assert.Empty(attachments.Items);

                // Numbers restart in each folder: the preview looks the number up in the shown folder.
                FolderTests.Select(form, "Alice", "Calendar");
                Show(form, 0);
                Assert.Equal(new[] { "Eve", "Lunch", "Fay", FolderTests.Received.ToString() }, Fields(form));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ContactsListsCalendarItemsAndTasksGetAnItemPageOtherMessagesNone()
        {
            DateTime received = FolderTests.Received;
            string path = Db.Layout2003()
                .Messages("1_11", "1000000000000011",
                    ("Ann", "Bob", "Card", received, "1"), ("Cy", "Dee", "Team", received, "2"), ("Eve", "Fay", "Lunch", received, "3"),
                    ("Gil", "Hal", "Todo", received, "4"), ("Ida", "Jo", "Note", received, "5"))
                .Classes("IPM.214562", "IPM.213592", "IPM.216270", "IPM.4928", "IPM.Note")
                .Save(Db.TempPath("items.edb"));
            Form form = OpenDatabaseTests.Open(path);
            try
            {
                Assert.Equal(5, FolderTests.Select(form, "Alice", "Inbox").Count);
                // The page embeds the item file, then the body file: with no body read its path is empty.
                string page = "217814" + "217868" + Temp + "217792" + "217896" + "217868" + "" + "217896" + "217904";
                for (int row = 0; row < 4; row++)
                {
                    ExMailHeaderClass item = Show(form, row);
                    Assert.Equal(item.szSubject, Fields(form)[1]);
                    Assert.Equal(page, File.ReadAllText(Temp + "217930"));
                    Assert.Equal("", File.ReadAllText(Temp + "217792"));
                }
                Show(form, 4);
                Assert.Equal("Note", Fields(form)[1]);
                Assert.False(File.Exists(Temp + "217930"));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
