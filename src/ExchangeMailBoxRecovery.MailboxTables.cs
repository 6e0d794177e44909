using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// Mailbox and folder table lookups, attachments found by their key, and the form's setup
    /// helpers.
    /// </summary>
    public partial class ExchangeMailBoxRecovery : Form
    {


        // The column the Read*Column readers read.
        private JET_COLUMNID readColumnId;
        // Names of the attachments already listed for the message, when set.
        private string stmAttachmentNames;
        // Header keys WriteDatabaseHeader writes into a database file of a known layout.
        private string edbHeaderKey;
        private string edbHeaderKey4k;
        private string stmHeaderKey4k;
        private string edbHeaderKey8k;

        /// <summary>The folder Outlook is installed in, or "" when it is not installed.</summary>
        private static string getOutlookInstallPath()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\OUTLOOK.EXE"))
            {
                return key == null ? "" : Convert.ToString(key.GetValue("Path"));
            }
        }

        /// <summary>Runs when the header bytes could not be written: nothing was changed, so nothing is undone.</summary>
        private void OnDatabaseHeaderWriteFailed(string filePath)
        {
        }

        /// <summary>
        /// The record of an attachment: its row in the table, found by the attachment key, with its
        /// column values joined by the record separator (data first, then name).
        /// </summary>
        private string ReadAttachmentRecord(string tableName, string key)
        {
            List<Func<JET_SESID, JET_TABLEID, string>> readers = new List<Func<JET_SESID, JET_TABLEID, string>>();
            object columnId = null;
            Hashtable columns = new Hashtable();
            string[] names = Api.GetTableColumns(jetSessionId, jetDatabaseId, tableName).Select(column => column.Name).ToArray();
            BuildColumnReaders(jetSessionId, jetDatabaseId, tableName, names, ref readers, ref columnId, ref columns, false);
            string record = ReadColumnValue(jetSessionId, jetDatabaseId, tableName, readers, TextParsing.HexToBytes(key.TrimEnd('\\')));
            return record == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644) ? "" : record;
        }

        /// <summary>The content of an attachment found by its key, and its name; null when there is none.</summary>
        private byte[] ReadAttachmentContent(string tableName, string key, ref string attachmentName)
        {
            List<string> parts = SplitOnSeparator(ReadAttachmentRecord(tableName, key), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644), false);
            if (parts.Count < 2)
            {
                return null;
            }
            attachmentName = parts[1];
            return TextParsing.HexToBytes(parts[0]);
        }

        /// <summary>An attachment name with the characters a file name cannot hold removed.</summary>
        private static string RemoveInvalidFileNameChars(string name)
        {
            return new string(name.Where(c => Array.IndexOf(Path.GetInvalidFileNameChars(), c) < 0).ToArray());
        }

        // Column names of the mailbox table, for 2003 to 2010 and for 2013: an id and a name.
        private readonly string[] mailboxTableColumns = { "MailBoxID", "MailBoxName" };
        private readonly string[] mailboxTableColumns2013 = { "MailBoxID", "MailBoxName" };

        /// <summary>The registry key and product id are set before anything reads them.</summary>
        private void InitializeFormSettings()
        {
            irGhu0naow = new Product();
            b7lhokqAEd = new Lisense();
            tableNameLookup = new Hashtable();
            // The workers marshal their updates through the progress bar, which starts hidden: its
            // window is made now, on this thread, so that it belongs to the form's thread.
            IntPtr progressWindow = this.progressBar.Handle;
            ApplyActivationState();
            StartInitialization();
        }

        /// <summary>Double buffering for a control that does not expose the property.</summary>
        private static void SetDoubleBuffered(Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, true, null);
        }

        /// <summary>Binds the message list's text columns to the header fields they show.</summary>
        private void BindMessageListColumns()
        {
            this.fromColumn.AspectName = nameof(ExMailHeaderClass.szFrom);
            this.subjectColumn.AspectName = nameof(ExMailHeaderClass.szSubject);
            this.dateColumn.AspectName = nameof(ExMailHeaderClass.szDate);
            this.messageListView.SmallImageList = this.listImageList;
        }

        /// <summary>True when the product's site answers.</summary>
        private bool CheckForInternetConnection()
        {
            try
            {
                WebRequest request = WebRequest.Create(irGhu0naow.pd_demo_url);
                request.Timeout = 5000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The folder under the user's temp folder kept for the program folder given.</summary>
        private static string GetTempDir(string programFolder)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetFileName(programFolder.TrimEnd('\\', '/')));
        }

        /// <summary>A folder path with a closing backslash.</summary>
        private static string replacePath(string path)
        {
            return path.EndsWith("\\") ? path : path + "\\";
        }


        /// <summary>
        /// The table that holds the messages of a folder (or the folders of a mailbox), named as
        /// the save dialog names it: for 2013 the version's table name followed by the id; for the
        /// others the name, the id's first half read as hex without its trailing zeros, "_" and the
        /// id's second half without its leading zeros. "" when the id is shorter than 8 or not hex.
        /// </summary>
        private string GetTopParentString(string id, int version, string filter)
        {
            if (version == 2013)
            {
                return filter + id;
            }
            if (version == 2010 && id.Length > 16)
            {
                id = id.Substring(3);
            }
            if (id.Length < 8)
            {
                return "";
            }
            string lookupId = id.Length >= 16 ? id.Substring(8, 8).TrimStart('0') : "";
            int number;
            if (!int.TryParse(id.Substring(0, 8).TrimEnd('0'), System.Globalization.NumberStyles.HexNumber, null, out number))
            {
                return "";
            }
            return filter + number + "_" + lookupId;
        }

        /// <summary>The header columns the message list reads, by their names in the table.</summary>
        internal static readonly string[] HeaderColumns = new[] { 5740, 5760, 5666, 5694, 5720, 5792, 5816, 5832, 5860, 5898, 5940, 5998, 6010 }.Select(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS).ToArray();

        private string[] TypeBasedColumn(string version) => HeaderColumns;

        /// <summary>Fills the mailbox list from the rows of the mailbox table: id, then name.</summary>
        private void FillMailboxList(JET_SESID session, JET_DBID database, string tableName, List<Func<JET_SESID, JET_TABLEID, string>> columns)
        {
            if (columns.Count == 0)
            {
                return;
            }
            using (Table table = new Table(session, database, tableName, OpenTableGrbit.ReadOnly))
            {
                Api.MoveBeforeFirst(session, table);
                while (Api.TryMoveNext(session, table))
                {
                    List<string> values = columns.Select(column => column(session, table)).ToList();
                    ExMailBoxDetailsClass mailbox = new ExMailBoxDetailsClass();
                    mailbox.MailBoxID = values[0];
                    mailbox.MailBoxName = values.Count > 1 ? values[1] : values[0];
                    mailboxDetailsList.Add(mailbox);
                }
            }
        }

        /// <summary>Reads the folders of each mailbox of a 2013 database from the mailbox's own table.</summary>
        private void ProcessMailBoxes2013(bool option)
        {
            int num = 1;
            foreach (ExMailBoxDetailsClass mailbox in this.mailboxDetailsList)
            {
                string tableName = GetTopParentString(mailbox.MailBoxID.ToLower(), 2013, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206490));
                this.ReadFolderTable(tableName, num.ToString(), "");
                num++;
            }
        }
    }

    /// <summary>Version markers the folder reader compares with.</summary>
    internal static class MagicNumbers
    {
        // The folder id column before a folder is chosen.
        public const string MainFolderId = "0";
        // The version, as text, whose headers are read with the root column set.
        public const string RootFolderId = "2013";
    }
}

namespace ExchangeMailBoxRecovery
{
    /// <summary>Text reduced to what a plain ASCII file name can hold.</summary>
    internal static class TextConverter
    {
        /// <summary>Keeps printable ASCII; other characters become '_' when replace is set and are dropped otherwise.</summary>
        public static string toASCII(string text, bool replace)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c >= ' ' && c < 127)
                {
                    builder.Append(c);
                }
                else if (replace)
                {
                    builder.Append('_');
                }
            }
            return builder.ToString();
        }
    }
}
