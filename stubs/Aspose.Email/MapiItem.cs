// Stand-in for the common base of the Outlook items (message, contact, appointment, task, note) of
// the paid library Aspose.Email. An item does not become MSG or PST data: it describes itself as
// a plain-text record, which PersonalStorage and the items' Save methods write out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Aspose.Email
{
    /// <summary>An Outlook item that can be saved to a file or added to a folder of a PersonalStorage.</summary>
    public abstract class MapiItem
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// The item as record lines: the first line names the kind of item, each field follows on
        /// its own line indented by two spaces, and multi-line text is indented by four, after "| ".
        /// Empty fields are left out.
        /// </summary>
        internal List<string> ToLines()
        {
            var lines = new List<string>();
            AddLines(lines);
            return lines;
        }

        internal abstract void AddLines(List<string> lines);

        /// <summary>Writes the item's record to a file, headed by the format that was asked for.</summary>
        internal void SaveAs(string fileName, string format)
        {
            var lines = new List<string> { "Saved as " + format + " (plain-text stand-in for Aspose.Email; not a real " + format + " file)" };
            AddLines(lines);
            File.WriteAllLines(fileName, lines);
        }

        internal static void AddField(List<string> lines, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                lines.Add("  " + name + ": " + value.Replace("\r", " ").Replace("\n", " "));
            }
        }

        internal static void AddField(List<string> lines, string name, DateTime value)
        {
            if (value != DateTime.MinValue)
            {
                lines.Add("  " + name + ": " + value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            }
        }

        internal static void AddText(List<string> lines, string name, string text)
        {
            if (text == null)
            {
                return;
            }
            lines.Add("  " + name + ":");
            foreach (string line in text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
            {
                lines.Add("    | " + line);
            }
        }
    }
}
