using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ExchangeMailBoxRecovery
{
    // The message's code pages, and small text helpers: line breaks for display, a path's folder
    // part, and plain-name checks.
    public partial class ExchangeMailBoxRecovery
    {
        // The message's code page number (text) and the second one read from the header index; their
        // header names are messageCharsetName and headerCharsetName.
        private static string messageCodePage;
        private static string headerCodePage;


        /// <summary>
        /// Plain (not encoded) body text for display: every line ending becomes lineBreak.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConvertBodyText(string text, string lineBreak)
        {
            return text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", lineBreak);
        }

        /// <summary>
        /// The folder part of a file path (without the last separator); empty when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string PickupFilePath(string filePath)
        {
            int index = filePath.LastIndexOfAny(new char[] { '\\', '/' });
            return index < 0 ? "" : filePath.Substring(0, index);
        }

        /// <summary>
        /// True when the fragment is a single plain word: letters only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ParseNameLight(string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsLetter);
        }

        /// <summary>
        /// Gives the fragment as a name when it is one (letters, with single spaces or dots between
        /// words); otherwise name is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResolveChildName(string text, ref string name)
        {
            string[] words = text.Split(new char[] { ' ', '.' });
            name = words.All(ParseNameLight) ? text : "";
        }
    }
}
