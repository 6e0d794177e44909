/*
 * Pulls message header fields out of a list of text fragments and a dotted key line, and gathers
 * addresses from a slash-separated directory path. FillFieldsFromFragments writes everything into
 * the caller's Hashtable under fixed keys, filling a key only while it is absent. It runs its
 * passes in a set order: first the fields found by exact matches, then the ranges between the
 * remembered positions. ChildRetrive builds a semicolon-separated address list in a ref string.
 * Both methods end quietly on any exception and keep whatever they had already written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Fills cc, to, from, hmailFrom, pemailsmtp, hpemailsmtp, pdisplayname and sfrom first,
        /// then sorts the remaining fragments by their position relative to the recorded markers.
        /// Each pass reads keys written by the earlier passes, so the passes cannot be reordered.
        /// Keys the caller has already set are never overwritten. If an exception occurs, the rest
        /// of the method is skipped and the partial header stays as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFieldsFromFragments(List<string> line, ref Hashtable header, string linemmm)
        {
            try
            {

                int indsend = 0;
                // indsmid holds the position of the first fragment appended to an existing cc, and
                // indmid holds the position of the hpemailsmtp match. A value of 0 means "not
                // found", so a marker really found at position 0 reads as unset.
                int indfrom = 0, indmid = 0, indsmid = 0;
                foreach (string key in line)
                {
                   
                    // A fragment goes into cc only if it holds both "@" and "HOLI". Later ones are
                    // joined with ";" unless one string contains the other, so a fragment that
                    // merely extends the current cc text is dropped.
                    if (key.Contains("@") && key.Contains("HOLI"))
                    {
                        if (!header.ContainsKey("cc"))
                        {
                            header.Add("cc", key);
                        }
                        else
                        {
                            string ccdata = header["cc"].ToString();
                            if (!ccdata.Contains(key) && !key.Contains(ccdata))
                            {
                                ccdata = ccdata + ";" + key;
                                header["cc"] = ccdata;

                                if (indsmid == 0)
                                {
                                    indsmid = indsend;
                                }
                            }
                        }
                    }
                    indsend++;
                }
                // With RemoveEmptyEntries, doubled or trailing dots add no parts. For example,
                // "ab..cd." splits into ["ab","cd"].
                string[] keyparts = linemmm.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                // When the first part is free of "HOLI", everything from the first "HOLI" onward
                // is cut off before splitting again. For example, "ab.cd.HOLIz" becomes "ab.cd",
                // which gives ["ab","cd"].
                if (keyparts.Length >= 2 && !keyparts[0].Contains("HOLI"))
                {
                    int indexxl = linemmm.IndexOf("HOLI");
                    if (indexxl > 0)
                    {
                        linemmm = linemmm.Substring(0, indexxl).Trim();
                        keyparts = linemmm.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }

                string from = "";
                string key1 = "";
                string key2 = "";
                // The parts map by count. One part gives from; two give from and key2; three give
                // from, key1 and key2; four give from as "p0.p1", with key1 and key2. For example,
                // "ab.cd.ef.gh" gives from "ab.cd", key1 "ef", key2 "gh". Any other count leaves
                // all three empty, which turns off every later test on from or key2.
                if (keyparts.Length == 1)
                {
                    from = keyparts[0];
                }
                else if (keyparts.Length == 2)
                {
                    from = keyparts[0];
                    key2 = keyparts[1];
                }
                else if (keyparts.Length == 3)
                {
                    from = keyparts[0];
                    key1 = keyparts[1];
                    key2 = keyparts[2];
                    if (!header.ContainsKey("to"))
                    {
                        header.Add("to", key1);
                    }
                }
                else if (keyparts.Length == 4)
                {
                    from = keyparts[0] + "." + keyparts[1];
                    key1 = keyparts[2];
                    key2 = keyparts[3];
                    if (!header.ContainsKey("to"))
                    {
                        header.Add("to", key1);
                    }
                }
              
                // The first fragment that contains from, or from with M trimmed, without being
                // exactly from, becomes hmailFrom.
                foreach (string key in line)
                {
                    // Trim('M') strips capital M only from both ends, so a from of "Mab" also
                    // matches fragments containing "ab".
                    string fromm = from.Trim('M');
                    if (!key.Contains("@") || !key.Contains("HOLI") || key.Contains("HOLI"))
                    {
                        if (!string.IsNullOrEmpty(from))
                        {
                            if (key.Contains( from) || key.Contains(fromm))
                            {
                                if (key!=(from) && !header.ContainsKey("hmailFrom"))
                                {
                                    header.Add("hmailFrom", key);
                                }
                            }
                        }


                    }
                }
                indfrom = 0;
                // A fragment exactly equal to from, to its M-trimmed form, or to "from.key1"
                // becomes from. Among the other fragments, the first one holding "HOLI" but no "@"
                // becomes pemailsmtp.
                foreach (string key in line)
                {
                    string fromm = from.Trim('M');
                    bool isfrom = false;
                    if (!string.IsNullOrEmpty(from))
                    {
                        if (key == fromm || key == from || key == (from + "." + key1))
                        {
                            if (!header.ContainsKey("from"))
                            {
                                header.Add("from", key);
                            }
                            isfrom = true;
                        }
                    }
                    if (!isfrom && !key.Contains("@") && key.Contains("HOLI") && !header.ContainsKey("pemailsmtp"))
                    {
                        header.Add("pemailsmtp", key);
                    }
                    // Dots are removed before comparing, so with key1 "ef" and key2 "gh", the
                    // fragments "gh", "ef.gh", "gh.ef", "efgh" and "g.h" all match.
                    string kkpp = key.Replace(".", "");
                    if (!string.IsNullOrEmpty(key2))
                    {
                        if (key == key2 || key == (key1 + "." + key2) || key == (key2 + "." + key1) || kkpp == key2 || kkpp == (key1 + key2) || kkpp == (key2 + key1))
                        {
                            if (!header.ContainsKey("hpemailsmtp"))
                            {
                                header.Add("hpemailsmtp", key);
                                // The scan stops here, so fragments after the hpemailsmtp match
                                // are not checked for from or pemailsmtp. Their position indmid
                                // becomes the lower bound for the to/cc range below.
                                indmid = indfrom;
                                break;
                            }
                        }
                    }
                    indfrom++;
                }


                // When no fragment matched, the parsed values themselves stand in for from and
                // hpemailsmtp.
                if (!header.ContainsKey("from") && !string.IsNullOrEmpty(from))
                {
                    header.Add("from", from);
                }
                if (!header.ContainsKey("hpemailsmtp") && !string.IsNullOrEmpty(key2))
                {
                    header.Add("hpemailsmtp", key2);
                }


                indfrom = 0; int indx = 0;
                foreach (string key in line)
                {
                    // The display name is searched by hpemailsmtp, or by from if that is missing.
                    // If neither key exists, displayname stays "" and Contains("") matches the
                    // first fragment that is not excluded.
                    string displayname = "";
                    if (header.ContainsKey("hpemailsmtp"))
                    {
                        displayname = header["hpemailsmtp"].ToString();
                    }
                    else if (header.ContainsKey("from"))
                    {
                        displayname = header["from"].ToString();
                    }
                    if (!key.Contains("@") && !key.Contains("HOLI") && !key.Contains(".CN=Recipients") 
                        && !key.Contains( ".OU=Administrative") && !key.Contains( ".OU=Exchange") && !header.ContainsKey( "pdisplayname") && key.Contains(displayname))
                    {

                        header.Add("pdisplayname", key);
                        // indx records where the display name sits. It serves as a second upper
                        // marker beside indsmid.
                        indx = indfrom;
                        break;
                    }
                    indfrom++;
                }
                indfrom = 0;
                // Contains plus equal length amounts to exact equality with "hpemailsmtp.from".
                // For example, hpemailsmtp "gh" with from "ab.cd" needs the fragment to be
                // "gh.ab.cd".
                if (!header.ContainsKey("pdisplayname") && header.ContainsKey("hpemailsmtp") && header.ContainsKey("from"))
                {
                    foreach (string key in line)
                    {
                        if (!key.Contains("@") && !key.Contains("HOLI") && !key.Contains(".CN=Recipients")
                            && !key.Contains(".OU=Administrative") && !key.Contains(".OU=Exchange"))
                        {
                            string fullname = header["hpemailsmtp"].ToString() + "." + header["from"].ToString();
                            if (key.Contains(fullname) && key.Length == fullname.Length && !header.ContainsKey("pdisplayname"))
                            {
                                header.Add("pdisplayname", key);
                                indx = indfrom;
                                break;
                            }
                        }
                        indfrom++;
                    }
                }

                string firstsfrom = string.Empty;
                string secondsfrom = string.Empty;
                string thirdsfrom = string.Empty;
                foreach (string key in line)
                {
                    // Only fragments of 7 to 24 characters for which ResolveChildName returns a
                    // non-empty name are taken. They fill sfrom, sfrom1 and sfrom2 in that order.
                    if (key.Length > 6 && key.Length < 25)
                    {
                        string fname = string.Empty;
                        ResolveChildName(key, ref fname);
                        // Comparing with the keys already stored keeps one fragment from filling
                        // two slots in the same iteration. Each slot therefore gets a different
                        // string.
                        if (!header.ContainsKey( "sfrom") && !string.IsNullOrEmpty(fname) && key != secondsfrom && key != thirdsfrom)
                        {
                            header.Add( "sfrom", key);
                            firstsfrom = key;
                        }
                        if (!header.ContainsKey( "sfrom1") && !string.IsNullOrEmpty(fname) && key != firstsfrom && key != thirdsfrom)
                        {
                            header.Add( "sfrom1", key);
                            secondsfrom = key;
                        }
                        if (!header.ContainsKey( "sfrom2") && !string.IsNullOrEmpty(fname) && key != secondsfrom && key != firstsfrom)
                        {
                            header.Add( "sfrom2", key);
                            thirdsfrom = key;
                        }
                    }
                }
                
                {
                    // md remembers where the last to or cc was placed by this loop. It stays 0 if
                    // both were filled earlier.
                    int md = 0;
                    int xp = 0;
                    foreach (string useme in line)
                    {
                        {
                            // Fragments already stored under any key are skipped. ContainsValue
                            // compares the strings by value.
                            if (!header.ContainsValue(useme))
                            {
                                if (xp > indmid)
                                {
                                    // && binds tighter than ||. The range is therefore indmid < xp
                                    // < indsmid, or indmid < xp < indx, each counting only when
                                    // its marker is set. For example, indmid 2 and indx 5 admit
                                    // positions 3 and 4.
                                    if (xp < indsmid && (indsmid != 0) || (xp < indx && indx != 0))
                                    {
                                        if (!header.ContainsKey("to"))
                                        {
                                            header.Add("to", useme);
                                            md = xp;
                                        }
                                        else if (header.ContainsKey("to") && !header.ContainsKey("cc"))
                                        {
                                            header.Add("cc", useme);
                                            md = xp;
                                        }
                                        else if (header.ContainsKey("to") && header.ContainsKey("cc"))
                                        {
                                            // sender is set only when the last to/cc sits directly
                                            // before a marker.
                                            if ((indsmid - md == 1) || (indx - md == 1))
                                            {
                                                if (!header.ContainsKey("sender"))
                                                {
                                                    header.Add("sender", useme);
                                                }
                                            }
                                            if ((indsmid - xp >= 1) || (indx - xp >= 1))
                                            {
                                                if (!header.ContainsValue(useme))
                                                {
                                                    // Fragments that ParseNameLight rejects fill bcc,
                                                    // then repto, then cc1, then sender. A fragment it
                                                    // accepts that is shorter than 10 characters can
                                                    // only become hmailFrom.
                                                    if (!header.ContainsKey("bcc") && !ParseNameLight(useme))
                                                    {
                                                        header.Add("bcc", useme);
                                                    }
                                                    else if (!header.ContainsKey("repto") && !ParseNameLight(useme))
                                                    {
                                                        header.Add("repto", useme);
                                                    }
                                                    else if (!header.ContainsKey("cc1") && !ParseNameLight(useme))
                                                    {
                                                        header.Add("cc1", useme);
                                                    }
                                                    else if (!header.ContainsKey("sender") && !ParseNameLight(useme))
                                                    {
                                                        header.Add("sender", useme);
                                                    }
                                                    else if (!header.ContainsKey("hmailFrom") && ParseNameLight(useme) && useme.Length < 10)
                                                    {
                                                        header.Add("hmailFrom", useme);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Fragments past either set marker form the tail. This test does
                                // not depend on indmid.
                                if (xp > indsmid && indsmid != 0 || xp > indx && indx != 0)
                                {
                                    // These counts are tested against both markers even when one
                                    // of them is unset. With a marker at 0, line.Count - 0 exceeds
                                    // 1 for any list longer than one fragment.
                                    if (line.Count - indsmid == 1 || line.Count - indx == 1)
                                    {
                                        if (!header.ContainsKey("sender"))
                                        {
                                            header.Add("sender", useme);
                                        }
                                    }
                                    if ((line.Count - indsmid > 1) || (line.Count - indx > 1))
                                    {
                                        if (!header.ContainsValue(useme))
                                        {
                                            // Tail fragments that ParseNameLight rejects fill
                                            // subject, then body1 to body3. A name shorter than 8
                                            // characters becomes display_Name.
                                            if (!header.ContainsKey("subject") && !ParseNameLight(useme))
                                            {
                                                header.Add("subject", useme);
                                            }
                                            else if (!header.ContainsKey("body1") && !ParseNameLight(useme))
                                            {
                                                header.Add("body1", useme);
                                            }
                                            else if (!header.ContainsKey("body2") && !ParseNameLight(useme))
                                            {
                                                header.Add("body2", useme);
                                            }
                                            else if (!header.ContainsKey("body3") && !ParseNameLight(useme))
                                            {
                                                header.Add("body3", useme);
                                            }
                                            else if (!header.ContainsKey("display_Name") && ParseNameLight(useme) && useme.Length < 8)
                                            {
                                                header.Add("display_Name", useme);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        xp++;
                    }
                    
                    
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Does nothing unless the text contains "OU=First Administrative Group". From each
        /// slash-separated segment holding that marker, takes the text after it, cleans it and adds
        /// it to attachData if it still has "@" and is longer than 5 characters. If attachData is
        /// null, the else branch throws and the exception is caught, so attachData stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChildRetrive(string txtattach, ref string attachData)
        {
            try
            {

                int indexx = txtattach.IndexOf( "OU=First Administrative Group");
                if(indexx >= 0)
                {
                string[] htmldata = txtattach.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                  
                foreach (string line in htmldata)
                {
                    string linee = line;
                    int ind = line.IndexOf( "OU=First Administrative Group");
                    if (ind >= 0)
                    {
                        linee = linee.Substring(ind + "OU=First Administrative Group".Length);
                        // The segment came from a split on "/", so this split returns at most the
                        // remainder as one piece.
                        string[] inddata = linee.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string ss in inddata)
                        {
                            if (ss.Contains( "@") && ss.Length >= 5)
                            {
                                  
                                string ssd = ss;
                                CleanSpecialCharacters(ref ssd, specialCharacters, "", "Recipients");
                                
                               // Trimming removes whitespace, then any run of M or Q at either
                               // end. The later repeats of this trim change nothing.
                               ssd = ssd.Trim().Trim(new char[] { 'M', 'Q' });
                                if(!string.IsNullOrEmpty(attachData) && !(";" + attachData + ";").Contains(";" + ssd + ";") && ssd.Contains( "@") && ssd.Length > 5)
                                attachData = attachData + ";" + ssd.Trim().Trim(new char[] { 'M', 'Q' });
                                    
                                else if ( !attachData.Contains(ssd) && ssd.Contains( "@") && ssd.Length > 5)
                                    attachData = ssd.Trim().Trim(new char[] { 'M', 'Q' });
                                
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
    }
}
