/*
 * Builds the mailbox and folder tree shown in a TreeView from two in-memory lists,
 * mailboxDetailsList and mailboxFolderList, alongside helpers for column-name lookup and mail
 * header parsing. BuildFolderTree adds one node per mailbox, or one per top-level folder when
 * there are no mailboxes. It hands each root ID to AddChildFolders, which recurses by matching
 * each folder's REFID to its parent's ID and styles nodes through SetFolderImage. The status flag
 * on each folder record is shared state: once it is set, AddChildFolders skips that folder in
 * every later pass. ExchangeServerVersionNumber decides how folders are tied to mailboxes and
 * which REFID marks a top-level folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;
using MarkupConverter;
using Aspose.Email.Mail;
using Aspose.Email.Storage.Pst;

namespace ExchangeMailBoxRecovery
{
	public partial class ExchangeMailBoxRecovery : Form
	{
		/// <summary>
		/// Looks up candidate deferred-delivery recipient column names in the
		/// MSExchangeDELIVERYmailbox table through BuildColumnReaders. Both the normal path and the
		/// catch path set the result to an empty string, so callers receive "" whatever the lookup
		/// does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadDeferredRecipients(byte[] data, bool flag)
		{
			string text;
			try
			{
				string[] array = new string[] { "DMRecipients", "DMRecipient", "DM_RECIPIENTS", "DM_RECIPIENT", "DeferredRecipients", "DeferredRecipient", "DEFERRED_RECIPIENTS", "DEFERRED_RECIPIENT" };
				// list, state and values are passed by ref so BuildColumnReaders can fill them;
				// they are locals and go out of scope when the method returns.
				List<Func<JET_SESID, JET_TABLEID, string>> list = new List<Func<JET_SESID, JET_TABLEID, string>>();
				object state = null;
				Hashtable values = new Hashtable();
				this.BuildColumnReaders(this.jetSessionId, this.jetDatabaseId, "MSExchangeDELIVERYmailbox", array, ref list, ref state, ref values, false);
				text = "";
			}
			catch
			{
				text = "";
			}
			return text;
		}

		/// <summary>
		/// In match mode, this reports through matched whether columnName is in the list, using an
		/// exact, case-sensitive comparison, and returns columnName unchanged. Otherwise it returns
		/// the first list entry whose lower-cased name is a key in tableNameLookup, or columnName if
		/// none is found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetEmailColumnName(string columnName, bool matchOnly, ref bool matched)
		{
			string text;
			try
			{
				// matched is reset before the loop, so a caller sees true only when the current
				// call finds a match.
				matched = false;
				// Two pairs differ only in case: EMail1DisplayName and Email1DisplayName, and
				// EMail1EmailAddress and Email1EmailAddress. In match mode each spelling is a
				// separate entry. In lookup mode both spellings lower-case to the same key, so the
				// earlier one wins. Example: if tableNameLookup holds "email1emailaddress", lookup
				// mode returns "EMail1EmailAddress" from index 1, never the index-4 spelling.
				string[] array = new string[] { "EMail1DisplayName", "EMail1EmailAddress", "Email1AddressType", "Email1DisplayName", "Email1EmailAddress", "Email1OriginalDisplayName", "Email2DisplayName", "Email2EmailAddress", "Email2OriginalDisplayName", "Email3DisplayName", "Email3EmailAddress", "Email3OriginalDisplayName" };
				for (int i = 0; i < array.Length; i++)
				{
					string text2 = array[i];
					if (!matchOnly)
					{
						// A name counts as present when the lookup yields a non-null value for its
						// lower-cased key.
						if (!string.IsNullOrEmpty(text2) && this.tableNameLookup[text2.ToLower()] != null)
						{
							text = text2;
							return text;
						}
					}
					else if (columnName == text2)
					{
						matched = true;
						break;
					}
				}
				text = columnName;
			}
			catch
			{
				// On any exception the input name is returned, and matched keeps whatever value it
				// had by then.
				text = columnName;
			}
			return text;
		}

		/// <summary>
		/// Walks every mailbox record, numbers them from 1 and asks ReadFolderTable to load each
		/// mailbox's folders, using a parent string that GetTopParentString builds from the
		/// adjusted mailbox ID. The whole loop sits in one try, so an exception in any mailbox ends
		/// processing of that mailbox and of all later ones, with no report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessMailBoxes(bool option)
		{
			try
			{
				int num = 1;
				using (List<ExMailBoxDetailsClass>.Enumerator enumerator = this.mailboxDetailsList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						ExMailBoxDetailsClass exMailBoxDetailsClass = enumerator.Current;
						string mailBoxID = exMailBoxDetailsClass.MailBoxID;
						// The 1-based counter is passed to ReadFolderTable as a string; it
						// advances before any later step can fail, so numbering follows list
						// position.
						string text = num.ToString();
						num++;
						string text2 = mailBoxID;
						// IDs longer than 16 characters lose their first three characters.
						// Example: the 19-character ID "xyz1A2B00000000003F" becomes
						// "1A2B00000000003F".
						if (text2.Length > 16)
						{
							text2 = text2.Substring(3);
						}
						string text3 = "";
						string text4 = "";
						// text3 takes characters 0-7 and text4 takes characters 8-15, each only
						// when the ID is long enough; otherwise each stays empty. Continuing the
						// example, text3 is "1A2B0000" and text4 is "0000003F".
						if (text2.Length >= 8)
						{
							text3 = text2.Substring(0, 8);
						}
						if (text2.Length >= 16)
						{
							text4 = text2.Substring(8, 8);
						}
						// TrimEnd removes every trailing '0' on its first pass, so the repeats
						// change nothing: "1A2B0000" becomes "1A2B". The leading-zero trim of
						// text4 below runs only when text3 is non-empty, and gives "3F" in the
						// example.
						for (int i = 0; i < text3.Length; i++)
						{
							text3 = text3.TrimEnd(new char[] { '0' });
						}
						for (int j = 0; j < text3.Length; j++)
						{
							text4 = text4.TrimStart(new char[] { '0' });
						}
						// The parsed value is discarded, but the call throws when text3 is not
						// valid hex. That happens, for instance, when text3 is empty because the
						// ID had fewer than eight characters or its first eight were all '0'. The
						// throw reaches the outer catch and stops the loop. Eight hex digits such
						// as "FFFFFFFF" parse to a negative int rather than overflowing.
						int.Parse(text3, NumberStyles.HexNumber);
						// GetTopParentString receives text2, after the three-character cut, rather
						// than the trimmed halves, together with 2010 and a fixed string. The
						// third ReadFolderTable argument is empty.
						this.ReadFolderTable(GetTopParentString(text2, 2010, "MBXPR06A001"), text, "");
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns true only for a non-empty string made entirely of '0' characters; null and ""
		/// return false. Example: "000" gives true, while "0100" stops at index 1 and gives false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsAllZeros(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				for (int i = 0; i < value.Length; i++)
				{
					if (value[i] != '0')
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds under parentNode every folder in mailboxFolderList whose REFID equals parentId,
		/// whose name is non-empty and whose status is still false. It then recurses with that
		/// folder's ID, so the whole subtree is built depth-first. Each added record is stamped
		/// with mailBoxId and its TreeNode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddChildFolders(TreeNode parentNode, string parentId, string mailBoxId)
		{
			using (List<ExMailBoxFolderTreeClass>.Enumerator enumerator = this.mailboxFolderList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ExMailBoxFolderTreeClass exMailBoxFolderTreeClass = enumerator.Current;
					if (exMailBoxFolderTreeClass.FOLDER_NAME != "" && exMailBoxFolderTreeClass.REFID == parentId && !exMailBoxFolderTreeClass.status)
					{
						try
						{
							// The status label update has its own try, so a failure there does not
							// stop the folder from being added.
							this.statusLabel.Text = "Processing...... " + exMailBoxFolderTreeClass.FOLDER_NAME;
						}
						catch
						{
						}
						try
						{
							exMailBoxFolderTreeClass.MailBoxID = mailBoxId;
							TreeNode treeNode = parentNode.Nodes.Add(exMailBoxFolderTreeClass.FOLDER_NAME);
							this.SetFolderImage(treeNode, exMailBoxFolderTreeClass.CLSTYPE);
							treeNode.Checked = true;
							// status is set before the recursive call, which keeps a folder from
							// being added twice. For example, a record whose ID equals its own
							// REFID is already marked when the recursion scans for its children.
							exMailBoxFolderTreeClass.status = true;
							exMailBoxFolderTreeClass.FolderTreeNode = treeNode;
							// All three version branches recurse the same way. For any other
							// ExchangeServerVersionNumber only folders directly under parentId are
							// added, and their children are not.
							if (this.ExchangeServerVersionNumber == 2003 || this.ExchangeServerVersionNumber == 2007)
							{
								this.AddChildFolders(treeNode, exMailBoxFolderTreeClass.ID, mailBoxId);
							}
							else if (this.ExchangeServerVersionNumber == 2010)
							{
								this.AddChildFolders(treeNode, exMailBoxFolderTreeClass.ID, mailBoxId);
							}
							else if (this.ExchangeServerVersionNumber == 2013)
							{
								this.AddChildFolders(treeNode, exMailBoxFolderTreeClass.ID, mailBoxId);
							}
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds treeView from scratch with a single root node named rootName. Beneath it go
		/// either one node per mailbox with its folders, or, when mailboxDetailsList is empty, the
		/// top-level folders placed directly under the root. The root is expanded at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildFolderTree(TreeView treeView, string rootName)
		{
			try
			{
				treeView.Nodes.Clear();
				TreeNode treeNode = new TreeNode(rootName);
				treeView.Nodes.Add(treeNode);
				// BeginUpdate pairs with EndUpdate below and suppresses repainting while the many
				// nodes are added in between.
				treeView.BeginUpdate();
				if (this.mailboxDetailsList.Count != 0)
				{
					using (List<ExMailBoxDetailsClass>.Enumerator enumerator = this.mailboxDetailsList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ExMailBoxDetailsClass exMailBoxDetailsClass = enumerator.Current;
							TreeNode treeNode3 = treeNode.Nodes.Add(exMailBoxDetailsClass.MailBoxName);
							treeNode3.Checked = true;
							exMailBoxDetailsClass.MailBoxTreeNode = treeNode3;
							// Every folder record is checked against every mailbox, so the work
							// grows with mailboxes times folders.
							foreach (ExMailBoxFolderTreeClass exMailBoxFolderTreeClass in this.mailboxFolderList)
							{
								try
								{
									// For 2003 and 2007, a mailbox's root record is the one whose
									// own ID equals the MailBoxID; for 2010 and 2013 the folder's
									// MailBoxID field is compared instead. In every case only a
									// record with an empty FOLDER_NAME acts as the mailbox root,
									// and its ID becomes the parentId from which AddChildFolders
									// starts.
									if (this.ExchangeServerVersionNumber == 2003 || this.ExchangeServerVersionNumber == 2007)
									{
										try
										{
											if (exMailBoxDetailsClass.MailBoxID == exMailBoxFolderTreeClass.ID)
											{
												exMailBoxFolderTreeClass.MailBoxID = exMailBoxDetailsClass.MailBoxID;
												if (exMailBoxFolderTreeClass.FOLDER_NAME == "")
												{
													this.AddChildFolders(exMailBoxDetailsClass.MailBoxTreeNode, exMailBoxFolderTreeClass.ID, exMailBoxDetailsClass.MailBoxID);
												}
											}
										}
										catch
										{
										}
									}
									else if (this.ExchangeServerVersionNumber == 2010)
									{
										try
										{
											if (exMailBoxDetailsClass.MailBoxID == exMailBoxFolderTreeClass.MailBoxID)
											{
												exMailBoxFolderTreeClass.MailBoxID = exMailBoxDetailsClass.MailBoxID;
												if (exMailBoxFolderTreeClass.FOLDER_NAME == "")
												{
													this.AddChildFolders(exMailBoxDetailsClass.MailBoxTreeNode, exMailBoxFolderTreeClass.ID, exMailBoxDetailsClass.MailBoxID);
												}
											}
										}
										catch
										{
										}
									}
									else if (this.ExchangeServerVersionNumber == 2013)
									{
										try
										{
											if (exMailBoxDetailsClass.MailBoxID == exMailBoxFolderTreeClass.MailBoxID)
											{
												exMailBoxFolderTreeClass.MailBoxID = exMailBoxDetailsClass.MailBoxID;
												if (exMailBoxFolderTreeClass.FOLDER_NAME == "")
												{
													this.AddChildFolders(exMailBoxDetailsClass.MailBoxTreeNode, exMailBoxFolderTreeClass.ID, exMailBoxDetailsClass.MailBoxID);
												}
											}
										}
										catch
										{
										}
									}
								}
								catch (Exception ex)
								{
									MessageBox.Show(ex.Message, this.irGhu0naow.pd_title);
								}
							}
						}
					}
				}
				else
				{
					// With no mailbox records, this fixed string is passed as mailBoxId and
					// stamped on every folder added below the top-level nodes.
					string text2 = "19000201073608.000Z";
					foreach (ExMailBoxFolderTreeClass exMailBoxFolderTreeClass2 in this.mailboxFolderList)
					{
						try
						{
							if (this.ExchangeServerVersionNumber == 2003 || this.ExchangeServerVersionNumber == 2007)
							{
								// For 2003, 2007 and 2010 a top-level folder has REFID "0"; for
								// 2013 it has REFID "65283". Unlike child folders, these nodes get
								// no image from SetFolderImage, and their status flag is not set
								// here.
								if (exMailBoxFolderTreeClass2.REFID == "0")
								{
									try
									{
										TreeNode treeNode4 = treeNode.Nodes.Add(exMailBoxFolderTreeClass2.FOLDER_NAME);
										treeNode4.Checked = true;
										exMailBoxFolderTreeClass2.FolderTreeNode = treeNode4;
										this.AddChildFolders(treeNode4, exMailBoxFolderTreeClass2.ID, text2);
									}
									catch
									{
									}
								}
							}
							else if (this.ExchangeServerVersionNumber == 2010)
							{
								if (exMailBoxFolderTreeClass2.REFID == "0")
								{
									try
									{
										TreeNode treeNode5 = treeNode.Nodes.Add(exMailBoxFolderTreeClass2.FOLDER_NAME);
										treeNode5.Checked = true;
										exMailBoxFolderTreeClass2.FolderTreeNode = treeNode5;
										this.AddChildFolders(treeNode5, exMailBoxFolderTreeClass2.ID, text2);
									}
									catch
									{
									}
								}
							}
							else if (this.ExchangeServerVersionNumber == 2013 && exMailBoxFolderTreeClass2.REFID == "65283")
							{
								try
								{
									TreeNode treeNode6 = treeNode.Nodes.Add(exMailBoxFolderTreeClass2.FOLDER_NAME);
									treeNode6.Checked = true;
									exMailBoxFolderTreeClass2.FolderTreeNode = treeNode6;
									this.AddChildFolders(treeNode6, exMailBoxFolderTreeClass2.ID, text2);
								}
								catch
								{
								}
							}
						}
						catch (Exception ex2)
						{
							MessageBox.Show(ex2.Message, this.irGhu0naow.pd_title);
						}
					}
				}
				treeView.EndUpdate();
				if (treeNode != null)
				{
					treeNode.Expand();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Chooses an image list index from the folder's container class. ImageIndex and
		/// SelectedImageIndex always receive the same value, so the icon does not change on
		/// selection. The switch maps the lower-cased class first, and the Contains checks at the
		/// end can override it. A null containerClass throws inside the try and leaves the node's
		/// images unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetFolderImage(TreeNode node, string containerClass)
		{
			try
			{
				// Matching is on the whole lower-cased string, so "IPF.Note" and "ipf.note" both
				// give 4, while an unlisted subclass such as "IPF.Note.Custom" falls to the
				// default 0.
				switch (containerClass.ToLower())
				{
				case "ipf.note":
				case "ipf.note.rss":
					node.ImageIndex = 4;
					node.SelectedImageIndex = 4;
					break;
				case "ipf.appointment":
					node.ImageIndex = 3;
					node.SelectedImageIndex = 3;
					break;
				case "ipf.journal":
					node.ImageIndex = 6;
					node.SelectedImageIndex = 6;
					break;
				case "ipf.task":
					// For the ipf.task class the choice depends on the node's text, which is the
					// folder name from AddChildFolders, compared against class names. A folder
					// name matching none of them gets 0.
					if (node.Text.ToLower() == "ipf.note")
					{
						node.ImageIndex = 4;
						node.SelectedImageIndex = 4;
					}
					else if (node.Text.ToLower() == "ipf.appointment")
					{
						node.ImageIndex = 3;
						node.SelectedImageIndex = 3;
					}
					else if (node.Text.ToLower() == "ipf.task")
					{
						node.ImageIndex = 6;
						node.SelectedImageIndex = 6;
					}
					else if (node.Text.ToLower() == "ipf.activity")
					{
						node.ImageIndex = 2;
						node.SelectedImageIndex = 2;
					}
					else if (node.Text.ToLower() == "ipf.recall.report.failure")
					{
						node.ImageIndex = 10;
						node.SelectedImageIndex = 10;
					}
					else if (node.Text.ToLower() == "ipf.contact")
					{
						node.ImageIndex = 7;
						node.SelectedImageIndex = 7;
					}
					else if (node.Text.ToLower() == "ipf.sharing" || node.Text.ToLower() == "Ipf.Note.secure")
					{
						node.ImageIndex = 8;
						node.SelectedImageIndex = 8;
					}
					else if (node.Text.ToLower() == "ipf.journalentry")
					{
						node.ImageIndex = 9;
						node.SelectedImageIndex = 9;
					}
					else if (node.Text.ToLower() == "ipf.note.microsoft voicemail.ocm")
					{
						node.ImageIndex = 13;
						node.SelectedImageIndex = 13;
					}
					else if (node.Text.ToLower() == "ipf.notification.microsoft")
					{
						node.ImageIndex = 12;
						node.SelectedImageIndex = 12;
					}
					else if (node.Text.ToLower() == "ipf.activity.x.ms-exchange-voicemail")
					{
						node.ImageIndex = 5;
						node.SelectedImageIndex = 5;
					}
					else
					{
						node.ImageIndex = 0;
						node.SelectedImageIndex = 0;
					}
					break;
				case "ipf.contact":
				case "ipf.note.smime":
					node.ImageIndex = 7;
					node.SelectedImageIndex = 7;
					break;
				case "ipf.activity":
				case "ipf.appointment.00000004-0000-0000-c000-000000000046-lyncconference":
					node.ImageIndex = 8;
					node.SelectedImageIndex = 8;
					break;
				case "ipf.activity.fax":
				case "ipf.activity.fax.published":
					node.ImageIndex = 9;
					node.SelectedImageIndex = 9;
					break;
				case "ipf.journalentry":
				case "ipf.journalentry.magnus.connect.calendar":
					node.ImageIndex = 13;
					node.SelectedImageIndex = 13;
					break;
				case "ipf.note.microsoft conversation":
					node.ImageIndex = 12;
					node.SelectedImageIndex = 12;
					break;
				case "ipf.note.microsoft.approval.request":
					node.ImageIndex = 5;
					node.SelectedImageIndex = 5;
					break;
				case "ipf.rule.msexchangeft":
					node.ImageIndex = 1;
					node.SelectedImageIndex = 1;
					break;
				default:
					node.ImageIndex = 0;
					node.SelectedImageIndex = 0;
					break;
				}
				// These checks run after the switch and override it. "IPF.Contact" first gets 7
				// from the switch and ends with 4 here, and "IPF.Appointment.Birthday" falls to
				// the default 0 and ends with 3. Classes containing ipf.recurrence.series also end
				// with 3.
				if (containerClass.ToLower().Contains("ipf.contact"))
				{
					node.ImageIndex = 4;
					node.SelectedImageIndex = 4;
				}
				else if (containerClass.ToLower().Contains("ipf.appointment") || containerClass.ToLower().Contains("ipf.appointment.00000004-0000-0000-c000-000000000046-lyncconference") || containerClass.ToLower().Contains("ipf.recurrence.series") || containerClass.ToLower().Contains("ipf.recurrence.series.internal") || containerClass.ToLower().Contains("ipf.appointment.occurrence"))
				{
					node.ImageIndex = 3;
					node.SelectedImageIndex = 3;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Pulls the From, Subject, Date and boundary values out of a raw header block and returns
		/// them through the ref parameters. Those are reset to empty first, so an early exit or a
		/// caught exception leaves blank or partial values, never the caller's old ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParseHeaders(ref string from, ref string subject, ref string date, ref string boundary, string headers)
		{
			from = "";
			subject = "";
			date = "";
			boundary = "";
			bool flag = false;
			string text = "";
			try
			{
				if (!string.IsNullOrEmpty(headers))
				{
					string text2 = "";
					// DecodeText's output replaces the headers only when it is non-empty;
					// otherwise the raw text is kept.
					DecodeText(headers, ref text2, true);
					if (!string.IsNullOrEmpty(text2))
					{
						headers = text2;
					}
					// Field extraction below runs only when "charset=" occurs after position 0.
					// Both inner branches set the flag, so the presence of
					// Content-Transfer-Encoding: does not change the outcome.
					int num = headers.LastIndexOf("charset=");
					if (num > 0)
					{
						int num2 = headers.IndexOf("Content-Transfer-Encoding:");
						if (num2 > 0)
						{
							flag = true;
						}
						if (!flag)
						{
							flag = true;
						}
					}
				}
				if (!string.IsNullOrEmpty(headers))
				{
					if (flag)
					{
						// Lines are split on CRLF, with empty entries removed, and then reversed,
						// so scanning starts at the last header line. Each field is filled only
						// while it is still empty, so a repeated header keeps the occurrence
						// nearest the end: with two Subject lines, the later one is kept.
						string[] array = headers.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
						Array.Reverse(array);
						if (array.Length >= 1)
						{
							int num3 = -1;
							foreach (string text3 in array)
							{
								num3++;
								if (!string.IsNullOrEmpty(text3))
								{
									// The checks form one else-if chain tested in order, so a line
									// containing "from:" anywhere is considered only for From.
									// Example: "Subject: mail from: x" fails the From prefix test
									// and is not taken as the subject either.
									if (text3.ToLower().Contains("from:"))
									{
										// The line must start with "from:" in any letter case.
										// Contains has already guaranteed at least five
										// characters, so Substring cannot run past the end.
										string text4 = text3.Substring(0, 5);
										if (text4.ToLower() == "from:" && string.IsNullOrEmpty(from))
										{
											from = text3.Replace("From:", "").Trim();
											if (!from.ToLower().Contains("boundary=") && !from.ToLower().Contains("multipart") && !from.ToLower().Contains("subject:") && !from.ToLower().Contains("date:") && !from.ToLower().Contains("content-type:") && array.Length > num3 + 1)
											{
												int num4 = 0;
												// Because the array is reversed, the entries after
												// num3 are the lines that came before this one in
												// the header text. Each is appended with a "/"
												// separator while it has a CR, LF or tab within its
												// first four characters and mentions no other field.
												// The first line that fails either test ends the
												// loop.
												for (;;)
												{
													num4++;
													if (array.Length <= num3 + num4)
													{
														break;
													}
													string text5 = array[num3 + num4];
													int num5 = text5.IndexOfAny(new char[] { '\r', '\n', '\t' });
													if (num5 < 0 || num5 > 3)
													{
														break;
													}
													text5 = text5.Trim(new char[] { '\r', '\n', '\t' });
													text5 = text5.Trim();
													if (text5.ToLower().Contains("date:") || text5.ToLower().Contains("multipart") || text5.ToLower().Contains("subject:") || text5.ToLower().Contains("boundary=") || text5.ToLower().Contains("content-type:"))
													{
														break;
													}
													text5 = ReadMailAddress(text5, "");
													from = from + "/" + text5;
												}
											}
										}
									}
									else if (text3.ToLower().Contains("else:from:"))
									{
										string text6 = text3.Substring(0, 10);
										if (text6.ToLower() == "else:from:" && string.IsNullOrEmpty(from))
										{
											text = text3.Replace("else:From:", "").Trim();
											text = ReadMailAddress(text, "");
										}
									}
									else if (text3.ToLower().Contains("subject:"))
									{
										// Subject uses the same rules as From: the line must start
										// with "subject:". Neighbouring lines with a CR, LF or tab
										// near their start are joined with "/" unless they mention
										// from:, date:, multipart, boundary= or content-type:.
										string text7 = text3.Substring(0, 8);
										if (text7.ToLower() == "subject:" && string.IsNullOrEmpty(subject))
										{
											subject = text3.Replace("Subject:", "").Trim();
											subject = ReadMailAddress(subject, "");
											if (array.Length > num3 + 1)
											{
												int num6 = 0;
												for (;;)
												{
													num6++;
													if (array.Length <= num3 + num6)
													{
														break;
													}
													string text8 = array[num3 + num6];
													int num7 = text8.IndexOfAny(new char[] { '\r', '\n', '\t' });
													if (num7 < 0 || num7 > 3)
													{
														break;
													}
													text8 = text8.Trim(new char[] { '\r', '\n', '\t' });
													text8 = text8.Trim();
													if (text8.ToLower().Contains("from:") || text8.ToLower().Contains("multipart") || text8.ToLower().Contains("date:") || text8.ToLower().Contains("boundary=") || text8.ToLower().Contains("content-type:"))
													{
														break;
													}
													text8 = ReadMailAddress(text8, "");
													subject = subject + "/" + text8;
												}
											}
										}
									}
									else if (text3.ToLower().Contains("date:"))
									{
										// Date takes only its own line; no neighbouring lines are
										// joined.
										string text9 = text3.Substring(0, 5);
										if (text9.ToLower() == "date:" && string.IsNullOrEmpty(date))
										{
											date = text3.Replace("Date:", "").Trim();
											date = ReadMailAddress(date, "");
										}
									}
									else if (text3.ToLower().Contains("boundary="))
									{
										// Only a line whose first nine characters are "boundary="
										// counts, so a boundary parameter written after
										// Content-Type: on the same line is not picked up here.
										string text10 = text3.Substring(0, 9);
										if (text10.ToLower() == "boundary=" && string.IsNullOrEmpty(boundary))
										{
											boundary = text3.Replace("boundary=", "").Trim();
											if (array.Length > num3 + 1)
											{
												string text11 = array[num3 + 1];
												// This searches only the first three characters (all
												// of a shorter line). At most one continuation line is
												// appended to the boundary.
												int num8 = text11.IndexOfAny(new char[] { '\r', '\n', '\t', ' ' }, 0, Math.Min(3, text11.Length));
												if (num8 >= 0 && num8 <= 3)
												{
													text11 = text11.Trim(new char[] { '\r', '\n', '\t', ' ' });
													text11 = text11.Trim();
													if (!text11.ToLower().Contains("from:") && !text11.ToLower().Contains("multipart") && !text11.ToLower().Contains("date:") && !text11.ToLower().Contains("subject:") && !text11.ToLower().Contains("content-type:"))
													{
														boundary += text11;
													}
												}
											}
											boundary = ReadMailAddress(boundary, "");
											// Listed punctuation is stripped from both ends.
											// Example: "----=_NextPart_01" loses its leading
											// "----=_" and becomes "NextPart_01"; the trailing '1'
											// is not in the set, so the end stays as it is.
											boundary = boundary.Trim(new char[] { '=', '&', '*', '%', '$', '#', '@', '!', '^', '(', ')', '-', '_', '+', ':', ';', ',', '.', '?', '/', '\\' });
										}
									}
								}
							}
						}
					}
				}
				if (string.IsNullOrEmpty(from))
				{
					from = text;
				}
			}
			catch
			{
			}
		}
	}
}
