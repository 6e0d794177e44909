/*
 * Checks how the program treats a pending-load job file found at startup: it resumes the load,
 * reports a missing database, or ignores a malformed job. PendingJobFile calls the program's
 * private static GetTempDir through reflection with Application.StartupPath, creates that folder,
 * and returns the path of "tmpsch.abc" inside it. Each test writes this file before Ui.Start,
 * because the program reads it while starting.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    [Collection("ui")]
    public class ResumeTests
    {
        private static string PendingJobFile()
        {
            // GetTempDir is non-public, so NonPublic | Static is needed; if it were renamed,
            // GetMethod would return null and Invoke would throw.
            MethodInfo tempDir = typeof(ExchangeMailBoxRecovery).GetMethod("GetTempDir", BindingFlags.NonPublic | BindingFlags.Static);
            string folder = (string)tempDir.Invoke(null, new object[] { Application.StartupPath });
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "tmpsch.abc");
        }

        [Fact]
        public void APendingLoadIsResumedAtStartWithoutAnyDialog()
        {
            string path = Db.Layout2003().Save(Db.TempPath("resume.edb"));
            string job = PendingJobFile();
            // Four '|'-separated fields: "job", the database path, a .tmp path and the system temp
            // folder.
            File.WriteAllText(job, "job|" + path + "|" + Db.TempPath("resume.tmp") + "|" + Path.GetTempPath());
            Form form = Ui.Start();
            try
            {
                TreeView tree = (TreeView)Ui.Find(form, "folderTreeView");
                Assert.True(Ui.Pump(() => Ui.Get<bool>(form, "databaseLoaded"), 20000));
                Ui.Pump(() => false, 300);
                Assert.Equal(new[] { "Alice", "Bob" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Minus 1 drops the root, leaving 7: Alice, Inbox, Projects, Calendar, Bob, Sent
                // Items, Archive.
                Assert.Equal(7, OpenDatabaseTests.Paths(tree.Nodes).Count() - 1);
                Assert.Empty(Ui.Dialogs);
                // A resumed job's file is removed, unlike the malformed one below.
                Assert.False(File.Exists(job));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void APendingLoadWhoseFileIsGoneIsReportedAndTheProgressBarHidden()
        {
            string path = Db.TempPath("gone-resume.edb");
            File.Delete(path);
            File.WriteAllText(PendingJobFile(), "job|" + path + "|" + Db.TempPath("resume.tmp") + "|" + Path.GetTempPath());
            Form form = Ui.Start();
            try
            {
                Assert.True(Ui.Pump(() => Ui.Dialogs.Any(), 20000));
                Assert.Contains("gone-resume.edb", Ui.Get<string>(Ui.Dialogs.Single(), "msgbox_text"));
                Assert.False(Ui.Find(form, "progressBar").Visible);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AMalformedPendingJobFileIsLeftAloneAndTheProgramStartsNormally()
        {
            string job = PendingJobFile();
            // Only three fields, so the job does not match the four-field form used above.
            File.WriteAllText(job, "job|" + Db.TempPath("resume.edb") + "|only three fields");
            Form form = Ui.Start();
            try
            {
                Assert.True(Ui.Pump(() => Ui.Dialogs.Any()));
                Assert.IsType<EvaluationsDlg>(Ui.Dialogs.Single());
                Assert.Empty(((TreeView)Ui.Find(form, "folderTreeView")).Nodes);
                Assert.True(File.Exists(job));
            }
            finally
            {
                form.Close();
                // The program leaves this file in place, so the test deletes it to keep it from
                // resuming in later tests.
                File.Delete(job);
            }
        }
    }
}
