/*
 * Loads, caches and shows the message headers of the folder selected in the folder tree, and
 * handles the related form events. FolderMessagesWorker_DoWork finds the entry in
 * mailboxFolderList whose tree node is selected and reuses its MessageHeaderList when one is set.
 * Otherwise the load runs through LoadFolderMessageHeaders, FillFilesListView and
 * GetMessageInformation, which reads the headers from the ESE database using jetSessionId and
 * jetDatabaseId. GetMessageInformation builds a fresh shownMessageHeaders list, has
 * GetSelectedNodeMailInfo fill it, and stores that list on the folder as its cache. Selecting a
 * message starts a background preview, and checking a tree node sets the same check state on its
 * whole subtree.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using BrightIdeasSoftware;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.IO;




namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        #region Methods
        
        /// <summary>
        /// Each UI step checks InvokeRequired and, when the handler runs off the UI thread, passes
        /// the same work to Invoke, so the result is the same whether it is called from a worker or
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FolderMessagesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A failure while loading is shown in a message, and the tree and list are enabled
            // again with the busy indicator hidden.
            try
            {
                if (progressBar.InvokeRequired)
                {
                    // Invoke waits until the delegate has run on the UI thread, so the controls
                    // are already disabled when the folder lookup starts.
                    progressBar.Invoke((MethodInvoker)delegate
                    {
                        progressBar.Visible = true;
                        folderTreeView.Enabled = false;
                        messageListView.Enabled = false;
                    });
                }
                else
                {
                    progressBar.Visible = true;
                    folderTreeView.Enabled = false;
                    messageListView.Enabled = false;
                }

                if (folderTreeView.InvokeRequired)
                {
                    // The whole lookup and load runs inside this delegate on the UI thread, so the
                    // database reads block the form while they run. An exception here comes back
                    // out of Invoke and reaches the outer catch, unlike the direct branch, which
                    // has a catch of its own.
                    folderTreeView.Invoke((MethodInvoker)delegate
                    {
                        string folderName = string.Empty;
                        string parent_info = string.Empty;
                        TreeNode tn;
                        // This default object is the fallback when no entry's node is the selected
                        // node; it then becomes selectedFolder and is passed to the load step.
                        ExMailBoxFolderTreeClass objLocTree = new ExMailBoxFolderTreeClass();


                        // Entries are matched by TreeNode reference, and the first match ends the
                        // search.
                        foreach (ExMailBoxFolderTreeClass x in mailboxFolderList)
                        {
                            tn = x.FolderTreeNode;
                            if (folderTreeView.SelectedNode == tn)
                            {
                                folderName = x.CLSTYPE.ToString();
                                parent_info = x.FOLDER_NAME.ToString().ToLower();

                                objLocTree = x;
                                break;
                            }
                        }

                        selectedFolder = objLocTree;
                        messageListView.ClearObjects();
                        // A null list means the folder has not been loaded yet. A non-null list,
                        // even an empty one, is treated as cached and shown without reading the
                        // database again.
                        if (objLocTree.MessageHeaderList == null)
                        {
                            LoadFolderMessageHeaders(objLocTree);
                        }
                        else
                        {
                            // shownMessageHeaders now points at the folder's cached list itself,
                            // not at a copy.
                            shownMessageHeaders = objLocTree.MessageHeaderList;
                            messageListView.AddObjects(objLocTree.MessageHeaderList);
                        }
                        // The new list is discarded at once by the next assignment, so selectedFolderHeaders
                        // ends up as the same list object as the folder's MessageHeaderList, which
                        // may still be null.
                        selectedFolderHeaders = new List<ExMailHeaderClass>();
                        selectedFolderHeaders = objLocTree.MessageHeaderList;

                    });
                }
                else
                {
                    // Failures in this branch are shown here and don't reach the outer catch, so
                    // the steps below still clear the status text and re-enable the controls.
                    try
                    {
                        string folderName = string.Empty;
                        string parent_info = string.Empty;
                        TreeNode tn;
                        ExMailBoxFolderTreeClass objLocTree = new ExMailBoxFolderTreeClass();

                        foreach (ExMailBoxFolderTreeClass x in mailboxFolderList)
                        {
                            tn = x.FolderTreeNode;
                            if (folderTreeView.SelectedNode == tn)
                            {
                                folderName = x.CLSTYPE.ToString();
                                parent_info = x.FOLDER_NAME.ToString().ToLower();

                                objLocTree = x;
                                break;
                            }
                        }

                        selectedFolder = objLocTree;
                        messageListView.ClearObjects();
                        if (objLocTree.MessageHeaderList == null)
                        {
                            LoadFolderMessageHeaders(objLocTree);
                        }
                        else
                        {
                            shownMessageHeaders = objLocTree.MessageHeaderList;
                            messageListView.AddObjects(objLocTree.MessageHeaderList);
                        }
                        selectedFolderHeaders = new List<ExMailHeaderClass>();
                        selectedFolderHeaders = objLocTree.MessageHeaderList;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, irGhu0naow.pd_title);
                    }
                }

                if (folderTreeView.InvokeRequired)
                {
                    folderTreeView.Invoke((MethodInvoker)delegate
                    {
                        statusLabel.Text = "";
                    });
                }
                else
                {
                    statusLabel.Text = "";
                }

                // The controls are re-enabled here when no exception escaped the steps above, and
                // in the catch below when one did.
                if (progressBar.InvokeRequired)
                {
                    progressBar.Invoke((MethodInvoker)delegate
                    {
                        progressBar.Visible = false;
                        folderTreeView.Enabled = true;
                        messageListView.Enabled = true;
                    });
                }
                else
                {
                    progressBar.Visible = false;
                    folderTreeView.Enabled = true;
                    messageListView.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                // EnableControls is passed through the tree view's Invoke before the error text is
                // shown.
                folderTreeView.Invoke((MethodInvoker)EnableControls);
                MessageBox.Show(ex.Message, irGhu0naow.pd_title);
            }
        }

        /// <summary>
        /// Returns a fixed list of lower-case class names joined by " or ", chosen by version value
        /// and folder class; fvalue is compared after ToLower, so "IPF.Note" matches "ipf.note".
        /// For example, (2010, "IPF.Note") gives the 2010 list, while (2003, "ipf.note") or any
        /// unknown class gives "". A null fvalue throws on ToLower.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string getVerFolderFilter(int version, string fvalue)
        {
            string filter = "";
            if (fvalue.ToLower() == "ipf.note")
            {
                if (version == 2013)
                {
                    filter = "ipf.note or ipf.note.voicemail or ipf.task or ipf.stickynote or ipf.appointment or ipf.contact or ipf.journal or ipm.document or ipc.note.smime or ipc.note.voicemail or ipf.task or ipc.webx.21.activity or ipc.webx.21.record or ipm.rule.message";
                }
                else if (version == 2010)
                {
                    filter = "ipf.note or ipf.note.voicemail or ipf.task or ipf.stickynote or ipf.appointment or ipf.contact or ipf.journal or ipm.document or ipm.winmail.dat or ipc.note.smime or ipf.conversationindex";
                }
                else
                {
                    filter = "";
                }
            }
            else if (fvalue.ToLower() == "ipf.appointment")
            {
                // The appointment class gets the same strings as "ipf.note" for both 2013 and
                // 2010.
                if (version == 2013)
                {
                    filter = "ipf.note or ipf.note.voicemail or ipf.task or ipf.stickynote or ipf.appointment or ipf.contact or ipf.journal or ipm.document or ipc.note.smime or ipc.note.voicemail or ipf.task or ipc.webx.21.activity or ipc.webx.21.record or ipm.rule.message";
                }
                else if (version == 2010)
                {
                    filter = "ipf.note or ipf.note.voicemail or ipf.task or ipf.stickynote or ipf.appointment or ipf.contact or ipf.journal or ipm.document or ipm.winmail.dat or ipc.note.smime or ipf.conversationindex";
                }
                else
                {
                    filter = "";
                }
            }
            else if (fvalue.ToLower() == "ipm.contact")
            {
                // Only 2013 has a list for "ipm.contact", so 2010 gets "" here.
                if (version == 2013)
                {
                    filter = "ipf.note or ipf.note.voicemail or ipf.task or ipf.stickynote or ipf.appointment or ipf.contact or ipf.journal or ipm.document or ipc.note.smime or ipc.note.voicemail or ipf.task or ipc.webx.21.activity or ipc.webx.21.record or ipm.rule.message";
                }
                else
                {
                    filter = "";
                }
            }
            return filter;
        }

        /// <summary>
        /// ExchangeServerVersionNumber is reduced to 2013, 2010 or 2003, with any other value
        /// treated as 2003, and the "ipf.note" filter is always requested. For example, 2007
        /// becomes 2003, so FillFilesListView gets an empty filter. Any exception is swallowed, so
        /// the caller sees no error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFolderMessageHeaders(ExMailBoxFolderTreeClass s)
        {

            try
            {
                int ikversion = 2003;
                if (ExchangeServerVersionNumber == 2013)
                {
                    ikversion = 2013;
                }
                else if (ExchangeServerVersionNumber == 2010)
                {
                    ikversion = 2010;
                }
                else
                {
                    ikversion = 2003;
                }

                FillFilesListView(ikversion, getVerFolderFilter(ikversion, "ipf.note"), s);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns a new empty object rather than null when no entry's FolderTreeNode is o, so
        /// callers can read its fields without a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ExMailBoxFolderTreeClass GetSelectedFolder(TreeNode o)
        {
            ExMailBoxFolderTreeClass r = new ExMailBoxFolderTreeClass();
            foreach (ExMailBoxFolderTreeClass x in mailboxFolderList)
            {
                if (x.FolderTreeNode == o)
                {
                    r = x;
                    break;
                }
            }
            return r;
        }

        /// <summary>
        /// Walks from the folder's node up to the tree root, building a "/" path of node texts and
        /// a list of ancestor seq_no values. Example: for "Inbox" under "Top" under "Root",
        /// szTopParentName goes from "Inbox" to "Top/Inbox" to "Root/Top/Inbox", szParent gains
        /// "TopSeq,RootSeq," (nearest first, appended to what the caller passed), and topFolderName
        /// becomes "Top", the root's child on that path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetParentFoldersInfo(int ikversion, ExMailBoxFolderTreeClass s, ref string szSeqNo, ref string szParent, ref string szMessageId, ref string szTopParentName)
        {
            try
            {
                TreeNode t = s.FolderTreeNode;
                TreeNode p = s.FolderTreeNode;
                TreeNode pro = s.FolderTreeNode;

                // With no tree node, only szMessageId is set below.
                if (t != null)
                {
                    szSeqNo = s.seq_no.ToString();
                    szTopParentName = t.Text;
                    string n;
                    while (t.Parent != null)
                    {
                        p = t;
                        t = t.Parent;

                        // An ancestor with no matching entry gets the default object from
                        // GetSelectedFolder, so its seq_no is the default one.
                        ExMailBoxFolderTreeClass p_loc = GetSelectedFolder(t);
                        if (t != null)
                        {
                            // "(deleted)" is removed from each ancestor's text and again from the
                            // whole path on every step.
                            n = t.Text.Replace("(deleted)", "");
                            szTopParentName = n + "/" + szTopParentName;
                            szTopParentName = szTopParentName.Replace("(deleted)", "");

                            szParent = szParent + p_loc.seq_no.ToString() + ",";
                        }
                        else
                        {

                            if (!String.IsNullOrEmpty(szParent))
                            {
                                szParent = szParent + s.seq_no.ToString() + ",";
                            }
                        }

                    }
                    // When the folder's own node is a root, the loop never runs and p is still
                    // that node, so topFolderName is the folder's own text.
                    topFolderName = p.Text;

                    t = p;
                }

                // szMessageId is the folder's seq_no in both branches.
                if (ikversion == 2003 || isPublicFolderDatabase)
                {
                    szMessageId = s.seq_no.ToString();
                }
                else
                {
                    szMessageId = s.seq_no.ToString();
                }

            }
            catch (Exception)
            {
            }
        }

        // check mailbox folder
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tvFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // BeginUpdate and EndUpdate hold back redrawing while CheckSubTree changes many nodes
            // at once.
            folderTreeView.BeginUpdate();
            if (e.Node.Checked)
            {
                CheckSubTree(e.Node, true);
            }
            else
            {
                CheckSubTree(e.Node, false);
            }
            folderTreeView.EndUpdate();
        }

        /// <summary>
        /// Sets Checked to s on every descendant, depth-first. A leaf returns false, and a
        /// recursive call can only return false, so the early return is never taken and every
        /// descendant is visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckSubTree(TreeNode o, bool s)
        {
            if (o.Nodes.Count == 0)
            {
                return false;
            }

            foreach (TreeNode t in o.Nodes)
            {
                t.Checked = s;

                if (CheckSubTree(t, s))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Works out the folder-id text and sID for the version, gets the top-parent strings, then
        /// hands everything to GetMessageInformation. Any exception is swallowed, and the folder's
        /// header list is then left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFilesListView(int ikversion, string FOLDERFILTER, ExMailBoxFolderTreeClass folder)
        {
            try
            {
                string sID = "";
                string sFolderIdColumn = "";
                string szTopParentName = "";

                // sFolderIdColumn is always empty at this point, so MainFolderId is assigned. The
                // following Convert.ToInt32 discards its result but throws if the text is not an
                // integer, which ends the load in the catch.
                if (string.IsNullOrEmpty(sFolderIdColumn))
                {
                    sFolderIdColumn = MagicNumbers.MainFolderId;
                }
                Convert.ToInt32(sFolderIdColumn);
                // For 2010, a public folder database uses the folder's ID for the column and a
                // private one uses MailBoxID. All other versions use ID for both values.
                if (ikversion == 2010)
                {
                    if (isPublicFolderDatabase)
                    {
                        sFolderIdColumn = folder.ID.ToString();
                    }
                    else
                    {
                        sFolderIdColumn = folder.MailBoxID.ToString();
                    }
                    sID = folder.ID.ToString();

                }
                else
                {
                    sFolderIdColumn = folder.ID.ToString();
                    sID = folder.ID.ToString();
                }
                string L_TopParentString = "";
                // The result is discarded; the call only throws when seq_no can't be converted,
                // which also ends the load.
                Convert.ToInt32(folder.seq_no);

                string fType = folder.CLSTYPE.ToString().ToLower();
                if (string.IsNullOrEmpty(fType))
                {
                    fType = folder.FOLDER_NAME.ToString().ToLower();
                }



                // Outside 2013, ids longer than 16 characters lose their first 3 characters. For
                // example, a 19-character id becomes its last 16 characters.
                if (ikversion != 2013)
                {
                    if (sID.Length > 16)
                    {
                        sID = sID.Substring(3);
                    }
                    if (sFolderIdColumn.Length > 16)
                    {
                        sFolderIdColumn = sFolderIdColumn.Substring(3);
                    }
                }
                string szTopParentName2 = "";


                string local_vol_folder = "";

                // 2013 bind TopParentName
                if (ikversion == 2013)
                {
                    // For 2013, both top-parent strings are read from the lower-cased MailBoxID:
                    // one with the given filter and one with the "ipm.contact" filter.
                    local_vol_folder = folder.MailBoxID.ToString().ToLower();

                    L_TopParentString = GetTopParentString(local_vol_folder, ikversion, FOLDERFILTER);
                    szTopParentName2 = L_TopParentString;


                    szTopParentName = GetTopParentString(local_vol_folder, ikversion, getVerFolderFilter(ikversion, "ipm.contact"));


                }
                else
                {
                    L_TopParentString = GetTopParentString(sFolderIdColumn, ikversion, FOLDERFILTER);
                }



                string Header_RCID_Col_ = "";
                string ParentColumnPara_ = "";

                // The arguments cross names by position: L_TopParentString becomes
                // sFolderIdColumn, szTopParentName2 becomes L_TopParent, szTopParentName becomes
                // L_TopParentString, ikversion becomes the MBXVersion string and the sequence
                // number is 0.
                GetMessageInformation(L_TopParentString, sID, ikversion.ToString(), 0, szTopParentName2, szTopParentName,
                    local_vol_folder, Header_RCID_Col_, ParentColumnPara_, "", "", folder
                    );
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// strToMatch is a regular expression, not literal text, and matching ignores case. For
        /// example, ReplaceString("A.b", ".", "-") gives "---", because "." matches any character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReplaceString(String data, String strToMatch, String strWithReplace)
        {
            return System.Text.RegularExpressions.Regex.Replace(data, strToMatch, strWithReplace, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Both branches do the same steps: they get the column names from TypeBasedColumn, build
        /// readers into readColumns and, only when at least one reader exists, start a new
        /// shownMessageHeaders list, clear the view, fill the list through GetSelectedNodeMailInfo
        /// and store it on folderinfo. With no readers, or when an exception is thrown before the
        /// store, folderinfo.MessageHeaderList is left unchanged, so a folder that is still null is
        /// loaded again on its next selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetMessageInformation(string sFolderIdColumn, string sID, string MBXVersion, long Folder_SeqNo, string L_TopParent, string L_TopParentString, string LocalFolderMailBoxID, string Header_RCID_Col, string ParentColumn_Name_Para, string LocalFolderMailBoxID_2013, string LocalHierarchyID, ExMailBoxFolderTreeClass folderinfo)
        {
            try
            {
                Hashtable HeaderPropsTable = new Hashtable();
                List<Func<JET_SESID, JET_TABLEID, string>> readColumns = new List<Func<JET_SESID, JET_TABLEID, string>>();
                JET_SESID sesid = jetSessionId;
                object dummy = null;
                Hashtable colName = new Hashtable();
                if (MBXVersion == MagicNumbers.RootFolderId)
                {
                    string[] primaryCol = this.TypeBasedColumn(MBXVersion);
                    BuildColumnReaders(sesid, jetDatabaseId, sFolderIdColumn, primaryCol, ref readColumns, ref dummy, ref colName, false);
                    if (readColumns.Count > 0)
                    {
                        // A new list is made for every folder, so a list already cached on
                        // another folder (even an empty one) is never filled with these headers.
                        shownMessageHeaders = new List<ExMailHeaderClass>();
                        messageListView.ClearObjects();
                        this.GetSelectedNodeMailInfo(sFolderIdColumn, sID, readColumns, MBXVersion, Folder_SeqNo, L_TopParent, L_TopParentString, LocalFolderMailBoxID, Header_RCID_Col, ref colName, ParentColumn_Name_Para, LocalFolderMailBoxID_2013, LocalHierarchyID, folderinfo);
                        // The list is stored only after GetSelectedNodeMailInfo returns, so a fill
                        // that throws never becomes the folder's cache.
                        folderinfo.MessageHeaderList = shownMessageHeaders;
                    }
                }
                else
                {
                    string[] primary_Col_para = this.TypeBasedColumn(MBXVersion);
                    BuildColumnReaders(sesid, jetDatabaseId, sFolderIdColumn, primary_Col_para, ref readColumns, ref dummy, ref colName, false);
                    if (readColumns.Count > 0)
                    {
                        if (shownMessageHeaders.Count > 0)
                        {
                            shownMessageHeaders = new List<ExMailHeaderClass>();
                            messageListView.ClearObjects();
                        }
                        else
                        {
                            shownMessageHeaders = new List<ExMailHeaderClass>();
                            messageListView.ClearObjects();
                        }
                        this.GetSelectedNodeMailInfo(sFolderIdColumn, sID, readColumns, MBXVersion, Folder_SeqNo, L_TopParent, L_TopParentString, LocalFolderMailBoxID, Header_RCID_Col, ref colName, ParentColumn_Name_Para, LocalFolderMailBoxID_2013, LocalHierarchyID, folderinfo);
                        folderinfo.MessageHeaderList = shownMessageHeaders;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MessagePreviewWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument is the szNo text passed by MessageListView_SelectedIndexChanged; a null
            // argument throws here.
            ShowMessagePreview(e.Argument.ToString());
        }

        #region Form load

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Both image lists are set to 32-bit colour and 16x16 before IconListManager wraps
            // them and the attachment view uses them.
            SetDoubleBuffered(messageListView);
            this.ExImgLstSmallIcon.ColorDepth = ColorDepth.Depth32Bit;
            this.ExImgLstLargeIcon.ColorDepth = ColorDepth.Depth32Bit;
            this.ExImgLstSmallIcon.ImageSize = new Size(16, 16);
            this.ExImgLstLargeIcon.ImageSize = new Size(16, 16);
            this.iconListManager1 = new IconListManager(this.ExImgLstSmallIcon, this.ExImgLstLargeIcon);
            this.attachmentListView.SmallImageList = this.ExImgLstSmallIcon;
            this.attachmentListView.LargeImageList = this.ExImgLstLargeIcon;

            InitializeFormSettings();
            // mainForm is assigned only after InitializeFormSettings has returned.
            mainForm = this;
            BindMessageListColumns();
            this.MaximizeBox = true;
        }
        #endregion


       
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getOutlookCommonFolders(string path)
        {
            try
            {
                // Any exception, including one from getOutlookInstallPath or Trim, ends in the
                // catch and gives "".
                string s = getOutlookInstallPath().Trim();
                // Only paths that contain "Common Files" are redirected. The local "temp_outlook"
                // folder is used only when both IO_FileRename calls for the MAPI file
                // that is present succeed. In every other case the path is returned unchanged, and
                // any exception gives an empty string.
                if (path.Contains("Common Files"))
                {
                    // The two branches swap the MAPI file between the two folders under the
                    // startup path. When temp_outlook holds Mapi32.dll, the current Mapi32.dll in
                    // Outlook32Files is moved out as temp_outlook\Mapi64.dll and the temp copy is
                    // moved in; the second branch moves them the other way. Each second rename
                    // runs only when the first one succeeded.
                    if (File.Exists(replacePath(Application.StartupPath) + @"temp_outlook\Mapi32.dll"))
                    {
                        bool t = IO_FileRename(replacePath(Application.StartupPath) + @"Outlook32Files\Mapi32.dll", replacePath(Application.StartupPath) + @"temp_outlook\Mapi64.dll");
                        if (t)
                        {
                            t = IO_FileRename(replacePath(Application.StartupPath) + @"temp_outlook\Mapi32.dll", replacePath(Application.StartupPath) + @"Outlook32Files\Mapi32.dll");
                        }
                        if (t)
                        {
                            // The replacement is the relative folder name with a trailing
                            // backslash, not a full path.
                            path = @"temp_outlook\";
                        }
                    }
                    else if (File.Exists(replacePath(Application.StartupPath) + @"temp_outlook\Mapi64.dll"))
                    {
                        bool t = IO_FileRename(replacePath(Application.StartupPath) + @"Outlook32Files\Mapi32.dll", replacePath(Application.StartupPath) + @"temp_outlook\Mapi32.dll");
                        if (t)
                        {
                            t = IO_FileRename(replacePath(Application.StartupPath) + @"temp_outlook\Mapi64.dll", replacePath(Application.StartupPath) + @"Outlook32Files\Mapi32.dll");
                        }
                        if (t)
                        {
                            path = @"temp_outlook\";
                        }
                    }
                }
                return path;
            }
            catch
            {
                return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MessageListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            object loca_obj = messageListView.SelectedObject;
            if (loca_obj == null)
            {
                return;
            }
            // Only a non-null selection reaches this point, and its szNo becomes the preview
            // argument.
            ExMailHeaderClass obj_loca = (ExMailHeaderClass)loca_obj;
            if (obj_loca != null)
            {
                string file_num = obj_loca.szNo.ToString();
                // Every selection change creates and starts a new worker, and previewWorker then
                // refers only to the newest one.
                previewWorker = new BackgroundWorker();
                previewWorker.DoWork += new DoWorkEventHandler(this.MessagePreviewWorker_DoWork);
                previewWorker.RunWorkerAsync(file_num);
            }
        }
        #endregion
    }
}
