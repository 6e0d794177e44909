/*
 * Turns recovered mailbox data into MIME files, MSG-style files and PST items, using LumiSoft MIME
 * and Aspose.Email. LoadTreeFolderHeaders derives ids and table names from a folder tree node and
 * passes them to LoadFolderHeaders. SaveButton_Click checks the destination and starts
 * worker_SaveMailBox on a BackgroundWorker. CreateEmlFile writes a header record as a multipart
 * MIME file. AddMimeFileToPstFolder and SaveMimeFileAsMessage parse a MIME file and fill a
 * MapiMessage through CopyMimeHeadersToMapi, then add attachments and body; the message then goes
 * to mainFolder or to a file. Most steps swallow their own exceptions, so a failure usually shows
 * only as missing output.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LumiSoft.Net.Mime;
using Aspose.Email.Outlook;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        /// <summary>
        /// Builds the folder path for one tree node and hands it to LoadFolderHeaders. Any exception is
        /// swallowed, so a node that fails creates no folder and reports nothing.
        /// </summary>
        void LoadTreeFolderHeaders(int version, string tableNamePrefix, ExMailBoxFolderTreeClass myTreeClass)
        {
            try
            {
                // All these names start empty. The version branches below fill fid and
                // folderIdHex, and only the 2013 branch fills mailboxid, bodyTableName and
                // attachmentTableName.
                string folderIdHex = "";
                string fid = "";
                string mailboxid = "";
                string attachmentTableName = "";
                string bodyTableName = "";
                if (string.IsNullOrEmpty(fid)) { fid = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213036); }
                Convert.ToInt32(fid);
                // Version 2010 takes fid from ID for a public database (ispubdb) and from
                // MailBoxID otherwise. Every other version uses ID for both fid and folderIdHex.
                if (version == 2010)
                {
                    if (ispubdb) { fid = myTreeClass.ID.ToString(); }
                    else { fid = myTreeClass.MailBoxID.ToString(); }
                    folderIdHex = myTreeClass.ID.ToString();
                }
                else
                {
                    fid = myTreeClass.ID.ToString();
                    folderIdHex = myTreeClass.ID.ToString();

                }
                // folderIdHex always comes from ID.ToString() above, so this guard skips the node
                // only when that text is empty.
                if (!string.IsNullOrEmpty(folderIdHex))
                {
                    Convert.ToInt32(myTreeClass.seq_no);
                    string clstype = myTreeClass.CLSTYPE.ToLower();
                    if (string.IsNullOrEmpty(clstype)) { clstype = myTreeClass.FOLDER_NAME.ToLower(); }
                    if (version != 2013)
                    {
                        // Outside 2013, an id longer than 16 characters loses its first three. A
                        // 19-character id keeps its last 16, a 17-character one keeps 14, and ids
                        // of 16 or fewer are left untouched.
                        if (folderIdHex.Length > 16) folderIdHex = folderIdHex.Substring(3);
                        if (fid.Length > 16) fid = fid.Substring(3);
                    }
                    string fullfolderpath = "";
                    // 2013 keys the path by the lower-cased MailBoxID, not by fid. It also
                    // resolves a second path into attachmentTableName, and that value is passed on to
                    // LoadFolderHeaders.
                    if (version == 2013)
                    {
                        // MailBoxID is lower-cased before lookup, so ResolveTableName gets one
                        // casing for a mailbox whatever case was stored.
                        mailboxid = myTreeClass.MailBoxID.ToLower();
                        // The one resolved name is used as both fullfolderpath and bodyTableName,
                        // so on 2013 LoadFolderHeaders receives the same value in both arguments.
                        string folderpath1 = ResolveTableName(mailboxid, version, tableNamePrefix);
                        fullfolderpath = folderpath1;
                        bodyTableName = folderpath1;
                        // The attachment table prefix comes from getVerFolderFilter with a fixed
                        // key. It then goes through ResolveTableName with the same lower-cased
                        // mailbox id.
                        string folderpath2 = MailBoxRecovery.getVerFolderFilter(version, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217548));
                        attachmentTableName = ResolveTableName(mailboxid, version, folderpath2);
                    }
                    else
                    {
                        // Non-2013 versions resolve by fid, possibly shortened above. They leave
                        // bodyTableName, attachmentTableName and mailboxid empty.
                        fullfolderpath = ResolveTableName(fid, version, tableNamePrefix);
                    }
                    // tp and sl are always empty here, and LoadFolderHeaders receives 0L as its
                    // numeric argument. The folder type is "Message", the one type
                    // LoadFolderHeaders reads message headers for (the version text was passed
                    // here, which matched none and read nothing).
                    string tp = "";
                    string sl = "";
                    LoadFolderHeaders(fullfolderpath, folderIdHex, "Message", 0L, bodyTableName, attachmentTableName, mailboxid, tp, sl, "", "", myTreeClass);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Starts the mailbox save, but only when a destination is set and BtnStart shows one
        /// particular caption. With any other caption the click does nothing.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The check compares with the empty string only, so a null saveDestination goes on to
            // the next test.
            if (saveDestination == "")
            {
                MessageBox.Show(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222516), pd.pd_title);
                return;
            }
            if (BtnStart.Text == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(221694))
            {
                // When SoftwareAs differs from a fixed value a notice is shown first. The box is
                // modal, and the save still starts once it is closed.
                if (SoftwareAs != cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(203118))
                {
                    MessageBox.Show(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222642), pd.pd_title);
                }
                // Each qualifying click creates its own worker with only DoWork attached, so no
                // completion or progress handler is wired here. worker_SaveMailBox runs on a
                // thread-pool thread, where WinForms controls may not be touched directly.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_SaveMailBox);
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Writes exHeaderClass as a multipart/mixed MIME document to emlFilePath and returns that
        /// same path whether or not the write worked. The caller cannot tell success from the
        /// result. The non-null address strings (szTO, szFrom, szCC, szBCC) are trimmed in place on
        /// the passed object.
        /// </summary>
        private string CreateEmlFile(string emlFilePath, ExMailHeaderClass exHeaderClass)
        {
            // Ends up holding the name of the last attachment added; it is not part of the result.
            string attachmentFileName = "";
            try
            {

                // Every header below is set on MainEntity, and attachments and the body become its
                // child entities.
                Mime objEml = new Mime();
                MimeEntity me = objEml.MainEntity;
                // To always gets a list, even an empty one. From, Cc and Bcc get one only when
                // their source text is non-empty.
                me.To = new AddressList();
                if (exHeaderClass.szTO != null)
                {
                    exHeaderClass.szTO = exHeaderClass.szTO.Trim();
                    if (exHeaderClass.szTO != "")
                    {
                        // The try wraps the whole loop, so an exception on one entry keeps the
                        // entries already added and drops the rest of the To list.
                        try
                        {
                            string[] toaddress;
                            // The recipient text is split into entries by a fixed regex pattern.
                            // Empty entries, such as those from adjacent separators, are skipped
                            // below.
                            toaddress = System.Text.RegularExpressions.Regex.Split(exHeaderClass.szTO, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));

                            foreach (string codeLine in toaddress)
                            {
                                if (codeLine != "")
                                {
                                    string[] Name;
                                    int s;
                                    // Each entry is split again by a second pattern. With one
                                    // piece the whole entry fills both constructor arguments. With
                                    // two or more pieces the first piece and the cleaned second
                                    // piece are used; a three-piece entry ignores its third piece.
                                    Name = System.Text.RegularExpressions.Regex.Split(codeLine, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));

                                    s = 0;
                                    string a, b;
                                    s = Name.Length;
                                    if (s == 1)
                                    {
                                        me.To.Add(new MailboxAddress(codeLine, codeLine));
                                    }
                                    else
                                    {
                                        a = "";
                                        b = "";
                                        if (s > 1)
                                        {
                                            a = Name[0];
                                            b = Name[1];
                                            // A fixed substring in the second piece is replaced
                                            // before it is used, so the address argument never
                                            // keeps that text.
                                            b = b.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                        }
                                        if (a == b)
                                        { me.To.Add(new MailboxAddress(a, a)); }
                                        else { me.To.Add(new MailboxAddress(a, b)); }
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                }

                // From uses the same two-level split as To. Null or empty szFrom leaves From
                // unset, and a failure drops the remaining From entries.
                if (exHeaderClass.szFrom != null && exHeaderClass.szFrom != "")
                {
                    try
                    {
                        me.From = new AddressList();
                        exHeaderClass.szFrom = exHeaderClass.szFrom.Trim();
                        string[] fromaddress;
                        fromaddress = System.Text.RegularExpressions.Regex.Split(exHeaderClass.szFrom, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));

                        foreach (string codeLine in fromaddress)
                        {
                            if (codeLine != "")
                            {
                                string[] Name;
                                int s;
                                Name = System.Text.RegularExpressions.Regex.Split(codeLine, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                                s = 0;
                                s = Name.Length;
                                if (s == 1)
                                {
                                    me.From.Add(new MailboxAddress(codeLine, codeLine));

                                }
                                else
                                {
                                    string a = "", b = "";
                                    if (s > 1)
                                    {
                                        a = Name[0];
                                        b = Name[1];
                                        b = b.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                    }
                                    if (a == b)
                                    { me.From.Add(new MailboxAddress(a, a)); }
                                    else { me.From.Add(new MailboxAddress(a, b)); }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // Cc parsing matches To. Null or empty szCC leaves Cc unset.
                if (exHeaderClass.szCC != null && exHeaderClass.szCC != "")
                {
                    try
                    {
                        me.Cc = new AddressList();
                        exHeaderClass.szCC = exHeaderClass.szCC.Trim();
                        string[] ccaddress;
                        ccaddress = System.Text.RegularExpressions.Regex.Split(exHeaderClass.szCC, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));

                        foreach (string codeLine in ccaddress)
                        {
                            if (codeLine != "")
                            {
                                string[] Name;

                                int s;
                                Name = System.Text.RegularExpressions.Regex.Split(codeLine, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                                s = 0; s = Name.Length;
                                if (s == 1)
                                {
                                    me.Cc.Add(new MailboxAddress(codeLine, codeLine));
                                }
                                else
                                {
                                    string x = "", y = "";
                                    if (s > 1)
                                    {
                                        x = Name[0];
                                        y = Name[1];
                                        y = y.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                    }
                                    if (x == y)
                                    { me.Cc.Add(new MailboxAddress(x, x)); }
                                    else { me.Cc.Add(new MailboxAddress(x, y)); }
                                }
                            }
                        }
                    }
                    catch { }
                }

                // Bcc parsing matches To. Null or empty szBCC leaves Bcc unset.
                if (exHeaderClass.szBCC != null && exHeaderClass.szBCC != "")
                {
                    try
                    {
                        me.Bcc = new AddressList();
                        exHeaderClass.szBCC = exHeaderClass.szBCC.Trim();
                        string[] bccaddress;
                        bccaddress = System.Text.RegularExpressions.Regex.Split(exHeaderClass.szBCC, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));
                        foreach (string codeLine in bccaddress)
                        {
                            if (codeLine != "")
                            {
                                string[] Name;
                                int s;
                                Name = System.Text.RegularExpressions.Regex.Split(codeLine, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376));
                                s = 0; s = Name.Length;
                                if (s == 1)
                                {
                                    me.Bcc.Add(new MailboxAddress(codeLine, codeLine));
                                }
                                else
                                {
                                    string a = "", b = "";
                                    if (s > 1)
                                    {
                                        a = Name[0];
                                        b = Name[1];
                                        b = b.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286));
                                    }
                                    if (a == b)
                                    { me.Bcc.Add(new MailboxAddress(a, a)); }
                                    else { me.Bcc.Add(new MailboxAddress(a, b)); }
                                }
                            }
                        }

                    }
                    catch { }
                }
                // DateTime.Parse uses the current culture. Text it cannot read leaves Date unset
                // instead of failing the whole file.
                if (exHeaderClass.szDate != null && exHeaderClass.szDate != "")
                {
                    try
                    { me.Date = DateTime.Parse(exHeaderClass.szDate); }
                    catch { }
                }
                // A null subject leaves the header unset, while an empty one is still written.
                if (exHeaderClass.szSubject != null)
                {
                    me.Subject = exHeaderClass.szSubject;
                }
                try
                {
                    // Attachments are added as children before the body, so the body ends up as
                    // the last child entity.
                    me.ContentType = MediaType_enum.Multipart_mixed;
                    // A null Attachment collection yields no attachment parts. The loop shares one
                    // try, so one failed file stops every attachment after it.
                    if (exHeaderClass.Attachment != null)
                    {
                        foreach (ExMessageAttachment file in exHeaderClass.Attachment)
                        {

                            // Null entries and entries whose FilePath does not exist on disk are
                            // skipped without notice. Each kept file is read in and Base64-encoded
                            // under its FileName.
                            if (file != null && System.IO.File.Exists(file.FilePath))
                            {
                                attachmentFileName = file.FileName;
                                MimeEntity att = me.ChildEntities.Add();
                                att.ContentType = MediaType_enum.Application_octet_stream;
                                att.ContentDisposition = ContentDisposition_enum.Attachment;
                                att.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                att.ContentDisposition_FileName = attachmentFileName;
                                att.DataFromFile(file.FilePath);
                            }
                        }
                    }
                }
                catch { }
                try
                {

                    // The body child is always added, so a record with neither MessageBody nor
                    // szTempBody text gets an empty part.
                    MimeEntity body = me.ChildEntities.Add();

                    // Without a MessageBody object, a non-empty szTempBody becomes a plain-text
                    // inline part. With one, MessageType is matched against two fixed values. The
                    // second value gives text/html; the first value and any unmatched value give
                    // text/plain. Each branch uses MessageBody.MessageBody when non-empty and
                    // szTempBody otherwise.
                    if (exHeaderClass.MessageBody == null)
                    {
                        if (exHeaderClass.szTempBody != null && exHeaderClass.szTempBody != "")
                        {
                            body.ContentType = MediaType_enum.Text_plain;
                            body.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                            body.ContentDisposition = ContentDisposition_enum.Inline;
                            body.DataText = exHeaderClass.szTempBody;
                        }

                    }
                    else if (exHeaderClass.MessageBody.MessageType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208158))
                    {
                        body.ContentType = MediaType_enum.Text_plain;
                        body.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        body.ContentDisposition = ContentDisposition_enum.Inline;
                        if (!string.IsNullOrEmpty(exHeaderClass.MessageBody.MessageBody))
                        {
                            body.DataText = exHeaderClass.MessageBody.MessageBody;
                        }
                        else
                        {
                            body.DataText = exHeaderClass.szTempBody;
                        }
                    }
                    else if (exHeaderClass.MessageBody.MessageType == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(208168))
                    {
                        // Only this MessageType value produces an HTML body part.
                        body.ContentType = MediaType_enum.Text_html;
                        body.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        body.ContentDisposition = ContentDisposition_enum.Inline;
                        if (!string.IsNullOrEmpty(exHeaderClass.MessageBody.MessageBody))
                        {
                            body.DataText = exHeaderClass.MessageBody.MessageBody;
                        }
                        else
                        {
                            body.DataText = exHeaderClass.szTempBody;
                        }
                    }
                    else
                    {
                        body.ContentType = MediaType_enum.Text_plain;
                        body.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        body.ContentDisposition = ContentDisposition_enum.Inline;
                        if (!string.IsNullOrEmpty(exHeaderClass.MessageBody.MessageBody))
                        {
                            body.DataText = exHeaderClass.MessageBody.MessageBody;
                        }
                        else
                        {
                            body.DataText = exHeaderClass.szTempBody;
                        }
                    }
                }
                catch { }

                // ToFile sits inside the outer try, so a write failure is swallowed and the caller
                // still gets emlFilePath back.
                objEml.ToFile(emlFilePath);
            }
            catch { }

            return emlFilePath;
        }

        /// <summary>
        /// Removes every occurrence of two fixed substrings from rg. A null rg throws, and the try
        /// blocks around each call in CopyMimeHeadersToMapi catch that.
        /// </summary>
        private string updatemastereml(string rg)
        {
            rg = rg.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2030), "");
            rg = rg.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207638), "");
            return rg;
        }

        /// <summary>
        /// Copies addresses, subject and dates from a parsed MIME document into eItem. Every entity
        /// is scanned, not only the main one, so addresses on child parts are added too.
        /// </summary>
        void CopyMimeHeadersToMapi(Mime mailDocument, MapiMessage eItem)
        {
            MimeEntity[] entities = mailDocument.MimeEntities;
            if (entities != null)
            {
                for (int i = 0; i < entities.Length; i++)
                {
                    // Each From address overwrites all five sender fields, so the last one seen
                    // across all entities wins. With two From addresses, the second becomes the
                    // sender.
                    if (entities[i].From != null)
                    {
                        try
                        {
                            AddressList fromList = entities[i].From;
                            for (int j = 0; j < fromList.Count; j++)
                            {
                                if (fromList[j] != null)
                                {
                                    try
                                    {
                                        // An entry that is not a MailboxAddress makes the cast
                                        // throw. The inner catch skips just that entry and the
                                        // loop goes on.
                                        MailboxAddress address = (MailboxAddress)fromList[j];
                                        if (address != null)
                                        {
                                            eItem.SenderName = updatemastereml(address.DisplayName);
                                            eItem.SenderEmailAddress = updatemastereml(address.EmailAddress);
                                            eItem.SenderSmtpAddress = updatemastereml(address.EmailAddress);
                                            eItem.SentRepresentingName = updatemastereml(address.DisplayName);
                                            eItem.SentRepresentingEmailAddress = updatemastereml(address.EmailAddress);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                    if (entities[i].Cc != null)
                    {
                        try
                        {
                            AddressList ccList = entities[i].Cc;
                            for (int j = 0; j < ccList.Count; j++)
                            {
                                if (ccList[j] != null)
                                {
                                    try
                                    {
                                        MailboxAddress address = (MailboxAddress)ccList[j];
                                        if (address != null)
                                        {
                                            // Cc and Bcc addresses and names both pass through
                                            // updatemastereml before being added as recipients of
                                            // the matching type.
                                            eItem.Recipients.Add(updatemastereml(address.EmailAddress), updatemastereml(address.DisplayName), MapiRecipientType.MAPI_CC);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                    if (entities[i].Bcc != null)
                    {
                        try
                        {
                            AddressList bccList = entities[i].Bcc;
                            for (int j = 0; j < bccList.Count; j++)
                            {
                                if (bccList[j] != null)
                                {
                                    try
                                    {
                                        MailboxAddress address = (MailboxAddress)bccList[j];
                                        if (address != null)
                                        {
                                            eItem.Recipients.Add(updatemastereml(address.EmailAddress), updatemastereml(address.DisplayName), MapiRecipientType.MAPI_BCC);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                    if (entities[i].To != null)
                    {
                        try
                        {
                            AddressList toList = entities[i].To;
                            for (int j = 0; j < toList.Count; j++)
                            {
                                if (toList[j] != null)
                                {
                                    try
                                    {
                                        MailboxAddress address = (MailboxAddress)toList[j];
                                        if (address != null)
                                        {
                                            // For To recipients only the display name is filtered;
                                            // the address is passed on as parsed.
                                            eItem.Recipients.Add(address.EmailAddress, updatemastereml(address.DisplayName), MapiRecipientType.MAPI_TO);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        catch (Exception) { }
                    }
                    // A later entity with a subject replaces an earlier one, so the last non-null
                    // subject is kept.
                    if (entities[i].Subject != null)
                    {
                        eItem.Subject = entities[i].Subject;
                    }
                }
                // Both times come from the main entity only. They are set only when the entity
                // array was non-null.
                eItem.DeliveryTime = mailDocument.MainEntity.Date;
                eItem.ClientSubmitTime = mailDocument.MainEntity.Date;
            }
        }

        /// <summary>
        /// Decodes the whole array with StreamReader's default: UTF-8, with byte-order-mark
        /// detection. A null array throws, so callers check Data before calling.
        /// </summary>
        static string ReadFully(byte[] input)
        {
            using (MemoryStream ms = new MemoryStream(input))
            {
                using (StreamReader sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }


        /// <summary>
        /// Converts one MIME file to a MapiMessage and appends it to the PST folder in mainFolder.
        /// Nothing happens when that folder is null. Parse errors from Mime.Parse are not caught
        /// here.
        /// </summary>
        void AddMimeFileToPstFolder(string mf)
        {
            if (mainFolder != null)
            {
                Mime mailDocument = Mime.Parse(mf);
                MimeEntity[] eml = mailDocument.MimeEntities;
                MapiMessage eItem = new MapiMessage();
                // With a null entity array the message stays empty, but it is still added to the
                // folder below.
                if (eml != null)
                {
                    try
                    {
                        // The header copy and the read flag share one try. If the copy throws, the
                        // flag is not set.
                        CopyMimeHeadersToMapi(mailDocument, eItem);
                        
                        eItem.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch { }
                    // Attachments.Length is read outside any try, so an exception here leaves the
                    // method before the message is added.
                    int attachmentCount = mailDocument.Attachments.Length;
                    for (int i = 0; i < attachmentCount; i++)
                    {
                        // Only parts with a file name become attachments. Raw Data is tried first
                        // and DataEncoded after a failure; if both fail, that attachment is
                        // dropped.
                        if (mailDocument.Attachments[i].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                eItem.Attachments.Add(mailDocument.Attachments[i].ContentDisposition_FileName, mailDocument.Attachments[i].Data);
                            }
                            catch
                            {
                                try
                                {
                                    eItem.Attachments.Add(mailDocument.Attachments[i].ContentDisposition_FileName, mailDocument.Attachments[i].DataEncoded);
                                }
                                catch { }
                            }
                        }
                    }
                    try
                    {
                        // HTML body text wins. Otherwise BodyText is stored as plain text when it
                        // contains a fixed marker and as RTF when it does not. With neither, the
                        // decoded Data of the entities is used.
                        if (mailDocument.BodyHtml != null)
                        {
                            eItem.SetBodyContent(mailDocument.BodyHtml, Aspose.Email.Outlook.BodyContentType.Html);
                        }
                        else if (mailDocument.BodyText != null)
                        {
                            if (mailDocument.BodyText.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222830)))
                            {
                                eItem.SetBodyContent(mailDocument.BodyText, Aspose.Email.Outlook.BodyContentType.PlainText);
                            }
                            else
                            {
                                eItem.SetBodyContent(mailDocument.BodyText, Aspose.Email.Outlook.BodyContentType.Rtf);
                            }
                        }
                        else
                        {
                            // MimeEntities is read again here. A count of zero leaves the message
                            // without a body.
                            int entityCount = mailDocument.MimeEntities.Length;
                            if (entityCount > 0)
                            {
                                // Each entity with Data calls SetBodyContent, so the last one
                                // overwrites the earlier ones. With three such entities, the third
                                // becomes the body.
                                for (int i = 0; i < entityCount; i++)
                                {
                                    MimeEntity data1 = mailDocument.MimeEntities[i];
                                    if (data1.Data != null)
                                    {
                                        eItem.SetBodyContent(ReadFully(data1.Data), Aspose.Email.Outlook.BodyContentType.PlainText);
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // The message is added even after a failed header copy, attachment or body, so
                // partial messages still reach the PST folder.
                mainFolder.AddMessage(eItem);
            }
        }

        /// <summary>
        /// Same conversion as AddMimeFileToPstFolder, but written to the file path in outputPath. The
        /// third argument picks the default MSG save or the EMLX save. Any unmatched value falls back to
        /// the default save. Every failure is swallowed, and then no file is written.
        /// </summary>
        void SaveMimeFileAsMessage(string mf, string outputPath, string saveFormat)
        {
            try
            {
                Mime mailDocument = Mime.Parse(mf);
                MimeEntity[] eml = mailDocument.MimeEntities;
                MapiMessage msg = new MapiMessage();
                if (eml != null)
                {
                    try
                    {
                        // These header, attachment and body steps repeat AddMimeFileToPstFolder's
                        // step for step. An edit to one does not reach the other.
                        CopyMimeHeadersToMapi(mailDocument, msg);
                        msg.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch { }
                    int attachmentCount = mailDocument.Attachments.Length;
                    for (int i = 0; i < attachmentCount; i++)
                    {
                        if (mailDocument.Attachments[i].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                msg.Attachments.Add(mailDocument.Attachments[i].ContentDisposition_FileName, mailDocument.Attachments[i].Data);
                            }
                            catch
                            {
                                try
                                {
                                    msg.Attachments.Add(mailDocument.Attachments[i].ContentDisposition_FileName, mailDocument.Attachments[i].DataEncoded);
                                }
                                catch { }
                            }
                        }
                    }
                    try
                    {
                        if (mailDocument.BodyHtml != null)
                        {
                            msg.SetBodyContent(mailDocument.BodyHtml, Aspose.Email.Outlook.BodyContentType.Html);
                        }
                        else if (mailDocument.BodyText != null)
                        {
                            if (mailDocument.BodyText.Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222830)))
                            {
                                msg.SetBodyContent(mailDocument.BodyText, Aspose.Email.Outlook.BodyContentType.PlainText);
                            }
                            else
                            {
                                msg.SetBodyContent(mailDocument.BodyText, Aspose.Email.Outlook.BodyContentType.Rtf);
                            }
                        }
                        else
                        {
                            int entityCount = mailDocument.MimeEntities.Length;
                            if (entityCount > 0)
                            {
                                for (int i = 0; i < entityCount; i++)
                                {
                                    MimeEntity mimeEntity = mailDocument.MimeEntities[i];
                                    if (mimeEntity.Data != null)
                                    {
                                        msg.SetBodyContent(ReadFully(mimeEntity.Data), Aspose.Email.Outlook.BodyContentType.PlainText);
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                // The first fixed value and the fallback both call the plain Save, so only the
                // second value changes the output format.
                if (saveFormat == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206992))
                {
                    msg.Save(outputPath);
                }
                else if (saveFormat == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222846))
                {
                    // outputPath is used exactly as given; no extension is added or checked here.
                    msg.Save(outputPath, Aspose.Email.Mail.SaveOptions.CreateSaveOptions(Aspose.Email.Mail.MailMessageSaveType.EmlxFormat));
                }
                else
                {
                    msg.Save(outputPath);
                }
            }
            catch { }
        }
        /// <summary>
        /// Names over 100 characters are cut to their first 25 before any stripping. A
        /// 150-character name keeps 25 characters, and a name of exactly 100 keeps all of them.
        /// </summary>
        static String removeUnnecessaryCharactersFromFilename(string originalfilename)
        {
            if (originalfilename.Length > 100)
            {
                originalfilename = originalfilename.Substring(0, 25);
            }
            string fname = originalfilename;
            // Each Replace removes every occurrence of one fixed substring, in the order listed.
            // The result can be empty if nothing else remains, and a null input throws on Length
            // above.
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206370), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222858), "");            
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217976), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206124), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222864), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222870), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(207638), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219590), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(219606), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2350), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(217074), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213878), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222876), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222882), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222888), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206118), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222894), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222900), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222906), "");         
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2030), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(222912), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206364), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206358), "");
            fname = fname.Replace(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206364), "");
            return fname;
        }
        /// <summary>
        /// Creates each directory level of a backslash-separated path, from the first segment down.
        /// IO exceptions are not caught here and reach the caller.
        /// </summary>
        private void CreateDirectoryPath(string folderpath)
        {
            // A doubled or trailing backslash yields an empty segment. That segment only appends
            // another separator string to the prefix.
            string[] segments = folderpath.Split('\\');
            string check = "";
            for (int i = 0; i < segments.Length; i++)
            {
                // The prefix grows by the next segment plus a fixed separator string, and each
                // prefix is created when missing. A path with three segments checks three
                // prefixes.
                check = check + segments[i] + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205692);
                if (!Directory.Exists(check))
                    Directory.CreateDirectory(check);

            }

        }

    }
}
