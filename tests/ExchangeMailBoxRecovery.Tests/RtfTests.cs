/*
 * Builds the main form directly, without Ui.Start, and calls its private DecompressRtf through
 * Ui.Call with a compressed RTF buffer. It checks that the buffer decompresses to the expected
 * text and that corrupting one header byte gives "".
 */
using System;
using System.Linq;
using Xunit;

namespace ExchangeMailBoxRecovery.Tests
{
    [Collection("ui")]
    public class RtfTests
    {
        // MS-OXRTFCP's first example: "{\rtf1\ansi\ansicpg1252\pard hello world}\r\n", compressed.
        private static readonly byte[] Compressed = Hex("2d0000002b0000004c5a4675f1c5c7a703000a007263706731323542320af32068656c0900206277 05b06c647d0a800fa0".Replace(" ", ""));

        /// <summary>
        /// Reads each pair of hex digits as one byte; an odd trailing digit is dropped.
        /// </summary>
        private static byte[] Hex(string hex) => Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();

        [Fact]
        public void ACompressedRtfBodyIsDecompressedAndADamagedOneGivesNothing()
        {
            using (ExchangeMailBoxRecovery form = new ExchangeMailBoxRecovery())
            {
                Assert.Equal("{\\rtf1\\ansi\\ansicpg1252\\pard hello world}\r\n", Ui.Call(form, "DecompressRtf", Compressed, "", ""));
                byte[] damaged = (byte[])Compressed.Clone();
                // One changed byte makes the method return an empty string rather than throw.
                damaged[8] = 0;
                Assert.Equal("", Ui.Call(form, "DecompressRtf", damaged, "", ""));
            }
        }
    }
}
