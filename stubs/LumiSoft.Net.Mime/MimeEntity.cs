// Stand-in for MimeEntity (one part of a MIME message, with its child parts) of LumiSoft.Net's MIME library
// (namespace LumiSoft.Net.Mime). Encoding and decoding are left to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Kit = MimeKit;

namespace LumiSoft.Net.Mime
{
    /// <summary>The child parts of a multipart entity.</summary>
    public class MimeEntityCollection
    {
        internal readonly List<MimeEntity> Items = new List<MimeEntity>();

        /// <summary>Adds a new, empty child part and returns it.</summary>
        public MimeEntity Add()
        {
            var entity = new MimeEntity();
            Items.Add(entity);
            return entity;
        }
    }

    /// <summary>
    /// One part of a MIME message. The address, subject and date fields are the message's
    /// header fields: they are written and read on the main entity only.
    /// </summary>
    public class MimeEntity
    {
        private string charset;
        private byte[] encodedData;

        public AddressList From { get; set; }

        public AddressList To { get; set; }

        public AddressList Cc { get; set; }

        public AddressList Bcc { get; set; }

        public string Subject { get; set; }

        /// <summary>The Date header; DateTime.MinValue when there is none.</summary>
        public DateTime Date { get; set; }

        public MediaType_enum ContentType { get; set; }

        public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }

        public ContentDisposition_enum ContentDisposition { get; set; }

        public string ContentDisposition_FileName { get; set; }

        public MimeEntityCollection ChildEntities { get; } = new MimeEntityCollection();

        /// <summary>The decoded body; null for a multipart entity.</summary>
        public byte[] Data { get; private set; }

        /// <summary>The body as it stands in the MIME text, that is, transfer-encoded.</summary>
        public byte[] DataEncoded
        {
            get
            {
                if (encodedData != null || Data == null)
                {
                    return encodedData;
                }
                using (var stream = new MemoryStream())
                {
                    ToMimeKit().WriteTo(stream, true);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>The body as text. Text set here is stored as UTF-8.</summary>
        public string DataText
        {
            get { return Data == null ? null : TextEncoding().GetString(Data); }
            set
            {
                Data = Encoding.UTF8.GetBytes(value);
                charset = "utf-8";
                encodedData = null;
            }
        }

        public void DataFromFile(string fileName)
        {
            Data = File.ReadAllBytes(fileName);
            charset = null;
            encodedData = null;
        }

        private Encoding TextEncoding()
        {
            try
            {
                return charset == null ? Encoding.UTF8 : Encoding.GetEncoding(charset);
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>Builds the MimeKit entity (with its children) that holds this part's content.</summary>
        internal Kit.MimeEntity ToMimeKit()
        {
            if (ContentType == MediaType_enum.Multipart_mixed)
            {
                var multipart = new Kit.Multipart("mixed");
                foreach (MimeEntity child in ChildEntities.Items)
                {
                    multipart.Add(child.ToMimeKit());
                }
                return multipart;
            }

            Kit.MimePart part;
            switch (ContentType)
            {
                case MediaType_enum.Text_html:
                    part = new Kit.MimePart("text", "html");
                    break;
                case MediaType_enum.Application_octet_stream:
                    part = new Kit.MimePart("application", "octet-stream");
                    break;
                default:
                    part = new Kit.MimePart("text", "plain");
                    break;
            }
            if (charset != null)
            {
                part.ContentType.Charset = charset;
            }
            part.ContentTransferEncoding = ContentTransferEncoding == ContentTransferEncoding_enum.Base64
                ? Kit.ContentEncoding.Base64
                : Kit.ContentEncoding.QuotedPrintable;
            part.ContentDisposition = new Kit.ContentDisposition(ContentDisposition == ContentDisposition_enum.Attachment
                ? Kit.ContentDisposition.Attachment
                : Kit.ContentDisposition.Inline);
            if (ContentDisposition_FileName != null)
            {
                part.ContentDisposition.FileName = ContentDisposition_FileName;
            }
            part.Content = new Kit.MimeContent(new MemoryStream(Data ?? new byte[0]));
            return part;
        }

        /// <summary>
        /// Fills this entity from a parsed MimeKit entity. A media type this library has no name
        /// for is read as its nearest one: other text as plain text, other multiparts as mixed,
        /// anything else as application/octet-stream.
        /// </summary>
        internal void ReadFrom(Kit.MimeEntity source)
        {
            if (source is Kit.Multipart multipart)
            {
                ContentType = MediaType_enum.Multipart_mixed;
                foreach (Kit.MimeEntity child in multipart)
                {
                    ChildEntities.Add().ReadFrom(child);
                }
                return;
            }

            if (source.ContentType.IsMimeType("text", "html"))
            {
                ContentType = MediaType_enum.Text_html;
            }
            else if (source.ContentType.IsMimeType("text", "*"))
            {
                ContentType = MediaType_enum.Text_plain;
            }
            else
            {
                ContentType = MediaType_enum.Application_octet_stream;
            }
            ContentDisposition = source.IsAttachment ? ContentDisposition_enum.Attachment : ContentDisposition_enum.Inline;
            ContentDisposition_FileName = source.ContentDisposition?.FileName;

            using (var decoded = new MemoryStream())
            using (var encoded = new MemoryStream())
            {
                if (source is Kit.MimePart part)
                {
                    if (part.ContentTransferEncoding == Kit.ContentEncoding.Base64)
                    {
                        ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                    }
                    charset = part.ContentType.Charset;
                    if (part.Content != null)
                    {
                        part.Content.DecodeTo(decoded);
                        part.Content.WriteTo(encoded);
                    }
                }
                else if (source is Kit.MessagePart message && message.Message != null)
                {
                    message.Message.WriteTo(decoded);
                    message.Message.WriteTo(encoded);
                }
                Data = decoded.ToArray();
                encodedData = encoded.ToArray();
            }
        }
    }
}
