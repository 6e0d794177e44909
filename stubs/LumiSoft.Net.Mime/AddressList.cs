// Stand-in for the address types (AddressList, MailboxAddress) of LumiSoft.Net's MIME library
// (namespace LumiSoft.Net.Mime). Converting to and from header text is left to MimeKit.
using System.Collections.Generic;
using Kit = MimeKit;

namespace LumiSoft.Net.Mime
{
    /// <summary>One mailbox: a display name and an e-mail address.</summary>
    public class MailboxAddress
    {
        public MailboxAddress(string displayName, string emailAddress)
        {
            DisplayName = displayName;
            EmailAddress = emailAddress;
        }

        public string DisplayName { get; }

        public string EmailAddress { get; }
    }

    /// <summary>The mailboxes of one address header (From, To, Cc or Bcc).</summary>
    public class AddressList
    {
        private readonly List<MailboxAddress> items = new List<MailboxAddress>();

        public int Count => items.Count;

        public MailboxAddress this[int index] => items[index];

        public void Add(MailboxAddress address)
        {
            items.Add(address);
        }

        /// <summary>
        /// Adds the mailboxes to a MimeKit list. An address that is not a valid addr-spec (for
        /// example a bare name) is written as a quoted local part, so it still survives a round trip.
        /// </summary>
        internal void CopyTo(Kit.InternetAddressList target)
        {
            foreach (MailboxAddress item in items)
            {
                Kit.MailboxAddress mailbox;
                try
                {
                    mailbox = new Kit.MailboxAddress(item.DisplayName, item.EmailAddress);
                }
                catch (Kit.ParseException)
                {
                    mailbox = new Kit.MailboxAddress(item.DisplayName, Kit.Utils.MimeUtils.Quote(item.EmailAddress));
                }
                target.Add(mailbox);
            }
        }

        /// <summary>Reads a parsed header's mailboxes; an empty header gives null.</summary>
        internal static AddressList FromMimeKit(Kit.InternetAddressList source)
        {
            if (source.Count == 0)
            {
                return null;
            }
            var list = new AddressList();
            foreach (Kit.MailboxAddress mailbox in source.Mailboxes)
            {
                string address = mailbox.Address;
                if (address.Length > 1 && address[0] == '"' && address[address.Length - 1] == '"')
                {
                    address = Kit.Utils.MimeUtils.Unquote(address);
                }
                list.Add(new MailboxAddress(mailbox.Name ?? "", address));
            }
            return list;
        }
    }
}
