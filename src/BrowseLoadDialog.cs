/*
 * Takes a database path, typed in or picked with a file browser, and opens it on OK through the
 * managed ESENT wrapper. The steps are: create and start a new instance, begin a session, attach
 * the file read-only, then open it. On success the session id and database id are exposed through
 * Session and Database and the dialog closes with OK. Any exception while opening closes it with
 * Cancel, and neither value is set. The caller reads SelectedFilePath, Session and Database after
 * ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// Asks for the database file and opens it: on OK the caller takes the chosen path, the
    /// session and the database. A file that does not open ends the dialog with Cancel.
    /// </summary>
    public class BrowseLoadDialog : Form
    {
        private readonly TextBox pathTextBox = new TextBox();
        private readonly Button browseButton = new Button();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        /// <summary>
        /// Gives the window title when the form loads, so set it before showing the dialog; a null
        /// value leaves the title empty.
        /// </summary>
        public Product pd { get; set; }
        public string SelectedFilePath { get; set; }
        public JET_SESID Session { get; private set; }
        /// <summary>
        /// Nullable so that it stays null until a database opens; a null value tells the caller
        /// nothing was opened.
        /// </summary>
        public JET_DBID? Database { get; private set; }

        public BrowseLoadDialog()
        {
            this.ClientSize = new System.Drawing.Size(460, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.pathTextBox.SetBounds(12, 12, 340, 22);
            this.browseButton.SetBounds(360, 11, 88, 24);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += BrowseButton_Click;
            this.okButton.SetBounds(264, 44, 88, 24);
            this.okButton.Text = "OK";
            this.okButton.Click += OkButton_Click;
            this.cancelButton.SetBounds(360, 44, 88, 24);
            this.cancelButton.Text = "Cancel";
            // Pressing Escape or this button closes the dialog with Cancel without running any
            // handler.
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { pathTextBox, browseButton, okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            // The title is read at Load, not in the constructor, because pd is assigned after the
            // form is built.
            this.Load += (sender, e) => this.Text = pd != null ? pd.pd_title : "";
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Exchange database (*.edb)|*.edb|All files (*.*)|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.pathTextBox.Text = dialog.FileName;
                }
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Stored before the open attempt, so SelectedFilePath holds the entered text even when
            // the dialog ends with Cancel.
            this.SelectedFilePath = this.pathTextBox.Text;
            try
            {
                // A fresh GUID names the instance, so every OK press starts a separately named
                // instance.
                Instance instance = new Instance(Guid.NewGuid().ToString());
                instance.Init();
                Session session = new Session(instance);
                // The file must be attached before JetOpenDatabase can open it by the same path;
                // read-only attachment leaves the file unchanged.
                Api.JetAttachDatabase(session.JetSesid, this.SelectedFilePath, AttachDatabaseGrbit.ReadOnly);
                JET_DBID dbid;
                Api.JetOpenDatabase(session.JetSesid, this.SelectedFilePath, null, out dbid, OpenDatabaseGrbit.None);
                this.Session = session.JetSesid;
                this.Database = dbid;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                // A missing, locked or unreadable file all end the same way: Cancel, with no
                // message shown.
                this.DialogResult = DialogResult.Cancel;
            }
            // The dialog closes after either outcome, so ShowDialog returns whichever result was
            // set above.
            this.Close();
        }
    }
}
