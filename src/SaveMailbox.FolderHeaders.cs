/*
 * Reads the message headers of one mailbox folder from an ESENT database and turns them into
 * ExMailHeaderClass objects that are attached to the folder's tree object. LoadFolderHeaders picks
 * the column list for the folder type, has BuildColumnReaders make one reader per column, and then
 * calls LoadMessageHeaders for "Message" folders or enterMailData for any other type.
 * LoadMessageHeaders seeks to the folder's id on the "Parent" index and walks forward, splitting
 * each row into columns and taking sender, recipients and subject from the header text. It
 * collects the results in the shared field sMessagesHeaderList, which LoadFolderHeaders creates
 * fresh before the load and hands to the folder afterwards. RFC 2047 encoded words in subjects are
 * decoded by DecodeEncodedWords, DecodeEncodedWord and DecodeQuotedPrintable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        /// <summary>
        /// Fills sMessagesHeaderList with the headers of the records whose parent is folderIdHex,
        /// and moves the progress display as it goes. It uses the session and database held in
        /// EsentdbSesssionID and EsentdbID, so these must be open before the call. The list must
        /// already exist, because headers are added to it and it is never created here.
        /// </summary>
        private void LoadMessageHeaders(string messageTableName, string folderIdHex, List<Func<JET_SESID, JET_TABLEID, string>> headers, string table_name, long recordCount, string bodytablename, string attachtablename, string MAILBOX_DB_ID, string current_dbpath, ref Hashtable htbl, string parentidstr, string bodytablestr, string attachidtablestr, ExMailBoxFolderTreeClass TreeFolderObj)
        {
            // JoinStrings puts this sequence between the column values and Split below takes them
            // apart with the same sequence. That way slot k of parse holds the value of the k-th
            // reader in headers, which is the position GetHeaderColumnIndex is expected to return.
            string valueSeparator = "\u0001\u0001\u07FE";
            JET_SESID session = EsentdbSesssionID;
            JET_DBID dbid = EsentdbID;
            // aYjYGjQGem restarts at zero for each folder. It numbers the listed headers (szNo)
            // and counts how many have been listed.
            aYjYGjQGem = 0;

            // binaryDates becomes true as soon as the table is open, so every date below is
            // converted with binaryDates true.
            bool binaryDates = false;

            // When there are no column readers, no table is opened and nothing is added to the
            // list.
            if (headers.Count > 0)
            {
                // The using block disposes the table cursor even when the loop leaves through
                // break or an exception.
                using (var table = new Table(session, dbid, messageTableName, OpenTableGrbit.ReadOnly))
                {
                    // The sequential-scan hint is undone by JetResetTableSequential after the
                    // loop.
                    Api.JetSetTableSequential(session, table, SetTableSequentialGrbit.None);
                    binaryDates = true;

                    // The hex folder id becomes the raw key bytes that are sought on the Parent
                    // index.
                    byte[] col_items_bytearray = TextParsing.HexToBytes(folderIdHex);

                    Api.JetSetCurrentIndex(session, table, "Parent");
                    Api.MakeKey(session, table, col_items_bytearray, MakeKeyGrbit.NewKey);
                    // SeekGE lands on the first record whose parent key is equal to or greater
                    // than the folder id. Records of one folder sit next to each other in this
                    // index, so a forward walk from here visits them in a block.
                    Api.JetSeek(session, table, SeekGrbit.SeekGE);

                    do
                    {
                        // recordCount counts every record visited, including skipped ones. It is a
                        // by-value parameter, so the caller's value does not change.
                        recordCount++;

                        // From a worker thread, only the progress bar moves. On the UI thread the
                        // bar is left alone, and the tree object's count and the label are updated
                        // instead. The bar keeps the Maximum of the folder saved before, so the
                        // value stops there (going past it threw and ended the load).
                        if (this.pbarMailBoxMessageList.InvokeRequired)
                        {
                            // Math.Min keeps the value at Maximum, because setting Value above
                            // Maximum makes the ProgressBar throw.
                            this.pbarMailBoxMessageList.Invoke((MethodInvoker)delegate { this.pbarMailBoxMessageList.Value = Math.Min(this.pbarMailBoxMessageList.Value + 1, this.pbarMailBoxMessageList.Maximum); });
                        }
                        else
                        {
                            if (objSavingLogProgress != null)
                            {
                                objSavingLogProgress.loaded_message_count = recordCount;
                                this.LVwMailboxlist.RefreshObject(objSavingLogProgress);
                            }
                            // The label shows the running record count followed by a fixed suffix.
                            this.LBLEDBRecCountData.Text = recordCount.ToString() + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222500);

                        }

                        // isClosing is checked before each record is read, so closing the form
                        // stops the scan after the current record.
                        if (isClosing)
                        {
                            break;
                        }
                        try
                        {
                            string[] parse = null;

                            // The query is deferred. Each column reader runs only when JoinStrings
                            // enumerates it, and it reads whatever record the cursor is on at that
                            // moment, so the query must be consumed before TryMoveNext moves on.
                            IEnumerable<string> query = (from func in headers select func(session, table));

                            string rowText = String.Empty;
                            try
                            {
                                // If a column reader throws, rowText stays empty and the record is
                                // skipped by the next line.
                                rowText = JoinStrings(query, valueSeparator);
                            }
                            catch (Exception exp)
                            {
                                exp.ToString();
                            }
                            // Inside a do-while, continue goes straight to the TryMoveNext
                            // condition, so the cursor still moves on to the next record.
                            if (string.IsNullOrEmpty(rowText)) continue;
                            parse = rowText.Split(new string[] { valueSeparator }, StringSplitOptions.None);

                            // If this column is found (j is not -1), its value is compared with
                            // the folder id. The first record with a different value lies past the
                            // folder's block in the index, and the scan ends there. If the column
                            // is missing, the check is skipped and the walk can go on to the end
                            // of the table.
                            int j = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5740));

                            if (j != -1 && parse[j] != folderIdHex)
                            {
                                break;
                            }

                            string subjectText = "";
                            string _szStrFrom = "";
                            string _szStrTo = "";
                            string _szStrCc = "";

                            string _szAttachment = "";
                            // Each sz index is a position in parse. Any index that points outside
                            // parse throws, the empty catch at the end of the loop body swallows
                            // it, and that record is dropped.
                            int szAttachment, szdate, szUnkDate, szSentDate, szCc, szMsgType, szMsgItemSize, szSubject, szSeekKey, szAttachInfo, szPriority, szUnread;


                            szAttachment = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5760));
                            szdate = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5666));
                            szUnkDate = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5694));
                            szSentDate = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5720));
                            GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5740));
                            szPriority = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5792));
                            szUnread = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5816));
                            szMsgType = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5832));
                            szSeekKey = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5860));
                            szCc = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5898));
                            szSubject = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5940));
                            GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5968));
                            szMsgItemSize = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(5998));
                            szAttachInfo = GetHeaderColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6010));

                            // When the attachment column differs from the fixed comparison string,
                            // the attachment text comes from the attachment-info column through
                            // PassThrough. Otherwise the raw attachment value is kept.
                            if (parse[szAttachment] != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(202784))
                            {
                                _szAttachment = PassThrough(parse[szAttachInfo]);
                            }
                            else
                            {
                                _szAttachment = parse[szAttachment];
                            }

                            string _szEmail = "";

                            string messageType = parse[szMsgType];
                            var headerText = parse[szCc];

                            // headerText comes from the szCc column in every branch except the
                            // first, which takes it from the szSubject column.
                            if (messageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216748)))
                            {
                                headerText = parse[szSubject];
                            }
                            else if (messageType.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216768)))
                            {
                                headerText = parse[szCc];
                            }
                            else if (messageType.ToLower().Contains("maildelivery"))
                            {
                                headerText = parse[szCc];
                            }
                            else
                            {
                                headerText = parse[szCc];
                            }
                            // Tabs are removed and one fixed sequence is replaced before the text
                            // is split on another fixed sequence. RemoveEmptyEntries keeps blank
                            // lines out of headerLines.
                            headerText = headerText.Replace("\u0009", "");
                            headerText = headerText.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207902), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                            var headerLines = headerText.Split(new[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207450) }, StringSplitOptions.RemoveEmptyEntries);

                            // All extracted fields are reset here, so no value carries over from
                            // the previous record.
                            _szStrFrom = _szStrTo = _szStrCc = "";
                            _szEmail = subjectText = "";
                            string XHeader = "";

                            // For postmaster messages, From and Subject are read from the
                            // szSubject column by ExtractValueFromLines. All other types use
                            // ExtractHeaderFrom and ExtractHeaderSubject on the same column.
                            if (messageType.ToLower().Contains("postmaster"))
                            {
                                string item = parse[szSubject];

                                ExtractValueFromLines(ref _szStrFrom, item, "From");
                                ExtractValueFromLines(ref subjectText, item, "Subject");
                            }
                            else
                            {
                                var item = parse[szSubject];
                                string str_onvert_txt = "";
                                ExtractHeaderFrom(ref str_onvert_txt, item);
                                _szStrFrom = str_onvert_txt;

                                str_onvert_txt = "";
                                ExtractHeaderSubject(ref str_onvert_txt, item);
                                subjectText = str_onvert_txt;
                            }

                            // A mail-delivery message that still has no sender takes the
                            // Original-Recipient value from headerText instead.
                            if (messageType.ToLower().Contains("maildelivery") && _szStrFrom == "")
                            {
                                _szStrFrom = HeaderFieldValue(headerText, "Original-Recipient");
                            }

                            // The line scan runs only when the lowercased headerText contains
                            // "commail". Each field is filled from the first line that contains
                            // its marker, and only if it is still empty, so values found earlier
                            // are never overwritten. The marker is removed from the line through
                            // RegexReplaceIgnoreCase and the rest is trimmed.
                            if (headerText.ToLower().Contains("commail"))
                            {
                                foreach (var msg in headerLines)
                                {
                                    if (msg.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207458)) && _szStrFrom == "")
                                    {
                                        _szStrFrom = RegexReplaceIgnoreCase(msg, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207458), "").Trim();
                                    }

                                    if (msg.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207502)) && _szStrTo == "")
                                    {
                                        _szStrTo = RegexReplaceIgnoreCase(msg, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207502), "").Trim();
                                    }

                                    if (msg.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207534)) && _szStrCc == "")
                                    {
                                        _szStrCc = RegexReplaceIgnoreCase(msg, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207534), "").Trim();
                                    }

                                    if (msg.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216910)) && _szEmail == "")
                                    {
                                        _szEmail = RegexReplaceIgnoreCase(msg, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216910), "").Trim();
                                    }

                                    if (msg.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216372)) && subjectText == "")
                                    {
                                        subjectText = RegexReplaceIgnoreCase(msg, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216372), "").Trim();
                                    }

                                    if (msg.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216922)) && XHeader == "")
                                    {
                                        XHeader = RegexReplaceIgnoreCase(msg, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216922), "").Trim();
                                    }
                                }
                            }

                            // A record is listed only if a sender or a subject was found. Other
                            // records are dropped silently but are still counted in recordCount.
                            if (!string.IsNullOrEmpty(_szStrFrom) || !string.IsNullOrEmpty(subjectText))
                            {
                                // Encoded words are decoded in place: "Hello =?utf-8?B?SGk=?="
                                // becomes "Hello Hi".
                                if (subjectText.Contains("=?"))
                                {
                                    subjectText = DecodeEncodedWordsOrEmpty(subjectText, "");

                                }

                                // The header object copies raw column text for size, seek key,
                                // type, priority and unread state. The message type is kept as
                                // read, not lowercased.
                                ExMailHeaderClass op = new ExMailHeaderClass();
                                op = new ExMailHeaderClass();
                                op.szNo = aYjYGjQGem;
                                op.szAttachment = _szAttachment;
                                op.szItemSize = parse[szMsgItemSize];
                                op.szSeekKey = parse[szSeekKey];
                                op.szDomainMail = "";
                                op.szType = parse[szMsgType];
                                op.szReply = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936);
                                op.szFrom = _szStrFrom;
                                op.szFromIsp = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936);
                                op.szSubject = subjectText;
                                // Each of the three date columns is turned into display text by
                                // ConvertFileTimeToString.
                                op.szSentDate = ConvertFileTimeToString(parse[szSentDate], binaryDates);
                                op.szUnKnownDate = ConvertFileTimeToString(parse[szUnkDate], binaryDates);
                                op.szDate = ConvertFileTimeToString(parse[szdate], binaryDates);
                                op.szTO = _szStrTo;
                                // messageCharset is a form field, so every header loaded in this
                                // pass gets the same charset value.
                                op.szCHARSET = messageCharset;
                                op.szMailBoxID = MAILBOX_DB_ID;
                                op.szCurrentFolderID = folderIdHex;
                                op.szNodeName = "";
                                op.szPriority = parse[szPriority];
                                op.szUnread = parse[szUnread];

                                // The counter goes up before the limit check. Unless SoftwareAs is
                                // "Survey", the 30th qualifying record raises it to 30 and ends
                                // the scan before that header is added. Only the first 29 are
                                // listed, numbered 0 to 28.
                                aYjYGjQGem++;

                                if (SoftwareAs != "Survey" && aYjYGjQGem > 29)
                                {
                                    break;
                                }

                                if (this.pbarMailBoxMessageList.InvokeRequired)
                                {
                                    // Genstatuslbl is written through Invoke when the call comes
                                    // from a worker thread, and directly on the UI thread.
                                    this.pbarMailBoxMessageList.Invoke((MethodInvoker)delegate { this.Genstatuslbl.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216942) + subjectText; });
                                }
                                else
                                {
                                    this.Genstatuslbl.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216942) + subjectText;
                                }

                                if (op != null)
                                {
                                    // The body and attachment table names are stored with each
                                    // header, so later lookups of a message's body and attachments
                                    // know which tables to read.
                                    op.BodyTableName = bodytablename;
                                    op.AttachmentTableName = attachtablename;

                                    // LoadFolderHeaders later hands this list to the folder
                                    // object; the grid is the save log and keeps the folder rows.
                                    sMessagesHeaderList.Add(op);


                                }
                            }

                        }
                        catch { }
                    }
                    while (Api.TryMoveNext(session, table));
                    // This runs after break and after TryMoveNext returns false. An exception that
                    // escapes the loop skips it, but the cursor is still disposed.
                    Api.JetResetTableSequential(session, table, ResetTableSequentialGrbit.None);
                }
            }
        }

        /// <summary>
        /// Copies plain text through unchanged and sends each "=?charset?enc?text?=" word to
        /// DecodeEncodedWord. Text up to the first word is kept. After that, text between two words
        /// is kept only if it is not all whitespace, so "=?utf-8?B?SGk=?= =?utf-8?B?SGk=?=" gives
        /// "HiHi". Inside a word, an underscore becomes a space only while appendToInput is true.
        /// That holds after a '?' that does not directly follow '=', so in "=?utf-8?Q?a_b?=" the
        /// payload reaches the decoder as "a b".
        /// </summary>
        private static string DecodeEncodedWords(string value)
        {
            StringBuilder returnValue = new StringBuilder();
            StringBuilder inputBuilder = new StringBuilder();
            StringBuilder tempBuilder = new StringBuilder();
            bool inUtf8 = false;
            bool inB64 = false;
            bool appendToInput = true;

            // start position in the string
            int i = 0;
            // The fourth '?' inside a word is the one that closes it. The first three separate the
            // charset, the encoding letter and the text.
            int qMarkCount = 0;
            while (i < value.Length)
            {
                // the char in the underlying array
                char currentChar = value[i];
                switch (currentChar)
                {
                    case '=':
                        char nextChar = (i == value.Length - 1) ? ' ' : value[i + 1];
                        appendToInput = !(nextChar == '?');

                        /**
                         * The not-in-utf8 case is harder because we 
                         * would need to figure out whether the UTF-8
                         * string has already been parsed. 
                         */
                        if (!inUtf8 && nextChar == '?')
                        {
                            // inB64 stays true after the first word, which is what lets
                            // whitespace-only text between words be dropped.
                            if (!inB64 || (inB64 && inputBuilder.ToString().Trim().Length > 0))
                            {
                                returnValue.Append(inputBuilder.ToString());
                            }
                            inputBuilder = new StringBuilder();
                            inB64 = true;
                            inUtf8 = true;
                            qMarkCount = 0;
                        }
                        break;
                    case '?':
                        appendToInput = !((i >= 1) && (value[i - 1] == '='));

                        // if we are inside escaped utf-8
                        // then look ahead for the end of it and process
                        if (inUtf8)
                        {
                            qMarkCount++;
                            char followingChar = (i == value.Length - 1) ? ' ' : value[i + 1];
                            // A '?' followed by '=' closes the word only after the charset and
                            // encoding separators have been counted. An earlier "?=" stays part of
                            // the word.
                            if (qMarkCount > 3 && followingChar == '=')
                            {
                                inUtf8 = false;
                                tempBuilder.Append(currentChar);
                                tempBuilder.Append(followingChar);
                                returnValue.Append(DecodeEncodedWord(tempBuilder.ToString()));
                                tempBuilder = new StringBuilder();
                                // Skipping two characters steps past the closing "?=" that was
                                // just added to the word.
                                i = i + 2;
                                continue;
                            }
                        }

                        break;
                }

                if (inUtf8)
                {
                    if (appendToInput)
                    {
                        tempBuilder.Append(('_' == currentChar) ? ' ' : currentChar);
                    }
                    else
                    {
                        tempBuilder.Append(('_' == currentChar) ? currentChar : currentChar);
                    }

                    i++;
                }
                else
                {
                    inputBuilder.Append(currentChar);
                    i++;
                }
            }

            // append the remainder, and a word that was never closed as it was read
            returnValue.Append(tempBuilder.ToString());
            returnValue.Append(inputBuilder.ToString());
            return returnValue.ToString();
        }

        /// <summary>
        /// Decodes the whole string from its first character and leaves a trailing "?=" in place.
        /// </summary>
        private static string DecodeQuotedPrintable(Encoding encoding, string quotedString)
        {
            return DecodeQuotedPrintable(encoding, quotedString, 0, false);
        }

        /// <summary>
        /// Decodes quoted-printable text from offset onward by compacting the bytes in place.
        /// dstPos never passes srcPos, so writing into the same array is possible. Encoding.ASCII
        /// turns any non-ASCII character into '?' before decoding.
        /// </summary>
        private static string DecodeQuotedPrintable(Encoding encoding, string quotedString, int offset, bool dropEncodedWordEnd)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(quotedString);

            // strip out all soft line breaks and
            // decode all the octets as we go
            int srcPos = offset;
            int dstPos = srcPos;
            while (srcPos < bytes.Length)
            {
                byte currentByte = bytes[srcPos];
                char[] hexChunk = new char[2];
                switch (currentByte)
                {
                    // possible "soft line break"
                    case (byte)'=':

                        // if the next 2 chars are not available (the string possibly ends here...)
                        if (srcPos >= (bytes.Length - 2))
                        {
                            bytes[dstPos++] = bytes[srcPos];
                            srcPos++;
                        }
                        else
                        {
                            // filter out soft line breaks
                            int softBreakLen = 0;
                            // Each of the two characters after '=' that is CR or LF counts toward
                            // the soft break, so "=\r\n" skips three bytes and "=\nX" skips two.
                            for (int i = 0; i < 2;i++)
                            {
                                char nextChar = (char)bytes[srcPos + 1 + i];
                                if ('\r' == nextChar || '\n' == nextChar)
                                {
                                    softBreakLen++;
                                }
                            }
                            // soft line break, ignore it and skip forward
                            if (softBreakLen > 0)
                            {
                                srcPos += (1 + softBreakLen);
                            }
                            // potential octet
                            else
                            {
                                try
                                {
                                    hexChunk[0] = (char)bytes[srcPos + 1];
                                    hexChunk[1] = (char)bytes[srcPos + 2];
                                    // "=41" becomes the byte 0x41. When the two characters are not
                                    // hex, Convert throws and only the '=' is skipped, so "=ZZ"
                                    // comes out as "ZZ".
                                    byte octetValue = Convert.ToByte(new string(hexChunk, 0, 2), 16);
                                    bytes[dstPos++] = octetValue;
                                    srcPos += 3;
                                }
                                catch (Exception)
                                {
                                    srcPos++;
                                }
                            }
                        }
                        break;
                    case (byte)'?':
                        // With dropEncodedWordEnd set, a '?' followed by '=' is dropped, which
                        // removes the closing ?= of an encoded word. Underscores are not mapped
                        // here.
                        if (dropEncodedWordEnd && bytes[srcPos + 1] == 0x3d)
                        {
                            srcPos += 2;
                        }
                        else
                        {
                            bytes[dstPos++] = bytes[srcPos];
                            srcPos++;
                        }
                        break;
                    default:
                        bytes[dstPos++] = bytes[srcPos];
                        srcPos++;
                        break;
                }
            }

            // now decode with the specified charEncoding
            string returnValue = string.Empty;
            // Only bytes from offset up to dstPos are decoded. Text before offset is not part of
            // the result, and when nothing was written the result is an empty string.
            int decodedByteCount = dstPos - offset;
            if (decodedByteCount > 0)
            {
                returnValue = encoding.GetString(bytes, offset, decodedByteCount);
            }
            return returnValue;
        }

        /// <summary>
        /// Decodes one word of the form "=?charset?B|Q?text?=". Input without those delimiters is
        /// returned unchanged. An encoding letter other than B or Q gives an empty string.
        /// </summary>
        private static string DecodeEncodedWord(string inputString)
        {
            StringBuilder buffer = new StringBuilder();
            // check for the correct base string =? ..... ?=
            if (!inputString.StartsWith("=?")) return inputString;
            if (!inputString.EndsWith("?=")) return inputString;


            // extract chars between the =? ?= delimiters
            string encodedString = inputString.Substring(2, inputString.IndexOf("?", 2) - 2);

            // default charencoding == US-ASCII
            Encoding charEncoder = Encoding.ASCII;

            // set charEncoder if explicit charEncoding specified
            if (!string.IsNullOrEmpty(encodedString))
            {
                // Encoding.GetEncoding throws ArgumentException for an unknown charset name, and
                // nothing in this method catches it.
                charEncoder = Encoding.GetEncoding(encodedString);
            }

            // extract encoding type
            char enc = inputString[encodedString.Length + 3];

            // offset for subsequent parsing
            int offset = encodedString.Length + 5;

            // normalize encType
            char c = Char.ToLowerInvariant(enc);
            switch (c)
            {
                case 'b':
                    // For "=?utf-8?B?SGk=?=", which has length 16, the text is the 4 characters
                    // from index 10, "SGk=", and decodes to "Hi". Text that is not valid Base64
                    // makes FromBase64String throw FormatException.
                    String valueToConvert = inputString.Substring(offset, inputString.Length - (offset) - 2);
                    byte[] convertedValue = Convert.FromBase64String(valueToConvert);
                    String convertedChar = charEncoder.GetString(convertedValue);
                    buffer.Append(convertedChar);
                    break;
                case 'q':
                    // The whole word is passed with the offset, and the true flag removes the
                    // closing "?=" during decoding.
                    buffer.Append(DecodeQuotedPrintable(charEncoder, inputString, offset, true));
                    break;
                default:
                    break;
            }

            return buffer.ToString();
        }

        /// <summary>
        /// "Message" folders read the messageColumnNames columns and go through LoadMessageHeaders. Any
        /// other type takes its columns from GetColumnNames and goes through enterMailData. Every
        /// exception is swallowed, so a failed load leaves the folder's MessageHeaderList as it
        /// was.
        /// </summary>
        private void LoadFolderHeaders(String messageTableName, string folderIdHex, string folderType, long lng, string bodytablename, string attachtablename, string MAILBOX_DB_ID, string current_dbpath, string parentidstr, string bodytablestr, string attachidtablestr, ExMailBoxFolderTreeClass TreeFolderObj)
        {
            try
            {
                List<Func<JET_SESID, JET_TABLEID, string>> headerstoquery = new List<Func<JET_SESID, JET_TABLEID, string>>();

                JET_SESID lsession = EsentdbSesssionID;
                // tableobj and htbl1 are passed by reference, so BuildColumnReaders can fill them.
                // htbl1 is then handed on by reference to the loader.
                object tableobj = null;
                //Collect the Value in hashtable
                Hashtable htbl1 = new Hashtable();
                if (folderType == "Message")
                {
                    // The final false is passed to BuildColumnReaders in both branches. The folder
                    // is loaded only if at least one reader ended up in headerstoquery.
                    BuildColumnReaders(lsession, EsentdbID, messageTableName, messageColumnNames, ref headerstoquery, ref tableobj, ref htbl1, false);
                    if (headerstoquery.Count > 0)
                    {
                        // A new list is made for every folder instead of clearing the old one, so
                        // a list already given to another folder object keeps its headers.
                        sMessagesHeaderList = new List<ExMailHeaderClass>();

                        // folderType goes into the table_name parameter, and lng into recordCount.
                        LoadMessageHeaders(messageTableName, folderIdHex, headerstoquery, folderType, lng, bodytablename, attachtablename, MAILBOX_DB_ID, current_dbpath, ref htbl1, parentidstr, bodytablestr, attachidtablestr, TreeFolderObj);


                        TreeFolderObj.MessageHeaderList = sMessagesHeaderList;
                    }
                }
                else
                {
                    BuildColumnReaders(lsession, EsentdbID, messageTableName, GetColumnNames(folderType), ref headerstoquery, ref tableobj, ref htbl1, false);

                    if (headerstoquery.Count > 0)
                    {
                        // Every branch of this test assigns a fresh list, so enterMailData always
                        // starts with an empty sMessagesHeaderList.
                        if (sMessagesHeaderList == null)
                            sMessagesHeaderList = new List<ExMailHeaderClass>();
                        else
                            if (sMessagesHeaderList.Count > 0)
                            {
                                sMessagesHeaderList = new List<ExMailHeaderClass>();
                            }
                            else
                            {
                                sMessagesHeaderList = new List<ExMailHeaderClass>();
                            }

                        enterMailData(messageTableName, folderIdHex, headerstoquery, folderType, lng, bodytablename, attachtablename, MAILBOX_DB_ID, current_dbpath, ref htbl1, parentidstr, bodytablestr, attachidtablestr, TreeFolderObj);


                        TreeFolderObj.MessageHeaderList = sMessagesHeaderList;
                    }
                }

            }
            catch
            {

                
            }


        }

        /// <summary>
        /// Picks the column names by exact, case-sensitive comparison of the folder type name.
        /// "Inbox" and "DeletedItems" get 15 columns. "Messages" gets 15 columns too, with
        /// SubmitDate and NewItem in place of ContentIndex and ReceivedByEmailType. Any other name
        /// gets a one-element array holding an empty name. "Message", without the s, never gets
        /// here from LoadFolderHeaders because that type takes the other branch.
        /// </summary>
        private string[] GetColumnNames(string tableName)
        {
            String[] returnValue = new String[] { "" };
            string[] szSQLColumn;
            try
            {
                if (tableName == "Inbox" || tableName == "DeletedItems")
                {

                    szSQLColumn = new String[]{"ParentId", "Size", "DateSent", "DateReceived", "Importance",
                                                             "Attachment","ConversationId","Ancestor","ContentIndex","ContentLength","ContentTag","IdNoseeing",
                                                             "NoAttachSeekkey", "ReceivedByEmailAddress","ReceivedByEmailType" };
                }
                else if (tableName == "Messages")
                {
                    szSQLColumn = new String[]{"ParentId", "Size", "DateSent", "DateReceived", "Importance", "SubmitDate",
                                                             "Attachment","ConversationId","Ancestor","NewItem","ContentLength","ContentTag","IdNoseeing",
                                                             "NoAttachSeekkey", "ReceivedByEmailAddress" };
                }
                else
                {
                    szSQLColumn = returnValue;
                }

            }
            catch
            {
                szSQLColumn = returnValue;
            }

            return szSQLColumn;

        }

        /// <summary>
        /// Makes sure the list ends with a comma and replaces each of five "+IQ " sequences with a
        /// comma. For example "a+IQ &amp;b" becomes "a,b,". A null input makes EndsWith throw, the
        /// catch returns the input, and the result is null.
        /// </summary>
        private static string NormalizeAddressList(string addressList)
        {

            try
            {
                if (!addressList.EndsWith(",")) addressList = addressList + ",";
                addressList = addressList.Replace("+IQ &", ",");
                addressList = addressList.Replace("+IQ Ig", ",");
                addressList = addressList.Replace("+IQ ,", ",");
                addressList = addressList.Replace("+IQ -", ",");
                addressList = addressList.Replace("+IQ .", ",");
                return addressList;
            }
            catch
            {
                return addressList;
            }



        }
    }
}
