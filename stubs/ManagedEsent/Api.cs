// Stand-in for ManagedEsent (Microsoft.Isam.Esent.Interop), the .NET wrapper of Windows' esent.dll.
// It reads its own database file format: one XML file, <database pageSize="..."> holding <table name>
// elements with <column name type [cp] [id]>, <index name key="ColA,ColB"> and <row><v c="Col">value</v></row>
// (binary values in hex). It CANNOT read a real .edb file.
// This file: Instance, Session, Table, SystemParameters and the Api calls the program makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Isam.Esent.Interop.Implementation;

namespace Microsoft.Isam.Esent.Interop
{
    public static class SystemParameters
    {
        /// <summary>Kept only to be set: the XML file has no pages.</summary>
        public static int DatabasePageSize { get; set; }
    }

    /// <summary>
    /// Plain properties with no effect on the engine; in ManagedEsent each setter calls
    /// JetSetSystemParameter on the instance, and setting Recovery off there turns off transaction
    /// logging.
    /// </summary>
    public class InstanceParameters
    {
        public bool Recovery { get; set; }

        public bool EnableIndexChecking { get; set; }
    }

    public class Instance
    {
        private readonly JET_INSTANCE handle;

        /// <summary>
        /// The name is ignored and no native instance is created. ManagedEsent's Instance passes
        /// the name to JetCreateInstance and is disposable, calling JetTerm when disposed, which
        /// this stub does not offer.
        /// </summary>
        public Instance(string name)
        {
            handle = new JET_INSTANCE { Id = Handles.Add(new InstanceState()) };
            Parameters = new InstanceParameters();
        }

        public InstanceParameters Parameters { get; }

        /// <summary>Nothing to start: the engine keeps no log files or cache.</summary>
        public void Init()
        {
        }

        public static implicit operator JET_INSTANCE(Instance instance)
        {
            return instance.handle;
        }
    }

    /// <summary>
    /// Not disposable here. ManagedEsent's Session begins a native session with JetBeginSession and
    /// ends it when disposed.
    /// </summary>
    public class Session
    {
        public Session(Instance instance)
        {
            InstanceState state = Handles.Get<InstanceState>(((JET_INSTANCE)instance).Id, JET_err.InvalidParameter);
            JetSesid = new JET_SESID { Id = Handles.Add(new SessionState { Instance = state }) };
        }

        public JET_SESID JetSesid { get; }
    }

    public class Table : IDisposable
    {
        private readonly JET_TABLEID tableid;

        /// <summary>
        /// The grbit is ignored, so flags such as ReadOnly or DenyWrite change nothing.
        /// ManagedEsent passes them to JetOpenTable.
        /// </summary>
        public Table(JET_SESID sesid, JET_DBID dbid, string name, OpenTableGrbit grbit)
        {
            Api.CheckSession(sesid);
            DbFile file = Handles.Get<DbFile>(dbid.Id, JET_err.InvalidDatabaseId);
            Cursor cursor = new Cursor { Table = file.FindTable(name), Position = -1 };
            tableid = new JET_TABLEID { Id = Handles.Add(cursor) };
        }

        public void Dispose()
        {
            Handles.Remove(tableid.Id);
        }

        public static implicit operator JET_TABLEID(Table table)
        {
            return table.tableid;
        }
    }

    public static class Api
    {
        public static void JetAttachDatabase(JET_SESID sesid, string database, AttachDatabaseGrbit grbit)
        {
            SessionState session = CheckSession(sesid);
            DbFile file = DbFile.Load(database);
            lock (session.Instance.Attached)
            {
                session.Instance.Attached[Path.GetFullPath(database)] = file;
            }
        }

        public static void JetOpenDatabase(JET_SESID sesid, string database, string connect, out JET_DBID dbid, OpenDatabaseGrbit grbit)
        {
            SessionState session = CheckSession(sesid);
            DbFile file;
            lock (session.Instance.Attached)
            {
                if (!session.Instance.Attached.TryGetValue(Path.GetFullPath(database), out file))
                {
                    throw new EsentErrorException(JET_err.DatabaseNotFound, database + " is not attached");
                }
            }
            dbid = new JET_DBID { Id = Handles.Add(file) };
        }

        public static void JetCloseDatabase(JET_SESID sesid, JET_DBID dbid, CloseDatabaseGrbit grbit)
        {
            CheckSession(sesid);
            Handles.Get<DbFile>(dbid.Id, JET_err.InvalidDatabaseId);
            Handles.Remove(dbid.Id);
        }

        public static void JetTerm(JET_INSTANCE instance)
        {
            Handles.Get<InstanceState>(instance.Id, JET_err.InvalidParameter).Terminated = true;
            Handles.Remove(instance.Id);
        }

        public static IEnumerable<string> GetTableNames(JET_SESID sesid, JET_DBID dbid)
        {
            CheckSession(sesid);
            return Handles.Get<DbFile>(dbid.Id, JET_err.InvalidDatabaseId).Tables.Select(t => t.Name).ToList();
        }

        public static IEnumerable<ColumnInfo> GetTableColumns(JET_SESID sesid, JET_DBID dbid, string tablename)
        {
            CheckSession(sesid);
            DbTable table = Handles.Get<DbFile>(dbid.Id, JET_err.InvalidDatabaseId).FindTable(tablename);
            return table.Columns.Select(c => new ColumnInfo(c.Name, c.Id, c.Coltyp, c.Cp)).ToList();
        }

        public static void JetSetTableSequential(JET_SESID sesid, JET_TABLEID tableid, SetTableSequentialGrbit grbit)
        {
            GetCursor(sesid, tableid);
        }

        public static void JetResetTableSequential(JET_SESID sesid, JET_TABLEID tableid, ResetTableSequentialGrbit grbit)
        {
            GetCursor(sesid, tableid);
        }

        /// <summary>A null or empty name selects the primary order, which is the file's row order.</summary>
        public static void JetSetCurrentIndex(JET_SESID sesid, JET_TABLEID tableid, string index)
        {
            GetCursor(sesid, tableid).SetIndex(index);
        }

        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, byte[] data, MakeKeyGrbit grbit)
        {
            Cursor cursor = GetCursor(sesid, tableid);
            if ((grbit & MakeKeyGrbit.NewKey) != 0 || cursor.Key == null)
            {
                cursor.Key = new List<byte[]>();
            }
            cursor.Key.Add(data);
        }

        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, string data, Encoding encoding, MakeKeyGrbit grbit)
        {
            MakeKey(sesid, tableid, data == null ? null : encoding.GetBytes(data), grbit);
        }

        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, int data, MakeKeyGrbit grbit)
        {
            MakeKey(sesid, tableid, BitConverter.GetBytes(data), grbit);
        }

        /// <summary>SeekEQ and SeekGE over the current index; throws RecordNotFound when no row fits.</summary>
        public static void JetSeek(JET_SESID sesid, JET_TABLEID tableid, SeekGrbit grbit)
        {
            // Any grbit other than exactly SeekEQ, including SeekLT, SeekLE, SeekGT and combined
            // flags, acts as SeekGE here, unlike ESENT, which honours each seek kind.
            GetCursor(sesid, tableid).Seek(grbit == SeekGrbit.SeekEQ);
        }

        public static void MoveBeforeFirst(JET_SESID sesid, JET_TABLEID tableid)
        {
            GetCursor(sesid, tableid).Position = -1;
        }

        public static bool TryMoveNext(JET_SESID sesid, JET_TABLEID tableid)
        {
            Cursor cursor = GetCursor(sesid, tableid);
            if (cursor.Position < cursor.Count)
            {
                cursor.Position++;
            }
            return cursor.Position < cursor.Count;
        }

        /// <summary>The column's bytes as ESENT keeps them (numbers little-endian, text in the column's code page); null for a null column.</summary>
        public static byte[] RetrieveColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            Cursor cursor = GetCursor(sesid, tableid);
            DbColumn column = cursor.Table.FindColumn(columnid);
            byte[] data = cursor.CurrentRow()[column.Position];
            return data == null ? null : (byte[])data.Clone();
        }

        public static string RetrieveColumnAsString(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, Encoding encoding)
        {
            byte[] data = RetrieveColumn(sesid, tableid, columnid);
            return data == null ? null : encoding.GetString(data);
        }

        public static bool? RetrieveColumnAsBoolean(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 1);
            return data == null ? (bool?)null : data[0] != 0;
        }

        public static byte? RetrieveColumnAsByte(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 1);
            return data == null ? (byte?)null : data[0];
        }

        public static short? RetrieveColumnAsInt16(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 2);
            return data == null ? (short?)null : BitConverter.ToInt16(data, 0);
        }

        public static int? RetrieveColumnAsInt32(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 4);
            return data == null ? (int?)null : BitConverter.ToInt32(data, 0);
        }

        public static long? RetrieveColumnAsInt64(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 8);
            return data == null ? (long?)null : BitConverter.ToInt64(data, 0);
        }

        public static float? RetrieveColumnAsFloat(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 4);
            return data == null ? (float?)null : BitConverter.ToSingle(data, 0);
        }

        public static double? RetrieveColumnAsDouble(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            byte[] data = RetrieveFixed(sesid, tableid, columnid, 8);
            return data == null ? (double?)null : BitConverter.ToDouble(data, 0);
        }

        public static DateTime? RetrieveColumnAsDateTime(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
        {
            double? value = RetrieveColumnAsDouble(sesid, tableid, columnid);
            return value == null ? (DateTime?)null : DateTime.FromOADate(value.Value);
        }

        internal static SessionState CheckSession(JET_SESID sesid)
        {
            SessionState session = Handles.Get<SessionState>(sesid.Id, JET_err.InvalidSesid);
            if (session.Instance.Terminated)
            {
                throw new EsentErrorException(JET_err.InvalidSesid, "the instance was terminated");
            }
            return session;
        }

        private static Cursor GetCursor(JET_SESID sesid, JET_TABLEID tableid)
        {
            CheckSession(sesid);
            return Handles.Get<Cursor>(tableid.Id, JET_err.InvalidTableId);
        }

        private static byte[] RetrieveFixed(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, int size)
        {
            byte[] data = RetrieveColumn(sesid, tableid, columnid);
            if (data != null && data.Length != size)
            {
                throw new EsentErrorException(JET_err.InvalidBufferSize, "the column holds " + data.Length + " bytes, not " + size);
            }
            return data;
        }
    }
}
