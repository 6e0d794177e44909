using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.Outlook.Pst;
using Microsoft.Isam.Esent.Interop;
using BrightIdeasSoftware;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// The save dialog's output format and save state, the header load for folders never opened
    /// in the main window, and header-text field helpers.
    /// </summary>
    public partial class SaveMailbox : Form
    {
        // The headers' numbering, also the count the trial limit is checked against.
        private long aYjYGjQGem { get => messageCount; set => messageCount = value; }

        #region Output format, save state and header helpers

        /// <summary>
        /// Output format the worker branches on. Nothing assigns it; the dialog saves as PST
        /// ("Save Mailbox As PST", "Write as PST"), which is the worker's ".c_temp" branch.
        /// </summary>
        private string savingFormat = ".c_temp";

        /// <summary>Size counter the worker resets before each PST store.</summary>
        private long EDBFileSize;

        /// <summary>
        /// Output-format list read by radSelected_Click and ExportFormat_SelectedIndexChanged. The
        /// designer has no such list and neither handler is wired, so it is never shown.
        /// </summary>
        private ComboBox exportFormatComboBox = new ComboBox();

        /// <summary>Server versions the worker compares exchangeVersion with.</summary>
        private static class Exchange
        {
            public const int Exchange2003 = 2003;
            public const int Exchange2007 = 2007;
            public const int Exchange2010 = 2010;
            public const int Exchange2013 = 2013;
        }

        /// <summary>Wired by the designer; the main form sets every property before ShowDialog.</summary>
        private void SaveMailbox_Load(object sender, EventArgs e)
        {
        }

        /// <summary>Wired by the designer; no code reads the product version list.</summary>
        private void CmbProdVer_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the headers of a folder that was never opened in the main window, the way the
        /// main window does: any version other than 2013 or 2010 is read as 2003, with the
        /// "ipf.note" filter. Runs to the end before it returns, since the worker reads the
        /// folder's MessageHeaderList right after.
        /// </summary>
        private void ExtractMessages(ExMailBoxFolderTreeClass folder)
        {
            int version = 2003;
            if (exchangeVersion == 2013)
            {
                version = 2013;
            }
            else if (exchangeVersion == 2010)
            {
                version = 2010;
            }
            LoadTreeFolderHeaders(version, MailBoxRecovery.getVerFolderFilter(version, "ipf.note"), folder);
        }

        /// <summary>
        /// Table name for one of the worker's table keys ("szMailBoxFolders", "szMailBoxMessages").
        /// This class holds no map from key to name, so the key is the name.
        /// </summary>
        private string GetTableName(int version, string tableKey)
        {
            return tableKey;
        }

        /// <summary>Called by SaveQuery, which nothing calls; it has nothing to write.</summary>
        private void SaveHexContent(int version, string query, ExMailBoxFolderTreeClass folderinfo)
        {
        }

        /// <summary>
        /// Lays an old-layout row out in the 15 slots enterMailData reads from it (slots 7, 8 and 9
        /// hold the message id, account name and internet header) and gives no extra field text.
        /// </summary>
        private string ConvertMailBoxViewColumns(string[] source, ref string[] target, string sInternetHeaderTableName)
        {
            target = new string[15];
            Array.Copy(source, target, Math.Min(source.Length, target.Length));
            return "";
        }

        /// <summary>Sender of a record whose subject column holds header text.</summary>
        private void ExtractHeaderFrom(ref string from, string headerText)
        {
            from = HeaderFieldValue(headerText, "From");
        }

        /// <summary>Subject of a record whose subject column holds header text.</summary>
        private void ExtractHeaderSubject(ref string subject, string headerText)
        {
            subject = HeaderFieldValue(headerText, "Subject");
        }

        /// <summary>
        /// The rest of the first line that starts with "name:" (case ignored), trimmed; "" when
        /// there is none.
        /// </summary>
        private static string HeaderFieldValue(string headerText, string fieldName)
        {
            if (string.IsNullOrEmpty(headerText))
            {
                return "";
            }
            string marker = fieldName + ":";
            foreach (string line in headerText.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
            {
                string trimmed = line.TrimStart();
                if (trimmed.StartsWith(marker, StringComparison.OrdinalIgnoreCase))
                {
                    return trimmed.Substring(marker.Length).Trim();
                }
            }
            return "";
        }

        #endregion
    }

    /// <summary>
    /// One row of the save dialog's log: a checked folder with the number of messages loaded
    /// and saved. The log list binds its columns by AspectName (Mailbox, LoginName, Size, Error).
    /// </summary>
    public class savingLogProgress
    {
        public string mailbox_name { get; set; }
        public string folder_path { get; set; }
        public long loaded_message_count { get; set; }
        public long saved_message_count { get; set; }

        public string Mailbox => mailbox_name;
        public string LoginName => folder_path;
        public long Size => loaded_message_count;
        public long Error => saved_message_count;
    }

    /// <summary>
    /// Mailbox-table queries read by SaveMailbox.GetMailBoxTableQuery, whose only caller (SaveQuery)
    /// nothing calls. Their text is not part of this source.
    /// </summary>
    internal static class XMLStructure
    {
        public const string NewMailBoxTableQueryExchange2013 = "";
        public const string NewMailBoxTableQueryExchange2010 = "";
        public const string OldMailBoxTableQueryExchange2010 = "";
        public const string SingleMailBoxTableQueryExchange = "";
    }
}
