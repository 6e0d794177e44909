/*
 * Picks, for each requested column of a known mailbox table in an ESENT database, a delegate that
 * reads that column's value as a string, and records the column's name, position and type label.
 * The table name is first matched against ExMailBoxTableColumnNameList without regard to case.
 * Api.GetTableColumns then supplies columns in table order, and each column whose name matches a
 * requested name gets exactly one reader appended to the caller's list. The reader is chosen first
 * by the ESENT column type. For types the switch does not list, it is chosen by column name, table
 * name and ExchangeServerVersionNumber. State is shared through the tableColumn field, which each
 * call replaces, and through the ref parameters columnId and columnhashTable.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Isam.Esent.Interop.Vista;
using System.Management;
using System.Linq;
using LumiSoft.Net.Mime;
using Aspose.Email;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Compared with 2007, 2010 and 2013 to choose readers for DateTime columns,
        /// InternetMessageId and SubObjectTable columns; any other value takes the fallback
        /// branches.
        /// </summary>
        int ExchangeServerVersionNumber;
        /// <summary>
        /// Known table names; a requested table is read only if its name matches one of these
        /// entries after both sides are trimmed and lowered. Static, so shared by every form
        /// instance.
        /// </summary>
        static List<ExMailBoxTableList> ExMailBoxTableColumnNameList;
        /// <summary>
        /// Name, position and type label of each matched column from the latest call; a new list is
        /// made at the start of every call, so a failed call leaves a partial list and a call for
        /// an unknown table leaves it empty.
        /// </summary>
        List<ExSetColumnNameWithIndex> tableColumn;

        /// <summary>
        /// Builds one reader per wanted column, in the order the columns come back from the table,
        /// and appends them to retrieveColumnFunctions; callers index that list the same way
        /// tableColumn is indexed. Any exception goes on to the caller, which then does not use
        /// the readers added before the fault.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildColumnReaders(JET_SESID sid, JET_DBID dbid, string tableName, string[] columnName, ref List<Func<JET_SESID, JET_TABLEID, string>> retrieveColumnFunctions, ref object columnId, ref Hashtable columnhashTable, bool isidx)
        {
            // Counts matches; once it equals columnName.Length the column scan stops early. If a
            // requested name is missing from the table, it never reaches that length and every
            // column is scanned.
            long counter = 0;
            // Position given to the next matched column, counted in table column order rather than
            // in columnName order. E.g. requesting {"Subject", "MsgId"} from a table whose columns
            // come MsgId then Subject gives MsgId index 0 and Subject index 1.
            int columnindex = 0;
            bool isTableIsValid = false;
            foreach (var checktblname in ExMailBoxTableColumnNameList)
            {
                // Case and surrounding spaces are ignored here, and tableName is replaced with the
                // list's spelling, so later case-sensitive tests such as the SubObjectTable check
                // see that spelling.
                if (checktblname.TableName.ToLower().Trim() == tableName.ToLower().Trim())
                {
                    isTableIsValid = true;
                    tableName = checktblname.TableName;
                    break;
                }
            }
            try
            {
                // Reset before the table check so no columns from a previous call survive, even
                // when the table is unknown.
                tableColumn = new List<ExSetColumnNameWithIndex>();
                // For a name not in the known list no columns are read: tableColumn stays empty,
                // retrieveColumnFunctions gets nothing and no error is raised.
                if (isTableIsValid)
                {
                    foreach (var item in Api.GetTableColumns(sid, dbid, tableName))
                    {
                        // The check runs before the next column is looked at, so the scan ends on
                        // the column after the last match.
                        if (counter == columnName.Length)
                        {
                            break;
                        }
                        // A fresh record for every table column; it is kept at the end only if a
                        // match set its ColumnName.
                        var getColumnObj = new ExSetColumnNameWithIndex();
                        // Every requested name is compared with this column. A name listed twice
                        // matches the same column twice, so counter and columnindex advance twice
                        // and two readers are added, while getColumnObj keeps the second index.
                        for (int i = 0; i < columnName.Length; i++)
                        {
                            var colName = columnName[i];
                            // Only the requested name is trimmed; the table's column name is
                            // lowered but keeps any spaces, so the match is exact apart from case.
                            var itemName = item.Name.ToLower();
                            var fieldName = colName.Trim().ToLower();

                            if (fieldName == itemName)
                            {
                                var getItemNumberObj = new ColumnNumberObjClass();
                                // The hashtable is optional. When given, it maps the lowered
                                // requested name to the column's position as a string, e.g.
                                // "subject" to "1". A key already present keeps its earlier value.
                                if (columnhashTable != null)
                                {
                                    if (columnhashTable[fieldName] == null)
                                    {
                                        columnhashTable.Add(fieldName, columnindex.ToString());
                                    }
                                }

                                // ColumnName takes the table's spelling, not the requested one.
                                getColumnObj.ColumnName = item.Name;
                                getColumnObj.Index = columnindex;
                                columnindex++;
                                counter++;

                                // Each matched column gets its own ColumnNumberObjClass carrying
                                // its id, and the delegates added below are bound to that
                                // instance.
                                getItemNumberObj.columnid = item.Columnid;
                                // Overwritten on each match, so after the call columnId holds the
                                // id of the last matched column.
                                columnId = item.Columnid;

                                #region Retrive Columns Records

                                // For each type listed here, exactly one reader is added and
                                // continue moves on to the next requested name, skipping the
                                // name-based region below. Types not listed, including Binary and
                                // LongBinary, break out of the switch and go to that region.
                                switch (item.Coltyp)
                                {
                                    case JET_coltyp.Bit:
                                        {
                                            getColumnObj.type = "Boolean";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsBoolean);
                                            continue;
                                        }
                                    case JET_coltyp.UnsignedByte:
                                        {
                                            getColumnObj.type = "Byte";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsByte);
                                            continue;
                                        }
                                    case JET_coltyp.Short:
                                        {
                                            getColumnObj.type = "Int16";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsInt16);
                                            continue;
                                        }
                                    case JET_coltyp.Long:
                                        {
                                            getColumnObj.type = "Int32";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsInt32);
                                            continue;
                                        }
                                    // Currency and the 64-bit integer type share one reader.
                                    case JET_coltyp.Currency:
                                    case VistaColtyp.LongLong:
                                        {
                                            getColumnObj.type = "Int64";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsInt64);
                                            continue;
                                        }
                                    // This case sets no type label on getColumnObj.
                                    case JET_coltyp.IEEESingle:
                                        {
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsFloat);
                                            continue;
                                        }
                                    case JET_coltyp.IEEEDouble:
                                        {
                                            getColumnObj.type = "Double";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsDouble);
                                            continue;
                                        }
                                    case JET_coltyp.DateTime:
                                        {
                                            getColumnObj.type = "DateTime";
                                            // Only version 2013 uses RetrieveColumnAsDecimal_New
                                            // for DateTime columns; every other version uses
                                            // RetrieveColumnAsDateTime.
                                            if (ExchangeServerVersionNumber == 2013)
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsDecimal_New);
                                            }
                                            else
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsDateTime);
                                            }
                                            continue;
                                        }
                                    case JET_coltyp.Text:
                                        {
                                            // The wrapper carries both the column id and the
                                            // column's encoding for its reader.
                                            var getBinaryColObj = new ByteArrayRecovery();
                                            getBinaryColObj.GetItemNumberObj = getItemNumberObj;
                                            getColumnObj.type = "Byte[]";
                                            // Unicode columns use UTF-16. Any other code page goes
                                            // to Encoding.GetEncoding, which throws for a code
                                            // page the runtime does not support, and that
                                            // exception reaches the caller.
                                            getBinaryColObj.encoding = item.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.GetEncoding((int)item.Cp);
                                            // A column named exactly SubobjectsBin bypasses the
                                            // encoding wrapper and is read with
                                            // RetriveColumnAsByteArray; this name test is
                                            // case-sensitive, unlike the column matching above.
                                            if (item.Name == "SubobjectsBin")
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetriveColumnAsByteArray);
                                            }
                                            else
                                            {
                                                retrieveColumnFunctions.Add(getBinaryColObj.RetrieveColumnAsByteArraySecondApproach);
                                            }
                                            continue;
                                        }
                                    case JET_coltyp.LongText:
                                        {
                                            // Same choice as for Text, with LongTextRecovery as
                                            // the wrapper.
                                            var getLngTextObj = new LongTextRecovery();
                                            getLngTextObj.GetItemNumberObj = getItemNumberObj;
                                            getColumnObj.type = "Byte[]";
                                            getLngTextObj.encoding = item.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.GetEncoding((int)item.Cp);
                                            if (item.Name == "SubobjectsBin")
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetriveColumnAsByteArray);
                                            }
                                            else
                                            {
                                                retrieveColumnFunctions.Add(getLngTextObj.RetrieveColumnAsByteArraySecondApproach);
                                            }
                                            continue;
                                        }
                                    case VistaColtyp.UnsignedLong:
                                        {
                                            getColumnObj.type = "Null";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsLUID);
                                            continue;
                                        }
                                    case VistaColtyp.GUID:
                                        {
                                            getColumnObj.type = "String";
                                            // Only a GUID column named RecipientsData uses
                                            // RetrieveColumnAsString2013; this choice does not
                                            // depend on ExchangeServerVersionNumber.
                                            if (item.Name == "RecipientsData")
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsString2013);
                                            }
                                            else
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsString);
                                            }
                                            continue;
                                        }
                                    case VistaColtyp.UnsignedShort:
                                        {
                                            getColumnObj.type = "String";
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsString);
                                            continue;
                                        }
                                    // Unlisted types leave the switch and take the name-based
                                    // choice below, which also adds exactly one reader on every
                                    // path.
                                    default:
                                        {
                                            break;
                                        }
                                }
                                #endregion

                                #region Advanced Retrive Columns Records
                                // These names take RetrieveColumnAsStringNoPro whatever the table
                                // or version; the test is case-sensitive against the table's
                                // spelling.
                                if (item.Name == "ChildrenFlags" || item.Name == "StreamData" || item.Name == "PropertyBlob" || item.Name == "RenderingPosition" || item.Name == "ClientAppName" || item.Name == "ClientHostComputerName" || item.Name == "ClientHostComputerNameDN" || item.Name == "ClientMachineName" || item.Name == "ClientMachineNameDN")
                                {
                                    retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                }
                                else if (item.Name == "ClientApplicationName" || item.Name == "ClientApplicationNameDN" || item.Name == "ClientComputerName" || item.Name == "ClientComputerNameDN")
                                {
                                    retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringModd);
                                }
                                else
                                {
                                    // Attachment and recipient tables are found by lowercase
                                    // substring, so any table name containing those words
                                    // qualifies, unless it also contains stubmessagetable.
                                    if (!tableName.ToLower().Contains("stubmessagetable"))
                                    {
                                        if (tableName.ToLower().Contains("attachmenttable") || tableName.ToLower().Contains("recipienttable"))
                                        {
                                            // In a recipient table this inner test passes only for
                                            // RenderingPosition, a name the first test of this
                                            // region already takes, so recipient-table columns go
                                            // on to the checks below.
                                            if (tableName.ToLower().Contains("attachmenttable") || item.Name == "RenderingPosition")
                                            {
                                                // In an attachment table AttachmentEntryId is read
                                                // with RetrieveColumnAsStringModd. Every other
                                                // column, AttachmentData included, uses
                                                // RetrieveColumnAsStringNoPro, and continue skips
                                                // the checks below.
                                                if (item.Name == "AttachmentEntryId")
                                                {
                                                    retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringModd);
                                                    continue;
                                                }
                                                if (item.Name == "AttachmentData")
                                                {
                                                    retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                                    continue;
                                                }
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                                continue;
                                            }
                                        }
                                    }
                                    // This Contains is case-sensitive, but tableName already has
                                    // the list's spelling from the lookup above.
                                    if (!tableName.Contains("SubObjectTable"))
                                    {
                                        if (item.Name == "InternetMessageId")
                                        {
                                            // InternetMessageId is read as a big integer for
                                            // versions 2010 and 2007, and with
                                            // RetrieveColumnAsInt32_New for any other version,
                                            // 2013 included.
                                            if (ExchangeServerVersionNumber == 2010)
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsBigInt);
                                            }
                                            else if (ExchangeServerVersionNumber == 2007)
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsBigInt);
                                            }
                                            else
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsInt32_New);
                                            }
                                        }
                                        else if (item.Name == "AttachEncoding" || item.Name == "RecipientType" || item.Name == "TraceInfoId" || item.Name == "AttachSize" || item.Name == "DisplayName" || item.Name == "ClientMachineNameDN" || item.Name == "ClientHostComputerNameDN" || item.Name == "ClientHostComputerName" || item.Name == "Flags" || item.Name == "ClientHostComputerNameDN" || item.Name == "RecipientsData" || item.Name == "CurrentFlags" || item.Name == "OriginalDisplayName" || item.Name == "SearchKey" || item.Name == "SubobjectSatisfies" || item.Name == "subobject" || item.Name == "MessageClass" || item.Name == "TemplateName" || item.Name == "DisplayName_Msg" || item.Name == "SearchKeyHash" || item.Name == "MsgType" || item.Name == "MsgObjId" || item.Name == "TranObjId" || item.Name == "MessageSize" || item.Name == "CurrentFlags" || (item.Name == "HasAttachments" && isidx != false))
                                        {
                                            // Names in this list use RetrieveColumnAsDataCount.
                                            // HasAttachments joins them only when isidx is true;
                                            // otherwise it gets RetrieveColumnAsStringNoPro.
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsDataCount);
                                        }
                                        else
                                        {
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                        }
                                    }
                                    else if (ExchangeServerVersionNumber == 2010)
                                    {
                                        // Reached only for SubObjectTable columns when the version
                                        // is 2010; each branch from here on adds
                                        // RetrieveColumnAsStringNoPro.
                                        if (tableName.ToLower().Contains("recipienttable"))
                                        {
                                            if (item.Name == "RecipientType" || item.Name == "SearchKey" || item.Name == "TraceInfoId" || item.Name == "SubobjectSatisfies" || item.Name == "subobject" || item.Name == "Flags" || item.Name == "MessageClass" || item.Name == "TemplateName" || item.Name == "ClientHostComputerNameDN" || item.Name == "DisplayName_Msg" || item.Name == "SearchKeyHash" || item.Name == "InternetMessageId" || item.Name == "ClientMachineNameDN" || item.Name == "ClientAppName")
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                            }
                                            else
                                            {
                                                retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                            }
                                        }
                                        else if (item.Name == "AttachSize" || item.Name == "RecipientsData")
                                        {
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                        }
                                        else if (item.Name == "RecipientType" || item.Name == "Flags" || item.Name == "MsgType" || item.Name == "MsgObjId" || item.Name == "TranObjId" || item.Name == "SubobjectSatisfies" || item.Name == "subobject")
                                        {
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                        }
                                        else
                                        {
                                            retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                        }
                                    }
                                    else
                                    {
                                        // Other versions read SubObjectTable columns of unlisted
                                        // types with RetrieveColumnAsStringNoPro as well.
                                        retrieveColumnFunctions.Add(getItemNumberObj.RetrieveColumnAsStringNoPro);
                                    }
                                }
                                #endregion
                            }
                        }

                        // A match sets ColumnName to the table's name for the column; the record
                        // is added only when ColumnName is neither empty nor null.
                        if (getColumnObj != null)
                        {
                            if (getColumnObj.ColumnName != "")
                            {
                                if (getColumnObj.ColumnName != null)
                                {
                                    tableColumn.Add(getColumnObj);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrows with the original stack. Readers already appended and the partly filled
                // tableColumn stay as they are.
                throw;
            }
        }
    }
}
