/*
 * Builds a mail header record from one row of string values read from an ESENT mailbox database
 * table. CreateMailHeader finds the column positions through GetColumnIndex, or uses a fixed
 * layout for one version. For some versions it then reads extra property columns with
 * BuildColumnReaders and ReadRowValues, using the row's seek key. The returned property text is
 * split into parts: ExtractSenderFromParts picks the sender fields, while ParseHeaderFields and
 * ExtractRecipients, helped by GetAddressSeparator, fill the recipient list. Encoded words are
 * decoded, ConvertFileTimeToString formats the dates, and the counter aYjYGjQGem numbers each
 * header that gets built. Each of the five methods swallows its own exceptions, so a failure shows
 * up as an empty field or a null header, never as a throw.
 */
namespace ExchangeMailBoxRecovery
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using Microsoft.Isam.Esent.Interop;

public partial class SaveMailbox : Form
{
  /// <summary>
  /// Fills fromName and fromIsp from the split property parts. fromName starts as the cleaned
  /// currentFrom, which is blanked if it is under three characters. It is replaced by a candidate
  /// from the decoded text only when that text splits into at least three tokens and currentFrom
  /// lacks the marker string. fromIsp is taken from the second token, and only when no value was
  /// passed in. If an exception occurs, whatever was assigned before it is kept.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
	private void ExtractSenderFromParts(string[] parts, string currentFrom, string currentFromIsp, ref string fromName, ref string fromIsp)
	{
		try
		{
			string decodedText = "";
			// If the second part is blank and a third exists, the third part is decoded instead.
			if (string.IsNullOrEmpty(parts[1].Trim()) && parts.Length > 2)
			{
				ToUtf8ByteChars(ref decodedText, parts[2], false);
			}
			else
			{
				ToUtf8ByteChars(ref decodedText, parts[1], false);
			}
			// removeSpecialCharater works through a ref, so a separate local is cleaned.
			// currentFrom stays as given for the marker checks further down.
			string cleanedFrom = currentFrom.ToString();
			removeSpecialCharater(ref cleanedFrom, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
			if (cleanedFrom.Length < 3)
			{
				cleanedFrom = "";
			}
			fromName = cleanedFrom;
			// new char[1] holds a single '\0', so the decoded text is split on NUL characters and
			// empty runs are dropped. For example, "a\0\0b\0c" yields the three tokens a, b and c.
			char[] separators = new char[1];
			string[] tokens = decodedText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			// With fewer than three tokens, fromName stays as the cleaned currentFrom and fromIsp
			// keeps the caller's value.
			if (tokens.Length >= 3)
			{
				if ((string.IsNullOrEmpty(currentFrom) && currentFrom.Length < 2) || !currentFrom.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
				{
					// The last token is the default candidate, and the loop below may replace it.
					string candidate = tokens[tokens.Length - 1];
					removeSpecialCharater(ref candidate, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
					if (!candidate.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
					{
						// Walks backwards from the second-to-last token down to the first. For 4
						// tokens, index runs 2, 3, 4 and reads tokens[2], tokens[1], tokens[0].
						// Later iterations reach earlier tokens and overwrite any earlier choice.
						for (int index = 2; index <= tokens.Length; index++)
						{
							string token = tokens[tokens.Length - index];
							removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
							// A token is considered only when, after cleaning, it has at least
							// three characters and, lower-cased, differs from the string
							// GetAddressSeparator returns by default.
							if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
							{
								// Four marker strings are tried in order, and the first one found
								// in the raw token decides the branch. The text starting one
								// character after that match becomes the candidate, but only if it
								// passes the same length and value test.
								int position = tokens[tokens.Length - index].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));
								if (position >= 0)
								{
									token = tokens[tokens.Length - index].Substring(position + 1);
									removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
									if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
									{
										candidate = token;
									}
								}
								else
								{
									position = tokens[tokens.Length - index].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206154));
									if (position >= 0)
									{
										token = tokens[tokens.Length - index].Substring(position + 1);
										removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
										if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
										{
											candidate = token;
										}
									}
									else
									{
										position = tokens[tokens.Length - index].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206142));
										if (position >= 0)
										{
											token = tokens[tokens.Length - index].Substring(position + 1);
											removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
											if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
											{
												candidate = token;
											}
										}
										else
										{
											position = tokens[tokens.Length - index].IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213890));
											if (position >= 0)
											{
												token = tokens[tokens.Length - index].Substring(position + 1);
												removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
												if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
												{
													candidate = token;
												}
											}
											else if (candidate.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)))
											{
												// Reached when none of the four markers is in the
												// token. The current candidate itself is then cut
												// after the last occurrence of this string, matched
												// case-insensitively, and the string's full length
												// is skipped.
												position = candidate.ToLower().LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832));
												if (position >= 0)
												{
													token = candidate.Substring(position + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832).Length);
													removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
													if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
													{
														candidate = token;
													}
												}
											}
											else if (token.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)))
											{
												// Otherwise a token containing the outer marker
												// string is accepted whole. This happens only when
												// the marker's last occurrence is at index 3 or
												// later, so at least three characters precede it.
												position = token.ToLower().LastIndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412));
												if (position >= 3)
												{
													removeSpecialCharater(ref token, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
													if ((token.ToLower() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) && (token.Length >= 3))
													{
														candidate = token;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// Applies the same three-character minimum that cleanedFrom got above.
					if (candidate.Length < 3)
					{
						candidate = "";
					}
					fromName = candidate;
				}
				// The second token (index 1) is used only when no fromIsp value was passed in;
				// otherwise the ref argument keeps the caller's value.
				if (string.IsNullOrEmpty(currentFromIsp) && currentFromIsp.Length < 2)
				{
					string ispToken = tokens[1];
					removeSpecialCharater(ref ispToken, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
					fromIsp = ispToken;
				}
			}
		}
		catch
		{
		}
	}
   
  /// <summary>
  /// Chooses the string used to split one address entry. The first of three candidate strings found
  /// after position 0 of text wins. A match only at index 0 does not count, because the test is
  /// &gt; 0. The default, which is also returned on error, is the same string as the second
  /// candidate.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
	private string GetAddressSeparator(string text)
	{
		string result;
		try
		{
			string separator;
			if (text.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213814)) > 0)
			{
				separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213814);
			}
			else if (text.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788)) > 0)
			{
				separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788);
			}
			else if (text.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)) > 0)
			{
				separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832);
			}
			else
			{
				separator = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788);
			}
			result = separator;
		}
		catch
		{
			result = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213788);
		}
		return result;
	}
   
  [MethodImpl(MethodImplOptions.NoInlining)]
	private void ExtractRecipients(string text, ref string recipients)
	{
		try
		{
			string part = "";
			string marker = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412);
			string delimiter = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213842);
			part = text;
			removeSpecialCharater(ref part, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
			// Text that has 10 or fewer characters after cleaning is ignored entirely.
			if (part.Length > 10)
			{
				// If marker is absent, it becomes empty, so every later Contains(marker) test
				// passes, and a different delimiter is used. If marker is present, it must sit
				// beyond index 2 for parsing to go on.
				int position = text.IndexOf(marker);
				if (position == -1)
				{
					marker = "";
					delimiter = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136);
				}
				if ((position > 2) || (marker == ""))
				{
					string[] blocks = text.Split(new string[]
					{
						delimiter
					}, StringSplitOptions.None);
					for (int blockIndex = 0; blockIndex < blocks.Length; blockIndex++)
					{
						part = blocks[blockIndex];
						removeSpecialCharater(ref part, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
						// The tests use the cleaned copy with one more string removed. The split
						// below goes back to the raw block.
						if ((part.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "").Length > 5) && part.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "").Contains(marker))
						{
							part = blocks[blockIndex];
							string[] segments = part.Split(new char[]
							{
								'\u0003'
							}, StringSplitOptions.None);
							for (int segmentIndex = 0; segmentIndex < segments.Length; segmentIndex++)
							{
								part = segments[segmentIndex];
								removeSpecialCharater(ref part, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
								part = part.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "");
								if ((part.Length > 8) && part.Contains(marker))
								{
									string[] entries = segments[segmentIndex].Split(new string[]
									{
										cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213850)
									}, StringSplitOptions.None);
									for (int entryIndex = 0; entryIndex < entries.Length; entryIndex++)
									{
										part = entries[entryIndex];
										removeSpecialCharater(ref part, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
										part = part.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "");
										if ((part.Length > 8) && part.Contains(marker))
										{
											string[] addresses = entries[entryIndex].Split(new string[]
											{
												cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213858)
											}, StringSplitOptions.None);
											// The separator is chosen from the lower-cased entry
											// and is used only when splitting on the fixed string
											// gave a single piece. In that case the entry is split
											// again in lower case, so addresses found this way
											// come out lower-cased.
											string separator = GetAddressSeparator(entries[entryIndex].ToLower());
											if (addresses.Length == 1)
											{
												addresses = entries[entryIndex].ToLower().Split(new string[]
												{
													separator
												}, StringSplitOptions.None);
											}
											bool trimToMarker = false;
											// trimToMarker is set whenever there is more than one
											// piece and GetAddressSeparator chose its third
											// candidate. Each piece is then cut to start at the
											// first occurrence of another string, when that
											// occurrence is after index 0.
											if ((addresses.Length > 1) && (separator == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213832)))
											{
												trimToMarker = true;
											}
											for (int addressIndex = 0; addressIndex < addresses.Length; addressIndex++)
											{
												part = addresses[addressIndex];
												if (trimToMarker)
												{
													position = part.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136));
													if (position > 0)
													{
														part = part.Substring(position);
													}
												}
												removeSpecialCharater(ref part, LstSpecialCharaters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
												part = part.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "");
												if ((part.Length > 8) && part.Contains(marker))
												{
													// Single quotes are trimmed before double quotes, so
													// '"name"' first becomes "name" and then name. With
													// the order reversed, as in "'name'", the inner
													// single quotes remain.
													string address = part.Trim();
													address = address.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286), "");
													address = address.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213868), "");
													address = address.TrimStart(new char[]
													{
														'\''
													});
													address = address.TrimEnd(new char[]
													{
														'\''
													});
													address = address.TrimStart(new char[]
													{
														'"'
													});
													address = address.TrimEnd(new char[]
													{
														'"'
													});
													// An address is appended only when all of these
													// hold: recipients does not already contain it (a
													// substring test), it is over three characters and
													// contains marker. It must also not start or end
													// with the outer marker string and must lack one
													// more excluded string.
													if (((!recipients.Contains(address.Trim()) && (address.Length > 3)) && address.Contains(marker)) && ((!address.StartsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412)) && !address.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878))) && !address.EndsWith(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412))))
													{
														// The joining string goes between addresses, never
														// before the first one.
														if (recipients.Length > 0)
														{
															recipients += cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884);
														}
														recipients += address;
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
		catch
		{
		}
	}
   
  /// <summary>
  /// Turns one row's string values into an ExMailHeaderClass, or returns null when the row is
  /// skipped or a step throws outside the inner catch. values is an array, so the writes to its
  /// domain, from, subject, from-ISP and sent-date slots change the caller's array. On success,
  /// aYjYGjQGem is stored as the header number and then incremented, so the numbering advances only
  /// for headers that are built.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
	private ExMailHeaderClass CreateMailHeader(JET_SESID session, JET_DBID database, string tableName, string[] values, string version, bool binaryDates, string recipientsText, string mailBoxId, string currentFolderId, string nodeName, ref Hashtable columnIndexes, ExMailBoxFolderTreeClass folderNode)
	{
		ExMailHeaderClass header = null;
		try
		{
			// Column positions are looked up by name in columnIndexes. Only the from column has a
			// fallback name, tried when the first lookup returns -1.
			int attachmentIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203252), ref columnIndexes);
			int priorityIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203264), ref columnIndexes);
			int unreadIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203274), ref columnIndexes);
			int sizeIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203286), ref columnIndexes);
			int seekKeyIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203298), ref columnIndexes);
			int domainIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203312), ref columnIndexes);
			int typeIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203326), ref columnIndexes);
			int replyIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203336), ref columnIndexes);
			int fromIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203346), ref columnIndexes);
			if (fromIndex == -1)
			{
				fromIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203458), ref columnIndexes);
			}
			int fromIspIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203360), ref columnIndexes);
			int subjectIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203370), ref columnIndexes);
			int sentDateIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203382), ref columnIndexes);
			int unknownDateIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203392), ref columnIndexes);
			int dateIndex = GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203406), ref columnIndexes);
			GetColumnIndex(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203444), ref columnIndexes);
			// For this version the looked-up positions are replaced by a fixed 14-column layout (0
			// to 13). That layout matches the values.Length >= 14 check further down.
			if (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914))
			{
				attachmentIndex = 0;
				sizeIndex = 1;
				seekKeyIndex = 2;
				domainIndex = 3;
				typeIndex = 4;
				replyIndex = 5;
				fromIndex = 6;
				fromIspIndex = 7;
				subjectIndex = 8;
				sentDateIndex = 9;
				unknownDateIndex = 10;
				dateIndex = 11;
				priorityIndex = 12;
				unreadIndex = 13;
			}
			string recipients = "";
			// Rows with fewer than 10 values, or whose type value ContainsKeyword accepts, are skipped
			// and yield null.
			if (((values.Length >= 10) && (values != null)) && !ContainsKeyword(values[typeIndex]))
			{
				string decodedDomain;
				// For two versions the domain value is decoded through ToUtf8ByteChars and written
				// back into values.
				if ((version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203228)) || (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203240)))
				{
					if (!string.IsNullOrEmpty(values[domainIndex].ToString()))
					{
						decodedDomain = string.Empty;
						ToUtf8ByteChars(ref decodedDomain, values[domainIndex], false);
						values[domainIndex] = decodedDomain;
					}
				}
				// Size is reported in whole kilobytes using integer division, but any nonzero size
				// under 1024 becomes 1. For example, 500 gives 1, 0 gives 0 and 3000 gives 2. A
				// non-numeric size throws, and the outer catch then returns null.
				int sizeInKb = 0;
				if (!string.IsNullOrEmpty(values[sizeIndex].ToString()))
				{
					sizeInKb = Convert.ToInt32(values[sizeIndex]);
					if ((sizeInKb < 1024) && (sizeInKb != 0))
					{
						sizeInKb = 1;
					}
					else
					{
						sizeInKb /= 1024;
					}
				}
				string propertyText = "";
				// Extra properties are read only when the row has a seek key. Without one,
				// propertyText stays empty and recipients stays empty for every version.
				if (!string.IsNullOrEmpty(values[seekKeyIndex].ToString()))
				{
					string seekKey = values[seekKeyIndex];
					byte[] keyBytes = new byte[8];
					List<Func<JET_SESID, JET_TABLEID, string>> columnReaders = new List<Func<JET_SESID, JET_TABLEID, string>>();
					object columnState = null;
					Hashtable columnTable = new Hashtable();
					if ((version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203228)) || (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203240)))
					{
						// For these versions, a key containing the pattern is split with Regex,
						// and its second part is parsed as an Int64 whose 8 bytes from
						// BitConverter become the key. Otherwise the key's UTF-16 bytes are used.
						if (seekKey.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206522)))
						{
							string[] keyParts = Regex.Split(seekKey, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206522), RegexOptions.Singleline);
							long keyValue = Convert.ToInt64(keyParts[1]);
							keyBytes = BitConverter.GetBytes(keyValue);
						}
						else
						{
							keyBytes = Encoding.Unicode.GetBytes(seekKey);
						}
						string[] columns = new[]
						{
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207014),
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214490),
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214504),
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207170)
						};
						// columnTable is cleared before each BuildColumnReaders call.
						// columnReaders and columnState are passed by ref so that call can fill
						// them, and ReadRowValues runs only when at least one reader was produced.
						if (columnTable != null)
						{
							columnTable.Clear();
						}
						BuildColumnReaders(session, database, tableName, columns, ref columnReaders, ref columnState, ref columnTable, false);
						if (columnReaders.Count != 0)
						{
							propertyText = ReadRowValues(session, database, tableName, columnReaders, keyBytes, version);
						}
					}
					if (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432))
					{
						string[] propertyColumns = new[]
						{
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207014),
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207170)
						};
						
						// For this version the table name is lower-cased and one substring in it
						// is replaced before the readers are built. The seek key is treated as hex
						// text, and TextParsing.HexToBytes turns it into the key bytes.
						tableName = tableName.ToLower().Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206970), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207002));
						if (columnTable != null)
						{
							columnTable.Clear();
						}
						BuildColumnReaders(session, database, tableName, propertyColumns, ref columnReaders, ref columnState, ref columnTable, false);
						if (columnReaders.Count != 0)
						{
							byte[] hexKeyBytes = TextParsing.HexToBytes(seekKey);
							propertyText = ReadRowValues(session, database, tableName, columnReaders, hexKeyBytes, version);
						}
					}
					if ((version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203228)) || (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203240)))
					{
						// propertyText is split on one separator string. Part 0 feeds
						// ExtractRecipients, and part 1 feeds ExtractSenderFromParts (part 2 is
						// used when part 1 is blank). Part 3, when present, is parsed for header
						// fields that override the extracted sender, recipients and subject.
						string[] propertyParts = propertyText.Split(new string[]
						{
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214518)
						}, StringSplitOptions.None);
						if (propertyParts.Length >= 2)
						{
							string fromName = "";
							string fromIsp = values[fromIspIndex];
							ExtractSenderFromParts(propertyParts, values[fromIndex], values[fromIspIndex], ref fromName, ref fromIsp);
							string headerFrom = "";
							string headerTo = "";
							string headerCc = "";
							string headerSubject = "";
							if ((propertyParts.Length >= 4) && !string.IsNullOrEmpty(propertyParts[3]))
							{
								ParseHeaderFields(ref headerFrom, ref headerTo, ref headerCc, ref headerSubject, propertyParts[3]);
								if (!string.IsNullOrEmpty(headerFrom))
								{
									fromName = headerFrom;
								}
								if (!string.IsNullOrEmpty(headerTo))
								{
									recipients = headerTo;
								}
								if (!string.IsNullOrEmpty(headerSubject))
								{
									values[subjectIndex] = headerSubject;
								}
							}
							// ExtractRecipients runs only as a fallback, when the parsed header
							// gave no recipients.
							if (string.IsNullOrEmpty(recipients))
							{
								ExtractRecipients(propertyParts[0], ref recipients);
							}
							values[fromIndex] = fromName;
							values[fromIspIndex] = fromIsp;
						}
					}
					else if (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203432))
					{
						string[] propertyParts = propertyText.Split(new string[]
						{
							cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214518)
						}, StringSplitOptions.None);
						string headerFrom = "";
						string headerTo = "";
						string headerCc = "";
						string headerSubject = "";
						// Here recipients are taken from part 0 first, and the header fields
						// parsed from part 1 may replace them afterwards.
						ExtractRecipients(propertyParts[0], ref recipients);
						if (propertyParts.Length >= 2)
						{
							ParseHeaderFields(ref headerFrom, ref headerTo, ref headerCc, ref headerSubject, propertyParts[1]);
							// From here on the sender goes into values[9] instead of the looked-up
							// from column, and fromIndex stays 9 for the rest of the method.
							fromIndex = 9;
							if (!string.IsNullOrEmpty(headerFrom))
							{
								values[fromIndex] = headerFrom;
							}
							if (!string.IsNullOrEmpty(headerTo))
							{
								recipients = headerTo;
							}
							if (!string.IsNullOrEmpty(headerSubject))
							{
								// The listed punctuation is trimmed from the ends of the subject
								// only, not from inside it. For example, "--Re: hi!!" becomes "Re:
								// hi".
								headerSubject = headerSubject.Trim(new char[]
								{
									'=',
									'&',
									'*',
									'%',
									'$',
									'#',
									'@',
									'!',
									'^',
									'(',
									')',
									'-',
									'_',
									'+',
									':',
									';',
									',',
									'.',
									'?',
									'/',
									'\\'
								});
								values[subjectIndex] = headerSubject;
							}
						}
					}
					else if (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914))
					{
						// For the fixed-layout version no properties are parsed, and the caller's
						// recipientsText is used as it is.
						recipients = recipientsText;
					}
				}
				// Rows with fewer than 14 values produce no header, even though they passed the
				// 10-value check above.
				if (values.Length >= 14)
				{
					try
					{
						// An empty sent date falls back to the value in the date column.
						if (string.IsNullOrEmpty(values[sentDateIndex]) && !string.IsNullOrEmpty(values[dateIndex]))
						{
							values[sentDateIndex] = values[dateIndex];
						}
						string decodedFrom;
						// Each decoded value replaces the original only when decoding returns
						// something non-empty, so a failed decode keeps the raw text.
						if (!string.IsNullOrEmpty(values[fromIndex]))
						{
							decodedFrom = DecodeEncodedWordsOrEmpty(values[fromIndex], "");
							if (!string.IsNullOrEmpty(decodedFrom))
							{
								values[fromIndex] = decodedFrom;
							}
						}
						string decodedSubject;
						if (!string.IsNullOrEmpty(values[subjectIndex]))
						{
							decodedSubject = DecodeEncodedWordsOrEmpty(values[subjectIndex], "");
							if (!string.IsNullOrEmpty(decodedSubject))
							{
								values[subjectIndex] = decodedSubject;
							}
						}
						string decodedRecipients;
						if (!string.IsNullOrEmpty(recipients))
						{
							decodedRecipients = DecodeEncodedWordsOrEmpty(recipients, "");
							if (!string.IsNullOrEmpty(decodedRecipients))
							{
								recipients = decodedRecipients;
							}
						}
						string decodedFromIsp;
						if (!string.IsNullOrEmpty(values[fromIspIndex]))
						{
							decodedFromIsp = DecodeEncodedWordsOrEmpty(values[fromIspIndex], "");
							if (!string.IsNullOrEmpty(decodedFromIsp))
							{
								values[fromIspIndex] = decodedFromIsp;
							}
						}
						bool isMatchingType = false;
						if (values[typeIndex].ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214562)))
						{
							isMatchingType = true;
						}
						// For the fixed-layout version, a row whose type contains the given string
						// takes its subject from the sender value.
						if (((isMatchingType && (version == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914))) && !string.IsNullOrEmpty(values[fromIndex])))
						{
							values[subjectIndex] = values[fromIndex];
						}
						string subject = values[subjectIndex];
						string[] subjectParts;
						// Once the subject contains this string, everything from the first '='
						// onward is dropped; for example, "abc=def" becomes "abc".
						if (subject.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214580)))
						{
							subjectParts = subject.Split(new char[]
							{
								'='
							});
							subject = subjectParts[0];
						}
						string fromText = values[fromIndex];
						// The sender is cut before the first match of each of two regex patterns,
						// applied one after the other.
						if (fromText.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214590)))
						{
							string[] fromParts = Regex.Split(fromText, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214590), RegexOptions.Singleline);
							fromText = fromParts[0];
						}
						if (fromText.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214612)))
						{
							string[] fromParts = Regex.Split(fromText, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214612), RegexOptions.Singleline);
							fromText = fromParts[0];
						}
						// The header object is created only after all the decoding steps, so an
						// exception before this point leaves header null. The inner catch discards
						// the exception.
						header = new ExMailHeaderClass();
						header.szNo = aYjYGjQGem;
						header.szAttachment = values[attachmentIndex];
						header.szItemSize = sizeInKb.ToString();
						header.szSeekKey = values[seekKeyIndex];
						header.szDomainMail = values[domainIndex];
						header.szType = values[typeIndex];
						header.szReply = values[replyIndex];
						header.szFrom = fromText;
						header.szFromIsp = values[fromIspIndex];
						header.szSubject = subject;
						header.szSentDate = ConvertFileTimeToString(values[sentDateIndex], binaryDates);
						header.szUnKnownDate = ConvertFileTimeToString(values[unknownDateIndex], binaryDates);
						header.szDate = ConvertFileTimeToString(values[dateIndex], binaryDates);
						header.szTO = recipients;
						// messageCharset comes from the class's own state, not from this row.
						header.szCHARSET = messageCharset;
						header.szMailBoxID = mailBoxId;
						header.szCurrentFolderID = currentFolderId;
						header.szNodeName = nodeName;
						header.szPriority = values[priorityIndex];
						header.szUnread = values[unreadIndex];
						// Incremented only after every field is set, so consecutive numbers go to
						// the headers that are built.
						aYjYGjQGem++;
					}
					catch (Exception ex)
					{
						ex.ToString();
					}
				}
			}
		}
		catch
		{
		}
		return header;
	}
   
  /// <summary>
  /// Turns a stored FILETIME into DateTime.ToString() text. Plain text is parsed as a decimal Int64
  /// and converted to local time with FromFileTime, except that long.MaxValue is skipped. Hex text
  /// must decode to exactly 8 bytes, which are read with BitConverter.ToInt64 and converted with
  /// FromFileTimeUtc, so binary dates are not shifted to local time. Empty input, any other byte
  /// count, the skipped value and any parse or range error all give an empty string.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
	private string ConvertFileTimeToString(string value, bool isBinary)
	{
		string result;
		try
		{
			result = "";
			if (!string.IsNullOrEmpty(value))
			{
				if (!isBinary)
				{
					long fileTime = Convert.ToInt64(value);
					if (!fileTime.Equals(long.MaxValue))
					{
						DateTime date = DateTime.FromFileTime(fileTime);
						result = date.ToString();
					}
				}
				else
				{
					byte[] bytes = TextParsing.HexToBytes(value);
					if (bytes.Length == 8)
					{
						result = DateTime.FromFileTimeUtc(BitConverter.ToInt64(bytes, 0)).ToString();
					}
				}
			}
		}
		catch
		{
			result = "";
		}
		return result;
	}

}
}
