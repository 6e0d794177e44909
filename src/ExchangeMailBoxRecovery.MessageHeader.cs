/*
 * Builds mail header records from rows of string values read out of an ESENT mail store, decodes
 * MIME text and FILETIME dates, picks message charsets, and writes text files in those charsets.
 * ReadHeaderFromBuffear maps the row values to fields by column key and, when a seek key is
 * present, reads headers and body through mJet_GetMailBody. It then parses sender, recipient and
 * subject and cleans each with ReadMailAddress before it fills an ExMailHeaderClass. Form fields
 * are shared along the way: GetCharset sets messageCodePage and messageCharsetName, which the
 * header builder and the file writers read later, so GetCharset must run first for each message.
 * The header builder also advances nextMessageNumber, and the body reader sets databaseCorrupted.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Microsoft.Isam.Esent.Interop;
using System.Collections.Generic;
using System.Collections;
using MarkupConverter;
using LumiSoft.Net.Mime;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Aspose.Email.Mapi;
using Aspose.Email.Clients.Exchange.WebService;
using System.Xml.Linq;
using System.Linq;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        #region[WindowForm Events]
        /// <summary>
        /// Turns one row of column values (MailData) into an ExMailHeaderClass and returns null
        /// when the row is rejected or any step throws. Type selects the source layout:
        /// "MS.Outlook", "ML/MSG", "Outlook Express" or "Aspose.Email". The method writes decoded
        /// values back into MailData, so the caller's array changes. foldertree is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ExMailHeaderClass ReadHeaderFromBuffear(JET_SESID sid, JET_DBID dbid, string tableName, string[] MailData, string Type, bool Is2007, string strOrgFolderID, string strNodeID, string strFolderID, string strTreeEntryID, ref Hashtable columnids, ExMailBoxFolderTreeClass foldertree)
        {
            // Stays null unless every step down to the header assignments completes, so null is
            // the single failure signal for the caller.
            ExMailHeaderClass ExMailHeader = null;
            try
            {

                // Each position is looked up by its column key in columnids. A result of -1 means
                // the key was not found, as the sender fallback below checks.
                int Attachment_Index = GetTableKeyIndex("ech0cb5132-79e7-475c-9fab-5a2fc87e1496", ref columnids);
                int strPriority_Index = GetTableKeyIndex("ech5932c41-2e7b-4c2e-9620-197942f0c5a5", ref columnids);
                int strMailRead_Index = GetTableKeyIndex("echeaadb76b-fab6-42a6-89f6-b9eead82496f", ref columnids);
                int ItemSize_Index = GetTableKeyIndex("ech70c6cfd2-99ba-4e06-817f-21e1de419b19", ref columnids);
                int Seekkey_Index = GetTableKeyIndex("ech83553f33-b519-44e1-936d-cd952c48ddfe", ref columnids);
                int DomainMail_Index = GetTableKeyIndex("ech6b0dfbd4-2ccc-41ff-8bae-7b7bdf848a46", ref columnids);
                int strType_Index = GetTableKeyIndex("ech6396325f-0a04-44a5-8e86-75c908179490", ref columnids);
                int strReply_Index = GetTableKeyIndex("ech18f1116c-3be9-45f7-b746-8cc7b770ae48", ref columnids);
                int strFrom_Index = GetTableKeyIndex("ech9e8e5c51-42e8-4e33-b845-a26dca2422b6", ref columnids);
                // When the first sender column key is missing, a second key is tried for the same
                // field.
                if (strFrom_Index == -1)
                {
                    strFrom_Index = GetTableKeyIndex("echa8e76f55-fb88-467f-916d-380bb69005c7", ref columnids);
                }
                int strFromISP_Index = GetTableKeyIndex("echea4c3b2c-e21c-424f-93e6-8f757e8d9c44", ref columnids);
                int strSubject_Index = GetTableKeyIndex("ech89a8b90d-f9e6-4fcd-9561-484d412375d5", ref columnids);
                int strSentDate_Index = GetTableKeyIndex("ech05accfd6-fb96-4446-9e02-acdd8fa133f5", ref columnids);
                int strUnKnownDate_Index = GetTableKeyIndex("ech489b7bfd-9744-4437-ae5c-58536b3f0b17", ref columnids);
                int strDate_Index = GetTableKeyIndex("ech98c0b255-258e-4513-82cf-ed27f5eed998", ref columnids);
                GetTableKeyIndex("ech45046447-0477-4c8e-9a36-778dab080efd", ref columnids);

                // Aspose rows arrive in a fixed order, so these positions replace the looked-up
                // ones. The highest is 13, which is why the header step below requires at least 14
                // values.
                if (Type == "Aspose.Email")
                {
                    // readed indices from columnids for now but it's more suitable to hard code them, 
                    // because there will always be the same result in all cases
                    Attachment_Index = 0;
                    ItemSize_Index = 1;
                    Seekkey_Index = 2;
                    DomainMail_Index = 3;
                    strType_Index = 4;
                    strReply_Index = 5;
                    strFrom_Index = 6;
                    strFromISP_Index = 7;
                    strSubject_Index = 8;
                    strSentDate_Index = 9;
                    strUnKnownDate_Index = 10;
                    strDate_Index = 11;
                    strPriority_Index = 12;
                    strMailRead_Index = 13;
                }

                string strTO = "";
                // A row is processed only when it has at least 10 values and its type value is not
                // all digits. Rows with 10 to 13 values still go through the body lookup, but the
                // length check further down stops them from producing a header.
                if (MailData.Length >= 10 && MailData != null && !IsAllDigits(MailData[strType_Index]))
                {
                    //Data->MailDomainID
                    if (Type == "MS.Outlook" && !string.IsNullOrEmpty(MailData[DomainMail_Index].ToString()))
                    {
                        string sValue = string.Empty;
                        DecodeText(MailData[DomainMail_Index], ref sValue, false);
                        MailData[DomainMail_Index] = sValue;
                    }

                    //Data->ItemSize
                    Int32 xSize = 0;
                    // The size is turned into kilobytes with integer division, and any nonzero
                    // size under 1024 is rounded up to 1. For example, 500 gives 1, 5000 gives 4
                    // and 0 stays 0. A value that is not a number throws, and the outer catch then
                    // returns null.
                    if (!string.IsNullOrEmpty(MailData[ItemSize_Index].ToString()))
                    {
                        xSize = Convert.ToInt32(MailData[ItemSize_Index]);
                        if (xSize < 1024 && xSize != 0)
                            xSize = 1;
                        else
                            xSize /= 1024;
                    }

                    //Data->TO Data->SeekKey Data->Subject Data->Date
                    string strBufferData = "";
                    // Without a seek key no body is read, strTO stays empty, and sender and
                    // subject keep their raw row values.
                    if (!string.IsNullOrEmpty(MailData[Seekkey_Index].ToString()))
                    {

                        string strValue = MailData[Seekkey_Index];
                        Byte[] bSeekkey = new byte[8];
                        // BuildColumnReaders fills this list with one reader per column name, and
                        // mJet_GetMailBody calls them in list order.
                        List<Func<JET_SESID, JET_TABLEID, string>> lszColumn = new List<Func<JET_SESID, JET_TABLEID, string>>();
                        object columnidobject = null;
                        //Read msg body
                        Hashtable ht = new Hashtable();
                        if (Type == "MS.Outlook" || Type == "ML/MSG")
                        {

                            // A key of the form "prefix;number" is seeked by the 8 bytes of the
                            // number. For example, "x;42" gives BitConverter's bytes for 42L. Any
                            // other key is seeked by its UTF-16 bytes.
                            if (strValue.Contains(";"))
                            {
                                string[] seekkeys = System.Text.RegularExpressions.Regex.Split(strValue, ";", System.Text.RegularExpressions.RegexOptions.Singleline);
                                long seekkey = Convert.ToInt64(seekkeys[1]);
                                bSeekkey = System.BitConverter.GetBytes(seekkey);
                            }
                            else
                            {
                                bSeekkey = Encoding.Unicode.GetBytes(strValue);
                            }

                            // Wide and narrow forms of the transport headers and body are both
                            // requested, so either form can supply data later.
                            string[] szColumnid = { "PR_TRANSPORT_MESSAGE_HEADERS_W", "PR_BODY_W", "PR_TRANSPORT_MESSAGE_HEADERS", "PR_BODY" };
                            if (ht != null)
                            {
                                // The table is cleared so that BuildColumnReaders starts from an
                                // empty set for this message.
                                ht.Clear();
                            }
                            BuildColumnReaders(sid, dbid, tableName, szColumnid, ref lszColumn, ref columnidobject, ref ht, false);

                            strBufferData = mJet_GetMailBody(sid, dbid, tableName, lszColumn, bSeekkey);
                        }

                        if (Type == "Outlook Express")
                        {
                            string[] szColumnid = { "PR_TRANSPORT_MESSAGE_HEADERS_W", "BodyDownload" };
                            // The table name is lowercased and each "{" becomes "<" before it is
                            // opened.
                            tableName = tableName.ToLower().Replace(@"{", "<");
                            if (ht != null)
                            {
                                ht.Clear();
                            }
                            BuildColumnReaders(sid, dbid, tableName, szColumnid, ref lszColumn, ref columnidobject, ref ht, false);
                            // Outlook Express keys are stored as hex text and converted to raw
                            // bytes before the seek.
                            byte[] ByteArrayAfterSerialize = TextParsing.HexToBytes(strValue);
                            strBufferData = mJet_GetMailBody(sid, dbid, tableName, lszColumn, ByteArrayAfterSerialize);
                        }

                        if (Type == "MS.Outlook" || Type == "ML/MSG")
                        {
                            // The parts come back in the order of szColumnid: [0] wide transport
                            // headers, [1] wide body, [2] narrow headers, [3] narrow body.
                            // JoinValues joins them with " $$<<MBDATACUT>>$$ ", so the spaces
                            // around each marker stay in the parts.
                            string[] strRead = strBufferData.Split(new string[] { "$$<<MBDATACUT>>$$" }, StringSplitOptions.None);
                            // mJet_GetMailBody returns "" on failure, which splits into a single
                            // part. That case is skipped here, so the sender keeps its row value.
                            if (strRead.Length >= 2)
                            {
                                string strFrom = "";
                                string strTO1 = "";
                                // ResolveDisplayName works out the sender text from the fetched
                                // parts and the two sender values in the row.
                                ResolveDisplayName(strRead, MailData[strFrom_Index], MailData[strFromISP_Index], ref strFrom, ref strTO1);

                                string strU_From = "";
                                string strU_TO = "";
                                string strU_MailBody1 = "";
                                string strU_Subject = "";
                                // Values parsed from the fourth part win over earlier ones, but
                                // only when they are non-empty, so a partial parse never blanks a
                                // field.
                                if (strRead.Length >= 4 && !string.IsNullOrEmpty(strRead[3]))
                                {
                                    ParseHeaders(ref strU_From, ref strU_TO, ref strU_MailBody1, ref strU_Subject, strRead[3]);
                                    if (!string.IsNullOrEmpty(strU_From))
                                    {
                                        strFrom = strU_From;
                                    }
                                    if (!string.IsNullOrEmpty(strU_TO))
                                    {
                                        strTO = strU_TO;
                                    }
                                    if (!string.IsNullOrEmpty(strU_Subject))
                                    {
                                        MailData[strSubject_Index] = strU_Subject;
                                    }
                                }
                                // When no recipient was parsed, ExtractEmailAddresses searches the header
                                // part for one. It receives strTO by ref and may still leave it
                                // empty.
                                if (string.IsNullOrEmpty(strTO))
                                {
                                    ExtractEmailAddresses(strRead[0], ref strTO);
                                }
                                // The chosen sender is stored back into the row, where the decode
                                // step below picks it up.
                                MailData[strFrom_Index] = strFrom;
                            }
                        }
                        else if (Type == "Outlook Express")
                        {
                            string[] strRead = strBufferData.Split(new string[] { "$$<<MBDATACUT>>$$" }, StringSplitOptions.None);
                            string strU_From = "";
                            string strU_TO = "";
                            string strU_MailBody1 = "";
                            string strU_Subject = "";
                            // Split always returns at least one element, so the first part can be
                            // searched for addresses even when the body lookup failed.
                            ExtractEmailAddresses(strRead[0], ref strTO);
                            if (strRead.Length >= 2)
                            {
                                ParseHeaders(ref strU_From, ref strU_TO, ref strU_MailBody1, ref strU_Subject, strRead[1]);
                                // From here on the sender is read from and written to slot 9 for
                                // this type, replacing the position looked up by key.
                                strFrom_Index = 9;
                                if (!string.IsNullOrEmpty(strU_From))
                                {
                                    MailData[strFrom_Index] = strU_From;
                                }
                                if (!string.IsNullOrEmpty(strU_TO))
                                {
                                    strTO = strU_TO;
                                }
                                if (!string.IsNullOrEmpty(strU_Subject))
                                {
                                    // Punctuation is trimmed from both ends of the subject. For
                                    // example, "--Hello!!" becomes "Hello", while inner
                                    // punctuation is kept.
                                    strU_Subject = strU_Subject.Trim(new char[] { '=', '&', '*', '%', '$', '#', '@', '!', '^', '(', ')', '-', '_', '+', ':', ';', ',', '.', '?', '/', '\\' });
                                    MailData[strSubject_Index] = strU_Subject;
                                }
                            }
                        }
                        else if (Type == "Aspose.Email")
                        {
                            // Aspose rows take their recipient from strOrgFolderID and not from
                            // parsed headers.
                            strTO = strOrgFolderID;
                        }
                    }
                    if (MailData.Length >= 14)
                    {
                        try
                        {
                            // An empty sent date falls back to the general date column, so the
                            // header has a sent time whenever either value exists.
                            if (string.IsNullOrEmpty(MailData[strSentDate_Index]))
                            {
                                if (!string.IsNullOrEmpty(MailData[strDate_Index]))
                                {
                                    MailData[strSentDate_Index] = MailData[strDate_Index];
                                }
                            }

                            // Sender, subject, recipient and sender ISP each pass through
                            // ReadMailAddress. A decode that gives "" keeps the original text, so
                            // a failed decode never clears a field.
                            string szFrom;
                            if (!string.IsNullOrEmpty(MailData[strFrom_Index]))
                            {
                                szFrom = ReadMailAddress(MailData[strFrom_Index], "");
                                if (!string.IsNullOrEmpty(szFrom))
                                {
                                    MailData[strFrom_Index] = szFrom;
                                }
                            }

                            string szSubject;
                            if (!string.IsNullOrEmpty(MailData[strSubject_Index]))
                            {
                                szSubject = ReadMailAddress(MailData[strSubject_Index], "");
                                if (!string.IsNullOrEmpty(szSubject))
                                {
                                    MailData[strSubject_Index] = szSubject;
                                }
                            }

                            string szMailTO;
                            if (!string.IsNullOrEmpty(strTO))
                            {
                                szMailTO = ReadMailAddress(strTO, "");
                                if (!string.IsNullOrEmpty(szMailTO))
                                {
                                    strTO = szMailTO;
                                }
                            }

                            string szFromISP;
                            if (!string.IsNullOrEmpty(MailData[strFromISP_Index]))
                            {
                                szFromISP = ReadMailAddress(MailData[strFromISP_Index], "");
                                if (!string.IsNullOrEmpty(szFromISP))
                                {
                                    MailData[strFromISP_Index] = szFromISP;
                                }
                            }

                            bool IsExchangeType = false;
                            // The type check ignores case. For Aspose rows whose type mentions
                            // exchange, the subject is replaced by the sender value.
                            if (MailData[strType_Index].ToLower().Contains("exchange"))
                            {
                                IsExchangeType = true;
                            }
                            if (IsExchangeType && Type == "Aspose.Email")
                            {
                                if (!string.IsNullOrEmpty(MailData[strFrom_Index]))
                                {
                                    MailData[strSubject_Index] = MailData[strFrom_Index];
                                }
                            }
                            string strSubject = MailData[strSubject_Index];
                            // A subject still holding an encoded-word marker keeps only the text
                            // before its first '='. For example, "Hi =?x?y?=" becomes "Hi ".
                            if (strSubject.Contains("=?"))
                            {
                                string[] strSubjects = strSubject.Split(new char[] { '=' });
                                strSubject = strSubjects[0];
                            }

                            string strMailTO = MailData[strFrom_Index];
                            // Applies to the sender text, which is stored as szFrom despite the
                            // variable's name.
                            if (strMailTO.Contains("=?"))
                            {
                                // Only the text before the first encoded-word marker is kept.
                                string[] strMailTOList = System.Text.RegularExpressions.Regex.Split(strMailTO, @"=\?", System.Text.RegularExpressions.RegexOptions.Singleline);
                                strMailTO = strMailTOList[0];
                            }

                            if (strMailTO.Contains("=??"))
                            {
                                string[] strMailTOList = System.Text.RegularExpressions.Regex.Split(strMailTO, @"=\?\?", System.Text.RegularExpressions.RegexOptions.Singleline);
                                strMailTO = strMailTOList[0];
                            }

                            // The header is built only here, after all cleanup, and the row values
                            // it copies are the ones updated above.
                            ExMailHeader = new ExMailHeaderClass();
                            // nextMessageNumber gives each successful header a running number. It
                            // is incremented only after the last assignment, so rejected rows use
                            // up no number.
                            ExMailHeader.szNo = nextMessageNumber;
                            ExMailHeader.szAttachment = MailData[Attachment_Index];
                            // This is the kilobyte figure worked out above, not the raw byte
                            // count.
                            ExMailHeader.szItemSize = xSize.ToString();
                            ExMailHeader.szSeekKey = MailData[Seekkey_Index];
                            ExMailHeader.szDomainMail = MailData[DomainMail_Index];
                            ExMailHeader.szType = MailData[strType_Index];
                            ExMailHeader.szReply = MailData[strReply_Index];
                            ExMailHeader.szFrom = strMailTO;
                            ExMailHeader.szFromIsp = MailData[strFromISP_Index];
                            ExMailHeader.szSubject = strSubject;
                            // Each date string goes through GetTime with the same Is2007 flag, and
                            // unparsable values become "".
                            ExMailHeader.szSentDate = GetTime(MailData[strSentDate_Index], Is2007);
                            ExMailHeader.szUnKnownDate = GetTime(MailData[strUnKnownDate_Index], Is2007);
                            ExMailHeader.szDate = GetTime(MailData[strDate_Index], Is2007);
                            ExMailHeader.szTO = strTO;
                            // The charset is whatever GetCharset last left in messageCharsetName, so this
                            // must run after GetCharset for the same message.
                            ExMailHeader.szCHARSET = messageCharsetName;
                            ExMailHeader.szMailBoxID = strNodeID;
                            ExMailHeader.szCurrentFolderID = strFolderID;
                            ExMailHeader.szNodeName = strTreeEntryID;
                            ExMailHeader.szPriority = MailData[strPriority_Index];
                            ExMailHeader.szUnread = MailData[strMailRead_Index];
                            nextMessageNumber++;
                        }
                        catch (Exception innError)
                        {
                            // Any failure while building the header leaves ExMailHeader null, and
                            // the method returns null.
                            innError.ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            return ExMailHeader;
        }
        /// <summary>
        /// Decodes MIME encoded words in Data through DecodeMimeEncodedWords and returns "" if
        /// decoding throws. Callers treat "" as "keep the original". Type is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadMailAddress(string Data, string Type)
        {
            //Mail Parser
            try
            {
                return DecodeMimeEncodedWords(Data);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Decodes one complete RFC 2047 encoded word of the form "=?charset?B-or-Q?text?=". Input
        /// without both delimiters comes back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string DecodeMimeEncodedWord(string strText)
        {
            StringBuilder buffer = new StringBuilder();
            if (! strText.StartsWith("=?"))
            {
                return strText;
            }

            if (! strText.EndsWith("?="))
            {
                return strText;
            }

            // The charset is the text between "=?" and the next '?'. For "=?utf-8?B?...?=" it is
            // "utf-8", which has length 5. An unknown charset name makes GetEncoding throw, and
            // that exception reaches the caller.
            string charset = strText.Substring(2, strText.IndexOf('?', 2) - 2);
            Encoding CharacterSet = Encoding.ASCII;
            if (! string.IsNullOrEmpty(charset))
            {
                CharacterSet = Encoding.GetEncoding(charset);
            }

            // The encoding letter sits at charset length plus 3 and the data starts 2 characters
            // later. For the utf-8 example that means position 8 and position 10.
            char encoding = strText[charset.Length + 3];
            int startIndex = charset.Length + 3 + 2;
            char encodingChar = char.ToLowerInvariant(encoding);

            // Only 'b' and 'q', in either case, are handled. Any other letter leaves the buffer
            // empty, and "" is returned.
            switch (encodingChar)
            {
                case 'b':
                {
                    // The payload runs from startIndex to just before the closing "?=". Invalid
                    // Base64 throws to the caller.
                    string strData = strText.Substring(startIndex, strText.Length - startIndex - 2);
                    byte[] tmpData = Convert.FromBase64String(strData);
                    string dataText = CharacterSet.GetString(tmpData);
                    buffer.Append(dataText);
                }
                     break;
                case 'q':
                {
                    buffer.Append(DecodeQuotedPrintable(CharacterSet, strText, startIndex, true));
                }
                     break;
            }
            return buffer.ToString();
        }
        /// <summary>
        /// Opens strTableName read-only, seeks the record whose key is bSeekkey, and runs every
        /// column reader on it. The results are joined with " $$&lt;&lt;MBDATACUT&gt;&gt;$$ ", and
        /// "" is returned on any failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string mJet_GetMailBody(JET_SESID dwSid, JET_DBID dwdbid, string strTableName, List<Func<JET_SESID, JET_TABLEID, string>> lszColumn, Byte[] bSeekkey)
        {
            string strBufferData;
            try
            {
                // The table is opened read-only and disposed at the end of the using block, so
                // every reader must finish inside it.
                using (Table table = new Table(dwSid, dwdbid, strTableName, OpenTableGrbit.ReadOnly))
                {
                    // The "mslink" table, matched without regard to case, is seeked by its own
                    // index with the raw key bytes. Every other table uses the content-format
                    // seek-key index.
                    if (strTableName.ToLower() == "mslink")
                        Api.JetSetCurrentIndex(dwSid, table, "IndexEFRtnAidAid");
                    else
                        Api.JetSetCurrentIndex(dwSid, table, "Index1ContentFormatSeekkey");
                    if (strTableName.ToLower() == "mslink")
                        Api.MakeKey(dwSid, table, bSeekkey, MakeKeyGrbit.NewKey);
                    else
                    {
                        // For other tables the key bytes are read as UTF-8 text, and that text is
                        // encoded again as a Unicode key.
                        string strKey = Encoding.UTF8.GetString(bSeekkey);
                        Api.MakeKey(dwSid, table, strKey, Encoding.Unicode, MakeKeyGrbit.NewKey);
                    }
                    // SeekEQ places the cursor on the record with exactly this key. With no such
                    // record it throws, and the catch below returns an empty body.
                    Api.JetSeek(dwSid, table, SeekGrbit.SeekEQ);
                    // Select is lazy, so each column reader runs only when JoinValues
                    // enumerates the sequence. That happens while the table is still open inside
                    // this using block.
                    IEnumerable<string> strList = lszColumn.Select(x => x(dwSid, table));
                    string szData = string.Empty;
                    try
                    {
                        // If a column reader throws during the join, szData stays empty, and the
                        // result is "" without leaving the using block through an exception.
                        szData = JoinValues(strList, @" $$<<MBDATACUT>>$$ ");
                    }
                    catch (Exception innError)
                    {
                        innError.ToString();
                    }
                    if (!string.IsNullOrEmpty(szData))
                        strBufferData = szData;
                    else
                        strBufferData = "";
                }
            }
            catch (Exception StrError)
            {
                // A deleted record only yields an empty body. A message containing "corrupted"
                // also sets the databaseCorrupted flag. Either way the caller gets "" and never an
                // exception.
                if (StrError.Message != "Cannot access deleted record.")
                {
                    // The check for "corrupted" ignores case. The flag is never reset here, so
                    // once set it stays set for later calls.
                    if (StrError.Message.ToLower().Contains("corrupted"))
                        databaseCorrupted = true;
                }
                strBufferData = "";
            }
            return strBufferData;
        }
        /// <summary>
        /// Formats a timestamp value as a local date string, or returns "" when it is empty,
        /// unparsable or a sentinel. Without Is2007 the value is a decimal FILETIME and is
        /// converted to local time. With Is2007 it is hex text that must give exactly 8 bytes, and
        /// it is read as a UTC FILETIME.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetTime(string DataSrc, bool Is2007)
        {
            string timeStr;
            try
            {
                if (!string.IsNullOrEmpty(DataSrc))
                {
                    if (!Is2007)
                    {
                        long tTime = Convert.ToInt64(DataSrc);
                        // long.MaxValue is treated as "no date" and gives "" instead of a
                        // formatted value.
                        if (!tTime.Equals(long.MaxValue))
                        {
                            timeStr = DateTime.FromFileTime(tTime).ToString();
                            return timeStr;
                        }
                    }
                    else
                    {
                        Byte[] temptimedata = TextParsing.HexToBytes(DataSrc);
                        // Hex text that does not give exactly 8 bytes cannot be a FILETIME and
                        // gives "".
                        if (temptimedata.Length == 8)
                        {
                            timeStr = DateTime.FromFileTimeUtc(BitConverter.ToInt64(temptimedata, 0)).ToString();
                            return timeStr;
                        }
                    }
                }
                timeStr = "";
            }
            catch
            {
                timeStr = "";
            }
            return timeStr;
        }
        /// <summary>
        /// Works like GetTime but also returns the date's year through Year. Year is reset to 0
        /// first, so every "" result leaves Year at 0, including the long.MaxValue sentinel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetYearTime(string DataSrc, bool Is2007, ref long Year)
        {
            try
            {
                Year = 0;
                if (!string.IsNullOrEmpty(DataSrc))
                {
                    if (!Is2007)
                    {
                        long tTime = Convert.ToInt64(DataSrc);
                        DateTime tempDate = DateTime.MaxValue;
                        if (!tTime.Equals(long.MaxValue))
                        {
                            tempDate = DateTime.FromFileTime(tTime);
                            Year = tempDate.Year;
                            return tempDate.ToString();
                        }
                    }
                    else
                    {
                        Byte[] temptimedata = TextParsing.HexToBytes(DataSrc);
                        if (temptimedata.Length == 8)
                        {
                            DateTime tempDate = DateTime.FromFileTimeUtc(BitConverter.ToInt64(temptimedata, 0));
                            Year = tempDate.Year;
                            return tempDate.ToString();
                        }
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Picks the message code page from charset indexes stored in szColumnValue. Each index
        /// points into CHARSETIndex, whose entries are code page numbers. It writes the form fields
        /// messageCodePage and messageCharsetName, and also headerCodePage and headerCharsetName.
        /// Any parse or encoding failure clears the pair being set and does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCharset(Hashtable szColumnValue, List<string> CHARSETIndex)
        {
            // The static charset index is tried first. The header index fills messageCodePage only when
            // that is still empty; otherwise the header index goes to the second pair
            // (headerCodePage/headerCharsetName).
            if (szColumnValue.ContainsKey("CHARSETINDEX_STATICS"))
            {
                try
                {
                    string szIndex = szColumnValue["CHARSETINDEX_STATICS"].ToString();
                    if (!string.IsNullOrEmpty(szIndex))
                    {
                        int Index = Convert.ToInt32(szIndex);
                        // An index past the end of the list leaves the previous value of
                        // messageCodePage in place, not an empty one.
                        if (CHARSETIndex.Count > Index)
                            messageCodePage = CHARSETIndex[Index].ToString();
                    }
                    // The stored value is a code page number, so only ASCII digit text is passed
                    // to GetEncoding. messageCharsetName receives its header name, such as "utf-8" for
                    // 65001.
                    if (! string.IsNullOrEmpty(messageCodePage) && IsAllDigits(messageCodePage))
                    {
                        // For example, "65001" gives UTF-8, and its HeaderName is stored as the
                        // charset name.
                        Encoding tEncoding = Encoding.GetEncoding(Convert.ToInt32(messageCodePage));
                        messageCharsetName = tEncoding.HeaderName;
                    }
                    else
                    {
                        messageCodePage = "";
                        messageCharsetName = "";
                    }
                }
                catch
                {
                    messageCodePage = "";
                    messageCharsetName = "";
                }
            }

            // The header index becomes the message code page only when the static index did not
            // set one. Because messageCodePage is a field, a value left from an earlier message
            // also counts as set and sends the header index to the second pair.
            if (string.IsNullOrEmpty(messageCodePage) && szColumnValue.ContainsKey("CHARSETINDEX_Header"))
            {
                try
                {
                    string szIndex = szColumnValue["CHARSETINDEX_Header"].ToString();
                    if (!string.IsNullOrEmpty(szIndex))
                    {
                        int Index = Convert.ToInt32(szIndex);
                        // As with the static index, an out-of-range index keeps the earlier
                        // messageCodePage, which can still be non-empty and is checked below.
                        if (CHARSETIndex.Count > Index)
                            messageCodePage = CHARSETIndex[Index].ToString();
                    }
                    if (!string.IsNullOrEmpty(messageCodePage) && IsAllDigits(messageCodePage))
                    {
                        Encoding tEncoding = Encoding.GetEncoding(Convert.ToInt32(messageCodePage));
                        messageCharsetName = tEncoding.HeaderName;
                    }
                    else
                    {
                        messageCodePage = "";
                        messageCharsetName = "";
                    }
                }
                catch
                {
                    messageCodePage = "";
                    messageCharsetName = "";
                }
            }
            else if (!string.IsNullOrEmpty(messageCodePage) && szColumnValue.ContainsKey("CHARSETINDEX_Header"))
            {
                try
                {
                    string szIndex = szColumnValue["CHARSETINDEX_Header"].ToString();
                    if (!string.IsNullOrEmpty(szIndex))
                    {
                        int Index = Convert.ToInt32(szIndex);
                        if (CHARSETIndex.Count > Index)
                            headerCodePage = CHARSETIndex[Index].ToString();
                    }
                    if (!string.IsNullOrEmpty(headerCodePage) && IsAllDigits(headerCodePage))
                    {
                        Encoding tEncoding = Encoding.GetEncoding(Convert.ToInt32(headerCodePage));
                        headerCharsetName = tEncoding.HeaderName;
                    }
                    else
                    {
                        headerCodePage = "";
                        headerCharsetName = "";
                    }
                }
                catch
                {
                    headerCodePage = "";
                    headerCharsetName = "";
                }
            }
        }
        /// <summary>
        /// Writes strSource to strfile in the encoding that GetEncodingByName gives for
        /// messageCodePage. The file is overwritten, and errors are ignored. Unlike Output_Str, it
        /// does not clean the text or look at forcedEncodingName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSelPrintText(string strfile, string strSource)
        {
            try
            {
                Encoding tEncoding = GetEncodingByName(messageCodePage);
                StreamWriter sw = new StreamWriter(strfile, false, tEncoding);
                sw.Write(strSource);
                sw.Close();
                sw.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Cleans Source for writing into strSource and always returns true. It drops a single
        /// leading space or NUL, then a leading '&gt;'. It then runs ReplaceText with "&gt;" and
        /// "", and appends a space after a trailing "-sent:". Empty input throws on the first
        /// index, so strSource becomes "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ConvetStrToWrite(string Source, ref string strSource)
        {

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Source);
                strSource = sb.ToString();
                // Both leading-character checks look at the original first character in sb, so at
                // most one of the two removals can apply.
                if (sb[0] == ' ')
                    strSource = strSource.Remove(0, 1);
                if (sb[0] == 0)
                {
                    // remove wrong escape character at the beginning of the string
                    strSource = strSource.Remove(0, 1);
                }
                // This check reads the already trimmed text. For example, " >a" loses the space
                // and then the '>' to give "a".
                if (strSource.Substring(0, 1) == ">")
                {
                    // remove incorrect  ">" string from the beginning
                    strSource = strSource.Remove(0, 1);
                }
                
                strSource = ReplaceText(new StringBuilder(strSource, strSource.Length * 2), ">", "");
                 
                string lastSixChar = string.Empty;
                if (strSource.Length >=6)
                {
                    lastSixChar = strSource.Substring(strSource.Length - 6);
                    // The match ignores case. For example, "Cc-Sent:" becomes "Cc-Sent: ", with
                    // the space after the colon.
                    if (lastSixChar.ToLower() == "-sent:")
                        strSource = strSource + " ";
                }
            }
            catch
            {
                strSource = string.Empty;
            }
            return true;
        }
        /// <summary>
        /// Creates or truncates strfile and writes the text in encoding Char. It returns true on
        /// success. On failure it closes whatever was opened and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WriteToFile(string strfile, string strWriteToFile, Encoding Char)
        {
            StreamWriter sr = null;
            FileStream stream = null;
            try
            {
                // FileShare.ReadWrite lets other handles read or write the file while it is being
                // written.
                stream = new FileStream(strfile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                if (stream != null)
                {
                    sr = new StreamWriter(stream, Char);
                    if (sr != null)
                    {
                        sr.Write(strWriteToFile);
                        sr.Close();
                        sr.Dispose();
                    }
                    stream.Close();
                    stream.Dispose();
                }
                return true;
            }
            catch
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                return false;
            }
        }
        /// <summary>
        /// Prepares the target directory and deletes any old file. It then cleans Source with
        /// ConvetStrToWrite and writes it with the chosen encoding. The return value is
        /// ConvetStrToWrite's result on success, or false when creating or writing the file throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Output_Str(string strfile, string Source)
        {
            StreamWriter sr = null;
            try
            {
                // The directory is taken from PickupFilePath for strfile, and a failure to create
                // it is ignored. The write below then throws, and the method returns false.
                string strTemPath = PickupFilePath(strfile);
                try
                {
                    if (!Directory.Exists(strTemPath))
                    {
                        Directory.CreateDirectory(strTemPath);
                    }
                }
                catch
                {

                }
                // The old file is removed first, and a failed delete is ignored. Opening the
                // writer with append set to false overwrites the file anyway.
                IO_FileDelete(strfile);
                string strSource = string.Empty;
                bool bFag = ConvetStrToWrite(Source, ref strSource);
                Encoding tWriteEncoding;
                // The encoding saved in forcedEncodingName takes priority over the charset from the
                // message.
                if (!string.IsNullOrEmpty(forcedEncodingName))
                {
                    tWriteEncoding = GetEncodingByName(forcedEncodingName);
                }
                else
                {
                    tWriteEncoding = GetEncodingByName(messageCodePage);
                }
                sr = new StreamWriter(strfile, false, tWriteEncoding);
                if (sr != null)
                {
                    sr.Write(strSource);
                    sr.Close();
                    sr.Dispose();
                }
                return bFag;
            }
            catch
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
                return false;
            }
        }
        /// <summary>
        /// Deletes strFilePath if it exists. A null or empty path and any IO error are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void IO_FileDelete(string strFilePath)
        {
            try
            {
                if (!string.IsNullOrEmpty(strFilePath) && File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Moves strOldFile to strNewFile and deletes an existing target first, because File.Move
        /// throws when the destination exists. It returns true even when the source file is
        /// missing. It returns false only when the delete-then-move path throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IO_FileRename(string strOldFile, string strNewFile)
        {
            try
            {
                if (!string.IsNullOrEmpty(strOldFile) && !string.IsNullOrEmpty(strNewFile))
                {
                    if (File.Exists(strNewFile))
                    {
                        IO_FileDelete(strNewFile);
                    }
                    if (File.Exists(strOldFile))
                    {
                        File.Move(strOldFile, strNewFile);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
#endregion

    }
}
