/*
 * Writes and reads the binary header that comes before the ciphertext of a token cache file:
 * magic, version, flags, two reserved bytes, a 16-byte salt, a big-endian iteration count, a
 * one-byte IV length and the IV. WriteHeader emits these fields in that order to a stream, and
 * ParseHeader reads them back from a byte array in the same order and reports where the ciphertext
 * starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Identity.Client;
using Newtonsoft.Json;

namespace Lorvomex.Authorization.Infrastructure.Caching
{
    internal static class TokenCacheFileFormat
    {
        // Magic: 'S','F','T','C'
        public static readonly byte[] Magic = new byte[] { (byte)'S', (byte)'F', (byte)'T', (byte)'C' };
        public const byte Version = 1;
        // Prefix = magic(4) + version(1) + flags(1) + reserved(2) + salt(16) + iterations(4) + ivLen(1); the IV follows
        public const int PrefixSize = 4 + 1 + 1 + 2 + 16 + 4 + 1;

        /// <summary>
        /// Returns false rather than throwing on null or short input, and compares only the first
        /// four bytes.
        /// </summary>
        public static bool HasMagic(byte[] data)
        {
            if (data == null || data.Length < Magic.Length) return false;
            for (int i = 0; i < Magic.Length; i++)
            {
                if (data[i] != Magic[i]) return false;
            }
            return true;
        }

    /// <summary>
    /// The IV length byte is the last prefix field, so the IV starts at 29 whatever its length.
    /// </summary>
    public static int ReadIvOffset()
        {
        return PrefixSize;
        }

        /// <summary>
        /// Writes from the stream's current position and does not flush or rewind it.
        /// </summary>
        public static void WriteHeader(Stream s, byte flags, byte[] salt, uint iterations, byte[] iv)
        {
            if (salt == null || salt.Length != 16) throw new ArgumentException("salt must be 16 bytes");
            if (iv == null || iv.Length == 0) throw new ArgumentException("iv required");
            s.Write(Magic, 0, Magic.Length);
            s.WriteByte(Version);
            s.WriteByte(flags);
            s.Write(new byte[2], 0, 2); // reserved
            s.Write(salt, 0, salt.Length);
            var iter = BitConverter.GetBytes(iterations);
            // Stored big-endian on every host, so 1000 iterations become 00 00 03 E8.
            if (BitConverter.IsLittleEndian) Array.Reverse(iter);
            s.Write(iter, 0, iter.Length);
            s.WriteByte((byte)iv.Length);
            s.Write(iv, 0, iv.Length);
        }

        /// <summary>
        /// Holds the values ParseHeader reads back, and CipherOffset is the index of the first
        /// ciphertext byte.
        /// </summary>
        public class Header
        {
            public byte Version { get; set; }
            public byte Flags { get; set; }
            public byte[] Salt { get; set; }
            public uint Iterations { get; set; }
            public byte[] Iv { get; set; }
            public int CipherOffset { get; set; }
        }

        public static Header ParseHeader(byte[] data)
        {
            if (!HasMagic(data)) throw new InvalidDataException("Missing magic");
            // Passing this check guarantees all fixed fields and the IV length byte are present,
            // so only the IV itself can still run short.
            if (data.Length < PrefixSize) throw new InvalidDataException("Data too short for header");
            int offset = 4;
            byte version = data[offset++];
            byte flags = data[offset++];
            // reserved
            offset += 2;
            var salt = new byte[16];
            Array.Copy(data, offset, salt, 0, 16);
            offset += 16;
            if (data.Length < offset + 4) throw new InvalidDataException("Data too short for iterations");
            var iterBytes = new byte[4];
            Array.Copy(data, offset, iterBytes, 0, 4);
            if (BitConverter.IsLittleEndian) Array.Reverse(iterBytes);
            uint iterations = BitConverter.ToUInt32(iterBytes, 0);
            offset += 4;
            if (data.Length < offset + 1) throw new InvalidDataException("Data too short for iv length");
            byte ivLen = data[offset++];
            // For example, a 45-byte buffer with ivLen 16 passes, because 29 + 16 = 45.
            if (data.Length < offset + ivLen) throw new InvalidDataException("Data too short for iv");
            var iv = new byte[ivLen];
            Array.Copy(data, offset, iv, 0, ivLen);
            // With a 16-byte IV the ciphertext begins at offset 45.
            offset += ivLen;
            return new Header
            {
                Version = version,
                Flags = flags,
                Salt = salt,
                Iterations = iterations,
                Iv = iv,
                CipherOffset = offset
            };
        }
    }
}
