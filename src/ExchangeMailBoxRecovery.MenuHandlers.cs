/*
 * Menu and button handlers and text helpers for the main recovery form. Click handlers exit the
 * application, open URLs held on irGhu0naow, reuse BrowseDatabase_Click, or open a modal
 * SaveMailbox dialog that receives the ESENT session, instance and database IDs, tree and lists
 * the form already holds. Helper methods pull phone and mobile numbers out of a string, read a
 * date from a Hashtable, and decode MIME encoded words and quoted-printable text.
 * ApplyActivationState sets b0JhgAmXJy and the window title from CheckLicense, and
 * ShowEvaluationDialog reads b0JhgAmXJy, so it must run after that method.
 * ShowSelectedFolderMessages fills messageListView from a folder's cached headers or through
 * LoadFolderMessageHeaders, and the Read*Column methods format one column of the current ESENT
 * record.
 */
namespace ExchangeMailBoxRecovery
{
	using Microsoft.Isam.Esent.Interop;
	using BrightIdeasSoftware;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows.Forms;

	public partial class ExchangeMailBoxRecovery : Form
	{
		/// <summary>
		/// Fills phone from the first run of digit-like characters in source, then fills mobile
		/// from a later run, starting at an 'M' if one is found. Each value is only filled when it
		/// is still empty on entry. Characters are appended to the ref strings, and any exception
		/// is swallowed, leaving whatever was assigned up to that point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExtractPhoneNumbers(string source, ref string mobile, ref string phone)
		{
			try
			{
				// These swaps run before the CleanSpecialCharacters cleanup and are reversed inside the length
				// check, so the characters they protect are not stripped with the specialCharacters list.
				source = source.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219596));
				source = source.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219612));
				CleanSpecialCharacters(ref source, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
				// Only text longer than 6 characters after cleanup is parsed. Shorter text leaves
				// phone and mobile as they were passed in.
				if (source.Length > 6)
				{
					source = source.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219596), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590));
					source = source.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219612), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606));
					// num is the index of the first '(' or digit, or -1 if there is none.
					int num = source.IndexOfAny(new char[]
					{
						'(',
						'0',
						'1',
						'2',
						'3',
						'4',
						'5',
						'6',
						'7',
						'8',
						'9'
					});
					// The non-breaking space is one of the characters the two copy loops accept
					// inside a number.
					string text = '\u00a0'.ToString();
					if (num >= 0 && string.IsNullOrEmpty(phone))
					{
						source = source.Substring(num);

						// Copies characters until the first one that is neither a digit nor in the
						// accepted list. num was taken from the uncut text but grows with each
						// copied character, so it counts from the original offset. For example,
						// with the first digit at index 4 and eight characters copied, num ends at
						// 12, becomes 13 below, and the already shortened source is then cut at
						// 13.
						for (int i = 0; i < source.Length; i++)
						{
							char c = source[i];

							if (!char.IsDigit(c) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2350) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219622) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207738) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217074) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219628) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219634) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219640) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219646) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219652) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219658) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888) && c.ToString() != text && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590) && c.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606))
							{
								break;
							}
							phone += c;
							num++;
						}
						// Steps num past the character that stopped the loop.
						num++;
					}
					phone = phone.Trim();
					// The rest of the text is searched for the mobile number only if characters
					// remain past num.
					if (source.Length > num)
					{
						if (source.Length > num)
						{
							source = source.Substring(num);
						}
						// If an 'M' is found, the search for the mobile number starts there.
						num = source.IndexOfAny(new char[]
						{
							'M'
						});
						if (num > 0)
						{
							source = source.Substring(num);
						}
						// This second cleanup runs without the protecting swaps done at the start,
						// since those were already reversed.
						CleanSpecialCharacters(ref source, specialCharacters, "", cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213800));
						num = source.IndexOfAny(new char[]
						{
							'(',
							'0',
							'1',
							'2',
							'3',
							'4',
							'5',
							'6',
							'7',
							'8',
							'9'
						});
						// The mobile number is copied with the same accepted set as the phone
						// number. num is not advanced here, since nothing is read after it.
						if (num >= 0 && string.IsNullOrEmpty(mobile))
						{
							source = source.Substring(num);

							for (int j = 0; j < source.Length; j++)
							{
								char c2 = source[j];
								if (!char.IsDigit(c2) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2350) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(216936) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219622) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207738) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217074) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219628) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219634) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219640) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219646) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219652) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219658) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213808) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888) && c2.ToString() != text && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590) && c2.ToString() != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606))
								{
									break;
								}
								mobile += c2;
							}
						}
					}
					// A result of 6 characters or fewer is cleared, so "12345" becomes "". Only
					// phone is trimmed before this check.
					if (phone.Length <= 6)
					{
						phone = "";
					}
					if (mobile.Length <= 6)
					{
						mobile = "";
					}
					// When both numbers match, only phone keeps the value.
					if (phone == mobile)
					{
						mobile = "";
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the value stored under one fixed key, parsed by Convert.ToDateTime with the
		/// current culture. A null table, a missing or empty value, or text that fails to parse
		/// returns defaultDate unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static DateTime GetDateValue(Hashtable values, DateTime defaultDate)
		{
			if (values != null && values[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219718)] != null && !string.IsNullOrEmpty(values[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219718)].ToString()))
			{
				try
				{
					defaultDate = Convert.ToDateTime(values[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219718)].ToString());
				}
				catch
				{
				}
			}
			return defaultDate;
		}

		/// <summary>
		/// Application.Exit closes every open form of the application. ExitButton_Click below does
		/// the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExitMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExitButton_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Process.Start opens the stored URL string through the shell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AboutMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(irGhu0naow.pd_about_url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Hands the form's open ESENT session, instance and database IDs, together with the loaded
		/// mailbox lists and tree, to a SaveMailbox dialog. The dialog works against the same
		/// opened database and does not open its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveMailboxMenuItem_Click(object sender, EventArgs e)
		{
			SaveMailbox saveMailbox = new SaveMailbox();
			saveMailbox.StartPosition = FormStartPosition.CenterParent;
			saveMailbox.AllMailBoxDetails = mailboxDetailsList;
			saveMailbox.treeView = folderTreeView;
			saveMailbox.EDBFilePath = edbFilePath;
			saveMailbox.exchangeVersion = ExchangeServerVersionNumber;
			saveMailbox.EsentdbSession = esentSession;
			saveMailbox.EsentdbSesssionID = jetSessionId;
			saveMailbox.EsentdbInstance = esentInstance;
			saveMailbox.EsentdbID = jetDatabaseId;
			saveMailbox.szAppData = workTempPath;
			saveMailbox.session = saveSessionId;
			saveMailbox.pd = irGhu0naow;
			saveMailbox.SoftwareAs = b0JhgAmXJy;
			saveMailbox.szTableList = tableNameLookup;
			saveMailbox.MailBoxRecovery = mainForm;
			saveMailbox.LstSpecialCharaters = specialCharacters;
			saveMailbox.AllTableList = ExMailBoxTableColumnNameList;
			saveMailbox.AttachmentTableName20032007 = attachmentTableName2003;
			saveMailbox.ispubdb = isPublicFolderDatabase;
			saveMailbox.AllMailboxFolderTreeList = mailboxFolderList;
			// The handler is attached before ShowDialog because ShowDialog blocks until the dialog
			// closes.
			saveMailbox.FormClosed += OnSaveMailboxClosed;
			saveMailbox.ShowDialog();
		}

		/// <summary>
		/// Calls the browse handler with null sender and args, so that handler must not rely on
		/// them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenMenuItem_Click(object sender, EventArgs e)
		{
			BrowseDatabase_Click(null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToolStripItem_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Splits value into plain text and encoded words of the form "=?...?...?...?=".
		/// stringBuilder collects the output, stringBuilder2 holds pending plain text, and
		/// stringBuilder3 holds the word being read. flag marks being inside a word, flag2 marks
		/// that a word was seen earlier, flag3 decides whether '_' becomes a space, and num counts
		/// '?' inside the current word.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string DecodeMimeEncodedWords(string value)
		{
			StringBuilder stringBuilder = new StringBuilder();

			StringBuilder stringBuilder2 = new StringBuilder();

			StringBuilder stringBuilder3 = new StringBuilder();

			bool flag = false;

			bool flag2 = false;

			bool flag3 = true;

			int num = 0;

			int i = 0;

			while (i < value.Length)
			{
				char c = value[i];

				switch (c)
				{
					case '=':
						{
							// Both values hold the next character and differ only in their
							// fallback at the end of the string. flag3 turns false when the next
							// character is '?', so the charset part after "=?" keeps its
							// underscores.
							char c2 = (i == value.Length - 1) ? ' ' : value[i + 1];

							char c3 = (i == value.Length - 1) ? '\\' : value[i + 1];

							flag3 = (c3 != '?');

							// An "=?" outside a word starts a new one. Pending plain text is
							// flushed first, except when it is only whitespace after an earlier
							// word, so in "=?a?Q?x?= =?a?Q?y?=" the space between the two words is
							// dropped.
							if (!flag && c2 == '?')
							{
								if (!flag2 || (flag2 && stringBuilder2.ToString().Trim().Length > 0))
								{
									stringBuilder.Append(stringBuilder2.ToString());
								}
								stringBuilder2 = new StringBuilder();
								flag2 = true;
								flag = true;
								num = 0;
							}
							break;
						}
					case '?':
						{
							char c4 = (i < 1) ? '\\' : value[i - 1];

							flag3 = (c4 != '=');

							if (flag)
							{
								num++;
								char c6 = (i == value.Length - 1) ? ' ' : value[i + 1];

								// The fourth '?' followed by '=' ends the word. For example,
								// "=?utf-8?Q?abc?=" has '?' at count 1, 2, 3 and then 4. The whole
								// word, including "?=", goes to DecodeMimeEncodedWord, and i moves past both
								// characters.
								if (num > 3 && c6 == '=')
								{
									flag = false;
									stringBuilder3.Append(c.ToString());
									stringBuilder3.Append(c6.ToString());
									stringBuilder.Append(DecodeMimeEncodedWord(stringBuilder3.ToString()));
									stringBuilder3 = new StringBuilder();
									i += 2;
									continue;
								}
							}
							break;
						}
				}
				// Inside a word, '_' becomes a space while flag3 is true, which holds after a '?'
				// that does not follow '='. For example, in "=?utf-8?Q?a_b?=" the text "a_b"
				// becomes "a b". Outside a word, characters are kept unchanged.
				if (flag)
				{
					if (flag3)
					{
						stringBuilder3.Append(('_' == c) ? ' ' : c);
					}
					else
					{
						stringBuilder3.Append(c);
					}
					i++;
				}
				else
				{
					stringBuilder2.Append(c);
					i++;
				}
			}
			// A word that was never closed, and plain text still waiting after the last word, are
			// added here.
			stringBuilder.Append(stringBuilder3.ToString());
			stringBuilder.Append(stringBuilder2.ToString());
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Decodes the whole string and keeps any "?=".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string DecodeQuotedPrintable(Encoding encoding, string value)
		{
			return DecodeQuotedPrintable(encoding, value, 0, false);
		}

		/// <summary>
		/// Decodes in place over the ASCII bytes of value. i is the read position and num is the
		/// write position, which never passes i. The bytes from start up to num are then turned
		/// into text with encoding. Non-ASCII characters become '?' bytes in
		/// Encoding.ASCII.GetBytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string DecodeQuotedPrintable(Encoding encoding, string value, int start, bool skipEncodedWordEnd)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(value);

			int i = start;

			int num = i;

			while (i < bytes.Length)
			{
				byte b = bytes[i];

				char[] array = new char[2];

				switch (b)
				{
					case 61:
						{
							// An '=' in either of the last two positions is copied as is, so "a="
							// stays "a=".
							if (i >= bytes.Length - 2)
							{
								bytes[num] = bytes[i];
								num++;
								i++;
							}
							else
							{
								int num2 = 0;
								// Counts CR and LF in the two bytes after '='. A soft line break
								// such as "=\r\n" gives num2 = 2, and i skips all three bytes
								// without writing.
								for (int j = 0; j < 2; j++)
								{
									char c2 = (char)bytes[i + j + 1];
									if ('\r' == c2 || '\n' == c2)
									{
										num2++;
									}
								}
								if (num2 > 0)
								{
									i += 1 + num2;
								}
								else
								{
									// Two hex digits become one byte, so "=41" writes 0x41 ('A').
									// Text that is not hex, such as "=ZZ", throws, and only the
									// '=' is skipped, which leaves "ZZ" to be copied as it is.
									try
									{
										array[0] = (char)bytes[i + 1];
										array[1] = (char)bytes[i + 2];
										bytes[num] = Convert.ToByte(new string(array, 0, 2), 16);
										num++;
										i += 3;
									}
									catch (Exception)
									{
										i++;
									}
								}
							}
							break;
						}
					case 63:
						{
							// With skipEncodedWordEnd set, a "?=" pair is dropped and not copied.
							if (skipEncodedWordEnd && bytes[i + 1] == 61)
							{
								i += 2;
							}
							else
							{
								bytes[num] = bytes[i];
								num++;
								i++;
							}
							break;
						}
					case 62:
					default:
						{
							bytes[num] = bytes[i];
							num++;
							i++;
							break;
						}
				}
			}
			string text = string.Empty;
			// k counts the bytes written from start onward. When it is zero, the result is an
			// empty string.
			int k = num - start;
			if (k > 0)
			{
				text = encoding.GetString(bytes, start, k);
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SupportMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(irGhu0naow.pd_support_url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HelpMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(irGhu0naow.pd_helpurl);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuyMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start(irGhu0naow.pd_buyurl);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AboutButton_Click(object sender, EventArgs e)
		{
			Process.Start(irGhu0naow.pd_about_url);
		}

		/// <summary>
		/// Runs the same path as the Save menu item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveButton_Click(object sender, EventArgs e)
		{
			SaveMailboxMenuItem_Click(null, null);
		}

		/// <summary>
		/// CheckLicense decides which value b0JhgAmXJy gets and which text separates the title from
		/// pd_version in the caption. PdName is pd_title in both branches. b0JhgAmXJy is later
		/// passed to SaveMailbox as SoftwareAs and tested by ShowEvaluationDialog. Any error is
		/// shown in a message box titled pd_title.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyActivationState()
		{
			bool flag = CheckLicense();
			if (flag)
			{
				try
				{
					PdName = irGhu0naow.pd_title;
					b0JhgAmXJy = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203118);
					base.Text = PdName + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203130) + irGhu0naow.pd_version;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, irGhu0naow.pd_title);
				}
			}
			else
			{
				try
				{
					// This is the value that ShowEvaluationDialog compares against.
					b0JhgAmXJy = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6072);
					PdName = irGhu0naow.pd_title;
					base.Text = PdName + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219740) + irGhu0naow.pd_version;
				}
				catch (Exception ex2)
				{
					MessageBox.Show(ex2.Message, irGhu0naow.pd_title);
				}
			}
		}

		/// <summary>
		/// Shows EvaluationsDlg modally, centered on this form, only when b0JhgAmXJy holds the
		/// value set by the unlicensed branch of ApplyActivationState.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowEvaluationDialog()
		{
			bool flag = b0JhgAmXJy == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6072);
			if (flag)
			{
				EvaluationsDlg evaluationsDlg = new EvaluationsDlg();
				evaluationsDlg.Owner = this;
				evaluationsDlg.pd = irGhu0naow;
				evaluationsDlg.StartPosition = FormStartPosition.CenterParent;
				evaluationsDlg.FormClosed += OnEvaluationDialogClosed;
				evaluationsDlg.ShowDialog();
			}
		}

		/// <summary>
		/// The bodies of both close handlers are empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnDialogClosed(object sender, FormClosedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnEvaluationDialogClosed(object sender, FormClosedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowProgress()
		{
			progressBar.Visible = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HideProgress()
		{
			progressBar.Visible = false;
		}

		/// <summary>
		/// Builds folderTreeView from edbFilePath, which must already hold the database path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadFolderTree()
		{
			BuildFolderTree(folderTreeView, edbFilePath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearStatus()
		{
			statusLabel.Text = "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsCjkExtendedCharacter(char value)
		{
			return value >= 63744 && value <= 64045;
		}

		/// <summary>
		/// Shows progress and locks the tree and the message list so the selection cannot change
		/// while work runs. EnableControls undoes all three settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisableControls()
		{
			progressBar.Visible = true;
			folderTreeView.Enabled = false;
			messageListView.Enabled = false;
		}

		/// <summary>
		/// Finds the mailboxFolderList entry whose FolderTreeNode is the same object as the
		/// selected tree node, then shows that folder's headers in messageListView. Any exception
		/// is swallowed, which leaves the list cleared or partly filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSelectedFolderMessages()
		{
			try
			{
				// This starts as an empty object so that, when no folder matches the selected
				// node, the code below still has a target. Its MessageHeaderList then sends it to
				// LoadFolderMessageHeaders.
				selectedFolder = new ExMailBoxFolderTreeClass();
				using (List<ExMailBoxFolderTreeClass>.Enumerator enumerator = mailboxFolderList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ExMailBoxFolderTreeClass current = enumerator.Current;
						TreeNode folderTreeNode = current.FolderTreeNode;
						if (folderTreeView.SelectedNode == folderTreeNode)
						{
							current.CLSTYPE.ToString();
							current.FOLDER_NAME.ToString().ToLower();
							selectedFolder = current;
							break;
						}
					}
				}
				messageListView.ClearObjects();
				// A null header list means the headers were not read yet, so
				// LoadFolderMessageHeaders is called. A list that already exists is shown at once
				// and is also kept in shownMessageHeaders.
				if (selectedFolder.MessageHeaderList == null)
				{
					LoadFolderMessageHeaders(selectedFolder);
				}
				else
				{
					shownMessageHeaders = selectedFolder.MessageHeaderList;
					messageListView.AddObjects(selectedFolder.MessageHeaderList);
				}
				selectedFolderHeaders = new List<ExMailHeaderClass>();
				// This line is read after the branch, so it takes whatever MessageHeaderList holds
				// once LoadFolderMessageHeaders returns.
				selectedFolderHeaders = selectedFolder.MessageHeaderList;
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetStatus()
		{
			// The same text is one of the characters the phone and mobile loops in
			// ExtractPhoneNumbers accept.
			statusLabel.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableControls()
		{
			progressBar.Visible = false;
			folderTreeView.Enabled = true;
			messageListView.Enabled = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadBooleanColumn(JET_SESID session, JET_TABLEID table)
		{
			// Every Read*Column method reads the column held in readColumnId, so that field must be
			// set to the current column before any of them is called. All of them share one format
			// string.
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsBoolean(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadByteColumn(JET_SESID session, JET_TABLEID table)
		{
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsByte(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadInt16Column(JET_SESID session, JET_TABLEID table)
		{
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsInt16(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadInt32Column(JET_SESID session, JET_TABLEID table)
		{
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsInt32(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadInt64Column(JET_SESID session, JET_TABLEID table)
		{
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsInt64(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadFloatColumn(JET_SESID session, JET_TABLEID table)
		{
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsFloat(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadDoubleColumn(JET_SESID session, JET_TABLEID table)
		{
			return string.Format(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219776), Api.RetrieveColumnAsDouble(session, table, readColumnId));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadBinaryColumn(JET_SESID session, JET_TABLEID table)
		{
			// Binary columns are turned into text by BytesToHex instead of the shared format
			// string.
			return BytesToHex(Api.RetrieveColumn(session, table, readColumnId));
		}

		/// <summary>
		/// Attached in SaveMailboxMenuItem_Click and runs when that dialog closes. The body is
		/// empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnSaveMailboxClosed(object sender, FormClosedEventArgs e)
		{
		}
	}
}
