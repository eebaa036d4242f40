/*
 * Converts between byte arrays, text and uppercase hex strings, and splits long strings into
 * fixed-size pieces. StringToHexaSlice encodes text to bytes and hex-encodes them chunk by chunk.
 * HexaToHexaSlice cuts an existing hex string into pieces, and HexaToString reverses a single hex
 * string back into text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lanmerix.Mobile.Common.Network.Security
{
    static class HexUtils
    {
        /// <summary>
        /// Yields pieces of chunkSize characters, with a shorter last piece. For example, 2500
        /// characters at the default size give 1070, 1070 and 360. An empty string yields nothing,
        /// and the reader is disposed when enumeration ends or is abandoned.
        /// </summary>
        public static IEnumerable<string> HexaToHexaSlice(string hexString, int chunkSize = 1070)
        {
            var offSet = 0;

            var sr = new System.IO.StringReader(hexString);
            try
            {
                while (offSet < hexString.Length)
                {
                    int read = Math.Min(chunkSize, hexString.Length - offSet);
                    char[] buffer = new char[read];

                    sr.ReadBlock(buffer, 0, read);
                    offSet += read;

                    yield return new string(buffer);
                }
            }
            finally
            {
                if (sr != null)
                    sr.Dispose();
            }            
        }

        public static string BytesToHexa(byte[] array)
        {
            StringBuilder digest = new StringBuilder(array.Length * 2);
            foreach (byte b in array)
            {
                // The high nibble is written first. Values 0–9 add 0x30 to give '0'–'9', and
                // values 10–15 add 0x37 to give 'A'–'F'; for example, byte 0x3C becomes "3C".
                int halfbyte = (b >> 4) & 0x0F;

                digest.Append((char)(halfbyte > 9 ? halfbyte + 0x37 : halfbyte + 0x30));

                halfbyte = b & 0x0F;

                digest.Append((char)(halfbyte > 9 ? halfbyte + 0x37 : halfbyte + 0x30));
            }

            return digest.ToString();
        }

        public static string HexaToString(string hexString, Encoding encoding)
        {
            byte[] ba = HexaToBytes(hexString);
            return encoding.GetString(ba, 0, ba.Length);
        }

        public static byte[] HexaToBytes(string hex)
        {
            // With an odd length, the final character is ignored. Each character below '@' is read
            // as a digit, one below 'G' as uppercase A–F, and anything else as lowercase a–f
            // (minus 0x57); for example, "3c" gives 0x30 + 12 = 0x3C.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                char digit = hex[i * 2];
                bytes[i] = (byte)(((digit < '@') ? (digit - '0') : ((digit < 'G') ?
                    (digit - 0x37) : (digit - 0x57))) << 4);
                digit = hex[i * 2 + 1];
                bytes[i] += (byte)((digit < '@') ? (digit - '0') : ((digit < 'G') ?
                    (digit - 0x37) : (digit - 0x57)));
            }
            return bytes;
        }

        /// <summary>
        /// chunkSize counts bytes, so each piece is up to twice that many hex characters, which is
        /// 1024 at the default.
        /// </summary>
        public static IEnumerable<string> StringToHexaSlice(string plainText, Encoding encoding, int chunkSize = 512)
        {
            byte[] messageBytes = encoding.GetBytes(plainText);
            var offSet = 0;
            while (offSet < messageBytes.Length)
            {
                int read = Math.Min(chunkSize, messageBytes.Length - offSet);
                byte[] buffer = new byte[read];

                Array.Copy(messageBytes, offSet, buffer, 0, read);
                offSet += read;

                yield return BytesToHexa(buffer);
            }
        }
    }
}
