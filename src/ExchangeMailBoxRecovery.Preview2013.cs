/*
 * Reads message rows from an ESENT mailbox database and turns them into message bodies and saved
 * attachment files. Each reader opens the target table read-only in the shared jetSessionId and
 * jetDatabaseId, sets a named index, builds a key, seeks, and then evaluates column-reader
 * delegates prepared by BuildColumnReaders. ReadMessageBody drives the body path:
 * ReadMessageColumns fills exMessage.coulmnArrayList, and the Body, PR_INTERNET_CPID and BODYCLASS
 * entries then decide how the BODYCLASS text is decoded, decompressed or converted before it is
 * stored in exMessage.MessageBody. ReadAttachment reads a name and then raw content, both keyed by
 * a Base64 message id, and writes the content under EDBTempPath. Exceptions are mostly caught
 * locally, so a failure leaves the target object partly filled instead of reaching the caller.
 */
namespace ExchangeMailBoxRecovery
{
    using Microsoft.Isam.Esent.Interop;
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using MarkupConverter;
    using System.Management;
    using Aspose.Email;
    using href.Utils;

    public partial class ExchangeMailBoxRecovery : System.Windows.Forms.Form
    {
        /// <summary>
        /// Positions on the first row whose key is at least pagenumber, reads every selected
        /// column, and stores them as name/value pairs in exMessage.coulmnArrayList. If any step
        /// throws, the exception is swallowed and coulmnArrayList keeps whatever value it had
        /// before.
        /// </summary>
        private void ReadMessageColumns(JET_SESID session, JET_DBID dbId, string TargetTableName, List<Func<JET_SESID, JET_TABLEID, string>> selectColumns, long pagenumber, string tablename, ExMailHeaderClass exMessage)
        {
            // Joins the column values into one string and splits them again on the same separator,
            // so the pieces line up with the order of selectColumns.
            string constColumnSeperators = "|||";
            int pageNumber = (int)pagenumber;
            string output = string.Empty;
            try
            {
                using (var t = new Table(session, dbId, TargetTableName, OpenTableGrbit.ReadOnly))
                {
                    // The index is chosen from the table name without regard to case, so a name
                    // such as "MailEmailClass" uses INDEXOnMessageID.
                    if (TargetTableName.ToLower().Contains("emailclass"))
                    {
                        Api.JetSetCurrentIndex(session, t, "INDEXOnMessageID");
                    }
                    else
                    {
                        Api.JetSetCurrentIndex(session, t, "INDEXMSID");
                    }
                    // The key is built from the int form of the page number, so the key value must
                    // fit the index's integer key column.
                    Api.MakeKey(session, t, pageNumber, MakeKeyGrbit.NewKey);

                    // SeekGE lands on the exact key if it exists, otherwise on the next higher
                    // one. If no row qualifies, the seek throws and the outer catch leaves
                    // exMessage untouched.
                    Api.JetSeek(session, t, SeekGrbit.SeekGE);
                    // The column readers run lazily, when JoinValues enumerates them, so they
                    // must be enumerated while the table is still open inside this using block.
                    var columns = selectColumns.Select(selectColumnFunc => selectColumnFunc(session, t));
                    try
                    {

                        output = JoinValues(
                                    columns,
                                    constColumnSeperators);

                        // The split list is indexed by position, so its order has to match the
                        // order in which selectColumns was built.
                        var list = SplitOnSeparator(output, constColumnSeperators, false);
                        var coulmnArrayList = new List<HashGeyTable>();

                        // Each entry of the tableColumn field maps a column name to a position in
                        // the split list. An Index past the end of the list throws, and then
                        // nothing is assigned to exMessage.
                        foreach (var c in tableColumn)
                        {

                            HashGeyTable kp = new HashGeyTable();
                            kp.key = c.ColumnName;
                            kp.value = list[c.Index];
                            coulmnArrayList.Add(kp);
                        }

                        // The whole list is replaced at once, only after every pair has been
                        // built.
                        exMessage.coulmnArrayList = coulmnArrayList;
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

        /// <summary>
        /// Only the first encoding reported by the detector is considered, and only the first two
        /// letters of its header name are compared against "cs". The code pages x-cp-20001 and
        /// x-cp-placeholder held in messageCharsetName always skip byte decoding.
        /// </summary>
        private static bool NeedsByteDecoding(string value)
        {
            // Decides from the first encoding that EncodingTools detects. The result is true when
            // that encoding's header name starts with "cs" (any case), or when the name contains
            // "koi8-r" and the text holds a Cyrillic character. For example, "utf-8" gives the
            // prefix "ut" and returns false, while "koi8-r" with the text "Привет" returns true.
            string enc_Type_name = "";
            if (!String.IsNullOrEmpty(messageCharsetName))
            {

                if ((messageCharsetName.ToLower() == "x-cp-20001") || (messageCharsetName.ToLower() == "x-cp-placeholder"))
                {
                    return false;
                }
            }

            // If the detector returns no encodings, enc_Type_name stays empty, no prefix is taken,
            // and the method returns false.
            Encoding[] possibleEncodings = EncodingTools.DetectOutgoingEncodings(value, EncodingTools.AllEncodings, true);
            foreach (var item in possibleEncodings)
            {
                enc_Type_name = item.HeaderName;
                break;
            }

            String encodingName = "";

            // Names shorter than two characters leave encodingName empty, so only the koi8-r test
            // can still make the result true.
            if (enc_Type_name.Length >= 2)
            {
                encodingName = enc_Type_name.Substring(0, 2);
            }

            // Only this branch consults the text itself. For a koi8-r name without Cyrillic
            // characters, the "cs" prefix test alone decides.
            if (enc_Type_name.ToLower().Contains("koi8-r"))
            {
                return (HasCyrillic(value) || (encodingName.ToLower().Contains("cs")));
            }
            else
            {
                // Here the name does not contain koi8-r, so only the "cs" prefix can make the
                // result true.
                return (enc_Type_name.ToLower().Contains("koi8-r") || encodingName.ToLower().Contains("cs"));
            }
        }

        /// <summary>
        /// Matches only the basic Russian letters А to я (U+0410 to U+044F) plus ё and Ё. The
        /// Ukrainian і (U+0456) is therefore not matched, although HasCyrillic would match it.
        /// </summary>
        private static bool ContainsCyrillicLetters(string text)
        {
            return text.Any(c => (c >= 0x0410 && c <= 0x044F) || c == 0x0451 || c == 0x0401);
        }

        /// <summary>
        /// CyrillicCheck
        /// </summary>
        private static bool HasCyrillic(string value)
        {
            // \p{IsCyrillic} is the whole Unicode Cyrillic block, U+0400 to U+04FF.
            Regex regex = new Regex(@"\p{IsCyrillic}");
            return regex.IsMatch(value);
        }

        /// <summary>
        /// check if text needs UTF-8 decoding
        /// </summary>
        private void DecodeText(string originalText, ref string text, bool trimnull)
        {
            try
            {
                // When decoding is not needed the text is copied through unchanged. If anything
                // throws, text keeps the value the caller passed in.
                if (!NeedsByteDecoding(originalText))
                {
                    text = originalText;
                }
                else
                {
                    // Each UTF-8 byte becomes one char with the same numeric value. For example,
                    // "é" encodes to bytes C3 A9 and comes out as the two chars "Ã©".
                    byte[] data = Encoding.UTF8.GetBytes(originalText);
                    // This is only a starting capacity and the builder can still grow. For a
                    // 20-char input: 20 + 2 + 1 = 23.
                    int len = originalText.Length + Convert.ToInt32(originalText.Length * 0.10) + 1;
                    StringBuilder hash = new StringBuilder(len); // [string length + 10 percent for overhead + NULL char]
                    foreach (byte item in data)
                    {
                        char aChar = (char)item;
                        int charValue = System.Convert.ToInt32(aChar);
                        // With trimnull set, zero bytes are dropped, so embedded NUL padding
                        // disappears from the result.
                        if (trimnull)
                        {
                            if (charValue != 0)
                            {
                                hash.Append(aChar);
                            }
                        }
                        else
                            hash.Append(aChar);
                    }

                    // Trim also removes leading and trailing whitespace produced by the byte
                    // mapping.
                    text = hash.ToString().Trim();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Fills exMessage.MessageBody from the row identified by scode in the table named by side.
        /// The returned string is always empty, so callers get the body only through exMessage.
        /// </summary>
        private string ReadMessageBody(string side, string scode, string symber, ExMailHeaderClass exMessage)
        {
            string processResult = "";
            ExMailBodyClass exBody = new ExMailBodyClass();
            try
            {
                Int64 pageNumber = 0;
                try
                {
                    // A non-numeric scode is ignored and the seek then uses key 0.
                    pageNumber = Convert.ToInt64(scode);
                }
                catch
                {

                }
                // The column list comes from the 2013 layout for the table named by symber.
                // BuildColumnReaders turns it into delegates, and the pcid and columnsDict it
                // fills are not used further here.
                string[] _columns = GetTableColumns(2013, symber, "");
                List<Func<JET_SESID, JET_TABLEID, string>> selectColumns = new List<Func<JET_SESID, JET_TABLEID, string>>();
                var session6 = jetSessionId;
                object pcid = null;
                Hashtable columnsDict = new Hashtable();
                BuildColumnReaders(session6, jetDatabaseId, side, _columns, ref selectColumns, ref pcid, ref columnsDict, false);

                try
                {
                    ReadMessageColumns(session6, jetDatabaseId, side, selectColumns, pageNumber, symber, exMessage);
                    // Only the mailemailclass table (any case) goes through body decoding. For
                    // other tables the columns are read and then left as they are.
                    if ((exMessage.coulmnArrayList != null) && (symber.ToLower() == "mailemailclass"))
                    {
                        string body = "";
                        string categoryValue = "";
                        string bodyClassValue = "";
                        List<HashGeyTable> lst = exMessage.coulmnArrayList;
                        // If a key occurs more than once, its last value wins. PR_INTERNET_CPID is
                        // also copied to exMessage.CodePageValue, which ReadAttachment later uses
                        // when saving files.
                        foreach (var item in lst)
                        {
                            if (item.key == "Body")
                            {
                                body = item.value;
                            }
                            if (item.key == "PR_INTERNET_CPID")
                            {
                                categoryValue = item.value;
                                exMessage.CodePageValue = categoryValue;
                            }
                            if (item.key == "BODYCLASS")
                            {
                                bodyClassValue = item.value;
                            }
                        }
                        {
                            string hashText = string.Empty;
                            // hashText starts empty, so if DecodeText throws, the body becomes an
                            // empty string instead of the raw value.
                            DecodeText(bodyClassValue, ref hashText, true); // remove null chars
                            bodyClassValue = hashText;
                            hashText = string.Empty;
                        }
                        {
                            // Base64 content is decoded to bytes first. Text without the "<"
                            // character is taken as UTF-8, and markup is decoded with the code
                            // page named by PR_INTERNET_CPID.
                            if (IsBase64String(bodyClassValue))
                            {
                                byte[] bodyArray = Convert.FromBase64String(bodyClassValue);
                                if (bodyArray != null)
                                {
                                    var unicodebodydecoded = Encoding.UTF8.GetString(bodyArray);
                                    if (!unicodebodydecoded.Contains("<"))
                                    {
                                        bodyClassValue = unicodebodydecoded;
                                    }
                                    else
                                    {
                                        bodyClassValue = GetEncodingByName(categoryValue).GetString(bodyArray);
                                    }
                                }
                                else
                                {
                                    bodyClassValue = "";
                                }

                                // The value of the Body column picks the handling:
                                // PR_RTF_COMPRESSED keeps the decoded text as it is, PR_RTF_CO
                                // strips CRLFs, and any other value goes through the
                                // compressed-RTF test below.
                                if (body == "PR_RTF_COMPRESSED")
                                {
                                    var exMailBodyCL = new ExMailBodyClass();
                                    exMailBodyCL.MessageBody = bodyClassValue;
                                    exMailBodyCL.MessageType = "MailRTFText";
                                    exMessage.MessageBody = exMailBodyCL;
                                }
                                else if (body == "PR_RTF_CO")
                                {
                                    // Removes every CRLF pair from the body before storing it as
                                    // MailRTF.
                                    bodyClassValue = ReplaceText(new StringBuilder(bodyClassValue, (bodyClassValue.Length * 2)), "\r\n", "");
                                    var exMailBodyCL = new ExMailBodyClass();
                                    exMailBodyCL.MessageBody = bodyClassValue;
                                    exMailBodyCL.MessageType = "MailRTF";
                                    exMessage.MessageBody = exMailBodyCL;
                                }
                                else
                                {
                                    // The first ten characters without CRLFs are tested. If the
                                    // stripped text is shorter than ten characters, the whole
                                    // unstripped body is tested instead.
                                    var valueCompare2 = ReplaceText(new StringBuilder(bodyClassValue, (bodyClassValue.Length * 2)), "\r\n", "");

                                    string comValue = "";
                                    if (valueCompare2.Length >= 10)
                                        comValue = valueCompare2.Substring(0, 10);
                                    else
                                        comValue = bodyClassValue;


                                    // When 789c appears among those leading characters, the raw
                                    // decoded bytes, not the text, are passed to the decompressor.
                                    if ((comValue.ToLower().Contains("789c")))
                                    {
                                        // Decompressed RTF has its CRLFs removed and is then
                                        // converted to HTML. If decompression fails, the empty
                                        // string is converted instead.
                                        bodyClassValue = DecompressRtf(bodyArray, GrkhSNaZbx, workTempPath);
                                        bodyClassValue = ReplaceText(new StringBuilder(bodyClassValue, (bodyClassValue.Length * 2)), "\r\n", "");
                                        bodyClassValue = RtfToHtml(bodyClassValue);
                                    }


                                    // Every body in this branch, converted or not, passes through
                                    // CleanBody in MailHTML mode and is labelled MailRTFText.
                                    bodyClassValue = CleanBody(bodyClassValue, "MailHTML");
                                    var exMailBodyCL = new ExMailBodyClass();
                                    exMailBodyCL.MessageBody = bodyClassValue;
                                    exMailBodyCL.MessageType = "MailRTFText";
                                    exMessage.MessageBody = exMailBodyCL;

                                }
                            }
                            else
                            {
                                // Non-Base64 bodies are cleaned first and have CRLFs removed
                                // afterwards, the reverse of the PR_RTF_CO order.
                                bodyClassValue = CleanBody(bodyClassValue, "MailHTML");
                                bodyClassValue = ReplaceText(new StringBuilder(bodyClassValue, (bodyClassValue.Length * 2)), "\r\n", "");

                                var exMailBodyCL = new ExMailBodyClass();
                                exMailBodyCL.MessageBody = bodyClassValue;
                                exMailBodyCL.MessageType = "MailRTF";
                                exMessage.MessageBody = exMailBodyCL;
                            }
                        }

                    }
                }
                catch (Exception ex)
                {

                }

            }
            catch (Exception ex)
            {

            }
            return processResult;
        }

        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian, so {0x41, 0x00} gives "A". A null array gives
        /// null.
        /// </summary>
        private string GetUnicodeString(byte[] bytes)
        {
            if (bytes == null) return null;
            return Encoding.Unicode.GetString(bytes);
        }

        /// <summary>
        /// Runs the Lzfu decompressor over the raw bytes. If it throws, the empty string is
        /// returned.
        /// </summary>
        private string DecompressRtf(byte[] InputData, string calendarHashModulo, string saltHash)
        {
            string decompressData = "";
            var uniqeID = Guid.NewGuid().ToString();
            try
            {
                Lzfu deComp;
                try
                {
                    deComp = new Lzfu();


                    decompressData = deComp.Lzfu_decomress(InputData);
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {

            }

            return decompressData;
        }

        /// <summary>
        /// RtfToHtml
        /// </summary>
        private string RtfToHtml(string inputText)
        {
            MethodInvoker tempMethod;

            string outPut = "";
            try
            {
                MarkupConverter1 mc = new MarkupConverter1();
                // The converter runs on the thread that owns messageBrowser. Invoke is synchronous, so
                // outPut is set before this method returns.
                if (messageBrowser.InvokeRequired == true)
                {
                    messageBrowser.Invoke(tempMethod = delegate
                    {
                        outPut = mc.ConvertRtfToHtml(inputText);
                    });
                }
                else
                {
                    outPut = mc.ConvertRtfToHtml(inputText);
                }

            }
            catch (Exception ex)
            {
                // A conversion error is shown to the user in a message box, and the empty string
                // is returned.
                MessageBox.Show(ex.Message, irGhu0naow.pd_title);
            }
            return outPut;
        }

        /// <summary>
        /// Read Attachment 
        /// </summary>
        private ExMessageAttachment ReadAttachment(string side, string tableName, ExMailHeaderClass exMessage)
        {

            // The attachment object is returned even on failure, with FileName or FilePath
            // possibly left null.
            ExMessageAttachment exMessageAttach = new ExMessageAttachment();
            try
            {
                List<Func<JET_SESID, JET_TABLEID, string>> selectColumns = new List<Func<JET_SESID, JET_TABLEID, string>>();
                var session6 = jetSessionId;
                object pcid = null;
                Hashtable columnsDict = new Hashtable();
                // The same selectColumns list and pcid are passed here and again for the content
                // columns, so the content read depends on what the second BuildColumnReaders call
                // leaves in pcid.
                BuildColumnReaders(session6, jetDatabaseId, side, attachmentNameColumns, ref selectColumns, ref pcid, ref columnsDict, false);

                try
                {
                    // tableName must be Base64. If it is not, the decode throws before any table
                    // is opened, and FileName stays null.
                    exMessageAttach.FileName = ReadAttachmentName(
                                session6,
                                jetDatabaseId,
                                side,
                                tableName,
                                selectColumns,
                                exMessage);
                }
                catch
                {

                }
                try
                {
                    BuildColumnReaders(session6, jetDatabaseId, side, attachmentContentColumns, ref selectColumns, ref pcid, ref columnsDict, false);
                    // Raw content comes from the single column held in pcid, not from the
                    // selectColumns delegates.
                    byte[] attachReadBufferTest = ReadColumnBytes(session6, jetDatabaseId, side, tableName, selectColumns, ref pcid);
                    // Only the last path segment of the stored name is used, so a name such as
                    // "C:\docs\a.txt" saves as "a.txt".
                    var tempFileName = GetAttachmentFileName(exMessageAttach.FileName);
                    // Each message gets its own Attachs folder, named with exMessage.szNo, under
                    // EDBTempPath.
                    var storagePath = EDBTempPath + "\\" + "Attachs" + exMessage.szNo + "\\";
                    try
                    {
                        Directory.CreateDirectory(storagePath);
                    }
                    catch
                    {
                        // If the folder cannot be created, the file goes directly into
                        // EDBTempPath.
                        storagePath = EDBTempPath + "\\";
                    }
                    // A null file name adds nothing, so the path then points at the folder itself.
                    storagePath += tempFileName;
                    try
                    {
                        SaveAttachment(storagePath, attachReadBufferTest, exMessage.CodePageValue);
                    }
                    catch
                    {
                    }
                    // FilePath is set even when SaveAttachment failed, so the path may not exist.
                    exMessageAttach.FilePath = storagePath;
                }
                catch
                {
                }
            }
            catch
            {
            }
            return exMessageAttach;
        }

        /// <summary>
        /// Last path segment of an attachment name
        /// </summary>
        private static string GetAttachmentFileName(string name)
        {
            // Null or empty names are returned unchanged.
            if (string.IsNullOrEmpty(name))
                return name;
            int index = name.LastIndexOfAny(new[] { '\\', '/' });
            // A name that ends in a separator, such as "dir\", yields an empty string.
            return index >= 0 ? name.Substring(index + 1) : name;
        }

        /// <summary>
        /// Get Attachment Name
        /// </summary>
        private string ReadAttachmentName(JET_SESID session, JET_DBID dbId, string TargetTableName, string tablename, List<Func<JET_SESID, JET_TABLEID, string>> selectColumns, ExMailHeaderClass exMessage)
        {
            string constColumnSeperators = "|||";
            string result = "";
            // Decoding happens outside the try block, so invalid Base64 throws to the caller.
            byte[] keybyte = Convert.FromBase64String(tablename);
            try
            {
                using (var t = new Table(session, dbId, TargetTableName, OpenTableGrbit.ReadOnly))
                {
                    Api.JetSetCurrentIndex(session, t, "INDEXOnMessageId");

                    Api.MakeKey(session, t, keybyte, MakeKeyGrbit.NewKey);

                    // SeekEQ requires an exact key match. If there is none, the seek throws and
                    // the result stays empty.
                    Api.JetSeek(session, t, SeekGrbit.SeekEQ);
                    var columns = selectColumns.Select(selectColumnFunc => selectColumnFunc(session, t));
                    try
                    {
                        // The name is the joined string of every name column, with "|||" between
                        // values when there is more than one.
                        result = JoinValues(columns,
                                        constColumnSeperators);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Read column data
        /// </summary>
        private byte[] ReadColumnBytes(JET_SESID session, JET_DBID dbId, string TargetTableName, string tablename, List<Func<JET_SESID, JET_TABLEID, string>> selectColumns, ref object pcid)
        {
            // Invalid Base64 throws here, outside the try block, to the caller.
            byte[] keybyte = Convert.FromBase64String(tablename);
            try
            {
                using (var t = new Table(session, dbId, TargetTableName, OpenTableGrbit.ReadOnly))
                {
                    Api.JetSetCurrentIndex(session, t, "INDEXOnMessageId");

                    Api.MakeKey(session, t, keybyte, MakeKeyGrbit.NewKey);

                    // The row must match the key exactly. A failed seek throws and null is
                    // returned.
                    Api.JetSeek(session, t, SeekGrbit.SeekEQ);
                    var columns = selectColumns.Select(selectColumnFunc => selectColumnFunc(session, t));

                    try
                    {
                        // pcid must hold a JET_COLUMNID set by BuildColumnReaders. A null or
                        // other type throws and falls into the null result.
                        JET_COLUMNID jetClumnId = (JET_COLUMNID)pcid;
                        return Api.RetrieveColumn(session, t, jetClumnId);
                    }
                    catch
                    {
                        // On failure null is returned, so no content is saved for the attachment.
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get Email Category
        /// </summary>
        private string GetEmailCategory(string TargetTableName, string value)
        {
            string emailCategory = "";
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Only the first 16 Base64 characters are used as the key, and they decode to
                    // 12 bytes. Shorter values must still have a length that is a multiple of 4,
                    // or decoding throws and the result is empty.
                    if (value.Length > 16)
                        value = value.Substring(0, 16);

                    // The decoded bytes become the seek key used by ReadColumnValue on the same
                    // table.
                    byte[] data = Convert.FromBase64String(value);

                    string[] _columns = new string[] { "PrimaryCid", "PidMailAttNumber" };
                    List<Func<JET_SESID, JET_TABLEID, string>> selectColumns = new List<Func<JET_SESID, JET_TABLEID, string>>();
                    var session2 = jetSessionId;
                    object pcid = null;
                    Hashtable columnsDict = new Hashtable();
                    BuildColumnReaders(session2, jetDatabaseId, TargetTableName, _columns, ref selectColumns, ref pcid, ref columnsDict, false);

                    try
                    {
                        // When no column readers could be built, the lookup is skipped and the
                        // empty string is returned.
                        if (selectColumns.Count > 0)
                        {
                            emailCategory = ReadColumnValue(
                                            session2,
                                            jetDatabaseId,
                                            TargetTableName,
                                            selectColumns,
                                            data);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return emailCategory;
        }
    }
}
