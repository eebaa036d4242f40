using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Domain.ViewPin { 

    /// <summary>
    /// Keeps one 2048-bit RSA key pair per device in "RSAKey.dat", opened and written with the
    /// device fingerprint.
    /// </summary>
    public class RSACryptoService : IRSACryptoService
    {
        private readonly IPersistentStorage storage;
        private readonly IPlatformService platform;

        public RSACryptoService(IPersistentStorage persistentStorage, IPlatformService platform)
        {
            storage = persistentStorage;
            this.platform = platform;
        }

        /// <summary>
        /// Returns the stored public key if one exists; otherwise it creates a pair, stores both
        /// halves and returns the new public key.
        /// </summary>
        public async Task<string> GetPublicKey()
        {
            var fingerPrint = platform.DeviceFingerprint;

            await storage.OpenAsync("RSAKey.dat", fingerPrint);

            var publicKey = await storage.GetDataAsync<string>("RSAKey.dat", "RsaPublicKey");

            if (!string.IsNullOrEmpty(publicKey))
            {
                return publicKey;
            }

            // Only reached when no public key is stored, so an existing pair is never replaced.
            var rsa = new RSACryptoServiceProvider(dwKeySize: 2048);

            
            // The XML form includes the private parameters so Decrypt can rebuild the full key
            // later.
            var privateKey = rsa.ToXmlString(true);
            
            publicKey = RSACryptoServiceProviderHelper.ExportPublicKey(rsa);

            // Newlines from the 64-character line wrapping are removed, so the stored and returned
            // key is one unbroken Base64 string.
            var updatedKey = publicKey.Replace("\n", "");

            await storage.PutDataAsync("RSAKey.dat", "RsaPrivateKey", privateKey);
            await storage.PutDataAsync("RSAKey.dat", "RsaPublicKey", updatedKey);

            // Both entries are put first and then written in one call, so neither is persisted
            // before the write.
            await storage.WriteAsync("RSAKey.dat", fingerPrint);
            
            return updatedKey;
        }
        
        /// <summary>
        /// Returns an empty string when no private key is stored, for example before GetPublicKey
        /// has run.
        /// </summary>
        public async Task<string> Decrypt(string data)
        {
            var fingerPrint = platform.DeviceFingerprint;

            await storage.OpenAsync("RSAKey.dat", fingerPrint);

            var privateKey = await storage.GetDataAsync<string>("RSAKey.dat", "RsaPrivateKey");

            if (string.IsNullOrEmpty(privateKey))
            {
                return string.Empty;
            }

            var rsa = new RSACryptoServiceProvider(dwKeySize: 2048);

            rsa.FromXmlString(privateKey);

            // Throws FormatException if data is not valid Base64.
            var bytes = System.Convert.FromBase64String(data);

            // The sender must encrypt with OAEP SHA-1 padding or decryption throws
            // CryptographicException.
            var decrypted = rsa.Decrypt(bytes, RSAEncryptionPadding.OaepSHA1);

            // Non-ASCII bytes in the plaintext become '?'.
            return Encoding.ASCII.GetString(decrypted);
        }
    }


    /// <summary>
    /// Writes an RSA public key as DER SubjectPublicKeyInfo, Base64 encoded in 64-character lines.
    /// </summary>
    public static class RSACryptoServiceProviderHelper
    {
        /// <summary>
        /// Each nested DER part is built in its own stream first, because its length prefix must be
        /// known before it is written.
        /// </summary>
        public static string ExportPublicKey(RSACryptoServiceProvider csp)
        {
            var outputStream = new StringBuilder();
            var stringWriter = new StringWriter(outputStream);

            var parameters = csp.ExportParameters(false);

            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter(stream);
                writer.Write((byte)0x30); // SEQUENCE
                using (var innerStream = new MemoryStream())
                {
                    var innerWriter = new BinaryWriter(innerStream);
                    innerWriter.Write((byte)0x30); // SEQUENCE
                    // 13 is the fixed AlgorithmIdentifier body: OID tag, length and 9 bytes (11)
                    // plus NULL tag and length (2).
                    EncodeLength(innerWriter, 13);
                    innerWriter.Write((byte)0x06); // OBJECT IDENTIFIER
                    var rsaEncryptionOid = new byte[] { 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 0x01, 0x01, 0x01 };
                    EncodeLength(innerWriter, rsaEncryptionOid.Length);
                    innerWriter.Write(rsaEncryptionOid);
                    innerWriter.Write((byte)0x05); // NULL
                    EncodeLength(innerWriter, 0);
                    innerWriter.Write((byte)0x03); // BIT STRING
                    
                    using (var bitStringStream = new MemoryStream())
                    {
                        var bitStringWriter = new BinaryWriter(bitStringStream);
                        // The key bytes fill whole octets, so the unused-bit count is zero.
                        bitStringWriter.Write((byte)0x00); // # of unused bits
                        bitStringWriter.Write((byte)0x30); // SEQUENCE
                        using (var paramsStream = new MemoryStream())
                        {
                            var paramsWriter = new BinaryWriter(paramsStream);
                            EncodeIntegerBigEndian(paramsWriter, parameters.Modulus); // Modulus
                            EncodeIntegerBigEndian(paramsWriter, parameters.Exponent); // Exponent
                            var paramsLength = (int)paramsStream.Length;
                            EncodeLength(bitStringWriter, paramsLength);
                            // GetBuffer can be longer than the data, so only the first
                            // paramsLength bytes are copied.
                            bitStringWriter.Write(paramsStream.GetBuffer(), 0, paramsLength);
                        }

                        var bitStringLength = (int)bitStringStream.Length;
                        EncodeLength(innerWriter, bitStringLength);
                        innerWriter.Write(bitStringStream.GetBuffer(), 0, bitStringLength);
                    }

                    var length = (int)innerStream.Length;
                    EncodeLength(writer, length);
                    writer.Write(innerStream.GetBuffer(), 0, length);
                }

                // Again only the written length of the buffer is encoded, not the whole backing
                // array.
                var base64 = Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length).ToCharArray();
                // Lines hold at most 64 characters; the final line takes the remainder.
                for(var i= 0; i < base64.Length; i += 64)
                {
                    stringWriter.WriteLine(base64, i, Math.Min(64, base64.Length - i));
                }
            }

            return outputStream.ToString();
        }

        // Encode the length.
        // Lengths less than 127 can be stored in one byte (with the MSB being zero).
        // Longer lengths are encoded by setting the MSB of the first byte (Long Form), and
        // the last 7 bits counts the number of additional bytes used to store the length.
        // Other values below are not allowed and reseverd for future use.
        // eg,
        // Length      | Encoding
        // 0 to 127    | 0x00 to 0x7f
        // 128 to 255  | 0x81 0x80 to 0x81 0xff
        // 256 to 65535    | 0x82 0x01 0x00 to 0x82 0xff 0xff
        // 65536 to 16777215   | 0x83 0x01 0x00 0x00 to 0x83 0xff 0xff 0xff
        // 16777216 - max (2^31-1 or 2,147,483,647), 0x84 0x01 0x00 0x00 0x00 to 0x84 0xff 0xff 0xff 0xff
        // Input should be a value of at most 2^31 (2,147,483,648) as that is the maximum size arrays can be in .NET

        private static void EncodeLength(BinaryWriter stream, int length)
        {
            if (length < 0)
                throw new ArgumentOutOfRangeException("length", "Length must be non-negative");
            if (length < 0x80)
            {
                // Short form
                stream.Write((byte)length);
            }
            else
            {
                // Long form
                var temp = length;
                // Counts the significant bytes, e.g. 270 (0x010E) needs 2, giving 0x82 0x01 0x0E.
                var bytesRequired = 0;
                while (temp > 0)
                {
                    temp >>= 8;
                    bytesRequired++;
                }
                stream.Write((byte)(bytesRequired | 0x80));
                for (var i = bytesRequired - 1; i >= 0; i--)
                {
                    // Writes the length big-endian, most significant byte first.
                    stream.Write((byte)(length >> (8 * i) & 0xff));
                }
            }
        }

        /// <summary>
        /// Writes a DER INTEGER from big-endian bytes, dropping leading zero bytes.
        /// </summary>
        private static void EncodeIntegerBigEndian(BinaryWriter stream, byte[] value, bool forceUnsigned = true)
        {
            stream.Write((byte)0x02); // INTEGER

            var prefixZeros = 0;
            for (var i = 0; i < value.Length; i++)
            {
                if (value[i] != 0) break;
                prefixZeros++;
            }

            var length = value.Length - prefixZeros;

            // An all-zero or empty value is written as the single byte 0x00.
            if (length == 0)
            {
                //If length is zero there's no point in any further calculation
                EncodeLength(stream, 1);
                stream.Write((byte)0x00);
                return;
            }

            // DER integers are signed, so a leading byte above 0x7f gets a 0x00 prefix, e.g. 0x80
            // becomes 0x00 0x80 with length 2.
            if (forceUnsigned && value[prefixZeros] > 0x7f)
            {
                // Add a prefix zero to force unsigned if the MSB is 1
                EncodeLength(stream, length + 1);
                stream.Write((byte)0x00);
            }
            else
            {
                EncodeLength(stream, length);
            }

            for (var i = prefixZeros; i < value.Length; i++)
            {
                stream.Write(value[i]);
            }
        }
    }
}
