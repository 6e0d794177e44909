/*
 * Writes recovered mailbox content from an Exchange database into an Outlook data file and works
 * out which database table holds a folder's messages. The properties expose the form's shared
 * state for other code to read and set: the ESENT session, instance and database ids, the table
 * list, the folder tree and the owning recovery window. A save opens or creates the output file
 * with OpenOrCreatePst, builds folder paths in it with CreateFolderOnPST or
 * CreateSystemFolderOnPST, and disposes it with ClosePST. The isClosing flag, set by the Stop
 * button or by a failed open, tells a running save to stop. ResolveTableName and
 * GetMessageTable20102013 turn hex identifiers into table names found in szTableList, and the
 * byte-array helpers turn column values into text.
 */
using System;
using System.IO;
using System.Management;
using System.Security;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Outlook.Pst;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    #region "Global Function Class"

    public partial class SaveMailbox : Form
    {
        public string AttachmentTableName20032007
        {
            get { return attachmentTableName20032007; }
            set { attachmentTableName20032007 = value; }
        }
        public List<ExMailBoxDetailsClass> AllMailBoxDetails
        {
            get { return lstExMailboxesDetailsClass; }
            set { lstExMailboxesDetailsClass = value; }
        }
        public List<ExMailBoxFolderTreeClass> AllMailboxFolderTreeList
        {
            get { return lstExMailBoxFolderTreeClass; }
            set { lstExMailBoxFolderTreeClass = value; }
        }
        public List<ExMailBoxTableList> AllTableList
        {
            get { return lstExMailBoxTableList; }
            set { lstExMailBoxTableList = value; }
        }
        public object EsentdbSession
        {
            get { return esentdbSession; }
            set { esentdbSession = value; }
        }
        /// <summary>
        /// Backed by sesId, a separate field from the one behind the session property below, so
        /// setting one of these two session ids does not change the other.
        /// </summary>
        public JET_SESID EsentdbSesssionID
        {
            get { return sesId; }
            set { sesId = value; }
        }
        public object EsentdbInstance
        {
            get { return esentdbInstance; }
            set { esentdbInstance = value; }
        }
        public JET_DBID EsentdbID
        {
            get { return dbId; }
            set { dbId = value; }
        }
        public string szAppData
        {
            get { return appData; }
            set { appData = value; }
        }
        public JET_SESID session
        {
            get { return sessionId; }
            set { sessionId = value; }
        }
        /// <summary>
        /// Maps lower-cased table names to table names: ResolveTableName indexes it by a
        /// lower-cased name, and GetMessageTable20102013 scans its values as candidate names.
        /// </summary>
        public Hashtable szTableList
        {
            get { return tableList; }
            set { tableList = value; }
        }
        public ExchangeMailBoxRecovery MailBoxRecovery
        {
            get { return mailBoxRecovery; }
            set { mailBoxRecovery = value; }
        }
        public bool ispubdb
        {
            get { return isPublicDatabase; }
            set { isPublicDatabase = value; }
        }

        #region "Constructor"
        /// <summary>
        /// Constructor method
        /// </summary>
        public SaveMailbox()
        {
            saveDestination = "";
            sMessagesHeaderList = new List<ExMailHeaderClass>();
            // The fourteen fixed names come first, and the recovery window's extra header columns
            // follow in their own order.
            messageColumnNames = new string[]{"Subject", "From Email Address",
								"To Email Address", "Cc", "Bcc", "Message date (UTC)",
								"Message class", "Importance", "Body (Text)", "Body (HTML)",
								"Attachment 1", "Attachment 2", "Attachment 3", "Attachment 4"}
								// The header columns of a message table, as the main window reads them;
								// LoadMessageHeaders finds its values by these names.
								.Concat(ExchangeMailBoxRecovery.HeaderColumns).ToArray();
            exportFileName = "-- No date --\r\nThere are no items with a date in this folder.";

            logFilePath = string.Empty;
            messageCharset = string.Empty;
            strClientLngCode = string.Empty;
            strClientLngCodeCNT = string.Empty;
            replayExceptionMsg = string.Empty;
            emailFolderName = string.Empty;

            InitializeComponent();
        }
        #endregion

        #region "Public Event Methods"

        /// <summary>
        /// Treeview to associate
        /// </summary>
        public TreeView treeView
        {
            // Write-only; it only swaps in the tree whose nodes the form works on.
            set { TVFolder = value; }
        }
        /// <summary>
        /// Clears isClosing so that a stop request from an earlier run does not end the next one.
        /// If the Outlook entry is missing, FindString returns -1, which clears the selection.
        /// </summary>
        private void radSelected_Click(object sender, EventArgs e)
        {
            isClosing = false;
            int i = exportFormatComboBox.FindString("Outlook (.pst)");
            exportFormatComboBox.SelectedIndex = i;
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            // The same button either stops a running save or closes the form. While a save runs
            // the worker keeps the start button disabled; it checks this flag and closes the form
            // itself once it stops. (The test was on a "Next >" caption nothing ever sets, so Stop
            // only closed the form and the save ran on.)
            if (!BtnStart.Enabled)
            {
                isClosing = true;
            }
            else
            {
                Close();
            }
        }
        /// <summary>
        /// A missing file is created in the Unicode format; an existing file is opened and added to
        /// rather than replaced.
        /// </summary>
        private void OpenOrCreatePst(string fpath, string mname)
        {
            // An existing file that can't be opened is kept: the error is shown and the save run
            // stops, as a stop request does.
            if (!File.Exists(fpath))
            {
                outPst = PersonalStorage.Create(fpath, FileFormatVersion.Unicode);
            }
            else
            {
                try
                {
                    outPst = PersonalStorage.FromFile(fpath,true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    isClosing = true;
                    return;
                }
            }

            // With an empty mailbox name, the store keeps its current display name and no standard
            // folders are created.
            if (mname != "")
            {
                outPst.Store.ChangeDisplayName(mname);
                // An exception from any one of these calls ends the block, so the folders after it
                // in this order are not created, and nothing is reported.
                try
                {
                    outPst.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointments);
                    outPst.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                    outPst.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                    outPst.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    outPst.CreatePredefinedFolder("Notes", StandardIpmFolder.Notes);
                    outPst.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
                    outPst.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Disposal errors are ignored, so closing an output file that is already disposed or was
        /// never opened does not interrupt the caller.
        /// </summary>
        private void ClosePST()
        {
            try
            {
                outPst.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts only checked nodes with no children; a node with children adds its children's
        /// count whatever its own check state. Example: a checked parent with two leaves, one of
        /// them checked, counts 1. A null collection counts 0.
        /// </summary>
        private int CountCheckedLeafNodes(TreeNodeCollection res)
        {
            int count = 0;
            if (res != null)
            {
                foreach (TreeNode tnode in res)
                {
                    if (tnode.Nodes.Count == 0)
                    {
                        if (tnode.Checked)
                        {
                            count++;
                        }
                    }
                    else if (tnode.Nodes.Count > 0)
                    {
                        count += CountCheckedLeafNodes(tnode.Nodes);
                    }
                }
            }
            return count;
        }
        #endregion
   
        #region "Private Event Methods"

        /// <summary>
        /// Walks the path one separator-delimited segment at a time from the root. It reuses a
        /// subfolder whose display name matches exactly (case-sensitive) or adds a new one.
        /// Example: "Inbox\Work" finds or creates Inbox under the root, then Work under Inbox. The
        /// folder reached is kept in mainFolder, and its full path is returned.
        /// </summary>
        private string CreateFolderOnPST(string s)
        {
            try
            {
                string[] temArr = s.Split(Path.DirectorySeparatorChar);
                FolderInfo fInfo = outPst.RootFolder;
                foreach (string t in temArr)
                {
                    if (outPst != null)
                    {
                        try
                        {
                            IEnumerable<FolderInfo> folders = fInfo.EnumerateFolders();
                            bool bPresent = false;
                            // When several subfolders share the name, the last one enumerated
                            // wins.
                            foreach (FolderInfo subfolder in folders)
                            {
                                if (subfolder.DisplayName == t)
                                {
                                    bPresent = true;
                                    fInfo = subfolder;
                                }
                            }
                            if (!bPresent)
                            {
                                fInfo = fInfo.AddSubFolder(t);
                            }
                        }
                        catch
                        {
                            // A failing segment is skipped and the walk goes on from the current
                            // folder, so any later segments end up one level higher than the path
                            // says.
                            continue;
                        }
                    }
                }
                mainFolder = fInfo;

            }
            catch
            {
            }
            return mainFolder.RetrieveFullPath();
        }
        /// <summary>
        /// t is the source container class and must not be null, because the mapping below calls
        /// ToLower on it. Classes that match no branch, such as IPF.Note or IPF.StickyNote, pass
        /// through unchanged. The branches are tested in order, so any class containing "folder"
        /// becomes IPF.Note before the later tests run.
        /// </summary>
        private string CreateSystemFolderOnPST(string s, string t)
        {

            string[] temArr = s.Split(Path.DirectorySeparatorChar);

            // Container classes from the source database are mapped onto the folder types an
            // Outlook data file supports.
            if (t == "IPF.Configuration" || t.ToLower().Contains("syncissues") || t.ToLower().Contains("folder"))
            {
                t = "IPF.Note";
            }
            else if (t == "IPF.Imap" || t == "IPF.Appointment" || t.ToLower().Contains("ipf.appointment") || t.ToLower().Contains("ipf.imap"))
            {
                t = "IPF.Appointment";
            }
            else if (t == "IPF.Contact" || t == "Microsoft.Contact.DistList" || t.ToLower().Contains("microsoft.contact.distlist"))
            {
                t = "IPF.Contact";
            }
            else if (t == "IPF.Journal" || t == "ConversationAction" || t.ToLower().Contains("ipf.journal"))
            {
                t = "IPF.Journal";
            }
            else if (t == "IPF.Task" || t == "Microsoft.Winmail.Mdn" || t.ToLower().Contains("microsoft.winmail.mdn"))
            {
                t = "IPF.Task";
            }
            FolderInfo fInfo = outPst.RootFolder;
            string tGiven = t;
            // Example: with t empty and s "Calendar\Team", a new Calendar gets IPF.Appointment and
            // a new Team falls back to IPF.Note; a Calendar that already exists is reused as it
            // is.
            foreach (string t1 in temArr)
            {
                t = tGiven;
                if (outPst != null)
                {
                    try
                    {
                        IEnumerable<FolderInfo> folders = fInfo.EnumerateFolders();
                        bool bPresent = false;
                        foreach (FolderInfo subfolder in folders)
                        {
                            if (subfolder.DisplayName == t1)
                            {
                                bPresent = true;
                                fInfo = subfolder;
                            }
                        }
                        // Only newly created path segments get a type; existing folders keep
                        // whatever type they already have. Each segment starts from the given
                        // type, so a type chosen for one segment does not carry over.
                        if (!bPresent)
                        {
                            // Deleted Items is always created as a mail folder, whatever the
                            // incoming type.
                            if (t1 == "Deleted Items")
                            {
                                t = "IPF.Note";
                            }
                            else if (t == "")
                            {
                                if (t1 == "Inbox")
                                {
                                    t = "IPF.Note";
                                }
                                else if (t1 == "Contacts")
                                {
                                    t = "IPF.Contact";
                                }
                                else if (t1 == "Calendar")
                                {
                                    t = "IPF.Appointment";
                                }
                                else if (t1 == "Journal")
                                {
                                    t = "IPF.Journal";
                                }
                                else if (t1 == "Tasks")
                                {
                                    t = "IPF.Task";
                                }
                                else if (t1 == "Notes")
                                {
                                    t = "IPF.StickyNote";
                                }
                                else
                                {
                                    t = "IPF.Note";
                                }
                            }
                            fInfo = fInfo.AddSubFolder(t1, t);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // Returns the root folder's path, not the path of the folder just created, unlike
            // CreateFolderOnPST.
            return outPst.RootFolder.RetrieveFullPath();
        }
        /// <summary>
        /// The chosen path is written to the text box only on OK with a non-empty path; a cancelled
        /// dialog changes nothing.
        /// </summary>
        private void Browse(object sender, EventArgs e)
        {
            DialogResult res;
            FolderBrowserDialog saveFileDialog1 = new FolderBrowserDialog();
            res = saveFileDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                saveDestination = saveFileDialog1.SelectedPath.ToString();
                if (saveDestination != "")
                {
                    TxtEdbOutputFilePath.Text = saveDestination;
                }
            }
        }
      
        #endregion

        #region "Output file save Functions"

        /// <summary>
        /// Fetches the "new" table query for the current Exchange version and passes it on with the
        /// folder. Any exception is swallowed, so a folder that fails simply produces no output.
        /// </summary>
        private void SaveQuery(ExMailBoxFolderTreeClass folderinfo)
        {
            try
            {

                string ver = GetMailBoxTableQuery(exchangeVersion, "new");
                SaveHexContent(exchangeVersion, ver, folderinfo);
            }
            catch
            {
            }

        }
        /// <summary>
        /// The kind is compared case-insensitively. new: 2013 and 2010 each have their own query.
        /// old: 2010 has its own query, and 2013 gets the same query as under new. single: only
        /// 2013 has a query. Any other version or kind gives "".
        /// </summary>
        string GetMailBoxTableQuery(int verint, string verstring)
        {
            string verQuery = "";
            if (verstring.ToLower() == "new")
            {
                if (verint == 2013)
                {
                    verQuery = XMLStructure.NewMailBoxTableQueryExchange2013;
                }
                else if (verint == 2010)
                {
                    verQuery = XMLStructure.NewMailBoxTableQueryExchange2010;
                }
                else
                {
                    verQuery = "";
                }
            }
            else if (verstring.ToLower() == "old")
            {
                if (verint == 2013)
                {
                    verQuery = XMLStructure.NewMailBoxTableQueryExchange2013;
                }
                else if (verint == 2010)
                {
                    verQuery = XMLStructure.OldMailBoxTableQueryExchange2010;
                }
                else
                {
                    verQuery = "";
                }
            }
            else if (verstring.ToLower() == "single")
            {
                if (verint == 2013)
                {
                    verQuery = XMLStructure.SingleMailBoxTableQueryExchange;
                }
                else
                {
                    verQuery = "";
                }
            }
            return verQuery;

        }
        /// <summary>
        /// tablestring holds 8 lookup characters followed by a message-table id. Example:
        /// "0a03000000001f2b" gives lookup "0a030000", id "1f2b" (leading zeros removed), first
        /// part "0a" and create part "03". It returns the first listed table whose name contains
        /// parentschema, ends in text containing the id, and starts with a prefix built from the
        /// two parts. Otherwise it builds a name: with parentschema "T", 2010 gives "T3a_1f2b" and
        /// 2003 gives "Ta3_1f2b".
        /// </summary>
        string GetMessageTable20102013(string tablestring, string parentschema, int exchVerint)
        {
            string retVal = "";
            string schemaextype = "";
            string createstr = "";
            string hextwoinfirstbyte = "";
            string tbllookup = "";
            string tblmapi = "";
            int i = 0;
            try
            {
                if (tablestring.Length >= 8)
                {
                    tbllookup = tablestring.Substring(0, 8);
                }
                if (tablestring.Length > 8)
                {
                    tblmapi = tablestring.Substring(8);
                }
                // Removes every leading zero, e.g. "00001f2b" becomes "1f2b". An all-zero id
                // becomes "", and then the tail test below holds for every name.
                for (i = 0; i < tblmapi.Length; i++)
                {
                    tblmapi = tblmapi.TrimStart('0');
                }
                if (tbllookup.Length >= 2)
                {
                    hextwoinfirstbyte = tbllookup.Substring(0, 2);
                }
                if (tbllookup.Length >= 4)
                {
                    createstr = tbllookup.Substring(2, 2);
                }
                else if (tbllookup.Length >= 3)
                {
                    createstr = tbllookup.Substring(2, 1);
                }

                schemaextype = String.Empty;
                foreach (string val in szTableList.Keys)
                {
                    string ef = szTableList[val].ToString();
                    int startIndex = ef.Length;
                    startIndex -= tblmapi.Length;
                    if (startIndex < 0)
                    {
                        startIndex = 0;
                    }
                    // Takes the last tblmapi.Length characters of the candidate name, or the whole
                    // name if it is shorter.
                    string X = ef.Substring(startIndex);
                    if (ef.ToLower().Contains(parentschema.ToLower()) && X.ToLower().Contains(tblmapi.ToLower()))
                    {
                        string firstId357Exchange = hextwoinfirstbyte;
                        // Four prefix forms are tried in this order: both parts as read, first
                        // part without leading zeros, create part without leading zeros, then both
                        // without. 2003 puts the first part before the create part, and other
                        // versions put it after.
                        for (i = 0; i <= 3; i++)
                        {
                            if (exchVerint == 2003)
                            {
                                schemaextype = parentschema + firstId357Exchange + createstr + "_";
                            }
                            else
                            {
                                schemaextype = parentschema + createstr + firstId357Exchange + "_";
                            }
                            // A candidate shorter than the prefix throws here; the catch below
                            // then ends the whole search, and the method returns "".
                            string ef1 = ef.Substring(0, schemaextype.Length);
                            if (ef1.ToLower() == schemaextype.ToLower())
                            {
                                int tmcount2 = ef.LastIndexOf("_");
                                if (tmcount2 > 0)
                                {
                                    string ef2 = ef.Substring(tmcount2 + 1);
                                    // Also requires the text after the candidate's last underscore
                                    // to appear in tablestring, so a matching prefix alone is not
                                    // enough.
                                    if (tablestring.ToLower().Contains(ef2.ToLower()))
                                    {
                                        return ef;
                                    }
                                }
                            }
                            if (i == 0)
                            {
                                firstId357Exchange = hextwoinfirstbyte.TrimStart('0');
                            }
                            else if (i == 1)
                            {
                                // createstr is not restored after this, so later candidates start
                                // from the create part without its leading zeros.
                                createstr = createstr.TrimStart('0');
                                firstId357Exchange = hextwoinfirstbyte;
                            }
                            else if (i == 2)
                            {
                                firstId357Exchange = hextwoinfirstbyte.TrimStart('0');
                                createstr = createstr.TrimStart('0');
                            }
                        }
                    }
                }
                if (exchVerint == 2003)
                {
                    retVal = parentschema + hextwoinfirstbyte.TrimStart('0') + createstr.TrimStart('0') + "_" + tblmapi;
                }
                else
                {
                    retVal = parentschema + createstr.TrimStart('0') + hextwoinfirstbyte.TrimStart('0') + "_" + tblmapi;
                }
            }
            catch
            {
            }
            return retVal;
        }
        /// <summary>
        /// For 2013 the name is just newtblname followed by tbl. Otherwise, a 2010 id longer than
        /// 16 characters loses its first three characters. An id shorter than 8 characters, or any
        /// exception, gives "".
        /// </summary>
        string ResolveTableName(string tbl, int exchVerint, string newtblname)
        {
            string message = "";
            try
            {
                if (exchVerint == 2013)
                {
                    message = newtblname + tbl;
                }
                else
                {
                    if (exchVerint == 2010 && tbl.Length > 16)
                    {
                        tbl = tbl.Substring(3);
                    }
                    string remationID = tbl;
                    if (remationID.Length >= 8)
                    {
                        string olkRemationID = "";
                        string lookupId = "";
                        if (remationID.Length >= 8)
                        {
                            // Example: tbl "1a00000000000c3f" gives "1a000000", which becomes "1a"
                            // once trailing zeros are removed and parses as hex to 26, and
                            // "00000c3f", which becomes "c3f". The candidate name is newtblname +
                            // "26_c3f".
                            olkRemationID = remationID.Substring(0, 8);
                        }
                        if (remationID.Length >= 16)
                        {
                            lookupId = remationID.Substring(8, 8);
                        }
                        int i = 0;
                        for (i = 0; i < olkRemationID.Length; i++)
                        {
                            olkRemationID = olkRemationID.TrimEnd('0');
                        }
                        i = 0;
                        // This loop runs once per character of the trimmed first part. An all-zero
                        // first part leaves it empty, so Int32.Parse below throws, and the catch
                        // returns "".
                        for (i = 0; i < olkRemationID.Length; i++)
                        {
                            lookupId = lookupId.TrimStart('0');
                        }
                        int lookupIdint = Int32.Parse(olkRemationID, NumberStyles.HexNumber);
                        bool bFound = false;
                        string msgid = "" + newtblname + "" + lookupIdint + "_" + lookupId;
                        // The lookup key is lower-cased, but the name returned keeps the case it
                        // was built with. An entry that is missing or empty sends the search to
                        // GetMessageTable20102013 instead.
                        if (szTableList[msgid.ToLower()] != null)
                        {
                            if (!string.IsNullOrEmpty(szTableList[msgid.ToLower()].ToString()))
                            {
                                bFound = true;
                            }
                        }
                        if (!bFound)
                        {
                            msgid = GetMessageTable20102013(remationID, newtblname, exchVerint);
                        }
                        message = msgid;
                    }
                    else
                    {
                        message = "";
                    }

                }
            }
            catch
            {
                message = "";
            }
            return message;
        }
        #region "Function to get hex code"

        /// <summary>
        /// Two lower-case hex digits per byte, e.g. bytes 0x0A and 0xFF give "0aff". An empty array
        /// gives "", and null gives null.
        /// </summary>
        internal static string ByteArrayToString(byte[] ba)
        {
            if (ba == null)
                return null;

            StringBuilder hex = new StringBuilder(ba.Length * 2);
            for (int i = 0; i < ba.Length; i++)
            {
                byte b = ba[i];
                hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }

        /// <summary>
        /// Reads the first 8 bytes as a signed 64-bit integer in the machine's byte order and
        /// returns its decimal text. On a little-endian machine, 1 followed by seven zero bytes
        /// gives "1". Extra bytes are ignored. Fewer than 8 bytes throws inside the try, which
        /// returns "".
        /// </summary>
        internal static string Int64ByteArrayToString(byte[] ba)
        {
            if (ba == null)
                return null;
            string hex = null;
            try
            {
                hex = "" + BitConverter.ToInt64(ba, 0);
            }
            catch
            {
                return "";
            }
            return hex;
        }
        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian text; null stays null.
        /// </summary>
        internal static string ByteArrayToStringConvertor(byte[] ba)
        {
            if (ba == null)
                return null;
            return System.Text.Encoding.Unicode.GetString(ba);
        }
        /// <summary>
        /// Decodes the bytes as UTF-8 text; null stays null, and an exception during decoding gives
        /// "".
        /// </summary>
        internal static string ByteArrayToUtf8String(byte[] ba)
        {
            try
            {
                if (ba == null)
                    return null;
                return System.Text.Encoding.UTF8.GetString(ba);
            }
            catch
            {
                return "";
            }
        }

        #endregion


        #endregion

    }
    #endregion
}
