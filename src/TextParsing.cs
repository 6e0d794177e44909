using System;

namespace ExchangeMailBoxRecovery
{
    /// <summary>Separators that body and header text is split on, and hex text to bytes.</summary>
    internal static class TextParsing
    {
        // Line breaks: body text is split into its lines.
        internal static readonly string[] LineBreaks = new string[] { "\r\n", "\n", "\r" };

        // List separators: a line is split into its fields, and FindSeparator takes the first one the text holds.
        internal static readonly string[] FieldSeparators = new string[] { "\t", ";" };

        // Word separators: a line that splits into more than one word is not an address line.
        internal static readonly string[] WordSeparators = new string[] { " ", "\t" };

        // Hex text ("0A1B...") to bytes; null for null text.
        internal static byte[] HexToBytes(string hex)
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
