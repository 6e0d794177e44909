/*
 * Starts the main form through Ui.Start, with or without given product data, and checks its
 * licence state, help links and exit. The licence tests read the window title and, in one case,
 * the registry value that holds the fetched product data. In another they write their own site
 * data into the product's registry key and ask the form to apply it again. The help test builds
 * small shell scripts as product addresses, so it needs /bin/sh and chmod. Each script writes its
 * field name to a log, which shows which address a menu item or button opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    [Collection("ui")]
    public class LicenceAndHelpTests
    {
        [Fact]
        public void WithNoLicenceTheTitleShowsTheTrialAndTheEvaluationDialogOpens()
        {
            Form form = Ui.Start();
            try
            {
                // The assertion fails if Ui.Pump gives up before any dialog has been shown.
                Assert.True(Ui.Pump(() => Ui.Dialogs.Any()));
                Assert.Equal("MailBoxRecovery Standard [Offline Trial] [Version: 3.0 / 3.0.1", form.Text);
                EvaluationsDlg dialog = Assert.IsType<EvaluationsDlg>(Ui.Dialogs.Single());
                Assert.Equal("MailBoxRecovery Standard", dialog.pd.pd_title);
                // The product data fetched at the first start is kept for the next one.
                Assert.Contains("<title>MailBoxRecovery Standard</title>", (string)Registry.CurrentUser.OpenSubKey(Ui.ProductKey).GetValue("pd_data"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LicenceDataThatIsNotValidLeavesTheCopyUnlicensed()
        {
            Form form = Ui.Start();
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Ui.ProductKey))
                {
                    // The eight bytes are arbitrary; they are written before ApplyActivationState
                    // runs, so the state is read again from this value.
                    key.SetValue("sf_site_data", Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
                }
                Ui.Call(form, "ApplyActivationState");
                Assert.Equal("6072", Ui.Get<string>(form, "ActivationStatus"));
                // The whole title is compared, so its wording changes with the activation state.
                Assert.Equal("MailBoxRecovery Standard2197403.0 / 3.0.1", form.Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void HelpItemsOpenTheProductAddresses()
        {
            // Each product address is a small program that records its own name when it is opened.
            string log = Db.TempPath("opened.txt");
            // The log is removed first so that only a script started by this test can create it.
            File.Delete(log);
            string[] fields = { "about_url", "helpurl", "buyurl", "support_url", "demo_url" };
            string product = "<root><product><title>T</title><version>1</version><sales>s</sales><support>s</support><contact_url>c</contact_url>";
            foreach (string field in fields)
            {
                string program = Db.TempPath(field);
                // The script uses >> to append its field name to the log, so it creates the log
                // when the log is missing.
                File.WriteAllText(program, "#!/bin/sh\necho " + field + " >> " + log + "\n");
                // The file must be executable before the form starts it as a program, so the test
                // waits for chmod to finish.
                System.Diagnostics.Process.Start("chmod", "+x " + program).WaitForExit();
                product += "<" + field + ">" + program + "</" + field + ">";
            }
            Form form = Ui.Start(product + "</product></root>");
            try
            {
                // MenuStrip and StatusStrip derive from ToolStrip, so they are excluded to leave
                // the one toolbar.
                ToolStrip toolbar = form.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip) && !(t is StatusStrip));
                ToolStripMenuItem help = form.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "Help");
                string[] opened = help.DropDownItems.Cast<ToolStripItem>()
                    .Concat(new[] { toolbar.Items["aboutToolButton"], toolbar.Items["productToolButton"] })
                    .Select(item => Opened(item, log)).ToArray();
                // The first three names come from the Help menu's items in order, and the Help
                // menu must hold exactly three items for the arrays to match. The About button
                // opens about_url and the product button opens buyurl; support_url and demo_url
                // are not expected.
                Assert.Equal(new[] { "about_url", "helpurl", "buyurl", "about_url", "buyurl" }, opened);
            }
            finally
            {
                form.Close();
            }
        }

        private static string Opened(ToolStripItem item, string log)
        {
            // Each click starts from a missing log, so the text read back names only the address
            // this item opened, and an item that opens nothing fails the Pump assertion.
            File.Delete(log);
            item.PerformClick();
            Assert.True(Ui.Pump(() => File.Exists(log)));
            return File.ReadAllText(log).Trim();
        }

        [Fact]
        public void ExitClosesTheProgram()
        {
            Form form = Ui.Start();
            ToolStrip toolbar = form.Controls.OfType<ToolStrip>().Single(t => !(t is MenuStrip) && !(t is StatusStrip));
            toolbar.Items.Cast<ToolStripItem>().Single(i => i.Text == "Exit").PerformClick();
            // There is no finally here because the click itself closes the form; the test passes
            // when the form is hidden or disposed.
            Assert.True(Ui.Pump(() => !form.Visible || form.IsDisposed));
        }

    }
}
