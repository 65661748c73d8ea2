/*
 * Stores byte arrays under string keys in named memory-mapped files so other processes on the
 * machine can read them. Each key maps to a mapping named Lorvomex_ plus the key, guarded by a
 * global mutex of the same name from the factory. The mapping holds a 4-byte length header
 * followed by the payload. Set writes through WriteFile and keeps the returned mapping in a
 * MemoryCache, because a named mapping stays readable by other processes only while some handle to
 * it is open. All work is skipped while InterProcessCacheSize is not positive, and read and write
 * failures are traced rather than thrown.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.Caching;
using System.Threading;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using IInterProcessCache = Lorvomex.Common.Defs.IInterProcessCache;

namespace PrilaDex.Common.Application
{
    public class InterProcessCacheOnMMF : IInterProcessCache
    {

        private const string _FileNamePrefix = "Lorvomex_";
        private const string _MutexNameSuffix = "_Mutex";
        private static readonly string mutexEventIdStr = "Mutex";
        private IGlobalMutexFactory mFactory;

        /// <summary>
        /// Capacity in bytes of each mapping, including the 4-byte header; ReadFile and WriteFile
        /// do nothing when it is zero or less.
        /// </summary>
        public static int InterProcessCacheSize { get => interProcessCacheSize.Value; set { } }
        private static int? interProcessCacheSize = 0;

        /// <summary>
        /// Holds this process's handles to the mappings it has written, keyed by cache key.
        /// </summary>
        private MemoryCache memoryCache = new MemoryCache("InterProcessCacheOnMMF");

        public InterProcessCacheOnMMF(IGlobalMutexFactory mFactory)
        {
            this.mFactory = mFactory;
        }

        public byte[] Get(string key)
        {
            string fileName = GetFileNameFromKey(key);
            return ReadFile(fileName);
        }

        public void Set(string key, byte[] value)
        {
            string fileName = GetFileNameFromKey(key);
            MemoryMappedFile memoryMappedFile = WriteFile(fileName, value);

            // Stores the mapping with a one-hour sliding expiry. A null mapping, returned when the
            // write fails or the size is 0, is not stored.
            if (memoryMappedFile != null)
                memoryCache.Set(key, memoryMappedFile, GetCacheItemPolicy());

        }

        private string GetFileNameFromKey(string key)
        {
            return _FileNamePrefix + key;
        }

        protected byte[] ReadFile(string fileName)
        {
            byte[] objectBytes = null;

            if (InterProcessCacheSize > 0)
            {
                try
                {
                    // The outer try catches failures while getting or waiting on the mutex, such
                    // as an abandoned mutex. The inner one handles mapping errors and always
                    // releases the mutex.
                    using (var mutex = GetMutexWithWaitOne(fileName))
                        try
                        {
                            // OpenExisting throws FileNotFoundException when no process holds a
                            // mapping of this name; that is treated as a miss and returns null.
                            using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.OpenExisting(fileName))
                            {
                                var lenArray = new Byte[4];
                                Int32 len = 0;
                                using (MemoryMappedViewStream stream = memoryMappedFile.CreateViewStream(0, 4))
                                {
                                    if (stream.Read(lenArray, 0, 4) == 4)
                                    {
                                        // BitConverter uses the machine's byte order, which reader
                                        // and writer share on one machine.
                                        len = BitConverter.ToInt32(lenArray, 0);
                                    }
                                    else
                                    {
                                        len = -1;
                                        FTrace.TraceError("ReadFile: Błąd kodowania długości strumienia", mutexEventIdStr);
                                    }
                                }
                                // A header of -1, written for a payload that did not fit, gives
                                // null. A header of 0 gives an empty array, so an empty value
                                // stays distinct from a miss.
                                if (len >= 0)
                                {
                                    objectBytes = new Byte[len];
                                    if (len > 0)
                                    {
                                        using (MemoryMappedViewStream stream = memoryMappedFile.CreateViewStream(4, len))
                                        {
                                            if (stream.Read(objectBytes, 0, len) != len)
                                                FTrace.TraceError("ReadFile: Niespodziewany koniec danych strumienia", mutexEventIdStr);
                                        }
                                    }
                                }
                            }                            
                        }
                        catch (FileNotFoundException)
                        {
                        }
                        catch (Exception ex)
                        {
                            FTrace.TraceError(string.Format("ReadFile:\n{0}", ex), mutexEventIdStr);
                        }
                        finally
                        {
                            mutex?.ReleaseMutex();
                        }
                }

                catch (Exception ex)
                {
                    FTrace.TraceError(string.Format("ReadFile GetMutexWithWaitOne:\n{0}", ex), mutexEventIdStr);
                }
            }

            return objectBytes;
        }

        protected MemoryMappedFile WriteFile(string fileName, byte[] objectBytes)
        {
            MemoryMappedFile memoryMappedFile = null;
            int size = InterProcessCacheSize;
            if (size > 0)
            {
                try
                {
                    using (var mutex = GetMutexWithWaitOne(fileName))
                        try
                        {
                            // CreateOrOpen reuses an existing mapping of this name, so a write
                            // overwrites the header and payload other processes read; bytes past
                            // the new payload are left untouched.
                            memoryMappedFile = MemoryMappedFile.CreateOrOpen(fileName, size, MemoryMappedFileAccess.ReadWrite);
                            // With size 1024, a 1020-byte payload fits exactly (4 + 1020 = 1024).
                            // A 1021-byte payload does not, so only the header -1 is written and
                            // readers get null until a smaller value is stored.
                            if (4 + objectBytes.Length > size)
                            {
                                using (MemoryMappedViewStream memoryMappedStream = memoryMappedFile.CreateViewStream(0, 4))
                                {
                                    memoryMappedStream.Write(BitConverter.GetBytes(-1), 0, 4);
                                }
                            }
                            else
                            {
                                using (MemoryMappedViewStream memoryMappedStream = memoryMappedFile.CreateViewStream(0, 4 + objectBytes.Length))
                                {
                                    memoryMappedStream.Write(BitConverter.GetBytes(objectBytes.Length), 0, 4);
                                    memoryMappedStream.Write(objectBytes, 0, objectBytes.Length);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            FTrace.TraceError(string.Format("WriteFile:\n{0}", ex), mutexEventIdStr);
                            memoryMappedFile = null;
                        }
                        finally
                        {
                            mutex?.ReleaseMutex();
                        }
                }
                catch (Exception ex)
                {
                    FTrace.TraceError(string.Format("ReadFile GetMutexWithWaitOne:\n{0}", ex), mutexEventIdStr);
                }
            }
            
            return memoryMappedFile;
        }

        private CacheItemPolicy GetCacheItemPolicy()
        {
                // Sliding expiry counts from the last access to the entry. This class only calls
                // Set, so the hour runs from the last Set for the key.
                return new CacheItemPolicy
                {
                    //// Uwalnianie obiektów z pamięci po godzinie bez użycia
                    //// (z każdym użyciem obiektu przesunięcie o czas)
                    SlidingExpiration = new TimeSpan(1, 0, 0),

                    //// Uwalnianie obiektów przy usunięciu z cache
                    RemovedCallback = (arg) =>
                    {
                        // The callback runs when the entry expires and also when Set replaces the
                        // entry for the same key, so the older handle is disposed while the new
                        // one keeps the mapping open.
                        OnCacheItemRemoved(arg.CacheItem);
                        return;
                    }
                };
            
        }

        private void OnCacheItemRemoved(CacheItem cacheItem)
        {
            var memoryMappedFile = cacheItem.Value as MemoryMappedFile;

            if (memoryMappedFile != null)
            {
                // Once no process holds a handle, the system releases the mapping and ReadFile
                // reports a miss.
                memoryMappedFile.Dispose();
            }
        }

        private Mutex GetMutexWithWaitOne(string mutexName)
        {
            var isNew = false;
            var mutex = mFactory.GetMutex(mutexName, out isNew);
            // Same wait rule as the extended cache: WaitOne is called only when the mutex already
            // existed.
            if (!isNew) mutex.WaitOne();
            return mutex;
        }
    }
}
