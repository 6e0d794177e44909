// Stand-in for the recipient list of a MapiMessage of the paid library Aspose.Email. The program
// names the namespace Aspose.Email.Clients.Exchange.WebService in a using line only; this list of
// addressees is the one type it uses that is put there.
using System.Collections.Generic;
using Aspose.Email.Outlook;

namespace Aspose.Email.Clients.Exchange.WebService
{
    public class MapiRecipientCollection
    {
        private readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        /// <summary>Adds a recipient; the record lists them in the order they were added.</summary>
        public void Add(string emailAddress, string displayName, MapiRecipientType recipientType)
        {
            string kind = recipientType == MapiRecipientType.MAPI_CC ? "Cc"
                : recipientType == MapiRecipientType.MAPI_BCC ? "Bcc"
                : "To";
            items.Add(new KeyValuePair<string, string>(kind, displayName + " <" + emailAddress + ">"));
        }

        /// <summary>One line per recipient: "To: Name <address>" (or Cc, Bcc).</summary>
        internal void AddLines(List<string> lines)
        {
            foreach (KeyValuePair<string, string> item in items)
            {
                MapiItem.AddField(lines, item.Key, item.Value);
            }
        }
    }
}
