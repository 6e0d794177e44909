/*
 * Turns the text of a message body into contact fields held in a Hashtable. ExtractContactFields
 * splits the body into lines and gathers phone values through ExtractPhoneNumber and
 * ExtractPhoneNumbers, a company line, and address pieces that pass through AppendAddressLine,
 * then writes nine entries into the table. ExtractSignatureLines splits the same kind of body,
 * filters and trims each line, and hands the surviving candidates to FillFieldsFromFragments. Each
 * parsing step runs inside a try with an empty catch, so a failure leaves whatever was gathered so
 * far instead of throwing.
 */
#pragma warning disable 1591
#pragma warning disable 0436
#pragma warning disable 1573

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery {
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class ExchangeMailBoxRecovery : Form {
        /// <summary>
        /// Empty handler: raising it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandlePaint(object sender, PaintEventArgs e) { }
        /// <summary>
        /// Empty handler: raising it does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEvent(object sender, EventArgs e) { }
        /// <summary>
        /// Parses text line by line into local values and adds them to fields under nine keys, with
        /// the sender text used for two of them and an empty string for another. The Add calls sit
        /// outside the try, so fields must not already hold any of these keys, because
        /// Hashtable.Add throws on a duplicate key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractContactFields(string text, ref Hashtable fields, string senderText) {
            string sender = string.Empty;
            string firstField = string.Empty;
            string secondField = string.Empty;
            string otherField = string.Empty;
            string markerLine = string.Empty;
            string addressText = string.Empty;
            string companyText = string.Empty;
            string bodyText = string.Empty;
            try {
                List<string> parts = new List<string>();
                // When the split yields at least two parts, only the second part is parsed;
                // otherwise the first part is the whole body.
                parts = SplitOnSeparator(text, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213154), false);
                if (parts.Count >= 2) {
                    bodyText = parts[1];
                } else {
                    bodyText = parts[0];
                }
                // The builder starts with twice the body's length as capacity, and the substring
                // from dwASLo7YBS(206136) is replaced with an empty string before the body is
                // split into lines.
                bodyText = ReplaceText(new System.Text.StringBuilder(bodyText, bodyText.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                // RemoveEmptyEntries drops blank lines, so lineCounter below counts only non-empty
                // lines.
                string[] lines = bodyText.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);
                sender = senderText;
                int lineCounter = 0;
                foreach (string line in lines) {
                    // ExtractPhoneNumber writes markerLine only while it is still empty, so the
                    // first qualifying line that yields a value sets it.
                    if (line.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210720))) {
                        ExtractPhoneNumber(line, ref markerLine);
                    }
                    // ExtractPhoneNumbers keeps being called until both firstField and secondField
                    // hold a value.
                    if (string.IsNullOrEmpty(firstField) || string.IsNullOrEmpty(secondField)) {
                        ExtractPhoneNumbers(line, ref firstField, ref secondField);
                    }
                    // Counting starts on the line where secondField is first filled. That line
                    // makes the count 1, the next line makes it 2, and the one after makes it 3,
                    // so the company candidate is the second line after the one that completed
                    // secondField.
                    if (!string.IsNullOrEmpty(secondField) && lineCounter < 4) {
                        lineCounter++;
                    }
                    if (lineCounter == 3) {
                        companyText = line;
                        // The company line is kept only when CleanSpecialCharacters leaves it
                        // unchanged and its trimmed text has at least 3 characters; otherwise it
                        // is emptied. Setting the counter to 4 stops the increment above, so at
                        // most one line is ever tried.
                        CleanSpecialCharacters(ref companyText, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                        if (companyText != line) {
                            companyText = "";
                        }
                        if (companyText.Trim().Length < 3) {
                            companyText = "";
                        }
                        lineCounter = 4;
                    }
                    // While markerLine is empty, line.Contains(markerLine) is true for every line,
                    // so no line reaches the address step until a marker value has been found.
                    if (!line.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && !line.Contains(markerLine) && !line.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210720))) {
                        string candidate = line;
                        // Both the sender and the candidate line are split on the same three
                        // separators, so their tokens can be compared one by one.
                        string[] senderTokens = sender.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286),
                            cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786) }, StringSplitOptions.RemoveEmptyEntries);
                        string[] lineTokens = candidate.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286),
                            cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786) }, StringSplitOptions.RemoveEmptyEntries);
                        // A line token is blanked when it matches any sender token. It matches
                        // when both are equal after trimming, when they are equal after also
                        // trimming H, Q and M from their ends, or when it is exactly two
                        // characters longer and contains the sender token. For example, sender
                        // token "Ann" blanks line token "(Ann)", since 5 = 3 + 2. Tokens that
                        // don't match are trimmed in place, so later sender tokens are compared
                        // against the trimmed tokens.
                        foreach (string senderToken in senderTokens) {
                            int index = 0;
                            foreach (string lineToken in lineTokens) {
                                if (lineToken.Trim() == senderToken.Trim() || lineToken.Trim().Trim(new char[] { 'H', 'Q', 'M' }) == senderToken.Trim().Trim(new char[] { 'H', 'Q', 'M' }) ||
                                    lineToken.Length == senderToken.Length + 2 && lineToken.Contains(senderToken)) {
                                    lineTokens[index] = "";
                                } else {
                                    lineTokens[index] = lineTokens[index].Trim().Trim(new char[] { 'H', 'Q', 'M' });
                                }
                                index++;
                            }
                        }
                        candidate = "";
                        // Each non-empty token, with its trailing commas removed and the
                        // separator appended, is added to candidate, which reaches
                        // AppendAddressLine.
                        foreach (string token in lineTokens) {
                            if (!string.IsNullOrEmpty(token)) {
                                candidate += token.Trim(new char[] { ',' }) + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786);
                            }
                        }
                        // The rebuilt candidate ends with the separator from dwASLo7YBS(205786),
                        // even when only one token remains.
                        AppendAddressLine(candidate, ref addressText, markerLine);
                    }
                }
            } catch { }
            // Address text of 10 characters or fewer is discarded.
            if (addressText.Length <= 10) {
                addressText = "";
            }
            // Trailing 'Q' characters are removed from the company text after the loop, whatever
            // line it came from.
            companyText = companyText.TrimEnd(new char[] { 'Q' });
            if (addressText.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208942))) {
                addressText = addressText.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208942), "");
            }
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214848), sender);
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214862), "");
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219560), sender);
            // otherField is never assigned in this method, so this entry is always an empty
            // string.
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214876), otherField);
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214898), firstField);
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214924), secondField);
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680), markerLine);
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214954), addressText);
            fields.Add(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219572), companyText);
        }
        /// <summary>
        /// Adds line to address only when marker is non-empty, CleanSpecialCharacters leaves the
        /// line unchanged, the line is longer than 4 characters, and splitting on
        /// TextParsing.WordSeparators gives at most one word. Any exception leaves address as it
        /// was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendAddressLine(string line, ref string address, string marker) {
            try {
                if (!string.IsNullOrEmpty(marker)) {
                    string cleaned = line;
                    CleanSpecialCharacters(ref cleaned, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                    string[] words = line.Split(TextParsing.WordSeparators, StringSplitOptions.RemoveEmptyEntries);
                    if (cleaned == line && cleaned.Length > 4 && words.Length <= 1) {
                        CleanSpecialCharacters(ref line, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                        line = line.Trim();
                        // A trimmed line that occurs inside marker is never added. An empty
                        // trimmed line also counts as contained, so it is skipped too. An existing
                        // address has its edge commas trimmed before the separator and the new
                        // line are appended.
                        if (!string.IsNullOrEmpty(address) && !marker.Contains(line)) {
                            address = address.Trim(new char[] { ',' }) + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786) + line.Trim();
                        } else if(!marker.Contains(line)) {
                            address = line.Trim(new char[] { ',' });
                        }
                    }
                }
            } catch { }
        }
        /// <summary>
        /// Builds a list of candidate signature lines from the body and passes them, with
        /// senderText, to FillFieldsFromFragments, which fills fields. If anything throws, the
        /// exception is swallowed and fields is left as FillFieldsFromFragments last left it, or
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractSignatureLines(string text, ref Hashtable fields, string senderText) {
            string bodyText = string.Empty;

            try {

                List<string> parts = new List<string>();
                parts = SplitOnSeparator(text, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213154), false);
                if (parts.Count >= 2) {
                    bodyText = parts[1];
                } else {
                    bodyText = parts[0];
                }
                bodyText = ReplaceText(new System.Text.StringBuilder(bodyText, bodyText.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                string[] lines = bodyText.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);
                List<string> lineList = new List<string>(lines);
                List<string> signatureLines = new List<string>();

                int count = 0;
                // count is the 1-based position among non-empty lines. It is incremented before
                // the filters below, so skipped lines still use up a position.
                foreach (string current in lineList.ToArray()) {
                    count++;
                    string candidate = string.Empty;

                    // A line is dropped when its lowercase form contains any of three strings, or
                    // when it contains both of two others.
                    if (current.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213768)) ||
                        current.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213778)) ||
                        current.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788))) {
                        continue;
                    }
                    if (current.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && current.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318))) {
                        continue;
                    }
                    // The first non-empty line is always dropped.
                    if (count == 1) {
                        continue;
                    }

                    // current came from a split on the same TextParsing.LineBreaks with empty
                    // entries removed, so pieces normally holds just current and the loop runs
                    // once.
                    string[] pieces = current.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string piece in pieces) {
                        candidate = piece;
                        CleanSpecialCharacters(ref candidate, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                        candidate = candidate.Trim();
                        // After cleaning and trimming, trailing H and Q characters are removed.
                        // The text is then cut at the first 'Q' only when that 'Q' sits past index
                        // 3. For example, "ABCDQxyz" becomes "ABCD", while "AQxyz" is kept whole.
                        candidate = candidate.TrimEnd(new char[] { 'H', 'Q' });

                        int qIndex = candidate.IndexOf('Q');
                        if (qIndex > 3) {
                            candidate = candidate.Substring(0, qIndex);
                        }

                        // Leaving the loop early has no effect when there is a single piece. A
                        // candidate of two characters or fewer, even an empty one, is still added
                        // below unless skipLine is set.
                        if (candidate.Length > 2) {
                            break;
                        }
                    }

                    bool skipLine = false;

                    // A line is skipped when the text before the first separator passes IsEncodedText
                    // once spaces and dots are trimmed. A separator at index 0 never causes a
                    // skip.
                    if (candidate.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808)) >= 0) {
                        int separatorIndex = (candidate.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808)));
                        if (separatorIndex > 0) {
                            string prefix = (candidate.Substring(0, separatorIndex));
                            if (IsEncodedText(prefix.Trim().Trim(new char[] { '.' }))) {
                                skipLine = true;
                            }
                        }

                    }

                    // Only the prefix test can keep a candidate out of the list.
                    if (!skipLine) { signatureLines.Add(candidate); }
                }

                // The collected lines and the sender text go to FillFieldsFromFragments, which fills the field
                // table.
                FillFieldsFromFragments(signatureLines, ref fields, senderText);
                // Both lists are cleared only after FillFieldsFromFragments returns.
                signatureLines.Clear();
                lineList.Clear();

            } catch {}
        }

        /// <summary>
        /// Extracts a phone-like run from text into phone, but only when phone is empty on entry.
        /// Afterwards, for any text longer than 6 characters once cleaned, phone is trimmed and
        /// reset to empty if it holds fewer than 5 ASCII digits. That check applies even to a phone
        /// value passed in non-empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractPhoneNumber(string text, ref string phone) {
            try {
                // When the text contains the dwASLo7YBS(206412) string, the first segment whose
                // first digit sits past index 0 replaces the text. For example, " 555" is chosen,
                // while "5 Main" is not.
                if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412))) {
                    string[] segments = text.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412) }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string segment in segments) {
                        int digitIndex = segment.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                        if (digitIndex > 0) {
                            text = segment;
                            break;
                        }
                    }
                }

                // Two substrings are swapped to other strings before CleanSpecialCharacters and
                // swapped back only when more than 6 characters remain. Any occurrence of the
                // replacement strings already present is converted too.
                text = text.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219596));
                text = text.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219612));
                CleanSpecialCharacters(ref text, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                // If the text is 6 characters or fewer after cleaning, phone is left exactly as
                // passed.
                if (text.Length > 6) {
                    text = text.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219596), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590));
                    text = text.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219612), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606));
                    // The phone run starts at the first '(' or digit.
                    int start = text.IndexOfAny(new char[] { '(', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                    string noBreakSpace = ((char)160).ToString();
                    if (start >= 0 && string.IsNullOrEmpty(phone)) {
                        text = text.Substring(start);
                        // Characters are copied while each one is a digit (char.IsDigit), one of
                        // the listed strings, the no-break space (char 160), or one of the two
                        // restored strings. Copying stops at the first other character.
                        foreach (char ch in text) {
                            if (!char.IsDigit(ch) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2350) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219622) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207738) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217074) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219628) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219634) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219640) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219646) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219652) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219658) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808) &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888) && ch.ToString() != noBreakSpace &&
                                ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590) && ch.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606)) {
                                break;
                            }

                            phone += ch;
                        }

                    }
                    // If phone is null here, Trim throws and the empty catch leaves phone null.
                    phone = phone.Trim();
    
                    int digitCount = 0;

                    if (!string.IsNullOrEmpty(phone)) {
                        char[] phoneChars = phone.ToCharArray();
                        foreach (char phoneChar in phoneChars) {
                            int code = (int)phoneChar;
                            // Only ASCII '0' to '9' (codes 48 to 57) are counted, although
                            // char.IsDigit above accepts other Unicode digits. For example,
                            // "555-12" has 5 digits and is kept, while "12-34" has 4 and is
                            // cleared.
                            if (code >= 48 && code <= 57) {
                                digitCount++;
                            }
                        }
                    }

                    if (digitCount < 5) {
                        phone = "";
                    }
                }
            } catch {}
        }
    }
}
