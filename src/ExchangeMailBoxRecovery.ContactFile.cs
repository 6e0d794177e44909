/*
 * Reads and writes text files using encodings chosen from the form's code page fields, and saves a
 * record built from a hashtable of fields. SaveContact reads its values from the table by key and
 * composes fixed lines around them. It then passes the composed text to WriteFileText, which
 * deletes the target file, converts the text with ConvetStrToWrite and writes it using
 * messageCodePage. ReadFileText prefers forcedEncodingName over messageCodePage. DecodeWithCharset
 * reinterprets a string's bytes under messageCodePage. All three share the messageCodePage field.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : Form
    {
        private void DecodeWithCharset(string encodedText, ref string decodedText)
        {
            // The string is turned back into UTF-8 bytes, and those bytes are then read under the
            // target encoding. For example, "é" gives bytes C3 A9, which a Latin-1 decoding turns
            // into the two characters "Ã©".
            byte[] bytes = Encoding.UTF8.GetBytes(encodedText);
            Encoding encoding = this.GetEncodingByName(messageCodePage);
            // The encoding is resolved before the emptiness check, so GetEncodingByName also runs when
            // the field is empty.
            if (!encoding.HeaderName.ToLower().Contains(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214830).ToLower()) && !string.IsNullOrEmpty(messageCodePage))
            {
                decodedText = encoding.GetString(bytes);
                StringBuilder builder = new StringBuilder();
                // Null characters left by the decoding are dropped and every other character is
                // kept, so "A\0B" becomes "AB".
                for (int index = 0; index < decodedText.Length; index++)
                {
                    char character = decodedText[index];
                    if (character != '\0')
                    {
                        builder.Append(character);
                    }
                }
                decodedText = builder.ToString();

            }
            else
            {
                decodedText = encodedText;
            }
        }

        /// <summary>
        /// Does nothing when fields is null. A failed save is shown in a message box.
        /// </summary>
        private void SaveContact(string filePath, ref Hashtable fields)
        {
            StringBuilder builder = new StringBuilder();
            // A key that is absent leaves its value empty, so its label line is still written with
            // nothing after the label.
            string name = string.Empty;
            string firstPart = string.Empty;
            string secondPart = string.Empty;
            string thirdValue = string.Empty;
            string fourthValue = string.Empty;
            try
            {
                if (fields != null)
                {
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214848)))
                    {
                        fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214848)].ToString();
                    }
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214862)))
                    {
                        name = fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214862)].ToString();
                    }
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214876)))
                    {
                        firstPart = fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214876)].ToString();
                    }
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214898)))
                    {
                        secondPart = fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214898)].ToString();
                    }
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680)))
                    {
                        thirdValue = fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(210680)].ToString();
                    }
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214924)))
                    {
                        fourthValue = fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214924)].ToString();
                    }
                    if (fields.ContainsKey(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214954)))
                    {
                        fields[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214954)].ToString();
                    }
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214972));
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(214998));
                    // The name value is written twice, under two different labels.
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(215024) + name);
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(215032) + name);
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(215042) + thirdValue);
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(215078) + fourthValue);
                    // The first and second parts share one output line, joined by a fixed
                    // separator.
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(215112) + firstPart + cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(213884) + secondPart);
                    builder.AppendLine(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(215146));
                    // Reached only when fields is non-null. If any looked-up value is null, its
                    // ToString call throws first, and nothing is written.
                    this.WriteFileText(filePath, builder.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, irGhu0naow.pd_title);
            }
        }

        /// <summary>
        /// Returns an empty string both when the file does not exist and when reading fails, so
        /// callers cannot tell a failure from an empty file.
        /// </summary>
        private string ReadFileText(string filePath)
        {
            string text = string.Empty;
            string result;
            try
            {
                if (File.Exists(filePath))
                {
                    Encoding encoding;
                    // forcedEncodingName takes priority over messageCodePage when it is set.
                    if (!string.IsNullOrEmpty(forcedEncodingName))
                    {
                        encoding = this.GetEncodingByName(forcedEncodingName);
                    }
                    else
                    {
                        encoding = this.GetEncodingByName(messageCodePage);
                    }
                    // This StreamReader constructor detects byte order marks, so a BOM in the file
                    // takes priority over the chosen encoding.
                    using (StreamReader streamReader = new StreamReader(filePath, encoding))
                    {
                        if (streamReader != null)
                        {
                            text = streamReader.ReadToEnd();
                            streamReader.Close();
                            streamReader.Dispose();
                        }
                    }
                }
                result = text;
            }
            catch
            {
                // The text is assigned only after ReadToEnd completes, so a failed read returns an
                // empty string rather than partial content.
                result = text;
            }
            return result;
        }

        private void WriteFileText(string filePath, string content)
        {
            try
            {
                // The existing file is deleted before conversion and writing. If a later step
                // throws, the old file is already gone.
                IO_FileDelete(filePath);
                string text = string.Empty;
                // The converted text, not the original content, is what gets written.
                ConvetStrToWrite(content, ref text);
                // Writing always uses messageCodePage, even when reading would use forcedEncodingName.
                Encoding encoding = this.GetEncodingByName(messageCodePage);
                // Passing false replaces any existing file content. A failure is shown in a
                // message box.
                using (StreamWriter streamWriter = new StreamWriter(filePath, false, encoding))
                {
                    if (streamWriter != null)
                    {
                        streamWriter.Write(text);
                        streamWriter.Close();
                        streamWriter.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, irGhu0naow.pd_title);
            }
        }
    }
}
