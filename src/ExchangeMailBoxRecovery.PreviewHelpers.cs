using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    // Helpers of the message preview: the 2013 attachment columns, the Base64 test, body clean-up,
    // writing an attachment, and the attachment names in the streaming (.stm) file.
    public partial class ExchangeMailBoxRecovery
    {
        // Columns of the 2013 attachment table: the file name, and the content.
        private static string[] attachmentNameColumns = new string[] { "Name" };
        private static string[] attachmentContentColumns = new string[] { "Content" };


        /// <summary>
        /// True when the text is Base64: a length that is a multiple of 4, made of the Base64
        /// alphabet with at most two '=' at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsBase64String(string value)
        {
            value = value.Trim();
            return value.Length % 4 == 0 && Regex.IsMatch(value, @"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.None);
        }

        /// <summary>
        /// The body text without the null characters left by decoding.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CleanBody(string body, string bodyType)
        {
            return body.Replace("\0", "").Trim();
        }

        /// <summary>
        /// Writes an attachment's content to the given path. The content is written as read; the
        /// message's code page travels with the attachment but bytes need no conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveAttachment(string path, byte[] content, string codePage)
        {
            File.WriteAllBytes(path, content);
        }

        /// <summary>
        /// A 2003/2007 body stored in the streaming file (streamFile, the database's .stm twin):
        /// the record holds the runs of 4 KB pages that hold it, each as a page number and a page
        /// count (two little-endian 32-bit numbers). Returns the content of those pages, and lists
        /// the attachment file names the content names (filename="..."), each followed by the
        /// 205786 separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ReadStreamFileContent(byte[] reference, string streamFile, ref string attachmentNames)
        {
            const int pageSize = 4096;
            using (MemoryStream content = new MemoryStream())
            using (FileStream stream = new FileStream(streamFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                for (int i = 0; i + 8 <= reference.Length; i += 8)
                {
                    long page = BitConverter.ToUInt32(reference, i);
                    int count = (int)BitConverter.ToUInt32(reference, i + 4);
                    byte[] buffer = new byte[count * pageSize];
                    stream.Seek(page * pageSize, SeekOrigin.Begin);
                    int read = stream.Read(buffer, 0, buffer.Length);
                    content.Write(buffer, 0, read);
                }
                byte[] bytes = content.ToArray();
                foreach (Match match in Regex.Matches(Encoding.ASCII.GetString(bytes), "filename=\"?([^\"\\r\\n;]+)", RegexOptions.IgnoreCase))
                {
                    attachmentNames += match.Groups[1].Value.Trim() + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786);
                }
                return bytes;
            }
        }
    }
}
