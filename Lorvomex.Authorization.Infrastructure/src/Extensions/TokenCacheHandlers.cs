using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Lorvomex.Authorization.Infrastructure.Caching;
using System.Threading;
using Lorvomex.Authorization.Application.Interfaces.TokenCache;

namespace Lorvomex.Authorization.Infrastructure.Extensions
{
    /// <summary>
    /// Static hooks for an MSAL token cache: one encrypted file per integrity key under the
    /// machine-wide application data folder, guarded by named mutexes. Every failure is swallowed,
    /// so a problem always looks like an empty cache or a skipped save.
    /// </summary>
    public static class TokenCacheHandlers
    {
        private static readonly string CacheDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Lorvomex", "Webapi");

        /// <summary>
        /// Written into each file header on save; reads use the count stored in the header, so
        /// changing this only affects files written afterwards.
        /// </summary>
        public static int ZentedexIterations { get; set; } = 300_000;

        static TokenCacheHandlers()
        {
            // Must run before anything hashes a name: ComputeStableHash mixes in MachineSalt, so
            // file and mutex names depend on it being loaded first.
            MachineSalt = LoadMachineSalt();

            // Failure to create the directory is ignored here; later reads then find no file and
            // writes fail inside their own catch blocks.
            try 
            { 
                if (!Directory.Exists(CacheDirectory))
                    Directory.CreateDirectory(CacheDirectory); 
            }
            catch { }

            // The handler is empty and catches nothing; exceptions still propagate normally.
            AppDomain.CurrentDomain.FirstChanceException += (s, e) =>
            {
                // Intentionally swallow; avoid logging that could contain sensitive data.
            };
        }

        private static string GetCachePath()
        {
            var fileName = ComposeFileName(BaseFileName);
            return Path.Combine(CacheDirectory, fileName);
        }

        /// <summary>
        /// Without an integrity key this reads a fixed "webapi_.bin", while GetCachePath would give
        /// "webapi_.bin" too, since BaseFileName already ends in an underscore.
        /// </summary>
        private static string GetCachePathForRead()
        {
            var integrity = IntegrityKeyProvider?.Invoke();
            if (!string.IsNullOrWhiteSpace(integrity))
                return Path.Combine(CacheDirectory, ComposeFileName(BaseFileName));

            // fallback when no integrity key
            return Path.Combine(CacheDirectory, "webapi_.bin");
        }

        // If an integrity key is supplied as nip;taxId:GUID we use them to create a safe, unique cache file name.
        private static string ComposeFileName(string baseName)
        {
            var integrity = IntegrityKeyProvider?.Invoke();

            if (!string.IsNullOrWhiteSpace(integrity))
            {
                // Only the first two ';'-separated fields are used; a key with no ';' falls back
                // to the plain base name.
                var parts = integrity.Split(';');
                if (parts.Length >= 2)
                {
                    var nip = Sanitize(parts[0]);
                    var taxId = Sanitize(parts[1]);

                    if (!string.IsNullOrEmpty(nip) && !string.IsNullOrEmpty(taxId))
                    {
                        // Fields are concatenated without a separator, so "12"+"345" and
                        // "123"+"45" map to the same file name.
                        var hash = ComputeStableHash(nip + taxId);
                        return baseName + "_" + hash + ".bin";
                    }
                }
            }

            return baseName + ".bin";
        }

        /// <summary>
        /// Keeps only letters, digits and '-'; for example " 12-34/5 " becomes "12-345". An
        /// all-symbol field becomes empty and disables the hashed name.
        /// </summary>
        private static string Sanitize(string value)
        {
            char[] valueChars = value.ToCharArray();
            char[] sanitizedChars = new char[valueChars.Length];
            int sanitizedCount = 0;
            for (int i = 0; i < valueChars.Length; i++)
            {
                char c = valueChars[i];
                if (char.IsLetterOrDigit(c) || c == '-')
                    sanitizedChars[sanitizedCount++] = c;
            }
            return new string(sanitizedChars, 0, sanitizedCount);
        }

        /// <summary>
        /// Fills args.SerializedCache only when the file has the format magic, a secret is
        /// available and GCM authentication passes; otherwise MSAL starts with an empty cache.
        /// </summary>
        public static async Task BeforeAccessAsync(TokenCacheAccessArgs args)
        {
            try
            {
                string path = GetCachePathForRead();
                // The mutex name is derived from the full path, so readers and writers of the same
                // file share one lock across processes and sessions ("Global\\").
                string mutexName = GetMutexName(path);

                using (var mutex = new Mutex(false, mutexName))
                {
                    try
                    {
                        // After a 5-second timeout the read is skipped and the cache treated as
                        // empty rather than blocking sign-in.
                        if (!mutex.WaitOne(TimeSpan.FromSeconds(5))) return;

                        if (!File.Exists(path)) return;

                        try
                        {
                            var bytes = File.ReadAllBytes(path);
                            if (TokenCacheFileFormat.HasMagic(bytes))
                            {
                                // derive secret from integrity container + machine salt
                                var secret = BuildSecretFromIntegrity();
                                var integrity = IntegrityKeyProvider?.Invoke();
                                    if (!string.IsNullOrEmpty(secret))
                                    {
                                        try
                                        {
                                            var payload = AesGcmTokenCacheEncryptor.DecryptWithSecret(secret, integrity, bytes);
                                            args.SerializedCache = payload;
                                        }
                                        catch (Exception)
                                        {
                                            // Authentication or decryption failed: do not expose details.
                                            // The cache is then treated as empty.
                                        }
                                    }
                            }
                        }
                        catch (Exception)
                        {
                            // Swallowed - avoid logging sensitive exceptions.
                        }
                    }
                    finally
                    {
                        // ReleaseMutex throws when the wait timed out and the mutex is not owned;
                        // the catch absorbs that case.
                        try { mutex.ReleaseMutex(); } catch { }
                    }
                }
            }
            catch (Exception) { /* swallow */ }
        }

        /// <summary>
        /// Persists only when MSAL reports a change. Writes go to "&lt;path&gt;.tmp" first and then
        /// replace the target, so a reader never sees a half-written file.
        /// </summary>
        public static async Task AfterAccessAsync(TokenCacheAccessArgs args)
        {
            try
            {
                if (!args.HasStateChanged) return;

                string path = GetCachePath();

                string tmp = path + ".tmp";
                string mutexName = GetMutexName(path);

                using (var mutex = new Mutex(false, mutexName))
                {
                    try
                    {
                        if (!mutex.WaitOne(TimeSpan.FromSeconds(5))) return;

                        byte[] msalBytes = args.SerializedCache;
                        if (msalBytes == null) return;

                        var secret = BuildSecretFromIntegrity();
                        // Without a secret (no integrity key, signer check failed or no container)
                        // nothing is written, so tokens are never saved unencrypted.
                        if (string.IsNullOrEmpty(secret)) return;

                        // The mutex remains held to avoid two writers racing.
                        byte[] fileBytes = null;
                        try
                        {
                            var integrity = IntegrityKeyProvider?.Invoke();

                            // Read the IV of an existing cache file, if any.
                            byte[] preservedIv = null;
                            // Only the IV of the current file is kept, to make sure the rewritten
                            // file does not reuse it under the same secret.
                            if (File.Exists(path))
                            {
                                var existing = File.ReadAllBytes(path);
                                if (TokenCacheFileFormat.HasMagic(existing))
                                {
                                    var hdr = TokenCacheFileFormat.ParseHeader(existing);
                                    preservedIv = hdr.Iv;
                                }
                            }

                            // Encrypt again only while the new IV matches the existing one
                            const int maxAttempts = 3;
                            // Encryption is repeated at most 3 times; each attempt draws a fresh
                            // salt and IV and runs the full key derivation again.
                            for (int attempt = 0; attempt < maxAttempts; attempt++)
                            {
                                fileBytes = AesGcmTokenCacheEncryptor.EncryptWithSecret(secret, integrity, msalBytes, ZentedexIterations);

                                // If there was no existing IV, nothing to compare against
                                if (preservedIv == null) break;

                                try
                                {
                                    var hdr = TokenCacheFileFormat.ParseHeader(fileBytes);
                                    bool sameIv = hdr.Iv.Length == preservedIv.Length;
                                    if (sameIv)
                                    {
                                        for (int ii = 0; ii < hdr.Iv.Length; ii++)
                                        {
                                            if (hdr.Iv[ii] != preservedIv[ii]) { sameIv = false; break; }
                                        }
                                    }

                                    // A differing IV ends the loop; after three matches the last
                                    // result is still written.
                                    if (!sameIv) break;
                                }
                                catch
                                {
                                    // parsing failed — break to avoid infinite retry
                                    break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Can't protect token cache — do not persist.
                            return;
                        }

                        // A null fileBytes would throw here and be caught by the outer catch, so
                        // no file is written.
                        File.WriteAllBytes(tmp, fileBytes);

                        // QUICK SAVE — NO EXTRA FLUSH
                        try
                        {
                            // File.Replace swaps the file in one step when the target exists;
                            // File.Move is used for the first write, since Replace needs an
                            // existing destination.
                            if (File.Exists(path))
                                File.Replace(tmp, path, null);
                            else
                                File.Move(tmp, path);
                        }
                        catch
                        {
                            // fallback copy
                            try
                            {
                                // The fallback deletes the target before moving, so for a short
                                // time no cache file exists and a concurrent read sees an empty
                                // cache.
                                if (File.Exists(path)) File.Delete(path);
                                File.Move(tmp, path);
                            }
                            catch { }
                        }
                    }
                    catch { }
                    finally
                    {
                        try
                        {
                            // The temp file is removed after the release and outside the lock; it
                            // is left only when the move did not consume it.
                            mutex.ReleaseMutex();
                            if (File.Exists(tmp)) File.Delete(tmp);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception) { }
        }

        // Mutex stuff
        private static string GetMutexName(string filePath)
        {
            // The full path is hashed because mutex names cannot contain backslashes; 16 hex
            // characters keep the name short.
            string baseName = ComputeStableHash(filePath);
            return "Global\\LorvomexWebApiTokenCache-" + baseName;
        }

        // -------------------------
        // Integrity container support
        // -------------------------

        // Provider supplies the integrity key (nip;taxid:GUID). If null, integrity is disabled.
        public static Func<string> IntegrityKeyProvider { get; set; }

        // Directory used to store secret containers.
        internal static Func<string> SecretDirectoryProvider { get; set; }

        // Optional allowlist of code-signing certificate thumbprints that are allowed to run with
        // this assembly. When set, the infrastructure will verify the signature of the executing
        // process and refuse to create/read the integrity container if the process is not signed
        // by an allowed certificate.
        public static string[] AllowedSignerThumbprints { get; set; }

        private static readonly string MachineSalt;
        private const string BaseFileName = "webapi_";

        /// <summary>
        /// Returns Base64 of a 32-byte random value kept in a DPAPI LocalMachine container, one per
        /// integrity key. Returns null on any failure, which callers treat as "do not use the
        /// cache".
        /// </summary>
        private static string BuildSecretFromIntegrity()
        {
            var integrity = IntegrityKeyProvider?.Invoke();
            if (string.IsNullOrWhiteSpace(integrity)) return null;

            try
            {
                // If caller requested that we only operate when the code is signed by a trusted cert,
                // enforce that here. This does not itself prove the caller's code wasn't modified, but
                // it raises the bar for non-privileged or unsigned binaries.
                if (!IsCurrentProcessSignedByAllowed()) return null;

                // Use a stable hashed file name for the secret container.
                var safe = ComputeStableHash(integrity);

                // The container name hashes the whole integrity string, including anything after
                // the tax fields, so a different trailing part gets a different secret.
                var secretDir = SecretDirectoryProvider?.Invoke() ?? CacheDirectory;
                var secretPath = Path.Combine(secretDir, "info_" + safe + ".dat");

                // If container does not exist, try to create it in a race-safe manner:
                // - acquire a named mutex for this secret path
                // - double-check existence while holding the lock
                // - create container while holding the lock
                if (!File.Exists(secretPath))
                {
                    // The "-secret" suffix keeps this lock separate from the cache-file lock of
                    // the same hash.
                    var secretMutexName = GetMutexName(secretPath) + "-secret";
                    using (var secretMutex = new Mutex(false, secretMutexName))
                    {
                        try
                        {
                            // Wait up to 5 seconds for the mutex
                            secretMutex.WaitOne(TimeSpan.FromSeconds(5));

                            // Ensure base directory exists under the lock
                            if (!Directory.Exists(secretDir))
                                Directory.CreateDirectory(secretDir);

                            // Another caller may have created the container while we waited
                            if (!File.Exists(secretPath))
                            {
                                // Create container while still holding the mutex
                                try
                                {
                                    // 32 random bytes become a 44-character Base64 string, which
                                    // is used as the PBKDF2 password.
                                    var rnd = new byte[32];
                                    using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(rnd);

                                    // LocalMachine scope means any account on this machine can
                                    // unprotect the blob; the ACL set below is the only per-user
                                    // restriction.
                                    var protectedBytes = ProtectedData.Protect(rnd, null, DataProtectionScope.LocalMachine);
                                    File.WriteAllBytes(secretPath, protectedBytes);

                                    // Set restrictive ACL for current user only (syntax compatible with net48)
                                    var sid = System.Security.Principal.WindowsIdentity.GetCurrent().User;
                                    var fsec = new System.Security.AccessControl.FileSecurity();
                                    // Inherited rules are removed so that only the two rules added
                                    // below apply.
                                    fsec.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);

                                    // Grant the interactive process/user read/write and LocalSystem full control to be resilient in corporate environments.
                                    fsec.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                                        sid,
                                        System.Security.AccessControl.FileSystemRights.ReadData
                                        | System.Security.AccessControl.FileSystemRights.WriteData
                                        | System.Security.AccessControl.FileSystemRights.AppendData
                                        | System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes
                                        | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes
                                        | System.Security.AccessControl.FileSystemRights.ReadAttributes
                                        | System.Security.AccessControl.FileSystemRights.WriteAttributes
                                        | System.Security.AccessControl.FileSystemRights.ReadPermissions,
                                        System.Security.AccessControl.AccessControlType.Allow));

                                    // LocalSystem SID - grant full control to allow maintenance/management by SYSTEM
                                    fsec.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(
                                        new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null),
                                        System.Security.AccessControl.FileSystemRights.FullControl,
                                        System.Security.AccessControl.AccessControlType.Allow));

                                    // Use the helper that handles SetAccessControl API differences across target frameworks.
                                    TrySetFileAccessControl(secretPath, fsec);

                                    // Only reached on success; if writing fails, rnd is left
                                    // uncleared.
                                    Array.Clear(rnd, 0, rnd.Length);
                                }
                                catch (Exception)
                                {
                                    // Could not create container — be conservative and continue.
                                }
                            }
                        }
                        finally
                        {
                            // This runs even when WaitOne timed out, in which case ReleaseMutex
                            // throws and the outer catch returns null.
                            secretMutex.ReleaseMutex();
                        }
                    }
                }

                // Rechecked because creation may have failed silently above.
                if (!File.Exists(secretPath)) return null;

                // Read and unprotect to the raw secret string
                try
                {
                    var cur = File.ReadAllBytes(secretPath);
                    var unprotected = System.Security.Cryptography.ProtectedData.Unprotect(cur, null, System.Security.Cryptography.DataProtectionScope.LocalMachine);
                    // The secret is handed on as Base64 text; the raw bytes are cleared, but the
                    // string cannot be.
                    var secretStr = Convert.ToBase64String(unprotected);
                    Array.Clear(unprotected, 0, unprotected.Length);
                    return secretStr;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Helper to call File.SetAccessControl across target frameworks
        // Some .NET Framework targets expose File.SetAccessControl but not FileInfo.SetAccessControl.
        // To be compatible with net48, call File.SetAccessControl(path,...) directly when available.
        private static void TrySetFileAccessControl(string path, System.Security.AccessControl.FileSecurity fs)
        {
            // Reflection lets the same code run whether the ACL API lives on File or on FileInfo;
            // any failure leaves the file with its default inherited permissions.
            try
            {
                // Prefer File.SetAccessControl if present
                var fileMethod = typeof(System.IO.File).GetMethod("SetAccessControl", new Type[] { typeof(string), typeof(System.Security.AccessControl.FileSecurity) });
                if (fileMethod != null)
                {
                    fileMethod.Invoke(null, new object[] { path, fs });
                    return;
                }

                // Fallback: try FileInfo instance method
                var fi = new System.IO.FileInfo(path);
                var fiMethod = typeof(System.IO.FileInfo).GetMethod("SetAccessControl", new Type[] { typeof(System.Security.AccessControl.FileSecurity) });
                if (fiMethod != null)
                {
                    fiMethod.Invoke(fi, new object[] { fs });
                }
                // If neither exists, silently ignore
            }
            catch
            {
                // swallow - if we cannot set ACL, rely on DPAPI protection which is the primary protection
            }
        }

        // Verifies the current process main module is signed by an allowed certificate thumbprint.
        // Conservative: if AllowedSignerThumbprints is null or empty, we do not perform this check.
        private static bool IsCurrentProcessSignedByAllowed()
        {
            try
            {
                var allowed = AllowedSignerThumbprints;
                // An unset or empty allowlist turns the check off completely.
                if (allowed == null || allowed.Length == 0) return true;

                // The signature checked belongs to the host executable, not to this assembly.
                var exe = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;

                // Extract the embedded Authenticode certificate from the binary signature
                var signerCert = System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromSignedFile(exe);
                if (signerCert == null) return false;

                var cert2 = new System.Security.Cryptography.X509Certificates.X509Certificate2(signerCert);

                // Build chain and require successful validation to avoid accepting forged/untrusted certs
                using (var chain = new System.Security.Cryptography.X509Certificates.X509Chain())
                {
                    // Require a full revocation check using Online mode. When enterprise policy
                    // disables network access this will fail and return false.
                    chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.Online;
                    // ExcludeRoot excludes the trusted root CA from revocation checking
                    chain.ChainPolicy.RevocationFlag = System.Security.Cryptography.X509Certificates.X509RevocationFlag.ExcludeRoot;
                    // NoFlag means no chain error is tolerated, including revocation status that
                    // cannot be determined.
                    chain.ChainPolicy.VerificationFlags = System.Security.Cryptography.X509Certificates.X509VerificationFlags.NoFlag;

                    var built = chain.Build(cert2);
                    if (!built) return false;
                }

                // Thumbprints are compared without spaces and case-insensitively, for example "ab
                // cd" matches "ABCD".
                var thumb = (cert2.Thumbprint ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
                foreach (var a in allowed)
                {
                    if (string.IsNullOrWhiteSpace(a)) continue;
                    var cand = a.Replace(" ", string.Empty).ToUpperInvariant();
                    if (cand == thumb) return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clears the token cache files and integrity/secret containers. The method
        /// is defensive: it ignores missing directories and partial failures.
        /// </summary>
        public static void ClearCacheForCurrentIntegrity()
        {
            try
            {
                // Wipe cache files in the cache directory
                var cacheDir = CacheDirectory;
                if (!string.IsNullOrEmpty(cacheDir) && Directory.Exists(cacheDir))
                {
                    var patterns = new[] { "webapi_*.bin", "webapi.bin", "webapi_*.bin.tmp", "webapi.bin.tmp", "webapi_*.bin.*.tmp", "*.tmp" };
                    foreach (var p in patterns)
                    {
                        SafeDeleteFiles(cacheDir, p);
                    }
                }

                // Also remove any per-integrity info containers and generic caches
                var safeInfo = ComputeStableHash(IntegrityKeyProvider?.Invoke() ?? string.Empty);
                var secretDir = SecretDirectoryProvider?.Invoke() ?? CacheDirectory;
                if (!string.IsNullOrEmpty(secretDir) && Directory.Exists(secretDir))
                {
                    SafeDeleteFile(Path.Combine(secretDir, "info_" + safeInfo + ".dat"));
                    SafeDeleteFiles(secretDir, "info_*.dat");
                }

                if (!string.IsNullOrEmpty(CacheDirectory) && Directory.Exists(CacheDirectory))
                {
                    SafeDeleteFiles(CacheDirectory, "*.cache");
                    SafeDeleteFiles(CacheDirectory, "webapi_*.bin");
                    SafeDeleteFiles(CacheDirectory, "webapi.bin");
                }
            }
            catch
            {
                // Defensive no-op - cleanup issues are ignored.
            }
        }

        private static void SafeDeleteFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch { }
        }

        private static void SafeDeleteFiles(string directory, string searchPattern)
        {
            if (string.IsNullOrEmpty(directory) || string.IsNullOrEmpty(searchPattern)) return;
            try
            {
                if (!Directory.Exists(directory)) return;
                var files = Directory.GetFiles(directory, searchPattern);
                foreach (var f in files)
                {
                    SafeDeleteFile(f);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the first 16 hex characters (64 bits) of SHA-256 over "input|salt". If the salt
        /// is empty the separator is left out, so names change when the machine salt changes.
        /// </summary>
        private static string ComputeStableHash(string input)
        {
            try
            {
                var toHash = input ?? string.Empty;
                if (!string.IsNullOrEmpty(MachineSalt))
                    toHash = toHash + "|" + MachineSalt;

                using (var sha = SHA256.Create())
                {
                    var bytes = Encoding.UTF8.GetBytes(toHash);
                    var hash = sha.ComputeHash(bytes);
                    return BitConverter.ToString(hash).Replace("-", string.Empty).Substring(0, 16);
                }
            }
            catch
            {
                try
                {
                    // The fallback is plain hex of the input, with no hashing or salt, padded to
                    // 16 characters; for example "ab" becomes "6162000000000000".
                    var bytes = Encoding.UTF8.GetBytes(input ?? string.Empty);
                    var hex = BitConverter.ToString(bytes).Replace("-", string.Empty);
                    return hex.Length >= 16 ? hex.Substring(0, 16) : hex.PadRight(16, '0');
                }
                catch
                {
                    return new string('0', 16);
                }
            }
        }

        /// <summary>
        /// MachineGuid is read from the 64-bit view first, then the 32-bit view, then the machine
        /// name. Whichever is found becomes part of every file and mutex name, so changing this
        /// order moves caches to new names.
        /// </summary>
        private static string LoadMachineSalt()
        {
            try
            {
                // Prefer canonical MachineGuid from 64-bit view
                try
                {
                    using (var baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                    using (var k = baseKey.OpenSubKey(@"SOFTWARE\\Microsoft\\Cryptography"))
                    {
                        var v = k?.GetValue("MachineGuid") as string;
                        if (!string.IsNullOrWhiteSpace(v)) return v;
                    }
                }
                catch { }

                // Fallback to 32-bit view (WOW64-redirected machines)
                try
                {
                    using (var baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32))
                    using (var k = baseKey.OpenSubKey(@"SOFTWARE\\Microsoft\\Cryptography"))
                    {
                        var v = k?.GetValue("MachineGuid") as string;
                        if (!string.IsNullOrWhiteSpace(v)) return v;
                    }
                }
                catch { }

                return Environment.MachineName ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
