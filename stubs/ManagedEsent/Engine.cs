// Stand-in for ManagedEsent (Microsoft.Isam.Esent.Interop), the .NET wrapper of Windows' esent.dll.
// It reads its own database file format: one XML file, <database pageSize="..."> holding <table name>
// elements with <column name type [cp] [id]>, <index name key="ColA,ColB"> and <row><v c="Col">value</v></row>
// (binary values in hex). It CANNOT read a real .edb file.
// This file: the in-process engine (handle table, the loaded file, cursors, key comparison).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Isam.Esent.Interop.Vista;

namespace Microsoft.Isam.Esent.Interop.Implementation
{
    /// <summary>Maps the ids inside the JET_* handle structs to engine objects.</summary>
    internal static class Handles
    {
        private static readonly Dictionary<int, object> Objects = new Dictionary<int, object>();
        private static int lastId;

        internal static int Add(object value)
        {
            lock (Objects)
            {
                lastId++;
                Objects[lastId] = value;
                return lastId;
            }
        }

        internal static void Remove(int id)
        {
            lock (Objects)
            {
                Objects.Remove(id);
            }
        }

        internal static T Get<T>(int id, JET_err error) where T : class
        {
            object value;
            lock (Objects)
            {
                Objects.TryGetValue(id, out value);
            }
            T result = value as T;
            if (result == null)
            {
                throw new EsentErrorException(error, "invalid handle");
            }
            return result;
        }
    }

    internal sealed class InstanceState
    {
        internal readonly Dictionary<string, DbFile> Attached = new Dictionary<string, DbFile>(StringComparer.OrdinalIgnoreCase);
        internal bool Terminated;
    }

    internal sealed class SessionState
    {
        internal InstanceState Instance;
    }

    /// <summary>One loaded database file. Read-only once loaded, so cursors on any thread share it.</summary>
    internal sealed class DbFile
    {
        internal readonly List<DbTable> Tables = new List<DbTable>();

        internal DbTable FindTable(string name)
        {
            DbTable table = Tables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                throw new EsentErrorException(JET_err.ObjectNotFound, "no table " + name);
            }
            return table;
        }

        internal static DbFile Load(string path)
        {
            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (FileNotFoundException)
            {
                throw new EsentErrorException(JET_err.FileNotFound, path);
            }
            catch (DirectoryNotFoundException)
            {
                throw new EsentErrorException(JET_err.FileNotFound, path);
            }
            catch (XmlException e)
            {
                throw new EsentErrorException(JET_err.DatabaseCorrupted, e.Message);
            }
            if (document.Root.Name != "database")
            {
                throw new EsentErrorException(JET_err.DatabaseCorrupted, "the root element is not <database>");
            }
            try
            {
                DbFile file = new DbFile();
                foreach (XElement element in document.Root.Elements("table"))
                {
                    file.Tables.Add(DbTable.Load(element));
                }
                return file;
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is KeyNotFoundException)
            {
                throw new EsentErrorException(JET_err.DatabaseCorrupted, e.Message);
            }
        }
    }

    internal sealed class DbColumn
    {
        private static readonly Encoding Ansi = GetAnsi();

        internal string Name;
        internal JET_COLUMNID Id;
        internal JET_coltyp Coltyp;
        internal JET_CP Cp;
        internal int Position;

        internal Encoding TextEncoding
        {
            get { return Cp == JET_CP.Unicode ? Encoding.Unicode : Ansi; }
        }

        private static Encoding GetAnsi()
        {
            try
            {
                return Encoding.GetEncoding(1252);
            }
            catch (NotSupportedException)
            {
                return Encoding.ASCII;
            }
        }

        /// <summary>Turns the text of a &lt;v&gt; element into the bytes ESENT would store.</summary>
        internal byte[] Encode(string text)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            string trimmed = text.Trim();
            switch (Coltyp)
            {
                case JET_coltyp.Bit:
                    bool bit = trimmed == "1" || (trimmed != "0" && bool.Parse(trimmed));
                    return new[] { bit ? (byte)0xFF : (byte)0 };
                case JET_coltyp.UnsignedByte:
                    return new[] { byte.Parse(trimmed, invariant) };
                case JET_coltyp.Short:
                    return BitConverter.GetBytes(short.Parse(trimmed, invariant));
                case VistaColtyp.UnsignedShort:
                    return BitConverter.GetBytes(ushort.Parse(trimmed, invariant));
                case JET_coltyp.Long:
                    return BitConverter.GetBytes(int.Parse(trimmed, invariant));
                case VistaColtyp.UnsignedLong:
                    return BitConverter.GetBytes(uint.Parse(trimmed, invariant));
                case JET_coltyp.Currency:
                case VistaColtyp.LongLong:
                    return BitConverter.GetBytes(long.Parse(trimmed, invariant));
                case JET_coltyp.IEEESingle:
                    return BitConverter.GetBytes(float.Parse(trimmed, invariant));
                case JET_coltyp.IEEEDouble:
                    return BitConverter.GetBytes(double.Parse(trimmed, invariant));
                case JET_coltyp.DateTime:
                    DateTime date = DateTime.Parse(trimmed, invariant, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                    return BitConverter.GetBytes(date.ToOADate());
                case JET_coltyp.Text:
                case JET_coltyp.LongText:
                    return TextEncoding.GetBytes(text);
                default:
                    string hex = new string(trimmed.Where(c => !char.IsWhiteSpace(c)).ToArray());
                    if (hex.Length % 2 != 0)
                    {
                        throw new FormatException("odd number of hex digits in column " + Name);
                    }
                    byte[] bytes = new byte[hex.Length / 2];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, invariant);
                    }
                    return bytes;
            }
        }

        /// <summary>Compares two stored values of this column (null first), typed like the column.</summary>
        internal int Compare(byte[] a, byte[] b)
        {
            if (a == null || b == null)
            {
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            }
            switch (Coltyp)
            {
                case JET_coltyp.Bit:
                case JET_coltyp.UnsignedByte:
                case VistaColtyp.UnsignedShort:
                case VistaColtyp.UnsignedLong:
                    return ToUnsigned(a).CompareTo(ToUnsigned(b));
                case JET_coltyp.Short:
                case JET_coltyp.Long:
                case JET_coltyp.Currency:
                case VistaColtyp.LongLong:
                    return ToSigned(a).CompareTo(ToSigned(b));
                case JET_coltyp.IEEESingle:
                case JET_coltyp.IEEEDouble:
                case JET_coltyp.DateTime:
                    return ToFloating(a).CompareTo(ToFloating(b));
                case JET_coltyp.Text:
                case JET_coltyp.LongText:
                    // Text compares ordinally, ignoring case. ESENT instead normalizes Unicode key
                    // text through the index's locale, so index order and seeks on text may differ
                    // from a real database.
                    return string.Compare(TextEncoding.GetString(a), TextEncoding.GetString(b), StringComparison.OrdinalIgnoreCase);
                default:
                    for (int i = 0; i < a.Length && i < b.Length; i++)
                    {
                        if (a[i] != b[i])
                        {
                            return a[i].CompareTo(b[i]);
                        }
                    }
                    return a.Length.CompareTo(b.Length);
            }
        }

        private static ulong ToUnsigned(byte[] data)
        {
            ulong value = 0;
            for (int i = Math.Min(data.Length, 8) - 1; i >= 0; i--)
            {
                value = (value << 8) | data[i];
            }
            return value;
        }

        private static long ToSigned(byte[] data)
        {
            int length = Math.Min(data.Length, 8);
            if (length == 0)
            {
                return 0;
            }
            int shift = 64 - 8 * length;
            return (long)(ToUnsigned(data) << shift) >> shift;
        }

        private static double ToFloating(byte[] data)
        {
            if (data.Length == 4)
            {
                return BitConverter.ToSingle(data, 0);
            }
            return data.Length == 8 ? BitConverter.ToDouble(data, 0) : ToSigned(data);
        }
    }

    internal sealed class DbIndex
    {
        internal string Name;
        internal DbColumn[] Key;
        internal int[] Order;
    }

    internal sealed class DbTable
    {
        internal string Name;
        internal readonly List<DbColumn> Columns = new List<DbColumn>();
        internal readonly List<DbIndex> Indexes = new List<DbIndex>();
        internal readonly List<byte[][]> Rows = new List<byte[][]>();

        internal DbColumn FindColumn(JET_COLUMNID columnid)
        {
            DbColumn column = Columns.FirstOrDefault(c => c.Id.Value == columnid.Value);
            if (column == null)
            {
                throw new EsentErrorException(JET_err.ColumnNotFound, "no column with id " + columnid.Value + " in " + Name);
            }
            return column;
        }

        internal DbIndex FindIndex(string name)
        {
            DbIndex index = Indexes.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
            if (index == null)
            {
                throw new EsentErrorException(JET_err.IndexNotFound, "no index " + name + " on " + Name);
            }
            return index;
        }

        internal static DbTable Load(XElement element)
        {
            DbTable table = new DbTable { Name = Required(element, "name") };
            foreach (XElement columnElement in element.Elements("column"))
            {
                string type = Required(columnElement, "type");
                JET_coltyp coltyp;
                if (!Enum.TryParse(type, out coltyp) || !Enum.IsDefined(typeof(JET_coltyp), coltyp))
                {
                    System.Reflection.FieldInfo vista = typeof(VistaColtyp).GetField(type);
                    if (vista == null)
                    {
                        throw new FormatException("unknown column type " + type);
                    }
                    coltyp = (JET_coltyp)vista.GetValue(null);
                }
                bool text = coltyp == JET_coltyp.Text || coltyp == JET_coltyp.LongText;
                string cp = (string)columnElement.Attribute("cp");
                string id = (string)columnElement.Attribute("id");
                table.Columns.Add(new DbColumn
                {
                    Name = Required(columnElement, "name"),
                    Coltyp = coltyp,
                    Cp = cp != null ? (JET_CP)int.Parse(cp, CultureInfo.InvariantCulture) : text ? JET_CP.ASCII : JET_CP.None,
                    Id = new JET_COLUMNID { Value = id != null ? uint.Parse(id, CultureInfo.InvariantCulture) : (uint)table.Columns.Count + 1 },
                    Position = table.Columns.Count,
                });
            }
            Dictionary<string, DbColumn> byName = table.Columns.ToDictionary(c => c.Name, StringComparer.OrdinalIgnoreCase);
            foreach (XElement rowElement in element.Elements("row"))
            {
                byte[][] row = new byte[table.Columns.Count][];
                foreach (XElement value in rowElement.Elements("v"))
                {
                    DbColumn column = byName[Required(value, "c")];
                    row[column.Position] = column.Encode(value.Value);
                }
                table.Rows.Add(row);
            }
            foreach (XElement indexElement in element.Elements("index"))
            {
                DbColumn[] key = Required(indexElement, "key").Split(',').Select(name => byName[name.Trim()]).ToArray();
                Comparison<byte[][]> compare = (x, y) =>
                {
                    foreach (DbColumn column in key)
                    {
                        int result = column.Compare(x[column.Position], y[column.Position]);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    return 0;
                };
                table.Indexes.Add(new DbIndex
                {
                    Name = Required(indexElement, "name"),
                    Key = key,
                    Order = Enumerable.Range(0, table.Rows.Count)
                        .OrderBy(i => table.Rows[i], Comparer<byte[][]>.Create(compare))
                        .ToArray(),
                });
            }
            return table;
        }

        private static string Required(XElement element, string attribute)
        {
            string value = (string)element.Attribute(attribute);
            if (value == null)
            {
                throw new FormatException("<" + element.Name + "> has no " + attribute + " attribute");
            }
            return value;
        }
    }

    /// <summary>One open table: its current index, position and key being made.</summary>
    internal sealed class Cursor
    {
        internal DbTable Table;
        internal DbIndex Index;
        internal int Position;
        internal List<byte[]> Key;

        internal int Count
        {
            get { return Table.Rows.Count; }
        }

        internal byte[][] RowAt(int position)
        {
            return Table.Rows[Index == null ? position : Index.Order[position]];
        }

        internal byte[][] CurrentRow()
        {
            if (Position < 0 || Position >= Count)
            {
                throw new EsentErrorException(JET_err.NoCurrentRecord, "no current record");
            }
            return RowAt(Position);
        }

        internal void SetIndex(string name)
        {
            // Like JET_bitMoveFirst: a newly chosen index puts the cursor on its first row.
            DbIndex index = string.IsNullOrEmpty(name) ? null : Table.FindIndex(name);
            if (index != Index)
            {
                Index = index;
                Position = 0;
            }
            Key = null;
        }

        /// <summary>
        /// On the primary order no key columns are compared, so any made key seeks to the first
        /// row, whereas ESENT compares it with the primary index's key columns.
        /// </summary>
        internal void Seek(bool equal)
        {
            if (Key == null)
            {
                throw new EsentErrorException(JET_err.KeyNotMade, "no key was made");
            }
            DbColumn[] columns = Index != null ? Index.Key : new DbColumn[0];
            List<byte[]> key = Key;
            Key = null;
            for (int position = 0; position < Count; position++)
            {
                byte[][] row = RowAt(position);
                int result = 0;
                for (int i = 0; i < key.Count && i < columns.Length && result == 0; i++)
                {
                    result = columns[i].Compare(row[columns[i].Position], key[i]);
                }
                if (result >= 0)
                {
                    if (result > 0 && equal)
                    {
                        break;
                    }
                    Position = position;
                    return;
                }
            }
            Position = Count;
            throw new EsentErrorException(JET_err.RecordNotFound, "the key was not found");
        }
    }
}
