/*
 * Reads one row of an ESE table through the ManagedEsent interop types and turns it into either a
 * message body or a table of named fields. ExtractItemTableData gets column names from
 * GetTableColumns, builds per-column readers with BuildColumnReaders, reads the row whose key
 * arrives as hex text, splits the row text, and picks values by the positions held in a column
 * map. What follows depends on itemType: one kind decodes a body into header.MessageBody, one
 * fills the items table and hands it to header.ContactItems, and two others fill items through
 * fallback chains and turn numeric date fields into text with FileTimeToString. The session and
 * database handles come from the form's jetSessionId and jetDatabaseId fields, which must already
 * be open. Every exception is swallowed, so the caller gets whatever value result held at that
 * moment instead of an exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;
using System.Text;
using System.Windows.Forms;
#pragma warning disable 0168

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : System.Windows.Forms.Form
    {
        /// <summary>
        /// The JIT never inlines this method, so it always runs in its own stack frame whatever its
        /// caller looks like.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ExtractItemTableData(string tableName, string recordKey, string folderName, string schemaName, string itemType, ref System.Collections.Hashtable items, string defaultStart, string defaultEnd, ExMailHeaderClass header)
        {
            // result is the return value on every path, including the failure paths. Anything
            // thrown before ReadColumnValue returns leaves it as the empty string, so an
            // unreadable key or a failed reader setup shows up to the caller as "" rather than as
            // an exception.
            string result = "";
            // The outer try covers the setup steps: key conversion, the column lookup and the
            // building of the readers. Its empty catch returns result unchanged, which is still
            // the empty string at that stage.
            try
            {
                // keyBytes identifies the row handed to ReadColumnValue. The same HexToBytes converter
                // turns body text into bytes further down.
                byte[] keyBytes = TextParsing.HexToBytes(recordKey);
                // GetTableColumns is given the literal 2010 together with itemType and schemaName,
                // so the column set, and with it every position stored in columnMap, depends on
                // both arguments. columnNames is used only to build the readers.
                string[] columnNames = GetTableColumns(2010, itemType, schemaName);
                // Each reader is a delegate that takes a session and a table handle and returns
                // one column as text. The list starts empty and is filled by BuildColumnReaders,
                // so its order is whatever that method produces.
                System.Collections.Generic.List<System.Func<Microsoft.Isam.Esent.Interop.JET_SESID, Microsoft.Isam.Esent.Interop.JET_TABLEID, string>> columnReaders = new System.Collections.Generic.List<System.Func<Microsoft.Isam.Esent.Interop.JET_SESID, Microsoft.Isam.Esent.Interop.JET_TABLEID, string>>();
                // The session is the form's jetSessionId field, not one opened here. The read
                // below therefore runs in whatever session and database state the form holds when
                // this method is called.
                Microsoft.Isam.Esent.Interop.JET_SESID session = jetSessionId;
                object rowState = null;
                // columnMap is a non-generic Hashtable, so its values come back as object. Every
                // lookup below turns them into text with ToString before Convert.ToInt32 parses
                // the position.
                System.Collections.Hashtable columnMap = new System.Collections.Hashtable();
                // BuildColumnReaders fills columnReaders, rowState and columnMap through ref. ReadColumnValue
                // then uses those readers with the same session and jetDatabaseId. The columnMap
                // values are read as text and parsed as positions in the split list.
                BuildColumnReaders(session, jetDatabaseId, tableName, columnNames, ref columnReaders, ref rowState, ref columnMap, false);
                // The inner try wraps the read and all processing. Its empty catch keeps whatever
                // result held when the exception was thrown, so a failure part-way returns one of
                // three things: the raw row text, an empty string, or a partly processed body.
                // Fields already written into items and header stay written, because nothing is
                // rolled back.
                try
                {
                    // ReadColumnValue returns the whole row as one string for the key in keyBytes.
                    // The field-filling branches never reassign result after this, so for them the
                    // method returns this raw text and delivers its real output through items and
                    // header.
                    result = ReadColumnValue(session, jetDatabaseId, tableName, columnReaders, keyBytes);
                    // The string != operator compares ordinally and is case-sensitive. When
                    // schemaName equals dwASLo7YBS(208024), no split or decode happens, items and
                    // header are left alone, and the raw row text from ReadColumnValue is
                    // returned.
                    if (schemaName != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208024))
                    {
                        // Entries are looked up by the numeric positions held in columnMap, so any
                        // change to the separator or the flag changes which column each position
                        // refers to.
                        System.Collections.Generic.List<string> values = SplitOnSeparator(result, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207644), false);
                        // itemType is matched case-insensitively by lower-casing both sides with
                        // the current culture. The branches are tried in this order: 208040,
                        // 208180, 207718, then 212216. An itemType that matches none of them
                        // leaves items and header untouched and returns the raw row text.
                        if (itemType.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208040).ToLower())
                        {
                            // With an empty split list nothing is decoded and result keeps the raw
                            // row text. The method then returns that text, and header.MessageBody
                            // is not set.
                            if (values.Count >= 1)
                            {
                                // DecodeColumnValues gets the map and the split values before any
                                // lookup. Any change it makes to either collection is what the
                                // position lookups below see.
                                DecodeColumnValues(columnMap, values);
                                // From here on, result is rebuilt from the columns. If no
                                // candidate column yields text it stays empty, control reaches the
                                // final else, and the method returns an empty string for this
                                // item.
                                result = string.Empty;
                                // The body comes from the first of six candidate keys, tried in
                                // the order 208060, 208074, 208088, 208102, 208116, 208130, whose
                                // map entry is present, parses as a position inside values, and
                                // gives non-empty text. Each later block runs only while result is
                                // still empty. For example, if 208060 maps to "4" but values has 4
                                // entries, index 4 fails the Count > index test and 208074 is
                                // tried next.
                                if (columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208060)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208060)].ToString();
                                    // Convert.ToInt32 throws on map text that is not a whole
                                    // number, and that ends processing through the inner catch
                                    // with result still empty. Example: map text "2" with values
                                    // ["a","b","c"] gives result "c", and later candidates are
                                    // then skipped.
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; } }
                                }
                                // Second candidate: reached only when 208060 is missing from the
                                // map, has empty map text, points past the end of values, or
                                // points at an empty value.
                                if (string.IsNullOrEmpty(result) && columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208074)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208074)].ToString();
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; } }
                                }
                                if (string.IsNullOrEmpty(result) && columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208088)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208088)].ToString();
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; } }
                                }
                                if (string.IsNullOrEmpty(result) && columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208102)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208102)].ToString();
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; } }
                                }
                                if (string.IsNullOrEmpty(result) && columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208116)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208116)].ToString();
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; } }
                                }
                                // Last of the six plain candidates. If it also gives nothing, only
                                // 208144 is left, and that candidate behaves differently from
                                // these six.
                                if (string.IsNullOrEmpty(result) && columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208130)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208130)].ToString();
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; } }
                                }
                                // isUnicodeBody is set only by the seventh candidate, 208144, and
                                // only when that column supplied non-empty text. Further down it
                                // picks Encoding.Unicode over UTF-8 for the bytes decoded from
                                // hex.
                                bool isUnicodeBody = false;
                                // The seventh candidate is tried only when no earlier one gave
                                // text and 208144 is in the map. Unlike the six above, it records
                                // a body on header whether or not its value turned out empty,
                                // because the assignment to header.MessageBody sits outside the
                                // index checks.
                                if (string.IsNullOrEmpty(result) && columnMap.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208144)))
                                {
                                    string indexText = columnMap[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208144)].ToString();
                                    if (!string.IsNullOrEmpty(indexText)) { int index = System.Convert.ToInt32(indexText); if (values.Count > index) { result = values[index]; if (!string.IsNullOrEmpty(result)) { isUnicodeBody = true; } } }
                                    // This body is stored with type 208158 before any cleaning.
                                    // Each later branch that handles a non-empty result builds its
                                    // own ExMailBodyClass and replaces this one, unless an
                                    // exception ends processing first.
                                    ExMailBodyClass body = new ExMailBodyClass(); body.MessageBody = result; body.MessageType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208158); header.MessageBody = body;
                                }
                                // DecodeText returns its output through the ref argument, and
                                // result is replaced by it even if the output is empty. An empty
                                // output falls through to the final else and returns "".
                                if (!string.IsNullOrEmpty(result)) { string cleaned = string.Empty; DecodeText(result, ref cleaned, true); result = cleaned; }
                                // IsEncodedText decides whether the cleaned text is turned back into
                                // bytes with HexToBytes and decoded. When it returns false, the
                                // text is used as it stands in the branch below.
                                if (!string.IsNullOrEmpty(result) && IsEncodedText(result))
                                {
                                    // bodyBytes is kept for the compressed-body path further down.
                                    // That path rebuilds the text from these bytes rather than
                                    // from the decoded string.
                                    byte[] bodyBytes = TextParsing.HexToBytes(result);
                                    // Encoding.Unicode reads the bytes as UTF-16 little-endian,
                                    // two bytes per character; for example, 0x48 0x00 0x49 0x00
                                    // gives "HI". The decoded text gets a second DecodeText pass
                                    // before it is stored with type 208158, so this path cleans
                                    // its text twice.
                                    if (isUnicodeBody)
                                    {
                                        result = System.Text.Encoding.Unicode.GetString(bodyBytes);
                                        string cleaned = string.Empty; DecodeText(result, ref cleaned, true); result = cleaned;
                                        ExMailBodyClass body = new ExMailBodyClass(); body.MessageBody = result; body.MessageType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208158); header.MessageBody = body;
                                    }
                                    else if (bodyBytes != null)
                                    {
                                        // Encoding.UTF8.GetString replaces invalid byte sequences
                                        // with U+FFFD rather than throwing. Badly formed input
                                        // therefore still yields a string here, which the marker
                                        // test below then inspects.
                                        string utf8Text = System.Text.Encoding.UTF8.GetString(bodyBytes);
                                        // If the UTF-8 decode contains the marker text, that
                                        // decode is dropped and the same bytes are decoded again
                                        // with the encoding GetEncodingByName returns for messageCodePage.
                                        // Both outcomes record the body with the same type.
                                        if (!utf8Text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206280)))
                                        {
                                            result = utf8Text;
                                            ExMailBodyClass body = new ExMailBodyClass(); body.MessageBody = result; body.MessageType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208168); header.MessageBody = body;
                                        }
                                        else
                                        {
                                            // messageCodePage is a form field, so the fallback
                                            // encoding is whatever it holds when this method runs.
                                            // GetEncodingByName turns it into the Encoding that is
                                            // applied to the very same bytes the UTF-8 attempt
                                            // used.
                                            result = GetEncodingByName(messageCodePage).GetString(bodyBytes);
                                            ExMailBodyClass body = new ExMailBodyClass(); body.MessageBody = result; body.MessageType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208168); header.MessageBody = body;
                                        }
                                    }
                                    else { result = ""; }
                                    // The strip of dwASLo7YBS(206136) runs on every hex-decoded
                                    // result after header.MessageBody was stored, so the stored
                                    // body keeps that text while the returned value loses it. The
                                    // builder starts with a capacity of twice the text length.
                                    result = ReplaceText(new System.Text.StringBuilder(result, result.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                                    string prefix;
                                    // prefix is the first 10 characters, or the whole text when it
                                    // is shorter; a 4-character result, for example, is used in
                                    // full. Only this prefix, lower-cased, is searched for
                                    // dwASLo7YBS(207706), so a marker that does not lie entirely
                                    // within those 10 characters is not seen.
                                    if (result.Length >= 10) { prefix = result.Substring(0, 10); } else { prefix = result; }
                                    if (prefix.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207706)))
                                    {
                                        // When the marker is found, the decoded text is discarded
                                        // and DecompressRtf rebuilds the body from the original
                                        // bytes in bodyBytes, using the form's GrkhSNaZbx and
                                        // workTempPath fields. On the Unicode path these are still
                                        // the raw bytes from HexToBytes, not a re-encoding of the
                                        // UTF-16 text.
                                        result = DecompressRtf(bodyBytes, GrkhSNaZbx, workTempPath);
                                        result = ReplaceText(new System.Text.StringBuilder(result, result.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                                        // RtfToHtml runs only on this re-decoded path, after the
                                        // strip.
                                        result = RtfToHtml(result);
                                        // This body is stored with type 208168 even when the text
                                        // first came from the Unicode branch, which had stored
                                        // 208158. It replaces that earlier body.
                                        ExMailBodyClass body = new ExMailBodyClass(); body.MessageBody = result; body.MessageType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208168); header.MessageBody = body;
                                    }
                                    // ConvertBodyText with 207788 is the last step on the
                                    // hex-decoded path and is applied only to the returned value.
                                    // header.MessageBody keeps the text from before this call, so
                                    // on this path the stored body and the return value can
                                    // differ.
                                    result = ConvertBodyText(result, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207788));
                                }
                                else if (!string.IsNullOrEmpty(result))
                                {
                                    // Here ConvertBodyText runs before the strip, the reverse of the
                                    // decoded path. Swapping the two can change the output
                                    // wherever one pass produces or removes text the other one
                                    // matches.
                                    result = ConvertBodyText(result, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207788));
                                    result = ReplaceText(new System.Text.StringBuilder(result, result.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                                    // On this path header is given the text after both
                                    // ConvertBodyText and the strip, so the stored body and the
                                    // returned value are the same string. The type is 208158.
                                    ExMailBodyClass body = new ExMailBodyClass(); body.MessageBody = result; body.MessageType = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208158); header.MessageBody = body;
                                }
                                else { result = ""; }
                            }
                            // values is cleared only in this branch and only after every lookup
                            // has run. The other branches return with the list as they left it.
                            values.Clear();
                        }
                        else if (itemType.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208180).ToLower())
                        {
                            // Each call pairs a source column name with a field key in items.
                            // Several columns feed one field key, and some columns feed two:
                            // dwASLo7YBS(208496) goes to both 208510 and 208540, and
                            // dwASLo7YBS(208200) goes to both 208214 and 209880. How a later value
                            // combines with one already stored is settled inside CopyColumnValue, so
                            // reordering these calls can change the stored fields.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208200), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208214), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208236), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208250), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208274), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208288), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208310), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6042), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208324), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208338), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208360), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208374), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208400), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208414), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208428), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208442), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208458), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208472), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208496), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            // From here on, field 208540 is the target of thirteen calls from
                            // twelve distinct columns, interleaved with calls for other fields.
                            // Anything that relies on the field holding one particular column's
                            // text has to take all of these calls into account.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208526), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208554), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208568), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208582), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208596), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208622), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208636), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208496), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208526), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208650), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208664), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208678), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208694), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208708), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208722), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208736), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208750), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208764), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208778), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208540), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208792), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208806), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208834), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208848), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208880), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208894), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208928), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208942), false);
                            // Nine columns, 208952 through 209082, write to field 208966. The
                            // block further down checks that field only after all nine have run,
                            // and tries five more columns into it when it is still empty.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208952), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208984), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208998), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209012), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209026), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209040), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209054), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209068), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209082), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209096), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209110), false);
                            // Columns 208998, 209012 and 209026 were already copied into 208966
                            // above and are copied again here into 209126. One source value can
                            // therefore appear in two fields, and the two fields are decoded
                            // separately below.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208998), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209126), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209012), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209126), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209026), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209126), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209160), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209126), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209174), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209188), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209218), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209188), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209232), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209246), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209278), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209246), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209292), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209306), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209350), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209306), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209364), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209378), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209414), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209428), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209450), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209464), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209488), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209502), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209516), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209530), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209550), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209564), false);
                            // Column 209054 also fed 208966 above. Here it is the second of three
                            // sources for 209564, after 209550 and before 209590.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209054), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209564), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209590), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209564), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209604), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209618), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209640), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209654), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209678), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209692), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209728), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209742), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209770), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209742), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209784), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209824), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209840), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209864), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209840), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208200), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209880), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209902), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209916), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209940), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209916), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209954), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209916), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209968), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209982), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210000), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210010), false);
                            // Field 208510 gets four more sources here, 210030 to 210072, in
                            // addition to 208496, 208736 and 208750 above. All seven calls run,
                            // because nothing in this branch tests a return value.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210030), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210044), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210058), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210072), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208510), false);
                            // Three more columns join 208664 as sources of field 208678. The calls
                            // from 234 to the end of this run each write a field that no other
                            // call in this branch targets.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210086), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208678), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210100), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208678), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210114), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208678), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210128), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210142), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210180), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210194), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210232), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210248), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210268), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210282), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210316), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210330), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210354), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210368), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210392), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210406), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210432), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210446), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210468), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210482), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210508), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210522), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210554), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210568), false);
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210584), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210598), false);
                            // Field 208966 counts as present only when its key exists and its text
                            // is non-empty. A key that holds an empty string sends control into
                            // the fallback block, just as a missing key does.
                            bool hasEmail = false;
                            if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966)) && !string.IsNullOrEmpty(items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966)].ToString())) { hasEmail = true; }
                            if (!hasEmail)
                            {
                                // These five calls are the only ones in the method that pass true
                                // as the last argument. Four of their source columns, 209728,
                                // 209678, 209640 and 209604, were copied above into 209742,
                                // 209692, 209654 and 209618. Here the same columns are offered to
                                // 208966 in the order listed, and 210624 is used only here.
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209728), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), true);
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209678), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), true);
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209640), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), true);
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210624), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), true);
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209604), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966), true);
                            }
                            // Field 210652 is filled after the fallback block and gets its decode
                            // pass right after it in the list below.
                            CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210638), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210652), false);
                            // DecodeTextHashtableValue runs per field key after all the CopyColumnValue calls for
                            // that key. Moving it above one of those calls would run it on a
                            // partly filled field.
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210652));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208966));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208250));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208288));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6042));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208374));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208414));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208442));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208806));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208848));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208472));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208942));
                            // No CopyColumnValue call in this branch names 210680, 210694 or
                            // 210732 as its target. Their values come from items as passed in, or
                            // from inside a called method, and they are decoded here like the
                            // rest.
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209126));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209188));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209246));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209306));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209378));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209428));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209464));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209502));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209530));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209564));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209618));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210694));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209692));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209742));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798));
                            // The 210680 value is cut only when it contains both
                            // dwASLo7YBS(206412) and dwASLo7YBS(210720). It is then cut down to
                            // the text after the last 210720; with S standing for that string,
                            // "aSbSc" becomes "c". A value that holds 210720 but not 206412 is
                            // kept whole. The trim runs after that field's decode pass above.
                            if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680)))
                            {
                                string displayValue = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680)].ToString();
                                if (displayValue.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && displayValue.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210720)))
                                {
                                    int position = displayValue.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210720));
                                    displayValue = displayValue.Substring(position + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210720).Length);
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680)] = displayValue;
                                }
                            }
                            // These four fields get DecodeHashtableValue after their DecodeTextHashtableValue pass above.
                            DecodeHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208806));
                            DecodeHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208848));
                            DecodeHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208472));
                            DecodeHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208942));
                            // Fields 210732 and 209110 are decoded last, after the trim and after
                            // the four DecodeHashtableValue calls. 209110 was filled from 209096
                            // further up.
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210732));
                            DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209110));
                            // header.ContactItems is handed the same items Hashtable the caller
                            // passed in. result is still the raw row text, and that is what the
                            // method returns for this branch.
                            header.ContactItems = items;
                        }
                        else
                        {
                            // Each field in this branch is filled by a fallback chain:
                            // CopyColumnValue is called with one candidate column after another,
                            // and each later call runs only while the text returned so far is
                            // empty. The first candidate that yields text wins, and the rest are
                            // never copied. Afterwards the start field 210912 and end field 211352
                            // are parsed, defaulted, ordered and converted with FileTimeToString.
                            if (itemType.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207718).ToLower())
                            {
                                // Nine candidate columns, from 210756 to 210888, feed field
                                // 210770. The decode pass after the chain runs once, on whichever
                                // candidate filled the field.
                                string titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210756), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false);
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210790), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210804), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210818), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210832), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210846), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210860), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210874), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                if (string.IsNullOrEmpty(titleValue)) { titleValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210888), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770), false); }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210770));
                                // The start chain for field 210912 has 31 calls. A value that
                                // reaches this field but is not all digits is later written back
                                // without conversion.
                                string startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210902), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false);
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210936), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210950), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210964), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210978), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210992), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211006), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211020), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211034), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211048), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211062), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211076), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211090), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211104), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211118), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211132), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211062), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211146), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211160), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211174), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211188), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211202), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211216), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211230), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211244), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211258), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211272), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211286), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211300), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211314), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                if (string.IsNullOrEmpty(startValue)) { startValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211328), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912), false); }
                                // The end chain for field 211352 has 25 calls. Column 211020 is a
                                // candidate in both this chain and the start chain. When it is the
                                // first to give text for both, start and end hold the same value,
                                // and the swap below leaves equal numbers as they are.
                                string endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211342), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false);
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211372), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211386), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211400), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211414), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211428), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211442), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211456), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211470), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211484), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211498), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211512), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211526), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211020), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211540), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211554), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211568), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211582), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211596), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211610), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211624), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211638), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211652), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211666), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                if (string.IsNullOrEmpty(endValue)) { endValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211680), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352), false); }
                                // This value goes to field 210248 and gets its DecodeTextHashtableValue pass
                                // straight away.
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211694), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210248), false);
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210248));
                                // These locals start empty, so the first call of each chain below
                                // always runs. endText and endCopy are filled later from the
                                // stored end field.
                                string endText = "";
                                string endCopy = "";
                                string locationValue = string.Empty;
                                string organizerValue = string.Empty;
                                string timeZone = string.Empty;
                                string categoryValue = string.Empty;
                                // Six candidates, 211710 to 211804, feed field 211724. It is
                                // decoded straight after its chain.
                                if (string.IsNullOrEmpty(locationValue)) { locationValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211710), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724), false); }
                                if (string.IsNullOrEmpty(locationValue)) { locationValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211748), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724), false); }
                                if (string.IsNullOrEmpty(locationValue)) { locationValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211762), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724), false); }
                                if (string.IsNullOrEmpty(locationValue)) { locationValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211776), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724), false); }
                                if (string.IsNullOrEmpty(locationValue)) { locationValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211790), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724), false); }
                                if (string.IsNullOrEmpty(locationValue)) { locationValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211804), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724), false); }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211724));
                                // Six candidates, 211818 to 211924, feed field 211832, again
                                // decoded straight after the chain.
                                if (string.IsNullOrEmpty(organizerValue)) { organizerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211818), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832), false); }
                                if (string.IsNullOrEmpty(organizerValue)) { organizerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211868), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832), false); }
                                if (string.IsNullOrEmpty(organizerValue)) { organizerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211882), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832), false); }
                                if (string.IsNullOrEmpty(organizerValue)) { organizerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211896), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832), false); }
                                if (string.IsNullOrEmpty(organizerValue)) { organizerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211910), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832), false); }
                                if (string.IsNullOrEmpty(organizerValue)) { organizerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211924), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832), false); }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211832));
                                // Six candidates feed field 211952. Unlike the neighbouring
                                // fields, it is not decoded here; its value is read back first,
                                // further down.
                                if (string.IsNullOrEmpty(timeZone)) { timeZone = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211938), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952), false); }
                                if (string.IsNullOrEmpty(timeZone)) { timeZone = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211974), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952), false); }
                                if (string.IsNullOrEmpty(timeZone)) { timeZone = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211988), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952), false); }
                                if (string.IsNullOrEmpty(timeZone)) { timeZone = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212002), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952), false); }
                                if (string.IsNullOrEmpty(timeZone)) { timeZone = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212016), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952), false); }
                                if (string.IsNullOrEmpty(timeZone)) { timeZone = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212030), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952), false); }
                                // Nine candidates feed field 209798. It gets no decode pass in
                                // this branch.
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212044), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212058), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212072), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212086), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212100), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212114), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212128), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212142), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212156), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209798), false); }
                                // Both 212170 and 212202 are copied into 212184 with no fallback
                                // test between them. How the second value combines with the first
                                // is decided inside CopyColumnValue.
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212170), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212184), false);
                                CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212202), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212184), false);
                                // The time zone is re-read from the stored field rather than taken
                                // from the fallback chain's return value. It is also read before
                                // DecodeTextHashtableValue runs on that key, so the conversions below use the
                                // stored value as it was before that pass. If the key is absent,
                                // the conversions get an empty zone.
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952))) { timeZone = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952)].ToString(); } else { timeZone = ""; }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211952));
                                // startNumber and endNumber use 0 to mean missing. An absent key,
                                // an empty value and text that is not a valid Int64 all end up as
                                // 0.
                                long startNumber = 0L;
                                long endNumber = 0L;
                                string startText;
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)))
                                {
                                    endText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)].ToString();
                                    // Convert.ToInt64 accepts surrounding white space and a
                                    // leading sign but no separators. Text like "12a", or a number
                                    // outside the Int64 range, throws and is caught here as 0,
                                    // while "-5" parses to -5.
                                    if (string.IsNullOrEmpty(endText)) { endNumber = 0L; } else { try { endNumber = System.Convert.ToInt64(endText); } catch { endNumber = 0L; } }
                                }
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)))
                                {
                                    startText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)].ToString();
                                    if (string.IsNullOrEmpty(startText)) { startNumber = 0L; } else { try { startNumber = System.Convert.ToInt64(startText); } catch { startNumber = 0L; } }
                                }
                                // A zero start or end is replaced by the caller's default, stored
                                // as given without parsing, and only when that default is
                                // non-empty. startNumber and endNumber keep their parsed values,
                                // so the swap test below does not see the defaults.
                                if (startNumber == 0L && !string.IsNullOrEmpty(defaultStart)) { items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)] = defaultStart; }
                                if (endNumber == 0L && !string.IsNullOrEmpty(defaultEnd)) { items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)] = defaultEnd; }
                                // Start and end are swapped when end is smaller but non-zero, and
                                // both are written back as decimal text. Start 200 with end 100
                                // become start "100" and end "200". Start 200 with end 0 is not
                                // swapped, and equal values stay as they are.
                                if (endNumber < startNumber && endNumber != 0L)
                                {
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)] = endNumber.ToString();
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)] = startNumber.ToString();
                                }
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)))
                                {
                                    // endCopy keeps the end value from before FileTimeToString runs, so
                                    // that a start can be derived from the raw end value further
                                    // down.
                                    endCopy = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)].ToString();
                                    endText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)].ToString();
                                    // IsAllDigits gates the FileTimeToString conversion. Text it rejects
                                    // is written back unchanged.
                                    if (IsAllDigits(endText)) { endText = FileTimeToString(endText, timeZone); }
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)] = endText;
                                }
                                // When a start field exists, it is converted the same way as the
                                // end field, with the same zone, and written back whether or not
                                // IsAllDigits accepted it.
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)))
                                {
                                    startText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)].ToString();
                                    if (IsAllDigits(startText)) { startText = FileTimeToString(startText, timeZone); }
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)] = startText;
                                }
                                else if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211352)))
                                {
                                    // Only when no start field exists but an end does is a start
                                    // made from the end. startText takes the raw end text kept in
                                    // endCopy, and the block runs only when that copy is non-empty
                                    // and IsAllDigits accepts endText.
                                    startText = endCopy;
                                    if (!string.IsNullOrEmpty(startText) && IsAllDigits(endText))
                                    {
                                        startText = FileTimeToString(startText, timeZone);
                                        try
                                        {
                                            // The converted end is parsed with Convert.ToDateTime,
                                            // moved back 30 minutes and stored as the start. An
                                            // end that converts to 10:30 gives 10:00 on the same
                                            // day, and 00:10 gives 23:40 the day before. The parse
                                            // and ToString both use the current culture, and a
                                            // parse failure is swallowed, leaving no start field.
                                            System.DateTime startTime = System.Convert.ToDateTime(startText);
                                            startTime = startTime.AddMinutes(-30d);
                                            startText = startTime.ToString();
                                            items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210912)] = startText;
                                        }
                                        catch { }
                                    }
                                }
                            }
                            else if (itemType.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212216).ToLower())
                            {
                                // The first date chain for field 212244 has 14 calls. Columns
                                // 211090 and 211554 are also candidates in the start and end
                                // chains of the branch above.
                                string firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212230), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false);
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212266), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212280), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212294), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212308), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212322), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212336), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212350), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212364), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211090), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211554), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212378), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212392), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                if (string.IsNullOrEmpty(firstDateValue)) { firstDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212406), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244), false); }
                                // The second date chain for field 212434 has 14 calls. Column
                                // 212406 ends both this chain and the one above, so when both
                                // chains reach it, 212244 and 212434 get the same value.
                                string secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212420), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false);
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212452), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210964), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212466), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212480), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211610), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212494), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212508), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212522), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211160), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212536), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212550), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212406), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                if (string.IsNullOrEmpty(secondDateValue)) { secondDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212564), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434), false); }
                                // Five candidates feed field 212592. Columns 208310 and 209784 are
                                // also copied into other fields in the branch that fills
                                // header.ContactItems.
                                string ownerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212578), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212592), false);
                                if (string.IsNullOrEmpty(ownerValue)) { ownerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212606), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212592), false); }
                                if (string.IsNullOrEmpty(ownerValue)) { ownerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208310), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212592), false); }
                                if (string.IsNullOrEmpty(ownerValue)) { ownerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212620), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212592), false); }
                                if (string.IsNullOrEmpty(ownerValue)) { ownerValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209784), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212592), false); }
                                // The owner field gets its DecodeTextHashtableValue pass right after its chain.
                                // The date fields are instead converted at the end of this branch.
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212592));
                                // These locals are set empty right before their chains, so each
                                // chain's first call always runs.
                                string priorityValue = string.Empty;
                                // Two candidates feed field 212634, and it is decoded straight
                                // after them.
                                if (string.IsNullOrEmpty(priorityValue)) { priorityValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210000), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634), false); }
                                if (string.IsNullOrEmpty(priorityValue)) { priorityValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212652), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634), false); }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634));
                                string statusValue = string.Empty;
                                string categoryValue = string.Empty;
                                string percentText = string.Empty;
                                // Field 212680 has a single candidate. The if test here always
                                // passes, because statusValue was just set empty.
                                if (string.IsNullOrEmpty(statusValue)) { statusValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212666), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212680), false); }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212680));
                                string thirdDateValue = string.Empty;
                                string reminderValue = string.Empty;
                                // Five candidates feed field 212714. This is one of the four
                                // fields converted by FileTimeToString at the end of the branch.
                                if (string.IsNullOrEmpty(thirdDateValue)) { thirdDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212700), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714), false); }
                                if (string.IsNullOrEmpty(thirdDateValue)) { thirdDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212744), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714), false); }
                                if (string.IsNullOrEmpty(thirdDateValue)) { thirdDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212364), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714), false); }
                                if (string.IsNullOrEmpty(thirdDateValue)) { thirdDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212758), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714), false); }
                                if (string.IsNullOrEmpty(thirdDateValue)) { thirdDateValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212772), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714), false); }
                                // Four candidates feed field 212786. Columns 210964 and 212466 are
                                // also candidates in the second date chain, and this field is not
                                // among those converted below.
                                if (string.IsNullOrEmpty(reminderValue)) { reminderValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210964), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212786), false); }
                                if (string.IsNullOrEmpty(reminderValue)) { reminderValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212466), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212786), false); }
                                if (string.IsNullOrEmpty(reminderValue)) { reminderValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211174), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212786), false); }
                                if (string.IsNullOrEmpty(reminderValue)) { reminderValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212816), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212786), false); }
                                // Four candidates feed field 212830, which is decoded straight
                                // after its chain.
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210232), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212830), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(209824), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212830), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(211694), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212830), false); }
                                if (string.IsNullOrEmpty(categoryValue)) { categoryValue = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212850), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212830), false); }
                                DecodeTextHashtableValue(ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212830));
                                // Nine candidates feed field 212880. It gets no decode pass, and
                                // its stored text is parsed as a number next.
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212866), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212900), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212914), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212928), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212942), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212956), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212970), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212984), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                if (string.IsNullOrEmpty(percentText)) { percentText = CopyColumnValue(ref values, ref columnMap, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212996), ref items, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880), false); }
                                // The stored number decides the two fields added next, 213010 and
                                // 1862. Exactly 0 gives 213036 and 213042, a value strictly
                                // between 0 and 1 gives the truncated percentage and 213068, and
                                // exactly 1 gives 213094 and 213104. Any other value, such as 1.5
                                // or -0.2, adds neither field.
                                if (items != null && items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880)))
                                {
                                    percentText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212880)].ToString();
                                    double percentComplete = System.Convert.ToDouble(percentText);
                                    if (percentComplete == 0d)
                                    {
                                        // Hashtable.Add throws ArgumentException when the key is
                                        // already present. If items already holds 213010 or 1862,
                                        // processing ends here through the inner catch.
                                        items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213010), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213036));
                                        items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1862), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213042));
                                    }
                                    else if (percentComplete > 0d && percentComplete < 1d)
                                    {
                                        // The cast truncates toward zero, so 0.456 gives 45.6 and
                                        // then 45, and 0.999 gives 99. The stored text is
                                        // therefore a whole number from 0 to 99.
                                        int percent = (int)(percentComplete * 100d);
                                        items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213010), percent.ToString());
                                        items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1862), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213068));
                                    }
                                    else if (percentComplete == 1d)
                                    {
                                        items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213010), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213094));
                                        items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1862), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213104));
                                    }
                                }
                                else
                                {
                                    // With no 212880 key, the two fields get the same pair of
                                    // values as the zero case, added in the other order.
                                    items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1862), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213042));
                                    items.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213010), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213036));
                                }
                                // Task dates are converted with an empty time zone, unlike
                                // appointments, which pass the stored zone. Each date is written
                                // back even when IsAllDigits rejects it.
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434)))
                                {
                                    string dateText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434)].ToString();
                                    if (IsAllDigits(dateText)) { dateText = FileTimeToString(dateText, ""); }
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212434)] = dateText;
                                }
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244)))
                                {
                                    string dateText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244)].ToString();
                                    if (IsAllDigits(dateText)) { dateText = FileTimeToString(dateText, ""); }
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212244)] = dateText;
                                }
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714)))
                                {
                                    string dateText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714)].ToString();
                                    if (IsAllDigits(dateText)) { dateText = FileTimeToString(dateText, ""); }
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212714)] = dateText;
                                }
                                // Field 213126 is converted here, although no call in this branch
                                // writes it. Its value comes from items as passed in, or from
                                // inside a called method.
                                if (items.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213126)))
                                {
                                    string dateText = items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213126)].ToString();
                                    if (IsAllDigits(dateText)) { dateText = FileTimeToString(dateText, ""); }
                                    items[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213126)] = dateText;
                                }
                            }
                        }
                    }
                }
                catch
                { }
            }
            catch
            { }
            // result holds one of three things here: the decoded body for the body branch, the raw
            // row text for the schema match, the field-filling branches or an empty split, or
            // whatever value it held when an exception was caught.
            return result;
        }
    }
}
