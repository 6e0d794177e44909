/*
 * Turns compressed RTF back into RTF text. A 16-byte header gives the compressed size, the raw
 * size and the type. Uncompressed data is returned as it stands. Compressed data is decoded token
 * by token through a 4096-byte ring dictionary that starts out holding Prebuffer. Each output byte
 * is also written back into that dictionary, so later references can copy it.
 */
using System;
using System.IO;
using System.Text;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// Compressed RTF (PR_RTF_COMPRESSED, the published LZFu format of MS-OXRTFCP) back to RTF text.
    /// </summary>
    internal class Lzfu
    {
        private const uint Compressed = 0x75465A4C;   // "LZFu"
        private const uint Uncompressed = 0x414C454D; // "MELA"
        /// <summary>
        /// Starting contents of the dictionary; its length is the first write position, and
        /// references into it can copy text that never appears in the data.
        /// </summary>
        private const string Prebuffer =
            "{\\rtf1\\ansi\\mac\\deff0\\deftab720{\\fonttbl;}{\\f0\\fnil \\froman \\fswiss \\fmodern \\fscript \\fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\\colortbl\\red0\\green0\\blue0\r\n\\par \\pard\\plain\\f0\\fs20\\b\\i\\u\\tab\\tx";

        /// <summary>
        /// The RTF held in data (header: compressed size, raw size, type, CRC), one character per
        /// byte.
        /// </summary>
        public string Lzfu_decomress(byte[] data)
        {
            int compSize = (int)BitConverter.ToUInt32(data, 0);
            int rawSize = (int)BitConverter.ToUInt32(data, 4);
            uint compType = BitConverter.ToUInt32(data, 8);
            // compSize counts the bytes after its own four-byte field, so the data ends at
            // compSize + 4 (compSize 100 ends at byte 104); the cap stops reads past a truncated
            // array.
            int end = Math.Min(data.Length, compSize + 4);
            // Code page 28591 maps each byte to the character of the same value, so no byte is
            // lost or merged.
            Encoding latin1 = Encoding.GetEncoding(28591);
            if (compType == Uncompressed)
            {
                // The raw text follows the 16-byte header and is cut to rawSize or to what the
                // array holds.
                return latin1.GetString(data, 16, Math.Min(rawSize, data.Length - 16));
            }
            if (compType != Compressed)
            {
                throw new InvalidDataException("Unknown compressed RTF type.");
            }
            byte[] dictionary = new byte[4096];
            Encoding.ASCII.GetBytes(Prebuffer, 0, Prebuffer.Length, dictionary, 0);
            int writePos = Prebuffer.Length;
            // rawSize only sizes the buffer; the output grows or stays shorter as the tokens
            // decide.
            MemoryStream output = new MemoryStream(rawSize);
            int pos = 16;
            while (pos < end)
            {
                // Each of the control byte's eight bits, low bit first, marks the next token: 0 is
                // one literal byte, 1 is a two-byte reference.
                int control = data[pos++];
                for (int bit = 0; bit < 8 && pos < end; bit++)
                {
                    if ((control & (1 << bit)) == 0)
                    {
                        byte b = data[pos++];
                        output.WriteByte(b);
                        dictionary[writePos] = b;
                        writePos = (writePos + 1) % 4096;
                    }
                    else
                    {
                        // A reference with fewer than two bytes left ends the decode with what was
                        // written so far.
                        if (pos + 1 >= end)
                        {
                            return latin1.GetString(output.ToArray());
                        }
                        // Big-endian: the high 12 bits are the dictionary offset and the low 4
                        // bits are the length minus 2; bytes 0x12 0x34 give offset 0x123 and
                        // length 6.
                        int reference = (data[pos] << 8) | data[pos + 1];
                        pos += 2;
                        int offset = reference >> 4;
                        int length = (reference & 0x0F) + 2;
                        // A reference to the current write position marks the end of the
                        // compressed stream.
                        if (offset == writePos)
                        {
                            return latin1.GetString(output.ToArray());
                        }
                        // Copying byte by byte while writing into the dictionary lets a run
                        // overlap the bytes it is producing; both positions wrap at 4096.
                        for (int i = 0; i < length; i++)
                        {
                            byte b = dictionary[(offset + i) % 4096];
                            output.WriteByte(b);
                            dictionary[writePos] = b;
                            writePos = (writePos + 1) % 4096;
                        }
                    }
                }
            }
            return latin1.GetString(output.ToArray());
        }
    }
}
