// Stand-in for the attachment list of a MapiMessage (Aspose.Email.Mapi) of the paid library
// Aspose.Email. It keeps each attachment's name and data.
using System;
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public class MapiAttachmentCollection
    {
        private readonly List<KeyValuePair<string, byte[]>> items = new List<KeyValuePair<string, byte[]>>();

        /// <summary>Adds an attachment; data must not be null.</summary>
        public void Add(string name, byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            items.Add(new KeyValuePair<string, byte[]>(name, data));
        }

        /// <summary>One line per attachment: its name and its size.</summary>
        internal void AddLines(List<string> lines)
        {
            foreach (KeyValuePair<string, byte[]> item in items)
            {
                MapiItem.AddField(lines, "Attachment", item.Key + " (" + item.Value.Length + " bytes)");
            }
        }
    }
}
