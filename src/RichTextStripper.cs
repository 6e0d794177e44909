using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// Plain text of an RTF document: control words and the groups that carry no text (font and
    /// colour tables, style sheet, document info, pictures, "\*" destinations) are dropped,
    /// \par and \line become line breaks, \tab a tab, \'hh and \uN the characters they stand for.
    /// </summary>
    internal static class RichTextStripper
    {
        /// <summary>
        /// Alternatives in order: a control word with an optional signed argument and one
        /// delimiting space, \'hh, a control symbol, a brace, raw line breaks, and any other
        /// character; raw CR/LF match but never reach the text.
        /// </summary>
        private static readonly Regex Token = new Regex(@"\\([a-z]{1,32})(-?\d{1,10})?[ ]?|\\'([0-9a-f]{2})|\\([^a-z])|([{}])|[\r\n]+|(.)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        /// <summary>
        /// Destinations that carry no visible text; meeting one makes the rest of its group
        /// ignorable.
        /// </summary>
        private static readonly HashSet<string> Skipped = new HashSet<string> { "fonttbl", "colortbl", "stylesheet", "info", "pict", "themedata", "colorschememapping", "latentstyles", "datastore", "xmlnstbl", "listtable", "listoverridetable", "rsidtbl", "generator", "header", "footer", "object", "fldinst" };

        public static string StripRichTextFormat(string rtf)
        {
            StringBuilder text = new StringBuilder();
            // Holds the flag of each enclosing group; a new group keeps the current value, so it
            // inherits ignorability from its parent.
            Stack<bool> groups = new Stack<bool>();
            bool ignorable = false;
            int skipAfterUnicode = 0;
            foreach (Match m in Token.Matches(rtf))
            {
                string word = m.Groups[1].Value, arg = m.Groups[2].Value, hex = m.Groups[3].Value, symbol = m.Groups[4].Value, brace = m.Groups[5].Value, ch = m.Groups[6].Value;
                if (brace == "{")
                {
                    groups.Push(ignorable);
                }
                else if (brace == "}")
                {
                    // An unmatched "}" clears the flag instead of failing.
                    ignorable = groups.Count > 0 ? groups.Pop() : false;
                }
                else if (symbol != "")
                {
                    if (symbol == "*")
                    {
                        // "\*" marks a destination to skip even when its word is not in Skipped.
                        ignorable = true;
                    }
                    else if (!ignorable && (symbol == "\\" || symbol == "{" || symbol == "}"))
                    {
                        text.Append(symbol);
                    }
                    else if (!ignorable && symbol == "~")
                    {
                        text.Append('\u00A0');
                    }
                }
                else if (word != "")
                {
                    // Skipped is checked before the ignorable test, so these words set the flag
                    // even inside text groups; the "}" that closes the group clears it again.
                    if (Skipped.Contains(word.ToLowerInvariant()))
                    {
                        ignorable = true;
                    }
                    else if (ignorable)
                    {
                    }
                    else if (word == "par" || word == "line")
                    {
                        text.Append("\r\n");
                    }
                    else if (word == "tab")
                    {
                        text.Append('\t');
                    }
                    else if (word == "u" && arg != "")
                    {
                        int code = int.Parse(arg, CultureInfo.InvariantCulture);
                        text.Append((char)(code < 0 ? code + 0x10000 : code));
                        skipAfterUnicode = 1;
                    }
                }
                else if (hex != "")
                {
                    if (skipAfterUnicode > 0)
                    {
                        skipAfterUnicode--;
                    }
                    else if (!ignorable)
                    {
                        // The byte value becomes the character of the same code, as in Latin-1,
                        // without regard to the document's code page.
                        text.Append((char)int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    }
                }
                else if (ch != "")
                {
                    if (skipAfterUnicode > 0)
                    {
                        skipAfterUnicode--;
                    }
                    else if (!ignorable)
                    {
                        text.Append(ch);
                    }
                }
            }
            return text.ToString();
        }
    }
}
