// Stand-in for MapiMessage and its enums (MapiRecipientType, MapiMessageFlags, BodyContentType)
// of the paid library Aspose.Email. Saving writes the message's plain-text record, not MSG data.
using System;
using System.Collections.Generic;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Mail;
using Aspose.Email.Mapi;

namespace Aspose.Email.Outlook
{
    public enum MapiRecipientType
    {
        MAPI_TO,
        MAPI_CC,
        MAPI_BCC
    }

    [Flags]
    public enum MapiMessageFlags
    {
        MSGFLAG_READ = 1
    }

    public enum BodyContentType
    {
        PlainText,
        Html,
        Rtf
    }

    /// <summary>An e-mail message.</summary>
    public class MapiMessage : MapiItem
    {
        private MapiMessageFlags flags;
        private BodyContentType bodyType;

        public string SenderName { get; set; }

        public string SenderEmailAddress { get; set; }

        public string SenderSmtpAddress { get; set; }

        public string SentRepresentingName { get; set; }

        public string SentRepresentingEmailAddress { get; set; }

        public DateTime ClientSubmitTime { get; set; }

        public DateTime DeliveryTime { get; set; }

        public MapiRecipientCollection Recipients { get; } = new MapiRecipientCollection();

        public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();

        public void SetMessageFlags(MapiMessageFlags flags)
        {
            this.flags = flags;
        }

        /// <summary>Sets the body and the format it is given in.</summary>
        public void SetBodyContent(string content, BodyContentType contentType)
        {
            Body = content;
            // Only kept to label the Body line, where Aspose.Email stores HTML or RTF content in
            // the matching body property.
            bodyType = contentType;
        }

        /// <summary>Saves the message (as MSG in the real library).</summary>
        public void Save(string fileName)
        {
            SaveAs(fileName, "Msg");
        }

        public void Save(string fileName, SaveOptions options)
        {
            // Writes the plain-text record headed by the save type's name, where Aspose.Email
            // writes a real file in that format, such as EMLX.
            SaveAs(fileName, options.SaveType.ToString());
        }

        internal override void AddLines(List<string> lines)
        {
            lines.Add("Message");
            AddField(lines, "SenderName", SenderName);
            AddField(lines, "SenderEmailAddress", SenderEmailAddress);
            AddField(lines, "SenderSmtpAddress", SenderSmtpAddress);
            AddField(lines, "SentRepresentingName", SentRepresentingName);
            AddField(lines, "SentRepresentingEmailAddress", SentRepresentingEmailAddress);
            Recipients.AddLines(lines);
            AddField(lines, "Subject", Subject);
            AddField(lines, "ClientSubmitTime", ClientSubmitTime);
            AddField(lines, "DeliveryTime", DeliveryTime);
            AddField(lines, "Flags", flags.ToString());
            AddText(lines, "Body (" + bodyType + ")", Body);
            Attachments.AddLines(lines);
        }
    }
}
