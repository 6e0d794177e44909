using System;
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
        /// A database as the program reads it when the page-size probe finds nothing (layout 2003,
        /// each mailbox's folders in a table of its own): two mailboxes, each with a root folder
        /// (empty name) and folders nested two deep. Folder ids get the mailbox's number (1, 2) as a
        /// prefix when read, so a mailbox id is its root folder's id with that prefix. The folder
        /// tables' columns are the names the code filters them by.
        /// </summary>
        public static Db Layout2003()
        {
            string[] folderColumns = { "Inbox", "Calendar", "Drafts", "Personal_Folders", "Public_Folders", "Sent_Items", "Deleted_Items" };
            return new Db(4096)
                .Table("206454", "MailBoxID", "MailBoxName")
                .Row("1000000000000001", "Alice")
                .Row("2000000000000002", "Bob")
                .Table("MBXPR06A0011_1", folderColumns)
                .Row("1", "213036", "000000000000001", "0000000000000000", "0", "", "")
                .Row("1", "1", "000000000000011", "000000000000001", "0", "Inbox", "IPF.Note")
                .Row("1", "2", "000000000000012", "000000000000011", "0", "Projects", "IPF.Note")
                .Row("1", "1", "000000000000013", "000000000000001", "0", "Calendar", "IPF.Appointment")
                .Table("MBXPR06A0012_2", folderColumns)
                .Row("1", "213036", "000000000000002", "0000000000000000", "0", "", "")
                .Row("1", "1", "000000000000021", "000000000000002", "0", "Sent Items", "IPF.Note")
                .Row("1", "2", "000000000000022", "000000000000021", "0", "Archive", "IPF.Note");
        }

        /// <summary>A FILETIME as the 8 little-endian bytes the message table stores, in hex.</summary>
        public static string FileTime(DateTime utc) => BitConverter.ToString(BitConverter.GetBytes(utc.ToFileTimeUtc())).Replace("-", "");

        /// <summary>
        /// Adds a 2003-layout message table for a folder: its messages are found by the folder id
        /// column (5740) through index 216718, and sender, recipient and subject are header lines
        /// (207458, 207502, 216372, separated by 207450) of the content column behind marker 216880.
        /// </summary>
        public Db Messages(string table, string folderId, params (string from, string to, string subject, DateTime received, string size)[] messages)
        {
            Table(table, "5740:LongBinary", "5760", "5666:LongBinary", "5694:LongBinary", "5720:LongBinary", "5792", "5816", "5832", "5860", "5898", "5940", "5998", "6010")
                .Index("216718", "5740");
            int n = 0;
            foreach (var m in messages)
            {
                string content = "216880207450207458 " + m.from + "207450207502 " + m.to + "207450216372 " + m.subject;
                string date = FileTime(m.received);
                Row(folderId, "202784", date, date, date, "1", "0", "IPM.Note", "seek" + n++, content, "", m.size, "");
            }
            return this;
        }

        /// <summary>Sets the message class column (5832) of the current message table's rows, in order.</summary>
        public Db Classes(params string[] classes)
        {
            foreach (var (row, type) in table.Elements("row").Zip(classes, (r, c) => (r, c)))
            {
                row.Elements("v").Single(v => (string)v.Attribute("c") == "5832").Value = type;
            }
            return this;
        }
    }
}
