// Stand-in for MapiContact and ContactSaveFormat (Aspose.Email.Outlook) and the contact's property
// sets (Aspose.Email.Mapi) of the paid library Aspose.Email. Saving writes the contact's
// plain-text record, not MSG or vCard data.
using System.Collections.Generic;
using System.Reflection;
using Aspose.Email.Mapi;

namespace Aspose.Email.Outlook
{
    public enum ContactSaveFormat
    {
        Msg,
        VCard
    }

    /// <summary>A contact.</summary>
    public class MapiContact : MapiItem
    {
        public ContactNameInfo NameInfo { get; } = new ContactNameInfo();

        public ContactProfessionalInfo ProfessionalInfo { get; } = new ContactProfessionalInfo();

        public ContactTelephones Telephones { get; } = new ContactTelephones();

        public ContactElectronicAddresses ElectronicAddresses { get; } = new ContactElectronicAddresses();

        public ContactPhysicalAddresses PhysicalAddresses { get; } = new ContactPhysicalAddresses();

        public ContactPersonalInfo PersonalInfo { get; } = new ContactPersonalInfo();

        public void Save(string fileName, ContactSaveFormat format)
        {
            SaveAs(fileName, format.ToString());
        }

        /// <summary>
        /// AddLines builds a plain-text record of the contact, a member Aspose's MapiContact lacks;
        /// Aspose saves contacts as MSG or vCard.
        /// </summary>
        internal override void AddLines(List<string> lines)
        {
            lines.Add("Contact");
            AddField(lines, "Subject", Subject);
            AddParts(lines, "NameInfo.", NameInfo);
            AddParts(lines, "ProfessionalInfo.", ProfessionalInfo);
            AddParts(lines, "Telephones.", Telephones);
            AddParts(lines, "ElectronicAddresses.", ElectronicAddresses);
            AddParts(lines, "PhysicalAddresses.", PhysicalAddresses);
            AddParts(lines, "PersonalInfo.", PersonalInfo);
            AddText(lines, "Body", Body);
        }

        /// <summary>One line per filled text field of a property set, e.g. "NameInfo.GivenName: Ann".</summary>
        private static void AddParts(List<string> lines, string prefix, object part)
        {
            foreach (PropertyInfo property in part.GetType().GetProperties())
            {
                object value = property.GetValue(part);
                if (value is string text)
                {
                    AddField(lines, prefix + property.Name, text);
                }
                else if (value != null)
                {
                    AddParts(lines, prefix + property.Name + ".", value);
                }
            }
        }
    }
}

namespace Aspose.Email.Mapi
{
    public class ContactNameInfo
    {
        public string DisplayName { get; set; }

        public string GivenName { get; set; }

        public string MiddleName { get; set; }

        public string Surname { get; set; }

        public string Nickname { get; set; }

        public string Initials { get; set; }
    }

    public class ContactProfessionalInfo
    {
        public string Title { get; set; }

        public string CompanyName { get; set; }

        public string DepartmentName { get; set; }

        public string Profession { get; set; }
    }

    public class ContactTelephones
    {
        public string BusinessTelephoneNumber { get; set; }

        public string Business2TelephoneNumber { get; set; }

        public string HomeTelephoneNumber { get; set; }

        public string Home2TelephoneNumber { get; set; }

        public string MobileTelephoneNumber { get; set; }

        public string OtherTelephoneNumber { get; set; }
    }

    public class ContactElectronicAddresses
    {
        public ContactEmailAddress Email1 { get; set; } = new ContactEmailAddress();

        public ContactEmailAddress Email2 { get; set; } = new ContactEmailAddress();

        public ContactEmailAddress Email3 { get; set; } = new ContactEmailAddress();

        public string PrimaryFax { get; set; }

        public string BusinessFax { get; set; }
    }

    /// <summary>One e-mail address of a contact. A string converts to one with that address.</summary>
    public class ContactEmailAddress
    {
        public string DisplayName { get; set; }

        public string EmailAddress { get; set; }

        public static implicit operator ContactEmailAddress(string emailAddress)
        {
            return new ContactEmailAddress { EmailAddress = emailAddress };
        }
    }

    public class ContactPhysicalAddresses
    {
        public ContactPhysicalAddress WorkAddress { get; } = new ContactPhysicalAddress();

        public ContactPhysicalAddress HomeAddress { get; } = new ContactPhysicalAddress();
    }

    public class ContactPhysicalAddress
    {
        public string Address { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string StateOrProvince { get; set; }

        public string PostalCode { get; set; }

        public string CountryCode { get; set; }
    }

    public class ContactPersonalInfo
    {
        public string PersonalHomePage { get; set; }

        public string BusinessHomePage { get; set; }

        public string Location { get; set; }

        public string Notes { get; set; }
    }
}
