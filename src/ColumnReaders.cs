using System;
using System.Text;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// Reads one column (columnid) of the current row as text, one method per way of reading it.
    /// Numbers come out in invariant digits, binary values as hex, a missing value as "".
    /// </summary>
    public class ColumnNumberObjClass
    {
        public JET_COLUMNID columnid;

        private static string Text(object value) => value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

        public string RetrieveColumnAsBoolean(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsBoolean(s, t, columnid));
        public string RetrieveColumnAsByte(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsByte(s, t, columnid));
        public string RetrieveColumnAsInt16(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsInt16(s, t, columnid));
        public string RetrieveColumnAsInt32(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsInt32(s, t, columnid));
        public string RetrieveColumnAsInt64(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsInt64(s, t, columnid));
        public string RetrieveColumnAsFloat(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsFloat(s, t, columnid));
        public string RetrieveColumnAsDouble(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsDouble(s, t, columnid));
        public string RetrieveColumnAsDateTime(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsDateTime(s, t, columnid));
        // 2013 dates are read as the stored number.
        public string RetrieveColumnAsDecimal_New(JET_SESID s, JET_TABLEID t) => Text(Api.RetrieveColumnAsDouble(s, t, columnid));
        public string RetriveColumnAsByteArray(JET_SESID s, JET_TABLEID t) => SaveMailbox.ByteArrayToString(Api.RetrieveColumn(s, t, columnid)) ?? "";
        public string RetrieveColumnAsStringNoPro(JET_SESID s, JET_TABLEID t) => RetriveColumnAsByteArray(s, t);
        public string RetrieveColumnAsStringModd(JET_SESID s, JET_TABLEID t) => RetriveColumnAsByteArray(s, t);
        public string RetrieveColumnAsString(JET_SESID s, JET_TABLEID t) => RetriveColumnAsByteArray(s, t);
        public string RetrieveColumnAsString2013(JET_SESID s, JET_TABLEID t) => RetriveColumnAsByteArray(s, t);
        public string RetrieveColumnAsLUID(JET_SESID s, JET_TABLEID t) => Number(Api.RetrieveColumn(s, t, columnid));
        public string RetrieveColumnAsBigInt(JET_SESID s, JET_TABLEID t) => Number(Api.RetrieveColumn(s, t, columnid));
        public string RetrieveColumnAsInt32_New(JET_SESID s, JET_TABLEID t) => Number(Api.RetrieveColumn(s, t, columnid));
        // A count or size stored as little-endian bytes.
        public string RetrieveColumnAsDataCount(JET_SESID s, JET_TABLEID t) => Number(Api.RetrieveColumn(s, t, columnid));

        private static string Number(byte[] data)
        {
            if (data == null)
            {
                return "";
            }
            byte[] buffer = new byte[8];
            Array.Copy(data, buffer, Math.Min(8, data.Length));
            return BitConverter.ToInt64(buffer, 0).ToString();
        }
    }

    /// <summary>Reads a text column as its text, in the column's encoding.</summary>
    public class ByteArrayRecovery
    {
        public ColumnNumberObjClass GetItemNumberObj;
        public Encoding encoding;

        public string RetrieveColumnAsByteArraySecondApproach(JET_SESID s, JET_TABLEID t)
        {
            byte[] data = Api.RetrieveColumn(s, t, GetItemNumberObj.columnid);
            return data == null ? "" : encoding.GetString(data);
        }
    }

    /// <summary>Reads a long text column as its text, in the column's encoding.</summary>
    public class LongTextRecovery : ByteArrayRecovery
    {
    }
}
