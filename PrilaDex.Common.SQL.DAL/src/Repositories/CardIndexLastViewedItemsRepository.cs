/*
 * Keeps a per-user list of recently viewed item ids with timestamps for each register in the
 * distributed cache, stored as bytes written by DataContractSerializer. A read uses the cached
 * list when it has entries; otherwise it loads the list from a stored procedure, caches it and
 * records the register name in usedCardIndexes. A save changes only the cached list. The
 * constructor subscribes to session opening, which attaches the logoff handler. At logoff, each
 * recorded register's cached list goes to the database as a table-valued parameter, and its cache
 * entry is removed once that save task finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.SqlServer.Server;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Database.Interfaces;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    /// <summary>
    /// Keeps each user's recently opened records per register in the shared cache, keyed by
    /// user and register name, and writes them to the database when the user logs off.
    /// </summary>
    public class CardIndexLastViewedItemsRepository : ICardIndexLastViewedItemsRepository
    {
        private readonly IApplicationInfo _applicationInfo;
        private readonly IConnectionStringProvider _connectionStringProvider;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// The cap is applied when reading from the cache (Take) and is sent as maxNumber to both
        /// procedures. Saving appends without trimming, so a cached list can hold more than 20
        /// entries.
        /// </summary>
        private const int MaxNumerOfLastViewed = 20;
        /// <summary>
        /// Names are added only when GetLastViewedItems falls through to the database, so registers
        /// whose cache entry already existed are not written at logoff. The same name can appear
        /// more than once if the database path runs again for it.
        /// </summary>
        private List<string> usedCardIndexes = new List<string>();

        public CardIndexLastViewedItemsRepository(IApplicationInfo applicationInfo, IConnectionStringProvider connectionStringProvider, IDistributedCache distributedCache)
        {
            _applicationInfo = applicationInfo;
            _connectionStringProvider = connectionStringProvider;
            _distributedCache = distributedCache;
            // The handler is attached to a static event, so every constructed instance stays
            // subscribed for as long as that event holds a reference to it.
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        private void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // Removing before adding keeps at most one logoff subscription for this instance, even
            // when several sessions open.
            FLoginService.UserLoggingOff -= FLoginService_UserLoggingOff;
            FLoginService.UserLoggingOff += FLoginService_UserLoggingOff;
        }

        public IList<LastViewedItem> GetLastViewedItems(string cardIndexName)
        {
            // A null, empty or whitespace name returns this empty list without touching the cache
            // or the database.
            List<LastViewedItem> lastViewedItems = new List<LastViewedItem>();                        
            if (!string.IsNullOrWhiteSpace(cardIndexName))
            {
                // The key contains the current user's id, so each user has a separate entry per
                // register. FromByteArray gives null for a missing or unreadable entry.
                lastViewedItems = FromByteArray<List<LastViewedItem>>(_distributedCache.Get(GetCacheKey(cardIndexName)));
                if (lastViewedItems != null && lastViewedItems.Count > 0)
                {
                    // Returns the newest first and at most 20. For example, 25 cached items yield
                    // the 20 with the latest LastViewedAt.
                    return lastViewedItems.OrderByDescending(x => x.LastViewedAt).Take(MaxNumerOfLastViewed).ToList();
                }

                //no items in cache - get from db
                lastViewedItems = new List<LastViewedItem>();

                // The user id is resolved again here because this path passes it to the procedure
                // directly rather than through the cache key.
                FLoginService.GetCurrentUserIdWithoutLogon(out IIdentifier userId);
                var currentUserId = userId.IntId;

                using (SqlConnection conn = new SqlConnection(_connectionStringProvider.ConnectionString))
                {
                    SqlCommand command = new SqlCommand
                    {
                        CommandText = "[Common].[GetLastViewedItems]",
                        Connection = conn,
                        CommandType = CommandType.StoredProcedure
                    };

                    command.Parameters.Add(new SqlParameter("userId", currentUserId));
                    command.Parameters.Add(new SqlParameter("cardIndexName", cardIndexName));
                    // The procedure gets the same cap of 20 that the cache path applies.
                    command.Parameters.Add(new SqlParameter("maxNumber", MaxNumerOfLastViewed));

                    conn.Open();
                    SqlDataReader dr = command.ExecuteReader();

                    while (dr.Read())
                    {
                        lastViewedItems.Add(new LastViewedItem
                        (
                           (int)dr["Id"],
                           (DateTime)dr["LastViewedAt"]
                        ));
                    }
                    conn.Close();
                }
                // The write is not awaited. An empty result is cached too, but the Count > 0 check
                // treats an empty list as a miss, so the next call queries the database again.
                _distributedCache.SetAsync(GetCacheKey(cardIndexName), ToByteArray(lastViewedItems));
                usedCardIndexes.Add(cardIndexName);
            }
            return lastViewedItems;
        }

        /// <summary>
        /// True only when the module code is "HMF". This gates both save paths but not
        /// GetLastViewedItems.
        /// </summary>
        public bool HasLastViewedItems()
        {
            return _applicationInfo.ModuleCode == "HMF";
        }

        public Task SaveLastViewedItemsAsync(string cardIndexName, int id)
        {
            // Runs the synchronous save on the thread pool. The caller gets a Task that completes
            // when the cache update has been started.
            return Task.Run(() => SaveLastViewedItems(cardIndexName, id));
        }

        private void SaveLastViewedItems(string cardIndexName, int id)
        {
            // Ignores calls outside the gated module, calls without a register name, and ids of
            // zero or below.
            if (!HasLastViewedItems() || string.IsNullOrWhiteSpace(cardIndexName) || id <= 0)
            {
                return;
            }

            List<LastViewedItem> lastViewedItems = FromByteArray<List<LastViewedItem>>(_distributedCache.Get(GetCacheKey(cardIndexName)));

            // Null means no entry or an unreadable one, so the list is loaded from the database
            // and cached. An empty cached list is not null and is used as it is.
            if (lastViewedItems == null)
            {
                lastViewedItems = GetLastViewedItems(cardIndexName).ToList();
            }

            // A repeated id gets its timestamp refreshed instead of a second entry. A new id is
            // appended, so 20 entries become 21 until a read applies the cap.
            var itemToUpdate = lastViewedItems.FirstOrDefault(x => x.ItemId == id);
            if (itemToUpdate == null)
            {
                itemToUpdate = new LastViewedItem(id, DateTime.Now);
                lastViewedItems.Add(itemToUpdate);
            }
            else
            {
                itemToUpdate.LastViewedAt = DateTime.Now;
            }            
            _distributedCache.SetAsync(GetCacheKey(cardIndexName), ToByteArray(lastViewedItems));
        }

        private string GetCacheKey(string cardIndexName)
        {
            FLoginService.GetCurrentUserIdWithoutLogon(out IIdentifier userId);
            // For example, user id 42 and register "Orders" give the key "42:Orders".
            return userId.IntId + ":" + cardIndexName;
        }

        public Task SaveLastViewedItemsToDatabaseAsync(int currentUserId, string cardIndexName, List<LastViewedItem> items)
        {
            return Task.Run(() => SaveLastViewedItemsToDatabase(currentUserId, cardIndexName, items));
        }

        private void SaveLastViewedItemsToDatabase(int currentUserId, string cardIndexName, List<LastViewedItem> items)
        {
            // Does nothing for the wrong module, a missing register name, or a null or empty list,
            // so no procedure call is made.
            if (!HasLastViewedItems() || string.IsNullOrWhiteSpace(cardIndexName) || items == null || items.Count == 0)
            {
                return;
            }

            using (SqlConnection conn = new SqlConnection(_connectionStringProvider.ConnectionString))            
            {
                SqlCommand command = new SqlCommand
                {
                    CommandText = "[Common].[SaveLastViewedItems]",
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure
                };

                command.Parameters.Add(new SqlParameter("userId", currentUserId));
                command.Parameters.Add(new SqlParameter("cardIndexName", cardIndexName));
                command.Parameters.Add(new SqlParameter("maxNumber", MaxNumerOfLastViewed));

                // Each item becomes one row with the columns ItemId (Int) and LastViewedAt
                // (DateTime), in that order, matching the values passed to SetValues.
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaData = new SqlMetaData[]
                {
                            new SqlMetaData("ItemId",SqlDbType.Int),
                            new SqlMetaData("LastViewedAt",SqlDbType.DateTime)                    
                };
                foreach (var viewedItem in items)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData);
                    record.SetValues(viewedItem.ItemId, viewedItem.LastViewedAt);
                    records.Add(record);
                }

                // A Structured parameter needs TypeName to name the table type on the server that
                // the rows are sent as.
                var parameter3 = command.Parameters.Add("items", SqlDbType.Structured);
                parameter3.Value = records;
                parameter3.TypeName = "[Common].[LastViewedList]";

                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Runs when the user logs off. The user id is read once and passed to each save, because
        /// the save runs later on another thread.
        /// </summary>
        private IResult FLoginService_UserLoggingOff(object sender, EventArgs args)
        {
            List<LastViewedItem> lastViewedItems;           
            FLoginService.GetCurrentUserIdWithoutLogon(out IIdentifier userId);
            var currentUserId = userId.IntId;

            foreach (var cardIndexName in usedCardIndexes)
            {
                var cacheKey = GetCacheKey(cardIndexName);
                lastViewedItems = FromByteArray<List<LastViewedItem>>(_distributedCache.Get(cacheKey));
                if (lastViewedItems != null)
                {
                    // The save is not awaited, and ContinueWith removes the cache entry whether
                    // the save succeeded or failed.
                    SaveLastViewedItemsToDatabaseAsync(currentUserId, cardIndexName, lastViewedItems).ContinueWith(x => _distributedCache.RemoveAsync(cacheKey));
                }
            }

            // Cleared right away, before the started saves have finished. Later reads will record
            // registers again.
            usedCardIndexes.Clear();
            
            return CResult.New("LastViewedItemsSaved");
        }

        /// <summary>
        /// Null returns null. Otherwise the serializer is built from the runtime type, which
        /// FromByteArray must match when reading back.
        /// </summary>
        private byte[] ToByteArray(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            var serializer = new DataContractSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// A null array and a SerializationException both give null, so callers treat a corrupt
        /// entry the same as a cache miss. Other exceptions propagate.
        /// </summary>
        private T FromByteArray<T>(byte[] byteArray) where T : class
        {
            if (byteArray == null)
            {
                return default(T);
            }

            var serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(byteArray))
            {
                try
                {
                    return serializer.ReadObject(ms) as T;
                }
                catch (SerializationException)
                {
                    return default(T);
                }
            }
        }
    }
}
