/*
 * Encrypts and decrypts a byte payload with AES-256-GCM, under a key stretched from a secret by
 * PBKDF2-HMAC-SHA256. The result is one blob: a header, then the ciphertext with its tag.
 * Encryption draws a random 16-byte salt and a 12-byte IV, writes the salt, iteration count and IV
 * into a header through TokenCacheFileFormat, and uses that header as GCM associated data.
 * Decryption parses the header from the same bytes, derives the key again with the stored values
 * and checks header and ciphertext together. Both calls must get the same secret and integrity
 * key, and the derived key is cleared in either case.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Digests;
using Newtonsoft.Json;

namespace Lorvomex.Authorization.Infrastructure.Caching
{
    /// <summary>
    /// The constructor is private, so an instance is only made inside this class; Dispose zeroes
    /// the held key array in place.
    /// </summary>
    internal sealed class AesGcmTokenCacheEncryptor
    {
        private readonly byte[] _key;
        private readonly int _iterations;
        private bool _disposed;

        private readonly SecureRandom _rng = new SecureRandom();

        private AesGcmTokenCacheEncryptor(byte[] key, int iterations)
        {
            _key = key ?? throw new ArgumentNullException(nameof(key));
            _iterations = iterations;
        }

        /// <summary>
        /// Uses BouncyCastle's PKCS#5 scheme 2 generator with SHA-256 to produce 256 bits (32
        /// bytes) for AES-256; the UTF-8 copy of the secret is zeroed in finally even when
        /// derivation throws.
        /// </summary>
        private static byte[] DeriveKeyFromSecretAndSalt(string secret, byte[] derivedSalt, int iterations)
        {
            var pwdBytes = Encoding.UTF8.GetBytes(secret);
            try
            {
                var gen = new Pkcs5S2ParametersGenerator(new Sha256Digest());
                gen.Init(pwdBytes, derivedSalt, iterations);
                var keyParam = (KeyParameter)gen.GenerateDerivedParameters("AES", 256);
                return keyParam.GetKey();
            }
            finally
            {
                Array.Clear(pwdBytes, 0, pwdBytes.Length);
            }
        }

        /// <summary>
        /// The output is header, then ciphertext, then a 16-byte tag, so a 100-byte plaintext adds
        /// 116 bytes after the header; iterations is stored in the header, so decryption reads it
        /// from the blob.
        /// </summary>
        public static byte[] EncryptWithSecret(string secret, string integrityKey, byte[] plaintext, int iterations = 300_000)
        {
            if (secret == null) throw new ArgumentNullException(nameof(secret));
            if (plaintext == null) throw new ArgumentNullException(nameof(plaintext));

            // Salt and iv generation
            var salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);

            byte[] derivedSalt;
            // With an integrity key, PBKDF2 gets the 32-byte HMAC of the salt, while the header
            // holds only the raw 16-byte salt, so decryption needs the same integrity key to reach
            // the same AES key; null or empty uses the raw salt.
            if (!string.IsNullOrEmpty(integrityKey))
            {
                using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(integrityKey)))
                {
                    derivedSalt = hmac.ComputeHash(salt);
                }
            }
            else
            {
                derivedSalt = salt;
            }

            var derived = DeriveKeyFromSecretAndSalt(secret, derivedSalt, iterations);
            try
            {
                var iv = new byte[12];
                using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(iv);

                // Build header bytes
                byte[] header;
                using (var ms = new MemoryStream())
                {
                    // The header is built before encrypting because its exact bytes become the
                    // associated data; changing any header byte afterwards makes decryption fail
                    // authentication.
                    TokenCacheFileFormat.WriteHeader(ms, 0, salt, (uint)iterations, iv);
                    header = ms.ToArray();
                }

                // encrypt via BouncyCastle with AAD = header (binds header to ciphertext)
                var gcm = new GcmBlockCipher(new AesEngine());
                // 128 is the tag length in bits, giving the 16-byte tag appended by DoFinal.
                var parameters = new AeadParameters(new KeyParameter(derived), 128, iv, header);
                gcm.Init(true, parameters);

                var outputLen = gcm.GetOutputSize(plaintext.Length);
                var outBuf = new byte[outputLen];
                var len = gcm.ProcessBytes(plaintext, 0, plaintext.Length, outBuf, 0);
                // DoFinal writes the last ciphertext bytes and the tag starting where ProcessBytes
                // stopped.
                gcm.DoFinal(outBuf, len);

                using (var outMs = new MemoryStream())
                {
                    outMs.Write(header, 0, header.Length);
                    outMs.Write(outBuf, 0, outBuf.Length);
                    return outMs.ToArray();
                }
            }
            finally
            {
                Array.Clear(derived, 0, derived.Length);
                // Reference check: derivedSalt is a separate array only when an HMAC was computed,
                // and only then is it cleared here.
                if (derivedSalt != null && derivedSalt != salt) Array.Clear(derivedSalt, 0, derivedSalt.Length);
            }
        }

        public static byte[] DecryptWithSecret(string secret, string integrityKey, byte[] fileBytes)
        {
            if (secret == null) throw new ArgumentNullException(nameof(secret));
            if (fileBytes == null) throw new ArgumentNullException(nameof(fileBytes));
            // The magic check comes before parsing, so unrelated bytes fail with
            // InvalidDataException.
            if (!TokenCacheFileFormat.HasMagic(fileBytes)) throw new InvalidDataException("Invalid token cache format");

            // parse header
            var header = TokenCacheFileFormat.ParseHeader(fileBytes);

            byte[] derivedSalt;
            if (!string.IsNullOrEmpty(integrityKey))
            {
                using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(integrityKey)))
                {
                    derivedSalt = hmac.ComputeHash(header.Salt);
                }
            }
            else
            {
                derivedSalt = header.Salt;
            }

            // The count comes from the header, so blobs written with another iteration setting
            // still decrypt.
            var derived = DeriveKeyFromSecretAndSalt(secret, derivedSalt, (int)header.Iterations);
            try
            {
                // Everything after CipherOffset is ciphertext plus tag, and the header is sliced
                // from the file itself so the associated data matches what was written.
                var cipherOffset = header.CipherOffset;
                var cipherLen = fileBytes.Length - cipherOffset;
                var cipher = new byte[cipherLen];
                Array.Copy(fileBytes, cipherOffset, cipher, 0, cipherLen);

                var gcm = new GcmBlockCipher(new AesEngine());
                // AAD = full header bytes
                var headerBytes = new byte[header.CipherOffset];
                Array.Copy(fileBytes, 0, headerBytes, 0, headerBytes.Length);
                var parameters = new AeadParameters(new KeyParameter(derived), 128, header.Iv, headerBytes);
                gcm.Init(false, parameters);

                // In decrypt mode the output size is the input minus the 16-byte tag, e.g. 116
                // input bytes give a 100-byte result.
                var outBuf = new byte[gcm.GetOutputSize(cipher.Length)];
                try
                {
                    var len = gcm.ProcessBytes(cipher, 0, cipher.Length, outBuf, 0);
                    gcm.DoFinal(outBuf, len);
                    return outBuf;
                }
                catch (Org.BouncyCastle.Crypto.InvalidCipherTextException)
                {
                    // A wrong secret, a different integrity key, or altered header or ciphertext
                    // all end here as one CryptographicException.
                    throw new CryptographicException("Authentication failed during decryption");
                }
            }
            finally
            {
                Array.Clear(derived, 0, derived.Length);
                if (derivedSalt != null && derivedSalt != header.Salt) Array.Clear(derivedSalt, 0, derivedSalt.Length);
            }
        }

        /// <summary>
        /// Zeroes the held key once; later calls return at once.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;
            if (_key != null) Array.Clear(_key, 0, _key.Length);
            _disposed = true;
        }
    }
}
