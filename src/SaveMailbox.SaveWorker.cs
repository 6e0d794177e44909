/*
 * Exports the mailboxes and folders the user checked in the tree to the chosen savingFormat,
 * running on a background worker. It first builds lstExMailBoxDetails on the UI thread. Then, for
 * each mailbox, it walks the full folder list sorted by name and keeps only that mailbox's checked
 * folders. It loads their message headers, parsing them with ExtractMessages when none are cached,
 * and fetches each body on demand through MailBoxRecovery.ExtractMessageData. Each header becomes
 * a contact, calendar item, task, note or MIME message, written to an open store, to per-item
 * files or to one combined .eml file per folder. Progress bars, labels and the log list are
 * updated through Invoke, and the isClosing flag is polled at every loop level to stop early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Outlook;
using Aspose.Email.Mail;
using System.IO;
using LumiSoft.Net.Mime;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        /// <summary>
        /// This is a DoWork handler, so everything here runs off the UI thread; that is why each
        /// control access sits behind an InvokeRequired check and goes through Invoke. Invoke is
        /// synchronous, so each delegate finishes before the worker changes the values it captured,
        /// such as foldersaveCount, sHeader and the percentages. The bars therefore never show a
        /// value from a later iteration. Form fields such as savingFormat, exchangeVersion,
        /// ispubdb, isClosing, sMessagesHeaderList and objSavingLogProgress carry state in and out.
        /// isClosing is the only way to leave the loops early, and a close requested during the run
        /// is carried out at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void worker_SaveMailBox(Object sender, DoWorkEventArgs e)
        {
            // Locals are declared up front and reused across all iterations. Several of them, such
            // as szfolderId, tableLookupId, szAttachment and sw, are set only on some branches, so
            // their values mean something only for the format or Exchange version that sets them.
            TreeNode FromNode;
            string tempStorePath;
            ExMailBoxDetailsClass mbsdetails;
            string tempFoldeerName;
            string szSavePath;
            ExMailBoxFolderTreeClass mbfolder;
            StreamWriter sw;
            List<ExMailBoxFolderTreeClass> folders;
            double percentValue2;
            string saveMessageFileName;
            string szTableName;
            string tableLookupId;
            string mID;
            string szfolderId;
            string bodyTableName;
            string szMessageSeekKey;
            string szAttachment;
            MapiContact c_item;
            string strVal;
            Hashtable dictionaryColl = new Hashtable();
            MapiCalendar a_item;
            string itemValue;
            Hashtable appointDictionaryColl;
            MapiTask t_item;
            Hashtable taskDictionaryColl;
            MapiNote n_item;
            string mapimessageFilePath;
            string msgLog;
            StreamReader sr;
            string mapiString;
            double percentValue1;
            MethodInvoker fsmethodInvoker;
            MethodInvoker methodInvoker;
            MethodInvoker methodInvoker1;
            // Both lists are rebuilt on every run, so selections and log rows from an earlier save
            // do not carry over into this one.
            tempStorePath = string.Empty;
            lstExMailBoxDetails = new List<ExMailBoxDetailsClass>();
            lstSavingLogProgress = new List<savingLogProgress>();
            // The selection is read from tree node check states, which belong to the UI thread.
            // The two branches do the same work, one marshalled through Invoke and one run
            // directly.
            if (pbarMailBoxMessageList.InvokeRequired)
            {
                MethodInvoker method = delegate
                {
                    // Start stays disabled while folders are processed. It is re-enabled after
                    // each mailbox at the bottom of the mailbox loop, and the next folder update
                    // disables it again.
                    BtnStart.Enabled = false;
                    // A public database gets one synthetic mailbox entry with a fixed ID and name
                    // instead of the checked tree nodes. The folder loop matches folders to
                    // mailboxes by MailBoxID, so only public folders whose MailBoxID equals this
                    // fixed ID are exported.
                    if (ispubdb)
                    {
                        mbsdetails = new ExMailBoxDetailsClass();
                        mbsdetails.MailBoxID = "{095C5BA4-7D26-8D47-B64F-739D46970F31}";
                        mbsdetails.MailBoxName = "int";
                        mbsdetails.MailBoxShortName = "int";
                        lstExMailBoxDetails.Add(mbsdetails);
                    }
                    else
                    {
                        // A mailbox is taken when its own node is checked, or when at least one
                        // leaf node under it is checked. This means a partly selected mailbox is
                        // still visited, and each mailbox is added at most once.
                        foreach (var fromRootNode in AllMailBoxDetails)
                        {
                            if (fromRootNode.MailBoxTreeNode.Checked == true)
                            {
                                lstExMailBoxDetails.Add(fromRootNode);
                                continue;
                            }
                            else if (CountCheckedLeafNodes(fromRootNode.MailBoxTreeNode.Nodes) > 0)
                            {
                                lstExMailBoxDetails.Add(fromRootNode);
                                continue;
                            }
                        }
                    }
                };
                // Invoke waits for the delegate, so lstExMailBoxDetails is complete before the
                // mailbox loop below starts reading it.
                pbarMailBoxMessageList.Invoke(method);
            }
            else
            {
                // This is the same selection logic for the case where the handler is already on
                // the UI thread.
                BtnStart.Enabled = false;
                if (ispubdb)
                {
                    mbsdetails = new ExMailBoxDetailsClass();
                    mbsdetails.MailBoxID = "{095C5BA4-7D26-8D47-B64F-739D46970F31}";
                    mbsdetails.MailBoxName = "int";
                    mbsdetails.MailBoxShortName = "int";
                    lstExMailBoxDetails.Add(mbsdetails);
                }
                else
                {
                    foreach (var fromRootNode in AllMailBoxDetails)
                    {
                        if (fromRootNode.MailBoxTreeNode.Checked == true)
                        {
                            lstExMailBoxDetails.Add(fromRootNode);
                            continue;
                        }
                        else if (CountCheckedLeafNodes(fromRootNode.MailBoxTreeNode.Nodes) > 0)
                        {
                            lstExMailBoxDetails.Add(fromRootNode);
                            continue;
                        }
                    }
                }
            }

            // Counts the folders visited in the current mailbox pass; it drives the folder
            // progress bar and its percentage label.
            int foldersaveCount = 0;
            foreach (ExMailBoxDetailsClass mb in lstExMailBoxDetails)
            {
                // Cancellation is cooperative: isClosing is checked here, before each folder and
                // before each message. A break at any level still lets the code at the end of the
                // mailbox loop run, closing the store for .c_temp and resetting the bars, before
                // the form is closed.
                if (isClosing == true)
                    break;
                // The mailbox name is sanitized before it becomes part of a path. For .c_temp the
                // base path gets a _Mailbox suffix and goes to OpenOrCreatePst; every other format
                // gets a plain directory of that name under saveDestination. For example, with
                // saveDestination C:\Out and a mailbox Sales that sanitizing leaves unchanged, the
                // paths are C:\Out\Sales_Mailbox and C:\Out\Sales.
                tempFoldeerName = mb.MailBoxName;
                tempFoldeerName = removeUnnecessaryCharactersFromFilename(tempFoldeerName);
                szSavePath = saveDestination + @"\" + tempFoldeerName + "_Mailbox";
                if (savingFormat == ".c_temp")
                {
                    // EDBFileSize is zeroed before the store for this mailbox is opened.
                    EDBFileSize = 0;
                    // OpenOrCreatePst receives the base path and the sanitized name. The store it
                    // opens is used for every folder of this mailbox until ClosePST runs after the
                    // folder loop.
                    OpenOrCreatePst(szSavePath, tempFoldeerName);
                }
                else
                {
                    szSavePath = saveDestination + @"\" + tempFoldeerName;
                    // Directory.CreateDirectory succeeds when the directory already exists, so
                    // saving again into the same destination reuses it.
                    System.IO.Directory.CreateDirectory(szSavePath);
                }
                mbfolder = new ExMailBoxFolderTreeClass();

                // The bar's maximum is the size of the whole folder list, not just this mailbox's
                // folders. This is because the loop below walks every folder and counts each one
                // before filtering by mailbox.
                if (pbarMailFolderList.InvokeRequired)
                {
                    MethodInvoker method = delegate
                    {
                        pbarMailFolderList.Maximum = AllMailboxFolderTreeList.Count;
                    };
                    pbarMailFolderList.Invoke(method);
                }
                else
                {
                    pbarMailFolderList.Maximum = AllMailboxFolderTreeList.Count;
                }

                // Reset for each mailbox, so the folder bar restarts at zero and no writer
                // reference from the previous mailbox is kept.
                foldersaveCount = 0;
                sw = null;
                // The sorted copy fixes the export order by FOLDER_NAME, while
                // AllMailboxFolderTreeList keeps its own order.
                folders = AllMailboxFolderTreeList.OrderBy(p => p.FOLDER_NAME).ToList();
                foreach (var g in folders)
                {
                    if (isClosing == true)
                        break;

                    // The count rises for every folder in the list, matched or not, so it never
                    // exceeds the list count and stays within the bar's Maximum. Math.Round rounds
                    // halves to even by default: 1 of 8 folders is 12.5 and shows 12%, while 3 of
                    // 8 is 37.5 and shows 38%.
                    foldersaveCount++;
                    percentValue2 = ((double)foldersaveCount / AllMailboxFolderTreeList.Count) * 100;
                    int percentage = Convert.ToInt32(Math.Round(percentValue2, 0));

                    if (pbarMailFolderList.InvokeRequired)
                    {
                        MethodInvoker method = delegate
                        {
                            BtnStart.Enabled = false;
                            pbarMailFolderList.Value = foldersaveCount;
                            LBLEDBRecCountData.Text = percentage + "%";
                            // The message bar is reset for every folder, including folders skipped
                            // below, so it never shows the previous folder's last position.
                            pbarMailBoxMessageList.Value = 0;
                        };
                        pbarMailFolderList.Invoke(method);
                    }
                    else
                    {
                        BtnStart.Enabled = false;
                        pbarMailFolderList.Value = foldersaveCount;
                        LBLEDBRecCountData.Text = percentage + "%";
                        pbarMailBoxMessageList.Value = 0;
                    }
                    // Only folders of the current mailbox are exported; folders of other mailboxes
                    // move the folder bar but are otherwise passed over.
                    if (mb.MailBoxID == g.MailBoxID)
                    {
                        // FromNode is the folder's own tree node; its check state, not the
                        // mailbox's, decides whether the folder is exported.
                        FromNode = g.FolderTreeNode;
                        // Folders without a tree node, or whose node is unchecked, are skipped.
                        // This means only explicitly checked folders produce a log row and output.
                        if (FromNode != null)
                        {
                            if (FromNode.Checked == false)
                            {
                                continue;
                            }
                            // Each checked folder gets its own log row. objSavingLogProgress is a form field,
                            // so the UI delegates later in the loop refresh the row of the current
                            // folder.
                            objSavingLogProgress = new savingLogProgress();
                            // The log row names the mailbox by its sanitized name, not the raw
                            // MailBoxName.
                            objSavingLogProgress.mailbox_name = tempFoldeerName;
                            string fileDestinationPath = "";
                            // CLSTYPE is passed as a string to CreateSystemFolderOnPST for
                            // .c_temp.
                            string tempCLSTYPE = g.CLSTYPE.ToString();
                            string tempFolderPath = g.FolderTreeNode.FullPath;
                            string tempSzPath = "";
                            // The folder path is made relative by stripping the EDB path and
                            // mailbox name from the node's FullPath, then switching to forward
                            // slashes. For example, with EDBFilePath D:\db.edb, mailbox Sales and
                            // FullPath D:\db.edb\Sales\Inbox\Old, the first Replace leaves
                            // \Inbox\Old and the last one gives /Inbox/Old. The first Replace uses
                            // the sanitized mailbox name. When sanitizing changed the name, only
                            // the EDBFilePath prefix is removed and the mailbox name stays in the
                            // path.
                            tempFolderPath = tempFolderPath.Replace(EDBFilePath + @"\" + tempFoldeerName, "");
                            tempFolderPath = tempFolderPath.Replace(EDBFilePath, "");
                            tempFolderPath = tempFolderPath.Replace(@"\", @"/");
                            objSavingLogProgress.folder_path = tempFolderPath;
                            // Both counts start at zero. loaded_message_count is filled once the
                            // headers are known, and saved_message_count after every message.
                            objSavingLogProgress.loaded_message_count = 0;
                            objSavingLogProgress.saved_message_count = 0;
                            tempStorePath = g.FOLDER_NAME.ToLower();

                            // mbfolder refers to the current entry of the shared folder list from
                            // here on, so headers ExtractMessages leaves on it are reused by later
                            // saves.
                            mbfolder = g;
                            // For .c_temp, the folder is created in the open store from the
                            // relative path and class type. This happens for every checked folder,
                            // before it is known whether the folder has messages.
                            if (savingFormat == ".c_temp")
                            {
                                CreateSystemFolderOnPST(tempFolderPath, tempCLSTYPE);
                            }
                            else if ((savingFormat == ".msg") || (savingFormat == ".mbox") || (savingFormat == ".pst") || (savingFormat == "Outlook (Win-32) Profile") || (savingFormat == ".emlx") || (savingFormat == "google ImportMail"))
                            {
                                // Every format other than .c_temp mirrors the relative folder path
                                // as directories under szSavePath, and the two branches do the
                                // same thing. A failure is only reported in a message box, and the
                                // folder is still processed with the same tempSzPath. For .c_temp,
                                // tempSzPath stays empty.
                                try
                                {
                                    tempSzPath = szSavePath + removeUnnecessaryCharactersFromFilename(tempFolderPath);
                                    CreateDirectoryPath(tempSzPath);
                                }
                                catch (Exception exuso)
                                {
                                    MessageBox.Show(exuso.Message);
                                }
                            }
                            else
                            {
                                try
                                {
                                    tempSzPath = szSavePath + removeUnnecessaryCharactersFromFilename(tempFolderPath);
                                    CreateDirectoryPath(tempSzPath);
                                }
                                catch (Exception exuso)
                                {
                                    MessageBox.Show(exuso.Message);
                                }
                            }

                            if (pbarMailBoxMessageList.InvokeRequired)
                            {
                                MethodInvoker method = delegate
                                {
                                    // Marquee style is used while the header list is loaded
                                    // because the message count is not known yet. The new log row
                                    // is added, selected and scrolled into view at the same time.
                                    pbarMailBoxMessageList.Style = ProgressBarStyle.Marquee;
                                    LVwMailboxlist.AddObject(objSavingLogProgress);
                                    LVwMailboxlist.SelectObject(objSavingLogProgress);
                                    LVwMailboxlist.EnsureVisible(LVwMailboxlist.GetItemCount() - 1);
                                    LBLMailboxlist.Text = "Parsing message(s) from cached folder";
                                };
                                pbarMailBoxMessageList.Invoke(method);
                            }
                            else
                            {
                                pbarMailBoxMessageList.Style = ProgressBarStyle.Marquee;
                                LVwMailboxlist.AddObject(objSavingLogProgress);
                                LVwMailboxlist.SelectObject(objSavingLogProgress);
                                LVwMailboxlist.EnsureVisible(LVwMailboxlist.GetItemCount() - 1);
                                LBLMailboxlist.Text = "Parsing message(s) from cached folder";
                            }

                            // Headers parsed earlier are cached on the folder object.
                            // ExtractMessages runs only when nothing is cached yet, so a
                            // second save of the same folder does not parse it again.
                            if (mbfolder.MessageHeaderList == null)
                            {
                                ExtractMessages(mbfolder);
                                // sMessagesHeaderList is a form field: the count used for the bar
                                // maximum, the log row and the message percentage below is read
                                // from it, so it must be set first.
                                sMessagesHeaderList = mbfolder.MessageHeaderList;
                            }
                            else
                            {
                                sMessagesHeaderList = mbfolder.MessageHeaderList;
                            }

                            if (pbarMailBoxMessageList.InvokeRequired)
                            {
                                MethodInvoker method = delegate
                                {
                                    // Block style returns so the bar can show per-message progress
                                    // against the count set below.
                                    pbarMailBoxMessageList.Style = ProgressBarStyle.Blocks;
                                    LBLMailboxlist.Text = "Done Parsing message(s) from cached folder";
                                };
                                pbarMailBoxMessageList.Invoke(method);
                            }
                            else
                            {
                                pbarMailBoxMessageList.Style = ProgressBarStyle.Blocks;
                                LBLMailboxlist.Text = "Done Parsing message(s) from cached folder";
                            }

                            // A null or empty header list skips the folder. No store folder is
                            // created by CreateFolderOnPST, no .eml file is opened, and the log
                            // row keeps a loaded count of zero.
                            if (sMessagesHeaderList != null)
                            {
                                if (sMessagesHeaderList.Count > 0)
                                {
                                    // For .c_temp, the target folder in the store is created only
                                    // for folders that have messages, before any item is added
                                    // below.
                                    if (savingFormat == ".c_temp")
                                        CreateFolderOnPST(tempFolderPath);

                                    if (pbarMailBoxMessageList.InvokeRequired)
                                    {
                                        MethodInvoker method = delegate
                                        {
                                            // Maximum is set before any Value is assigned.
                                            // ProgressBar.Value throws ArgumentOutOfRangeException
                                            // outside Minimum to Maximum, so each header's szNo
                                            // must lie between 0 and this count.
                                            pbarMailBoxMessageList.Maximum = sMessagesHeaderList.Count;
                                            // The loaded count on the log row is the header count,
                                            // refreshed in the list view before any message is
                                            // saved.
                                            objSavingLogProgress.loaded_message_count = sMessagesHeaderList.Count;
                                            LVwMailboxlist.RefreshObject(objSavingLogProgress);
                                        };
                                        pbarMailBoxMessageList.Invoke(method);
                                    }
                                    else
                                    {
                                        pbarMailBoxMessageList.Maximum = sMessagesHeaderList.Count;
                                        objSavingLogProgress.loaded_message_count = sMessagesHeaderList.Count;
                                        LVwMailboxlist.RefreshObject(objSavingLogProgress);
                                    }

                                    // The Exchange version decides which table the message bodies
                                    // are read from; bodyTableName stays empty for any version not
                                    // listed here.
                                    szTableName = "";
                                    szTableName = GetTableName(exchangeVersion, "szMailBoxFolders");
                                    // mID is the lowercased ID of the current mailbox. For
                                    // Exchange 2013 it is taken again from the folder's MailBoxID,
                                    // which equals the mailbox ID after the filter above.
                                    mID = mb.MailBoxID.ToLower();
                                    bodyTableName = "";
                                    if (exchangeVersion == Exchange.Exchange2003 || exchangeVersion == Exchange.Exchange2007)
                                    {
                                        // Exchange 2003 and 2007 use the fixed name SeekKey. The
                                        // szAttachment set here is replaced for each message by
                                        // the value from its header further down.
                                        bodyTableName = "SeekKey";
                                        szAttachment = AttachmentTableName20032007;
                                    }
                                    else if (exchangeVersion == Exchange.Exchange2010)
                                    {
                                        // Exchange 2010 resolves the body table through a lookup
                                        // ID that depends on whether a public database is loaded.
                                        szTableName = GetTableName(exchangeVersion, "szMailBoxMessages");
                                        // In either case szfolderId and tableLookupId end up
                                        // holding the same ID: the folder ID for a public
                                        // database, and the folder's MailBoxID otherwise.
                                        szfolderId = g.ID;
                                        tableLookupId = g.MailBoxID;
                                        if (ispubdb == true)
                                        {
                                            tableLookupId = g.ID;
                                        }
                                        else
                                        {
                                            szfolderId = g.MailBoxID;
                                        }
                                        // IDs longer than 16 characters lose their first three
                                        // characters, so a 19-character ID is cut to its last 16.
                                        // IDs of 16 or fewer characters are used as they are.
                                        if (szfolderId.Length > 16)
                                        {
                                            szfolderId = szfolderId.Substring(3);
                                        }
                                        if (tableLookupId.Length > 16)
                                        {
                                            tableLookupId = tableLookupId.Substring(3);
                                        }
                                        // ResolveTableName receives the trimmed lookup ID, the
                                        // version and the messages table name, and returns the
                                        // body table later passed to ExtractMessageData.
                                        bodyTableName = ResolveTableName(tableLookupId, exchangeVersion, szTableName);
                                    }
                                    else if (exchangeVersion == Exchange.Exchange2013)
                                    {
                                        // Exchange 2013 resolves from the folders table name and
                                        // the lowercased mailbox ID of the folder.
                                        szTableName = GetTableName(exchangeVersion, "szMailBoxFolders");
                                        mID = mbfolder.MailBoxID.ToLower();
                                        bodyTableName = ResolveTableName(mID, exchangeVersion, szTableName);
                                    }


                                    // The .eml format writes one combined file per folder, named
                                    // after the folder's tree node text. If the writer cannot be
                                    // created, the error is shown, sw stays null and the messages
                                    // of this folder are not written further down.
                                    if (savingFormat == ".eml")
                                    {
                                        try
                                        {
                                            string[] tempSaveMessageString = new string[] { tempSzPath, "\\", removeUnnecessaryCharactersFromFilename(FromNode.Text), ".", savingFormat };
                                            saveMessageFileName = string.Concat(tempSaveMessageString);
                                            // StreamWriter with a path creates or overwrites the
                                            // file, so saving the same folder again replaces the
                                            // earlier combined file.
                                            sw = new StreamWriter(saveMessageFileName);
                                        }
                                        catch (Exception exuso)
                                        {
                                            MessageBox.Show(exuso.Message);
                                        }
                                    }

                                    foreach (ExMailHeaderClass sHeader in sMessagesHeaderList)
                                    {
                                        // Apart from cancellation, when SoftwareAs is non-empty
                                        // the folder stops at the first header whose szNo is above
                                        // 29. For example, a header numbered 30 ends the folder,
                                        // and headers handled before it stay saved. The break
                                        // leaves only this folder's message loop, and the next
                                        // folder is still processed.
                                        if (isClosing == true || ((SoftwareAs != "") && sHeader.szNo > 29))
                                        {
                                            break;
                                        }

                                        // The seek key and attachment reference come from each
                                        // header. The body is fetched only when the header does
                                        // not carry one yet, so a repeated save reuses bodies
                                        // loaded earlier.
                                        szMessageSeekKey = sHeader.szSeekKey.ToString();
                                        szAttachment = sHeader.szAttachment.ToString();
                                        // ExtractMessageData gets the seek key, the body table,
                                        // the header's own attachment table and reference, and the
                                        // mailbox ID. It is handed the header itself, so the
                                        // fetched data can be kept on it.
                                        if (sHeader.MessageBody == null)
                                            MailBoxRecovery.ExtractMessageData(szMessageSeekKey, bodyTableName, sHeader.AttachmentTableName, szAttachment, mb.MailBoxID, sHeader);


                                        if (pbarMailBoxMessageList.InvokeRequired)
                                        {
                                            MethodInvoker method = delegate
                                            {
                                                // szNo is shown as the bar position; parsing its
                                                // string form yields the int that the Value setter
                                                // needs.
                                                pbarMailBoxMessageList.Value = int.Parse(sHeader.szNo.ToString());
                                            };
                                            pbarMailBoxMessageList.Invoke(method);
                                        }
                                        else
                                        {
                                            pbarMailBoxMessageList.Value = int.Parse(sHeader.szNo.ToString());
                                        }

                                        // File destinations are built only for these formats; for
                                        // .eml and .c_temp, fileDestinationPath keeps the empty
                                        // value set for the folder.
                                        if ((savingFormat == ".msg") || (savingFormat == ".mbox") || (savingFormat == ".pst") || (savingFormat == "Outlook (Win-32) Profile") || (savingFormat == ".emlx") || (savingFormat == "google ImportMail"))
                                        {
                                            string mFileNoString = sHeader.szSubject;
                                            // The subject passes through TextConverter.toASCII
                                            // before it is used in the name, and szNo is appended,
                                            // so items with the same subject still get distinct
                                            // file names.
                                            mFileNoString = TextConverter.toASCII(mFileNoString, false);
                                            fileDestinationPath = tempSzPath + @"\" + mFileNoString + sHeader.szNo.ToString() + "." + savingFormat;
                                            // Paths over 240 characters are shortened by cutting
                                            // the subject to at most 25 characters while the
                                            // folder part is kept whole. For example, a
                                            // 300-character subject becomes its first 25
                                            // characters followed by szNo and the extension.
                                            if (fileDestinationPath.Length > 240)
                                            {
                                                mFileNoString = mFileNoString.Substring(0, Math.Min(25, mFileNoString.Length));
                                                string[] str = new string[] { tempSzPath, @"\", mFileNoString, sHeader.szNo.ToString(), ".", savingFormat };
                                                fileDestinationPath = string.Concat(str);
                                            }
                                        }

                                        // The item kind is chosen by case-insensitive substring
                                        // tests on szType, checked in the order contact,
                                        // appointment, taskrequest and stickynote. Any other type
                                        // is exported as a MIME message, except types containing
                                        // "document", which are skipped.
                                        if (sHeader.szType.ToLower().Contains("contact") == true)
                                        {
                                            c_item = new MapiContact();
                                            strVal = "";
                                            // Contacts are built only when the header carries a
                                            // ContactItems table; without it nothing is written
                                            // for the item. The whole mapping sits in one try with
                                            // an empty catch, so an exception on any field drops
                                            // the contact without notice.
                                            if (sHeader.ContactItems != null)
                                            {
                                                try
                                                {
                                                    // Keys missing from the table return null from the
                                                    // Hashtable indexer and are skipped. When several
                                                    // keys feed the same property, the later one wins:
                                                    // Surname overrides LastName, and OtherEmailAddress
                                                    // overrides EmailAddress2.
                                                    dictionaryColl = new System.Collections.Hashtable();
                                                    dictionaryColl = sHeader.ContactItems;
                                                    if (dictionaryColl["DisplayName"] != null)
                                                    {
                                                        strVal = dictionaryColl["DisplayName"].ToString();
                                                        c_item.NameInfo.DisplayName = strVal;
                                                    }
                                                    if (dictionaryColl["FirstName"] != null)
                                                    {
                                                        strVal = dictionaryColl["FirstName"].ToString();
                                                        c_item.NameInfo.GivenName = strVal;
                                                    }
                                                    if (dictionaryColl["LastName"] != null)
                                                    {
                                                        strVal = dictionaryColl["LastName"].ToString();
                                                        c_item.NameInfo.Surname = strVal;
                                                    }
                                                    if (dictionaryColl["Surname"] != null)
                                                    {
                                                        strVal = dictionaryColl["Surname"].ToString();
                                                        c_item.NameInfo.Surname = strVal;
                                                    }
                                                    if (dictionaryColl["Nickname"] != null)
                                                    {
                                                        strVal = dictionaryColl["Nickname"].ToString();
                                                        c_item.NameInfo.Nickname = strVal;
                                                    }
                                                    if (dictionaryColl["MiddleName"] != null)
                                                    {
                                                        strVal = dictionaryColl["MiddleName"].ToString();
                                                        c_item.NameInfo.MiddleName = strVal;
                                                    }
                                                    if (dictionaryColl["JobTitle"] != null)
                                                    {
                                                        strVal = dictionaryColl["JobTitle"].ToString();
                                                        c_item.ProfessionalInfo.Title = strVal;
                                                    }
                                                    if (dictionaryColl["TelephoneNumber"] != null)
                                                    {
                                                        strVal = dictionaryColl["TelephoneNumber"].ToString();
                                                    }
                                                    if (dictionaryColl["HomeTelephoneNumber"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeTelephoneNumber"].ToString();
                                                        c_item.Telephones.HomeTelephoneNumber = strVal;
                                                    }
                                                    if (dictionaryColl["MobileTelephoneNumber"] != null)
                                                    {
                                                        strVal = dictionaryColl["MobileTelephoneNumber"].ToString();
                                                        c_item.Telephones.MobileTelephoneNumber = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessTelephoneNumber1"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessTelephoneNumber1"].ToString();
                                                        c_item.Telephones.BusinessTelephoneNumber = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessTelephoneNumber2"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessTelephoneNumber2"].ToString();
                                                        c_item.Telephones.Business2TelephoneNumber = strVal;
                                                    }
                                                    if (dictionaryColl["HomeTelephoneNumber2"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeTelephoneNumber2"].ToString();
                                                        c_item.Telephones.Home2TelephoneNumber = strVal;
                                                    }
                                                    if (dictionaryColl["FaxNumber"] != null)
                                                    {
                                                        strVal = dictionaryColl["FaxNumber"].ToString();
                                                        c_item.ElectronicAddresses.PrimaryFax = strVal;
                                                    }
                                                    if (dictionaryColl["EmailAddress"] != null)
                                                    {
                                                        strVal = dictionaryColl["EmailAddress"].ToString();
                                                        c_item.ElectronicAddresses.Email1 = strVal;
                                                    }
                                                    if (dictionaryColl["EmailAddress1"] != null)
                                                    {
                                                        strVal = dictionaryColl["EmailAddress1"].ToString();
                                                        c_item.ElectronicAddresses.Email1 = strVal;
                                                    }
                                                    if (dictionaryColl["EmailAddress1"] != null)
                                                    {
                                                        strVal = dictionaryColl["EmailAddress1"].ToString();
                                                        c_item.ElectronicAddresses.Email1.EmailAddress = strVal;
                                                    }
                                                    if (dictionaryColl["EmailAddress2"] != null)
                                                    {
                                                        strVal = dictionaryColl["EmailAddress2"].ToString();
                                                        c_item.ElectronicAddresses.Email2.EmailAddress = strVal;
                                                    }
                                                    if (dictionaryColl["OtherEmailAddress"] != null)
                                                    {
                                                        strVal = dictionaryColl["OtherEmailAddress"].ToString();
                                                        c_item.ElectronicAddresses.Email2.EmailAddress = strVal;
                                                    }
                                                    if (dictionaryColl["Email1DisplayName"] != null)
                                                    {
                                                        strVal = dictionaryColl["Email1DisplayName"].ToString();
                                                        c_item.ElectronicAddresses.Email1.DisplayName = strVal;
                                                    }
                                                    if (dictionaryColl["Email2DisplayName"] != null)
                                                    {
                                                        strVal = dictionaryColl["Email2DisplayName"].ToString();
                                                        c_item.ElectronicAddresses.Email2.DisplayName = strVal;
                                                    }
                                                    if (dictionaryColl["Email3DisplayName"] != null)
                                                    {
                                                        strVal = dictionaryColl["Email3DisplayName"].ToString();
                                                        c_item.ElectronicAddresses.Email3.DisplayName = strVal;
                                                    }
                                                    if (dictionaryColl["Email3DisplayName"] != null)
                                                    {
                                                        strVal = dictionaryColl["Email3DisplayName"].ToString();
                                                        c_item.ElectronicAddresses.Email3.DisplayName = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddress"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddress"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.Address = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddressStreet"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddressStreet"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.Street = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddressCity"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddressCity"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.City = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddressState"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddressState"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.StateOrProvince = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddressPostalCode"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddressPostalCode"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.PostalCode = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddressCountry"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddressCountry"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.CountryCode = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddressCountry"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddressCountry"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.CountryCode = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessAddress"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessAddress"].ToString();
                                                        c_item.PhysicalAddresses.WorkAddress.Address = strVal;
                                                    }
                                                    if (dictionaryColl["HomeAddressStreet"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeAddressStreet"].ToString();
                                                        c_item.PhysicalAddresses.HomeAddress.Street = strVal;
                                                    }
                                                    if (dictionaryColl["HomeAddressCity"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeAddressCity"].ToString();
                                                        c_item.PhysicalAddresses.HomeAddress.City = strVal;
                                                    }
                                                    if (dictionaryColl["HomeAddressState"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeAddressState"].ToString();
                                                        c_item.PhysicalAddresses.HomeAddress.StateOrProvince = strVal;
                                                    }
                                                    if (dictionaryColl["HomeAddressPostalCode"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeAddressPostalCode"].ToString();
                                                        c_item.PhysicalAddresses.HomeAddress.PostalCode = strVal;
                                                    }
                                                    if (dictionaryColl["HomeAddressCountry"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeAddressCountry"].ToString();
                                                        c_item.PhysicalAddresses.HomeAddress.CountryCode = strVal;
                                                    }
                                                    if (dictionaryColl["HomeAddress"] != null)
                                                    {
                                                        strVal = dictionaryColl["HomeAddress"].ToString();
                                                        c_item.PhysicalAddresses.HomeAddress.Address = strVal;
                                                    }
                                                    if (dictionaryColl["FirstNameAndLastNameLocal"] != null)
                                                    {
                                                        strVal = dictionaryColl["FirstNameAndLastNameLocal"].ToString();
                                                        c_item.NameInfo.Initials = strVal;
                                                    }
                                                    if (dictionaryColl["BirthDate"] != null)
                                                    {
                                                        strVal = dictionaryColl["BirthDate"].ToString();
                                                    }
                                                    if (dictionaryColl["Notes"] != null)
                                                    {
                                                        strVal = dictionaryColl["Notes"].ToString();
                                                        c_item.PersonalInfo.Notes = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessHomePage"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessHomePage"].ToString();
                                                        c_item.PersonalInfo.BusinessHomePage = strVal;
                                                    }
                                                    if (dictionaryColl["OfficeLocation"] != null)
                                                    {
                                                        strVal = dictionaryColl["OfficeLocation"].ToString();
                                                        c_item.PersonalInfo.Location = strVal;
                                                    }
                                                    if (dictionaryColl["DepartmentName"] != null)
                                                    {
                                                        strVal = dictionaryColl["DepartmentName"].ToString();
                                                        c_item.ProfessionalInfo.DepartmentName = strVal;
                                                    }
                                                    if (dictionaryColl["Profession"] != null)
                                                    {
                                                        strVal = dictionaryColl["Profession"].ToString();
                                                        c_item.ProfessionalInfo.Profession = strVal;
                                                    }
                                                    if (dictionaryColl["OtherTelephoneNumber"] != null)
                                                    {
                                                        strVal = dictionaryColl["OtherTelephoneNumber"].ToString();
                                                        c_item.Telephones.OtherTelephoneNumber = strVal;
                                                    }
                                                    if (dictionaryColl["BusinessFaxNumber"] != null)
                                                    {
                                                        strVal = dictionaryColl["BusinessFaxNumber"].ToString();
                                                        c_item.ElectronicAddresses.BusinessFax = strVal;
                                                    }
                                                    if (dictionaryColl["Company"] != null)
                                                    {
                                                        strVal = dictionaryColl["Company"].ToString();
                                                        c_item.ProfessionalInfo.CompanyName = strVal;
                                                    }
                                                    // The body is converted from HTML to plain text. Any
                                                    // failure, such as a missing MessageBody, leaves the
                                                    // body unset without dropping the contact.
                                                    try
                                                    {
                                                        c_item.Body = LumiSoft.Net.Mime.Mime.ConvertHtmlToText(sHeader.MessageBody.MessageBody);
                                                    }
                                                    catch
                                                    { }
                                                    // Contacts are written only for .c_temp (added to
                                                    // mainFolder), .msg, and the Outlook profile format
                                                    // (saved as vCard). Other formats build the contact
                                                    // but write nothing.
                                                    if (savingFormat == ".c_temp")
                                                        mainFolder.AddMapiMessageItem(c_item);
                                                    else if (savingFormat == ".msg")
                                                        c_item.Save(fileDestinationPath, Aspose.Email.Outlook.ContactSaveFormat.Msg);
                                                    else if (savingFormat == "Outlook (Win-32) Profile")
                                                        c_item.Save(fileDestinationPath, Aspose.Email.Outlook.ContactSaveFormat.VCard);

                                                }
                                                catch
                                                { }
                                            }
                                        }
                                        else if (sHeader.szType.ToLower().Contains("appointment") == true)
                                        {
                                            a_item = new MapiCalendar();
                                            itemValue = "";
                                            // Appointments need a CalendarItems table. The subject
                                            // comes from the header and the remaining fields from
                                            // the table.
                                            if (sHeader.CalendarItems != null)
                                            {
                                                try
                                                {
                                                    appointDictionaryColl = new Hashtable();
                                                    appointDictionaryColl = sHeader.CalendarItems;
                                                    a_item.Subject = sHeader.szSubject;
                                                    if (appointDictionaryColl["Location"] != null)
                                                    {
                                                        itemValue = appointDictionaryColl["Location"].ToString();
                                                        a_item.Location = itemValue;
                                                    }
                                                    // StartTime and EndTime follow the same rule. A
                                                    // non-empty value is parsed, an empty value falls
                                                    // back to the header's szDate, and a missing key
                                                    // leaves the date untouched. Parse failures are
                                                    // swallowed, so an unreadable date keeps whatever
                                                    // value the MapiCalendar already has.
                                                    if (appointDictionaryColl["StartTime"] != null)
                                                    {
                                                        itemValue = appointDictionaryColl["StartTime"].ToString();
                                                        if (itemValue != "")
                                                        {
                                                            try
                                                            {
                                                                a_item.StartDate = DateTime.Parse(itemValue);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                a_item.StartDate = DateTime.Parse(sHeader.szDate);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                    }
                                                    if (appointDictionaryColl["EndTime"] != null)
                                                    {
                                                        itemValue = appointDictionaryColl["EndTime"].ToString();
                                                        if (itemValue != "")
                                                        {
                                                            try
                                                            {
                                                                a_item.EndDate = DateTime.Parse(itemValue);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                a_item.EndDate = DateTime.Parse(sHeader.szDate);
                                                            }
                                                            catch
                                                            { }

                                                        }
                                                    }
                                                    if (appointDictionaryColl["RecurrenceType"] != null)
                                                    {
                                                        itemValue = appointDictionaryColl["RecurrenceType"].ToString();
                                                    }
                                                    if (appointDictionaryColl["ItemType"] != null)
                                                    {
                                                        itemValue = appointDictionaryColl["ItemType"].ToString();
                                                    }
                                                    // As with contacts, a failed body conversion leaves
                                                    // the body unset without blocking the save.
                                                    try
                                                    {
                                                        a_item.Body = LumiSoft.Net.Mime.Mime.ConvertHtmlToText(sHeader.MessageBody.MessageBody);
                                                    }
                                                    catch
                                                    { }
                                                    // Appointments go to the store for .c_temp, to a
                                                    // .msg file, or to an iCalendar file for .emlx;
                                                    // other formats write nothing.
                                                    if (savingFormat == ".c_temp")
                                                        mainFolder.AddMapiMessageItem(a_item);
                                                    else if (savingFormat == ".msg")
                                                        a_item.Save(fileDestinationPath, Aspose.Email.Mail.AppointmentSaveFormat.Msg);
                                                    else if (savingFormat == ".emlx")
                                                        a_item.Save(fileDestinationPath, Aspose.Email.Mail.AppointmentSaveFormat.Ics);
                                                }
                                                catch
                                                { }
                                            }

                                        }
                                        else if (sHeader.szType.ToLower().Contains("taskrequest"))
                                        {
                                            // Task requests follow the appointment pattern.
                                            // StartTime and Duedate come from TasksItems, with the
                                            // header's szDate used when the stored value is empty.
                                            t_item = new MapiTask();
                                            itemValue = "";
                                            if (sHeader.TasksItems != null)
                                            {
                                                try
                                                {
                                                    taskDictionaryColl = new Hashtable();
                                                    taskDictionaryColl = sHeader.TasksItems;
                                                    t_item.Subject = sHeader.szSubject;
                                                    if (taskDictionaryColl["StartTime"] != null)
                                                    {
                                                        itemValue = taskDictionaryColl["StartTime"].ToString();
                                                        if (itemValue != "")
                                                        {
                                                            try
                                                            {
                                                                t_item.StartDate = DateTime.Parse(itemValue);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                t_item.StartDate = DateTime.Parse(sHeader.szDate);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                    }
                                                    if (taskDictionaryColl["Duedate"] != null)
                                                    {
                                                        itemValue = taskDictionaryColl["Duedate"].ToString();
                                                        if (itemValue != "")
                                                        {
                                                            try
                                                            {
                                                                t_item.DueDate = DateTime.Parse(itemValue);
                                                            }
                                                            catch
                                                            { }
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                t_item.DueDate = DateTime.Parse(sHeader.szDate);
                                                            }
                                                            catch
                                                            { }

                                                        }
                                                    }
                                                    if (taskDictionaryColl["RecurrenceType"] != null)
                                                    {
                                                        itemValue = taskDictionaryColl["RecurrenceType"].ToString();
                                                    }
                                                    if (taskDictionaryColl["ItemType"] != null)
                                                    {
                                                        itemValue = taskDictionaryColl["ItemType"].ToString();
                                                    }
                                                    try
                                                    {
                                                        t_item.Body = LumiSoft.Net.Mime.Mime.ConvertHtmlToText(sHeader.MessageBody.MessageBody);
                                                    }
                                                    catch
                                                    { }
                                                    // Tasks are written only for .c_temp and .msg.
                                                    if (savingFormat == ".c_temp")
                                                        mainFolder.AddMapiMessageItem(t_item);
                                                    else if (savingFormat == ".msg")
                                                        t_item.Save(fileDestinationPath, Aspose.Email.Outlook.TaskSaveFormat.Msg);
                                                }
                                                catch
                                                { }
                                            }
                                        }
                                        else if (sHeader.szType.ToLower().Contains("stickynote"))
                                        {
                                            // Sticky notes need no item table: the subject and
                                            // plain-text body come straight from the header, and
                                            // they are written only for .c_temp and .msg.
                                            n_item = new MapiNote();
                                            n_item.Subject = sHeader.szSubject;
                                            try
                                            {
                                                n_item.Body = LumiSoft.Net.Mime.Mime.ConvertHtmlToText(sHeader.MessageBody.MessageBody);
                                            }
                                            catch
                                            { }
                                            if (savingFormat == ".c_temp")
                                                mainFolder.AddMapiMessageItem(n_item);
                                            else if (savingFormat == ".msg")
                                                n_item.Save(fileDestinationPath, Aspose.Email.Outlook.NoteSaveFormat.Msg);
                                        }
                                        else if (!sHeader.szType.ToLower().Contains("document"))
                                        {
                                            // Any exception while writing or converting the MIME
                                            // file is swallowed. One bad message does not stop the
                                            // folder, and the progress updates below still run for
                                            // it.
                                            try
                                            {
                                                // For .mbox, the MIME text is written straight to
                                                // the final file. Every other format writes it to
                                                // one shared temp.mbox under EDBTempPath, which is
                                                // reused for each message.
                                                mapimessageFilePath = "";
                                                if (savingFormat == ".mbox")
                                                {
                                                    mapimessageFilePath = fileDestinationPath;
                                                }
                                                else
                                                {
                                                    mapimessageFilePath = MailBoxRecovery.EDBTempPath + "\\temp.mbox";
                                                }
                                                try
                                                {
                                                    // Deleting first means a file left by the previous
                                                    // message is not converted again if CreateEmlFile
                                                    // writes nothing; a failed delete is ignored.
                                                    if (File.Exists(mapimessageFilePath) == true)
                                                    {
                                                        File.Delete(mapimessageFilePath);
                                                    }
                                                }
                                                catch
                                                { }
                                                // CreateEmlFile is given the target path and the
                                                // header, whose body was loaded above.
                                                CreateEmlFile(mapimessageFilePath, sHeader);
                                                // For .c_temp, the MIME file is imported into the
                                                // store, while .msg and .pst convert it to
                                                // fileDestinationPath through SaveMimeFileAsMessage.
                                                // For .mbox the file is already in place, and the
                                                // other listed formats take no further step here.
                                                if (savingFormat == ".c_temp")
                                                {
                                                    if (File.Exists(mapimessageFilePath))
                                                    {
                                                        this.AddMimeFileToPstFolder(mapimessageFilePath);
                                                    }
                                                }
                                                else if (savingFormat == ".msg")
                                                {
                                                    if (File.Exists(mapimessageFilePath))
                                                    {
                                                        this.SaveMimeFileAsMessage(mapimessageFilePath, fileDestinationPath, savingFormat);
                                                    }
                                                }
                                                else if (savingFormat == ".pst")
                                                {
                                                    if (File.Exists(mapimessageFilePath))
                                                    {
                                                        this.SaveMimeFileAsMessage(mapimessageFilePath, fileDestinationPath, savingFormat);
                                                    }
                                                }
                                                else if (savingFormat == ".eml")
                                                {
                                                    try
                                                    {
                                                        // Each message in the combined file is preceded by a
                                                        // separator line stamped with the current time. The
                                                        // MIME text is copied as read from the temp file.
                                                        msgLog = "-----Message No:" + DateTime.Now.ToString();
                                                        // The temp file is read whole and closed before the
                                                        // append, so it is no longer open when the next
                                                        // message deletes it.
                                                        sr = new StreamReader(mapimessageFilePath);
                                                        mapiString = sr.ReadToEnd();
                                                        sr.Close();
                                                        if (sw != null)
                                                        {
                                                            sw.Write(msgLog);
                                                            sw.WriteLine();
                                                            sw.Write(mapiString);
                                                            sw.WriteLine();
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // The message percentage compares szNo with the list
                                        // count, while the log row shows szNo + 1. For example,
                                        // szNo 4 in a 10-header list shows 40% and a saved count
                                        // of 5, and szNo 1 of 8 is 12.5, which rounds to 12%.
                                        percentValue1 = ((double)(int.Parse(sHeader.szNo.ToString())) / sMessagesHeaderList.Count) * 100;
                                        int percentage1 = Convert.ToInt32(Math.Round(percentValue1, 0));

                                        if (pbarMailBoxMessageList.InvokeRequired)
                                        {
                                            fsmethodInvoker = delegate
                                            {
                                                if (objSavingLogProgress != null)
                                                {
                                                    // The saved count follows the header number, so it
                                                    // rises for every handled header, whatever happened
                                                    // to the write above.
                                                    objSavingLogProgress.saved_message_count = sHeader.szNo + 1;
                                                    LVwMailboxlist.RefreshObject(objSavingLogProgress);
                                                }
                                                LBLEDBRecCount.Text = percentage1 + "%";
                                                // The status label shows the subject of the message
                                                // just handled.
                                                Genstatuslbl.Text = "Current Message:" + sHeader.szSubject;
                                            };
                                            pbarMailBoxMessageList.Invoke(fsmethodInvoker);
                                        }
                                        else
                                        {
                                            if (objSavingLogProgress != null)
                                            {
                                                objSavingLogProgress.saved_message_count = sHeader.szNo + 1;
                                                LVwMailboxlist.RefreshObject(objSavingLogProgress);
                                            }
                                            LBLEDBRecCount.Text = percentage1 + "%";
                                            Genstatuslbl.Text = "Current Message:" + sHeader.szSubject;
                                        }
                                    }

                                    // Closing flushes the combined file. Any exception from the
                                    // close, including one from a null writer, is swallowed.
                                    if (savingFormat == ".eml")
                                    {
                                        try
                                        {
                                            sw.Close();
                                        }
                                        catch
                                        { }
                                    }
                                }
                            }
                        }
                    }
                }

                // The store opened for this mailbox is closed after all its folders, including
                // when the loops were left through isClosing.
                if (savingFormat == ".c_temp")
                {
                    ClosePST();
                }
                // After each mailbox the bars and status text are reset and Start is enabled; the
                // next folder update disables it again.
                if (pbarMailFolderList.InvokeRequired)
                {
                    methodInvoker = delegate
                    {
                        this.pbarMailBoxMessageList.Value = 0;
                        this.pbarMailFolderList.Value = 0;
                        this.Genstatuslbl.Text = "No Message";
                        this.BtnStart.Enabled = true;
                    };
                    pbarMailFolderList.Invoke(methodInvoker);
                }
                else
                {
                    this.pbarMailBoxMessageList.Value = 0;
                    this.pbarMailFolderList.Value = 0;
                    this.Genstatuslbl.Text = "No Message";
                    this.BtnStart.Enabled = true;
                }
            }
            // A close requested during the run is carried out here, once the loops have finished,
            // on the UI thread.
            if (isClosing == true)
            {
                if (pbarMailFolderList.InvokeRequired)
                {
                    methodInvoker1 = delegate
                    {
                        // base.Close runs through Invoke on the UI thread; the return afterwards
                        // ends the worker without the completion message.
                        base.Close();
                    };
                    pbarMailFolderList.Invoke(methodInvoker1);
                    return;
                }
                else
                {
                    base.Close();
                }
            }
            else
            {
                // On a normal finish, a message box with the pd_title caption points the user to
                // the log list. It appears even when items failed, because errors for single items
                // are swallowed above.
                MessageBox.Show("Please check the track record for more information", this.pd.pd_title);
            }
        }
    }
}
