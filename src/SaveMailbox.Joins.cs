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
    /// Joins for the save dialog: names the method bodies use, pointed at the designer's controls
    /// and the readable fields of SaveMailbox.Code.cs, plus the few members that exist under no
    /// name at all.
    /// </summary>
    public partial class SaveMailbox : Form
    {
        #region Names the bodies use for the readable fields

        // The fields of SaveMailbox.Code.cs pair with the bodies' names by declaration order and
        // type (the constructor sets them in that order): Exchange_ver is the string the
        // constructor clears first, which Browse fills with the chosen output folder.
        private string saveDestination { get => Exchange_ver; set => Exchange_ver = value; }
        private PersonalStorage QEKkDEIvYb { get => outPst; set => outPst = value; }
        private List<ExMailHeaderClass> noCkQsFVb8 { get => exMailHeader; set => exMailHeader = value; }
        private List<ExMailHeaderClass> sMessagesHeaderList { get => exMailHeader; set => exMailHeader = value; }
        private string P3UkeZ6U8E { get => storeLongId; set => storeLongId = value; }
        private string r43YVifIaw { get => recoveryTarget; set => recoveryTarget = value; }
        private long aYjYGjQGem { get => messageCount; set => messageCount = value; }
        private bool wYMYHfvSrG { get => isClosing; set => isClosing = value; }
        private List<ExMailBoxDetailsClass> fsMessageHeader { get => lstExMailBoxDetails; set => lstExMailBoxDetails = value; }
        private savingLogProgress i5EYtvngUn { get => objSavingLogProgress; set => objSavingLogProgress = value; }
        private savingLogProgress sprogress { get => objSavingLogProgress; set => objSavingLogProgress = value; }

        #endregion

        #region Names the bodies use for the designer's controls

        private Button btnSaveAll => BtnStart;
        private FastObjectListView tHxkmlumCo => LVwMailboxlist;
        private FastObjectListView olvParsedMessages => LVwMailboxlist;
        // The upper bar (beside "Number of Records Sorted") follows the folders, the lower one
        // (beside "Records Saved into PST") the messages of the current folder.
        private ProgressBar pbarMailFolderList => ProgBarEDBLogCount;
        private ProgressBar v82knkweja => ProgBarEDBLogSave;
        private ProgressBar pbarMailBoxMessageList => ProgBarEDBLogSave;

        #endregion

        #region Names the bodies use for existing methods

        private static void PjVHZZO7WK(ref string targetMessageId, List<string> lstSpecialCharaters, string replaceText, string strPoint) => removeSpecialCharater(ref targetMessageId, lstSpecialCharaters, replaceText, strPoint);
        private int P1RH0wEVdR(string Columnfieldname, ref Hashtable tblcolumnIDIndex) => GetColumnIndex(Columnfieldname, ref tblcolumnIDIndex);
        private int zCgHfyaySn(string columnName) => GetHeaderColumnIndex(columnName);
        private string LV2H4FBCxe(string Html_, string Regex_, string toReplace_) => RegexReplaceIgnoreCase(Html_, Regex_, toReplace_);

        #endregion

        #region Members that exist under no name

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
        private ComboBox IwSk0CTAeq = new ComboBox();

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
        private void ExtractMessagesASync(ExMailBoxFolderTreeClass folder)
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
            Createfolders(version, getid(version, "ipf.note"), folder);
        }

        /// <summary>Folder-class filter for a version: the main window's getVerFolderFilter.</summary>
        private string getid(int version, string fvalue) => MailBoxRecovery.getVerFolderFilter(version, fvalue);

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
        private void EmKHa9YDms(ref string from, string headerText)
        {
            from = HeaderFieldValue(headerText, "From");
        }

        /// <summary>Subject of a record whose subject column holds header text.</summary>
        private void uYEHbKk0se(ref string subject, string headerText)
        {
            subject = HeaderFieldValue(headerText, "Subject");
        }

        /// <summary>Value of one header field (such as Original-Recipient) in header text.</summary>
        private string KjYHKIvKrX(string headerText, string fieldName)
        {
            return HeaderFieldValue(headerText, fieldName);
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
    /// Mailbox-table queries read by SaveMailbox.ExchangeVersion, whose only caller (SaveQuery)
    /// nothing calls. Their text is not part of this source.
    /// </summary>
    internal static class XMLStructure
    {
        public const string NewMailBoxTableQueryExchange2013 = "";
        public const string NewMailBoxTableQueryExchange2010 = "";
        public const string OldMailBoxTableQueryExchange2010 = "";
        public const string SingleMailBoxTableQueryExchange = "";
    }

    // The save dialog's column readers are the main window's readers under other names:
    // ColumnReader = ColumnNumberObjClass, TextColumnReader = ByteArrayRecovery,
    // LongTextColumnReader = LongTextRecovery (compare BuildColumnReaders with BuildColumnReaders).

    /// <summary>ColumnNumberObjClass under the reader names BuildColumnReaders uses.</summary>
    internal class ColumnReader : ColumnNumberObjClass
    {
        public string ReadBit(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsBoolean(s, t);
        public string ReadUnsignedByte(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsByte(s, t);
        public string ReadShort(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsInt16(s, t);
        public string ReadLong(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsInt32(s, t);
        public string ReadLongLong(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsInt64(s, t);
        public string ReadSingle(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsFloat(s, t);
        public string ReadDouble(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsDouble(s, t);
        public string ReadDateTime2013(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsDecimal_New(s, t);
        public string ReadDateTime(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsDateTime(s, t);
        public string ReadNamedText(JET_SESID s, JET_TABLEID t) => RetriveColumnAsByteArray(s, t);
        public string ReadNamedLongText(JET_SESID s, JET_TABLEID t) => RetriveColumnAsByteArray(s, t);
        public string ReadUnsignedLong(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsLUID(s, t);
        public string ReadNamedGuid(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsString2013(s, t);
        public string ReadGuid(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsString(s, t);
        public string ReadUnsignedShort(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsString(s, t);
        public string ReadKnownBinary(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadKnownBinaryAlt(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringModd(s, t);
        public string ReadFolderKeyBinary(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringModd(s, t);
        public string ReadFolderBinary(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadMessageBinary2010(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsBigInt(s, t);
        public string ReadMessageBinary2007(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsBigInt(s, t);
        public string ReadMessageBinary(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsInt32_New(s, t);
        // As hex: LoadMessageHeaders compares the folder-id column read this way with the
        // folder's hex id and reads its received date from hex.
        public string ReadIdBinary(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadDefaultBinary(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadFolderIdBinary2010(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadFolderBinary2010(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadSpecialBinary2010(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
        public string ReadIdBinary2010(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsStringNoPro(s, t);
    }

    /// <summary>ByteArrayRecovery under the names BuildColumnReaders uses.</summary>
    internal class TextColumnReader : ByteArrayRecovery
    {
        public ColumnNumberObjClass Parent { get => GetItemNumberObj; set => GetItemNumberObj = value; }
        public string Read(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsByteArraySecondApproach(s, t);
    }

    /// <summary>LongTextRecovery under the names BuildColumnReaders uses.</summary>
    internal class LongTextColumnReader : LongTextRecovery
    {
        public ColumnNumberObjClass Parent { get => GetItemNumberObj; set => GetItemNumberObj = value; }
        public string Read(JET_SESID s, JET_TABLEID t) => RetrieveColumnAsByteArraySecondApproach(s, t);
    }
}
