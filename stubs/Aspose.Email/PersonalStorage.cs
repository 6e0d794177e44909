// Stand-in for PersonalStorage, FileFormatVersion and StandardIpmFolder (an Outlook .pst file) of
// the paid library Aspose.Email. It writes no PST data: the file at the given path is plain text
// that lists the folders (nested by indentation) and each item's record, for example:
//
//   Personal storage (plain-text stand-in for an Outlook .pst file)
//   Version: Unicode
//   Store: Mailbox
//   Root
//     Folder: Inbox
//       Class: IPF.Note
//       Standard: Inbox
//       Message
//         SenderName: Ann
//         To: Bob <bob@example.com>
//         Subject: Hello
//         Flags: MSGFLAG_READ
//         Body (Html):
//           | <p>Hi</p>
//         Attachment: a.txt (12 bytes)
//       Folder: Sub
//
// Create writes the (empty) file at once, Dispose writes it again with everything added, and
// FromFile reads such a file back.
using System;
using System.Collections.Generic;
using System.IO;
using Aspose.Email.Storage.Pst;

namespace Aspose.Email.Outlook.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox,
        Outbox,
        SentItems,
        Appointments,
        Contacts,
        Journal,
        Tasks,
        Notes
    }

    public class PersonalStorage : IDisposable
    {
        private const string Title = "Personal storage (plain-text stand-in for an Outlook .pst file)";

        private readonly string path;
        private readonly FileFormatVersion version;
        private readonly bool writable;

        private PersonalStorage(string path, FileFormatVersion version, bool writable)
        {
            this.path = path;
            this.version = version;
            this.writable = writable;
        }

        public MessageStore Store { get; } = new MessageStore();

        public FolderInfo RootFolder { get; } = new FolderInfo(null, "");

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var storage = new PersonalStorage(path, version, true);
            storage.Write();
            return storage;
        }

        /// <summary>Opens a file this stand-in wrote; any other file is an InvalidDataException.</summary>
        public static PersonalStorage FromFile(string path, bool writable)
        {
            string[] lines = File.ReadAllLines(path);
            if (lines.Length < 4 || lines[0] != Title || !lines[1].StartsWith("Version: ")
                || !lines[2].StartsWith("Store: ") || lines[3] != "Root")
            {
                throw new InvalidDataException("Not a personal storage file: " + path);
            }
            var version = (FileFormatVersion)Enum.Parse(typeof(FileFormatVersion), lines[1].Substring(9));
            var storage = new PersonalStorage(path, version, writable);
            storage.Store.ChangeDisplayName(lines[2].Substring(7));
            int index = 4;
            ReadFolder(lines, ref index, storage.RootFolder, "  ");
            if (index < lines.Length)
            {
                throw new InvalidDataException("Unexpected line " + (index + 1) + " in " + path);
            }
            return storage;
        }

        /// <summary>Adds a standard folder below the root, with the class that goes with it.</summary>
        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folderType)
        {
            string containerClass;
            switch (folderType)
            {
                case StandardIpmFolder.Appointments:
                    containerClass = "IPF.Appointment";
                    break;
                case StandardIpmFolder.Contacts:
                    containerClass = "IPF.Contact";
                    break;
                case StandardIpmFolder.Journal:
                    containerClass = "IPF.Journal";
                    break;
                case StandardIpmFolder.Tasks:
                    containerClass = "IPF.Task";
                    break;
                case StandardIpmFolder.Notes:
                    containerClass = "IPF.StickyNote";
                    break;
                default:
                    containerClass = "IPF.Note";
                    break;
            }
            FolderInfo folder = RootFolder.AddSubFolder(name, containerClass);
            folder.Standard = folderType.ToString();
            return folder;
        }

        /// <summary>Writes the file (unless it was opened read-only).</summary>
        public void Dispose()
        {
            if (writable)
            {
                Write();
            }
        }

        private void Write()
        {
            var lines = new List<string>
            {
                Title,
                "Version: " + version,
                "Store: " + Store.DisplayName,
                "Root"
            };
            WriteFolder(lines, RootFolder, "  ");
            File.WriteAllLines(path, lines);
        }

        private static void WriteFolder(List<string> lines, FolderInfo folder, string indent)
        {
            if (folder.ContainerClass != null)
            {
                lines.Add(indent + "Class: " + folder.ContainerClass);
            }
            if (folder.Standard != null)
            {
                lines.Add(indent + "Standard: " + folder.Standard);
            }
            foreach (List<string> item in folder.Items)
            {
                foreach (string line in item)
                {
                    lines.Add(indent + line);
                }
            }
            foreach (FolderInfo subfolder in folder.Folders)
            {
                lines.Add(indent + "Folder: " + subfolder.DisplayName.Replace("\r", " ").Replace("\n", " "));
                WriteFolder(lines, subfolder, indent + "  ");
            }
        }

        /// <summary>Reads the lines that belong to a folder: those indented by at least indent.</summary>
        private static void ReadFolder(string[] lines, ref int index, FolderInfo folder, string indent)
        {
            while (index < lines.Length && lines[index].StartsWith(indent))
            {
                string line = lines[index].Substring(indent.Length);
                index++;
                if (line.StartsWith("Class: "))
                {
                    folder.ContainerClass = line.Substring(7);
                }
                else if (line.StartsWith("Standard: "))
                {
                    folder.Standard = line.Substring(10);
                }
                else if (line.StartsWith("Folder: "))
                {
                    var subfolder = new FolderInfo(folder, line.Substring(8));
                    ReadFolder(lines, ref index, subfolder, indent + "  ");
                    folder.Folders.Add(subfolder);
                }
                else
                {
                    var item = new List<string> { line };
                    while (index < lines.Length && lines[index].StartsWith(indent + " "))
                    {
                        item.Add(lines[index].Substring(indent.Length));
                        index++;
                    }
                    folder.Items.Add(item);
                }
            }
        }
    }
}
