/*
 * Pulls a name, an address list or a list of entries out of raw text recovered from a mailbox
 * record. The two marker methods split the source on the 216512 code and keep only pieces holding
 * both the 206376 and 206318 codes. They then cut each candidate again and again at the separator
 * FindSeparator picks, keeping the last piece, and accept it when its text before the last 216542
 * code is long enough. ExtractNameFromBlocks scans a window of lines chosen by kind, and
 * ExtractAddressList joins pieces found between 216536 codes. The two parse methods turn a
 * hex-like string into a decimal count, then entries, then the raw input, each item ended by the
 * 213154 code. Each method swallows exceptions, so bad input yields partial or empty output rather
 * than an error.
 */
#pragma warning disable CS0067

using System;
using System.Text;
using System.Collections.Generic;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets result to the first name found before a marker, but only when result is empty on
        /// entry and source is not empty. Otherwise result is left untouched, so callers can chain
        /// this with ExtractNameAfterMarker and keep the first hit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExtractNameBeforeMarker(ref string result, string source)
        {
            // Any exception, such as an index error in the cutting loop below, ends the method
            // quietly; result keeps whatever was set before the throw.
            try
            {
                if (string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(source))
                {
                    string s1 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216512);
                    // StringSplitOptions.None keeps empty pieces, but they never contain the two
                    // codes tested below, so they are passed over.
                    string[] X = source.Split(new string[] { s1 }, StringSplitOptions.None);
                    if (X.Length >= 1)
                    {
                        // Set when a name is accepted inside the block loop, so the outer line
                        // loop stops too.
                        bool asA = false;
                        foreach (string strTmpLine in X)
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                break;
                            }
                            if (strTmpLine.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && strTmpLine.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                            {
                                // Each qualifying line is split again on the 213842 code, and each
                                // block is tried in order until one yields a name.
                                string[] blocks = strTmpLine.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213842) }, StringSplitOptions.None);
                                string sIn = strTmpLine;
                                // The cleaned copy sIn is not read again, so this call matters
                                // only for any side effect CleanSpecialCharacters may have.
                                CleanSpecialCharacters(ref sIn, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                foreach (string strTmpM in blocks)
                                {
                                    // Blocks holding the 216524 code are skipped entirely.
                                    if (!strTmpM.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216524)))
                                    {
                                        string sBlock = strTmpM;
                                        // When the 206376 code sits after the start of the block,
                                        // only the text before it is considered.
                                        int iBl = sBlock.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                                        if (iBl > 0)
                                        {
                                            string sB2 = sBlock.Substring(0, iBl);
                                            if (sB2.Length > 4)
                                            {
                                                // If that prefix is longer than 4 characters and its
                                                // last two characters contain the 216536 or 216542
                                                // code, those two characters are replaced by one
                                                // 216542 code. For example, a 7-character prefix
                                                // keeps its first 5 characters plus that code.
                                                // Otherwise the block stays whole.
                                                if (sB2.Substring(sB2.Length - 2, 2).Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536)) || sB2.Substring(sB2.Length - 2, 2).Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                {
                                                    sBlock = sB2.Substring(0, sB2.Length - 2);
                                                    sBlock += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542);
                                                }
                                            }
                                        }
                                        // Only blocks that lack at least one of the two codes go
                                        // on. A block rewritten above was cut before the first
                                        // 206376 code.
                                        if (!sBlock.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) || !sBlock.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                                        {
                                            if (!string.IsNullOrEmpty(result))
                                            {
                                                break;
                                            }
                                            string sM = sBlock;
                                            string strTmp = sBlock;
                                            // Strips U+FFFD replacement characters from both ends,
                                            // so undecodable bytes at the edges do not count
                                            // toward the length tests.
                                            sM = sM.Trim(new char[] { '�' });
                                            // Each pass picks a separator, preferring the
                                            // 216536-prefixed forms, then splits and keeps the
                                            // last non-empty piece. The loop ends only when
                                            // FindSeparator finds nothing. If the text is made
                                            // only of separators, the split is empty, aS[aS.Length
                                            // - 1] throws, and the catch ends the whole method.
                                            while (true)
                                            {
                                                strTmp = strTmp.Trim(new char[] { '�' });
                                                string sSp = FindSeparator(strTmp, true);
                                                if (string.IsNullOrEmpty(sSp))
                                                {
                                                    sSp = FindSeparator(strTmp, false);
                                                }
                                                if (string.IsNullOrEmpty(sSp))
                                                {
                                                    break;
                                                }
                                                string[] aS = strTmp.Split(new string[] { sSp }, StringSplitOptions.RemoveEmptyEntries);
                                                strTmp = aS[aS.Length - 1];
                                                if (sSp == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216548))
                                                {
                                                    // After a cut on the 216548 code the piece also
                                                    // loses its first character. A one-character piece
                                                    // becomes empty.
                                                    strTmp = strTmp.Substring(1);
                                                }
                                                sM = strTmp;
                                                // A block that ended with the 216542 code gets that
                                                // ending put back on the cut piece, so the
                                                // LastIndexOf below can still find the end of the
                                                // name.
                                                if (sBlock.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                {
                                                    if (!strTmp.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                    {
                                                        strTmp += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542);
                                                    }
                                                    if (!sM.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                    {
                                                        sM += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542);
                                                    }
                                                }
                                            }
                                            CleanSpecialCharacters(ref sM, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                            // The cleaned candidate must be longer than 4
                                            // characters, and the uncleaned piece must not contain
                                            // the 206280 code.
                                            if (!string.IsNullOrEmpty(sM) && sM.Length > 4 && !strTmp.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206280)))
                                            {
                                                // The name is the text before the last 216542 code.
                                                // For example, with "jdoe" before a code at index 4,
                                                // i is 4, sD is "jdoe" (4 > 2), and result becomes
                                                // "jdoe" with any '=' trimmed from its ends.
                                                int i = sM.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542));
                                                string sD = "";
                                                if (i > 0)
                                                {
                                                    sD = sM.Substring(0, i);
                                                    CleanSpecialCharacters(ref sD, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                                }
                                                if (i > 0 && sD.Length > 2)
                                                {
                                                    // result is taken from sM, not from the cleaned sD;
                                                    // sD serves only for the length test.
                                                    result = sM.Substring(0, i);
                                                    result = result.Trim(new char[] { '=' });
                                                    asA = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (asA)
                                {
                                    break;
                                }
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
        /// Always clears result first, then looks for a name field in a window of lines chosen by
        /// kind. Unlike the marker methods, it overwrites any earlier value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExtractNameFromBlocks(ref string result, string source, string kind)
        {
            result = "";
            string sTmpP = string.Empty;
            try
            {
                // Removes every 206136 code before splitting into non-empty lines. A null source
                // throws at source.Length, and the catch leaves result empty.
                sTmpP = ReplaceText(new StringBuilder(source, source.Length * 2), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), "");
                string[] blocks = sTmpP.Split(TextParsing.LineBreaks, StringSplitOptions.RemoveEmptyEntries);
                List<string> listBlocks = new List<string>(blocks);
                int i = 0;
                int iStart = 0;
                int iEnd = 0;
                if (kind == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216558))
                {
                    iStart = 2;
                    iEnd = 4;
                }
                else if (kind == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634))
                {
                    iStart = 3;
                    if (listBlocks.Count > 6)
                    {
                        iStart = 4;
                    }
                    iEnd = listBlocks.Count;
                }
                foreach (string strTmp in listBlocks.ToArray())
                {
                    i++;
                    if (i > iStart)
                    {
                        if (i > iEnd)
                        {
                            break;
                        }
                        string strBlock = string.Empty;
                        // Lines holding the 216524 code are skipped; the rest are split on the
                        // shared FieldSeparators list.
                        if (!strTmp.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216524)))
                        {
                            string[] blks = strTmp.Split(TextParsing.FieldSeparators, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string blk in blks)
                            {
                                // && binds tighter than ||, so this reads as "lacks both codes, or
                                // kind is 216558". For kind 216558 every field is tried.
                                if (!blk.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && !blk.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)) || kind == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216558))
                                {
                                    strBlock = blk;
                                    CleanSpecialCharacters(ref strBlock, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                    strBlock = strBlock.Trim();
                                    // Trailing 'H' characters go, and then the field is cut at its
                                    // first 'Q', but only when that 'Q' sits at index 4 or later.
                                    // Fields with no such 'Q' are skipped. For example, "JohnQxyz"
                                    // gives "John".
                                    strBlock = strBlock.TrimEnd(new char[] { 'H' });
                                    int iEndM = strBlock.IndexOf('Q');
                                    if (iEndM > 3)
                                    {
                                        strBlock = strBlock.Substring(0, iEndM);
                                        if (strBlock.Length > 2)
                                        {
                                            result = strBlock;
                                            // The punctuation trim can shorten the name, even to
                                            // empty. An empty result after this break lets the
                                            // line loop go on to the next line.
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
        /// Returns the first entry, in array order, that text contains, and stores it in found.
        /// found is untouched on false. An empty entry matches any text, because Contains("") is
        /// true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool FindContainedValue(string text, string[] candidates, ref string found)
        {
            for (int i = 0; i < candidates.Length; i++)
            {
                string strTmpM = candidates[i];
                if (text.Contains(strTmpM))
                {
                    found = strTmpM;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Chooses the string at which the caller will cut text next, or "" when none applies. With
        /// useKnownPrefixes true it tries the 216536 code joined to each non-blank entry of
        /// specialCharacters, then falls back to FieldSeparators. With false it tries
        /// FieldSeparators, then the fixed codes below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string FindSeparator(string text, bool useKnownPrefixes)
        {
            string sS = "";
            string sSP = "";
            try
            {
                // This guard runs before the fixed codes, so a match from the FieldSeparators list
                // takes priority over them when useKnownPrefixes is false.
                if (string.IsNullOrEmpty(sS) && !useKnownPrefixes && FindContainedValue(text, TextParsing.FieldSeparators, ref sSP))
                {
                    sS = sSP;
                }
                if (useKnownPrefixes)
                {
                    // A null entry in specialCharacters throws at Trim, and the catch returns the
                    // empty sS.
                    foreach (string strGS in specialCharacters)
                    {
                        if (!string.IsNullOrEmpty(strGS.Trim()))
                        {
                            if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536) + strGS))
                            {
                                sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536) + strGS;
                            }
                            // The first matching entry in specialCharacters wins, not the one that
                            // appears earliest in text.
                            if (!string.IsNullOrEmpty(sS))
                            {
                                break;
                            }
                        }
                    }
                }
                else if (string.IsNullOrEmpty(sS))
                {
                    // The fixed codes are tested in this order, and the first one present anywhere
                    // in text wins, whatever its position.
                    if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216548)))
                    {
                        sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216548);
                    }
                    else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216570)))
                    {
                        sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216570);
                    }
                    else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216580)))
                    {
                        sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216580);
                    }
                    else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216590)))
                    {
                        sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216590);
                    }
                    else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216598)))
                    {
                        sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216598);
                    }
                    else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216606)))
                    {
                        sS = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216606);
                    }
                }
                // With useKnownPrefixes true this is the only FieldSeparators test; it runs when
                // no prefixed code matched. So callers' second call with false adds only the fixed
                // codes.
                if (string.IsNullOrEmpty(sS) && FindContainedValue(text, TextParsing.FieldSeparators, ref sSP))
                {
                    sS = sSP;
                }
                return sS;
            }
            catch
            {
                return sS;
            }
        }

        /// <summary>
        /// Sets result to a name found after the last 206318 code in a block, under the same entry
        /// guard and line split as ExtractNameBeforeMarker. Blocks come from the 216614 code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExtractNameAfterMarker(ref string result, string source)
        {
            try
            {
                if (string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(source))
                {
                    string s1 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216512);
                    string[] X = source.Split(new string[] { s1 }, StringSplitOptions.None);
                    if (X.Length >= 1)
                    {
                        bool asx = false;
                        foreach (string strTmp2 in X)
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                break;
                            }
                            if (strTmp2.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && strTmp2.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                            {
                                string[] blocks = strTmp2.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216614) }, StringSplitOptions.None);
                                string sIn = strTmp2;
                                CleanSpecialCharacters(ref sIn, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                foreach (string strTmp in blocks)
                                {
                                    // A block must hold both codes and lack the 216524 code; the
                                    // rest are skipped.
                                    if (!strTmp.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216524)) && strTmp.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && strTmp.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                                    {
                                        if (!string.IsNullOrEmpty(result))
                                        {
                                            break;
                                        }
                                        string strTmpX = strTmp;
                                        // The text from the character after the last 206318 code
                                        // onward is kept. When that code is at index 0 the block
                                        // stays whole.
                                        int iAtPos = strTmpX.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318));
                                        if (iAtPos > 0)
                                        {
                                            strTmpX = strTmpX.Substring(iAtPos + 1);
                                        }
                                        string sB2 = strTmpX;
                                        // Same cut-and-keep-last loop as in
                                        // ExtractNameBeforeMarker, but without the
                                        // replacement-character trim or the restored 216542
                                        // ending. A block made only of separators makes the
                                        // indexing throw, which ends the method.
                                        while (true)
                                        {
                                            string sSp = FindSeparator(sB2, true);
                                            if (string.IsNullOrEmpty(sSp))
                                            {
                                                sSp = FindSeparator(sB2, false);
                                            }
                                            if (string.IsNullOrEmpty(sSp))
                                            {
                                                break;
                                            }
                                            string[] strChar = sB2.Split(new string[] { sSp }, StringSplitOptions.RemoveEmptyEntries);
                                            sB2 = strChar[strChar.Length - 1];
                                            strTmpX = sB2;
                                        }
                                        CleanSpecialCharacters(ref strTmpX, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                        if (!string.IsNullOrEmpty(strTmpX) && strTmpX.Length > 4)
                                        {
                                            int i = strTmpX.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542));
                                            string sD = "";
                                            if (i > 0)
                                            {
                                                sD = strTmpX.Substring(0, i);
                                                CleanSpecialCharacters(ref sD, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                            }
                                            // Text starting with the 216542 code is rejected as
                                            // well.
                                            if (i > 0 && sD.Length > 2 && !strTmpX.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                            {
                                                result = strTmpX.Substring(0, i);
                                                // The candidate is split on five codes, and its last
                                                // non-empty piece becomes the name if longer than 2
                                                // characters. Otherwise result keeps the unsplit
                                                // text already assigned, and the checks on result
                                                // stop every later block and line. If every piece is
                                                // empty, the indexing throws and the unsplit text
                                                // stays.
                                                string[] sO = result.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206148), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213890), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206154), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207632), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206142) }, StringSplitOptions.RemoveEmptyEntries);
                                                if (sO[sO.Length - 1].Length > 2)
                                                {
                                                    result = sO[sO.Length - 1];
                                                    asx = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (asx)
                                {
                                    break;
                                }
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
        /// Builds result from pieces of source between 216536 codes, only when result is empty on
        /// entry and source is not empty. Accepted sub-pieces are joined with the 213884 code, and
        /// a fallback piece is used when none is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExtractAddressList(ref string result, string source)
        {
            try
            {
                if (string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(source))
                {
                    string s1 = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536);
                    string[] X = source.Split(new string[] { s1 }, StringSplitOptions.None);
                    if (X.Length >= 1)
                    {
                        string sRetB = "";
                        int iInsts = 0;
                        foreach (string strTmpF in X)
                        {
                            iInsts++;
                            // The first two pieces are never examined. For example, a split into
                            // "a", "b" and "c" looks only at "c".
                            if (iInsts > 2)
                            {
                                string sIn = strTmpF;
                                CleanSpecialCharacters(ref sIn, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                // A cleaned piece must lack the 216626 code and have at least 3
                                // characters. That length also makes the Substring(0, 1) tests
                                // below safe.
                                if (!sIn.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216626)) && sIn.Length >= 3)
                                {
                                    // Pieces already in result are skipped. A piece must contain
                                    // the 206412 code and must not start with it or with the
                                    // 213878 code before it is split on the 1286 code.
                                    if (!result.Contains(sIn) && sIn.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && sIn.Substring(0, 1) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412) && sIn.Substring(0, 1) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                                    {
                                        string[] strTmpAs = sIn.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286) }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string strTmp in strTmpAs)
                                        {
                                            // Each sub-piece must be longer than 3 characters,
                                            // contain the 206412 code, and not start with it or
                                            // with the 213878 code.
                                            if (!string.IsNullOrEmpty(strTmp) && strTmp.Length > 3 && strTmp.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && strTmp.Substring(0, 1) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412) && strTmp.Substring(0, 1) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))
                                            {
                                                string strTmpP = strTmp;
                                                if (string.IsNullOrEmpty(result))
                                                {
                                                    if (strTmp.Length < 100)
                                                    {
                                                        // The last 216634 code is found in a lower-cased
                                                        // copy, and the sub-piece is cut before it when the
                                                        // index is above 0. Sub-pieces of 100 characters or
                                                        // more are ignored.
                                                        int iAtAs = strTmpP.ToLower().LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216634));
                                                        if (iAtAs > 0)
                                                        {
                                                            strTmpP = strTmpP.Substring(0, iAtAs);
                                                        }
                                                        // Trailing 'Q' characters are removed. An accepted
                                                        // address breaks only the sub-piece loop, so later
                                                        // pieces still append to result through the else
                                                        // branch.
                                                        result = strTmpP.TrimEnd(new char[] { 'Q' });
                                                        if (!result.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && !result.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878)) && !result.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                                                        {
                                                            break;
                                                        }
                                                        // A rejected first address resets result so the next
                                                        // sub-piece can be tried.
                                                        result = "";
                                                    }
                                                }
                                                else
                                                {
                                                    if (strTmp.Length < 100)
                                                    {
                                                        int iAt = strTmpP.ToLower().LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216634));
                                                        if (iAt > 0)
                                                        {
                                                            strTmpP = strTmpP.Substring(0, iAt);
                                                        }
                                                        // When a result is already set, the new piece is
                                                        // appended after the 213884 code. A rejected join
                                                        // restores the earlier addresses.
                                                        string sPrev = result;
                                                        result = result + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884) + strTmpP.TrimEnd(new char[] { 'Q' });
                                                        if (!result.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && !result.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878)) && !result.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                                                        {
                                                            break;
                                                        }
                                                        result = sPrev;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A piece that passes the shape tests and is under 100
                                    // characters is kept as a fallback, even if it has no 206412
                                    // code. A later qualifying piece replaces an earlier one.
                                    if (!result.Contains(sIn) && !sRetB.Contains(sIn) && sIn.Substring(0, 1) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412) && sIn.Substring(0, 1) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878) && sIn.Length < 100 && !sIn.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && !sIn.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878)) && !sIn.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                                    {
                                        sRetB = sIn;
                                    }
                                }
                            }
                        }
                        // The fallback is used only when no address was accepted.
                        if (string.IsNullOrEmpty(result))
                        {
                            result = sRetB;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads data as fixed fields: characters 0–1 are one marker, 2–3 another, and 4–5 a hex
        /// entry count. It returns the decimal count, the entries, and then the 216672 code
        /// followed by data, each item ended by the 213154 code. Data shorter than 10 characters
        /// yields only that last item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ParseHexEntryList(string data)
        {
            int i = 0;
            string sL = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213154);
            string sM = string.Empty;
            string sFb = string.Empty;
            string sFbx = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(data) && data.Length >= 10)
                {
                    int iTmpStart = 4;
                    int iLenX = 2;
                    i = i + iTmpStart;
                    string strTmp = data.Substring(i, iLenX);
                    sM = data.Substring(0, 2);
                    sFb = data.Substring(2, 2);
                    int iCount = 0;
                    if (!string.IsNullOrEmpty(strTmp))
                    {
                        // A count that is not hex throws FormatException, and the catch returns
                        // the builder as it stands at that point: empty, without the raw-data
                        // item. A count of "00" skips the entry loop.
                        iCount = Convert.ToInt32(strTmp, 16);
                        strTmp = iCount.ToString();
                    }
                    i = i + iLenX;
                    iTmpStart = 6;
                    int iLen = 4;
                    if (!string.IsNullOrEmpty(strTmp) && iCount > 0)
                    {
                        sb.Append(strTmp);
                        sb.Append(sL);
                        for (int j = 0; j < iCount; j++)
                        {
                            // Each entry starts six characters past where the previous one ended.
                            // Once i reaches the end of data, later passes add nothing, so fewer
                            // entries than the count can be emitted.
                            i = i + iTmpStart;
                            if (i < data.Length)
                            {
                                // IndexOf searches from i and returns -1 when the marker is
                                // absent. When a found marker is directly followed by sFb, its
                                // position moves forward two characters.
                                int idx = data.IndexOf(sM, i);
                                if (idx > 0 && idx + 4 <= data.Length)
                                {
                                    if (data.Substring(idx + 2, 2) == sFb)
                                    {
                                        idx = idx + 2;
                                    }
                                }
                                int idx2 = data.IndexOf(sFb, i);
                                if (idx2 > 0 && idx2 + 4 <= data.Length)
                                {
                                    if (data.Substring(idx2 + 2, 2) == sFb)
                                    {
                                        idx2 = idx2 + 2;
                                    }
                                }
                                int iTPS = 0;
                                // The entry ends at the nearer positive marker position. With no
                                // marker, it ends iLen characters on, where iLen is the previous
                                // entry's length (4 on the first pass), or at the end of data.
                                if (idx > 0 && (idx < idx2 || idx2 <= 0))
                                {
                                    iTPS = idx;
                                }
                                else if (idx2 > 0)
                                {
                                    iTPS = idx2;
                                }
                                else if (i + iLen <= data.Length)
                                {
                                    iTPS = i + iLen;
                                }
                                else if (i + iLen > data.Length)
                                {
                                    iTPS = data.Length;
                                }
                                iLen = iTPS - i;
                                // A marker right at i would give an empty entry, so 4 characters
                                // are taken instead, clipped to the end of data.
                                if (iLen == 0)
                                {
                                    iLen = 4;
                                    if (i + iLen > data.Length)
                                    {
                                        iLen = data.Length - i;
                                    }
                                }
                                if (iLen > 0)
                                {
                                    strTmp = data.Substring(i, iLen);
                                    // Only the last 4 characters of a longer span are kept as the
                                    // value; the cursor skips the characters dropped before them.
                                    if (strTmp.Length > 4)
                                    {
                                        i = i + strTmp.Length - 4;
                                        strTmp = strTmp.Substring(strTmp.Length - 4);
                                    }
                                    if (!string.IsNullOrEmpty(strTmp))
                                    {
                                        // A 4-character value with no hex letters a–f whose last
                                        // two characters are not the 216648 code shrinks to those
                                        // two characters when they contain either marker or the
                                        // 216656 or 216664 code.
                                        if (strTmp.ToLower().IndexOfAny(new char[] { 'a', 'b', 'c', 'd', 'e', 'f' }) < 0 && strTmp.Length >= 4 && strTmp.Substring(2, 2) != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216648))
                                        {
                                            if (strTmp.Substring(2, 2).ToLower().Contains(sM) || strTmp.Substring(2, 2).ToLower().Contains(sFb) || strTmp.Substring(2, 2).ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216656)) || strTmp.Substring(2, 2).ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216664)))
                                            {
                                                strTmp = strTmp.Substring(2, 2);
                                            }
                                        }
                                        // i moves by the emitted length; the dropped front of a cut
                                        // span was already skipped above.
                                        i = i + strTmp.Length;
                                        sb.Append(strTmp);
                                        sb.Append(sL);
                                    }
                                }
                            }
                        }
                    }
                }
                // On a normal return the raw input is always appended, even when data was too
                // short to parse.
                sb.Append(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216672) + data);
                sb.Append(sL);
                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
        }

        /// <summary>
        /// Splits everything after the count field into count equal parts, and emits each part
        /// minus its first 6 characters. For example, 24 characters with count 3 give parts of 8,
        /// each emitting its last 2 characters. Characters left over from the integer division are
        /// ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ParseEvenEntryList(string data)
        {
            string s = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213154);
            StringBuilder sb = new StringBuilder();
            try
            {
                if (!string.IsNullOrEmpty(data) && data.Length >= 10)
                {
                    int iLenX = 2;
                    int iTmpStart = 4;
                    string strTmp = data.Substring(iTmpStart, iLenX);
                    int iCount = 0;
                    if (!string.IsNullOrEmpty(strTmp))
                    {
                        // A count that is not hex throws, and the catch returns the empty builder
                        // without the raw-data item.
                        iCount = Convert.ToInt32(strTmp, 16);
                        strTmp = iCount.ToString();
                    }
                    if (!string.IsNullOrEmpty(strTmp) && iCount > 0)
                    {
                        sb.Append(strTmp);
                        sb.Append(s);
                        string strTmp2 = data.Substring(iTmpStart + iLenX);
                        int iStrLen = strTmp2.Length;
                        // Because iPartLen is the length divided by the count, iPos + iPartLen
                        // never passes the end, so the Substring below stays in range.
                        int iPartLen = iStrLen / iCount;
                        int iPos = 0;
                        for (int j = 0; j < iCount; j++)
                        {
                            if (iPartLen <= strTmp2.Length)
                            {
                                string strTmpX = strTmp2.Substring(iPos, iPartLen);
                                // Parts of 6 characters or fewer emit nothing, so the output can
                                // list fewer entries than the count.
                                if (strTmpX.Length > iTmpStart + iLenX)
                                {
                                    strTmpX = strTmpX.Substring(iTmpStart + iLenX);
                                    sb.Append(strTmpX);
                                    sb.Append(s);
                                }
                                iPos += iPartLen;
                            }
                        }
                    }
                }
                sb.Append(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216672) + data);
                sb.Append(s);
                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
        }

    }
}
