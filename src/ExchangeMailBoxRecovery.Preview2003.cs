/*
 * Reads one record, found by a bookmark, from an ESENT table and turns its property columns into
 * message data for the caller. The columns listed for the object type become reader delegates. The
 * record is read into one joined string and split back into a list, and a key-to-index map ties
 * each list entry to its property. The object type then selects one of five branches. One builds a
 * message body on EX, one stores a single cleaned text, and three copy values into
 * htAllMailsRecords under fixed keys, often trying alternative source columns in order; two of
 * those also turn digit-only time values into text. The session and database fields must be open
 * before the call, no exception leaves the method, and it returns whatever Content holds when it
 * finishes or fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        #region " M E T H O D S "
        /// <summary>
        /// NoInlining stops the JIT from merging this method into its callers, so it always runs as
        /// its own call and shows as its own stack frame. bookmark picks the record, strTemp1 names
        /// the table for the column helpers, and object_type picks the branch. htAllMailsRecords
        /// collects named values and EX receives a body. PR_CLIENT_SUBMIT_TIME and
        /// PR_MESSAGE_RCVD_TIME are read only in the fourth branch, as fallback times.
        /// secondaryValue is written only in the first branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReadObjectProperties(byte[] bookmark, ref string secondaryValue, string object_type, ref Hashtable htAllMailsRecords, string strTemp1, bool IsProperty8001021_ResolvedReceivedUsr, string PR_CLIENT_SUBMIT_TIME, string PR_MESSAGE_RCVD_TIME, ExMailHeaderClass EX)
        {
            // Content is both the working text and the return value. It starts empty, so a failure
            // before the record is read returns an empty string rather than null.
            string Content = "";
            // secondaryValue is cleared on entry, so the caller sees an empty string unless the
            // first branch finds its column; a value left in the caller's variable never survives
            // the call.
            secondaryValue = "";
            // In the first branch these locals hold index text taken from htPRRecordNumber. In the
            // fourth branch most are reused to hold the first non-empty result of a fallback
            // chain, or a time string read back from htAllMailsRecords.
            string value8001047 = "";
            string value8001005 = "";
            string value8001006 = "";
            string value8001021 = "";
            string value80001005 = "";
            string value7301F = string.Empty;
            string value73038 = string.Empty;
            string value8000E = string.Empty;
            // result is assigned on both the normal path and the catch path, so the single return
            // at the end always has a value.
            string result;
            try
            {
                // Gets the names of the property columns for this object type. The same array goes
                // to BuildColumnReaders, so its order fixes the order of the joined values read
                // below.
                string[] pPropertyColumns = GetTableColumns(2003, object_type, "");
                // Each delegate reads one column for a given session and table and returns it as
                // text. BuildColumnReaders adds them and ReadColumnValue calls them in list order.
                List<Func<JET_SESID, JET_TABLEID, string>> columnReaders = new List<Func<JET_SESID, JET_TABLEID, string>>();
                // The session comes from the shared jetSessionId field, and jetDatabaseId is also
                // a shared field. Both must already be open when this method runs; the method only
                // uses them.
                JET_SESID sesid = jetSessionId;
                object listPropertyRecordNumber = null;
                // Starts empty for every call. Entries left over from another record can never
                // change which index a property resolves to.
                Hashtable htPRRecordNumber = new Hashtable();
                // BuildColumnReaders fills htPRRecordNumber with the index of each property
                // column. ReadColumnValue then joins those columns into one string that
                // SplitOnSeparator breaks back apart. The indexes in the map therefore assume the same
                // column order in both steps.
                BuildColumnReaders(sesid, jetDatabaseId, strTemp1, pPropertyColumns, ref columnReaders, ref listPropertyRecordNumber, ref htPRRecordNumber, false);
                // Reads the record that bookmark points at through the readers built above. If the
                // bookmark or table cannot be read and the call throws, control goes to the catch
                // and the method returns an empty Content.
                Content = ReadColumnValue(sesid, jetDatabaseId, strTemp1, columnReaders, bookmark);
                List<string> values = new List<string>();
                // Splits the joined text on the separator from EncodedStrings.Get(207644). The
                // index of each entry matches the position that htPRRecordNumber holds for its
                // column, which is how the lookups below find a property's value.
                values = SplitOnSeparator(Content, EncodedStrings.Get(207644), false);
                // Both sides are lowered before comparing, so object_type matches its branch in
                // any letter case. The branches form an else-if chain: the first match wins. When
                // nothing matches, no branch runs, htAllMailsRecords and EX stay as they are, and
                // the joined text is returned.
                if (object_type.ToLower() == EncodedStrings.Get(208040).ToLower())
                {
                    // Only this branch re-maps property keys to value indexes before lookup. The
                    // other branches rely on the map as BuildColumnReaders left it.
                    DecodeColumnValues(htPRRecordNumber, values);
                    // isUnicode picks how the bytes of the third body source are turned into text.
                    // It is set only inside that block.
                    bool isUnicode = false;
                    // This lookup only records the index text. That index is used later in the
                    // third body block, where it decides whether the bytes go through
                    // ReadStreamFileContent.
                    if (htPRRecordNumber[EncodedStrings.Get(208130)] != null)
                    {
                        value8001047 = htPRRecordNumber[EncodedStrings.Get(208130)].ToString();
                    }
                    // First body source. Its index text is converted with Convert.ToInt32 and used
                    // on values. Text that is not a number, or an index past the end of the list,
                    // throws. The catch then returns Content, which at that point holds the joined
                    // record text.
                    if (htPRRecordNumber[EncodedStrings.Get(208060)] != null)
                    {
                        value8001005 = htPRRecordNumber[EncodedStrings.Get(208060)].ToString();
                        Content = values[Convert.ToInt32(value8001005)];
                        // An empty column leaves EX.MessageBody untouched, so a later source or
                        // the fallback at the end of the branch can still fill it.
                        if (!string.IsNullOrEmpty(Content))
                        {
                            string content = string.Empty;
                            // DecodeText writes its result into the ref argument. content is
                            // cleared right after each use so that text from one source never
                            // carries into the next.
                            DecodeText(Content, ref content, true);
                            Content = content;
                            content = string.Empty;
                            // The decoded text is treated as hex and turned into bytes.
                            // DecompressRtf then expands those bytes using the shared GrkhSNaZbx
                            // and workTempPath fields.
                            byte[] plain_text = TextParsing.HexToBytes(Content);
                            Content = DecompressRtf(plain_text, GrkhSNaZbx, workTempPath);
                            // Removes every occurrence of the marker from
                            // EncodedStrings.Get(206136). The StringBuilder starts with room for
                            // twice the text length. That size is only an initial capacity and
                            // does not limit the result.
                            Content = ReplaceText(new StringBuilder(Content, Content.Length * 2), EncodedStrings.Get(206136), "");
                            // The cleaned RTF text is converted to HTML, and that HTML becomes the
                            // body stored on EX.
                            Content = RtfToHtml(Content);
                            ExMailBodyClass body = new ExMailBodyClass();
                            body.MessageBody = Content;
                            body.MessageType = EncodedStrings.Get(208168);
                            // The body is stored right away. A later source in this branch that
                            // also has text replaces it, so among the three sources the last one
                            // present and non-empty wins.
                            EX.MessageBody = body;
                        }
                    }
                    // Second body source. Its text goes through DecodeText twice: once before the
                    // hex conversion, and again on the UTF-8 string rebuilt from the bytes. Each
                    // pass fills content, which is cleared between them.
                    if (htPRRecordNumber[EncodedStrings.Get(208074)] != null)
                    {
                        value8001006 = htPRRecordNumber[EncodedStrings.Get(208074)].ToString();
                        Content = values[Convert.ToInt32(value8001006)];
                        if (!string.IsNullOrEmpty(Content))
                        {
                            string content = string.Empty;
                            DecodeText(Content, ref content, true);
                            Content = content;
                            content = string.Empty;
                            byte[] plain_text = TextParsing.HexToBytes(Content);
                            // The bytes are read as UTF-8. Byte sequences that are not valid UTF-8
                            // become replacement characters rather than throwing, so a damaged
                            // column still gives some text.
                            string decodedText = System.Text.Encoding.UTF8.GetString(plain_text);
                            DecodeText(decodedText, ref content, true);
                            Content = content;
                            ExMailBodyClass body = new ExMailBodyClass();
                            body.MessageBody = Content;
                            body.MessageType = EncodedStrings.Get(208168);
                            // Uses the same MessageType as the first source. A record holding both
                            // sources ends up with this one's text, because it is assigned later.
                            EX.MessageBody = body;
                        }
                    }
                    // Third body source. It is assigned last among the three, so when present and
                    // non-empty it replaces either body set above.
                    if (htPRRecordNumber[EncodedStrings.Get(208144)] != null)
                    {
                        value8001021 = htPRRecordNumber[EncodedStrings.Get(208144)].ToString();
                        Content = values[Convert.ToInt32(value8001021)];
                        // Setting isUnicode here means that, once this source is found, the bytes
                        // below are read as UTF-16 before any code page is considered.
                        isUnicode = true;
                        if (!string.IsNullOrEmpty(Content))
                        {
                            string content = string.Empty;
                            DecodeText(Content, ref content, true);
                            Content = content;
                            content = string.Empty;
                            // IsEncodedText decides the path. Accepted text is treated as hex
                            // bytes; anything else goes to ConvertBodyText as plain text.
                            if (IsEncodedText(Content))
                            {
                                // The hex text becomes the raw bytes of this column.
                                // ReadStreamFileContent may replace them below.
                                byte[] plain_text = TextParsing.HexToBytes(Content);
                                // The decode step runs only when the column named by value8001047
                                // has text. That index comes from the map lookup near the top of
                                // this branch; with no such property in the map it is skipped.
                                if (plain_text != null && value8001047 != "" && !string.IsNullOrEmpty(values[Convert.ToInt32(value8001047)]))
                                {
                                    // stmAttachmentNames is passed by ref and is reset first, so
                                    // output from a previous record does not remain in it.
                                    stmAttachmentNames = "";
                                    // ReadStreamFileContent takes the bytes and the shared
                                    // currentStmFilePath and returns the bytes that are decoded
                                    // below. It also writes names into the shared
                                    // stmAttachmentNames field for the caller to read.
                                    plain_text = ReadStreamFileContent(plain_text, currentStmFilePath, ref stmAttachmentNames);
                                }
                                if (isUnicode)
                                {
                                    // Encoding.Unicode reads the bytes as UTF-16 little-endian,
                                    // two bytes per character. The text then runs through
                                    // DecodeText once more before it is stored.
                                    Content = System.Text.Encoding.Unicode.GetString(plain_text);
                                    DecodeText(Content, ref content, true);
                                    Content = content;
                                    content = string.Empty;
                                }
                                else if (plain_text != null)
                                {
                                    // This path decodes with the encoding that GetEncodingByName
                                    // returns for the shared messageCodePage field.
                                    Content = GetEncodingByName(messageCodePage).GetString(plain_text);
                                }
                                else
                                {
                                    Content = "";
                                }
                                // Both paths of the hex branch remove the same marker as the first
                                // source before building the body.
                                Content = ReplaceText(new StringBuilder(Content, Content.Length * 2), EncodedStrings.Get(206136), "");
                                ExMailBodyClass body = new ExMailBodyClass();
                                body.MessageBody = Content;
                                // This source is stored with a different MessageType from the
                                // first two, so callers can tell the two kinds of body apart.
                                body.MessageType = EncodedStrings.Get(208158);
                                EX.MessageBody = body;
                            }
                            else
                            {
                                // Text that IsEncodedText rejects is passed to ConvertBodyText
                                // with the encoding name from EncodedStrings.Get(207788). It then
                                // loses the same marker and is stored with the same MessageType as
                                // the hex path.
                                Content = ConvertBodyText(Content, EncodedStrings.Get(207788));
                                Content = ReplaceText(new StringBuilder(Content, Content.Length * 2), EncodedStrings.Get(206136), "");
                                ExMailBodyClass body = new ExMailBodyClass();
                                body.MessageBody = Content;
                                body.MessageType = EncodedStrings.Get(208158);
                                EX.MessageBody = body;
                            }
                        }
                    }
                    // When this property is mapped, its raw value is handed to the caller through
                    // secondaryValue without any decoding. When it is not mapped, secondaryValue
                    // stays empty.
                    if (htPRRecordNumber[EncodedStrings.Get(215168)] != null)
                    {
                        value80001005 = htPRRecordNumber[EncodedStrings.Get(215168)].ToString();
                        secondaryValue = values[Convert.ToInt32(value80001005)];
                    }
                    // Runs only if EX.MessageBody is still null here, which happens when none of
                    // the three sources produced text and the caller passed EX with no body. The
                    // text already held in EX.szTempBody is then used as the body.
                    if (EX.MessageBody == null)
                    {
                        ExMailBodyClass body = new ExMailBodyClass();
                        body.MessageBody = EX.szTempBody;
                        body.MessageType = EncodedStrings.Get(208158);
                        EX.MessageBody = body;
                    }
                    // The value list is emptied once this branch is done with it. The other
                    // branches leave it as it is.
                    values.Clear();
                }
                else if (object_type.ToLower() == EncodedStrings.Get(213592).ToLower())
                {
                    string content = string.Empty;
                    // This branch uses only the first split value and ignores any other columns.
                    // An empty list makes this index throw, and the catch returns the joined text.
                    Content = values[0];
                    // The marker is removed before decoding, and content is seeded with the
                    // result. DecodeText therefore works from the cleaned text.
                    Content = Content.Replace(EncodedStrings.Get(206136), "");
                    content = Content;
                    DecodeText(Content, ref content, true);
                    // CleanSpecialCharacters rewrites content in place through specialCharacters. Copying content
                    // into Content right after this captures the text before the final marker
                    // removal and trim, so the return value differs from the stored field.
                    CleanSpecialCharacters(ref content, specialCharacters, "", EncodedStrings.Get(213800));
                    Content = content;
                    // Only the stored copy has the second marker removed and is trimmed. For
                    // example, "  abc " with no marker is stored as "abc", while the method still
                    // returns the untrimmed text.
                    content = content.Replace(EncodedStrings.Get(215182), "");
                    content = content.Trim();
                    // Uses the indexer rather than Add, so a value already under this key is
                    // overwritten instead of causing an exception.
                    htAllMailsRecords[EncodedStrings.Get(213592)] = content;
                }
                else if (object_type.ToLower() == EncodedStrings.Get(208180).ToLower())
                {
                    // Each call names a source property, looked up through htPRRecordNumber, and a
                    // target key in htAllMailsRecords. The false flag is shared by every call in
                    // this list. Keep each new mapping in this list, before the fallback check
                    // further down.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208200), ref htAllMailsRecords, EncodedStrings.Get(208214), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208236), ref htAllMailsRecords, EncodedStrings.Get(208250), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208274), ref htAllMailsRecords, EncodedStrings.Get(208288), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208310), ref htAllMailsRecords, EncodedStrings.Get(6042), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208324), ref htAllMailsRecords, EncodedStrings.Get(208338), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208360), ref htAllMailsRecords, EncodedStrings.Get(208374), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208400), ref htAllMailsRecords, EncodedStrings.Get(208414), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208428), ref htAllMailsRecords, EncodedStrings.Get(208442), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208458), ref htAllMailsRecords, EncodedStrings.Get(208472), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208496), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208526), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    // Several sources here share one target key. Which value stays under that key
                    // depends on how CopyColumnValue treats an existing entry, so changing the
                    // order of these calls can change the result.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208554), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208568), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208582), ref htAllMailsRecords, EncodedStrings.Get(208596), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208622), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208636), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    // A source already copied to another target earlier in the list is copied
                    // again here to a second target. One column can therefore fill several keys.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208496), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208526), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208650), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208664), ref htAllMailsRecords, EncodedStrings.Get(208678), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208694), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208708), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208722), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208736), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208750), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208764), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208778), ref htAllMailsRecords, EncodedStrings.Get(208540), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208792), ref htAllMailsRecords, EncodedStrings.Get(208806), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208834), ref htAllMailsRecords, EncodedStrings.Get(208848), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208880), ref htAllMailsRecords, EncodedStrings.Get(208894), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208928), ref htAllMailsRecords, EncodedStrings.Get(208942), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208952), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208984), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208998), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209012), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209026), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209040), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209054), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209068), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209082), ref htAllMailsRecords, EncodedStrings.Get(208966), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209096), ref htAllMailsRecords, EncodedStrings.Get(209110), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208998), ref htAllMailsRecords, EncodedStrings.Get(209126), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209012), ref htAllMailsRecords, EncodedStrings.Get(209126), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209026), ref htAllMailsRecords, EncodedStrings.Get(209126), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209160), ref htAllMailsRecords, EncodedStrings.Get(209126), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209174), ref htAllMailsRecords, EncodedStrings.Get(209188), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209218), ref htAllMailsRecords, EncodedStrings.Get(209188), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209232), ref htAllMailsRecords, EncodedStrings.Get(209246), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209278), ref htAllMailsRecords, EncodedStrings.Get(209246), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209292), ref htAllMailsRecords, EncodedStrings.Get(209306), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209350), ref htAllMailsRecords, EncodedStrings.Get(209306), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209364), ref htAllMailsRecords, EncodedStrings.Get(209378), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209414), ref htAllMailsRecords, EncodedStrings.Get(209428), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209450), ref htAllMailsRecords, EncodedStrings.Get(209464), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209488), ref htAllMailsRecords, EncodedStrings.Get(209502), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209516), ref htAllMailsRecords, EncodedStrings.Get(209530), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209550), ref htAllMailsRecords, EncodedStrings.Get(209564), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209054), ref htAllMailsRecords, EncodedStrings.Get(209564), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209590), ref htAllMailsRecords, EncodedStrings.Get(209564), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209604), ref htAllMailsRecords, EncodedStrings.Get(209618), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209640), ref htAllMailsRecords, EncodedStrings.Get(209654), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209678), ref htAllMailsRecords, EncodedStrings.Get(209692), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209728), ref htAllMailsRecords, EncodedStrings.Get(209742), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209770), ref htAllMailsRecords, EncodedStrings.Get(209742), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209784), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209824), ref htAllMailsRecords, EncodedStrings.Get(209840), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209864), ref htAllMailsRecords, EncodedStrings.Get(209840), false);
                    // Same source as the first call in this list, now copied to another target.
                    // Both keys end up filled from one column.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208200), ref htAllMailsRecords, EncodedStrings.Get(209880), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209902), ref htAllMailsRecords, EncodedStrings.Get(209916), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209940), ref htAllMailsRecords, EncodedStrings.Get(209916), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209954), ref htAllMailsRecords, EncodedStrings.Get(209916), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209968), ref htAllMailsRecords, EncodedStrings.Get(209982), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210000), ref htAllMailsRecords, EncodedStrings.Get(210010), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210030), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210044), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210058), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210072), ref htAllMailsRecords, EncodedStrings.Get(208510), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210086), ref htAllMailsRecords, EncodedStrings.Get(208678), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210100), ref htAllMailsRecords, EncodedStrings.Get(208678), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210114), ref htAllMailsRecords, EncodedStrings.Get(208678), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210128), ref htAllMailsRecords, EncodedStrings.Get(210142), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210180), ref htAllMailsRecords, EncodedStrings.Get(210194), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210232), ref htAllMailsRecords, EncodedStrings.Get(210248), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210268), ref htAllMailsRecords, EncodedStrings.Get(210282), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210316), ref htAllMailsRecords, EncodedStrings.Get(210330), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210354), ref htAllMailsRecords, EncodedStrings.Get(210368), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210392), ref htAllMailsRecords, EncodedStrings.Get(210406), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210432), ref htAllMailsRecords, EncodedStrings.Get(210446), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210468), ref htAllMailsRecords, EncodedStrings.Get(210482), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210508), ref htAllMailsRecords, EncodedStrings.Get(210522), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210554), ref htAllMailsRecords, EncodedStrings.Get(210568), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210584), ref htAllMailsRecords, EncodedStrings.Get(210598), false);
                    // hasValue is true only when the target key is present and holds non-empty
                    // text after all the copies above. Only then are the fallback copies below
                    // skipped.
                    bool hasValue = false;
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(208966)) && !string.IsNullOrEmpty(htAllMailsRecords[EncodedStrings.Get(208966)].ToString()))
                    {
                        hasValue = true;
                    }
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(208966)) && !string.IsNullOrEmpty(htAllMailsRecords[EncodedStrings.Get(208966)].ToString()))
                    {
                        hasValue = true;
                    }
                    if (!hasValue)
                    {
                        // These five calls are the only ones in the method that pass true as the
                        // last argument. They try further sources for the target that was left
                        // empty, in this order.
                        CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209728), ref htAllMailsRecords, EncodedStrings.Get(208966), true);
                        CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209678), ref htAllMailsRecords, EncodedStrings.Get(208966), true);
                        CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209640), ref htAllMailsRecords, EncodedStrings.Get(208966), true);
                        CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210624), ref htAllMailsRecords, EncodedStrings.Get(208966), true);
                        CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209604), ref htAllMailsRecords, EncodedStrings.Get(208966), true);
                    }
                    // Copied after the fallback, so the fallback calls cannot write to this
                    // target.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210638), ref htAllMailsRecords, EncodedStrings.Get(210652), false);
                    // All the decoding runs after every copy, including the fallback ones, so
                    // whichever source filled a key is decoded the same way. A key with no entry
                    // is handed to DecodeTextHashtableValue like any other; what happens then is
                    // left to that helper.
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208966));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210652));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208966));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208250));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208288));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(6042));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208374));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208414));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208442));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208806));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208848));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208472));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208942));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210680));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209126));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209188));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209246));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209306));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209378));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209428));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209464));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209502));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209530));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209564));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209618));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210694));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209692));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209742));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209798));
                    // The address trimming runs after DecodeTextHashtableValue so that it works on text
                    // that has already been cleaned.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(210680)))
                    {
                        // Both markers must be present. The text after the last occurrence of the
                        // second marker is kept. For example, with that marker written as M,
                        // "aMbMc" becomes "c", and a value without both markers is stored
                        // unchanged.
                        string addressValue = htAllMailsRecords[EncodedStrings.Get(210680)].ToString();
                        if (addressValue.Contains(EncodedStrings.Get(206412)) && addressValue.Contains(EncodedStrings.Get(210720)))
                        {
                            int startIndex = addressValue.LastIndexOf(EncodedStrings.Get(210720));
                            addressValue = addressValue.Substring(startIndex + EncodedStrings.Get(210720).Length);
                            htAllMailsRecords[EncodedStrings.Get(210680)] = addressValue;
                        }
                    }
                    // DecodeHashtableValue runs on four keys that DecodeTextHashtableValue has
                    // already handled above, so these values get both decodes, in that order.
                    // Moving these lines above that block would swap the order.
                    DecodeHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208806));
                    DecodeHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208848));
                    DecodeHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208472));
                    DecodeHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(208942));
                    // These two keys are decoded last. Any of the earlier steps that touch them
                    // must keep running first.
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210732));
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(209110));
                }
                else if (object_type.ToLower() == EncodedStrings.Get(207718).ToLower())
                {
                    // Per-branch holders for chain results. Two of them are reset halfway through
                    // the branch so that the second set of chains starts with its own first
                    // source.
                    string value7001A = string.Empty;
                    string value7001B = string.Empty;
                    string value80001006 = string.Empty;
                    string value80001016 = string.Empty;
                    // Each fallback chain starts with one source. Each further source is tried
                    // only while the result is still null or empty, so the result is the first
                    // non-empty value CopyColumnValue returns, and later sources are not read. All
                    // sources in a chain write to the same target key.
                    value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210756), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210790), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210804), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210818), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210832), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210846), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210860), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210874), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210888), ref htAllMailsRecords, EncodedStrings.Get(210770), false);
                    }
                    // Decoded once, after the chain, whichever source filled the key. The decode
                    // is not repeated for each attempt.
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210770));
                    // The longest chain here. It fills the target key that the time logic below
                    // reads as the submit time. The first source that yields text ends the chain;
                    // when none does, the key may stay absent and the time parameters come into
                    // play.
                    value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210902), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210936), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210950), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210964), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210978), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210992), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211006), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211020), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211034), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211048), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211062), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211076), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211090), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211104), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211118), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211132), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211062), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211146), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211160), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211174), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211188), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211202), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211216), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211230), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211244), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211258), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211272), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211286), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211300), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211314), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211328), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    // This chain fills the key that the code below reads as the received time.
                    // Like the chain above, it stops at the first non-empty result.
                    value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211342), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211372), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211386), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211400), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211414), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211428), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211442), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211456), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211470), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211484), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211498), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211512), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211526), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211020), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211540), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211554), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211568), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211582), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211596), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211610), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211624), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211638), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211652), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211666), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    if (string.IsNullOrEmpty(value8000E))
                    {
                        value8000E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211680), ref htAllMailsRecords, EncodedStrings.Get(211352), false);
                    }
                    // A single source with no fallback. It is decoded straight away.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211694), ref htAllMailsRecords, EncodedStrings.Get(210248), false);
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210248));
                    // The chain holders are cleared here, so the chains that follow cannot see
                    // values found above. Each of them starts from its own first source.
                    value8001047 = "";
                    value80001006 = "";
                    value7301F = string.Empty;
                    value73038 = string.Empty;
                    value7001A = string.Empty;
                    value7001B = string.Empty;
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        // This chain and the one after it write to new target keys, and each is
                        // decoded after it ends.
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211710), ref htAllMailsRecords, EncodedStrings.Get(211724), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211748), ref htAllMailsRecords, EncodedStrings.Get(211724), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211762), ref htAllMailsRecords, EncodedStrings.Get(211724), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211776), ref htAllMailsRecords, EncodedStrings.Get(211724), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211790), ref htAllMailsRecords, EncodedStrings.Get(211724), false);
                    }
                    if (string.IsNullOrEmpty(value7301F))
                    {
                        value7301F = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211804), ref htAllMailsRecords, EncodedStrings.Get(211724), false);
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(211724));
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211818), ref htAllMailsRecords, EncodedStrings.Get(211832), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211868), ref htAllMailsRecords, EncodedStrings.Get(211832), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211882), ref htAllMailsRecords, EncodedStrings.Get(211832), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211896), ref htAllMailsRecords, EncodedStrings.Get(211832), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211910), ref htAllMailsRecords, EncodedStrings.Get(211832), false);
                    }
                    if (string.IsNullOrEmpty(value73038))
                    {
                        value73038 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211924), ref htAllMailsRecords, EncodedStrings.Get(211832), false);
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(211832));
                    // The value found here is later passed as the second argument to
                    // FileTimeToString for both time keys.
                    if (string.IsNullOrEmpty(value7001A))
                    {
                        value7001A = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211938), ref htAllMailsRecords, EncodedStrings.Get(211952), false);
                    }
                    if (string.IsNullOrEmpty(value7001A))
                    {
                        value7001A = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211974), ref htAllMailsRecords, EncodedStrings.Get(211952), false);
                    }
                    if (string.IsNullOrEmpty(value7001A))
                    {
                        value7001A = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211988), ref htAllMailsRecords, EncodedStrings.Get(211952), false);
                    }
                    if (string.IsNullOrEmpty(value7001A))
                    {
                        value7001A = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212002), ref htAllMailsRecords, EncodedStrings.Get(211952), false);
                    }
                    if (string.IsNullOrEmpty(value7001A))
                    {
                        value7001A = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212016), ref htAllMailsRecords, EncodedStrings.Get(211952), false);
                    }
                    if (string.IsNullOrEmpty(value7001A))
                    {
                        value7001A = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212030), ref htAllMailsRecords, EncodedStrings.Get(211952), false);
                    }
                    // This chain writes to a target key that the third branch also fills and
                    // decodes. The two branches run for different records, so neither overwrites
                    // the other here.
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212044), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212058), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212072), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212086), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212100), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212114), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212128), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212142), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    if (string.IsNullOrEmpty(value7001B))
                    {
                        value7001B = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212156), ref htAllMailsRecords, EncodedStrings.Get(209798), false);
                    }
                    // Both sources are always copied to the same target. This is not a chain, so
                    // the second call runs even when the first found text.
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212170), ref htAllMailsRecords, EncodedStrings.Get(212184), false);
                    CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212202), ref htAllMailsRecords, EncodedStrings.Get(212184), false);
                    // The value is read back from htAllMailsRecords before the decode on the next
                    // line. FileTimeToString therefore gets the stored text as copied. When the
                    // key is absent, an empty string is used.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(211952)))
                    {
                        value7001A = htAllMailsRecords[EncodedStrings.Get(211952)].ToString();
                    }
                    else
                    {
                        value7001A = "";
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(211952));
                    // Zero means no usable time. Both the fallback and the swap below test for it.
                    long submitTime = 0;
                    long receivedTime = 0;
                    // A missing key, empty text, or text that Convert.ToInt64 cannot parse (for
                    // example "12.5" or "abc") all leave receivedTime at 0. The catch keeps a bad
                    // value from ending the whole branch.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(211352)))
                    {
                        value8001047 = htAllMailsRecords[EncodedStrings.Get(211352)].ToString();
                        if (string.IsNullOrEmpty(value8001047))
                            receivedTime = 0L;
                        else
                        {
                            try
                            {
                                receivedTime = Convert.ToInt64(value8001047);
                            }
                            catch
                            {
                                receivedTime = 0L;
                            }
                        }
                    }
                    // Same parsing rules for the submit time. A parse failure leaves submitTime at
                    // 0 instead of throwing.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(210912)))
                    {
                        value80001016 = htAllMailsRecords[EncodedStrings.Get(210912)].ToString();
                        if (string.IsNullOrEmpty(value80001016))
                            submitTime = 0L;
                        else
                        {
                            try
                            {
                                submitTime = Convert.ToInt64(value80001016);
                            }
                            catch
                            {
                                submitTime = 0L;
                            }
                        }
                    }
                    // The parameter string is stored exactly as given when no source yielded a
                    // usable submit time. The local submitTime stays 0, so the swap below ignores
                    // the substituted value.
                    if (submitTime == 0L && !string.IsNullOrEmpty(PR_CLIENT_SUBMIT_TIME))
                    {
                        htAllMailsRecords[EncodedStrings.Get(210912)] = PR_CLIENT_SUBMIT_TIME;
                    }
                    // Same fallback for the received time, using PR_MESSAGE_RCVD_TIME.
                    // receivedTime stays 0, which keeps the swap from running.
                    if (receivedTime == 0L && !string.IsNullOrEmpty(PR_MESSAGE_RCVD_TIME))
                    {
                        htAllMailsRecords[EncodedStrings.Get(211352)] = PR_MESSAGE_RCVD_TIME;
                    }
                    // Runs only when the received time is non-zero and smaller than the submit
                    // time. For example, received 100 and submit 200 are stored back as submit
                    // "100" and received "200", so submit is never after received. When either
                    // parsed value is 0, both keys keep what the lines above left.
                    if (receivedTime < submitTime && receivedTime != 0L)
                    {
                        htAllMailsRecords[EncodedStrings.Get(210912)] = receivedTime.ToString();
                        htAllMailsRecords[EncodedStrings.Get(211352)] = submitTime.ToString();
                    }
                    // Only values that IsAllDigits accepts are converted. Anything else is
                    // stored back unchanged.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(211352)))
                    {
                        // The received value is kept here before any conversion. The else branch
                        // further down uses it to derive a missing submit time.
                        value80001006 = htAllMailsRecords[EncodedStrings.Get(211352)].ToString();
                        value8001047 = htAllMailsRecords[EncodedStrings.Get(211352)].ToString();
                        // Only text that IsAllDigits accepts goes through FileTimeToString.
                        // Anything else, such as a parameter string that is already readable, is
                        // written back unchanged.
                        if (IsAllDigits(value8001047))
                        {
                            value8001047 = FileTimeToString(value8001047, value7001A);
                        }
                        htAllMailsRecords[EncodedStrings.Get(211352)] = value8001047;
                    }
                    // The submit key is converted the same way as the received key when it exists.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(210912)))
                    {
                        value80001016 = htAllMailsRecords[EncodedStrings.Get(210912)].ToString();
                        if (IsAllDigits(value80001016))
                        {
                            value80001016 = FileTimeToString(value80001016, value7001A);
                        }
                        htAllMailsRecords[EncodedStrings.Get(210912)] = value80001016;
                    }
                    else if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(211352)))
                    {
                        value80001016 = value80001006;
                        if (!string.IsNullOrEmpty(value80001016) && IsAllDigits(value80001016))
                        {
                            value80001016 = FileTimeToString(value80001016, value7001A);
                            try
                            {
                                // The converted received text is parsed with Convert.ToDateTime
                                // under the current culture, and 30 minutes are subtracted. For
                                // example, text parsing to 10:30 stores 10:00. If parsing fails,
                                // the empty catch leaves the submit key absent.
                                DateTime dateTime = Convert.ToDateTime(value80001016);
                                value80001016 = dateTime.AddMinutes(-30.0).ToString();
                                htAllMailsRecords[EncodedStrings.Get(210912)] = value80001016;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else if (object_type.ToLower() == EncodedStrings.Get(212216).ToLower())
                {
                    string value8000D = string.Empty;
                    string value8005E = string.Empty;
                    // This branch's first chain writes to the same target key that the fourth
                    // branch uses for the submit time. Its digit-only value is converted at the
                    // end of the branch.
                    value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212230), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212266), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212280), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212294), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212308), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212322), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212336), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212350), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212364), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211090), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211554), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212378), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212392), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    if (string.IsNullOrEmpty(value8000D))
                    {
                        value8000D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212406), ref htAllMailsRecords, EncodedStrings.Get(210912), false);
                    }
                    // Fills one of the four date keys that are converted at the end of this
                    // branch. Some sources in this chain also appear in other chains, so one
                    // column can feed more than one key.
                    value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212420), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212452), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210964), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212466), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212480), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211610), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212494), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212508), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212522), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211160), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212536), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212550), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212406), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    if (string.IsNullOrEmpty(value8005E))
                    {
                        value8005E = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212564), ref htAllMailsRecords, EncodedStrings.Get(215212), false);
                    }
                    string content = string.Empty;
                    // Another fallback chain, filling a text key. Like the others, it stops at the
                    // first source that gives non-empty text.
                    content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212578), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    if (string.IsNullOrEmpty(content))
                    {
                        content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212606), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    }
                    if (string.IsNullOrEmpty(content))
                    {
                        content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(208310), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    }
                    if (string.IsNullOrEmpty(content))
                    {
                        content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212620), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    }
                    if (string.IsNullOrEmpty(content))
                    {
                        content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(215246), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    }
                    if (string.IsNullOrEmpty(content))
                    {
                        content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(215260), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    }
                    if (string.IsNullOrEmpty(content))
                    {
                        content = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209784), ref htAllMailsRecords, EncodedStrings.Get(215232), false);
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(212592));
                    string content3 = string.Empty;
                    if (string.IsNullOrEmpty(content3))
                    {
                        // Two sources are tried for this key, and it is then decoded once.
                        content3 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210000), ref htAllMailsRecords, EncodedStrings.Get(4766), false);
                    }
                    if (string.IsNullOrEmpty(content3))
                    {
                        content3 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212652), ref htAllMailsRecords, EncodedStrings.Get(4766), false);
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(4766));
                    string content4 = string.Empty;
                    string linkedValue = string.Empty;
                    string dateValue = string.Empty;
                    string value8007C = string.Empty;
                    if (string.IsNullOrEmpty(content4))
                    {
                        // A single source for this key, decoded directly afterwards.
                        content4 = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212666), ref htAllMailsRecords, EncodedStrings.Get(215274), false);
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(215274));
                    string value8004D = string.Empty;
                    if (string.IsNullOrEmpty(value8004D))
                    {
                        // This chain fills the third of the date keys converted at the end of the
                        // branch.
                        value8004D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212700), ref htAllMailsRecords, EncodedStrings.Get(215294), false);
                    }
                    if (string.IsNullOrEmpty(value8004D))
                    {
                        value8004D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212744), ref htAllMailsRecords, EncodedStrings.Get(215294), false);
                    }
                    if (string.IsNullOrEmpty(value8004D))
                    {
                        value8004D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212364), ref htAllMailsRecords, EncodedStrings.Get(215294), false);
                    }
                    if (string.IsNullOrEmpty(value8004D))
                    {
                        value8004D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212758), ref htAllMailsRecords, EncodedStrings.Get(215294), false);
                    }
                    if (string.IsNullOrEmpty(value8004D))
                    {
                        value8004D = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212772), ref htAllMailsRecords, EncodedStrings.Get(215294), false);
                    }
                    if (string.IsNullOrEmpty(dateValue))
                    {
                        // Fills the fourth date key. One of its sources is also the third source
                        // of the earlier chain in this branch, so both keys can come from the same
                        // column.
                        dateValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210964), ref htAllMailsRecords, EncodedStrings.Get(215326), false);
                    }
                    if (string.IsNullOrEmpty(dateValue))
                    {
                        dateValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212466), ref htAllMailsRecords, EncodedStrings.Get(215326), false);
                    }
                    if (string.IsNullOrEmpty(dateValue))
                    {
                        dateValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211174), ref htAllMailsRecords, EncodedStrings.Get(215326), false);
                    }
                    if (string.IsNullOrEmpty(dateValue))
                    {
                        dateValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212816), ref htAllMailsRecords, EncodedStrings.Get(215326), false);
                    }
                    if (string.IsNullOrEmpty(linkedValue))
                    {
                        // The decode that follows this chain runs on the same key as in the fourth
                        // branch, after any of the four sources has filled it.
                        linkedValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(210232), ref htAllMailsRecords, EncodedStrings.Get(210248), false);
                    }
                    if (string.IsNullOrEmpty(linkedValue))
                    {
                        linkedValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(209824), ref htAllMailsRecords, EncodedStrings.Get(210248), false);
                    }
                    if (string.IsNullOrEmpty(linkedValue))
                    {
                        linkedValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(211694), ref htAllMailsRecords, EncodedStrings.Get(210248), false);
                    }
                    if (string.IsNullOrEmpty(linkedValue))
                    {
                        linkedValue = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212850), ref htAllMailsRecords, EncodedStrings.Get(210248), false);
                    }
                    DecodeTextHashtableValue(ref htAllMailsRecords, EncodedStrings.Get(210248));
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        // The value found here is read back below as a fraction and turned into
                        // two summary entries.
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212866), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212900), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212914), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212928), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212942), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212956), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212970), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212984), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    if (string.IsNullOrEmpty(value8007C))
                    {
                        value8007C = CopyColumnValue(ref values, ref htPRRecordNumber, EncodedStrings.Get(212996), ref htAllMailsRecords, EncodedStrings.Get(215356), false);
                    }
                    // The stored value is parsed as a fraction from 0 to 1, and two entries are
                    // added from it. Hashtable.Add needs both keys to be absent. If either already
                    // exists, Add throws ArgumentException, the catch returns, and the date
                    // conversions below are skipped.
                    if (htAllMailsRecords != null && htAllMailsRecords.ContainsKey(EncodedStrings.Get(215356)))
                    {
                        value8007C = htAllMailsRecords[EncodedStrings.Get(215356)].ToString();
                        // A failed parse leaves percentComplete at 0, so empty or non-numeric text
                        // takes the same path as an explicit 0.
                        double.TryParse(value8007C, out double percentComplete);
                        // Exactly 0 stores the fixed pair of values from
                        // EncodedStrings.Get(213036) and EncodedStrings.Get(213042).
                        if (percentComplete == 0.0)
                        {
                            htAllMailsRecords.Add(EncodedStrings.Get(215386), EncodedStrings.Get(213036));
                            htAllMailsRecords.Add(EncodedStrings.Get(1862), EncodedStrings.Get(213042));
                        }
                        else if (percentComplete > 0.0 && percentComplete < 1.0)
                        {
                            // Values strictly between 0 and 1 are scaled and truncated to an
                            // integer. For example, 0.5 stores "50" and 0.755 stores "75". Values
                            // above 1 or below 0 match none of the cases and add nothing.
                            int percent = (int)(percentComplete * 100.0);
                            htAllMailsRecords.Add(EncodedStrings.Get(215386), percent.ToString());
                            htAllMailsRecords.Add(EncodedStrings.Get(1862), EncodedStrings.Get(213068));
                        }
                        else if (percentComplete == 1.0)
                        {
                            // Exactly 1 stores a second fixed pair, different from the one used
                            // for 0.
                            htAllMailsRecords.Add(EncodedStrings.Get(215386), EncodedStrings.Get(213094));
                            htAllMailsRecords.Add(EncodedStrings.Get(1862), EncodedStrings.Get(213104));
                        }
                    }
                    else
                    {
                        // When the key is absent, the same pair as for 0 is stored, in the other
                        // call order. Callers see identical entries either way.
                        htAllMailsRecords.Add(EncodedStrings.Get(1862), EncodedStrings.Get(213042));
                        htAllMailsRecords.Add(EncodedStrings.Get(215386), EncodedStrings.Get(213036));
                    }
                    // Each of the four date fields is converted only if IsAllDigits accepts it,
                    // and with an empty second argument, unlike the branch above. Fields that are
                    // already readable are written back unchanged.
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(215212)))
                    {
                        htAllMailsRecords[EncodedStrings.Get(215212)].ToString();
                        // Each of the four date keys is read, converted only when IsAllDigits
                        // accepts it, and written back through the indexer, which replaces the
                        // value without any duplicate-key error.
                        string timeValue = htAllMailsRecords[EncodedStrings.Get(215212)].ToString();
                        if (IsAllDigits(timeValue))
                        {
                            timeValue = FileTimeToString(timeValue, "");
                        }
                        htAllMailsRecords[EncodedStrings.Get(215212)] = timeValue;
                    }
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(210912)))
                    {
                        string timeValue = htAllMailsRecords[EncodedStrings.Get(210912)].ToString();
                        if (IsAllDigits(timeValue))
                        {
                            timeValue = FileTimeToString(timeValue, "");
                        }
                        htAllMailsRecords[EncodedStrings.Get(210912)] = timeValue;
                    }
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(215294)))
                    {
                        string timeValue = htAllMailsRecords[EncodedStrings.Get(215294)].ToString();
                        if (IsAllDigits(timeValue))
                        {
                            timeValue = FileTimeToString(timeValue, "");
                        }
                        htAllMailsRecords[EncodedStrings.Get(215294)] = timeValue;
                    }
                    if (htAllMailsRecords.ContainsKey(EncodedStrings.Get(215326)))
                    {
                        string timeValue = htAllMailsRecords[EncodedStrings.Get(215326)].ToString();
                        if (IsAllDigits(timeValue))
                        {
                            timeValue = FileTimeToString(timeValue, "");
                        }
                        htAllMailsRecords[EncodedStrings.Get(215326)] = timeValue;
                    }
                }
                // For the copying branches Content still holds the joined record text, so callers
                // get the raw row, not the values stored in htAllMailsRecords.
                result = Content;
            }
            catch (Exception)
            {
                // Any exception ends up here. htAllMailsRecords and EX keep whatever was written
                // before the failure, and the method returns Content as it stood, which may be the
                // joined text or a partly decoded body.
                result = Content;
            }
            // The method always returns a string and never lets an exception escape.
            return result;
        }
        #endregion
    }
}
