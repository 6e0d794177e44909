using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ExchangeMailBoxRecovery.Tests
{
    /// <summary>Writes a database file in the ESENT stand-in's format.</summary>
    internal class Db
    {
        private readonly XElement root;
        private XElement table;

        public Db(int pageSize = 8192)
        {
            root = new XElement("database", new XAttribute("pageSize", pageSize));
        }

        /// <summary>A table; each column is "name" (Unicode text) or "name:Type".</summary>
        public Db Table(string name, params string[] columns)
        {
            table = new XElement("table", new XAttribute("name", name));
            foreach (string column in columns)
            {
                string[] parts = column.Split(':');
                XElement element = new XElement("column", new XAttribute("name", parts[0]), new XAttribute("type", parts.Length > 1 ? parts[1] : "Text"));
                if (parts.Length == 1)
                {
                    element.Add(new XAttribute("cp", 1200));
                }
                table.Add(element);
            }
            root.Add(table);
            return this;
        }

        public Db Index(string name, string key)
        {
            table.Add(new XElement("index", new XAttribute("name", name), new XAttribute("key", key)));
            return this;
        }

        /// <summary>A row with a value per column, in column order; null leaves a column empty.</summary>
        public Db Row(params string[] values)
        {
            List<string> names = table.Elements("column").Select(c => (string)c.Attribute("name")).ToList();
            XElement row = new XElement("row");
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != null)
                {
                    row.Add(new XElement("v", new XAttribute("c", names[i]), values[i]));
                }
            }
            table.Add(row);
            return this;
        }

        public string Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            root.Save(path);
            return path;
        }

        public static string TempPath(string name) => Path.Combine(Path.GetTempPath(), "embr-tests", name);

        /// <summary>
        /// The 2003/2007 layout: two mailboxes, each with a root folder (empty name) and folders
        /// nested two deep. The folder table's columns are the names the code filters it by.
        /// </summary>
        public static Db Layout2003()
        {
            return new Db(4096)
                .Table("206454", "MailBoxID", "MailBoxName")
                .Row("0000000100000001", "Alice")
                .Row("0000000200000001", "Bob")
                .Table("206472", "Inbox", "Calendar", "Drafts", "Personal_Folders", "Public_Folders", "Sent_Items", "Deleted_Items")
                .Row("1", "213036", "0000000100000001", "0000000000000000", "0", "", "")
                .Row("1", "1", "0000000100000002", "0000000100000001", "0", "Inbox", "IPF.Note")
                .Row("1", "2", "0000000100000003", "0000000100000002", "0", "Projects", "IPF.Note")
                .Row("1", "1", "0000000100000004", "0000000100000001", "0", "Calendar", "IPF.Appointment")
                .Row("1", "213036", "0000000200000001", "0000000000000000", "0", "", "")
                .Row("1", "1", "0000000200000002", "0000000200000001", "0", "Sent Items", "IPF.Note")
                .Row("1", "2", "0000000200000003", "0000000200000002", "0", "Archive", "IPF.Note");
        }
    }
}
