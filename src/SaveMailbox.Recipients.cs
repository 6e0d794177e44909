/*
 * Pulls sender and recipient addresses out of the text fields of rows read from an ESE database
 * through ManagedEsent. ReadRowValues opens a table read-only, picks an index and key from the
 * table name and key kind, seeks, and joins the output of every column getter with a terminator
 * string. GetRecipients takes such a row already split into fields, copies fields into fixed
 * headerFields slots, and fills To, Cc-sent and Bcc through ParseHeaderFields and then fallbacks.
 * ExtractCcAddress and ExtractBccAddress split raw text into segments, call FindSeparator
 * repeatedly to cut a candidate down to its last piece, and keep the text before a closing marker.
 * Every method swallows exceptions and returns an empty string, false, or leaves its ref argument
 * as it was when the error happened.
 */
namespace ExchangeMailBoxRecovery
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using System.Text;
    using Microsoft.Isam.Esent.Interop;
    using Aspose.Email.Mail;
    using System.Runtime.CompilerServices;
    using Tasks1 = System.Threading.Tasks;



    public partial class SaveMailbox : Form
    {

        /// <summary>
        /// Returns the first separator string found in text, or "" when there is none. With bflag
        /// true it tries each non-blank entry of LstSpecialCharaters, prefixed by the
        /// dwASLo7YBS(216536) string. With bflag false it first asks isValidStr against
        /// TextParsing.FieldSeparators and then checks six fixed strings. In both modes isValidStr
        /// is the last resort. Callers split on the returned value, so an empty result is their
        /// signal to stop peeling.
        /// </summary>
        private string FindSeparator(string text, bool bflag)
        {
            // strMatch is also what the catch returns, so a failure yields whatever was matched
            // before it, usually "".
            string strMatch = "";
            string strInput = "";

            try
            {

                if (string.IsNullOrEmpty(strMatch))
                {
                    // In the false mode isValidStr runs before the fixed list, so a
                    // FieldSeparators hit outranks all six fixed strings and the else-branch below
                    // is skipped.
                    if (!bflag)
                    {
                        if (isValidStr(text, TextParsing.FieldSeparators, ref strInput))
                        {
                            strMatch = strInput;
                        }
                    }
                }
                if (bflag)
                {
                    // List order sets priority: the first entry whose prefixed form occurs
                    // anywhere in text wins, even if a later entry occurs earlier in the text.
                    // Blank entries are skipped by the Trim test, but the untrimmed sp is what
                    // gets concatenated.
                    foreach (string sp in LstSpecialCharaters)
                    {
                        if (!string.IsNullOrEmpty(sp.Trim()))
                        {
                            if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536) + sp))
                            {
                                strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536) + sp;
                            }

                            // strMatch only becomes non-empty inside this loop, so this ends the
                            // scan at the first match.
                            if (!string.IsNullOrEmpty(strMatch))
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(strMatch))
                    {
                        // The else-if chain gives a fixed priority. The first string in this order
                        // that text contains is returned, whatever its position, so a string found
                        // earlier in the text can still lose to one listed higher.
                        if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216548)))
                        {
                            strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216548);
                        }
                        else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216570)))
                        {
                            strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216570);
                        }
                        else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216580)))
                        {
                            strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216580);
                        }
                        else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216590)))
                        {
                            strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216590);
                        }
                        else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216598)))
                        {
                            strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216598);
                        }
                        else if (text.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216606)))
                        {
                            strMatch = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216606);
                        }
                    }
                }

                
                // Shared fallback. With bflag true this is the only isValidStr call, reached only
                // after every special-character form has failed.
                if (string.IsNullOrEmpty(strMatch))
                {
                    if (isValidStr(text, TextParsing.FieldSeparators, ref strInput))
                    {
                        strMatch = strInput;
                    }
                }
                return strMatch;
            }
            catch
            {
                // For example, with bflag true, a null text and a non-blank list entry, the first
                // Contains throws and "" comes back.
                return strMatch;
            }
            
        }
        /// <summary>
        /// Fills strAddress only when it is empty on entry, so an earlier result is never
        /// overwritten. strMailInner is split on the dwASLo7YBS(216512) delimiter. Each segment
        /// holding both the 206376 and 206318 strings is split again on 216614, and each part is
        /// cut after its last 206318, peeled with FindSeparator, cleaned, and trimmed to the text
        /// before its last 216542. The first accepted candidate ends both loops. Exceptions are
        /// swallowed, leaving strAddress as it stood when the error occurred.
        /// </summary>
        private void ExtractCcAddress(ref string strAddress, string strMailInner)
        {
            try
            {
                if (string.IsNullOrEmpty(strAddress))
                {
                    if (!string.IsNullOrEmpty(strMailInner))
                    {
                        string delimiter = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216512);
                        // Split with StringSplitOptions.None returns at least one element for any
                        // non-null string, so the loop runs for every non-empty input.
                        string[] arrTo = strMailInner.Split(new string[] { delimiter }, StringSplitOptions.None);
                        if (arrTo.Length >= 1)
                        {

                            bool bisMatchFound = false;
                            foreach (string matchForTo in arrTo)
                            {
                                // Also ends the scan when an assignment below set strAddress
                                // without setting bisMatchFound.
                                if (!string.IsNullOrEmpty(strAddress))
                                {
                                    break;
                                }
                                else
                                {
                                    // Only segments containing both marker strings are examined,
                                    // and all others are passed over.
                                    if (matchForTo.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && matchForTo.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                                    {
                                        string[] dupToArry = matchForTo.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216614) }, StringSplitOptions.None);

                                        string strOrigMatch = matchForTo;
                                        removeSpecialCharater(ref strOrigMatch, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));

                                        foreach (string toStr in dupToArry)
                                        {
                                            // Parts containing the 216524 string are skipped
                                            // entirely.
                                            if (!toStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216524)))
                                            {
                                                if (toStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && toStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                                                {
                                                    if (!string.IsNullOrEmpty(strAddress))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {

                                                        string toFinalStr = toStr;
                                                        // Keeps only the text after the last 206318 marker.
                                                        // A marker at index 0 is left in place because the
                                                        // test needs a position above 0. Example: a marker
                                                        // at index 7 gives Substring(8), which keeps
                                                        // everything from index 8 on.
                                                        int lastIndexOfAt = toFinalStr.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318));
                                                        
                                                        if (lastIndexOfAt > 0)
                                                        {
                                                            toFinalStr = toFinalStr.Substring(lastIndexOfAt + 1);
                                                        }
                                                        string strFinalStr = toFinalStr;
                                                        // Each pass finds a separator, preferring the
                                                        // special-character form and then the fixed list,
                                                        // splits on it and keeps only the last non-empty
                                                        // piece. The loop ends when FindSeparator returns
                                                        // "". Example: for a separator S and the text
                                                        // "aSbSc", the pieces are a, b and c, and "c" is
                                                        // kept. A string made only of separators splits into
                                                        // nothing, so the index becomes -1, the access
                                                        // throws and the outer catch ends the method.
                                                        while (true)
                                                        {
                                                            string getMetch = FindSeparator(strFinalStr, true);

                                                            if (string.IsNullOrEmpty(getMetch))
                                                            {
                                                                getMetch = FindSeparator(strFinalStr, false);
                                                            }
                                                            if (string.IsNullOrEmpty(getMetch))
                                                            {
                                                                break;
                                                            }
                                                            string[] toTmp = strFinalStr.Split(new string[] { getMetch }, StringSplitOptions.RemoveEmptyEntries);


                                                            strFinalStr = toTmp[toTmp.Length - 1];
                                                            toFinalStr = strFinalStr;
                                                        }


                                                        
                                                            // The peeled candidate is passed through
                                                            // removeSpecialCharater with LstSpecialCharaters
                                                            // before any length test.
                                                            removeSpecialCharater(ref toFinalStr, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));                                                        


                                                        // Candidates of four characters or fewer after
                                                        // cleaning are rejected, and the next part is tried.
                                                        if (!string.IsNullOrEmpty(toFinalStr) && toFinalStr.Length > 4)
                                                        {
                                                            // The last 216542 marks where the address ends. The
                                                            // cleaned text before it must exceed two characters,
                                                            // and the candidate must not start with the marker.
                                                            int seperaterIndexOfAt = toFinalStr.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542));

                                                            string strBfrAt = "";
                                                            if (seperaterIndexOfAt > 0)
                                                            {
                                                                strBfrAt = toFinalStr.Substring(0, seperaterIndexOfAt);
                                                                removeSpecialCharater(ref strBfrAt, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                                            }
                                                            if (seperaterIndexOfAt > 0 && strBfrAt.Length > 2 && !toFinalStr.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                            {
                                                                // strAddress is set here before the token check
                                                                // below. If the last token has two characters or
                                                                // fewer, this longer prefix stays, and since
                                                                // strAddress is now non-empty, the next part and
                                                                // then the outer loop break on it.
                                                                strAddress = toFinalStr.Substring(0, seperaterIndexOfAt);

                                                                // The prefix is split on five more strings and the
                                                                // last non-empty token is kept. Example: tokens "ab"
                                                                // and "name" yield "name", while a final token like
                                                                // "ab" is not accepted.
                                                                string[] vTempArray = strAddress.Split(new string[] {cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206148),cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213890),cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206154),cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207632),cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206142)}, StringSplitOptions.RemoveEmptyEntries);
                                                                if (vTempArray[vTempArray.Length - 1].Length > 2)
                                                                {
                                                                    strAddress = vTempArray[vTempArray.Length - 1];
                                                                    bisMatchFound = true;
                                                                    break;
                                                                }
                                                            }
                                                        }


                                                    }
                                                }
                                            }
                                        }
                                        // A confirmed match stops the segment loop, and no further
                                        // segments are examined.
                                        if (bisMatchFound)
                                        {
                                            break;
                                        }
                                    }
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

        private void ExtractBccAddress(ref string strAddress, string strMailInner)
        {
            try
            {
                if (string.IsNullOrEmpty(strAddress))
                {
                    if (!string.IsNullOrEmpty(strMailInner))
                    {
                        string delimiter = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216512);
                        string[] arr = strMailInner.Split(new string[] { delimiter }, StringSplitOptions.None);
                        if (arr.Length >= 1)
                        {

                            bool bisMatchFound = false;
                            foreach (string matchFor in arr)
                            {
                                if (!string.IsNullOrEmpty(strAddress))
                                {
                                    break;
                                }
                                else
                                {
                                    if (matchFor.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) && matchFor.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                                    {

                                        string[] dupFromArry = matchFor.Split(new string[] { cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213842) }, StringSplitOptions.None);

                                        string strOrigMatch = matchFor;
                                        removeSpecialCharater(ref strOrigMatch, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));

                                        foreach (string fromStr in dupFromArry)
                                        {
                                            if (!fromStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216524)))
                                            {
                                                string fromFinalStr = fromStr;

                                                // The first 206376 splits off the part before it.
                                                // That prefix may be rewritten so the marker and
                                                // everything after it drop out.
                                                int indexOfAt = fromFinalStr.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));

                                                if (indexOfAt > 0)
                                                {
                                                    string strBfrAt = fromFinalStr.Substring(0, indexOfAt);
                                                    if (strBfrAt.Length > 4)
                                                    {
                                                        // This checks the last two characters of a prefix
                                                        // longer than four. Example: for a prefix of length
                                                        // 8, Substring(6, 2) is tested, and on a hit
                                                        // fromFinalStr becomes its first six characters plus
                                                        // the 216542 string.
                                                        if (strBfrAt.Substring(strBfrAt.Length - 2, 2).Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216536)) || strBfrAt.Substring(strBfrAt.Length - 2, 2).Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                        {

                                                            fromFinalStr = strBfrAt.Substring(0, strBfrAt.Length - 2);
                                                            fromFinalStr += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542);

                                                        }
                                                    }
                                                }
                                                // This test is the opposite of the Cc path: a part
                                                // still holding both markers is skipped. A rewritten
                                                // part passes because the text from 206376 on was
                                                // removed.
                                                if (!fromFinalStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376)) || !fromFinalStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318)))
                                                {
                                                    if (!string.IsNullOrEmpty(strAddress))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // fromStr2 is the value finally cleaned and
                                                        // returned, and strFinalStr is the working copy the
                                                        // loop peels. If no separator is found on the first
                                                        // pass, fromStr2 stays as the trimmed original.
                                                        string fromStr2 = fromFinalStr;
                                                        string strFinalStr = fromFinalStr;
                                                        fromStr2 = fromStr2.Trim('�');
                                                        while (true)
                                                        {

                                                            strFinalStr = strFinalStr.Trim('�');
                                                            string strTmpMatch = FindSeparator(strFinalStr, true);
                                                            if (string.IsNullOrEmpty(strTmpMatch))
                                                            {
                                                                strTmpMatch = FindSeparator(strFinalStr, false);
                                                            }
                                                            if (string.IsNullOrEmpty(strTmpMatch))
                                                            {
                                                                break;
                                                            }
                                                            // Pieces are kept only if non-empty, so the last
                                                            // piece has at least one character for the
                                                            // Substring(1) below.
                                                            string[] vTempArray = strFinalStr.Split(new string[] { strTmpMatch }, StringSplitOptions.RemoveEmptyEntries);

                                                            strFinalStr = vTempArray[vTempArray.Length - 1];
                                                            // After a split on the 216548 separator, the first
                                                            // character of the kept piece is dropped as well.
                                                            // Example: a kept piece "xabc" becomes "abc".
                                                            if (strTmpMatch == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216548))
                                                            {

                                                                strFinalStr = strFinalStr.Substring(1);
                                                            }
                                                            fromStr2 = strFinalStr;
                                                            // If the rewritten part ended with 216542, the
                                                            // marker is re-added to both copies after each pass,
                                                            // so the later LastIndexOf still finds an end
                                                            // marker.
                                                            if (fromFinalStr.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                            {
                                                                if (!strFinalStr.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                                {
                                                                    strFinalStr += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542);
                                                                }
                                                                if (!fromStr2.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542)))
                                                                {
                                                                    fromStr2 += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542);
                                                                }
                                                            }

                                                        }
                                                        

                                                        removeSpecialCharater(ref fromStr2, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));

                                                        // Besides the length test, the peeled strFinalStr
                                                        // must not contain the 206280 string.
                                                        if (!string.IsNullOrEmpty(fromStr2) && fromStr2.Length > 4 && !strFinalStr.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206280)))
                                                        {
                                                            int seperaterIndexOfAt = fromStr2.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216542));
                                                            string strBfrAt = "";
                                                            if (seperaterIndexOfAt > 0)
                                                            {
                                                                strBfrAt = fromStr2.Substring(0, seperaterIndexOfAt);
                                                                removeSpecialCharater(ref strBfrAt, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
                                                            }
                                                            if (seperaterIndexOfAt > 0 && strBfrAt.Length > 2)
                                                            {
                                                                strAddress = fromStr2.Substring(0, seperaterIndexOfAt);
                                                                // Trim removes '=' only from both ends, and inner
                                                                // '=' characters stay.
                                                                strAddress = strAddress.Trim('=');
                                                                bisMatchFound = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (bisMatchFound)
                                        {
                                            break;
                                        }
                                    }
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
        /// Maps the parsed row fields in rowValues into headerFields and returns the To address.
        /// headerFields must have at least 14 slots. Slots 0–13 are written, and 5, 6 and 8 are only
        /// set if parsing gets that far. Returns "" for short input or on any exception, and in
        /// that case headerFields may be partly filled.
        /// </summary>
        private string GetRecipients(string[] rowValues, ref string[] headerFields, string strSubject)
        {

            // The copies below need 13 fields. With 7 to 12 fields, reading field 12 throws after
            // slot 0 is written, and the catch returns "".
            try
            {

                if (rowValues.Length < 7)
                {
                    return "";
                }

                string strCCSent = "";
                string strTo = "";
                string strCC = "";
                string strBCC = "";

                // Field 4 is the default sender. Field 9 feeds the header parser, field 11 the To
                // fallback, and field 10 both the Cc-sent and Bcc fallbacks.
                string strFrom = rowValues[4];

                // A non-empty last field overrides field 4 as the sender, after passing through
                // PassThrough.
                if (!string.IsNullOrEmpty(rowValues[rowValues.Length - 1]))
                {
                    strFrom = PassThrough(rowValues[rowValues.Length - 1]);
                }

                // Slots 3 and 7 are always cleared. Slots 0–4 and 9–13 are plain copies or the
                // chosen sender.
                headerFields[0] = strFrom;
                headerFields[1] = rowValues[12];
                headerFields[2] = rowValues[8];
                headerFields[3] = "";
                headerFields[4] = rowValues[7];
                headerFields[7] = "";
                headerFields[9] = rowValues[2];
                headerFields[10] = rowValues[1];
                headerFields[11] = rowValues[0];
                headerFields[12] = rowValues[5];
                headerFields[13] = rowValues[6];

                string strMailInner = "";
                if (!string.IsNullOrEmpty(rowValues[9]))
                {
                    strMailInner = rowValues[9];
                }
                if (!string.IsNullOrEmpty(strMailInner))
                {
                    // ParseHeaderFields can fill all four values at once, and each later fallback
                    // runs only for the values it left empty.
                    ParseHeaderFields(ref strCCSent, ref strTo, ref strCC, ref strBCC, strMailInner);
                }

                if (string.IsNullOrEmpty(strTo))
                {
                    if (!string.IsNullOrEmpty(rowValues[11]))
                    {
                        strMailInner = rowValues[11];

                        // ExtractLegacyDnAddress reads field 11 only when ParseHeaderFields
                        // produced no To address.
                        ExtractLegacyDnAddress(ref strTo, strMailInner);

                    }
                }
                if (string.IsNullOrEmpty(strCCSent))
                {
                    if (!string.IsNullOrEmpty(rowValues[10]))
                    {   
                        strMailInner = rowValues[10];
                        // The extraction method is chosen by whether lowercased slot 4 (field 7)
                        // contains the 214562 string. If it does, ExtractValueFromLines is used
                        // with a label string. Otherwise the ExtractCcAddress or ExtractBccAddress
                        // heuristic is used. strMailInner is reassigned before each use, so the
                        // fallbacks do not share state.
                        if (headerFields[4].ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
                        {
                            ExtractValueFromLines(ref strCCSent, strMailInner, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216558));
                        }
                        else
                            ExtractCcAddress(ref strCCSent, strMailInner);
                    }
                }

                if (string.IsNullOrEmpty(strBCC))
                {
                    if (!string.IsNullOrEmpty(rowValues[10]))
                    {
                        strMailInner = rowValues[10];
                        if (headerFields[4].ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
                        {
                            ExtractValueFromLines(ref strBCC, strMailInner, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(212634));
                        }
                        else
                            ExtractBccAddress(ref strBCC, strMailInner);
                    }
                }

                // A To value containing 205692, or ending with 206412, is discarded entirely.
                if (strTo.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205692)))
                {
                    strTo = "";
                }
                if (strTo.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
                {
                    strTo = "";
                }
                if (!string.IsNullOrEmpty(strTo) && strTo.Length >= 3)
                {
                    // A leading marker is stripped when 213878 is the first or second character,
                    // or 206412 is the first. The cut comes after the first 206376 if it sits past
                    // index 0, or else after the last 213878. Example: a length-10 value with
                    // 206376 at index 4 becomes Substring(5), which is five characters.
                    if (strTo.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878) || strTo.Substring(1, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878) || strTo.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412))
                    {

                        int indexat = strTo.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                        if (indexat > 0)
                        {
                            strTo = strTo.Substring(indexat + 1);
                        }
                        else
                        {
                            indexat = strTo.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878));
                            if (indexat > 0)
                            {
                                strTo = strTo.Substring(indexat + 1);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strCCSent) && strCCSent.Length >= 3)
                {
                    // This also checks the third character. Unlike the To rule, Substring(indexat)
                    // keeps the 206376 character itself. Example: with it at index 4, the result
                    // starts at index 4.
                    if (strCCSent.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878) || strCCSent.Substring(1, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878) || strCCSent.Substring(2, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878) || strCCSent.Substring(0, 1) == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412))
                    {
                        int indexat = strCCSent.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                        if (indexat > 0)
                        {
                            strCCSent = strCCSent.Substring(indexat);
                        }
                        else
                        {
                            indexat = strCCSent.LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878));
                            if (indexat > 0)
                            {
                                strCCSent = strCCSent.Substring(indexat + 1);
                            }
                        }
                    }
                }

                // Slot 5 is always cleared. Slots 6 and 8 are written last, so an exception
                // earlier leaves them as they were.
                headerFields[5] = "";
                headerFields[6] = strCCSent;
                headerFields[8] = strBCC;

                return strTo;
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Returns true when the lowercased value contains any of eleven strings or equals one of
        /// seven. Returns false for null or empty input and on any exception. The comparisons run
        /// on the lowercased copy, so only the case of the fixed strings matters.
        /// </summary>
        private static bool ContainsKeyword(string value)
        {
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.ToLower();
                    if (value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213898)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213936)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213966)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214002)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214042)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214062)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214080)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214096)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214108)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214130)) || value.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214162)))
                    {
                        return true;
                    }
                    else
                    {
                        if (value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214180)
                            || value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214232)
                            || value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213898)
                            || value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214280)
                            || value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214344)
                            || value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214414)
                            || value == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214460))
                        {
                            return true;
                        }
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Opens tableName read-only, chooses an index and builds a key from strkey and the table
        /// name, and seeks. Each getter then runs against the current record, and the outputs are
        /// joined with the 214518 terminator. Returns "" when there are no getters, when the joined
        /// text is empty, or on any exception. The Table is disposed by the using block before the
        /// method returns.
        /// </summary>
        private string ReadRowValues(JET_SESID session, JET_DBID dbid, string tableName, List<Func<JET_SESID, JET_TABLEID, string>> columngetters1, byte[] key, string strkey)
        {
            string strterminator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214518);
            try
            {
                if (columngetters1.Count > 0)
                {
                    using (var table = new Table(session, dbid, tableName, OpenTableGrbit.ReadOnly))
                    {
                        if (strkey == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203228) || strkey == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203240))
                        {
                            // For the table matching 206992 one index is used, and for all others
                            // another. The key is built differently for each as well.
                            if (tableName.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206992))
                            {

                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214654));
                            }
                            else
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214676));
                            }

                            if (tableName.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206992))
                            {
                                // The 206992 table gets the raw key bytes.
                                Api.MakeKey(session, table, key, MakeKeyGrbit.NewKey);
                            }
                            else
                            {
                                // Other tables have the key bytes decoded as UTF-8 and made into a
                                // UTF-16 key through Encoding.Unicode. Example: 3 ASCII bytes
                                // become a 3-character string, giving a 6-byte key.
                                string keyString = Encoding.UTF8.GetString(key);
                                Api.MakeKey(session, table, keyString, Encoding.Unicode, MakeKeyGrbit.NewKey);
                            }
                        }

                        else if (strkey == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432))
                        {
                            // For strkey 203432 the index depends on whether the name contains
                            // 207002, and the raw bytes are always the key.
                            if (tableName.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002)))
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213182));
                            }
                            else
                            {
                                Api.JetSetCurrentIndex(session, table, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217026));
                            }
                            Api.MakeKey(session, table, key, MakeKeyGrbit.NewKey);
                        }
                        try
                        {
                            // SeekGE lands on the first index entry at or after the key, so a
                            // missing exact key positions on the next record. The throw from
                            // JetSeek when no such entry exists is swallowed, and the getters
                            // still run on the current cursor position.
                            Api.JetSeek(session, table, SeekGrbit.SeekGE);
                        }
                        catch { }
                        // get the row
                        IEnumerable<string> columnvalues = from columngetter1 in columngetters1
                                                        select columngetter1(session, table);
                        // The LINQ query is lazy. The getters run inside JoinStrings, which must
                        // stay inside the using block while the table is still open.
                        String value2 = string.Empty;
                        try
                        {
                            // A getter that throws while JoinStrings enumerates leaves value2
                            // empty, so the whole row becomes "".
                            value2 = JoinStrings(columnvalues, strterminator);
                        }
                        catch { }

                        if (string.IsNullOrEmpty(value2))
                        {
                            return "";
                        }
                        else
                        {
                            return value2;
                        }
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Returns its argument unchanged. NoInlining keeps the JIT from folding the call into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string PassThrough(string s)
        {
            return s;
        }
    }

}
