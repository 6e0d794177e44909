// Stand-in for href.Utils.EncodingTools, a wrapper over Windows' MLang (COM) that finds the code
// pages able to carry a text. Here each code page is tried in turn: the text is encoded with an
// exception fallback and must decode back to the same text.
using System;
using System.Collections.Generic;
using System.Text;

namespace href.Utils
{
    public static class EncodingTools
    {
        /// <summary>The code pages of every encoding installed on this machine, in code page order.</summary>
        public static readonly int[] AllEncodings = InstalledCodePages();

        /// <summary>
        /// The encodings among codepages that can carry text. With preserveOrder they come in the
        /// order of codepages; otherwise in code page order. A null text counts as empty.
        /// </summary>
        public static Encoding[] DetectOutgoingEncodings(string text, int[] codepages, bool preserveOrder)
        {
            string input = text ?? "";
            List<int> found = new List<int>();
            foreach (int codepage in codepages)
            {
                if (!found.Contains(codepage) && CanCarry(input, codepage))
                {
                    found.Add(codepage);
                }
            }
            if (!preserveOrder)
            {
                found.Sort();
            }
            List<Encoding> result = new List<Encoding>();
            foreach (int codepage in found)
            {
                result.Add(Encoding.GetEncoding(codepage));
            }
            return result.ToArray();
        }

        private static bool CanCarry(string text, int codepage)
        {
            try
            {
                Encoding strict = Encoding.GetEncoding(codepage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
                return strict.GetString(strict.GetBytes(text)) == text;
            }
            catch (ArgumentException)
            {
                // EncoderFallbackException and DecoderFallbackException are ArgumentExceptions;
                // an unknown code page is one too.
                return false;
            }
            catch (NotSupportedException)
            {
                return false;
            }
        }

        private static int[] InstalledCodePages()
        {
            List<int> codepages = new List<int>();
            foreach (EncodingInfo info in Encoding.GetEncodings())
            {
                if (!codepages.Contains(info.CodePage))
                {
                    codepages.Add(info.CodePage);
                }
            }
            codepages.Sort();
            return codepages.ToArray();
        }
    }
}
