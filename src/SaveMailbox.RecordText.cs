/*
 * Turns raw record text from a mailbox store into readable values for the SaveMailbox form. It
 * splits hex-counted value strings into delimited lines, re-encodes header text and pulls out the
 * message id, sender, recipient and copy names, and picks address and identifier values out of
 * block data. ParseHeaderFields first passes text through ToUtf8ByteChars, which asks
 * isUTF8Encode2 whether to re-encode; isUTF8Encode2 reads the form's messageCharset field. Header
 * pieces are then decoded through DecodeEncodedWordsOrEmpty. ExtractLegacyDnAddress and
 * ExtractValueFromLines clean their candidates with removeSpecialCharater and the form's
 * LstSpecialCharaters list. Several methods catch every exception and keep or return whatever was
 * built so far.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using ExchangeMailBoxRecovery.Properties;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        #region "New Methods"

        /// <summary>
        /// Splits a value string into lines: the item count in decimal, then one line per item
        /// found, then a line holding the original text. The first four characters are two
        /// two-character block markers, characters 4-5 are the hex count, and each item is cut out
        /// between a fixed six-character gap and the next marker or a fixed width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string addVirtualFieldAndValueToDBLine(string param)
        {
            // length is the read cursor into param; it moves past the header, past a six-character
            // gap before each item, and past each item kept.
            int length = 0;
            string lineDelimiter = StringResources.LineDelimiter;
            string StartOfBlockData = string.Empty;
            string EndOfBlockData = string.Empty;
            string data = string.Empty;
            StringBuilder str = new StringBuilder();

            try
            {
                if (!string.IsNullOrEmpty(param))
                {
                    if (param.Length >= 10)
                    {
                        int StartPoint = 4;
                        int HowMuchDigit = 2;

                        length = length + StartPoint;

                        string messageLen = param.Substring(length, HowMuchDigit);
                        // Characters 0-1 and 2-3 are the two markers searched for below when
                        // finding where an item ends.
                        StartOfBlockData = param.Substring(0, 2);
                        EndOfBlockData = param.Substring(2, 2);

                        int messageIntLen = 0;
                        if (!string.IsNullOrEmpty(messageLen))
                        {
                            // The count is hex: "0A" gives 10 and "1F" gives 31, and the decimal
                            // form is what becomes the first output line. A pair that is not hex
                            // throws here, and the catch returns an empty string because nothing
                            // has been appended yet.
                            messageIntLen = Convert.ToInt32(messageLen, 16);
                            messageLen = messageIntLen.ToString();
                        }

                        // After the header the cursor is 6; StartPoint is reused as the gap added
                        // before each item, so the first item is searched from index 12.
                        length = length + HowMuchDigit;
                        StartPoint = 6;
                        // HowMuchText is the width of the current item and is not reset per item,
                        // so from the second item on the fixed-width fallback uses the previous
                        // item's width rather than 4.
                        int HowMuchText = 4;

                        if (!string.IsNullOrEmpty(messageLen))
                        {
                            if (messageIntLen > 0)
                            {
                                str.Append(messageLen);
                                str.Append(lineDelimiter);

                                // The loop runs the declared number of times, but items whose
                                // start falls at or past the end of the text are skipped, so fewer
                                // value lines than the count line states may follow.
                                for (int i = 0; i < messageIntLen; i++)
                                {
                                    length = length + StartPoint;
                                    if (length < param.Length)
                                    {
                                        // IndexOf returns -1 when a marker is absent, and the > 0
                                        // tests treat that as not found. A start marker directly
                                        // followed by the end marker moves the position onto that
                                        // end marker.
                                        int startMarkerPos = param.IndexOf(StartOfBlockData, length);
                                        if ((startMarkerPos > 0) && (param.Substring(startMarkerPos + 2, 2) == EndOfBlockData))
                                        {
                                            startMarkerPos += 2;
                                        }

                                        int endMarkerPos = param.IndexOf(EndOfBlockData, length);
                                        // If a found marker lies in the last three characters, the
                                        // two-character lookahead throws and the catch returns the
                                        // lines built so far without the original-value line.
                                        if ((endMarkerPos > 0) && (param.Substring(endMarkerPos + 2, 2) == EndOfBlockData))
                                        {
                                            endMarkerPos += 2;
                                        }

                                        int nextPos = 0;
                                        // The item ends at whichever marker comes first. When only
                                        // the start marker is found, endMarkerPos is -1, this test
                                        // fails, and the fixed-width fallback is used instead.
                                        if ((startMarkerPos > 0) && (startMarkerPos < endMarkerPos))
                                        {
                                            nextPos = startMarkerPos;
                                        }
                                        else if (endMarkerPos > 0)
                                        {
                                            nextPos = endMarkerPos;
                                        }
                                        else if (length + HowMuchText <= param.Length)
                                        {
                                            nextPos = length + HowMuchText;
                                        }
                                        else if (length + HowMuchText > param.Length)
                                        {
                                            nextPos = param.Length;
                                        }

                                        // Example: a cursor of 12 and an end marker at 16 give a
                                        // width of 4. A marker found right at the cursor gives 0,
                                        // which falls back to 4, clipped to the characters left.
                                        HowMuchText = nextPos - length;

                                        if (HowMuchText == 0)
                                        {
                                            HowMuchText = 4;
                                            if (length + HowMuchText > param.Length)
                                            {
                                                HowMuchText = param.Length - length;
                                            }
                                        }

                                        if (HowMuchText > 0)
                                        {
                                            data = param.Substring(length, HowMuchText);

                                            // Only the last four characters of a longer slice are
                                            // kept, and the cursor then advances by the kept
                                            // length, not by the slice width.
                                            if (data.Length > 4)
                                            {
                                                data = data.Substring(data.Length - 4);
                                            }

                                            if (!string.IsNullOrEmpty(data))
                                            {
                                                // Only slices with no hex letters are candidates for
                                                // shortening. Of those, four-character ones whose
                                                // last two characters are not "00" and match a
                                                // marker, "ff" or "fe" are cut to those last two
                                                // characters.
                                                if (data.ToLower().IndexOfAny(new char[] { 'a', 'b', 'c', 'd', 'e', 'f' }) < 0)
                                                {
                                                    if (data.Length >= 4)
                                                    {
                                                        if (data.Substring(2, 2) != "00")
                                                        {
                                                            if (
                                                                    (data.Substring(2, 2).ToLower().Contains(StartOfBlockData))
                                                                    ||
                                                                    (data.Substring(2, 2).ToLower().Contains(EndOfBlockData))
                                                                    ||
                                                                    (data.Substring(2, 2).ToLower().Contains("ff"))
                                                                    ||
                                                                    (data.Substring(2, 2).ToLower().Contains("fe"))
                                                               )
                                                            {
                                                                data = data.Substring(2, 2);
                                                            }
                                                        }
                                                    }
                                                }

                                                //check data here
                                                length = length + data.Length;

                                                // Each item becomes its own delimited line after the
                                                // count line.
                                                str.Append(data);
                                                str.Append(lineDelimiter);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Every run that does not throw ends with this line, including null or short
                // input; for text under ten characters it is the only line written.
                str.Append("Original Value " + param);
                str.Append(lineDelimiter);
                return str.ToString();
            }
            catch
            {
                return str.ToString();
            }
        }

        /// <summary>
        /// Reads the same hex count at characters 4-5 but splits everything after character 6 into
        /// that many equal slices and drops the first six characters of each. Example: 30
        /// characters after the header with a count of 3 give slices of 10, each emitting its last
        /// 4 characters; with 32 characters, the 2 left over by integer division are never read.
        /// The trailer label here has no space before the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string addVirtualFieldAndValueToDBLine2(string param)
        {
            string lineDelimiter = StringResources.LineDelimiter;
            StringBuilder str = new StringBuilder();

            try
            {
                if (!string.IsNullOrEmpty(param))
                {
                    if (param.Length >= 10)
                    {
                        int StartPoint = 2;
                        int HowMuchDigit = 4;
                        // This reads the two characters at index 4, the same hex pair as the
                        // method above; a pair that is not hex throws and the method returns an
                        // empty string.
                        string messageLen = param.Substring(HowMuchDigit, StartPoint);

                        int messageIntLen = 0;
                        if (!string.IsNullOrEmpty(messageLen))
                        {
                            messageIntLen = Convert.ToInt32(messageLen, 16);
                            messageLen = messageIntLen.ToString();
                        }

                        if (!string.IsNullOrEmpty(messageLen))
                        {
                            if (messageIntLen > 0)
                            {
                                str.Append(messageLen);
                                str.Append(lineDelimiter);
                                string tmpData = param.Substring(HowMuchDigit + StartPoint);
                                int tmpdatalen = tmpData.Length;
                                // Integer division sets the slice width; if the count exceeds the
                                // remaining length the width is 0 and every slice is empty, so
                                // only the count line and the trailer are written.
                                int howmuchheresht = tmpdatalen / messageIntLen;
                                int redpos = 0;

                                for (int i = 0; i < messageIntLen; i++)
                                {
                                    if (howmuchheresht <= tmpData.Length)
                                    {
                                        string data = tmpData.Substring(redpos, howmuchheresht);
                                        // Slices of six characters or fewer produce no line at
                                        // all.
                                        if (data.Length > HowMuchDigit + StartPoint)
                                        {
                                            data = data.Substring(HowMuchDigit + StartPoint);
                                            str.Append(data);
                                            str.Append(lineDelimiter);
                                        }
                                        // redpos advances by the full slice width whether or not
                                        // the slice produced a line, so later slices stay aligned.
                                        redpos += howmuchheresht;
                                    }
                                }
                            }
                        }
                    }
                }

                str.Append("Original Value" + param);
                str.Append(lineDelimiter);
                return str.ToString();
            }
            catch
            {
                return str.ToString();
            }
        }
        #endregion

        /// <summary>
        /// True when at least one character is a Unicode letter; a null value throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool containCharater(string value)
        {
            return value.Any(o => char.IsLetter(o));
        }

        /// <summary>
        /// Matches four characters other than a line break followed by "&gt;&lt;?" anywhere in the
        /// text, e.g. "abcd&gt;&lt;?x". Text whose only "&gt;&lt;?" starts within the first four
        /// characters, or within four characters after a line break, does not match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool LooksLikeMarkup(string value)
        {
            Regex regex = new Regex(@".{4}\>\<\?");
            return regex.IsMatch(value);
        }

        /// <summary>
        /// Decides whether ToUtf8ByteChars should re-encode the text. Apart from the messageCharset
        /// shortcut, it takes the header name of the first encoding returned by the EncodingTools
        /// detection over all encodings, then compares the lowered name and its first two
        /// characters with the UTF and WE resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isUTF8Encode2(string content)
        {
            string encoding = "";

            // Records whose messageCharset value matches the HPW or Win resource are never treated as
            // UTF, whatever their content.
            if (!string.IsNullOrEmpty(messageCharset))
            {
                if (messageCharset.ToLower() == StringResources.HPW || messageCharset.ToLower() == StringResources.Win)
                {
                    return false;
                }
            }

            // Only the first detected encoding is used; when none is returned, encoding stays
            // empty.
            var inEncoding = href.Utils.EncodingTools.DetectOutgoingEncodings(content, href.Utils.EncodingTools.AllEncodings, true);
            if (inEncoding.Length > 0)
            {
                var item = inEncoding[0];
                encoding = item.HeaderName;
            }

            string subencoding = "";
            if (encoding.Length >= 2)
            {
                // A header name shorter than two characters leaves the prefix empty.
                subencoding = encoding.Substring(0, 2);
            }

            if (encoding.ToLower().Contains(StringResources.UTF))
            {
                // When the name contains UTF, the text is accepted only if it looks like markup or
                // the two-character prefix matches WE.
                if (LooksLikeMarkup(content) || (subencoding.ToLower().Contains(StringResources.WE)))
                {
                    return true;
                }

                return false;
            }
            else
            {
                // In this branch the name lacks UTF, so the outcome rests on the two-character
                // prefix.
                if (encoding.ToLower().Contains(StringResources.UTF) || (subencoding.ToLower().Contains(StringResources.WE)))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Writes result only when no exception occurs; if anything throws, result keeps whatever
        /// the caller put there. Multi-byte characters widen into several chars: "é" encodes to the
        /// bytes 0xC3 0xA9 and comes out as the two chars "Ã©".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToUtf8ByteChars(ref string result, string strValue, bool dropNulls)
        {
            try
            {
                // Text judged not to be UTF is copied through unchanged. Otherwise each byte
                // becomes one char, and when dropNulls is set, zero bytes are dropped.
                if (!isUTF8Encode2(strValue))
                {
                    result = strValue;
                }
                else
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(strValue);
                    // The capacity is a starting size of about 110% of the text length; the
                    // builder grows if the byte count is larger.
                    var strbuild = new StringBuilder(strValue.Length + (int)(strValue.Length * 0.1) + 1);
                    foreach (byte @char in bytes)
                    {
                        char chr = (char)@char;
                        if (dropNulls)
                        {
                            if (chr != 0x00)
                            {
                                strbuild.Append(chr);
                            }
                        }
                        else
                        {
                            strbuild.Append(chr);
                        }
                    }
                    // Only this branch trims, so text that is passed through unchanged keeps its
                    // leading and trailing whitespace.
                    result = strbuild.ToString().Trim();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps DecodeEncodedWords so that a failing decode yields an empty string instead of an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string DecodeEncodedWordsOrEmpty(string str1, string strvalue)
        {
            try
            {
                return DecodeEncodedWords(str1);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the message id, sender, recipient and copy name from header text split on the
        /// Encode resource. Each field is recognised by a lowered prefix of a split part. The id
        /// and sender can take in following parts, and the copy name can take one. An exception at
        /// any point ends parsing, leaving each field as far as it got.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ParseHeaderFields(ref string targetMsgId, ref string FromName, ref string ToName, ref string CCName, string strVal)
        {
            // All four outputs are cleared first, so the caller gets empty strings for any field
            // that is not found.
            targetMsgId = "";
            FromName = "";
            ToName = "";
            CCName = "";

            bool IsPurMessageId = false;
            string messageIdBegin = "";

            try
            {
                if (!string.IsNullOrEmpty(strVal))
                {
                    string val = "";
                    // The text is first re-encoded with zero bytes dropped; if that yields an
                    // empty string, the original text is kept.
                    ToUtf8ByteChars(ref val, strVal, true);

                    if (!string.IsNullOrEmpty(val))
                    {
                        strVal = val;
                    }

                    // The split below runs only if MessIDClass occurs past the first character.
                    // The ZMessageId lookup does not change that, because the flag ends up true
                    // either way.
                    int pos1 = strVal.LastIndexOf(StringResources.MessIDClass);
                    if (pos1 > 0)
                    {
                        int pos2 = strVal.IndexOf(StringResources.ZMessageId);
                        if (pos2 > 0)
                        {
                            IsPurMessageId = true;
                        }

                        if (IsPurMessageId == false)
                        {
                            IsPurMessageId = true;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strVal))
                {
                    if (IsPurMessageId)
                    {
                        // Reversing makes the loop see the last parts first. Because each output
                        // is set only while it is empty, the last occurrence of each field in the
                        // original text wins, and positionId + k points at parts that came before
                        // the field in the original text.
                        string[] MsgID = strVal.Split(new string[] { StringResources.Encode }, StringSplitOptions.RemoveEmptyEntries);
                        Array.Reverse(MsgID);
                        if (MsgID.Length >= 1)
                        {
                            int positionId = -1;
                            foreach (string value in MsgID)
                            {
                                positionId = positionId + 1;
                                if (!string.IsNullOrEmpty(value))
                                {
                                    // Because of the else-if order, a part containing the MessID
                                    // name is only ever read as the id, even if it also names
                                    // another field. After it come ZMessageId, OFICE, Mail and
                                    // Avery.
                                    if (value.ToLower().Contains(StringResources.MessID))
                                    {
                                        // The first five characters must match MessID. A part
                                        // shorter than five characters throws, which ends parsing
                                        // and also skips the fallback to messageIdBegin below.
                                        string tmpval = value.Substring(0, 5);
                                        if (tmpval.ToLower() == StringResources.MessID)
                                        {
                                            if (string.IsNullOrEmpty(targetMsgId))
                                            {
                                                targetMsgId = value.Replace(StringResources.MessIDClass, "").Trim();
                                                // Following parts are taken in only if the id itself
                                                // names no other field and a next part exists.
                                                if (
                                                    (!targetMsgId.ToLower().Contains(StringResources.Avery))
                                                    &&
                                                    (!targetMsgId.ToLower().Contains(StringResources.OFICE))
                                                    &&
                                                    (!targetMsgId.ToLower().Contains(StringResources.Mail))
                                                    &&
                                                    (!targetMsgId.ToLower().Contains(StringResources.PrI7HIYW21))
                                                    &&
                                                    (!targetMsgId.ToLower().Contains(StringResources.Last5))
                                                    &&
                                                    (MsgID.Length > positionId + 1)
                                                   )
                                                {

                                                    int k = 0;
                                                    while (true)
                                                    {
                                                        k = k + 1;
                                                        if (MsgID.Length <= positionId + k)
                                                        {
                                                            break;
                                                        }

                                                        string tmp1 = MsgID[positionId + k];
                                                        // A following part counts as a continuation only if
                                                        // a CR, LF or tab appears among its first four
                                                        // characters: "\r\n abc" qualifies and "abcde\r\n"
                                                        // does not. The loop also stops at the end of the
                                                        // array or at a part naming another field.
                                                        int val = tmp1.IndexOfAny(new char[] { '\r', '\n', '\t' });
                                                        if (val < 0 || val > 3)
                                                        {
                                                            break;
                                                        }

                                                        tmp1 = tmp1.Trim(new char[] { '\r', '\n', '\t' });
                                                        tmp1 = tmp1.Trim();

                                                        if (tmp1.ToLower().Contains(StringResources.PrI7HIYW21) ||
                                                            tmp1.ToLower().Contains(StringResources.Last5) ||
                                                            tmp1.ToLower().Contains(StringResources.OFICE) ||
                                                            tmp1.ToLower().Contains(StringResources.Avery) ||
                                                            tmp1.ToLower().Contains(StringResources.Mail)
                                                            )
                                                        {
                                                            break;
                                                        }

                                                        tmp1 = DecodeEncodedWordsOrEmpty(tmp1, "");
                                                        // Continuation parts are decoded and joined with a
                                                        // space; the first id part itself is only stripped
                                                        // of MessIDClass and trimmed.
                                                        targetMsgId = targetMsgId + " " + tmp1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (value.ToLower().Contains(StringResources.ZMessageId))
                                    {
                                        // This id is used only if no MessID field supplies one.
                                        string tmpval = value.Substring(0, StringResources.ZMessageId.Length);
                                        // The part must begin with the ZMessageId name once
                                        // lowered; a part that only contains the name elsewhere is
                                        // ignored.
                                        if (tmpval.ToLower() == StringResources.ZMessageId)
                                        {
                                            if (string.IsNullOrEmpty(targetMsgId))
                                            {
                                                messageIdBegin = value.Replace(StringResources.MessID_3, "").Trim();
                                                messageIdBegin = DecodeEncodedWordsOrEmpty(messageIdBegin, "");
                                            }
                                        }
                                    }
                                    else if (value.ToLower().Contains(StringResources.OFICE))
                                    {
                                        string str1 = value.Substring(0, StringResources.OFICE.Length);
                                        if (str1.ToLower() == StringResources.OFICE)
                                        {
                                            if (string.IsNullOrEmpty(FromName))
                                            {
                                                // The sender part is decoded before any continuation
                                                // is added. The loop below uses the same CR, LF or
                                                // tab rule as the id and stops at a part naming
                                                // MessID, Mail, Avery, PrI7HIYW21 or Last5.
                                                FromName = value.Replace(StringResources.Encode_4, "").Trim();
                                                FromName = DecodeEncodedWordsOrEmpty(FromName, "");

                                                if (MsgID.Length > positionId + 1)
                                                {
                                                    int k = 0;
                                                    while (true)
                                                    {
                                                        k = k + 1;
                                                        if (MsgID.Length <= positionId + k)
                                                        {
                                                            break;
                                                        }

                                                        string tmp1 = MsgID[positionId + k];
                                                        int val = tmp1.IndexOfAny(new char[] { '\r', '\n', '\t' });
                                                        if (val < 0 || val > 3)
                                                        {
                                                            break;
                                                        }

                                                        tmp1 = tmp1.Trim(new char[] { '\r', '\n', '\t' });
                                                        tmp1 = tmp1.Trim();

                                                        if (tmp1.ToLower().Contains(StringResources.MessID) ||
                                                            tmp1.ToLower().Contains(StringResources.Mail) ||
                                                            tmp1.ToLower().Contains(StringResources.Avery) ||
                                                            tmp1.ToLower().Contains(StringResources.PrI7HIYW21) ||
                                                            tmp1.ToLower().Contains(StringResources.Last5))
                                                        {
                                                            break;
                                                        }

                                                        tmp1 = DecodeEncodedWordsOrEmpty(tmp1, "");
                                                        // Each added part is decoded on its own and joined
                                                        // with a space.
                                                        FromName = FromName + " " + tmp1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (value.ToLower().Contains(StringResources.Mail))
                                    {
                                        string str1 = value.Substring(0, StringResources.Mail.Length);
                                        if (str1.ToLower() == StringResources.Mail)
                                        {
                                            if (string.IsNullOrEmpty(ToName))
                                            {
                                                // The recipient takes no continuation parts.
                                                ToName = value.Replace(StringResources.Encode_5, "").Trim();
                                                ToName = DecodeEncodedWordsOrEmpty(ToName, "");
                                            }
                                        }
                                    }
                                    else if (value.ToLower().Contains(StringResources.Avery))
                                    {
                                        // For the copy name, only one following field is
                                        // considered.
                                        string str2 = value.Substring(0, StringResources.Avery.Length);
                                        if (str2.ToLower() == StringResources.Avery)
                                        {
                                            if (string.IsNullOrEmpty(CCName))
                                            {
                                                CCName = value.Replace(StringResources.Encode_3, "").Trim();

                                                if (MsgID.Length > positionId + 1)
                                                {
                                                    // The next part in the reversed array is the one
                                                    // just before this field in the original text.
                                                    string afterString = MsgID[positionId + 1];
                                                    // Only the first 3 characters (all of a shorter
                                                    // field) are searched.
                                                    int val = afterString.IndexOfAny(new char[] { '\r', '\n', '\t', ' ' }, 0, Math.Min(3, afterString.Length));
                                                    if (val >= 0 && val <= 3)
                                                    {
                                                        afterString = afterString.Trim(new char[] { '\r', '\n', '\t', ' ' });
                                                        afterString = afterString.Trim();

                                                        if (!afterString.ToLower().Contains(StringResources.MessID) &&
                                                            !afterString.ToLower().Contains(StringResources.Mail) &&
                                                            !afterString.ToLower().Contains(StringResources.OFICE) &&
                                                            !afterString.ToLower().Contains(StringResources.PrI7HIYW21) &&
                                                            !afterString.ToLower().Contains(StringResources.Last5))
                                                        {
                                                            // Unlike the id and sender, the copy name is joined
                                                            // without a space.
                                                            CCName = CCName + afterString;
                                                        }
                                                    }
                                                }

                                                // The copy name is decoded only after the join and
                                                // is then stripped of leading and trailing
                                                // punctuation, so "(name)," becomes "name".
                                                CCName = DecodeEncodedWordsOrEmpty(CCName, "");
                                                CCName = CCName.Trim(new char[] { '=', '&', '*', '%', '$', '#', '@', '!', '^', '(', ')', '-', '_', '+', ':', ';', ',', '.', '?', '/', '\\' });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The ZMessageId value is used only when no MessID part produced an id.
                if (string.IsNullOrEmpty(targetMsgId))
                {
                    targetMsgId = messageIdBegin;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces a fixed set of control characters, plus '(' (40), ')' (41) and '/' (47), with
        /// spaces. It then replaces each list entry except strPoint and StartString with
        /// replaceText and trims the result. Null or empty text is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void removeSpecialCharater(ref string text, List<string> lstSpecialCharaters, string replaceText, string strPoint)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    text = text
                        .Replace((char)8, ' ')
                        .Replace((char)0, ' ')
                        .Replace((char)9, ' ')
                        .Replace((char)13, ' ')
                        .Replace((char)7, ' ')
                        .Replace((char)11, ' ')
                        .Replace((char)2, ' ')
                        .Replace((char)47, ' ')
                        .Replace((char)3, ' ')
                        .Replace((char)40, ' ')
                        .Replace((char)41, ' ')
                        .Replace((char)20, ' ')
                        .Replace((char)27, ' ')
                        .Replace((char)16, ' ')
                        .Replace((char)18, ' ')
                        .Replace((char)21, ' ')
                        .Replace((char)25, ' ')
                        .Replace((char)4, ' ')
                        .Replace((char)17, ' ')
                        .Replace((char)22, ' ')
                        .Replace((char)15, ' ')
                        .Replace((char)25, ' ')
                        .Replace((char)14, ' ')
                        .Replace((char)18, ' ')
                        .Replace((char)19, ' ');

                    // Entries are applied in list order, so a later entry sees text already
                    // changed by earlier ones. A null list throws here, and the outer catch then
                    // leaves the text with control characters replaced but untrimmed.
                    if (lstSpecialCharaters.Count > 0)
                    {
                        for (int i = 0; i < lstSpecialCharaters.Count; i++)
                        {
                            // Each replacement has its own try, so an entry that makes Replace
                            // throw, such as an empty string, is skipped and the remaining entries
                            // still run.
                            try
                            {
                                if ((lstSpecialCharaters[i] != strPoint) && (lstSpecialCharaters[i] != StringResources.StartString))
                                {
                                    text = text.Replace(lstSpecialCharaters[i], replaceText);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    text = text.Trim();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills address only when it is empty. Addresses are taken from the parts of
        /// strBlockData after the second LegacyExchangeDN split.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractLegacyDnAddress(ref string address, string strBlockData)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                {
                    if (!string.IsNullOrEmpty(strBlockData))
                    {
                        string removePoint = StringResources.LegacyExchangeDN;
                        // Empty parts are kept, so the first two parts skipped below are always
                        // the text before the first separator and the text between the first two.
                        string[] strSplit = strBlockData.Split(new string[] { removePoint }, StringSplitOptions.None);
                        if (strSplit.Length >= 1)
                        {
                            string CurrentEvenID = "";
                            int recNumber = 0;
                            foreach (string tmpStr in strSplit)
                            {
                                recNumber++;
                                if (recNumber > 2)
                                {
                                    string tmpStr2 = tmpStr;
                                    // Each part is cleaned with list entries removed outright,
                                    // except entries equal to StartLegacyExchange.
                                    removeSpecialCharater(ref tmpStr2, LstSpecialCharaters, "", StringResources.StartLegacyExchange);
                                    // Parts that contain EndAddress or are shorter than three
                                    // characters after cleaning are ignored entirely, even as the
                                    // fallback value.
                                    if (!tmpStr2.Contains(StringResources.EndAddress) && tmpStr2.Length >= 3)
                                    {
                                        // A part's words are examined only if the whole part is
                                        // not already in address, contains StartString, and does
                                        // not begin with StartString or EndCharCN.
                                        if (!address.Contains(tmpStr2) && tmpStr2.Contains(StringResources.StartString) && (tmpStr2.Substring(0, 1) != StringResources.StartString) && (tmpStr2.Substring(0, 1) != StringResources.EndCharCN))
                                        {
                                            string[] tmpStr2Split = tmpStr2.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                            foreach (string tmp1 in tmpStr2Split)
                                            {
                                                // Each space-separated word must be longer than
                                                // three characters, contain StartString, and not
                                                // begin with StartString or EndCharCN.
                                                if (!string.IsNullOrEmpty(tmp1) && tmp1.Length > 3 && tmp1.Contains(StringResources.StartString)  && (tmp1.Substring(0, 1) != StringResources.StartString) && (tmp1.Substring(0, 1) != StringResources.EndCharCN))
                                                {
                                                    string tmp2 = tmp1;
                                                    if (string.IsNullOrEmpty(address))
                                                    {
                                                        // Words of 100 characters or more are skipped; the
                                                        // length is checked before any cut.
                                                        if (tmp1.Length < 100)
                                                        {
                                                            // The word is cut before the last occurrence of EX
                                                            // in the lowered word, unless it is at index 0, and
                                                            // trailing 'Q's are dropped. For example, a
                                                            // 12-character word with EX at index 8 keeps its
                                                            // first 8 characters.
                                                            int tmplen = tmp2.ToLower().LastIndexOf(StringResources.EX);
                                                            if (tmplen > 0)
                                                            {
                                                                tmp2 = tmp2.Substring(0, tmplen);
                                                            }

                                                            address = tmp2.TrimEnd(new char[] { 'Q' });
                                                            // A candidate that starts or ends with StartString
                                                            // or contains EndCharCN is discarded and the next
                                                            // word is tried; an accepted candidate ends the word
                                                            // loop for this part.
                                                            if (
                                                                   address.StartsWith(StringResources.StartString) ||
                                                                   address.Contains(StringResources.EndCharCN) ||
                                                                   address.EndsWith(StringResources.StartString)
                                                                )
                                                            {
                                                                address = "";
                                                                continue;
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else if (tmp1.Length < 100)
                                                    {
                                                        int tmplen = tmp2.ToLower().LastIndexOf(StringResources.EX);
                                                        if (tmplen > 0)
                                                        {
                                                            tmp2 = tmp2.Substring(0, tmplen);
                                                        }

                                                        string prevSpecialChar = address;
                                                        // Once address is set, each later part can add at
                                                        // most one more word after the ecnSeparatorSecond
                                                        // separator. A rejected addition restores the
                                                        // previous address.
                                                        address = address + StringResources.ecnSeparatorSecond + tmp2.TrimEnd(new char[] { 'Q' });
                                                        if (
                                                                address.StartsWith(StringResources.StartString) ||
                                                                address.Contains(StringResources.EndCharCN) ||
                                                                address.EndsWith(StringResources.StartString)
                                                            )
                                                        {
                                                            address = prevSpecialChar;
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // CurrentEvenID keeps the latest cleaned part under 100
                                        // characters that passes the same shape rules. It is
                                        // updated for every part, even after address is set.
                                        if (!address.Contains(tmpStr2) && !CurrentEvenID.Contains(tmpStr2) && tmpStr2.Substring(0, 1) != StringResources.StartString && tmpStr2.Substring(0, 1) != StringResources.EndCharCN && tmpStr2.Length < 100 && !tmpStr2.StartsWith(StringResources.StartString) && !tmpStr2.Contains(StringResources.EndCharCN) && !tmpStr2.EndsWith(StringResources.StartString))
                                        {
                                            CurrentEvenID = tmpStr2;
                                        }
                                    }
                                }
                            }

                            if (string.IsNullOrEmpty(address))
                            {
                                // The fallback applies only when no word from any part was
                                // accepted.
                                address = CurrentEvenID;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Changes the given builder in place and returns its new text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string replaceString(StringBuilder str, string stringToReplace, string stringToReplaceWith)
        {
            str.Replace(stringToReplace, stringToReplaceWith);
            return str.ToString();
        }

        /// <summary>
        /// Picks one identifier from text after the Xm text is removed. mode chooses which
        /// split parts are examined: Ex uses parts 3 and 4, and ZMessageId starts at part 4 (part 5
        /// when there are more than 6 parts).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractValueFromLines(ref string result, string text, string mode)
        {
            result = "";
            string SearchPoint = string.Empty;
            try
            {
                // The builder starts at twice the text length; a null text throws here and leaves
                // result empty.
                SearchPoint = replaceString(new StringBuilder(text, text.Length * 2), StringResources.Xm, "");
                string[] valsearchMod = SearchPoint.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);
                List<string> resLst = new List<string>(valsearchMod);
                int resnumber = 0;
                int maxres = 0;
                int mMaxRes = 0;

                // Any mode other than Ex or ZMessageId leaves both limits at 0, so the first line
                // already breaks the loop and result stays empty.
                if (mode == StringResources.Ex)
                {
                    maxres = 2;
                    mMaxRes = 4;
                }
                else if (mode == StringResources.ZMessageId)
                {
                    maxres = 3;
                    if (resLst.Count > 6)
                    {
                        maxres = 4;
                    }
                    mMaxRes = resLst.Count;
                }

                foreach (string answervalue in resLst.ToArray())
                {
                    resnumber = resnumber + 1;
                    if (resnumber > maxres)
                    {
                        if (resnumber > mMaxRes)
                        {
                            break;
                        }

                        string targetMid = string.Empty;
                        string tmpMid = string.Empty;

                        targetMid = answervalue;
                        // Lines containing EndVersion are skipped.
                        if (!targetMid.Contains(StringResources.EndVersion))
                        {
                            string[] tmpMidVal = targetMid.Split(TextParsing.FieldSeparators, StringSplitOptions.RemoveEmptyEntries);

                            foreach (string tmpMidVal1 in tmpMidVal)
                            {
                                // Fields containing Text or Microsoft_21 are skipped, except in Ex
                                // mode, where every field is tried.
                                if (!(tmpMidVal1.Contains(StringResources.Text) || tmpMidVal1.Contains(StringResources.Microsoft_21)) || (mode == StringResources.Ex))
                                {
                                    tmpMid = tmpMidVal1;
                                    removeSpecialCharater(ref tmpMid, LstSpecialCharaters, "", StringResources.StartLegacyExchange);
                                    tmpMid = tmpMid.Trim();
                                    tmpMid = tmpMid.TrimEnd(new char[] { 'H' });
                                    // A field is accepted only if its first 'Q' is at index 4 or
                                    // later, and it is cut there. For example, " ab12cdQxyz" trims
                                    // to "ab12cdQxyz", and the Q at index 6 leaves "ab12cd",
                                    // provided no list entry occurs in it. Trailing 'H's are
                                    // removed before the Q is searched for.
                                    int tmpLen = tmpMid.IndexOf('Q');
                                    if (tmpLen > 3)
                                    {
                                        tmpMid = tmpMid.Substring(0, tmpLen);
                                        if (tmpMid.Length > 2)
                                        {
                                            result = tmpMid;
                                            // Leading and trailing punctuation is stripped. The
                                            // first accepted field ends the field loop, and the
                                            // check below then ends the line loop.
                                            result = result.Trim(new char[] { '=', '%', '$', '#', '@', '!', '^', '(', ')', '-', '_', '+', ':', ';', ',', '.', '?', '/', '\\' });
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(result))
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true for the first entry of ShouldContain, in array order, that occurs in
        /// strVal, and reports that entry through ShouldContainStr. The ref value is left untouched
        /// when nothing matches, an empty array gives false, and a null strVal throws once the
        /// array has an entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool isValidStr(string strVal, string[] ShouldContain, ref string ShouldContainStr)
        {
            for (int i = 0; i < ShouldContain.Length; i++)
            {

                var val = ShouldContain[i];
                if (strVal.Contains(val))
                {
                    ShouldContainStr = val;
                    return true;
                }
            }

            return false;
        }

    }
}
