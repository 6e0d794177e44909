/*
 * Reads one folder's message records from an ESE table through ManagedEsent and turns each one
 * into a message header that is shown in the form's list view. Helpers parse an already split row
 * by fixed positions, look up field positions by column name, and strip rich text.
 * GetSelectedNodeMailInfo seeks the folder key and runs the caller's column readers on each
 * record. It joins and re-splits their values and locates fields through getColumnIndex, which
 * scans tableColumn. It takes the sender and subject from named blocks, marker text, a regex or
 * header lines. Each kept header gets its number from nextMessageNumber, which restarts at zero on
 * every call, and goes into both shownMessageHeaders and messageListView.
 */
using Microsoft.Isam.Esent.Interop;
using BrightIdeasSoftware;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Any exception while reading the row makes the method return an empty address and leaves
        /// whatever was already written into values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetMailRowValues(string[] row, ref string[] values, string separator)
        {
            // values must hold at least 14 slots, because indexes 0 to 13 are written. With a
            // shorter array the write throws, the catch below returns an empty address, and any
            // slots already assigned keep their new values.
            try
            {
                // Rows with fewer than 13 fields (field 12 is read below) are skipped with an
                // empty result and values is left untouched.
                if (row.Length < 13)
                {
                    return "";
                }
                else
                {
                    // These locals start empty and are filled by reference through ParseHeaders
                    // and the extract helpers. Each later fallback runs only while its target is
                    // still empty, so the earlier source always wins.
                    string strFrom = "";
                    string strAddress = "";
                    string strTo = "";
                    string strSubject = "";
                    string strContent = "";
                    string strAttachment = row[4];
                    // The last field, when present, takes priority over field 4 as the attachment
                    // source and is decoded through ParseHexEntryList.
                    if (!string.IsNullOrEmpty(row[row.Length - 1]))
                    {
                        strAttachment = ParseHexEntryList(row[row.Length - 1]);
                    }
                    // Fields go to fixed slots: row[12] goes to values[1] and row[0] goes to
                    // values[11]. Slots 3 and 7 are cleared here. Slots 5, 6 and 8 are written
                    // only at the end, after the sender and subject are settled.
                    values[0] = strAttachment;
                    values[1] = row[12];
                    values[2] = row[8];
                    values[3] = "";
                    values[4] = row[7];
                    values[7] = "";
                    values[9] = row[2];
                    values[10] = row[1];
                    values[11] = row[0];
                    values[12] = row[5];
                    values[13] = row[6];
                    // Field 9 holds header text. When it is present, ParseHeaders may set the
                    // sender, address, recipient and subject in one pass.
                    if (!string.IsNullOrEmpty(row[9]))
                    {
                        strContent = row[9];
                    }
                    if (!string.IsNullOrEmpty(strContent))
                    {
                        ParseHeaders(ref strFrom, ref strAddress, ref strTo, ref strSubject, strContent);
                    }
                    // If the header text gave no address, field 11 is used instead and parsed by
                    // ExtractAddressList.
                    if (string.IsNullOrEmpty(strAddress) && !string.IsNullOrEmpty(row[11]))
                    {
                        strContent = row[11];
                        ExtractAddressList(ref strAddress, strContent);
                    }
                    if (string.IsNullOrEmpty(strFrom) && !string.IsNullOrEmpty(row[10]))
                    {
                        strContent = row[10];
                        // The text in values[4] (field 7) picks the parsing style for field 10. If
                        // it contains the dwASLo7YBS(214562) string, the sender is taken from a
                        // named block. Otherwise it is taken from the text after a marker.
                        // GetSelectedNodeMailInfo makes the same choice based on the message type.
                        if (values[4].ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
                        {
                            ExtractNameFromBlocks(ref strFrom, strContent, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216558));
                        }
                        else
                        {
                            ExtractNameAfterMarker(ref strFrom, strContent);
                        }
                    }
                    // The subject follows the same style choice. The marker style uses the text
                    // before the marker rather than after it.
                    if (string.IsNullOrEmpty(strSubject) && !string.IsNullOrEmpty(row[10]))
                    {
                        strContent = row[10];
                        if (values[4].ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
                        {
                            ExtractNameFromBlocks(ref strSubject, strContent, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634));
                        }
                        else
                        {
                            ExtractNameBeforeMarker(ref strSubject, strContent);
                        }
                    }
                    // An address that contains one string, or ends with another, is dropped
                    // completely, so the method returns an empty address for it.
                    if (strAddress.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205692)))
                    {
                        strAddress = "";
                    }
                    if (strAddress.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                    {
                        strAddress = "";
                    }
                    // The length check of 3 keeps Substring(1, 1) in range. When the address
                    // starts with one of the tested strings, it is cut just after the first
                    // dwASLo7YBS(206376) match, if that match is past position 0. Otherwise it is
                    // cut after the last dwASLo7YBS(213878) match. Example: with that character at
                    // positions 0 and 5 and no 206376 match, the result starts at position 6.
                    if (!string.IsNullOrEmpty(strAddress) && (strAddress.Length >= 3))
                    {
                        if ((strAddress.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                            || (strAddress.Substring(1, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                            || (strAddress.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                        {
                            int index = strAddress.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                            if (index > 0)
                            {
                                strAddress = strAddress.Substring(index + 1);
                            }
                            else
                            {
                                index = strAddress.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878));
                                if (index > 0)
                                {
                                    strAddress = strAddress.Substring(index + 1);
                                }
                            }
                        }
                    }
                    // This check tests the first three characters, so it needs a length of at
                    // least 3. Unlike the address, the sender keeps the 206376 match itself,
                    // because it uses Substring(index) rather than index + 1.
                    if (!string.IsNullOrEmpty(strFrom) && (strFrom.Length >= 3))
                    {
                        if ((strFrom.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                            || (strFrom.Substring(1, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                            || (strFrom.Substring(2, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                            || (strFrom.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                        {
                            int index = strFrom.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                            if (index > 0)
                            {
                                strFrom = strFrom.Substring(index);
                            }
                            else
                            {
                                index = strFrom.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878));
                                if (index > 0)
                                {
                                    strFrom = strFrom.Substring(index + 1);
                                }
                            }
                        }
                    }
                    // The settled sender and subject go into slots 6 and 8, and the cleaned
                    // address is the return value.
                    values[5] = "";
                    values[6] = strFrom;
                    values[8] = strSubject;
                    return strAddress;
                }
            }
            catch
            {
                return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int getColumnIndex(string s)
        {
            // The scan is linear, and names must match exactly, including case. The first match
            // wins. With no match the method returns 0, which is the first field's position.
            int num = 0;
            foreach (ExSetColumnNameWithIndex tnIndex in this.tableColumn)
            {
                if (tnIndex.ColumnName == s)
                {
                    num = tnIndex.Index;
                    break;
                }
            }
            return num;
        }

        /// <summary>
        /// 메일 서명이 있는지 확인
        /// </summary>
        /// <param name="item"></param>
        /// <param name="signature"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetTableKeyIndex(string item, ref Hashtable signature)
        {
            // The key is lowercased before the lookup, so entries must be stored under lowercase
            // keys. A missing table, missing key, empty value or non-numeric value gives -1, as
            // does a null item, because ToLower throws and the catch handles it. Example: an entry
            // "subject" with value "4" and item "Subject" gives 4.
            int num;
            try
            {
                if ((signature != null) && (signature[item.ToLower()] != null))
                {
                    string str = signature[item.ToLower()].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        num = Convert.ToInt32(str);
                    }
                    else
                    {
                        num = -1;
                    }
                }
                else
                {
                    num = -1;
                }
            }
            catch
            {
                num = -1;
            }
            return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RegexFrom(string EmailAdd, string Pattern)
        {
            // A new Regex is built on every call. The result is group 1 of the first match. With
            // no match, or a pattern without a group, Groups[1] is an unsuccessful group and its
            // text is empty.
            Regex regex = new Regex(Pattern);
            return regex.Match(EmailAdd).Groups[1].ToString();
        }

        /// <summary>
        /// 선택된 노드의 메일 정보 가져오기
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetSelectedNodeMailInfo(string table, string NodeID, List<Func<JET_SESID, JET_TABLEID, string>> getColumnValueResource, string currentFolderID, long parentFolderID, string BodyTableid, string AttachmentTableID, string strMailBoxID, string subject,
                        ref Hashtable hashOfsubFolder, string Type, string IPMnodeName, string distinguishedname, ExMailBoxFolderTreeClass result)
        {
            // strStatus is both the joiner passed to JoinValues and the separator used to split the
            // row back into fields. Column values must never contain it, or the field indexes
            // shift.
            string strStatus = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216684);
            // The session and database come from the form's already opened ESE handles, so they
            // must be open before this runs.
            JET_SESID sesid = this.jetSessionId;
            JET_DBID dbid = this.jetDatabaseId;
            // Numbering restarts for each folder. Kept messages get szNo 0, 1, 2 and so on, in
            // index order.
            this.nextMessageNumber = 0;
            bool flag = false;
            // With no column readers, no table is opened and the list is left untouched.
            if (getColumnValueResource.Count > 0)
            {
                using (Table TableObj = new Table(sesid, dbid, table, OpenTableGrbit.ReadOnly))
                {
                    // The sequential-scan hint set here is cleared again after the loop. An early
                    // return still closes the table through the using block.
                    Api.JetSetTableSequential(sesid, TableObj, SetTableSequentialGrbit.None);
                    // flag becomes true only once the table is open, and it is passed to
                    // GetTime for every date.
                    flag = true;
                    // NodeID is hex text. Its bytes form the key on the index named by
                    // dwASLo7YBS(216718).
                    byte[] seekKey = TextParsing.HexToBytes(NodeID);
                    Api.JetSetCurrentIndex(sesid, TableObj, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216718));
                    Api.MakeKey(sesid, TableObj, seekKey, MakeKeyGrbit.NewKey);
                    // The seek lands on the first key >= NodeID. Rows are then read in index order
                    // until the folder column differs from NodeID, which ends the folder. With no
                    // such key the folder has no messages.
                    try
                    {
                        Api.JetSeek(sesid, TableObj, SeekGrbit.SeekGE);
                    }
                    catch (EsentErrorException ex) when (ex.Error == JET_err.RecordNotFound)
                    {
                        return;
                    }
                    do
                    {
                        parentFolderID++;
                        // databaseCorrupted is checked before each record, so a flag set elsewhere
                        // stops the scan at the next record.
                        if (databaseCorrupted)
                        {
                            break;
                        }
                        // Any exception while handling a record is swallowed by the empty catch
                        // below, so that record is dropped and the loop moves on. This includes a
                        // field index past the end of a short row.
                        try
                        {
                            // Deferred query: the readers run against the current record only when
                            // JoinValues enumerates it.
                            IEnumerable<string> columnValues = getColumnValueResource.Select(func => func(sesid, TableObj));
                            string str3 = string.Empty;
                            try
                            {
                                str3 = JoinValues(columnValues, strStatus);
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                            // continue inside do-while still evaluates TryMoveNext, so an empty
                            // row is skipped rather than retried.
                            if (string.IsNullOrEmpty(str3))
                            {
                                continue;
                            }
                            // Field i is the value from reader i. For example, readers returning
                            // "a", "b" and "c" give strArray ["a", "b", "c"]. The positions in
                            // tableColumn must therefore follow the reader order.
                            string[] strArray = str3.Split(new string[] { strStatus }, StringSplitOptions.None);
                            int num = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5740));
                            // Rows are in index order, so the first row whose folder field differs
                            // from NodeID means this folder's records are finished.
                            if ((num != -1) && (strArray[num] != NodeID))
                            {
                                break;
                            }
                            string strAttachment = "";
                            // Every field position is looked up by name again for each record.
                            int attachmentFlagIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5760));
                            int receivedDateIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5666));
                            int unknownDateIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5694));
                            int sentDateIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5720));
                            int priorityIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5792));
                            int unreadIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5816));
                            int typeIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5832));
                            int seekKeyIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5860));
                            int contentIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5898));
                            int subjectContentIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5940));
                            int itemSizeIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5998));
                            int attachmentIndex = this.getColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6010));
                            // When the flag field differs from dwASLo7YBS(202784), the attachment
                            // list is decoded from the attachment column. Otherwise the flag text
                            // itself becomes the attachment value.
                            if (strArray[attachmentFlagIndex] != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202784))
                            {
                                strAttachment = ParseHexEntryList(strArray[attachmentIndex]);
                            }
                            else
                            {
                                strAttachment = strArray[attachmentFlagIndex];
                            }
                            // A type containing dwASLo7YBS(216748) takes its body text from the
                            // subject content column. Every other type reads the content column.
                            string szMessageType = strArray[typeIndex];
                            string str10 = strArray[contentIndex];
                            if (szMessageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216748)))
                            {
                                str10 = strArray[subjectContentIndex];
                            }
                            else if (szMessageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216768)))
                            {
                                str10 = strArray[contentIndex];
                            }
                            else if (szMessageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216782)))
                            {
                                str10 = strArray[contentIndex];
                            }
                            else
                            {
                                str10 = strArray[contentIndex];
                            }
                            // The text is normalized by removing one string and replacing another.
                            // It is then split into non-empty lines, which the header-line scan
                            // below uses.
                            str10 = str10.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                            str10 = str10.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207902), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                            string[] strArray2 = str10.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207450) }, StringSplitOptions.RemoveEmptyEntries);
                            string szISPMailHeader = "";
                            string szSubject = "";
                            string strTo = "";
                            string strHeader = "";
                            string strDistinguishedName = "";
                            string strExtra = "";
                            // The sender and subject are first read from the subject content
                            // column. This uses the block style for types containing
                            // dwASLo7YBS(214562) and the before/after-marker helpers otherwise.
                            if (szMessageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
                            {
                                string str13 = strArray[subjectContentIndex];
                                ExtractNameFromBlocks(ref szISPMailHeader, str13, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216558));
                                ExtractNameFromBlocks(ref szSubject, str13, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634));
                            }
                            else
                            {
                                string str14 = strArray[subjectContentIndex];
                                string str15 = "";
                                ExtractNameAfterMarker(ref str15, str14);
                                szISPMailHeader = str15;
                                str15 = "";
                                ExtractNameBeforeMarker(ref str15, str14);
                                szSubject = str15;
                            }
                            // For types containing dwASLo7YBS(216782) that still have no sender,
                            // the sender becomes regex group 1 over the content. This is empty
                            // when the pattern does not match.
                            if (szMessageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216782)) && (szISPMailHeader == ""))
                            {
                                szISPMailHeader = RegexFrom(str10, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216810));
                            }
                            // Header lines are scanned only when the lowercased content contains
                            // the dwASLo7YBS(216880) string. For each label, the first line
                            // containing it fills that field only if the field is still empty.
                            // Values found earlier from blocks or markers are therefore kept.
                            if (str10.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216880)))
                            {
                                foreach (string str17 in strArray2)
                                {
                                    if (str17.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207458)) && (szISPMailHeader == ""))
                                    {
                                        szISPMailHeader = ReplaceString(str17, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207458), "").Trim();
                                    }
                                    if (str17.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207502)) && (strTo == ""))
                                    {
                                        strTo = ReplaceString(str17, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207502), "").Trim();
                                    }
                                    if (str17.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207534)) && (strHeader == ""))
                                    {
                                        strHeader = ReplaceString(str17, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207534), "").Trim();
                                    }
                                    if (str17.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216910)) && (strDistinguishedName == ""))
                                    {
                                        strDistinguishedName = ReplaceString(str17, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216910), "").Trim();
                                    }
                                    if (str17.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216372)) && (szSubject == ""))
                                    {
                                        szSubject = ReplaceString(str17, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216372), "").Trim();
                                    }
                                    if (str17.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216922)) && (strExtra == ""))
                                    {
                                        strExtra = ReplaceString(str17, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216922), "").Trim();
                                    }
                                }
                            }
                            // A header is built only when the sender or the subject is non-empty.
                            // A record with neither is dropped and does not use up a number.
                            if (!string.IsNullOrEmpty(szISPMailHeader) || !string.IsNullOrEmpty(szSubject))
                            {
                                // When the check passes, the subject is cut at its first '='. For
                                // example, "Re: A=B" becomes "Re: A".
                                if (szSubject.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214580)))
                                {
                                    string[] strArray3 = szSubject.Split(new char[] { '=' });
                                    szSubject = strArray3[0];
                                }
                                // All three dates go through GetTime with flag, and the charset
                                // comes from messageCharsetName. szReply and szFromIsp get the
                                // same string.
                                ExMailHeaderClass item = new ExMailHeaderClass
                                {
                                    szNo = this.nextMessageNumber,
                                    szAttachment = strAttachment,
                                    szItemSize = strArray[itemSizeIndex],
                                    szSeekKey = strArray[seekKeyIndex],
                                    szDomainMail = "",
                                    szType = strArray[typeIndex],
                                    szReply = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936),
                                    szFrom = szISPMailHeader,
                                    szFromIsp = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936),
                                    szSubject = szSubject,
                                    szSentDate = this.GetTime(strArray[sentDateIndex], flag),
                                    szUnKnownDate = this.GetTime(strArray[unknownDateIndex], flag),
                                    szDate = this.GetTime(strArray[receivedDateIndex], flag),
                                    szTO = strTo,
                                    szCHARSET = messageCharsetName,
                                    szMailBoxID = strMailBoxID,
                                    szCurrentFolderID = NodeID,
                                    szNodeName = "",
                                    szPriority = strArray[priorityIndex],
                                    szUnread = strArray[unreadIndex]
                                };
                                // The counter is incremented only after it is copied into szNo, so
                                // the first kept message is numbered 0.
                                this.nextMessageNumber += 1L;
                                // Off the UI thread, the status text is set through
                                // folderTreeView.Invoke, which waits until the UI thread has run
                                // the update.
                                if (this.folderTreeView.InvokeRequired)
                                {
                                    this.folderTreeView.Invoke((MethodInvoker)delegate
                                    {
                                        this.statusLabel.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216942) + szSubject;
                                    });
                                }
                                else
                                {
                                    this.statusLabel.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216942) + szSubject;
                                }
                                if (item != null)
                                {
                                    item.BodyTableName = BodyTableid;
                                    item.AttachmentTableName = AttachmentTableID;
                                    // Each kept header is added to shownMessageHeaders and to the
                                    // list view in the same step, so both hold the same headers in
                                    // the same order.
                                    this.shownMessageHeaders.Add(item);
                                    this.messageListView.AddObject(item);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    while (Api.TryMoveNext(sesid, TableObj));
                    // The sequential hint is cleared after the last record, or after a break for a
                    // folder change or for corruption.
                    Api.JetResetTableSequential(sesid, TableObj, ResetTableSequentialGrbit.None);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string StripRtf(string s)
        {
            // Text is passed to RichTextStripper only when its lowercased form contains one of two
            // markers. Otherwise it comes back unchanged. Any exception, including a null s
            // failing at ToLower, gives an empty string.
            try
            {
                if ((s.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216996))) || (s.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217012))))
                {
                    return RichTextStripper.StripRichTextFormat(s);
                }
                else
                {
                    return s;
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
