/*
 * Helpers on the form that turn raw values read through the ESENT session into text: hex and byte
 * conversions, code page and charset resolution, byte-order-mark detection, header field parsing
 * and body decoding. ReadBodyBytes reads one record through the shared jetSessionId and
 * jetDatabaseId, picks a body column by position, and either hands its bytes to
 * ReadStreamFileContent or probes them with the messageCodePage encoding, sending content that
 * carries a looked-up tag through DecompressRtf and RtfToHtml. DecodeText and DecodeBodyText
 * follow the same hex, UTF-8, code page and tag path for values that are already strings. Many
 * methods catch their own exceptions and return an empty or default value, so failures surface as
 * empty text rather than errors.
 */
namespace ExchangeMailBoxRecovery
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Microsoft.Isam.Esent.Interop;

    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Parses hexValue as a 32-bit base-16 number and renders its four bytes in the order
        /// BitConverter.GetBytes yields them, which on a little-endian machine is least significant
        /// first, each byte formatted with the looked-up format string. For input "00000102" the
        /// bytes come out as 02, 01, 00, 00. More than eight hex digits or a non-hex character
        /// makes Convert.ToInt32 throw, and the method returns an empty string. Values from
        /// 80000000 upward parse as negative but still give four bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToLittleEndianHex(string hexValue)
        {
            string str;
            try
            {
                int num = Convert.ToInt32(hexValue, 16);
                byte[] bytes = BitConverter.GetBytes(num);
                string str2 = "";
                foreach (byte num2 in bytes)
                {
                    str2 = str2 + num2.ToString(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32976));
                }
                str = str2;
            }
            catch
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// Returns true only when every character is an ASCII digit from 0 to 9, so signs, spaces
        /// and other Unicode digits fail. An empty string passes because the loop never runs. A
        /// null value throws, so callers test for null first, as GetEncodingByName does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsAllDigits(string value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                if ((ch < '0') || (ch > '9'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tests value case-insensitively against the looked-up pattern. Null or empty input gives
        /// false without building the Regex. DecodeHashtableValue treats a match as a reason to
        /// leave the value undecoded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool MatchesRawPattern(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                string pattern = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x3297E);
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                if (regex.IsMatch(value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves encodingName to an Encoding, starting from Encoding.Default and replacing it
        /// only on success. All-digit names are taken as code page numbers, so "1252" goes to
        /// GetEncoding(1252) while "utf-8" goes to the name overload. Null or empty names, unknown
        /// names or code pages, and digit strings too large for Int32 all end with
        /// Encoding.Default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Encoding GetEncodingByName(string encodingName)
        {
            Encoding @default = Encoding.Default;
            try
            {
                if (!string.IsNullOrEmpty(encodingName))
                {
                    if (IsAllDigits(encodingName))
                    {
                        int codepage = Convert.ToInt32(encodingName);
                        @default = Encoding.GetEncoding(codepage);
                    }
                    else
                    {
                        @default = Encoding.GetEncoding(encodingName);
                    }
                }
                return @default;
            }
            catch
            {
                return @default;
            }
        }

        /// <summary>
        /// Asks EncodingTools.DetectOutgoingEncodings to choose from AllEncodings for text and
        /// takes the first entry of the result. An empty result or any exception gives fallback
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Encoding DetectEncoding(string text, Encoding fallback)
        {
            try
            {
                Encoding[] encodings = href.Utils.EncodingTools.DetectOutgoingEncodings(text, href.Utils.EncodingTools.AllEncodings, true);
                if (encodings.Length > 0)
                {
                    return encodings[0];
                }
            }
            catch
            {
            }
            return fallback;
        }

        /// <summary>
        /// Writes bytes to a scratch file under workTempPath, reads its first four bytes back and
        /// compares them with byte-order marks: UTF-7, UTF-8, UTF-16 little and then big endian,
        /// and big-endian UTF-32. ASCII is returned when no mark matches. It is also returned when
        /// the old scratch file cannot be deleted or the new one cannot be written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Encoding DetectEncodingFromBom(byte[] bytes)
        {
            string path = replacePath(workTempPath) + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x329A6);
            if (File.Exists(path))
            {
                try
                {
                    File.Delete(replacePath(workTempPath) + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x329A6));
                }
                catch
                {
                    return Encoding.ASCII;
                }
            }
            try
            {
                File.WriteAllBytes(path, bytes);
            }
            catch
            {
                return Encoding.ASCII;
            }
            // Slots that are not filled stay zero. A short input can still match the two- and
            // three-byte marks but never the four-byte one: the two bytes FF FE give
            // Encoding.Unicode.
            byte[] buffer2 = new byte[4];
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                stream.Read(buffer2, 0, 4);
            }
            if (((buffer2[0] == 0x2b) && (buffer2[1] == 0x2f)) && (buffer2[2] == 0x76))
            {
                return Encoding.UTF7;
            }
            if (((buffer2[0] == 0xef) && (buffer2[1] == 0xbb)) && (buffer2[2] == 0xbf))
            {
                return Encoding.UTF8;
            }
            // The two-byte FF FE test runs before any four-byte check, so input starting FF FE is
            // always reported as little-endian UTF-16.
            if ((buffer2[0] == 0xff) && (buffer2[1] == 0xfe))
            {
                return Encoding.Unicode;
            }
            if ((buffer2[0] == 0xfe) && (buffer2[1] == 0xff))
            {
                return Encoding.BigEndianUnicode;
            }
            if (((buffer2[0] == 0) && (buffer2[1] == 0)) && ((buffer2[2] == 0xfe) && (buffer2[3] == 0xff)))
            {
                // UTF32Encoding(true, true) is big-endian with a byte-order mark, which matches
                // the 00 00 FE FF prefix.
                return new UTF32Encoding(true, true);
            }
            return Encoding.ASCII;
        }

        /// <summary>
        /// Re-encodes source as UTF-8 and widens each byte to a char. ASCII passes through
        /// unchanged, but each non-ASCII character becomes two to four chars in the range 0 to 255.
        /// For example, "é" (U+00E9) becomes the bytes C3 A9 and so "Ã©". With skipNulls set, zero
        /// bytes are dropped. The trimmed result goes to plainText. If anything throws, a null
        /// source for example, plainText keeps the value the caller passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DecodeToText(string source, ref string plainText, bool skipNulls)
        {
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(source);
                // Capacity is about 110 percent of the source length plus one, so 100 characters
                // give 111. Multi-byte input can exceed this, and the builder then grows on its
                // own.
                StringBuilder builder = new StringBuilder(source.Length + (int)(source.Length * 0.1) + 1);
                foreach (byte b in bytes)
                {
                    // Each byte maps to the char with the same number, so no byte is lost or
                    // rejected here.
                    char ch = (char)b;
                    if (skipNulls)
                    {
                        if (ch != 0)
                        {
                            builder.Append(ch);
                        }
                    }
                    else
                    {
                        builder.Append(ch);
                    }
                }
                plainText = builder.ToString().Trim();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces table[key] with its DecodeToText form, with nulls removed. A missing key, an
        /// empty value, or a value matching MatchesRawPattern leaves the entry untouched. A key
        /// stored with a null value throws on ToString, and the catch also leaves that entry as it
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DecodeHashtableValue(ref Hashtable table, string key)
        {
            try
            {
                string tmpString = string.Empty;
                string plainText = string.Empty;
                if (table.ContainsKey(key))
                {
                    tmpString = table[key].ToString();
                }
                if (string.IsNullOrEmpty(tmpString))
                {
                    return;
                }
                if (MatchesRawPattern(tmpString))
                {
                    return;
                }
                DecodeToText(tmpString, ref plainText, true);
                table[key] = plainText;
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Builds one 64-bit number from two hex parts. Each part goes through ToLittleEndianHex,
        /// the high part's text is placed before the low part's, and the joined string is parsed as
        /// base 16. A part that ToLittleEndianHex cannot parse adds nothing, so the other part is
        /// parsed alone. Anything Convert.ToUInt64 rejects, such as non-hex text or more than
        /// sixteen digits, gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ulong CombineHexToUInt64(string lowPart, string highPart)
        {
            uint num2 = 0;
            try
            {
                string str = "";
                string str2 = "";
                if (!string.IsNullOrEmpty(lowPart))
                {
                    str = ToLittleEndianHex(lowPart);
                }
                if (!string.IsNullOrEmpty(highPart))
                {
                    str2 = ToLittleEndianHex(highPart);
                }
                return Convert.ToUInt64(str2 + str, 16);
            }
            catch
            {
                return num2;
            }
        }

        /// <summary>
        /// Runs the first looked-up pattern over input and, only if it finds nothing, the second.
        /// From the first match, group 1 goes to firstGroup and group 2 to secondGroup. With no
        /// match, or on a regex error, both ref values keep what the caller passed in. The returned
        /// string is always empty, so results come back only through the ref parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ParseMatchGroups(string input, ref string secondGroup, ref string firstGroup)
        {
            string str2;
            string str = "";
            try
            {
                MatchCollection matchs = Regex.Matches(input, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x329B6));
                if (matchs.Count == 0)
                {
                    matchs = Regex.Matches(input, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A08));
                }
                if (matchs.Count >= 1)
                {
                    firstGroup = matchs[0].Groups[1].Value;
                    secondGroup = matchs[0].Groups[2].Value;
                }
                str2 = str;
            }
            catch
            {
                str2 = str;
            }
            return str2;
        }

        /// <summary>
        /// Clears the three outputs, splits header on the looked-up separator, and fills each
        /// output from the first piece that contains its key in lower case and starts with its
        /// exact, case-sensitive prefix. The key tests form an else-if chain, so a piece matching
        /// the first key is never tested for the second or third. A field that is already set is
        /// not overwritten by later pieces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseHeaderFields(string header, ref string first, ref string second, ref string third)
        {
            try
            {
                first = "";
                second = "";
                third = "";
                if (string.IsNullOrEmpty(header))
                {
                    return;
                }
                // RemoveEmptyEntries drops empty pieces, so the length check below stops only a
                // header made entirely of separators.
                string[] sArray = header.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A5A) }, StringSplitOptions.RemoveEmptyEntries);
                if (sArray.Length < 1)
                {
                    return;
                }
                foreach (string str in sArray)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (str.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A62)))
                        {
                            // Substring(0, 6) throws for a piece shorter than six characters. The
                            // catch outside the loop then ends parsing, so fields not yet found
                            // stay empty. The four-character checks below behave the same way.
                            if ((str.Substring(0, 6) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A70)) && string.IsNullOrEmpty(first))
                            {
                                // Replace removes every occurrence of the looked-up text in the
                                // piece, not just the leading one, before trimming.
                                first = str.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A80), "").Trim();
                            }
                        }
                        else if (str.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A8E)))
                        {
                            if ((str.Substring(0, 4) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32A98)) && string.IsNullOrEmpty(second))
                            {
                                second = str.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AA4), "").Trim();
                            }
                        }
                        else if (str.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AAE)))
                        {
                            if ((str.Substring(0, 4) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AB8)) && string.IsNullOrEmpty(third))
                            {
                                third = str.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AC4), "").Trim();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Pulls a charset name out of content. It finds the first of three looked-up keys that is
        /// present, cuts the text after that key at the nearest looked-up terminator, and strips
        /// whitespace, quotes, angle brackets, backslashes and equals signs. A later key is
        /// searched for only when every earlier one is absent. The name is returned only if
        /// Encoding.GetEncoding accepts it, otherwise messageCharsetName is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCharsetName(string content, ref bool found)
        {
            string returnString = string.Empty;
            string str2 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32ACE);
            bool flag = false;
            // found starts true and is cleared on each fallback path, so callers can tell a
            // declared charset from the default messageCharsetName.
            found = true;
            try
            {
                if (string.IsNullOrEmpty(content))
                {
                    found = false;
                    return messageCharsetName;
                }
                // Positions are found in a lower-cased copy, so keys match regardless of case, and
                // are then used to slice the original content.
                int index = content.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32ACE));
                if (index < 0)
                {
                    index = content.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AE2));
                    if (index < 0)
                    {
                        index = content.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AFA));
                        if (index >= 0)
                        {
                            str2 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AFA);
                            flag = true;
                        }
                    }
                    else
                    {
                        str2 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32AE2);
                        flag = true;
                    }
                }
                else
                {
                    str2 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32ACE);
                    flag = true;
                }
                // str2 holds the key that was found, or the first key by default. flag records
                // whether any key was found in content. Without flag, returnString stays empty and
                // the else branch below falls back.
                if (!string.IsNullOrEmpty(str2))
                {
                    if (flag)
                    {
                        // Skips the key plus three more characters before looking for a
                        // terminator. If content ends before that point, Substring throws and the
                        // catch returns messageCharsetName with found false.
                        returnString = content.Substring(index + str2.Length + 3);
                        // Each terminator is searched for in turn. A hit counts only if it lies
                        // within the first 20 characters after the skip; a farther hit counts as
                        // none and the next terminator is tried. The last terminator has no
                        // distance limit.
                        int num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x7EE));
                        if (num2 > 20)
                        {
                            num2 = -1;
                        }
                        if (num2 < 0)
                        {
                            num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x325EE));
                            if (num2 > 20)
                            {
                                num2 = -1;
                            }
                            if (num2 < 0)
                            {
                                num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B10));
                                if (num2 > 20)
                                {
                                    num2 = -1;
                                }
                                if (num2 < 0)
                                {
                                    num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x3254A));
                                    if (num2 > 20)
                                    {
                                        num2 = -1;
                                    }
                                    if (num2 < 0)
                                    {
                                        num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32544));
                                        if (num2 > 20)
                                        {
                                            num2 = -1;
                                        }
                                        if (num2 < 0)
                                        {
                                            num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x506));
                                            if (num2 > 20)
                                            {
                                                num2 = -1;
                                            }
                                            if (num2 < 0)
                                            {
                                                num2 = returnString.ToLower().IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B16));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The slice starts at the key itself and runs for the key length plus
                        // three plus the terminator offset. For example, a 7-character key at
                        // index 40 with a terminator 5 characters into the tail takes
                        // content.Substring(40, 15). The key is removed from the slice below. With
                        // no terminator, the whole tail after the skip is kept instead.
                        if (num2 >= 0)
                        {
                            returnString = content.Substring(index, (str2.Length + 3) + num2);
                        }
                    }
                    if (!string.IsNullOrEmpty(returnString))
                    {
                        // The slice is lower-cased before the key is removed, so a name taken from
                        // content comes back in lower case.
                        returnString = returnString.ToLower().Replace(str2, "");
                        returnString = returnString.Trim();
                        returnString = returnString.Trim(new char[] { '\\', '"', '>', '<', '\'', '=' });
                        returnString = returnString.Trim();
                        // A slice that strips down to nothing yields messageCharsetName while found stays
                        // true. found is cleared only when the slice itself is empty or the name
                        // fails to resolve.
                        if (string.IsNullOrEmpty(returnString))
                        {
                            returnString = messageCharsetName;
                        }
                    }
                    else
                    {
                        returnString = messageCharsetName;
                        found = false;
                    }
                    try
                    {
                        // Only names that Encoding.GetEncoding accepts are returned. Anything else
                        // falls back to messageCharsetName with found false.
                        Encoding.GetEncoding(returnString);
                        return returnString;
                    }
                    catch
                    {
                        returnString = messageCharsetName;
                        found = false;
                        return returnString;
                    }
                }
                found = false;
                returnString = messageCharsetName;
            }
            catch
            {
                found = false;
                returnString = messageCharsetName;
            }
            return returnString;
        }

        /// <summary>
        /// Copies the value for columnName from values into target under targetKey. columnIndexes
        /// maps a column name to its position in values, stored as text. A new key is added
        /// directly. An existing key is extended with the looked-up separator and the new value
        /// only when append is true and the current text does not already contain that value. The
        /// index text is returned whenever values holds a non-empty entry at that position, even if
        /// target is left unchanged. A missing column, an empty entry, or a non-numeric or negative
        /// index gives an empty result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CopyColumnValue(ref List<string> values, ref Hashtable columnIndexes, string columnName, ref Hashtable target, string targetKey, bool append)
        {
            string str4 = "";
            try
            {
                if (columnIndexes.ContainsKey(columnName))
                {
                    string str = columnIndexes[columnName].ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        int index = Convert.ToInt32(str);
                        if ((values.Count > index) && !string.IsNullOrEmpty(values[index]))
                        {
                            if (!target.ContainsKey(targetKey))
                            {
                                target.Add(targetKey, values[index]);
                            }
                            else if (append && !target[targetKey].ToString().Contains(values[index]))
                            {
                                target[targetKey] = target[targetKey].ToString() + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x323DA) + values[index];
                            }
                            str4 = str;
                        }
                    }
                }
            }
            catch
            {
                str4 = "";
            }
            return str4;
        }

        /// <summary>
        /// Reads one record's body and returns it as bytes. It returns null when recordKey is empty
        /// or no body text is found. charset is cleared first and is set only when the record has a
        /// non-empty value at the position named by the third submittedFields entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ReadBodyBytes(string tableName, string recordKey, ref string charset)
        {
            byte[] encryptedValue = null;
            charset = "";
            try
            {
                if (string.IsNullOrEmpty(recordKey))
                {
                    return encryptedValue;
                }
                // Only the first 16 characters of recordKey are kept, so a 20-character key loses
                // its last 4 before HexToBytes converts it.
                if (recordKey.Length > 16)
                {
                    recordKey = recordKey.Substring(0, 16);
                }
                byte[] bytes = TextParsing.HexToBytes(recordKey);
                string[] columnNames = GetTableColumns(2003, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x1244), "");
                List<Func<JET_SESID, JET_TABLEID, string>> recordGetters = new List<Func<JET_SESID, JET_TABLEID, string>>();
                JET_SESID sesid = jetSessionId;
                object tableid = null;
                Hashtable submittedFields = new Hashtable();
                // BuildColumnReaders fills recordGetters, tableid and submittedFields. Below,
                // submittedFields serves as a map from looked-up names to positions in the split
                // record string.
                BuildColumnReaders(sesid, jetDatabaseId, tableName, columnNames, ref recordGetters, ref tableid, ref submittedFields, false);
                try
                {
                    if (recordGetters.Count > 0)
                    {
                        string str = ReadColumnValue(sesid, jetDatabaseId, tableName, recordGetters, bytes);
                        string str2 = "";
                        string str3 = "";
                        string str4 = "";
                        // The record comes back as one string and is split on the looked-up
                        // separator, so the positions from submittedFields can index into the
                        // parts.
                        List<string> list2 = SplitOnSeparator(str, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B1C), false);
                        if (submittedFields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B30)] != null)
                        {
                            str2 = submittedFields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B30)].ToString();
                        }
                        if (submittedFields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B3E)] != null)
                        {
                            str3 = submittedFields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B3E)].ToString();
                        }
                        if (submittedFields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B4C)] != null)
                        {
                            str4 = submittedFields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B4C)].ToString();
                        }
                        // The position from the first field is preferred and the second is the
                        // fallback. If neither position holds text, str becomes empty and no bytes
                        // are produced. A non-numeric position makes Convert.ToInt32 throw, and
                        // the inner catch then leaves the result null.
                        if ((!string.IsNullOrEmpty(str2) && (list2.Count > Convert.ToInt32(str2))) && (!string.IsNullOrEmpty(str2) && !string.IsNullOrEmpty(list2[Convert.ToInt32(str2)])))
                        {
                            str = list2[Convert.ToInt32(str2)];
                        }
                        else if ((!string.IsNullOrEmpty(str3) && (list2.Count > Convert.ToInt32(str3))) && (!string.IsNullOrEmpty(str3) && !string.IsNullOrEmpty(list2[Convert.ToInt32(str3)])))
                        {
                            str = list2[Convert.ToInt32(str3)];
                        }
                        else
                        {
                            str = "";
                        }
                        if ((!string.IsNullOrEmpty(str4) && (list2.Count > Convert.ToInt32(str4))) && (!string.IsNullOrEmpty(str4) && !string.IsNullOrEmpty(list2[Convert.ToInt32(str4)])))
                        {
                            charset = list2[Convert.ToInt32(str4)];
                        }
                        if (!string.IsNullOrEmpty(str))
                        {
                            encryptedValue = TextParsing.HexToBytes(str);
                            // This repeats the test that chose the first field. Bytes taken from
                            // it go to ReadStreamFileContent with currentStmFilePath, while bytes
                            // from the fallback field are probed below.
                            if (!string.IsNullOrEmpty(str2) && (list2.Count > Convert.ToInt32(str2)) && !string.IsNullOrEmpty(list2[Convert.ToInt32(str2)]))
                            {
                                // Cleared before ReadStreamFileContent fills it through ref.
                                stmAttachmentNames = "";
                                if (encryptedValue != null)
                                {
                                    encryptedValue = ReadStreamFileContent(encryptedValue, currentStmFilePath, ref stmAttachmentNames);
                                }
                            }
                            else
                            {
                                string str5;
                                // The decoded string serves only as a probe. Unless its first ten
                                // characters, after the looked-up text is removed, contain the
                                // looked-up tag, the raw hex-decoded bytes are returned unchanged.
                                // When the tag is present, the bytes go through DecompressRtf and
                                // RtfToHtml, and the result is returned as UTF-8.
                                if (encryptedValue != null)
                                {
                                    str = GetEncodingByName(messageCodePage).GetString(encryptedValue);
                                }
                                else
                                {
                                    str = "";
                                }
                                str = ReplaceText(new StringBuilder(str, str.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
                                if (str.Length >= 10)
                                {
                                    str5 = str.Substring(0, 10);
                                }
                                else
                                {
                                    str5 = str;
                                }
                                if (str5.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B5A)))
                                {
                                    str = DecompressRtf(encryptedValue, GrkhSNaZbx, workTempPath);
                                    str = ReplaceText(new StringBuilder(str, str.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
                                    str = RtfToHtml(str);
                                    encryptedValue = Encoding.UTF8.GetBytes(str);
                                }
                            }
                        }
                        list2.Clear();
                    }
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
            return encryptedValue;
        }

        /// <summary>
        /// Removes every occurrence of the looked-up text from text. A null text throws on Length,
        /// and the result is then empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveMarker(string text)
        {
            string str = "";
            try
            {
                str = ReplaceText(new StringBuilder(text, text.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
                return str;
            }
            catch
            {
                return str;
            }
        }

        /// <summary>
        /// Drops one trailing ch if it is there, shortening the builder itself as well as the
        /// returned string. builder must not be empty, because index -1 throws and nothing here
        /// catches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string TrimEndChar(StringBuilder builder, char ch)
        {
            if (builder[builder.Length - 1] == ch)
            {
                builder.Length -= 1;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Drops at most one leading ch. Unlike TrimEndChar, it leaves builder unchanged and
        /// returns a shorter copy. An empty builder throws on index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string TrimStartChar(StringBuilder builder, char ch)
        {
            if (builder[0] == ch)
            {
                return builder.ToString(1, builder.Length - 1);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Strips every leading and trailing ch. The builder is truncated after the last kept
        /// character, but the start offset applies only to the returned string, so the caller's
        /// builder keeps any leading run. For "--ab--" with '-', start is 2 and end is 3, the
        /// builder becomes "--ab", and "ab" is returned. If every character is ch, or builder is
        /// empty, end stays -1, the builder is emptied and the result is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string TrimChar(StringBuilder builder, char ch)
        {
            int start = 0;
            int end = -1;
            for (int i = 0; i < builder.Length; i++)
            {
                if (builder[i] != ch)
                {
                    start = i;
                    break;
                }
            }
            for (int j = builder.Length - 1; j >= 0; j--)
            {
                if (builder[j] != ch)
                {
                    end = j;
                    break;
                }
            }
            builder.Length = end + 1;
            return builder.ToString(start, builder.Length - start);
        }

        /// <summary>
        /// Replaces every occurrence of oldValue in builder, changing the builder itself, and
        /// returns the resulting text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReplaceText(StringBuilder builder, string oldValue, string newValue)
        {
            builder.Replace(oldValue, newValue);
            return builder.ToString();
        }

        /// <summary>
        /// Builds readers for a single looked-up column of tableName, lets ReadMessageColumns fill
        /// header.coulmnArrayList for the record id, and returns that column's text. A recordId
        /// that is not a valid Int64 is read as id 0. If several entries carry the column's key,
        /// the last one wins. flag is passed on to BuildColumnReaders. Any failure gives an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ReadColumnValue(string tableName, string recordId, bool flag, string extra1, string extra2, ExMailHeaderClass header)
        {
            string value = "";
            try
            {
                long id = 0L;
                try
                {
                    id = Convert.ToInt64(recordId);
                }
                catch
                {
                }
                string[] columnNames = new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x1734) };
                List<Func<JET_SESID, JET_TABLEID, string>> recordGetters = new List<Func<JET_SESID, JET_TABLEID, string>>();
                JET_SESID sesid = jetSessionId;
                object tableid = null;
                Hashtable submittedFields = new Hashtable();
                BuildColumnReaders(sesid, jetDatabaseId, tableName, columnNames, ref recordGetters, ref tableid, ref submittedFields, flag);
                try
                {
                    ReadMessageColumns(sesid, jetDatabaseId, tableName, recordGetters, id, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B66), header);
                    foreach (HashGeyTable item in header.coulmnArrayList)
                    {
                        if (item.key == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x1734))
                        {
                            value = item.value;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            return value;
        }

        /// <summary>
        /// Walks values by position and, for each non-empty value, finds the column name whose
        /// stored index text equals that position. index grows for empty values too, so positions
        /// stay in step with columnIndexes. For example, with {"A": "0", "B": "1"}, the second
        /// value maps to "B". Values whose column name contains the looked-up text are parsed as
        /// Int64 and given to FileTimeToString. All other values go through DecodeToText with nulls
        /// removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DecodeColumnValues(Hashtable columnIndexes, List<string> values)
        {
            int index = -1;
            foreach (string str in values)
            {
                string str2 = "";
                index++;
                if (!string.IsNullOrEmpty(str))
                {
                    foreach (DictionaryEntry entry in columnIndexes)
                    {
                        if (entry.Value.ToString() == index.ToString())
                        {
                            str2 = entry.Key.ToString();
                            break;
                        }
                    }
                    string plainText = "";
                    if (str2.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B7A)))
                    {
                        try
                        {
                            long num2 = Convert.ToInt64(str);
                            // A negative number prints with a minus sign, so it fails IsAllDigits
                            // and is skipped.
                            if (IsAllDigits(num2.ToString()))
                            {
                                FileTimeToString(num2.ToString(), "");
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        DecodeToText(str, ref plainText, true);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a Windows file time, given as decimal text, to a local DateTime string in the
        /// current culture. Text of three characters or fewer, such as "0" or "-1", gives an empty
        /// string. long.MaxValue becomes DateTime.MaxValue. Non-numeric text, and values that
        /// FromFileTime rejects such as "-1000", also give an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FileTimeToString(string fileTime, string format)
        {
            string str;
            try
            {
                if (fileTime.Length > 3)
                {
                    long num = Convert.ToInt64(fileTime);
                    DateTime time = DateTime.MaxValue;
                    if (!num.Equals(long.MaxValue))
                    {
                        time = DateTime.FromFileTime(num);
                    }
                    str = time.ToString();
                }
                else
                {
                    str = "";
                }
            }
            catch
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// True when text matches the looked-up pattern anywhere. DecodeText and DecodeBodyText use
        /// it to decide whether to run text through HexToBytes. A null text throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsEncodedText(string text) =>
            Regex.IsMatch(text, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B80));

        /// <summary>
        /// Text that passes IsEncodedText is converted with HexToBytes and read as UTF-8. If that
        /// string lacks the looked-up probe text, it goes through the three-argument DecodeText
        /// overload. If it contains the probe text, the raw bytes are decoded again with the
        /// messageCodePage encoding. A null byte result clears the text. Every path then removes
        /// the looked-up removal text. If anything throws, text is returned as far as it had been
        /// rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string DecodeText(string text)
        {
            string plainText = string.Empty;
            try
            {
                if (IsEncodedText(text))
                {
                    byte[] src = TextParsing.HexToBytes(text);
                    if (src != null)
                    {
                        string str2 = Encoding.UTF8.GetString(src);
                        if (!str2.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x325C8)))
                        {
                            DecodeText(str2, ref plainText, true);
                            text = plainText;
                        }
                        else
                        {
                            text = GetEncodingByName(messageCodePage).GetString(src);
                        }
                    }
                    else
                    {
                        text = "";
                    }
                }
                text = ReplaceText(new StringBuilder(text, text.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
            }
            catch
            {
            }
            return text;
        }

        /// <summary>
        /// Works like DecodeHashtableValue, but the value goes through the three-argument
        /// DecodeText overload and there is no MatchesRawPattern check. Any non-empty value is
        /// therefore replaced with the overload's output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DecodeTextHashtableValue(ref Hashtable table, string key)
        {
            try
            {
                string bodyType = string.Empty;
                string t = string.Empty;
                if (table.ContainsKey(key))
                {
                    bodyType = table[key].ToString();
                }
                if (string.IsNullOrEmpty(bodyType))
                {
                    return;
                }
                DecodeText(bodyType, ref t, true);
                table[key] = t;
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Decodes a body value in two rounds: the three-argument DecodeText overload first, then
        /// the hex, UTF-8 and code page path of DecodeText on its output. Hex text whose first ten
        /// characters, after the removal text is taken out, contain the looked-up tag is rebuilt
        /// from the bytes through DecompressRtf and RtfToHtml. Text that is not hex goes through
        /// ConvertBodyText instead. The method has no catch of its own, so exceptions from these
        /// calls reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string DecodeBodyText(string text)
        {
            string bodyType = string.Empty;
            // DecodeText runs first, so the pattern test below sees its output, not the raw text.
            DecodeText(text, ref bodyType, true);
            text = bodyType;
            bodyType = string.Empty;
            if (IsEncodedText(text))
            {
                byte[] src = TextParsing.HexToBytes(text);
                if (src != null)
                {
                    string str2 = Encoding.UTF8.GetString(src);
                    if (!str2.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x325C8)))
                    {
                        DecodeText(str2, ref bodyType, true);
                        text = bodyType;
                    }
                    else
                    {
                        text = GetEncodingByName(messageCodePage).GetString(src);
                    }
                }
                else
                {
                    text = "";
                }
                text = ReplaceText(new StringBuilder(text, text.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
                string str3 = (text.Length < 10) ? text : text.Substring(0, 10);
                if (str3.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32B5A)))
                {
                    // DecompressRtf gets the hex-decoded bytes src, not the probe string, so the
                    // earlier code page decode only chooses which path is taken.
                    text = DecompressRtf(src, GrkhSNaZbx, workTempPath);
                    text = ReplaceText(new StringBuilder(text, text.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
                    text = RtfToHtml(text);
                }
            }
            else
            {
                text = ConvertBodyText(text, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32BAC));
                text = ReplaceText(new StringBuilder(text, text.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x32538), "");
            }
            return text;
        }
    }
}
