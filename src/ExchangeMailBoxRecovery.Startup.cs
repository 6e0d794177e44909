/*
 * Sets up the main recovery form: the constructor wires the list-view icon callbacks and creates a
 * scratch folder, and a background start-up step sets the window title from irGhu0naow. Depending
 * on CheckForInternetConnection, that start-up step sets b0JhgAmXJy to "0" or "1". It then checks
 * for a pipe-separated resume file; if the file is valid, it restarts database loading with the
 * stored paths and skips the evaluation dialog. Otherwise a value of "1" opens EvaluationsDlg
 * modally. Helpers also unpack length-prefixed GZip text, decrypt AES text, and return fixed
 * folder lists keyed by a short code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using BrightIdeasSoftware;
using Microsoft.Win32;
using System.Reflection;
using System.Security.Cryptography;
using System.Linq;
using System.IO.Compression;
using System.Management;
using Aspose.Email;
using Aspose.Email.Mapi;
using MarkupConverter;
using Aspose.Email.Storage.Pst;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// True only in a 64-bit process, where pointers are 8 bytes; it picks the x64 or x86
        /// scratch subfolder.
        /// </summary>
        private static bool Is64Bit
        {
            get { return IntPtr.Size == 8; }
        }

        public ExchangeMailBoxRecovery()
        {
            InitializeComponent();

            this.Text = "ExchangeMBR - Ex - CP";

            // Runs after InitializeComponent, because it sets properties on columns that
            // InitializeComponent creates.
            InitializeValues();

            // The subfolder follows the process bitness, so 32-bit and 64-bit runs keep separate
            // scratch files.
            EDBTempPath = System.IO.Path.GetTempPath() + (Is64Bit ? "\\x64\\" : "\\x86\\");
            // The save dialog writes each message to a scratch file in this folder; nothing else
            // creates it first, and without it every message was skipped without a word.
            System.IO.Directory.CreateDirectory(EDBTempPath);
        }

        void InitializeValues()
        {
            this.attachmentColumn.ImageKey = "attachment.png";
            this.itemTypeColumn.ImageKey = "propofile.png";

            this.attachmentColumn.ImageGetter = new ImageGetterDelegate(AttachmentImageGetter);
            this.itemTypeColumn.ImageGetter = new ImageGetterDelegate(ItemTypeImageGetter);
        }

        /// <summary>
        /// ObjectListView calls this for each row; returning an image key shows that icon, and
        /// returning -1 shows none.
        /// </summary>
        private object AttachmentImageGetter(object o)
        {
            try
            {
                if (o != null)
                {
                    ExMailHeaderClass mm = (ExMailHeaderClass)o;

                    // Only the exact string "0" hides the icon, so a null or empty szAttachment
                    // still shows the paperclip.
                    if (mm.szAttachment != "0")
                        return "attachment.png";
                    else
                        return -1;
                }
                else
                    return -1;
            }
            catch { return -1; }
        }
        /// <summary>
        /// Maps the message class in szType to an icon by substring, testing in order; the first
        /// match wins, and anything unmatched gets the mail icon.
        /// </summary>
        private object ItemTypeImageGetter(object o)
        {
            try
            {
                if (o != null)
                {
                    ExMailHeaderClass mm = (ExMailHeaderClass)o;

                    // For example, "IPM.Schedule.Meeting.Request" contains "IPM.Schedule" and gets
                    // the calendar icon before any later test runs.
                    if (mm.szType.Contains("IPM.Appointment") || mm.szType.Contains("IPM.Schedule"))
                        return "calendar.ico";
                    if (mm.szType.Contains("IPM.Contact") || mm.szType.Contains("IPM.DistList")
                        || mm.szType.Contains("Media Player ASX") || mm.szType.Contains("Playlist File"))
                        return "contacts.png";
                    if (mm.szType.Contains("IPM.DeferredAction") || mm.szType.Contains("IPM.RecipientCache"))
                        return "Sticky.ico";
                    // The second test also covers the first, so any type containing "OneNote" gets
                    // this icon.
                    if (mm.szType.Contains("IPM.Document.OneNote") || mm.szType.Contains("OneNote"))
                        return "onenote_1.ico";
                    if (mm.szType.Contains("IPM.StickyNote") || mm.szType.Contains("IPM.Sharing"))
                        return "propofile.png";
                    return "MailItem.ico";
                }

                // A null row has no type to inspect; a null szType throws in Contains and is
                // caught below, also giving -1.
                return -1;
            }
            catch { return -1; }
        }

        /// <summary>
        /// The worker is not kept and has no completion handler, so nothing can observe or cancel
        /// the start-up work.
        /// </summary>
        private void StartInitialization()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(InitializationWorker_DoWork);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a pool thread, so the first branch normally applies and the whole check runs on
        /// the UI thread via Invoke. That includes CheckForInternetConnection, so the form is
        /// blocked until it returns. The else branches repeat the same steps for a call made on the
        /// UI thread.
        /// </summary>
        private void InitializationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    if (CheckForInternetConnection())
                    {
                        try
                        {
                            b0JhgAmXJy = "0";
                            PdName = irGhu0naow.pd_title;
                            this.Text = PdName + " [Version: " + irGhu0naow.pd_version;

                        }
                        catch (Exception k) { MessageBox.Show(k.Message, irGhu0naow.pd_title); }
                    }
                    else
                    {
                        try
                        {
                            b0JhgAmXJy = "1";
                            PdName = irGhu0naow.pd_title;
                            this.Text = PdName + " [Offline Trial] [Version: " + irGhu0naow.pd_version;

                        }
                        catch (Exception k) { MessageBox.Show(k.Message, irGhu0naow.pd_title); }
                    }
                });
            }
            else if (CheckForInternetConnection())
            {
                try
                {
                    b0JhgAmXJy = "0";
                    PdName = irGhu0naow.pd_title;
                    this.Text = PdName + " [Version: " + irGhu0naow.pd_version;

                }
                catch (Exception k) { MessageBox.Show(k.Message, irGhu0naow.pd_title); }
            }
            else
            {
                try
                {
                    b0JhgAmXJy = "1";
                    PdName = irGhu0naow.pd_title;
                    this.Text = PdName + " [Offline Trial] [Version: " + irGhu0naow.pd_version;

                }
                catch (Exception k) { MessageBox.Show(k.Message, irGhu0naow.pd_title); }
            }

            // Stays true unless a valid resume file is found; it decides whether the evaluation
            // step below runs.
            bool update = true;
            try
            {
                if (File.Exists(GetTempDir(Application.StartupPath) + "\\tmpsch.abc"))
                {
                    string alltxt = File.ReadAllText(GetTempDir(Application.StartupPath) + "\\tmpsch.abc");
                    string[] str = alltxt.Split(new char[] { '|' });
                    // Exactly four fields are needed. For example, "x|C:\a.edb|C:\a.stm|C:\tmp\"
                    // gives the EDB path, STM path and scratch folder from fields 1 to 3; field 0
                    // is ignored.
                    if (str.Count() == 4)
                    {
                        update = false;
                        edbFilePath = str[1];
                        stmFilePath = str[2];
                        EDBTempPath = str[3];
                        // Marks the database as not yet loaded so the restarted load starts from a
                        // clean state.
                        databaseLoaded = false;

                        try
                        {
                            resumeLoadWorker = new BackgroundWorker();
                            resumeLoadWorker.DoWork += new DoWorkEventHandler(LoadWorker_DoWork);
                            resumeLoadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LoadWorker_RunWorkerCompleted);
                            resumeLoadWorker.RunWorkerAsync();

                            // Deleted right after the load is queued, so the resume happens once;
                            // any failure here or in the read is swallowed, and start-up goes on.
                            File.Delete(GetTempDir(Application.StartupPath) + "\\tmpsch.abc");
                        }
                        catch { }

                    }
                }
            }
            catch { }


            if (update)
            {
                // The dialog must be created on the UI thread, so it is shown through Invoke and
                // the method returns before the same code below can run a second time.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        if (b0JhgAmXJy == "1")
                        {
                            EvaluationsDlg ev = new EvaluationsDlg();
                            ev.Owner = this;
                            ev.pd = irGhu0naow;
                            ev.StartPosition = FormStartPosition.CenterParent;
                            ev.FormClosed += new FormClosedEventHandler(OnEvaluationDialogClosed);
                            // Modal, so this thread waits inside Invoke until the dialog closes
                            // and OnEvaluationDialogClosed has run.
                            ev.ShowDialog();
                        }

                    });
                    return;
                }

                if (b0JhgAmXJy == "1")
                {
                    EvaluationsDlg ev = new EvaluationsDlg();
                    ev.Owner = this;
                    ev.pd = irGhu0naow;
                    ev.StartPosition = FormStartPosition.CenterParent;
                    ev.FormClosed += new FormClosedEventHandler(OnEvaluationDialogClosed);
                    ev.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Expects Base64 text whose first 4 bytes are the uncompressed length, read in
        /// BitConverter's machine byte order, followed by a GZip stream.
        /// </summary>
        private string DecompressString(string s)
        {
            byte[] compressedBytes = System.Convert.FromBase64String(s);

            using (var stream = new MemoryStream())
            {
                int bytesNum = BitConverter.ToInt32(compressedBytes, 0);
                // Copies only the GZip part, skipping the 4-byte length, then rewinds so
                // decompression starts at its first byte.
                stream.Write(compressedBytes, 4, compressedBytes.Length - 4);

                byte[] uncompressedBytes = new byte[bytesNum];

                stream.Position = 0;
                using (var zip = new GZipStream(stream, CompressionMode.Decompress))
                {
                    int offset = 0;
                    int read;
                    // Read can return fewer bytes than asked, so it loops until the buffer is full
                    // or the stream ends. If the stream ends early, the unfilled bytes stay zero
                    // and decode as NUL characters.
                    while (offset < uncompressedBytes.Length && (read = zip.Read(uncompressedBytes, offset, uncompressedBytes.Length - offset)) > 0)
                        offset += read;
                }

                return Encoding.UTF8.GetString(uncompressedBytes);
            }
        }

        /// <summary>
        /// Spaces become '+' first, for Base64 text in which '+' was turned into spaces, for
        /// example by URL decoding.
        /// </summary>
        private static string DecryptString(string cipherText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        });
                // Key and IV come from one PBKDF2 stream, so the IV is the 16 bytes that follow
                // the 32 key bytes, not a repeat of them.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        // Closing the CryptoStream flushes the final block and removes padding
                        // before ms is read; an input with bad padding throws here.
                        cs.Close();
                    }
                    // The plaintext is decoded as UTF-16, so the encrypting side must have used
                    // the same encoding.
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }

        /// <summary>
        /// Each entry is "code|label", with a quoted number or a single symbol before the pipe. An
        /// unknown code gives a one-element array holding an empty string, not an empty array.
        /// </summary>
        private string[] GetFolderList(string k)
        {
            string[] l = { "" };

            try
            {
                if (k == "MB" || k == "MBXD")
                {
                    string[] mails = { "'0'|Выберите источник из", "'1'|Импорт", "'2'|Контакты", "'3'|Календарь", "'4'|Сообщения", "D|Основной почтовый ящик", "'6'|Удаленные элементы", "'7'|Черновики", "'8'|Исходящие", "'9'|Личная библиотека", "L|Задачи", "$|Заметки", "F|Журнал", "~|Корень", "*|Sent Items" };
                    return mails;
                }

                else if (k == "PRF")
                {
                    // This list differs from the MB/MBXD list: it has an extra numbered entry, a
                    // different entry under code '8', and no "*" entry.
                    string[] mails = { "'0'|Выберите источник из", "'1'|Импорт", "'2'|Контакты", "'3'|Календарь", "'4'|Сообщения", "'5'|Пункты", "D|Основной почтовый ящик", "'6'|Удаленные элементы", "'7'|Черновики", "'8'|Входящие", "'9'|Личная библиотека", "L|Задачи", "$|Заметки", "F|Журнал", "~|Корень" };
                    return mails;
                }
                else
                    return l;
            }
            catch { return l; }
        }
    }
}
