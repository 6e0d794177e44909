/*
 * Shows one recovered message in the form's preview controls and reads joined column values from
 * ESE tables. ShowMessagePreview finds the header in shownMessageHeaders whose szNo matches the
 * given number and fills the sender, subject, recipient and date boxes. It works out a body entry
 * id from ExchangeServerVersionNumber and calls ExtractMessageData when the header has no
 * MessageBody yet. It then writes the body and, for item types picked by szType, a key/value
 * listing and a wrapping page into the temp directory, navigates messageBrowser to the chosen file
 * and refills attachmentListView. ReadColumnValue and SeekColumnValue each open a table read-only,
 * choose an index, build a key, seek, and pass the results of caller-supplied column readers to
 * JoinValues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// At most one header is shown, because the loop breaks after the first match. If no header
        /// matches, or shownMessageHeaders is empty, the form is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMessagePreview(string messageNumber)
        {
            foreach (ExMailHeaderClass messageHeader in this.shownMessageHeaders)
            {
                // long.Parse runs against every header until one matches, and a non-numeric
                // messageNumber throws here without being caught. An empty header list never
                // reaches the parse.
                if (messageHeader.szNo == long.Parse(messageNumber))
                {
                    string folderId = "";
                    string receivedDate = messageHeader.szDate.ToString();
                    string sentDate = messageHeader.szSentDate.ToString();
                    // unknownDate is the fallback for both dates further down. In the 2013 branch
                    // it is overwritten with the lowercased mailbox id before that fallback is
                    // applied.
                    string unknownDate = messageHeader.szUnKnownDate.ToString();
                    string szMailBoxID = messageHeader.szMailBoxID;
                    string szBodyEntryID = "";
                    string bodyTable = "";
                    // Invoke runs the assignments on the thread that owns messageBrowser and waits
                    // for them to finish, so receivedDate is read before any later reassignment.
                    if (this.messageBrowser.InvokeRequired)
                    {
                        this.messageBrowser.Invoke(new MethodInvoker(delegate
                        {
                            this.fromTextBox.Text = messageHeader.szFrom.ToString();
                            this.subjectTextBox.Text = messageHeader.szSubject.ToString();
                            this.toTextBox.Text = messageHeader.szTO.ToString();
                            this.dateTextBox.Text = receivedDate;
                        }));
                    }
                    else
                    {
                        this.fromTextBox.Text = messageHeader.szFrom.ToString();
                        this.subjectTextBox.Text = messageHeader.szSubject.ToString();
                        this.toTextBox.Text = messageHeader.szTO.ToString();
                        this.dateTextBox.Text = receivedDate;
                    }
                    // The way the body entry id is found depends on ExchangeServerVersionNumber. For any value
                    // other than 2003, 2007, 2010 or 2013, szBodyEntryID and bodyTable stay empty
                    // strings.
                    if (ExchangeServerVersionNumber == 2003 || ExchangeServerVersionNumber == 2007)
                    {
                        // For 2003 and 2007 the entry id is a fixed string from dwASLo7YBS, not
                        // one found through GetTopParentString, and bodyTable stays empty.
                        szBodyEntryID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692);
                    }
                    else if (ExchangeServerVersionNumber == 2010)
                    {
                        // For 2010 a table filter is built from the version and a string from
                        // dwASLo7YBS. GetTopParentString then looks up the folder id in that
                        // table.
                        bodyTable = getVerFolderFilter(ExchangeServerVersionNumber, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217706));
                        // This starts from the selected mailbox's id. It is replaced by the
                        // message's own current folder id when isPublicFolderDatabase is set.
                        folderId = this.selectedFolder.MailBoxID;
                        if (ExchangeMailBoxRecovery.isPublicFolderDatabase)
                        {
                            folderId = messageHeader.szCurrentFolderID;
                        }
                        // Ids longer than 16 characters lose their first three characters. For
                        // example, a 19-character id becomes 16 characters long, while a
                        // 16-character id passes unchanged.
                        if (folderId.Length > 16)
                        {
                            folderId = folderId.Substring(3);
                        }
                        szBodyEntryID = GetTopParentString(folderId, ExchangeServerVersionNumber, bodyTable);
                    }
                    else if (ExchangeServerVersionNumber == 2013)
                    {
                        bodyTable = getVerFolderFilter(ExchangeServerVersionNumber, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217486));
                        // For 2013 the lowercased mailbox id is both the lookup value and the new
                        // unknownDate, so it also becomes the date fallback when both dates are
                        // empty.
                        unknownDate = messageHeader.szMailBoxID.ToLower();
                        szBodyEntryID = GetTopParentString(unknownDate, ExchangeServerVersionNumber, bodyTable);
                    }
                    // When both dates are empty, both take unknownDate. For example, in the 2013
                    // branch with empty dates both become the lowercased mailbox id, so the check
                    // below passes and extraction can run.
                    if (string.IsNullOrEmpty(receivedDate) && string.IsNullOrEmpty(sentDate))
                    {
                        receivedDate = unknownDate;
                        sentDate = unknownDate;
                    }
                    // Extraction is attempted only when at least one date is non-empty and the
                    // header still has no MessageBody. ExtractMessageData receives the header
                    // itself, and the code below re-reads MessageBody from the header, so a body
                    // stored there is picked up and reused on later previews.
                    if (!string.IsNullOrEmpty(receivedDate) || !string.IsNullOrEmpty(sentDate))
                    {
                        string szSeekKey = messageHeader.szSeekKey.ToString();
                        string szAttachment = messageHeader.szAttachment.ToString();
                        if (messageHeader.MessageBody == null)
                        {
                            this.ExtractMessageData(szSeekKey, szBodyEntryID, messageHeader.AttachmentTableName, szAttachment, szMailBoxID, messageHeader);
                        }
                    }
                    // tempFile starts as the temp directory path and serves as the prefix for
                    // every file name below. Each branch reassigns it only at the end, to the file
                    // messageBrowser will navigate to.
                    string tempFile = Path.GetTempPath();
                    // bodyFile and itemFile stay empty unless set below. With no MessageBody,
                    // bodyFile is empty both inside any page built later and as the navigation
                    // target of the final else branch.
                    string bodyFile = "";
                    string itemFile = "";
                    if (messageHeader.MessageBody != null)
                    {
                        // messageBody refers to the same object stored on the header.
                        ExMailBodyClass messageBody = messageHeader.MessageBody;
                        // One of two fixed body file names is picked by comparing MessageType to a
                        // string from dwASLo7YBS. Both names sit in the temp directory, so each
                        // preview replaces the file written by the previous one.
                        if (messageBody.MessageType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208168))
                        {
                            bodyFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217718);
                        }
                        else
                        {
                            bodyFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217740);
                        }
                        try
                        {
                            // A failure while deleting or writing is swallowed, and bodyFile is
                            // still used afterwards whether or not the write succeeded.
                            if (File.Exists(bodyFile))
                            {
                                File.Delete(bodyFile);
                            }
                            File.WriteAllText(bodyFile, messageBody.MessageBody);
                        }
                        catch
                        {
                        }
                    }
                    // The lowercased szType is tested against four strings in turn, and the first
                    // match decides which Hashtable is listed: ContactItems, distlist,
                    // CalendarItems or TasksItems. A type matching none shows the body file alone.
                    if (messageHeader.szType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
                    {
                        string contactText = "";
                        Hashtable contactItems = messageHeader.ContactItems;
                        if (contactItems != null)
                        {
                            foreach (string key in contactItems.Keys)
                            {
                                if (key != null)
                                {
                                    string label = key;
                                    // The label is the key with one substring replaced and fixed
                                    // text added on both sides. Entries appear in Hashtable
                                    // enumeration order, which is not sorted.
                                    label = label.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                    label = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217760) + label + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217770);
                                    // string.Concat over objects turns a null value into nothing,
                                    // so a key with a null value still yields its label line.
                                    contactText = string.Concat(new object[]
									{
										contactText,
										label,
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217782),
										contactItems[key],
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207788)
									});
                                }
                            }
                        }
                        // Unlike the calendar and task branches, this write has no try block, so
                        // an IO exception here propagates out of the method.
                        itemFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217792);
                        File.WriteAllText(itemFile, contactText);
                        // The page is a fixed head, then the item file path and the body file
                        // path, each wrapped in the same prefix and suffix, then a fixed tail. It
                        // refers to both files by path rather than copying their text.
                        string page = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217814);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + itemFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + bodyFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217904);
                        string pageFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217930);
                        // The delete sits outside the try, so a failing delete throws. Only a
                        // failing write is caught, and then the preview falls back to bodyFile.
                        if (File.Exists(pageFile))
                        {
                            File.Delete(pageFile);
                        }
                        try
                        {
                            File.WriteAllText(pageFile, page);
                            // The page becomes the navigation target only once it has actually
                            // been written.
                            tempFile = pageFile;
                        }
                        catch
                        {
                            tempFile = bodyFile;
                        }
                    }
                    else if (messageHeader.szType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213592)))
                    {
                        string memberText = "";
                        Hashtable distlist = messageHeader.distlist;
                        if (distlist != null)
                        {
                            foreach (string key in distlist.Keys)
                            {
                                if (key != null)
                                {
                                    // Unlike the other listings, the value is read with ToString,
                                    // so a null value throws here.
                                    string member = distlist[key].ToString();
                                    // After one substring is replaced, the value is split on
                                    // commas. Exactly two parts keeps the second, and any other
                                    // count keeps the first: "x,y" gives "y", "x,y,z" gives "x",
                                    // and "x" gives "x".
                                    member = member.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210720), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));
                                    string[] parts = member.Split(new char[]
									{
										','
									});
                                    string address = "";
                                    if (parts.Count<string>() == 2)
                                    {
                                        address = parts[1];
                                    }
                                    else
                                    {
                                        address = parts[0];
                                    }
                                    // Each chosen address is appended with a fixed prefix and the
                                    // same terminator used by the other listings.
                                    memberText = memberText + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217952) + address + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207788);
                                }
                            }
                        }
                        // The same steps as the contact branch follow, with an unguarded item
                        // write and a page that falls back to bodyFile.
                        itemFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217792);
                        File.WriteAllText(itemFile, memberText);
                        string page = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217814);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + itemFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + bodyFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217904);
                        string pageFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217930);
                        if (File.Exists(pageFile))
                        {
                            File.Delete(pageFile);
                        }
                        try
                        {
                            File.WriteAllText(pageFile, page);
                            tempFile = pageFile;
                        }
                        catch
                        {
                            tempFile = bodyFile;
                        }
                    }
                    else if (messageHeader.szType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216270)))
                    {
                        // Calendar entries are formatted exactly like contact entries, label and
                        // value per key.
                        string calendarText = "";
                        Hashtable calendarItems = messageHeader.CalendarItems;
                        if (calendarItems != null)
                        {
                            foreach (string key in calendarItems.Keys)
                            {
                                if (key != null)
                                {
                                    string label = key;
                                    label = label.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                    label = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217760) + label + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217770);
                                    calendarText = string.Concat(new object[]
									{
										calendarText,
										label,
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217782),
										calendarItems[key],
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207788)
									});
                                }
                            }
                        }
                        itemFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217792);
                        // Here the item file is deleted first and a failed write is swallowed, so
                        // the page can then point at a missing item file.
                        if (File.Exists(itemFile))
                        {
                            File.Delete(itemFile);
                        }
                        try
                        {
                            File.WriteAllText(itemFile, calendarText);
                        }
                        catch
                        {
                        }
                        string page = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217814);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + itemFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + bodyFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217904);
                        string pageFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217930);
                        if (File.Exists(pageFile))
                        {
                            File.Delete(pageFile);
                        }
                        try
                        {
                            File.WriteAllText(pageFile, page);
                            tempFile = pageFile;
                        }
                        catch
                        {
                            tempFile = bodyFile;
                        }
                    }
                    else if (messageHeader.szType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(4928)))
                    {
                        // Task entries follow the same steps as the calendar branch, using
                        // TasksItems.
                        string taskText = "";
                        Hashtable tasksItems = messageHeader.TasksItems;
                        if (tasksItems != null)
                        {
                            foreach (string key in tasksItems.Keys)
                            {
                                if (key != null)
                                {
                                    string label = key;
                                    label = label.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                    label = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217760) + label + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217770);
                                    taskText = string.Concat(new object[]
									{
										taskText,
										label,
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217782),
										tasksItems[key],
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207788)
									});
                                }
                            }
                        }
                        itemFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217792);
                        if (File.Exists(itemFile))
                        {
                            File.Delete(itemFile);
                        }
                        try
                        {
                            File.WriteAllText(itemFile, taskText);
                        }
                        catch
                        {
                        }
                        string page = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217814);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + itemFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page = page + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217868) + bodyFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217896);
                        page += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217904);
                        string pageFile = tempFile + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217930);
                        if (File.Exists(pageFile))
                        {
                            File.Delete(pageFile);
                        }
                        try
                        {
                            File.WriteAllText(pageFile, page);
                            tempFile = pageFile;
                        }
                        catch
                        {
                            tempFile = bodyFile;
                        }
                    }
                    else
                    {
                        // Types that match none of the four strings navigate straight to the body
                        // file, which is an empty path when no body was written.
                        tempFile = bodyFile;
                    }
                    // Navigation and the attachment list refresh run together on the UI thread.
                    // The list is cleared first so items from the previously shown message do not
                    // remain.
                    if (this.messageBrowser.InvokeRequired)
                    {
                        this.messageBrowser.Invoke(new MethodInvoker(delegate
                        {
                            this.messageBrowser.Navigate(tempFile);
                            this.attachmentListView.Items.Clear();
                            if (messageHeader.Attachment != null)
                            {
                                foreach (ExMessageAttachment current in messageHeader.Attachment)
                                {
                                    // The value that iconListManager1.AddFileIcon returns for
                                    // FilePath selects the image of the item named FileName.
                                    this.attachmentListView.Items.Add(current.FileName, this.iconListManager1.AddFileIcon(current.FilePath));
                                }
                            }
                        }));
                    }
                    else
                    {
                        // Only this direct path catches exceptions. In the Invoke path, an
                        // exception thrown by Navigate or the list is raised again by Invoke in
                        // the calling thread.
                        try
                        {
                            this.messageBrowser.Navigate(tempFile);
                            this.attachmentListView.Items.Clear();
                            if (messageHeader.Attachment != null)
                            {
                                foreach (ExMessageAttachment current in messageHeader.Attachment)
                                {
                                    this.attachmentListView.Items.Add(current.FileName, this.iconListManager1.AddFileIcon(current.FilePath));
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The index is picked by whether the lowercased table name contains a string from
        /// dwASLo7YBS. A key is made from the raw bytes, an exact-match seek follows, and the
        /// readers' values are joined. Any failure, including no record matching the key, returns
        /// the initial string from dwASLo7YBS(207644). A failure inside JoinValues alone returns an
        /// empty string instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReadColumnValue(JET_SESID session, JET_DBID database, string tableName, List<Func<JET_SESID, JET_TABLEID, string>> columnReaders, byte[] key)
        {
            string result = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644);
            try
            {
                // The using block closes the table even when the seek throws.
                using (Table table = new Table(session, database, tableName, OpenTableGrbit.ReadOnly))
                {
                    if (tableName.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002)))
                    {
                        Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213182));
                    }
                    else
                    {
                        Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214676));
                    }
                    // MakeKey with NewKey starts a fresh key for the current index, so the index
                    // must be set first. The key bytes are used as given.
                    Api.MakeKey(session, table, key, MakeKeyGrbit.NewKey);
                    Api.JetSeek(session, table, SeekGrbit.SeekEQ);
                    // Select is lazy, so the readers run only when JoinValues enumerates values.
                    // That has to happen before the using block disposes the table.
                    IEnumerable<string> values = columnReaders.Select(delegate (Func<JET_SESID, JET_TABLEID, string> reader)
                    {
                        // Because Select is lazy, an exception from a reader surfaces inside
                        // JoinValues and is caught by the inner try, not the outer one.
                        return reader(session, table);
                    });
                    string str = string.Empty;
                    try
                    {
                        // The initial default string is also passed to JoinValues as its second
                        // argument.
                        str = JoinValues(values, result);
                    }
                    catch
                    {
                    }
                    result = str;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Works like ReadColumnValue, but the index and key form depend on seekMode, and SeekGE
        /// lands on the first record at or after the key rather than requiring an exact match. An
        /// empty reader list, an empty joined result or an outer failure returns the string from
        /// dwASLo7YBS(207644).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SeekColumnValue(JET_SESID session, JET_DBID database, string tableName, List<Func<JET_SESID, JET_TABLEID, string>> columnReaders, byte[] key, string seekMode)
        {
            // text is passed to JoinValues as its second argument, where ReadColumnValue passes
            // its default result instead.
            string text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214518);
            string result;
            try
            {
                if (columnReaders.Count <= 0)
                {
                    result = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644);
                }
                else
                {
                    using (Table table = new Table(session, database, tableName, OpenTableGrbit.ReadOnly))
                    {
                        // Two seekMode values share this path. For any seekMode that matches none
                        // of the three strings, no index is set and no key is made before the
                        // seek.
                        if (seekMode == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203228) || seekMode == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203240))
                        {
                            // Both the index choice and the key form depend on whether the
                            // lowercased table name equals one string, and the same test is
                            // repeated below.
                            if (tableName.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206992))
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214654));
                            }
                            else
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214676));
                            }
                            if (tableName.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206992))
                            {
                                Api.MakeKey(session, table, key, MakeKeyGrbit.NewKey);
                            }
                            else
                            {
                                // For other tables the key bytes are decoded as UTF-8, and the
                                // text is keyed as UTF-16 (Encoding.Unicode). For example, bytes
                                // 0x61 0x62 become "ab", whose key data is 61 00 62 00.
                                string keyText = Encoding.UTF8.GetString(key);
                                Api.MakeKey(session, table, keyText, Encoding.Unicode, MakeKeyGrbit.NewKey);
                            }
                        }
                        else if (seekMode == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432))
                        {
                            // This mode uses a contains test on the table name rather than
                            // equality, and it always keys on the raw bytes.
                            if (tableName.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002)))
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213182));
                            }
                            else
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217026));
                            }
                            Api.MakeKey(session, table, key, MakeKeyGrbit.NewKey);
                        }
                        try
                        {
                            // A failed seek is swallowed and the readers still run. If they then
                            // fail, JoinValues' exception is swallowed too and the default string
                            // is returned.
                            Api.JetSeek(session, table, SeekGrbit.SeekGE);
                        }
                        catch
                        {
                        }
                        IEnumerable<string> values = columnReaders.Select(delegate (Func<JET_SESID, JET_TABLEID, string> reader)
                        {
                            return reader(session, table);
                        });
                        string str = string.Empty;
                        try
                        {
                            str = JoinValues(values, text);
                        }
                        catch
                        {
                        }
                        // An empty joined result is reported as the same default string that an
                        // empty reader list or a failure produces.
                        if (string.IsNullOrEmpty(str))
                        {
                            result = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644);
                        }
                        else
                        {
                            result = str;
                        }
                    }
                }
            }
            catch
            {
                result = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644);
            }
            return result;
        }
    }
}
