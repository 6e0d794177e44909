/*
 * Gives the form's shared static state its starting values: empty paths and charset names, a
 * default folder name, fixed folder-name lists, cleared flags and empty collections.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
	public partial class ExchangeMailBoxRecovery : Form
	{
		/// <summary>
		/// Runs once, before any instance is created or any static member is used, so every later
		/// read sees these defaults.
		/// </summary>
		static ExchangeMailBoxRecovery()
		{
			isPublicFolderDatabase = false;
			currentEdbFilePath = "";
			currentStmFilePath = "";
			messageCharsetName = string.Empty;
			headerCharsetName = string.Empty;
			forcedEncodingName = string.Empty;
			K5lhy9fFj4 = string.Empty;
			GrkhSNaZbx = "";
			PdName = "ERD_MailBox_Folder";
			folderTableColumns = new string[] { "Inbox", "Calendar", "Drafts", "Personal_Folders", "Public_Folders", "Sent_Items", "Deleted_Items" };
			// The names are in ascending alphabetical order.
			sortedFolderNames = new string[] { "Deleted_Items", "Drafts", "Inbox", "Journal", "Junk_Email", "Notes", "Outbox", "Personal_Folders", "Public_Folders", "Sent_Items" };
			draftsFolderNames = new string[] { "Drafts" };
			databaseCorrupted = false;
			// Both collections start empty rather than null.
			ExMailBoxTableColumnNameList = new List<ExMailBoxTableList>();
			folderNamesById = new Hashtable();
		}
	}

	
}
