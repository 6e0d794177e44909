// The project's own small helpers that the callers reach under scrambled namespace names.
using System;
using System.IO;
using System.Text;

namespace ynUbXsVxTcAlFaJPtD
{
    internal static class xJoXKEAdwU0myCibCP
    {
        // Line breaks: body text is split into its lines.
        internal static readonly string[] DDbSvfK0DE = new string[] { "\r\n", "\n", "\r" };

        // List separators: a line is split into its fields, and FindSeparator takes the first one the text holds.
        internal static readonly string[] p81SOUagDA = new string[] { "\t", ";" };

        // Word separators: a line that splits into more than one word is not an address line.
        internal static readonly string[] acfSFVx6Qo = new string[] { " ", "\t" };

        // Hex text ("0A1B...") to bytes; null for null text.
        internal static byte[] BSwydMVlSL(string hex)
        {
            if (hex == null)
            {
                return null;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}

namespace hdyBpfmQ8iGNeEFJSd
{
    internal static class KjwHwZ7MBxygwbGlVC
    {
        // Text to UTF-8 bytes.
        internal static byte[] PDDRFN6pxD(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        // The file's extension, with its dot (empty when it has none).
        internal static string HQdROA8Prl(string path)
        {
            return Path.GetExtension(path);
        }

        // The file's size in bytes.
        internal static void e4fR5Tsxf6(string path, out long size)
        {
            size = new FileInfo(path).Length;
        }
    }
}
