// Stand-in for FolderInfo (a folder of a PersonalStorage) of the paid library Aspose.Email. It keeps
// its subfolders and, for each item added, the item's plain-text record as it was when added.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Email.Outlook.Pst
{
    public class FolderInfo
    {
        private readonly FolderInfo parent;

        internal FolderInfo(FolderInfo parent, string displayName)
        {
            this.parent = parent;
            DisplayName = displayName;
        }

        public string DisplayName { get; }

        /// <summary>The folder class (IPF.Note, IPF.Contact, ...), or null when none was given.</summary>
        internal string ContainerClass { get; set; }

        /// <summary>The standard folder it was created as, or null.</summary>
        internal string Standard { get; set; }

        internal List<FolderInfo> Folders { get; } = new List<FolderInfo>();

        internal List<List<string>> Items { get; } = new List<List<string>>();

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return Folders.ToArray();
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, null);
        }

        /// <summary>Adds a subfolder of the given class; a sibling of the same name is an error.</summary>
        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            if (Folders.Any(f => f.DisplayName == name))
            {
                throw new InvalidOperationException("The folder '" + name + "' already exists.");
            }
            var folder = new FolderInfo(this, name) { ContainerClass = containerClass };
            Folders.Add(folder);
            return folder;
        }

        /// <summary>The path from the root: "\" for the root, "\Inbox\Sub" below it.</summary>
        public string RetrieveFullPath()
        {
            if (parent == null)
            {
                return "\\";
            }
            return (parent.parent == null ? "" : parent.RetrieveFullPath()) + "\\" + DisplayName;
        }

        public void AddMessage(MapiMessage message)
        {
            Items.Add(message.ToLines());
        }

        /// <summary>Adds a contact, appointment, task or note (or a message).</summary>
        public void AddMapiMessageItem(MapiItem item)
        {
            Items.Add(item.ToLines());
        }
    }
}
