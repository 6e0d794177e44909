// Stand-in for ManagedEsent (Microsoft.Isam.Esent.Interop), the .NET wrapper of Windows' esent.dll.
// It reads its own database file format: one XML file, <database pageSize="..."> holding <table name>
// elements with <column name type [cp] [id]>, <index name key="ColA,ColB"> and <row><v c="Col">value</v></row>
// (binary values in hex). It CANNOT read a real .edb file.
// This file: handle structs, enums, ColumnInfo and the error exception.
using System;

namespace Microsoft.Isam.Esent.Interop
{
    /// <summary>
    /// These handle structs hold only an internal int Id; the ManagedEsent structs wrap the native
    /// handle value and also give Nil and IsInvalid.
    /// </summary>
    public struct JET_INSTANCE
    {
        internal int Id;
    }

    public struct JET_SESID
    {
        internal int Id;
    }

    public struct JET_DBID
    {
        internal int Id;
    }

    public struct JET_TABLEID
    {
        internal int Id;
    }

    public struct JET_COLUMNID
    {
        internal uint Value;
    }

    public enum JET_coltyp
    {
        Bit = 1,
        UnsignedByte = 2,
        Short = 3,
        Long = 4,
        Currency = 5,
        IEEESingle = 6,
        IEEEDouble = 7,
        DateTime = 8,
        Binary = 9,
        Text = 10,
        LongBinary = 11,
        LongText = 12,
    }

    public enum JET_CP
    {
        None = 0,
        Unicode = 1200,
        ASCII = 1252,
    }

    public enum JET_err
    {
        /// <summary>
        /// InvalidParameter is -2 in this stub, while esent reports JET_errInvalidParameter as
        /// -1003.
        /// </summary>
        InvalidParameter = -2,
        InvalidDatabaseId = -1010,
        InvalidBufferSize = -1047,
        InvalidSesid = -1104,
        DatabaseNotFound = -1203,
        DatabaseCorrupted = -1206,
        ObjectNotFound = -1305,
        InvalidTableId = -1310,
        IndexNotFound = -1404,
        ColumnNotFound = -1507,
        RecordNotFound = -1601,
        NoCurrentRecord = -1603,
        KeyNotMade = -1608,
        FileNotFound = -1811,
    }

    public enum AttachDatabaseGrbit
    {
        ReadOnly = 0x1,
    }

    public enum OpenDatabaseGrbit
    {
        None = 0,
    }

    public enum CloseDatabaseGrbit
    {
        None = 0,
    }

    public enum OpenTableGrbit
    {
        ReadOnly = 0x4,
    }

    public enum SetTableSequentialGrbit
    {
        None = 0,
    }

    public enum ResetTableSequentialGrbit
    {
        None = 0,
    }

    public enum MakeKeyGrbit
    {
        None = 0,
        NewKey = 0x1,
    }

    public enum SeekGrbit
    {
        SeekEQ = 0x1,
        SeekGE = 0x8,
    }

    public sealed class ColumnInfo
    {
        internal ColumnInfo(string name, JET_COLUMNID columnid, JET_coltyp coltyp, JET_CP cp)
        {
            Name = name;
            Columnid = columnid;
            Coltyp = coltyp;
            Cp = cp;
        }

        public string Name { get; }

        public JET_COLUMNID Columnid { get; }

        public JET_coltyp Coltyp { get; }

        public JET_CP Cp { get; }
    }

    public class EsentErrorException : Exception
    {
        internal EsentErrorException(JET_err error, string description)
            : base("Error " + error + " (" + description + ")")
        {
            Error = error;
        }

        public JET_err Error { get; }
    }
}

namespace Microsoft.Isam.Esent.Interop.Vista
{
    public static class VistaColtyp
    {
        public const JET_coltyp UnsignedLong = (JET_coltyp)14;
        public const JET_coltyp LongLong = (JET_coltyp)15;
        public const JET_coltyp GUID = (JET_coltyp)16;
        public const JET_coltyp UnsignedShort = (JET_coltyp)17;
    }
}
