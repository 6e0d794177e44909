/*
 * Builds folder-tree nodes from the rows of an ESENT mapping table, and loads the body,
 * attachments and typed item properties of one message. ExtractMappingTableSubFolders scans a
 * table row by row and joins each row's column values with a backspace character. It then splits
 * that text again and passes the parts to FetchMappingTableData, which appends a node to
 * mailboxFolderList and advances folderSeqNo. ExtractMessageData chooses one of three read paths
 * by comparing ExchangeServerVersionNumber, as text, against fixed strings, classifies the message
 * with GetMessageItemType and stores the resulting Hashtable on the matching header property. The
 * methods share folderNamesById, isPublicFolderDatabase, ExchangeServerVersionNumber,
 * mailboxFolderList and folderSeqNo; CleanSpecialCharacters and GetBytes stand alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Microsoft.Isam.Esent.Interop;
using LumiSoft.Net.Mime;
using MarkupConverter;
using Aspose.Email.Mapi;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : System.Windows.Forms.Form
    {
        #region FetchMappingTableData
        /// <summary>
        /// Turns one split mapping row into an ExMailBoxFolderTreeClass node and appends it to
        /// mailboxFolderList. The row length picks the layout: 5, 6 or 7 columns, and any other length
        /// adds nothing. Each added node takes the current folderSeqNo and the counter then goes up
        /// by one, so seq_no follows insertion order. ID, REFID and PID are always prefixed with
        /// sSearchKey. Any exception is swallowed and the row is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FetchMappingTableData(ref string[] mappingTableColumnArray, string sSearchKey, string mailBoxID, Hashtable hashMailBox)
        {
            // folderSeqNo is raised only after mailboxFolderList.Add, so an exception before the
            // add leaves both the list and the counter as they were.
            try
            {
                // This flag picks the branch that builds the node: when it is true FOLDER_NAME
                // comes from the folderNamesById lookup in sProccessName, otherwise from column 5
                // of the row, or empty for a 5-column row.
                bool MailBoxFolderNameFound = false;
                string sProccessName = "";
                // Rows shorter than 5 skip the lookup and then match none of the length branches
                // below, so they add nothing.
                if (mappingTableColumnArray.Length >= 5)
                {
                    // The name lookup is tried only for rows whose column 3 IsAllZeros accepts
                    // after trimming; any other row keeps the name it carries itself.
                    if (IsAllZeros(mappingTableColumnArray[3].Trim()))
                    {
                        // A zero-REFID row with an empty mailBoxID is dropped unless column 1
                        // equals a fixed value.
                        if (mappingTableColumnArray[1] != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213036) && string.IsNullOrEmpty(mailBoxID))
                        {
                            return;
                        }
                       
                        // When folderNamesById is empty the node keeps the name carried by the row
                        // itself.
                        if (folderNamesById.Count == 0)
                        {
                            MailBoxFolderNameFound = false;
                        }
                        else
                        {
                            // With no mailBoxID the name is looked up by the row's column 2,
                            // otherwise by mailBoxID. A key missing from the Hashtable returns
                            // null, ToString then throws, and the outer catch drops the row.
                            if (string.IsNullOrEmpty(mailBoxID))
                            {
                                // On the lookup path a row that already carries a non-empty name
                                // in column 5 is dropped, not kept with its own name.
                                if (mappingTableColumnArray.Length > 5 && !string.IsNullOrEmpty(mappingTableColumnArray[5]))
                                {
                                    return;
                                }
                                sProccessName = folderNamesById[mappingTableColumnArray[2]].ToString();
                                MailBoxFolderNameFound = true;
                            }
                            else
                            {
                                if (mappingTableColumnArray.Length > 5 && !string.IsNullOrEmpty(mappingTableColumnArray[5]))
                                {
                                    return;
                                }
                                sProccessName = folderNamesById[mailBoxID].ToString();
                                MailBoxFolderNameFound = true;
                            }
                        }

                    }
                }
                if (!string.IsNullOrEmpty(sProccessName))
                {
                    // Strips the "<unknown>" marker wherever it occurs, so "<unknown>Inbox"
                    // becomes "Inbox" and a bare "<unknown>" becomes empty.
                    sProccessName = sProccessName.Replace("<unknown>", "");
                }
                // 5-column layout: STATUS, LEVEL, ID, REFID and PID, with no name or class-type
                // column, which is why FOLDER_NAME and CLSTYPE are set empty when no lookup name
                // exists.
                if (mappingTableColumnArray.Length == 5)
                {
                    if (!MailBoxFolderNameFound)
                    {
                        ExMailBoxFolderTreeClass mbf = new ExMailBoxFolderTreeClass();
                        // Example: with folderSeqNo at 7 this node gets seq_no 7 and the increment
                        // below leaves the counter at 8 for the next row.
                        mbf.seq_no = folderSeqNo;
                        mbf.STATUS = mappingTableColumnArray[0];
                        mbf.LEVEL = mappingTableColumnArray[1];
                        // Example: sSearchKey "K" with column 2 "0A1" gives ID "K0A1"; REFID and
                        // PID are built the same way from columns 3 and 4.
                        mbf.ID = sSearchKey + mappingTableColumnArray[2];
                        mbf.REFID = sSearchKey + mappingTableColumnArray[3];
                        mbf.PID = sSearchKey + mappingTableColumnArray[4];
                        mbf.FOLDER_NAME = "";
                        mbf.CLSTYPE = "";

                        // When isPublicFolderDatabase is set, every node gets the same fixed mailbox id
                        // instead of the one passed in.
                        if (isPublicFolderDatabase)
                        {
                            mbf.MailBoxID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213424);
                        }
                        else
                        {
                            mbf.MailBoxID = mailBoxID;
                        }
                        mailboxFolderList.Add(mbf);
                    }
                    else
                    {
                        ExMailBoxFolderTreeClass mbf = new ExMailBoxFolderTreeClass();
                        mbf.seq_no = folderSeqNo;
                        mbf.STATUS = mappingTableColumnArray[0];
                        mbf.LEVEL = mappingTableColumnArray[1];
                        mbf.ID = sSearchKey + mappingTableColumnArray[2];
                        mbf.REFID = sSearchKey + mappingTableColumnArray[3];
                        mbf.PID = sSearchKey + mappingTableColumnArray[4];
                        mbf.FOLDER_NAME = sProccessName;
                        mbf.CLSTYPE = "";
                        if (isPublicFolderDatabase)
                        {
                            mbf.MailBoxID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213424);
                        }
                        else
                        {
                            mbf.MailBoxID = mailBoxID;
                        }
                        // From a worker thread the tree view is repainted through Invoke; on the
                        // UI thread only the status label is set. Each call takes one of the two
                        // paths, never both.
                        if (this.folderTreeView.InvokeRequired)
                        {
                            this.folderTreeView.Invoke(new MethodInvoker(delegate { this.folderTreeView.Refresh(); }));
                        }
                        else
                        {
                            this.statusLabel.Text = "Folder Name [" + sProccessName;
                        }
                        mailboxFolderList.Add(mbf);
                    }                   
                    folderSeqNo++;
                }
                else if (mappingTableColumnArray.Length == 6)
                {
                    // 6-column layout: the five columns above plus the folder name in column 5.
                    if (!MailBoxFolderNameFound)
                    {
                        if (!string.IsNullOrEmpty(mappingTableColumnArray[5]))
                        {
                            // The marker is removed from the caller's own array element, not from
                            // a copy, so the caller sees the cleaned name too.
                            mappingTableColumnArray[5] = mappingTableColumnArray[5].Replace("<unknown>", "");
                        }
                        ExMailBoxFolderTreeClass mbf = new ExMailBoxFolderTreeClass();
                        mbf.seq_no = folderSeqNo;
                        mbf.STATUS = mappingTableColumnArray[0];
                        mbf.LEVEL = mappingTableColumnArray[1];
                        mbf.ID = sSearchKey + mappingTableColumnArray[2];
                        mbf.REFID = sSearchKey + mappingTableColumnArray[3];
                        mbf.PID = sSearchKey + mappingTableColumnArray[4];
                        mbf.FOLDER_NAME = mappingTableColumnArray[5];
                        mbf.CLSTYPE = "";
                        if (isPublicFolderDatabase)
                        {
                            mbf.MailBoxID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213424);
                        }
                        else
                        {
                            mbf.MailBoxID = mailBoxID;
                        }

                        mailboxFolderList.Add(mbf);
                    }
                    else
                    {                      
                        ExMailBoxFolderTreeClass mbf = new ExMailBoxFolderTreeClass();
                        mbf.seq_no = folderSeqNo;
                        mbf.STATUS = mappingTableColumnArray[0];
                        mbf.LEVEL = mappingTableColumnArray[1];
                        mbf.ID = sSearchKey + mappingTableColumnArray[2];
                        mbf.REFID = sSearchKey + mappingTableColumnArray[3];
                        mbf.PID = sSearchKey + mappingTableColumnArray[4];
                        mbf.FOLDER_NAME = sProccessName;
                        mbf.CLSTYPE = "";
                        if (isPublicFolderDatabase)
                        {
                            mbf.MailBoxID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213424);
                        }
                        else
                        {
                            // In this lookup branch the mailbox id is the row's raw column 2,
                            // without the sSearchKey prefix, not the mailBoxID argument.
                            mbf.MailBoxID = mappingTableColumnArray[2];
                        }


                        if (this.folderTreeView.InvokeRequired)
                        {
                            this.folderTreeView.Invoke(new MethodInvoker(delegate { this.folderTreeView.Refresh(); }));
                        }
                        else
                        {
                            this.statusLabel.Text = "Folder Name [" + sProccessName;
                        }
                        mailboxFolderList.Add(mbf);
                    }
                    folderSeqNo++;
                }
                else if (mappingTableColumnArray.Length == 7)
                {
                    // 7-column layout adds the class type in column 6.
                    // ExtractMappingTableSubFolders builds this shape for version 2013, leaving
                    // columns 0, 1 and 4 empty.
                    if (!MailBoxFolderNameFound)
                    {
                        if (!string.IsNullOrEmpty(mappingTableColumnArray[5]))
                        {
                            mappingTableColumnArray[5] = mappingTableColumnArray[5].Replace("<unknown>", "");
                        }
                        ExMailBoxFolderTreeClass mbf = new ExMailBoxFolderTreeClass();
                        mbf.seq_no = folderSeqNo;
                        mbf.STATUS = mappingTableColumnArray[0];
                        mbf.LEVEL = mappingTableColumnArray[1];
                        mbf.ID = sSearchKey + mappingTableColumnArray[2];

                        // For version 2013 the row has an empty column 4 (see the reordering in
                        // ExtractMappingTableSubFolders), so PID is taken from column 3, the same
                        // value as REFID.
                        if (ExchangeServerVersionNumber == 2013)
                        {
                            mbf.PID = sSearchKey + mappingTableColumnArray[3];
                        }
                        else
                        {
                            mbf.PID = sSearchKey + mappingTableColumnArray[4];
                        }

                        mbf.REFID = sSearchKey + mappingTableColumnArray[3];
                        // sProccessName takes the row's own name here so the status label below
                        // shows it.
                        sProccessName = mbf.FOLDER_NAME = mappingTableColumnArray[5];
                        mbf.CLSTYPE = mappingTableColumnArray[6];
                        if (isPublicFolderDatabase)
                        {
                            mbf.MailBoxID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213424);
                        }
                        else if (ExchangeServerVersionNumber == 2010)
                        {
                            // For version 2010 the mailbox id is the row's raw column 2, without
                            // the sSearchKey prefix.
                            mbf.MailBoxID = mappingTableColumnArray[2];
                        }
                        else
                        {
                            mbf.MailBoxID = mailBoxID;
                        }

                        if (this.folderTreeView.InvokeRequired)
                        {
                            this.folderTreeView.Invoke(new MethodInvoker(delegate { this.folderTreeView.Refresh(); }));
                        }
                        else
                        {
                            this.statusLabel.Text = "Folder Name [" + sProccessName;                           
                        }

                        mailboxFolderList.Add(mbf);
                    }
                    else
                    {
                        ExMailBoxFolderTreeClass mbf = new ExMailBoxFolderTreeClass();
                        mbf.seq_no = folderSeqNo;
                        mbf.STATUS = mappingTableColumnArray[0];
                        mbf.LEVEL = mappingTableColumnArray[1];
                        mbf.ID = sSearchKey + mappingTableColumnArray[2];
                        mbf.REFID = sSearchKey + mappingTableColumnArray[3];
                        mbf.PID = sSearchKey + mappingTableColumnArray[4];
                        mbf.FOLDER_NAME = sProccessName;
                        mbf.CLSTYPE = mappingTableColumnArray[6];
                        if (isPublicFolderDatabase)
                        {
                            mbf.MailBoxID = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213424);
                        }
                        else
                        {
                            mbf.MailBoxID = mailBoxID;
                        }

                        if (this.folderTreeView.InvokeRequired)
                        {
                            this.folderTreeView.Invoke(new MethodInvoker(delegate { this.folderTreeView.Refresh(); }));
                        }
                        else
                        {
                            this.statusLabel.Text = "Folder Name [" + sProccessName;
                        }

                        mailboxFolderList.Add(mbf);
                    }
                    
                    folderSeqNo++;
                }
            }
            catch
            {
            }           
        }
        #endregion  

        #region ExtractMappingTableSubFolders
        /// <summary>
        /// Reads tableName read-only, one row at a time. Each row's columns are read through funcs
        /// in list order, joined with a backspace, split again and passed to FetchMappingTableData.
        /// Version 2013 needs at least 4 parts, which are reordered into the 7-column layout. Other
        /// versions need at least 5 parts and pass the split array unchanged with an empty
        /// mailBoxID, so 5, 6 or 7 parts choose the layout and 8 or more add nothing.
        /// hashMailBoxName is passed on unchanged. A failing row is skipped; a failure to open the
        /// table ends the call silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractMappingTableSubFolders(JET_SESID session, JET_DBID dbid, string tableName, string sSearchKey, string mailBoxID, List<Func<JET_SESID, JET_TABLEID, string>> funcs, Hashtable hashMailBoxName)
        {
            string sMcuFol = string.Empty;
            char cc = (char)0x08;
            // sMcuFol is one U+0008 character, the same character the Split calls below cut on; a
            // column value that contains it splits into extra parts and shifts the columns.
            sMcuFol = new string(cc, 1);

            try
            {
                // The using block closes the table on every exit, including an exception thrown
                // while scanning.
                using (var table = new Table(session, dbid, tableName, OpenTableGrbit.ReadOnly))
                {
                    // The sequential flag tells ESENT the cursor will scan the whole table;
                    // JetResetTableSequential clears it again before the table is closed.
                    Api.JetSetTableSequential(session, table, SetTableSequentialGrbit.None);
                    Api.MoveBeforeFirst(session, table);
                    // TryMoveNext at the end of each pass advances the cursor, and the loop stops
                    // when it returns false after the last row.
                    do
                    {
                        try
                        {
                            // Select is lazy, so the column readers only run when JoinValues
                            // enumerates them, and a read error is raised inside that try.
                            IEnumerable<string> values = funcs.Select(w => w(session, table));
                            string columnsData = string.Empty;
                            try
                            {
                                // If reading or joining a column fails, columnsData stays empty
                                // and the check below skips the row.
                                columnsData = JoinValues(values, sMcuFol);
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                            if (!string.IsNullOrEmpty(columnsData))
                            {
                                if (ExchangeServerVersionNumber == 2013)
                                {
                                    string[] mcuFol1_extract = columnsData.Split((char)0x08);
                                    if (mcuFol1_extract.Length >= 4)
                                    {
                                        // Example: parts [A, B, C, D] give {"", "", C, D, "", B,
                                        // A}: ID from C, REFID from D, name from B and class type
                                        // from A, with STATUS and LEVEL empty. Parts past index 3
                                        // are ignored, and the array always has length 7.
                                        string[] seperateFolderColumns1 = { "", "", mcuFol1_extract[2], mcuFol1_extract[3], "", mcuFol1_extract[1], mcuFol1_extract[0] };
                                        FetchMappingTableData(ref seperateFolderColumns1, sSearchKey, mailBoxID, hashMailBoxName);
                                    }

                                }
                                else
                                {
                                    string[] mcuFol1_extract = columnsData.Split((char)0x08);
                                    if (mcuFol1_extract.Length >= 5)
                                    {
                                        // An empty mailBoxID here means the node's mailbox id
                                        // comes from the row or from the fixed public-folder
                                        // value.
                                        FetchMappingTableData(ref mcuFol1_extract, sSearchKey, "", hashMailBoxName);
                                    }
                                }

                            }

                        }
                        catch
                        { }
                    }
                    while (Api.TryMoveNext(session, table));
                    // Clears the sequential hint set before the scan.
                    Api.JetResetTableSequential(session, table, ResetTableSequentialGrbit.None);
                }

            }
            catch (Exception)
            {

            }
        }
        #endregion  

        #region FetchExtractMessageAttachment
        /// <summary>
        /// Parses szAttachment into a list whose first entry is the attachment count and whose next
        /// entries are attachment ids, then loads each one with ReadAttachment. The header's
        /// Attachment list is assigned only after the loop ends, so an error part way through
        /// leaves it unchanged and shows the message in a box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FetchExtractMessageAttachment(string bodyString, ExMailHeaderClass objExchMessageHeader)
        {
            string attIDs = string.Empty;
            List<ExMessageAttachment> attList = new List<ExMessageAttachment>();
            // SplitOnSeparator cuts szAttachment on a fixed separator; entry 0 is expected to be
            // the count and entries 1 to count the ids.
            List<string> valuesAttachmentTable = SplitOnSeparator(objExchMessageHeader.szAttachment, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213154), true);
            ExMessageAttachment messageAttachment = null;
            try
            {
                // A count that is not numeric throws a FormatException, which the catch below
                // reports; Attachment is then left unassigned.
                int AttachmentCount = System.Convert.ToInt32(valuesAttachmentTable[0]);

                StringBuilder sb = new StringBuilder();

                // Example: ["2", "ab12", "cd34"] visits indexes 1 and 2. A count larger than the
                // number of ids throws an index error on the first missing entry.
                for (int RecipIndex = 1; RecipIndex <= AttachmentCount; RecipIndex++)
                {
                    // The test is case-insensitive because the entry is lower-cased first;
                    // matching entries are skipped and not loaded.
                    if (!valuesAttachmentTable[RecipIndex].ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213478)))
                    {

                        // Ids shorter than 16 characters are padded with '0' on the right, so
                        // "ab12" becomes "ab12000000000000"; longer ids pass unchanged.
                        string AttachmentTableID = valuesAttachmentTable[RecipIndex].PadRight(16, '0');
                        messageAttachment = ReadAttachment(objExchMessageHeader.AttachmentTableName, AttachmentTableID, objExchMessageHeader);
                        attList.Add(messageAttachment);
                    }
                }
                objExchMessageHeader.Attachment = attList;
                attIDs = sb.ToString();
                if (!string.IsNullOrEmpty(attIDs))
                {
                    attIDs = attIDs.TrimEnd(',');
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, irGhu0naow.pd_title);
            }
            // The parsed list is cleared whether loading succeeded or failed.
            valuesAttachmentTable.Clear();

        }
        #endregion  

        #region GetBytes
        /// <summary>
        /// Copies the raw UTF-16 code units of str, two bytes per char in the machine's byte order,
        /// with no encoding step: "AB" gives 41 00 42 00 on a little-endian machine. A null str
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        #endregion  

        #region FetchMessageBodyTableData
        /// <summary>
        /// Reads the message body from the header's BodyTableName through ReadMessageBody and
        /// returns "" when that call throws for any reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FetchMessageBodyTableData(string SKeyWithoutSave7, string sMcu_Sbnm2, ExMailHeaderClass objExchMessageHeader)
        {
            string bodyData;

            try
            {
                bodyData = ReadMessageBody(objExchMessageHeader.BodyTableName, SKeyWithoutSave7, sMcu_Sbnm2, objExchMessageHeader);
            }
            catch
            {
                bodyData = "";
            }
            return bodyData;
        }
        #endregion  

        #region GetMessageItemType
        /// <summary>
        /// Maps a message class to one of a fixed set of item-type strings by case-sensitive
        /// substring tests. The branches are checked in order and the first match wins, so a class
        /// that matches two groups gets the earlier one. When nothing matches, the default set at
        /// the start is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMessageItemType(string messageClass)
        {
            string itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213490);
            if (messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202798)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202832)))
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207718);
            }
            else if (messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213502)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213528)))
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213554);
            }
            else if (messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202866)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202892)))
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213572);
            }
            else if (messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202918)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202946)))
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213592);
            }
            else if (messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202974)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202994)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213612)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213646)))
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212216);
            }
            else if (messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203014)) || messageClass.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203046)))
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213680);
            }
            else
            {
                itemType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213490);
            }
            return itemType;
        }
        #endregion

        #region ExtractMessageData
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExtractMessageData(string sSeekKey, string sBodyTableName, string sAttachmentTable, string sAttStat, string sMBNum, ExMailHeaderClass messageHeader)
        {
            try
            {
                // The version number becomes decimal text, so the three version checks below
                // compare strings, not numbers. The checks are separate ifs, and a version that
                // matches none of them only builds the seek key.
                string sVersion = ExchangeServerVersionNumber.ToString();
                // seekKeyBytes is used only by the ReadObjectProperties path.
                byte[] seekKeyBytes = new byte[8];
                if (sSeekKey.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206522)))
                {
                    // The fixed separator is used as a regular expression pattern, and the part
                    // after its first match is parsed as a long.
                    string[] keyParts = Regex.Split(sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206522), RegexOptions.Singleline);
                    long keyValue = 0L;
                    try
                    {
                        // A part that does not parse, or a missing part, leaves keyValue at 0
                        // because the error is swallowed.
                        keyValue = System.Convert.ToInt64(keyParts[1]);
                    }
                    catch
                    {
                    }
                    // BitConverter gives 8 bytes in machine order: 258 becomes 02 01 00 00 00 00
                    // 00 00 on a little-endian machine.
                    seekKeyBytes = BitConverter.GetBytes(keyValue);
                }
                else
                {
                    // Otherwise the key is its UTF-16 little-endian text, two bytes per character
                    // rather than a fixed 8.
                    seekKeyBytes = Encoding.Unicode.GetBytes(sSeekKey);
                }
                Hashtable itemTable = new Hashtable();
                // itemType decides which typed header property, if any, receives itemTable on each
                // path.
                string itemType = GetMessageItemType(messageHeader.szType);
                if (sVersion == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203228) || sVersion == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203240))
                {
                    string bodyString = "";
                    // This first read fills bodyString. When that is non-empty, attachments are
                    // read from attachmentTableName2003, not from the sAttachmentTable argument.
                    ReadObjectProperties(seekKeyBytes, ref bodyString, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208040), ref itemTable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692), false, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                    if (!string.IsNullOrEmpty(bodyString))
                    {
                        ExtractAttachmentsFromKeys(bodyString, attachmentTableName2003, true, messageHeader);
                    }
                    // itemTable is passed by ref to the first read and to the typed read, and the
                    // header keeps whatever table the typed read leaves.
                    if (itemType != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213490))
                    {
                        if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213554))
                        {
                            ReadObjectProperties(seekKeyBytes, ref bodyString, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213554), ref itemTable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692), false, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.JournalItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212216))
                        {
                            ReadObjectProperties(seekKeyBytes, ref bodyString, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212216), ref itemTable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692), false, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.TasksItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207718))
                        {
                            ReadObjectProperties(seekKeyBytes, ref bodyString, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207718), ref itemTable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692), false, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.CalendarItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213572))
                        {
                            ReadObjectProperties(seekKeyBytes, ref bodyString, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213572), ref itemTable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692), false, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.ContactItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213592))
                        {
                            ReadObjectProperties(seekKeyBytes, ref bodyString, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213592), ref itemTable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213692), false, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.distlist = itemTable;
                        }
                    }
                }
                // This path covers journal, task, calendar and contact items only; it has no
                // distribution-list branch, so distlist is not set here.
                if (sVersion == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432))
                {
                    ExtractMessageBodyAndAttachments(sVersion, sBodyTableName, sSeekKey, false, ref itemTable, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                    if (itemType != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213490))
                    {
                        if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213554))
                        {
                            ExtractItemTableData(sBodyTableName, sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213702), ref itemTable, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.JournalItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212216))
                        {
                            ExtractItemTableData(sBodyTableName, sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213720), ref itemTable, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.TasksItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207718))
                        {
                            ExtractItemTableData(sBodyTableName, sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213734), ref itemTable, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.CalendarItems = itemTable;
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213572))
                        {
                            ExtractItemTableData(sBodyTableName, sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208180), ref itemTable, messageHeader.szSentDate, messageHeader.szDate, messageHeader);
                            messageHeader.ContactItems = itemTable;
                        }
                    }
                }
                if (sVersion == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914))
                {
                    // The body is read with a fixed column argument before any attachment or item
                    // step on this path.
                    FetchMessageBodyTableData(sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208040), messageHeader);
                    // Attachments are loaded only when sAttStat is non-empty and its lower-case
                    // form differs from a fixed value.
                    if (sAttStat.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213754) && !string.IsNullOrEmpty(sAttStat))
                    {
                        FetchExtractMessageAttachment(sSeekKey, messageHeader);
                    }
                    // On this path journal, task and default items get no item data; a
                    // distribution list passes this test but matches neither branch below.
                    if (itemType != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213490) && itemType != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213554) && itemType != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212216))
                    {
                        if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207718))
                        {
                            ExtractCalendarItemData(sSeekKey, sBodyTableName, messageHeader.szSentDate, messageHeader.szDate, ref itemTable, messageHeader);
                        }
                        else if (itemType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213572))
                        {
                            FetchMessageBodyTableData(sSeekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208180), messageHeader);
                            // ContactItems is set only when the body read left coulmnArrayList
                            // non-null; otherwise it keeps its earlier value.
                            if (messageHeader.coulmnArrayList != null)
                            {
                                ExtractRecipientEntries(messageHeader.coulmnArrayList, ref itemTable, messageHeader.szSubject);
                                messageHeader.ContactItems = itemTable;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region CleanSpecialCharacters
        /// <summary>
        /// Cleans text in place through ref: each listed control character, and '/', '(' and ')',
        /// becomes a space; then each replaceList entry is replaced, and the result is trimmed.
        /// Example: "a\tb(c)" becomes "a b c " and after Trim "a b c". Null or empty text is left
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CleanSpecialCharacters(ref string text, List<string> replaceList, string replacement, string excludedValue)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    char[] specialChars = { '\b', '\0', '\t', '\r', '\a', '\v', '\u0002', '/', '\u0003', '(', ')', '\u0014', '\u001B', '\u0010', '\u0012', '\u0015', '\u0019', '\u0004', '\u0011', '\u0016', '\u000F', '\u000E', '\u0013' };
                    foreach (char specialChar in specialChars)
                    {
                        text = text.Replace(specialChar, ' ');
                    }
                    // A null replaceList throws here and the outer catch swallows it. Because text
                    // is a ref parameter, the character replacements already made stay, but Trim
                    // does not run.
                    if (replaceList.Count > 0)
                    {
                        for (int index = 0; index < replaceList.Count; index++)
                        {
                            try
                            {
                                // Entries equal to excludedValue or to a fixed value are kept. An
                                // empty or null entry makes Replace throw, and the inner catch
                                // skips only that entry.
                                if (replaceList[index] != excludedValue && replaceList[index] != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412))
                                {
                                    // Entries apply in list order, so earlier ones change what
                                    // later ones match: with ["ab", "b"] and replacement "", "abb"
                                    // becomes "b" and then "".
                                    text = text.Replace(replaceList[index], replacement);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Trim also removes the spaces that replaced characters at either end of the
                    // text.
                    text = text.Trim();
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
