// Stand-in for Mime (a whole MIME message) of LumiSoft.Net's MIME library (namespace
// LumiSoft.Net.Mime). Writing, parsing and HTML-to-text conversion are left to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit.Text;
using Kit = MimeKit;

namespace LumiSoft.Net.Mime
{
    /// <summary>A MIME message: its main entity and, below it, the child entities.</summary>
    public class Mime
    {
        public MimeEntity MainEntity { get; } = new MimeEntity();

        /// <summary>The main entity followed by all its descendants, depth first.</summary>
        public MimeEntity[] MimeEntities
        {
            get
            {
                var list = new List<MimeEntity>();
                Collect(MainEntity, list);
                return list.ToArray();
            }
        }

        /// <summary>The entities whose Content-Disposition is attachment.</summary>
        public MimeEntity[] Attachments
        {
            get { return MimeEntities.Where(e => e.ContentDisposition == ContentDisposition_enum.Attachment).ToArray(); }
        }

        /// <summary>The text of the first text/plain entity that is not an attachment, or null.</summary>
        public string BodyText => FindText(MediaType_enum.Text_plain);

        /// <summary>The text of the first text/html entity that is not an attachment, or null.</summary>
        public string BodyHtml => FindText(MediaType_enum.Text_html);

        /// <summary>Reads a MIME message from a file.</summary>
        public static Mime Parse(string fileName)
        {
            Kit.MimeMessage message = Kit.MimeMessage.Load(fileName);
            var mime = new Mime();
            MimeEntity main = mime.MainEntity;
            main.From = AddressList.FromMimeKit(message.From);
            main.To = AddressList.FromMimeKit(message.To);
            main.Cc = AddressList.FromMimeKit(message.Cc);
            main.Bcc = AddressList.FromMimeKit(message.Bcc);
            main.Subject = message.Subject;
            main.Date = message.Date == DateTimeOffset.MinValue ? DateTime.MinValue : message.Date.LocalDateTime;
            if (message.Body != null)
            {
                main.ReadFrom(message.Body);
            }
            return mime;
        }

        /// <summary>Writes the message as MIME text (CRLF line ends) to a file.</summary>
        public void ToFile(string fileName)
        {
            var message = new Kit.MimeMessage((IEnumerable<Kit.Header>)new Kit.Header[0]);
            MainEntity.From?.CopyTo(message.From);
            MainEntity.To?.CopyTo(message.To);
            MainEntity.Cc?.CopyTo(message.Cc);
            MainEntity.Bcc?.CopyTo(message.Bcc);
            if (MainEntity.Subject != null)
            {
                message.Subject = MainEntity.Subject;
            }
            if (MainEntity.Date != DateTime.MinValue)
            {
                message.Date = new DateTimeOffset(MainEntity.Date);
            }
            message.Body = MainEntity.ToMimeKit();
            Kit.FormatOptions options = Kit.FormatOptions.Default.Clone();
            options.NewLineFormat = Kit.NewLineFormat.Dos;
            using (FileStream stream = File.Create(fileName))
            {
                message.WriteTo(options, stream);
            }
        }

        /// <summary>
        /// The text of an HTML document, read with MimeKit's HTML tokenizer: character references
        /// are decoded, white space is collapsed, a line ends at br and at the end of a paragraph,
        /// div, heading, list item or table row, and the head, scripts and styles are left out.
        /// </summary>
        public static string ConvertHtmlToText(string html)
        {
            var text = new StringBuilder();
            var tokenizer = new HtmlTokenizer(new StringReader(html)) { DecodeCharacterReferences = true };
            bool hidden = false;
            while (tokenizer.ReadNextToken(out HtmlToken token))
            {
                if (token is HtmlTagToken tag)
                {
                    switch (tag.Id)
                    {
                        case HtmlTagId.Head:
                        case HtmlTagId.Script:
                        case HtmlTagId.Style:
                            hidden = !tag.IsEndTag;
                            break;
                        case HtmlTagId.Br:
                            text.Append('\n');
                            break;
                        case HtmlTagId.P:
                        case HtmlTagId.Div:
                        case HtmlTagId.H1:
                        case HtmlTagId.H2:
                        case HtmlTagId.H3:
                        case HtmlTagId.H4:
                        case HtmlTagId.H5:
                        case HtmlTagId.H6:
                        case HtmlTagId.LI:
                        case HtmlTagId.TR:
                            if (tag.IsEndTag)
                            {
                                text.Append('\n');
                            }
                            break;
                    }
                }
                else if (token.Kind == HtmlTokenKind.Data && !hidden)
                {
                    text.Append(Regex.Replace(((HtmlDataToken)token).Data, @"\s+", " "));
                }
            }
            string[] lines = text.ToString().Split('\n').Select(line => line.Trim()).ToArray();
            return string.Join(Environment.NewLine, lines).Trim();
        }

        private static void Collect(MimeEntity entity, List<MimeEntity> list)
        {
            list.Add(entity);
            foreach (MimeEntity child in entity.ChildEntities.Items)
            {
                Collect(child, list);
            }
        }

        private string FindText(MediaType_enum type)
        {
            MimeEntity entity = MimeEntities.FirstOrDefault(e => e.ContentType == type
                && e.ContentDisposition != ContentDisposition_enum.Attachment && e.Data != null);
            return entity?.DataText;
        }
    }
}
