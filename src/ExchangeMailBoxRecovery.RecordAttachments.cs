/*
 * Prepares an ESENT database file for opening and pulls message data out of its tables. Before the
 * attach, header key bytes chosen by page size are written over the start of the database file,
 * and for one page size over the companion file too. After the attach, a lookup of table names is
 * built. Attachment key strings are cut into 16-character record keys, each key is resolved
 * against an attachment table, and the results are recorded on an ExMailHeaderClass and saved
 * under EDBTempPath. Calendar records yield a location parsed from text and dates scanned from hex
 * blocks. The methods share the form's path, session and attachment-name fields, and most of them
 * catch their own exceptions and return empty values instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Derives stmFilePath when it is missing and records the working paths, then writes header
        /// bytes chosen by edbPageSize and calls AttachEdbDatabase. The header is written only for
        /// files whose extension passes a fixed test. If the attach fails, the database is closed,
        /// and OnDatabaseHeaderWriteFailed is called only when a header write had failed. Finally
        /// tableNameLookup is filled from ExMailBoxTableColumnNameList. Any exception ends the
        /// method silently, and if it happens before the final loop, the lookup is not filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachDatabaseAndMapTables()
        {
            // status is reset to true before each header write, and only a failed
            // WriteDatabaseHeader sets it to false. It is read only after a failed attach.
            bool status = true;

            try
            {
                int length = edbFilePath.LastIndexOf('.');
                // stmFilePath is derived only when it is empty and edbFilePath has a dot after its
                // first character. It is built from the name before the last dot plus a fixed
                // suffix.
                if (string.IsNullOrEmpty(stmFilePath) && length > 0)
                {
                    // Only the last dot counts. For "D:\data\priv1.edb" the base is
                    // "D:\data\priv1", while "D:\v1.2\db" gives "D:\v1". The fixed suffix is then
                    // appended to the base.
                    stmFilePath = edbFilePath.Substring(0, length) + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217264);
                }

                // These fields are set before any header write or attach, so they hold the new
                // paths even when those later steps fail or throw.
                workTempPath = EDBTempPath;
                currentEdbFilePath = edbFilePath;
                currentStmFilePath = stmFilePath;
                // Path.GetExtension keeps the leading dot and returns an empty string when the
                // name has no extension. The comparisons below trim both sides and ignore case.
                string extension = Path.GetExtension(edbFilePath);

                // The header bytes and the key used depend on edbPageSize. The bytes are written
                // only when the file's extension matches the expected value or contains the second
                // marker.
                if (edbPageSize == 0x8000)
                {
                    string right = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217276);
                    if (extension.ToUpper().Trim() == right.ToUpper().Trim() || extension.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217310)))
                    {
                        status = true;
                        // keyValue here is the page size and keyFlag is 1, so WriteDatabaseHeader
                        // changes edbPageSize + 1 bytes at the start of the file.
                        WriteDatabaseHeader(edbFilePath, edbHeaderKey, 1, edbPageSize, ref status);
                    }
                }
                else if (edbPageSize == 4096 || edbPageSize == 8192)
                {
                    string right2 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217276);
                    if (extension.ToUpper().Trim() == right2.ToUpper().Trim() || extension.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217310)))
                    {
                        // For 0x1000, two files are patched: edbFilePath and stmFilePath. Both
                        // writes share status, so a failure in either leaves it false.
                        if (edbPageSize == 0x1000)
                        {
                            status = true;
                            WriteDatabaseHeader(edbFilePath, edbHeaderKey4k, 1, edbPageSize, ref status);
                            WriteDatabaseHeader(stmFilePath, stmHeaderKey4k, 1, edbPageSize, ref status);
                        }
                        else if (edbPageSize == 0x2000)
                        {
                            status = true;
                            WriteDatabaseHeader(edbFilePath, edbHeaderKey8k, 1, edbPageSize, ref status);
                        }
                    }
                }
                else
                {
                    string right3 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217276);
                    if (extension.ToUpper().Trim() == right3.ToUpper().Trim() || extension.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217310)))
                    {
                        status = true;
                        WriteDatabaseHeader(edbFilePath, edbHeaderKey, 1, edbPageSize, ref status);
                    }
                    // is2010Layout is set for every page size other than 4096, 8192 and 32768,
                    // including 0, whether or not the header was written.
                    is2010Layout = true;
                }

                // The returned string is trimmed but not stored.
                getOutlookInstallPath().Trim();
                // If AttachEdbDatabase returns false, CloseEdbDatabase runs. The short sleeps with DoEvents let
                // the form repaint between steps. OnDatabaseHeaderWriteFailed runs only when writing the header
                // bytes failed.
                if (!AttachEdbDatabase(edbFilePath, edbPageSize, edbFileSize))
                {
                    CloseEdbDatabase();
                    Thread.Sleep(100);
                    Application.DoEvents();
                    if (!status)
                    {
                        OnDatabaseHeaderWriteFailed(edbFilePath);
                    }
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                // tableNameLookup maps a lower-cased table name to its original spelling. The
                // first spelling wins, and later names that differ only in case are skipped, so
                // Add never meets a duplicate key. This loop runs whether or not the attach
                // succeeded.
                foreach (ExMailBoxTableList item in ExMailBoxTableColumnNameList)
                {
                    string tableName = item.TableName;
                    if (!string.IsNullOrEmpty(tableName) && !tableNameLookup.ContainsKey(tableName.ToLower()))
                    {
                        tableNameLookup.Add(tableName.ToLower(), tableName);
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Builds column readers for strTableName. Only if at least one reader was produced are
        /// they passed, with the column map, searchKey and mailBoxId, to
        /// ExtractMappingTableSubFolders. Exceptions from either step are swallowed, so a missing
        /// table simply yields nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadFolderTable(string strTableName, string searchKey, string mailBoxId)
        {
            try
            {
                string[] columnFilters;
                
                // The column filter set depends on whether ExchangeServerVersionNumber equals 2013.
                if (ExchangeServerVersionNumber == 2013)
                {
                    columnFilters = folderTableColumns;
                }
                else
                {
                    columnFilters = folderTableColumns;
                }
                List<Func<JET_SESID, JET_TABLEID, string>> list = new List<Func<JET_SESID, JET_TABLEID, string>>();
                JET_SESID sessionId = jetSessionId;
                object obj = null;
                Hashtable columnTable = new Hashtable();
                // list and columnTable start empty and are filled through ref, and obj is passed
                // in as null.
                BuildColumnReaders(sessionId, jetDatabaseId, strTableName, columnFilters, ref list, ref obj, ref columnTable, false);

                if (list.Count > 0)
                {
                    ExtractMappingTableSubFolders(sessionId, jetDatabaseId, strTableName, searchKey, mailBoxId, list, columnTable);
                }
            }
            catch
            {
                
            }
        }
        
        /// <summary>
        /// Turns a hex key string into attachment entries on pstMSG. Each kept 16-character key is
        /// looked up with ReadAttachmentRecord, and the record text is split on a separator into
        /// hex content and a file name. The entry points to a file under the per-message folder,
        /// and unless listOnly is set, the content bytes are saved there. pstMSG.Attachment is
        /// replaced even when an exception stops the work early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExtractAttachmentsFromKeys(string attachmentKeys, string tableName, bool listOnly, ExMailHeaderClass pstMSG)
        {
            System.Collections.ArrayList unknownNames = new System.Collections.ArrayList();
            List<ExMessageAttachment> attachments = new List<ExMessageAttachment>();
            string result;
            try
            {
                // str separates the hex content from the file name in each record. The same fixed
                // string splits the body text in ExtractMessageBodyAndAttachments.
                string str = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644);
                List<string> chunks = new List<string>();

                if (!string.IsNullOrEmpty(attachmentKeys))
                {
                    int nStart = 0;
                    string strResult = string.Empty;
                    int nLength = 16;
                    int alt = 1;
                    // Trace for a 64-character key: [0,16) is kept as a chunk, [16,24) is read and
                    // dropped, [24,40) is kept, [40,48) is dropped and [48,64) is kept. A key that
                    // ends right after a 16-character chunk still yields that chunk, so a
                    // 40-character key gives chunks at 0 and 24. A shorter tail is ignored.
                    while (attachmentKeys.Length >= (nStart + nLength))
                    {
                        strResult = attachmentKeys.Substring(nStart, nLength);
                        if (nLength == 16)
                        {
                            chunks.Add(strResult);
                        }

                        if (alt % 2 == 0)
                        {
                            nStart = nStart + 8;
                            nLength = 16;
                        }
                        else
                        {
                            nStart = nStart + 16;
                            nLength = 8;
                        }
                        alt++;
                    }

                    for (int l = 0; l < chunks.Count; l++)
                    {
                        ExMessageAttachment email = null;
                        string mimex = "";
                        // EDBTempPath is concatenated directly, so cid_att becomes a subfolder
                        // only when EDBTempPath ends with a separator. The folder is named after
                        // pstMSG.szNo.
                        string mimetypeex = EDBTempPath + "cid_att\\" + pstMSG.szNo + @"\";
                        // Chunks from the loop above are always 16 characters long, so the first
                        // lookup uses the chunk unchanged.
                        if (!string.IsNullOrEmpty(chunks[l]) && chunks[l].Length > 8)
                        {
                            string atdata = chunks[l];                          
                            if (atdata.Length > 16)
                            {
                                atdata = atdata.TrimStart('f');
                            }                                   
                            if (atdata.Length < 16)
                            {                                  
                                atdata = atdata + @"\";
                            }

                            string filepath = ReadAttachmentRecord(tableName, atdata);
                            
                            // If the first lookup returns nothing, the lookup is retried with the
                            // leading 'f' characters removed. When that shortens the key, a
                            // backslash is appended, so "ff0a1b2c3d4e5f60" becomes
                            // "0a1b2c3d4e5f60\". A chunk with no leading 'f' is retried unchanged.
                            if(string.IsNullOrEmpty(filepath))
                            {
                                atdata = chunks[l];
                                atdata = atdata.TrimStart('f');
                                if (atdata.Length < 16)
                                {
                                    atdata = atdata + @"\";
                                }
                                filepath = ReadAttachmentRecord(tableName, atdata);
                            }
                            
                            // A null record makes SplitOnSeparator return an empty list, and an
                            // empty record yields a single empty item, so either case skips the
                            // chunk. Otherwise parts[0] is the hex content and parts[1] is the
                            // file name, and any further parts are ignored.
                            List<string> parts = SplitOnSeparator(filepath, str, false);
                            if (parts.Count >= 2)
                            {
                                mimex = parts[1];
                                if (!string.IsNullOrEmpty(mimex))
                                {
                                    // Occurrences of this fixed string are removed from the name.
                                    // The same string separates names in stmAttachmentNames and in
                                    // the returned text.
                                    mimex = mimex.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786), "");
                                }

                                try
                                {
                                    // If the per-message folder cannot be created, the file goes
                                    // directly into EDBTempPath, and the containment check below
                                    // then uses that folder.
                                    Directory.CreateDirectory(mimetypeex);
                                }
                                catch 
                                {
                                    mimetypeex = EDBTempPath;
                                }
                                string attachmentFolder = mimetypeex;
                                mimetypeex = mimetypeex + mimex;
                                // A name that resolves outside the attachment folder, such as one
                                // containing "..\", makes this chunk skipped entirely: it is
                                // neither listed nor saved.
                                if (!IsPathInFolder(attachmentFolder, mimetypeex))
                                {
                                    parts.Clear();
                                    continue;
                                }
                                
                                email = new ExMessageAttachment();
                                email.FileName = mimex;
                                email.FilePath = mimetypeex;

                                // When stmAttachmentNames is set, an attachment is listed only if its name
                                // plus the separator does not already appear in that text. When
                                // stmAttachmentNames is empty, every attachment is listed.
                                if (!string.IsNullOrEmpty(stmAttachmentNames) && !stmAttachmentNames.ToLower().Contains(mimex.ToLower() + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786)))
                                {
                                    attachments.Add(email);
                                }
                                if (string.IsNullOrEmpty(stmAttachmentNames))
                                {
                                    attachments.Add(email);
                                }
                                
                                // With listOnly true, only the attachment entry is recorded;
                                // the file content is not written.
                                if (!listOnly)
                                {
                                    // The hex text before the separator becomes the file content.
                                    // The sanitized name only decides whether a save happens; the
                                    // target is mimetypeex, which was built from the unsanitized
                                    // name and has already passed the folder check.
                                    var data = TextParsing.HexToBytes(parts[0]);

                                    mimex = RemoveInvalidFileNameChars(mimex);                                
                                    if (!string.IsNullOrEmpty(mimex) && data != null)
                                    {                                    
                                        try
                                        {
                                            // A failed save is ignored, and the attachment stays
                                            // in the list.
                                            SaveAttachment(mimetypeex, data, pstMSG.CodePageValue);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }

                            }
                            parts.Clear();
                        }

                    }

                    chunks.Clear();
                }

                // Each entry of unknownNames is trimmed of backspace characters. Non-blank entries
                // are sanitized and joined with the fixed separator, and the joined text becomes
                // the return value.
                string names = "";
                if (unknownNames.Count > 0)
                {
                    for (int i = 0; i < unknownNames.Count; i++)
                    {
                        string values = unknownNames[i].ToString();
                        values = values.TrimStart(new Char[] { '\b' });
                        values = values.TrimEnd(new Char[] { '\b' });

                        if (!string.IsNullOrEmpty(values.Trim()))
                        {
                            if (!string.IsNullOrEmpty(names)) names += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786);
                            names += RemoveInvalidFileNameChars(values);
                        }
                    }
                }
                result = names;
            }
            catch
            {
                result = "";
            }
            // This assignment sits outside the try, so it runs on every path. An empty or null key
            // string leaves pstMSG.Attachment as an empty list.
            pstMSG.Attachment = attachments;
            return result;
        }
        
        /// <summary>
        /// Tests whether path resolves inside folder. For a folder that ends in a separator, such
        /// as "C:\t\cid_att\7\", appending "_" and taking the directory gives "C:\t\cid_att\7";
        /// without the trailing separator, the parent directory would be used instead. A separator
        /// is then added back, so "C:\t\cid_att\70\x" does not count as inside "C:\t\cid_att\7".
        /// The comparison ignores case, relative folders resolve against the current directory, and
        /// any exception returns false.
        /// </summary>
        private static bool IsPathInFolder(string folder, string path)
        {
            try
            {
                string root = Path.GetDirectoryName(Path.GetFullPath((folder ?? "") + "_"));
                root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits input on each occurrence of pattern; IndexOf(string) compares using the current
        /// culture. With removeEmptyEntries false every piece is kept, empty ones included, so
        /// "A|B||" split on "|" gives "A", "B", "", "". With true, pieces that are empty or
        /// whitespace after Trim are dropped, and the same input gives "A", "B". Input without the
        /// pattern comes back whole as one item. A null input throws inside the try, and the catch
        /// returns an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> SplitOnSeparator(string input, string pattern, bool removeEmptyEntries)
        {
            List<string> items = new List<string>();
            try 
            {
                int start = 0;
                int index = input.IndexOf(pattern);

                while (index > -1)
                {
                    if (index == start)
                    {
                        if (removeEmptyEntries)
                        {
                            start += pattern.Length;
                            index = input.IndexOf(pattern, start);
                            if (index == -1)
                            {
                                return items;
                            }
                            continue;
                        }
                    }

                    string temp = input.Substring(start, index - start);

                    if (!removeEmptyEntries)
                    {
                        if (temp.Trim().Length >= 0)
                        {
                            items.Add(temp);
                        }
                    }
                    else
                    {
                        if (temp.Trim().Length > 0)
                        {
                            items.Add(temp);
                        }
                    }
                    start = index + pattern.Length;
                    index = input.IndexOf(pattern, start);
                }

                // start equals input.Length when input ends with the pattern, which gives the
                // empty trailing piece.
                if (start <= input.Length)
                {
                    string remaining = input.Substring(start, input.Length - start);

                    if (!removeEmptyEntries)
                    {
                        if (remaining.Trim().Length >= 0)
                        {
                            items.Add(remaining);
                        }
                    }
                    else
                    {
                        if (remaining.Trim().Length > 0)
                        {
                            items.Add(remaining);
                        }
                    }
                }
                return items;
            }
            catch
            {
                if (items.Count > 0) items.Clear();
                return items;
            }
        }
        
        /// <summary>
        /// Walks the key string in the same 24-character steps and places files in the same
        /// per-message folder as ExtractAttachmentsFromKeys. Each key is resolved with
        /// ReadAttachmentContent instead, which returns the content bytes and fills in the name
        /// through ref, so no record text is split. An entry is recorded whenever a non-empty name
        /// comes back, even without bytes. Bytes are saved only when writeFiles is true and the
        /// bytes are non-null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExtractAttachmentContentFromKeys(string attachmentKeys, string tableName, bool writeFiles, ExMailHeaderClass pstMSG)
        {
            System.Collections.ArrayList unknownNames = new System.Collections.ArrayList();
            List<ExMessageAttachment> attachments = new List<ExMessageAttachment>();
            string result;
            try
            {
                List<string> chunks = new List<string>();

                if (!string.IsNullOrEmpty(attachmentKeys))
                {
                    int nStart = 0;
                    string strResult = string.Empty;
                    int nLength = 16;
                    int alt = 1;
                    // This uses the same 24-character record layout as ExtractAttachmentsFromKeys: 16 characters
                    // are kept as a chunk, then 8 are skipped.
                    while (attachmentKeys.Length >= (nStart + nLength))
                    {
                        strResult = attachmentKeys.Substring(nStart, nLength);
                        if (nLength == 16)
                        {
                            chunks.Add(strResult);
                        }

                        if (alt % 2 == 0)
                        {
                            nStart = nStart + 8;
                            nLength = 16;
                        }
                        else
                        {
                            nStart = nStart + 16;
                            nLength = 8;
                        }
                        alt++;
                    }

                    for (int l = 0; l < chunks.Count; l++)
                    {
                        ExMessageAttachment email = null;
                        // The folder path is built the same way as in ExtractAttachmentsFromKeys,
                        // so EDBTempPath needs a trailing separator here too.
                        string mimetypeex = EDBTempPath + "cid_att\\" + pstMSG.szNo + @"\";
                        if (!string.IsNullOrEmpty(chunks[l]) && chunks[l].Length > 8)
                        {
                            string atdata = chunks[l];
                            if (atdata.Length > 16)
                            {
                                atdata = atdata.TrimStart('f');
                            }
                            if (atdata.Length < 16)
                            {
                                atdata = atdata + @"\";
                            }

                            string attachmentName = "";
                            byte[] dataBytes = ReadAttachmentContent(tableName, atdata, ref attachmentName);
                            // The name is cleared before the retry, so a name left by the failed
                            // first lookup is never paired with the retry's bytes.
                            if (dataBytes == null)
                            {
                                atdata = chunks[l];
                                atdata = atdata.TrimStart('f');
                                if (atdata.Length < 16)
                                {
                                    atdata = atdata + @"\";
                                }
                                attachmentName = "";
                                dataBytes = ReadAttachmentContent(tableName, atdata, ref attachmentName);
                            }

                            if (!string.IsNullOrEmpty(attachmentName))
                            {
                                attachmentName = attachmentName.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786), "");
                            }

                            // An empty name skips the chunk even when content bytes were read.
                            if (!string.IsNullOrEmpty(attachmentName))
                            {
                                try
                                {
                                    Directory.CreateDirectory(mimetypeex);
                                }
                                catch
                                {
                                    mimetypeex = EDBTempPath;
                                }
                                string attachmentFolder = mimetypeex;
                                mimetypeex = mimetypeex + attachmentName;
                                // A name that escapes the folder skips the chunk before any entry
                                // is made.
                                if (!IsPathInFolder(attachmentFolder, mimetypeex))
                                {
                                    continue;
                                }
                                
                                email = new ExMessageAttachment();
                                email.FileName = attachmentName;
                                email.FilePath = mimetypeex;

                                if (!string.IsNullOrEmpty(stmAttachmentNames) && !stmAttachmentNames.ToLower().Contains(attachmentName.ToLower() + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786)))
                                {
                                    attachments.Add(email);
                                }
                                if (string.IsNullOrEmpty(stmAttachmentNames))
                                {
                                    attachments.Add(email);
                                }
                                
                                // Here the flag has the opposite sense from ExtractAttachmentsFromKeys: the
                                // content is written only when writeFiles is true.
                                if (writeFiles)
                                {
                                    // As in ExtractAttachmentsFromKeys, the sanitized name only
                                    // gates the save, and the target remains mimetypeex.
                                    attachmentName = RemoveInvalidFileNameChars(attachmentName);

                                    if (!string.IsNullOrEmpty(attachmentName) && dataBytes != null)
                                    {
                                        try
                                        {
                                            SaveAttachment(mimetypeex, dataBytes, pstMSG.CodePageValue);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                    }

                    chunks.Clear();
                }

                string names = "";

                if (unknownNames.Count > 0)
                {
                    for (int i = 0; i < unknownNames.Count; i++)
                    {
                        string values = unknownNames[i].ToString();
                        values = values.TrimStart(new Char[] { '\b' });
                        values = values.TrimEnd(new Char[] { '\b' });

                        if (!string.IsNullOrEmpty(values.Trim()))
                        {
                            if (!string.IsNullOrEmpty(names)) names += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786);
                            names += RemoveInvalidFileNameChars(values);
                        }
                    }
                }

                result = names;
            }
            catch
            {
                result = "";
            }
            // Like the assignment in ExtractAttachmentsFromKeys, this replaces pstMSG.Attachment
            // on every path, including after an exception.
            pstMSG.Attachment = attachments;
            return result;
        }

        /// <summary>
        /// Fills pstMSG.CalCData and pstMSG.CalendarItems with a location, a start date and an end
        /// date for one record. The location is parsed from the text that ReadColumnValue returns
        /// with false. The dates are scanned from the hex text that ReadColumnValue returns with
        /// true, and sentDate and receivedDate are the fallbacks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractCalendarItemData(string recordId, string tableName, string sentDate, string receivedDate, ref Hashtable propertyTable, ExMailHeaderClass pstMSG)
        {
            string strXML = ReadColumnValue(tableName, recordId, false, sentDate, receivedDate, pstMSG);
            string location = "";
            string endDate = "";
            string startDate = "";
            
            try
            {
                // Backslashes are removed before the text is split into non-empty lines. A null
                // strXML throws at Length, and the catch then leaves location empty.
                string cleanedRtf = ReplaceText(new StringBuilder(strXML, strXML.Length * 2), @"\", "");
                var segments = cleanedRtf.Split(TextParsing.LineBreaks, System.StringSplitOptions.RemoveEmptyEntries).ToList();
                var segmentData = string.Empty;

                // Lines are scanned from the second-to-last one down to index 3, so the first
                // three lines and the last line are never examined, and with fewer than five lines
                // the loop does not run. The scan stops at the first line that is longer than
                // three characters after cleaning, avoids three fixed strings, fails one of three
                // further tests, and has a 'Q' (or, lacking one, an '8') at index 3 or later. With
                // no such line, segmentData ends as segments[3].
                for (var x = segments.Count - 2; x > 2; x--)
                {
                    segmentData = segments[x];
                    var tempSegment = segmentData;

                    CleanSpecialCharacters(ref tempSegment, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                    tempSegment = tempSegment.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "");

                    if (tempSegment.Length > 3 && !segmentData.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217344)) && !segmentData.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217360)) && !segmentData.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217370)))
                    {
                        if (!segmentData.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213768)) || !segmentData.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) || !segmentData.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                        {
                            int indexOf = segmentData.IndexOf('Q');
                            if (indexOf < 0)
                            {
                                indexOf = segmentData.IndexOf('8');
                            }

                            if (indexOf >= 3)
                            {
                                break;
                            }
                        }
                    }
                }


                // The location is parsed from whatever line the scan left in segmentData, even
                // when the scan found no match.
                string find = string.Empty;
                string temp1 = string.Empty;
                find = segmentData;
                if (!find.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216524)) && !find.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213768)))
                {
                    if (!find.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) || !find.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                    {
                        var splits = find.Split(TextParsing.LineBreaks, System.StringSplitOptions.RemoveEmptyEntries);

                        if (splits.Length > 0)
                        {
                            var s = splits[0];
                            if (!s.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213768)) || !s.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) || !s.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                            {
                                temp1 = s;
                                CleanSpecialCharacters(ref temp1, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                temp1 = temp1.Trim();
                                temp1 = temp1.TrimEnd('H');

                                // The cut point is the first 'Q'. Without a 'Q', it falls on the
                                // first '8' only if the text matches a fixed pattern at least once
                                // or its last three characters are not all digits. At least three
                                // characters must come before the cut. For "HallB7Qzz" the 'Q' is
                                // at index 6, so "HallB7" is kept, which must then pass three
                                // fixed-string checks.
                                var locFirstIndex = temp1.IndexOf('Q');
                                if (locFirstIndex < 0 && temp1.Length >= 3)
                                {
                                    var tbIterationCount = Regex.Matches(temp1, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217392)).Count;
                                    if (tbIterationCount <= 0)
                                    {
                                        if (!IsAllDigits(temp1.Substring(temp1.Length - 3)))
                                        {
                                            locFirstIndex = temp1.IndexOf('8');
                                        }
                                    }
                                    else
                                    {
                                        locFirstIndex = temp1.IndexOf('8');
                                    }
                                }

                                if (locFirstIndex >= 3)
                                {
                                    temp1 = temp1.Substring(0, locFirstIndex);

                                    if (temp1.Length > 2)
                                    {
                                        if (!temp1.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206370)) && !temp1.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2350)) && !temp1.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217412)))
                                        {
                                            location = temp1;

                                            // Punctuation is trimmed from both ends first, then
                                            // trailing '8's, then trailing 'Q's, so a dash that
                                            // comes before a trailing '8' stays.
                                            location = location.Trim(
                                                new Char[] { '=', '&', '*', '%', '$', '#', '@', '!', '^', '(', ')', '-', '_', '+', ':', ';', ',', '.', '?', '/', '\\' }
                                            );
                                            location = location.TrimEnd('8');
                                            location = location.TrimEnd('Q');
                                        }
                                    }


                                }
                            }
                        }
                    }
                }
            }
            catch {}

            string strXML1 = ReadColumnValue(tableName, recordId, true, sentDate, receivedDate, pstMSG);
            string sentTime = "";
            int bareChunkLength = strXML1.Length;
            int hexLineCurPos = 0;
            long lsttm = 0;
            long lettm = 0;
            
            // Reads strXML1 in 16-character blocks; text of 16 characters or fewer is not scanned.
            // The first block whose GetYearTime year is 2001 through the current year sets
            // startDate, the next such block sets endDate, and the following block ends the loop.
            // A block with a year of 1999 or 2000 is discarded, and scanning goes on.
            if (!string.IsNullOrEmpty(strXML1) && strXML1.Length > 16)
            {
                while (hexLineCurPos <= bareChunkLength)
                {
                    try
                    {
                        // A final block shorter than 16 characters ends the scan unread.
                        if (bareChunkLength < (hexLineCurPos + 16))
                        {
                            break;
                        }
                        
                        string hexLine = strXML1.Substring(hexLineCurPos, 16);
                        hexLineCurPos += 16;

                        if (string.IsNullOrEmpty(startDate))
                        {
                            startDate = GetYearTime(hexLine, true, ref lsttm);
                            if (lsttm <= 2000 || lsttm > DateTime.Now.Year)
                            {
                                startDate = "";
                                lsttm = 0;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(endDate))
                            {
                                break;
                            }
                            else
                            {
                                endDate = GetYearTime(hexLine, true, ref lettm);
                                if (lettm <= 2000 || lettm > DateTime.Now.Year)
                                {
                                    endDate = "";
                                    lettm = 0;
                                }
                            }
                        }
                    }
                    catch 
                    {
                        // If GetYearTime throws, both dates fall back to the message dates. The
                        // position has already advanced, so when receivedDate is non-empty, the
                        // next block ends the loop.
                        startDate = sentDate;
                        endDate = receivedDate;                              
                    }
                }
            }
                                             
            if (string.IsNullOrEmpty(sentTime))
            {
                // sentTime has no other source, so it is always sentDate here.
                sentTime = sentDate;
            }
            // When no valid end block was found, receivedDate becomes the end date.
            if (string.IsNullOrEmpty(endDate))
            {
                endDate = receivedDate;
            }

            try
            {
                DateTime d1 = Convert.ToDateTime(sentTime);
                DateTime d2 = Convert.ToDateTime(endDate);

                int result = DateTime.Compare(d1, d2);
                // If sentDate is later than the end date, the end date is raised to it so
                // that start is never after end. If either value cannot be parsed, the dates are
                // left as they are.
                if (result > 0)
                {
                    endDate = sentTime;
                }
            }
            catch (Exception)
            {
            }

            // The same three values are stored twice: in a Hashtable under three fixed keys and in
            // an ExMessageCalenderData object.
            Hashtable hashtable = new Hashtable();
            hashtable.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), location);
            hashtable.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), startDate);
            hashtable.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), endDate);

            ExMessageCalenderData val = new ExMessageCalenderData();
            val.Location = location;
            val.startdate = startDate;
            val.enddate = endDate;
            pstMSG.CalCData = val;
            pstMSG.CalendarItems = hashtable;
        }
        
        /// <summary>
        /// Reads two values for recordKey through ExtractItemTableData. The second is passed to
        /// ExtractAttachmentsFromKeys as the attachment key string, which fills pstMSG.Attachment,
        /// and the names it returns are dropped. The result is the first value's text before its
        /// first separator, the same separator that splits attachment records. Text without the
        /// separator is returned whole, and any exception returns an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExtractMessageBodyAndAttachments(string version, string tableName, string recordKey, bool listOnly, ref Hashtable propertyTable, string sentDate, string receivedDate, ExMailHeaderClass pstMSG)
        {
            string emailBodyData = string.Empty;
            string timePart = string.Empty;
            
            try
            {   
                emailBodyData = ExtractItemTableData(tableName, recordKey, version, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208040), ref propertyTable, sentDate, receivedDate, pstMSG);
                timePart = ExtractItemTableData(tableName, recordKey, version, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208024), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(4676), ref propertyTable, sentDate, receivedDate, pstMSG);
                
                ExtractAttachmentsFromKeys(timePart, tableName, listOnly, pstMSG);
                string bodyText = "";

                if (emailBodyData.Length > 0)
                {
                    string separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644);
                    List<string> cachedeleted = SplitOnSeparator(emailBodyData, separator, false);

                    if (cachedeleted.Count > 0)
                    {
                        bodyText = cachedeleted[0];
                    }
                    cachedeleted.Clear();
                }

                return bodyText;
            }
            catch
            {
                return "";
            }
        }
        
        /// <summary>
        /// Maps each value from 0 to 255, formatted with a fixed format string, to its byte, then
        /// looks up each two-character slice of hexText. The Dictionary compares keys ordinally and
        /// with case, so each pair must match the formatted text exactly. An unknown pair throws
        /// KeyNotFoundException and odd-length text throws at the last Substring; neither is caught
        /// here. The table is rebuilt on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] HexPairsToBytes(string hexText, int length)
        {
            Dictionary<string, byte> ids = new Dictionary<string, byte>();
            for (int i = 0; i <= 255; i++)
            {
                ids.Add(i.ToString(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207222)), (byte)i);
            }

            List<byte> hex = new List<byte>();
            for (int position = 0; position < hexText.Length; position += 2)
            {
                hex.Add(ids[hexText.Substring(position, 2)]);
            }

            return hex.ToArray();
        }

        /// <summary>
        /// Overwrites the start of filePath with the first keyValue bytes decoded from hexKey. With
        /// keyFlag 1 the first byte is written once more after them, so keyValue + 1 bytes change.
        /// For keyValue 4096, hexKey needs at least 8192 hex characters; a shorter key makes
        /// Array.Copy throw before the file is opened. OpenOrCreate creates a missing file and
        /// keeps any bytes past the written range. Any exception sets status to false, and nothing
        /// sets it back to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteDatabaseHeader(string filePath, string hexKey, int keyFlag, int keyValue, ref bool status)
        {
            try
            {
                byte[] first = HexPairsToBytes(hexKey, keyValue);
                byte[] second = new byte[keyValue];
                Array.Copy(first, second, keyValue);
                
                FileStream fs = File.Open(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                if (fs != null)
                {
                    BinaryWriter writeBinary = new BinaryWriter(fs);
                    if (writeBinary != null)
                    {
                        writeBinary.Seek(0, SeekOrigin.Begin);

                        byte first_a = 0x00;

                        for (int i = 0; i < second.Length; i++)
                        {
                            if (i == 0 && keyFlag == 1)
                            {
                                first_a = second[i];
                            }
                            writeBinary.Write(second[i]);
                        }

                        if (keyFlag == 1)
                        {
                            writeBinary.Write(first_a);
                        }

                        // Closing the BinaryWriter also closes fs, so the Close and Dispose calls
                        // on fs that follow add nothing further.
                        writeBinary.Close();
                    }
                    fs.Close();
                    fs.Dispose();
                }
            }
            catch (Exception)
            {
                status = false;

            }
        }

        /// <summary>
        /// Runs an external program, hidden and with standard output redirected, and reads its
        /// output lines until one contains a fixed marker. Quotes are stripped from databasePath
        /// before the path is placed between a fixed prefix and suffix in the arguments. The text
        /// after the last occurrence of a second fixed string on the matching line is trimmed and
        /// parsed as an integer. If no line matches, the initial value of resultstring is parsed
        /// instead. Parse failures and any other exception give 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ReadDatabasePageSize(string databasePath)
        {
            int result = 0;
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217422);
                processStartInfo.WorkingDirectory = Environment.SystemDirectory;
                processStartInfo.Arguments = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217450) + (databasePath ?? "").Replace("\"", "") + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2030);
                processStartInfo.UseShellExecute = false;
                processStartInfo.ErrorDialog = false;
                processStartInfo.CreateNoWindow = true;
                processStartInfo.RedirectStandardOutput = true;
                string resultstring = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213036);
                Process process = Process.Start(processStartInfo);
                StreamReader output = process.StandardOutput;
                string pattern = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217464);
                string spaceline;
                while ((spaceline = output.ReadLine()) != null)
                {
                    if (spaceline.Contains(pattern))
                    {
                        // If the second string is absent, LastIndexOf returns -1 and Substring(0)
                        // takes the whole line.
                        int wordsindex = spaceline.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206370));
                        resultstring = spaceline.Substring(wordsindex + 1);                        
                        break;
                    }
                }
                if (output != null)
                {
                    output.Close();
                    output.Dispose();
                }

                try
                {
                    // Reading stops at the first match, so the process may still be running. Kill
                    // throws when the process has already exited, and that is ignored.
                    process.Kill();
                }
                catch
                {

                }
                if (resultstring.Length > 0)
                {
                    resultstring = resultstring.Trim();
                    try
                    {
                        result = Convert.ToInt32(resultstring);
                    }
                    catch
                    {

                    }
                }
                return result;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Ignores selections made before databaseLoaded is set and selections of the first root
        /// node. Otherwise it starts a new BackgroundWorker whose DoWork handler,
        /// FolderMessagesWorker_DoWork, runs off the UI thread. Each selection creates a new worker
        /// and stores it in folderLoadWorker, replacing the previous reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FolderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (databaseLoaded)
            {
                if (folderTreeView.SelectedNode == folderTreeView.Nodes[0])
                {
                    return;
                }
                string folderName = folderTreeView.SelectedNode.Text;
                folderLoadWorker = new BackgroundWorker();
                folderLoadWorker.DoWork += FolderMessagesWorker_DoWork;
                folderLoadWorker.RunWorkerAsync();
            }
        }
    }
}
