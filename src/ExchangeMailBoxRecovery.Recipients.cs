/*
 * Pulls recipient names and e-mail addresses out of recovered text for the form.
 * ExtractRecipientEntries picks one entry's text, splits it into lines, then filters and cleans
 * each line into a name, and hands the names with the table and key to FillFieldsFromFragments.
 * ExtractEmailAddresses narrows raw text through nested splits and appends distinct candidates to
 * one joined string; it uses GetAddressSeparator to choose a fallback split token.
 * ResolveDisplayName decodes a field into a path and fills in a name and an address when the given
 * ones are missing or weak. Every method here catches its own exceptions, so ref outputs keep
 * whatever they held when a failure occurred.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{

    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Collects at most one name per qualifying line, in line order. It does not write to the
        /// table itself: the table and key only pass through to FillFieldsFromFragments, which runs
        /// once after all lines are scanned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ExtractRecipientEntries(List<HashGeyTable> entries, ref Hashtable table, string key)
        {
            // Any exception, including an empty list (entries[0] throws), ends the whole method
            // silently; nothing is passed on to FillFieldsFromFragments in that case.
            string text = string.Empty; try
            {
                // Only index 1 or index 0 is ever read. With three entries, entries[1].value is
                // used and the rest are ignored.
                if (entries.Count >= 2)
                {
                    text = entries[1].value;
                }
                else
                {
                    text = entries[0].value;
                }

                // Passes the text through ReplaceText with the dwASLo7YBS(206136) string and an
                // empty replacement before any splitting. The StringBuilder is given twice the
                // text length as its starting capacity.
                text = ReplaceText(new StringBuilder(text, (text.Length * 2)), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                // RemoveEmptyEntries drops blank lines, so the line counter below counts only
                // non-empty lines.
                string[] lines = text.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);
                // The loop runs over an array copy of lineList, and names keeps accepted names in
                // the order their lines appear.
                List<string> lineList = new List<string>(lines); List<string> names = new List<string>(); int lineNumber = 0; foreach (string line in lineList.ToArray())
                {
                    // The counter advances before any filter, so rejected lines still count. The
                    // first non-empty line is therefore skipped even if it would also fail the
                    // filters.
                    lineNumber++;
                    string name = string.Empty;
                    // The lowercased line must contain none of the three strings, or it yields no
                    // name.
                    if ((!line.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213768))) && (!line.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213778))) && (!line.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788))))
                    {
                        // A line is rejected here only when it contains both strings. A line
                        // holding just one of them still passes.
                        if ((!line.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376))) || !line.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                        {
                            // The first non-empty line never yields a name, whatever it holds.
                            if (lineNumber != 1)
                            {
                                string[] parts = line.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string part in parts)
                                {
                                    // For each part, CleanSpecialCharacters runs first, then
                                    // trimming, then trailing 'H' and 'Q' are stripped, then the
                                    // text is cut at the first 'Q' if that 'Q' sits past index 3.
                                    // Example: "JohnQxyz" has its first 'Q' at index 4, so it
                                    // becomes "John". The loop stops at the first result longer
                                    // than 2 characters. If no part reaches that length, name
                                    // holds the last part's result, which may be short or empty,
                                    // and it is still added below.
                                    name = part; CleanSpecialCharacters(ref name, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); name = name.Trim(); name = name.TrimEnd('H', 'Q'); int qIndex = name.IndexOf('Q'); if (qIndex > 3) { name = name.Substring(0, qIndex); } if (name.Length > 2) { break; }
                                }
                                {
                                    // A name is dropped when the text before the first separator,
                                    // trimmed of spaces and dots, passes IsEncodedText. A separator
                                    // at index 0 gives no prefix, so the name is kept.
                                    bool skip = false; if (name.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808)) >= 0) { int separatorIndex = name.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808)); if (separatorIndex > 0) { string prefix = name.Substring(0, separatorIndex); if (IsEncodedText(prefix.Trim().Trim('.'))) { skip = true; } } }; if (skip == false) { names.Add(name); }
                                }
                            }
                        }
                    }
                }

                // FillFieldsFromFragments receives every kept name, then both lists are cleared.
                // If anything above throws, this call is skipped entirely.
                FillFieldsFromFragments(names, ref table, key); names.Clear(); lineList.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Returns the first of three strings that occurs at an index above 0. An occurrence at
        /// index 0 does not count. With no match, and also on an exception such as null text, it
        /// falls back to the dwASLo7YBS(213788) string, which is the same string as the second
        /// choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private string GetAddressSeparator(string text)
        {
            string result; try { string separator; if (text.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213814)) > 0) { separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213814); } else if (text.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) > 0) { separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788); } else if (text.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)) > 0) { separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832); } else { separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788); }; result = separator; }
            catch { result = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788); }; return result;
        }

        /// <summary>
        /// Appends every new qualifying candidate to addresses, joined by the dwASLo7YBS(213884)
        /// string. Existing content is kept, and duplicates are checked against it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ExtractEmailAddresses(string text, ref string addresses)
        {
            try
            {
                // The cleaned copy of the whole text is used only for the length test. All
                // splitting below works on the raw text.
                string work = ""; string marker = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412); string blockSeparator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213842); work = text; CleanSpecialCharacters(ref work, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                // If the text is 10 characters or fewer after cleaning, nothing is added.
                if (work.Length > 10)
                {
                    // When the marker is absent, marker becomes empty and the block separator
                    // switches to the dwASLo7YBS(206136) string. Every Contains(marker) test below
                    // then passes, since any string contains "", so only the length limits filter.
                    int position = text.IndexOf(marker); if (position == -1) { marker = ""; blockSeparator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136); };
                    // If the marker is found at index 0, 1 or 2, nothing is processed. For
                    // example, a marker at index 1 skips the whole text.
                    if (position > 2 || marker == "")
                    {
                        // Each level below repeats the same test on a cleaned copy: more than 5 or
                        // 8 characters after removing the dwASLo7YBS(1286) string, and containing
                        // the marker. It then splits the raw piece, so cleaning only decides
                        // whether to go one level deeper.
                        string[] blocks = text.Split(new string[] { blockSeparator }, StringSplitOptions.None); for (int i = 0; i < blocks.Length; i++)
                        {
                            work = blocks[i]; CleanSpecialCharacters(ref work, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if
                                 (work.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "").Length > 5 && work.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "").Contains(marker))
                            {
                                // The second level splits the raw block on the U+0003 control
                                // character.
                                work = blocks[i]; string[] segments = work.Split('\u0003'); for (int j = 0; j < segments.Length; j++)
                                {
                                    work = segments[j]; CleanSpecialCharacters(ref work, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); work = work.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), ""); if (work.Length > 8 && work.Contains(marker))
                                    {
                                        // The third level splits on the dwASLo7YBS(213850) string.
                                        string[] pieces = segments[j].Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213850) }, StringSplitOptions.None); for (int k = 0; k < pieces.Length; k++)
                                        {
                                            work = pieces[k]; CleanSpecialCharacters(ref work, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); work = work.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), ""); if (work.Length > 8 && work.Contains(marker))
                                            {
                                                // The text is first split on the dwASLo7YBS(213858)
                                                // string. If that yields only one token, the
                                                // lowercased piece is split on the separator from
                                                // GetAddressSeparator instead. Tokens from the
                                                // fallback are therefore lowercase, while tokens
                                                // from the first split keep their case.
                                                string[] tokens = pieces[k].Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213858) }, StringSplitOptions.None); string separator = GetAddressSeparator(pieces[k].ToLower()); if (tokens.Length == 1)
                                                {
                                                    tokens = pieces[k].ToLower().Split(new string[] { separator }, StringSplitOptions.None);
                                                }; bool trimToMarker = false; if (tokens.Length > 1 && separator == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)) { trimToMarker = true; }; for (int m = 0; m < tokens.Length; m++)
                                                {
                                                    // When trimToMarker is set, each token is cut to
                                                    // start at its first dwASLo7YBS(206136) occurrence.
                                                    // This happens only if that occurrence is past index
                                                    // 0, so text before it is dropped. trimToMarker is
                                                    // set only when the fallback separator is
                                                    // dwASLo7YBS(213832) and there are at least two
                                                    // tokens.
                                                    work = tokens[m]; if (trimToMarker) { position = work.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136)); if (position > 0) { work = work.Substring(position); } };

                                                    // The cleaned, stripped token must still exceed 8
                                                    // characters and contain the marker before it
                                                    // becomes a candidate.
                                                    CleanSpecialCharacters(ref work, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); work = work.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), ""); if (work.Length > 8 && work.Contains(marker))
                                                    {
                                                        // A candidate is appended only when it is not
                                                        // already one of the accumulated entries. Candidates
                                                        // that begin or end with the marker are rejected.
                                                        string candidate = work; candidate = candidate.Trim(); candidate = candidate.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), ""); candidate = candidate.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213868), ""); candidate = candidate.TrimStart('\''); candidate = candidate.TrimEnd('\''); candidate = candidate.TrimStart('"'); candidate = candidate.TrimEnd('"'); if (!addresses.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884) }, StringSplitOptions.None).Any(entry => entry.Trim() == candidate.Trim()) && candidate.Length > 3 && candidate.Contains(marker) && !candidate.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && !candidate.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878)) && !candidate.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                                                        {
                                                            // The joining string goes in only between entries,
                                                            // so the result has no leading separator. The
                                                            // duplicate check above splits on that same string
                                                            // and compares trimmed entries.
                                                            if (addresses.Length > 0)
                                                            { addresses = addresses + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884); }; addresses = addresses + candidate;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Expects fields to have at least two entries. With fewer, fields[1] throws, the exception
        /// is caught, and both outputs stay untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResolveDisplayName(string[] fields, string displayName, string address, ref string resolvedName, ref string resolvedAddress)
        {
            // resolvedName is first set to the cleaned display name, blanked if it is under 3
            // characters. The path decoded by DecodeText is split on '\0' with empty pieces
            // dropped. Name and address from the path are considered only when at least three
            // pieces remain.
            try
            {
                // If fields[1] is blank and a third entry exists, the third is decoded instead.
                string path = ""; if (string.IsNullOrEmpty(fields[1].Trim()) && fields.Length > 2)
                { DecodeText(fields[2], ref path, false); }
                else
                { DecodeText(fields[1], ref path, false); } string cleanName = displayName.ToString(); CleanSpecialCharacters(ref cleanName, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if
                     (cleanName.Length < 3)
                { cleanName = ""; }; resolvedName = cleanName; char[] separators = new char[] { '\0' }; string[] pathParts = path.Split(separators, StringSplitOptions.RemoveEmptyEntries); if
                     (pathParts.Length >= 3)
                {
                    // By operator precedence this reads (empty and short) OR lacks the
                    // dwASLo7YBS(206412) string. So a path-derived name replaces the display name
                    // whenever the display name lacks that string, empty or not.
                    if (string.IsNullOrEmpty(displayName.ToString()) && displayName.ToString().Length < 2 || !displayName.ToString().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                    {
                        // The candidate starts as the last path piece. If that piece lacks the
                        // dwASLo7YBS(206412) string, the loop walks backwards from the
                        // second-to-last piece to the first.
                        string candidate = pathParts[pathParts.Length - 1]; CleanSpecialCharacters(ref candidate, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if
                             (!candidate.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                        {
                            // With four pieces, k = 2, 3, 4 visits indexes 2, 1, 0. There is no
                            // break, so a qualifying piece nearer the start overwrites one found
                            // later in the path.
                            for (int k = 2; k <= pathParts.Length; k++)
                            {
                                string part = pathParts[pathParts.Length - k]; CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if
                                 ((part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && part.Length >= 3)
                                {
                                    // Four search strings are tried in order, and only the first
                                    // one found in the raw piece is used. The new candidate is the
                                    // text from one character past the match, kept only if after
                                    // cleaning it is at least 3 characters and not equal to the
                                    // dwASLo7YBS(213788) string.
                                    int index = pathParts[pathParts.Length - k].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));
                                    if (index >= 0)
                                    {
                                        part = pathParts[pathParts.Length - k].Substring(index + 1); CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if (part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788) && part.Length >= 3) { candidate = part; }
                                    }
                                    else
                                    {
                                        index = pathParts[pathParts.Length - k].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206154));
                                        if (index >= 0)
                                        {
                                            part = pathParts[pathParts.Length - k].Substring(index + 1); CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if (part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788) && part.Length >= 3) { candidate = part; }
                                        }
                                        else
                                        {
                                            index = pathParts[pathParts.Length - k].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206142));
                                            if (index >= 0)
                                            {
                                                part = pathParts[pathParts.Length - k].Substring(index + 1); CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if (part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788) && part.Length >= 3) { candidate = part; }
                                            }
                                            else
                                            {
                                                index = pathParts[pathParts.Length - k].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213890));
                                                if (index >= 0)
                                                {
                                                    part = pathParts[pathParts.Length - k].Substring(index + 1); CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if (part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788) && part.Length >= 3) { candidate = part; }
                                                }
                                                else if (candidate.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)))
                                                {
                                                    // When none of the four strings occur, this branch
                                                    // looks at the current candidate instead of the
                                                    // piece. If the candidate contains the
                                                    // dwASLo7YBS(213832) string, the text after its last
                                                    // occurrence replaces the candidate, under the same
                                                    // length and inequality test.
                                                    index = candidate.ToLower().LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)); if (index >= 0) { part = candidate.Substring(index + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832).Length); CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if (part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788) && part.Length >= 3) { candidate = part; } }
                                                }
                                                else if (part.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                                                {
                                                    // The last fallback takes the whole cleaned piece as
                                                    // the candidate. This requires the
                                                    // dwASLo7YBS(206412) string at index 3 or later in
                                                    // it.
                                                    index = part.ToLower().LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)); if (index >= 3) { CleanSpecialCharacters(ref part, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); if (part.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788) && part.Length >= 3) { candidate = part; } }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Any candidate under 3 characters becomes empty, and that still
                        // overwrites the name set earlier.
                        if (candidate.Length < 3) { candidate = ""; } resolvedName = candidate;
                    }
                    // When no address was given, the second path piece, pathParts[1], is cleaned
                    // and used as the address.
                    if (string.IsNullOrEmpty(address.ToString()) && address.ToString().Length < 2)
                    { string firstPart = pathParts[1]; CleanSpecialCharacters(ref firstPart, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800)); resolvedAddress = firstPart; }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns false for null or empty input and on any exception. Otherwise the lowercased
        /// value matches if it contains any of eleven substrings, or else equals one of seven whole
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private static bool IsReservedAddress(string value)
        {
            bool result; try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.ToLower(); if
                         (value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213896)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213934)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213964)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214000)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214040)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214060)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214078)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214094)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214106)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214128)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214160))) { result = true; }
                    else
                    {
                        string[] reservedValues = new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214178), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214230), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213896), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214278), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214342), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214412), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214458) };
                        // Tests the lowercased value for exact equality with one of the seven
                        // listed strings.
                        result = reservedValues.Contains(value);
                    }
                }
                else { result = false; }
            }
            catch { result = false; }; return result;
        }
    }
}
