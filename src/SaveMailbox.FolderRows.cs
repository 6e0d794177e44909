/*
 * Reads message rows from an ESE message table into mail header objects for the SaveMailbox form,
 * with small helpers for dates, column lookup and regular expressions. enterMailData opens the
 * table read-only and, for some SearchFilter modes, seeks to a folder key first. For each row it
 * calls the supplied column delegates, joins their values with a separator and splits them back
 * into fields. It then finds columns by name through GetColumnIndex and hands the fields to
 * CreateMailHeader, appending each header it gets to sMessagesHeaderList. Progress labels and
 * per-row form fields are shared state that the loop rewrites for every row, marshalling label
 * updates to the UI thread when needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using BrightIdeasSoftware;
using Microsoft.Isam.Esent.Interop;



namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        #region Private Methods, Properties

        /// <summary>
        /// Turns FILETIME text into a date string and reports its year through LngYear. With
        /// Getdate false, sVal is decimal text read with FromFileTime, which gives local time. With
        /// Getdate true, sVal is hex that must decode to exactly 8 bytes, read with
        /// FromFileTimeUtc. FILETIME counts 100-nanosecond ticks since 1601-01-01 UTC, so a decimal
        /// value of 10000000 is one second past that point.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string obj_getfileTime(string sVal, bool Getdate, ref long LngYear)
        {
            string FiletimeValue_ = "";
            try
            {
                // Set before any parsing, so empty, unreadable or rejected input returns year 0.
                LngYear = 0;

                if (!String.IsNullOrEmpty(sVal))
                {
                    if (!Getdate)//從 10進位，都filetime時間
                    {
                        long L1 = Convert.ToInt64(sVal);

                        // Int64.MaxValue is treated as "no date" and gives an empty string with
                        // year 0.
                        if (!L1.Equals(Int64.MaxValue)) //最大數直接為空字串
                        {
                            DateTime dt = DateTime.FromFileTime(L1);
                            LngYear = dt.Year;
                            FiletimeValue_ = dt.ToString();
                        }
                    }
                    else
                    {
                        // Any decoded length other than 8 falls through and returns an empty
                        // string with year 0.
                        byte[] b_filetime = TextParsing.HexToBytes(sVal);

                        if (b_filetime.Length == 8)
                        {
                            // BitConverter reads the bytes in the machine's byte order, which is
                            // little-endian on the usual platforms.
                            DateTime dt = DateTime.FromFileTimeUtc(BitConverter.ToInt64(b_filetime, 0));
                            LngYear = dt.Year;
                            FiletimeValue_ = dt.ToString();
                        }
                    }
                }
                else
                {
                    FiletimeValue_ = "";
                }
            }
            catch
            {
                // Catches FormatException or OverflowException from Convert and
                // ArgumentOutOfRangeException from negative or too-large tick values, and turns
                // each into an empty string.
                FiletimeValue_ = "";
            }
            return FiletimeValue_;
        }

        /// <summary>
        /// Scans MessageTableName and appends a header to sMessagesHeaderList for each accepted
        /// row; it returns nothing else. RecordCountVal is passed by value, so the caller's count
        /// is not changed. tblcolumnIDIndex maps lowercase column names to their field positions in
        /// the split row.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void enterMailData(string MessageTableName, string folderIdHex, List<Func<JET_SESID, JET_TABLEID, string>> getColumsValueFunc, string SearchFilter, long RecordCountVal, string sBodyTableName, string sAttachmentTableName, string mailBoxId, string MessageIDDecrypt, ref Hashtable tblcolumnIDIndex, string sfolderByName, string Point_de_montage, string basefoldername, ExMailBoxFolderTreeClass ExMailBoxCategory_)
        {



            // The same separator is used to join and to split. A column value that itself contains
            // it yields extra fields, so the row fails the field-count check below, except in
            // MailBoxView_L.
            string Separator = "|#|";
            bool binaryDates = false;
            // For every mode except MailBoxView_L this array is replaced by the split result. For
            // MailBoxView_L, ConvertMailBoxViewColumns fills it through ref.
            string[] arrColumnValue = new string[16];
            string[] rawColumnValues = new string[16];
            string recipientsText = "";

            JET_SESID session = EsentdbSesssionID;
            JET_DBID dbid = EsentdbID;

            aYjYGjQGem = 0;
            try
            {
                if (getColumsValueFunc.Count > 0)
                {
                    // Opened in a using block, so the cursor is closed even when an exception
                    // leaves the method.
                    using (var table = new Table(session, dbid, MessageTableName, OpenTableGrbit.ReadOnly))
                    {
                        try
                        {
                            // Hints to the engine that the scan is sequential; the matching reset
                            // follows the loop.
                            Api.JetSetTableSequential(session, table, SetTableSequentialGrbit.None);

                            // SeekGE lands on the first record whose key is greater than or equal
                            // to the folder key bytes. The surrounding catch swallows a missing
                            // index or failed seek, so the scan then starts from the cursor's
                            // current position.
                            if (SearchFilter == "MailScanDownload")
                            {
                                byte[] ByteArrayFilter1 = TextParsing.HexToBytes(folderIdHex);
                                Api.JetSetCurrentIndex(session, table, "Index_PR_SEARCH_KEY");
                                Api.MakeKey(session, table, ByteArrayFilter1, MakeKeyGrbit.NewKey);
                                Api.JetSeek(session, table, SeekGrbit.SeekGE);
                            }
                            else if (SearchFilter == "MailBoxView_L")
                            {
                                // Only this mode asks CreateMailHeader to read dates as binary
                                // values.
                                binaryDates = true;
                                byte[] ByteArrayFilter1 = TextParsing.HexToBytes(folderIdHex);
                                Api.JetSetCurrentIndex(session, table, "IMAP_Sequence_number_index");
                                Api.MakeKey(session, table, ByteArrayFilter1, MakeKeyGrbit.NewKey);
                                Api.JetSeek(session, table, SeekGrbit.SeekGE);
                            }
                        }
                        catch { }

                        // The body runs once before any move, because the cursor already sits on a
                        // record after the open or seek. Each continue in the body jumps to the
                        // TryMoveNext condition, so skipped rows still advance the cursor.
                        do
                        {
                            // These form fields are rewritten for every row, so no value from the
                            // previous row carries into this one.
                            logFilePath = szAppData + "\\" + System.Guid.NewGuid().ToString();

                            messageCharset = "";
                            strClientLngCode = "";
                            strClientLngCodeCNT = "";
                            replayExceptionMsg = "";
                            emailFolderName = "";

                            // Counts every visited row, including rows skipped later, and this
                            // count also drives the cap applied after a header is added.
                            RecordCountVal++;
                            // The label update goes through Invoke when the scan runs off the UI
                            // thread.
                            if (pbarMailBoxMessageList.InvokeRequired)
                            {
                                pbarMailBoxMessageList.Invoke((MethodInvoker)delegate
                                {
                                    if (objSavingLogProgress != null)
                                    {
                                        objSavingLogProgress.loaded_message_count = RecordCountVal;
                                        LVwMailboxlist.RefreshObject(objSavingLogProgress);
                                    }
                                    LBLEDBRecCountData.Text = RecordCountVal.ToString() + " Email.";
                                });
                            }
                            else
                            {
                                if (objSavingLogProgress != null)
                                {
                                    objSavingLogProgress.loaded_message_count = RecordCountVal;
                                    LVwMailboxlist.RefreshObject(objSavingLogProgress);
                                }
                                LBLEDBRecCountData.Text = RecordCountVal.ToString() + " Email.";
                            }

                            if (isClosing == true)
                                break;
                            try
                            {
                                string messagebodytext = "";

                                // Every 10th row (10, 20, 30 and so on), pending UI messages are
                                // pumped, so the form stays responsive when this runs on the UI
                                // thread.
                                if (RecordCountVal % 10 == 0)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                }
                                // The query is deferred, so the delegates run inside JoinStrings.
                                // A read failure there, such as an empty table with no current
                                // record, is caught and leaves rowText empty.
                                IEnumerable<string> columnValues = (from cl in getColumsValueFunc
                                                                       select cl(session, table));
                                string rowText = string.Empty;
                                try
                                {
                                    rowText = JoinStrings(columnValues, Separator);//以某組字元串接陣列value 值
                                }
                                catch (Exception er)
                                {
                                    er.ToString();
                                }

                                // An empty row is skipped; the continue still reaches TryMoveNext.
                                if (string.IsNullOrEmpty(rowText))
                                {
                                    continue;
                                }
                                int expectedColumnCount = 0;//避免欄位超出
                                if (SearchFilter == "MsgKit" || SearchFilter == "MailBoxView_H" || SearchFilter == "MailBoxView_L")
                                {
                                    expectedColumnCount = 15;
                                }
                                else if (SearchFilter == "MailScanDownload")
                                {
                                    expectedColumnCount = 15;
                                }
                                int ColumnCount;
                                Array.Clear(arrColumnValue, 0, arrColumnValue.Length);

                                if (SearchFilter != "MailBoxView_L")
                                {
                                    // StringSplitOptions.None keeps empty fields, so each position
                                    // still lines up with the indexes stored in tblcolumnIDIndex.
                                    arrColumnValue = rowText.Split(new string[] { Separator }, StringSplitOptions.None);
                                    ColumnCount = arrColumnValue.Length;
                                }
                                else
                                {
                                    Array.Clear(rawColumnValues, 0, rawColumnValues.Length);

                                    rawColumnValues = rowText.Split(new string[] { Separator }, StringSplitOptions.None);

                                    // An index at or beyond the array length throws here, and the
                                    // row is skipped by the outer catch. The first row whose
                                    // folder id differs from folderIdHex ends the whole scan.
                                    int tbid = GetColumnIndex("message_folder_id", ref tblcolumnIDIndex);
                                    if (tbid != -1 && rawColumnValues[tbid] != folderIdHex)
                                    {
                                        break;
                                    }
                                    // Returns the recipients text for CreateMailHeader and
                                    // rebuilds arrColumnValue into the fixed layout read below.
                                    recipientsText = ConvertMailBoxViewColumns(rawColumnValues, ref arrColumnValue, mailBoxId);
                                    // For MailBoxView_L the converted array is trusted to have
                                    // expectedColumnCount slots, and fixed slots 7, 8 and 9 are read below.
                                    ColumnCount = expectedColumnCount;
                                }
                                // A row is handled only when it splits into exactly expectedColumnCount fields.
                                // expectedColumnCount stays 0 for any other SearchFilter, so no row can match and
                                // nothing is collected for them.
                                if (ColumnCount == expectedColumnCount)
                                {
                                    bool isBreak = false;
                                    int ColMessageID;
                                    int ColInternetAccountName;
                                    int ColInternetAccountStamped;
                                    int ColInternetHeader;
                                    if (SearchFilter != "MailBoxView_L")
                                    {
                                        // Each lookup gives -1 when the name is not mapped, and
                                        // reading arrColumnValue at -1 throws, which skips the
                                        // row.
                                        ColInternetHeader = GetColumnIndex("PR_TRANSPORT_MESSAGE_HEADERS", ref tblcolumnIDIndex);
                                        ColInternetAccountName = GetColumnIndex("re_imap_id", ref tblcolumnIDIndex);
                                        ColInternetAccountStamped = GetColumnIndex("ST_Admin_Created_By_2822_Address", ref tblcolumnIDIndex);
                                        ColMessageID = GetColumnIndex("Message_ID", ref tblcolumnIDIndex);

                                        if (ColInternetAccountStamped != -1)
                                        {
                                            // The column holds hex of UTF-8 bytes with NUL
                                            // characters removed afterwards. For example,
                                            // "41004200" becomes bytes 41 00 42 00, then "A\0B\0",
                                            // then "AB", which ends up in szTempBody.
                                            byte[] StampedBytes = TextParsing.HexToBytes(arrColumnValue[ColInternetAccountStamped]);
                                            messagebodytext = Encoding.UTF8.GetString(StampedBytes);
                                            messagebodytext = replaceString(new StringBuilder(messagebodytext, messagebodytext.Length * 2), "\0", "");
                                        }
                                        if (ColMessageID == -1)
                                        {
                                            // When no Message_ID column is mapped,
                                            // Internet_Headers stands in. If both are missing the
                                            // index stays -1 and the lookup below throws, which
                                            // skips the row through the catch below.
                                            ColMessageID = GetColumnIndex("Internet_Headers", ref tblcolumnIDIndex);
                                        }
                                    }
                                    else
                                    {
                                        // MailBoxView_L rows use fixed slots that
                                        // ConvertMailBoxViewColumns places, not the name map.
                                        ColInternetHeader = 9;
                                        ColInternetAccountName = 8;
                                        ColMessageID = 7;
                                    }

                                    // A row is dropped when the message id, account name and
                                    // header fields are all empty.
                                    if (string.IsNullOrEmpty(arrColumnValue[ColMessageID]) && string.IsNullOrEmpty(arrColumnValue[ColInternetAccountName]) && string.IsNullOrEmpty(arrColumnValue[ColInternetHeader]))
                                    {
                                        isBreak = true;
                                    }

                                    if (!isBreak)
                                    {
                                        ExMailHeaderClass ExMailHeader1 = null;

                                        // MsgKit and MailBoxView_H pass no property table, while
                                        // MailScanDownload and MailBoxView_L pass the message
                                        // table itself.
                                        string propertyTableName = "";
                                        if (SearchFilter == "MsgKit" || SearchFilter == "MailBoxView_H")
                                        {
                                            propertyTableName = "";
                                        }
                                        else
                                        {
                                            if (SearchFilter == "MailScanDownload")
                                            {
                                                propertyTableName = MessageTableName;
                                                int ColMessageFolderID = GetColumnIndex("message_folder_id", ref tblcolumnIDIndex);
                                                if (ColMessageFolderID != -1 && arrColumnValue[ColMessageFolderID] != folderIdHex)
                                                {
                                                    // Same stopping rule as the MailBoxView_L branch:
                                                    // after a SeekGE on the search key, a row whose
                                                    // folder id differs from folderIdHex ends the loop.
                                                    break;
                                                }
                                            }
                                            else if (SearchFilter == "MailBoxView_L")
                                            {
                                                propertyTableName = MessageTableName;
                                            }
                                        }

                                        // A null result means no header is added, and the loop
                                        // moves on to the next row.
                                        ExMailHeader1 = CreateMailHeader(session, dbid, propertyTableName, arrColumnValue, SearchFilter, binaryDates, recipientsText, mailBoxId, folderIdHex, "", ref tblcolumnIDIndex, ExMailBoxCategory_);
                                        if (ExMailHeader1 != null)
                                        {
                                            ExMailHeader1.BodyTableName = sBodyTableName;
                                            ExMailHeader1.AttachmentTableName = sAttachmentTableName;
                                            ExMailHeader1.szTempBody = messagebodytext;
                                            sMessagesHeaderList.Add(ExMailHeader1);

                                            // This tests the form's SoftwareAs field, not
                                            // SearchFilter. Starting from 0 with every row
                                            // accepted, the scan stops after the 30th header. If
                                            // the 30th row is skipped, it goes on until the next
                                            // header is added.
                                            if (this.SoftwareAs != "MailBoxView_H" && RecordCountVal > 29)
                                            {
                                                break;
                                            }

                                            if (pbarMailBoxMessageList.InvokeRequired)
                                            {
                                                pbarMailBoxMessageList.Invoke((MethodInvoker)delegate
                                                {
                                                    // Invoke waits for the delegate, so the captured
                                                    // header is still the current one when the label is
                                                    // set.
                                                    this.Genstatuslbl.Text = "Collecting Emails " + ExMailHeader1.szSubject;
                                                });
                                            }
                                            else
                                            {
                                                this.Genstatuslbl.Text = "Collecting Emails " + ExMailHeader1.szSubject;
                                            }
                                        }
                                    }
                                }
                                // Checked again after the row, so a close request also stops the
                                // scan between rows.
                                if (isClosing == true)
                                    break;
                            }
                            catch (Exception)
                            {
                                // A failure while handling one row skips only that row; the scan
                                // goes on with the next one.
                                continue;
                            }
                        } while (Api.TryMoveNext(session, table));
                        // Reached only when the loop ends without an exception escaping it.
                        Api.JetResetTableSequential(session, table, ResetTableSequentialGrbit.None);
                    }
                }
            }
            catch (Exception)
            {
                // A failure to open the table reaches LoadFolderHeaders, which then
                // leaves the folder unloaded instead of loaded with no mails.
                throw;
            }
        }

        /// <summary>
        /// Does a linear search of lstSetColumnName and returns the Index of the first entry whose
        /// name matches exactly, case included. When no entry matches it returns 0, unlike
        /// GetColumnIndex, which returns -1.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetHeaderColumnIndex(string columnName)
        {
            int columnIndex = 0;
            foreach (ExSetColumnNameWithIndex ExSetColumnNameWithIndex_ in lstSetColumnName)
            {
                if (ExSetColumnNameWithIndex_.ColumnName == columnName)
                {
                    columnIndex = ExSetColumnNameWithIndex_.Index;
                    break;
                }
            }
            return columnIndex;
        }
        /// <summary>
        /// Lowercases the name before lookup, so only lowercase keys in the table can match. For
        /// example, with "message_id" mapped to 3, "Message_ID" gives 3. A null table, missing key,
        /// empty value or non-numeric value gives -1.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetColumnIndex(string Columnfieldname, ref Hashtable tblcolumnIDIndex)
        {
            int columnIndex;
            try
            {
                if (tblcolumnIDIndex != null && tblcolumnIDIndex[Columnfieldname.ToLower()] != null)
                {
                    string indexText = tblcolumnIDIndex[Columnfieldname.ToLower()].ToString();
                    if (!string.IsNullOrEmpty(indexText))
                    {
                        columnIndex = Convert.ToInt32(indexText);
                    }
                    else
                    {
                        columnIndex = -1;
                    }
                }
                else
                {
                    columnIndex = -1;
                }

            }
            catch
            {
                columnIndex = -1;
            }
            return columnIndex;
        }





        /// <summary>
        /// Builds the pattern on every call and returns group 1 of the first match. When nothing
        /// matches, or the pattern has no group 1, the group is unsuccessful and an empty string
        /// comes back. An invalid pattern or null input throws.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string GetRegexGroupValue(string Html_, string Regex_)
        {

            Regex RegexObj1 = new Regex(Regex_);
            Match MatchResult1 = RegexObj1.Match(Html_);
            return MatchResult1.Groups[1].ToString();

        }
        /// <summary>
        /// Replaces every match, ignoring case. The replacement text may use substitutions such as
        /// $1.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string RegexReplaceIgnoreCase(string Html_, string Regex_, string toReplace_)
        {
            return Regex.Replace(Html_, Regex_, toReplace_, RegexOptions.IgnoreCase);
        }

        #endregion
    }

}
