/*
 * Builds, for one ESE table, a list of reader delegates that each return a column value as a
 * string, plus bookkeeping that maps requested column names to positions. BuildColumnReaders walks
 * the table's columns in the order Api.GetTableColumns returns them and matches each against the
 * requested names. For each match it picks a reader by column type first, then by column name,
 * table name and the exchangeVersion field. Each match gets its own ColumnNumberObjClass holding
 * the column id, so each delegate is bound to one column and takes the session and table id as
 * arguments. The lstSetColumnName field is replaced on every call, while columnReaders and
 * columnIndexMap are appended to. JoinStrings is a small helper that joins strings with a
 * separator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Isam.Esent.Interop.Vista;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        /// <summary>
        /// Checks that the table exists (case-insensitive) and, for each table column matching a
        /// requested name, records its name, index and type in lstSetColumnName. It appends a reader to
        /// columnReaders, chosen from the column type, then from column name, table name and
        /// exchangeVersion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildColumnReaders(JET_SESID sessionId, JET_DBID databaseId, string tableName, string[] columnNames, ref List<Func<JET_SESID, JET_TABLEID, string>> columnReaders, ref object columnId, ref Hashtable columnIndexMap, bool extendedColumns)
        {
            // matchedCount counts matches so the column scan can stop early. index is the
            // zero-based position given to each match in turn. Every match below appends exactly
            // one reader, so index equals that reader's offset from where columnReaders stood when
            // this call began. tableExists gates the whole scan.
            long matchedCount = 0; int index = 0; bool tableExists = false;
            // Both sides are lowercased, so a table named with different letter case still counts
            // as found; the loop does not stop at the first hit. If no entry in AllTableList
            // matches, the scan is skipped and the method returns with an empty lstSetColumnName,
            // leaving columnReaders, columnId and columnIndexMap as they were passed in.
            foreach (var table in AllTableList) if (table.TableName.ToLower() == tableName.ToLower()) tableExists = true;
            // Any exception from the column enumeration or a reader choice goes on to the caller,
            // which then does not use the readers and entries built up to that point.
            try
            {
                {
                    // lstSetColumnName is replaced on every call, before the existence check, so
                    // entries from an earlier table never carry over, even when this table is
                    // missing.
                    lstSetColumnName = new List<ExSetColumnNameWithIndex>();
                    if (tableExists)
                    {
                        // Readers, indexes and entries all follow the table's own column order,
                        // not the order of columnNames. Example: requesting {"b","a"} from a table
                        // that lists a then b gives a index 0 and b index 1, and a's reader is
                        // appended first.
                        foreach (ColumnInfo column in Api.GetTableColumns(sessionId, databaseId, tableName))
                        {
                            // Stops once as many matches have been counted as names were
                            // requested. With an empty columnNames the test is true at the first
                            // column, so nothing is matched. A requested name the table lacks
                            // keeps the count below the target, so the scan then runs through
                            // every column.
                            if (matchedCount == columnNames.Length) break;
                            {
                                // One entry is made per table column, matched or not. It only gets
                                // a name when the column matches, and the check before adding it
                                // to lstSetColumnName drops entries that never got one.
                                var columnEntry = new ExSetColumnNameWithIndex();
                                {
                                    // Every requested name is tested against the current column,
                                    // and each continue in the switch below moves on to the next
                                    // requested name, not the next column. A name given twice
                                    // therefore matches the same column twice: two readers are
                                    // added, index and matchedCount each rise by two, and the
                                    // entry keeps the later index.
                                    for (int i = 0; i < columnNames.Length; i++)
                                    {
                                        string name = columnNames[i];
                                        {
                                            {
                                                // Matching ignores letter case on both sides, and
                                                // surrounding whitespace only on the requested name.
                                                // For example, a request for " Foo " becomes "foo"
                                                // and matches a column named "FOO", but not one
                                                // whose stored name has a trailing space.
                                                string columnName = column.Name.ToLower(), requestedName = name.Trim().ToLower();
                                                {
                                                    if (requestedName == columnName)
                                                    {
                                                        {
                                                            // A fresh reader object is made for each match and
                                                            // given that column's id, so the delegates taken
                                                            // from it below are bound to this column alone.
                                                            var reader = new ColumnNumberObjClass();
                                                            {
                                                                // The key is the trimmed, lowercased requested name
                                                                // and the value is index as a string. The Hashtable
                                                                // indexer yields null for a missing key, so only the
                                                                // first match for a key is stored. A duplicate, or a
                                                                // key already present before this call, keeps its
                                                                // earlier value. A null map is skipped.
                                                                if (columnIndexMap != null && columnIndexMap[requestedName] == null) columnIndexMap.Add(requestedName, index.ToString());
                                                                columnEntry.ColumnName = column.Name;
                                                                columnEntry.Index = index;
                                                                index++;
                                                                matchedCount++;
                                                                reader.columnid = column.Columnid;
                                                                // columnId is overwritten on each match. After the
                                                                // call it holds the boxed id of the last matched
                                                                // column in enumeration order, or whatever was
                                                                // passed in if nothing matched.
                                                                columnId = column.Columnid;
                                                                // Each case below appends one reader and uses
                                                                // continue to skip the name-based selection after
                                                                // the switch. Column types without a case here, such
                                                                // as Binary and LongBinary, fall through to that
                                                                // selection.
                                                                switch (column.Coltyp)
                                                                {
                                                                    case JET_coltyp.Bit:
                                                                        // The type strings stored in columnEntry.type come
                                                                        // from StringDecoder.Decode, chosen by a fixed
                                                                        // number for each column type.
                                                                        columnEntry.type = StringDecoder.Decode(206548);
                                                                        {
                                                                            // Each method group bound to reader becomes a Func
                                                                            // taking a session and table id and returning a
                                                                            // string, so whatever the column type, every reader
                                                                            // hands back a string.
                                                                            columnReaders.Add(reader.RetrieveColumnAsBoolean);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.UnsignedByte:
                                                                        columnEntry.type = StringDecoder.Decode(206558);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsByte);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.Short:
                                                                        columnEntry.type = StringDecoder.Decode(206586);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsInt16);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.Long:
                                                                        columnEntry.type = StringDecoder.Decode(206600);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsInt32);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.Currency:
                                                                    // Currency and LongLong are both 8-byte integer
                                                                    // column types in ESE, and they share the Int64
                                                                    // reader and the same type string.
                                                                    case VistaColtyp.LongLong:
                                                                        columnEntry.type = StringDecoder.Decode(206612);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsInt64);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.IEEESingle:
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsFloat);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.IEEEDouble:
                                                                        columnEntry.type = StringDecoder.Decode(206632);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsDouble);
                                                                            continue;
                                                                        }
                                                                    case JET_coltyp.DateTime:
                                                                        columnEntry.type = StringDecoder.Decode(206656);
                                                                        // Only an exchangeVersion of 2013 gets
                                                                        // RetrieveColumnAsDecimal_New for date-time columns.
                                                                        // Every other value, including versions not tested
                                                                        // anywhere here, gets RetrieveColumnAsDateTime.
                                                                        if (exchangeVersion == 2013)
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsDecimal_New);
                                                                            continue;
                                                                        }
                                                                        columnReaders.Add(reader.RetrieveColumnAsDateTime);
                                                                        continue;
                                                                    case JET_coltyp.Text:
                                                                        {
                                                                            // The text reader wraps this match's reader object
                                                                            // through GetItemNumberObj and carries the encoding
                                                                            // chosen from the column's code page.
                                                                            var textReader = new ByteArrayRecovery();
                                                                            {
                                                                                textReader.GetItemNumberObj = reader;
                                                                                columnEntry.type = StringDecoder.Decode(206676);
                                                                                // JET_CP.Unicode maps to UTF-16 little-endian. Any
                                                                                // other code page number goes to
                                                                                // Encoding.GetEncoding, which throws for numbers it
                                                                                // does not recognise, and that exception reaches the
                                                                                // caller.
                                                                                textReader.encoding = column.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.GetEncoding((int)column.Cp);
                                                                                // One named column is read with the plain reader's
                                                                                // byte-array method instead of the encoding-aware
                                                                                // one. The encoding lookup on the line above has
                                                                                // already run by then, so a bad code page throws
                                                                                // even for this column.
                                                                                if (column.Name == StringDecoder.Decode(203418))
                                                                                {
                                                                                    columnReaders.Add(reader.RetriveColumnAsByteArray);
                                                                                    continue;
                                                                                }
                                                                                columnReaders.Add(textReader.RetrieveColumnAsByteArraySecondApproach);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    case JET_coltyp.LongText:
                                                                        {
                                                                            // Long text columns follow the same pattern as Text,
                                                                            // with LongTextRecovery in place of
                                                                            // ByteArrayRecovery. The same named column again
                                                                            // takes the plain byte-array reader.
                                                                            var longTextReader = new LongTextRecovery();
                                                                            {
                                                                                longTextReader.GetItemNumberObj = reader;
                                                                                columnEntry.type = StringDecoder.Decode(206688);
                                                                                longTextReader.encoding = column.Cp == JET_CP.Unicode ? System.Text.Encoding.Unicode : System.Text.Encoding.GetEncoding((int)column.Cp);
                                                                                if (column.Name == StringDecoder.Decode(203418))
                                                                                {
                                                                                    columnReaders.Add(reader.RetriveColumnAsByteArray);
                                                                                    continue;
                                                                                }
                                                                                columnReaders.Add(longTextReader.RetrieveColumnAsByteArraySecondApproach);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    // ESE's unsigned 32-bit column type is read with the
                                                                    // LUID reader.
                                                                    case VistaColtyp.UnsignedLong:
                                                                        columnEntry.type = StringDecoder.Decode(206708);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsLUID);
                                                                            continue;
                                                                        }
                                                                    case VistaColtyp.GUID:
                                                                        columnEntry.type = StringDecoder.Decode(206716);
                                                                        // The GUID column with this one name gets
                                                                        // RetrieveColumnAsString2013 whatever
                                                                        // exchangeVersion is. Every other GUID column gets
                                                                        // the plain string reader.
                                                                        if (column.Name == StringDecoder.Decode(206724))
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsString2013);
                                                                            continue;
                                                                        }
                                                                        columnReaders.Add(reader.RetrieveColumnAsString);
                                                                        continue;
                                                                    // Unsigned 16-bit columns share the plain string
                                                                    // reader with most GUID columns.
                                                                    case VistaColtyp.UnsignedShort:
                                                                        columnEntry.type = StringDecoder.Decode(206738);
                                                                        {
                                                                            columnReaders.Add(reader.RetrieveColumnAsString);
                                                                            continue;
                                                                        }
                                                                }
                                                                // The name lists are checked in order and the first
                                                                // list holding the column name wins, so a name in
                                                                // this list never reaches the table-name tests
                                                                // below, even if it appears there too. These
                                                                // comparisons use exact case, while the match above
                                                                // ignored it.
                                                                if (column.Name == StringDecoder.Decode(6010) || column.Name == StringDecoder.Decode(206746) || column.Name == StringDecoder.Decode(206758) || column.Name == StringDecoder.Decode(206782) || column.Name == StringDecoder.Decode(206796) || column.Name == StringDecoder.Decode(206810) || column.Name == StringDecoder.Decode(206824) || column.Name == StringDecoder.Decode(206838) || column.Name == StringDecoder.Decode(206852))
                                                                    columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                else if (column.Name == StringDecoder.Decode(206866) || column.Name == StringDecoder.Decode(206894) || column.Name == StringDecoder.Decode(206916) || column.Name == StringDecoder.Decode(206942))
                                                                    columnReaders.Add(reader.RetrieveColumnAsStringModd);
                                                                else
                                                                {
                                                                    // Only tables whose lowercased name lacks this
                                                                    // string reach the inner tests. Passing every level
                                                                    // ends the choice here with continue; any other path
                                                                    // drops through to the test after this block.
                                                                    if (!tableName.ToLower().Contains(StringDecoder.Decode(206970)))
                                                                    {
                                                                        // Holding either of these two strings in the
                                                                        // lowercased table name is enough to go on to the
                                                                        // next test.
                                                                        if (tableName.ToLower().Contains(StringDecoder.Decode(206992)) || tableName.ToLower().Contains(StringDecoder.Decode(207002)))
                                                                        {
                                                                            // A table whose name holds the first string always
                                                                            // passes. A table holding only the second string
                                                                            // passes just for the named column; otherwise it
                                                                            // falls to the general rules below. Past this test,
                                                                            // one named column gets RetrieveColumnAsStringModd
                                                                            // and every other column gets
                                                                            // RetrieveColumnAsStringNoPro.
                                                                            if (tableName.ToLower().Contains(StringDecoder.Decode(206992)) || column.Name == StringDecoder.Decode(206782))
                                                                            {
                                                                                if (column.Name == StringDecoder.Decode(207014))
                                                                                {
                                                                                    columnReaders.Add(reader.RetrieveColumnAsStringModd);
                                                                                    continue;
                                                                                }
                                                                                columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                                continue;
                                                                            }
                                                                        }
                                                                    }
                                                                    // This Contains is case-sensitive, unlike the
                                                                    // lowercased table-name tests above, so a table name
                                                                    // differing only in letter case takes the other
                                                                    // branch.
                                                                    if (!tableName.Contains(StringDecoder.Decode(207044)))
                                                                    {
                                                                        // For this one column, exchangeVersion 2010 and 2007
                                                                        // get RetrieveColumnAsBigInt. Any other value, 2013
                                                                        // included, gets RetrieveColumnAsInt32_New. Every
                                                                        // other column reaching this test is given
                                                                        // RetrieveColumnAsStringNoPro.
                                                                        if (column.Name == StringDecoder.Decode(203298))
                                                                        {
                                                                            if (exchangeVersion == 2010) columnReaders.Add(reader.RetrieveColumnAsBigInt);
                                                                            else if (exchangeVersion == 2007) columnReaders.Add(reader.RetrieveColumnAsBigInt);
                                                                            else columnReaders.Add(reader.RetrieveColumnAsInt32_New);
                                                                        }
                                                                        else if (column.Name == StringDecoder.Decode(207058) || column.Name == StringDecoder.Decode(203444) || column.Name == StringDecoder.Decode(207072) || column.Name == StringDecoder.Decode(5518) || column.Name == StringDecoder.Decode(207086) || column.Name == StringDecoder.Decode(206852) || column.Name == StringDecoder.Decode(206824) || column.Name == StringDecoder.Decode(206810) || column.Name == StringDecoder.Decode(207100) || column.Name == StringDecoder.Decode(206824) || column.Name == StringDecoder.Decode(206724) || column.Name == StringDecoder.Decode(5740) || column.Name == StringDecoder.Decode(202740) || column.Name == StringDecoder.Decode(207114) || column.Name == StringDecoder.Decode(207128) || column.Name == StringDecoder.Decode(207142) || column.Name == StringDecoder.Decode(203326) || column.Name == StringDecoder.Decode(207156) || column.Name == StringDecoder.Decode(207170) || column.Name == StringDecoder.Decode(207180) || column.Name == StringDecoder.Decode(207194) || column.Name == StringDecoder.Decode(203458) || column.Name == StringDecoder.Decode(207208) || column.Name == StringDecoder.Decode(5666) || column.Name == StringDecoder.Decode(5740) || (column.Name == StringDecoder.Decode(5940) && extendedColumns))
                                                                            columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                        else columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                    }
                                                                    else if (exchangeVersion == 2010)
                                                                    {
                                                                        // For the 2010 branch, the lowercased table name is
                                                                        // tested for the second table string used in the
                                                                        // earlier table tests.
                                                                        if (tableName.ToLower().Contains(StringDecoder.Decode(207002)))
                                                                        {
                                                                            if (column.Name == StringDecoder.Decode(203444) || column.Name == StringDecoder.Decode(207114) || column.Name == StringDecoder.Decode(207072) || column.Name == StringDecoder.Decode(207128) || column.Name == StringDecoder.Decode(207142) || column.Name == StringDecoder.Decode(207100) || column.Name == StringDecoder.Decode(203326) || column.Name == StringDecoder.Decode(207156) || column.Name == StringDecoder.Decode(206824) || column.Name == StringDecoder.Decode(207170) || column.Name == StringDecoder.Decode(207180) || column.Name == StringDecoder.Decode(203298) || column.Name == StringDecoder.Decode(206852) || column.Name == StringDecoder.Decode(206796))
                                                                                columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                            else columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                        }
                                                                        else if (column.Name == StringDecoder.Decode(5518) || column.Name == StringDecoder.Decode(206724))
                                                                            columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                        else if (column.Name == StringDecoder.Decode(203444) || column.Name == StringDecoder.Decode(207100) || column.Name == StringDecoder.Decode(207194) || column.Name == StringDecoder.Decode(203458) || column.Name == StringDecoder.Decode(207208) || column.Name == StringDecoder.Decode(207128) || column.Name == StringDecoder.Decode(207142))
                                                                            columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                        else columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                    }
                                                                    else columnReaders.Add(reader.RetrieveColumnAsStringNoPro);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Only entries that received a column name are kept. So
                                // lstSetColumnName lists the matched columns in table order, each
                                // with its last assigned index and its type string.
                                if (columnEntry != null && columnEntry.ColumnName != "" && columnEntry.ColumnName != null) lstSetColumnName.Add(columnEntry);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A throw without an operand rethrows the same exception object, keeping its
                // original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Joins the sequence into one string with separator placed only between items. An empty
        /// sequence gives an empty string, and a single item comes back without any separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String JoinStrings(IEnumerable<String> values, String separator)
        {
            // ToArray enumerates values once before String.Join runs. A null values throws
            // ArgumentNullException from LINQ.
            return String.Join(separator, values.ToArray());
        }
    }
}
