/*
 * Turns change events from the dictionary, memory-dictionary and trade-dictionary sources into
 * DataNotificationEventArgs raised through a single DataChanged event. The constructor subscribes
 * to all sources, so the plugin is live as soon as it is built. For element changes it attaches
 * the owning Dictionary object, which it loads by id and keeps in a Guid-keyed cache. Dictionary
 * changes evict the affected entries, and closing the database empties the cache.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Database.Interfaces;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class DictionaryDataNotificationsServicePlugin : IDataNotificationsServicePlugin
    {
        /// <summary>
        /// Backing delegate for the custom DataChanged accessors, so the private handlers can check
        /// it for null and invoke it directly.
        /// </summary>
        private DataNotificationHandler DataChangedHandlers;
        private readonly ITradeDictionaryElementsService tradeDictionaryElementsService;
        private readonly IDictionaryElementsRepository dictionaryElementsRepository;
        private readonly IDictionaryRepository dictionaryRepository;
        private readonly IDatabaseManager databaseManager;

        private readonly IMemoryElementsRepository memoryDataRepository;

        public event DataNotificationHandler DataChanged
        {
            add { DataChangedHandlers += value; }
            remove { DataChangedHandlers -= value; }
        }

        private Dictionary<Guid, Dictionary> dictsCache = new Dictionary<Guid, Dictionary>(); /// will improve performance for multiple record selection

        public DictionaryDataNotificationsServicePlugin(
            ITradeDictionaryElementsService tradeDictionaryElementsService,
            IDictionaryElementsRepository dictionaryElementsRepository,
            IDictionaryRepository dictionaryRepository,
            IDatabaseManager databaseManager,
            IMemoryElementsRepository memoryDataRepository
            )
        {
            this.tradeDictionaryElementsService = tradeDictionaryElementsService;
            this.dictionaryElementsRepository = dictionaryElementsRepository;
            this.dictionaryRepository = dictionaryRepository;
            this.databaseManager = databaseManager;
            this.memoryDataRepository = memoryDataRepository;

            // Closing the database clears the cache, so later element changes reload Dictionary
            // objects instead of reusing ones read before the close.
            databaseManager.DatabaseClosed += DatabaseManager_DatabaseClosed;
            this.dictionaryElementsRepository.ElementChanged += DictionaryElementsRepository_ElementChanged;
            this.dictionaryRepository.DictionaryChanged += DictionaryRepository_DictionaryChanged;

            // Memory repository events share the handlers of the database repository; the kind in
            // the event args decides which repository GetDictionary reads.
            this.memoryDataRepository.ElementChanged += DictionaryElementsRepository_ElementChanged;
            this.memoryDataRepository.DictionaryChanged += DictionaryRepository_DictionaryChanged;

            tradeDictionaryElementsService.RegisterElementChangedHandler(TradeDictionaryElementsRepository_ElementChanged);
        }

        private void DatabaseManager_DatabaseClosed(object sender, DatabaseEventArgs e)
        {
            lock (dictsCache)
            {
                dictsCache.Clear();
            }
        }

        private void TradeDictionaryElementsRepository_ElementChanged(object sender, TradeDictionaryElementChangedEventArgs e)
        {
            if (DataChangedHandlers == null)
                return;

            // Copying the delegate to a local keeps the invocation list fixed for this call even
            // if subscribers change meanwhile.
            var eventHandler = DataChangedHandlers;
            // Trade notifications carry a Dictionary holding only the shortcut from the event, not
            // a dictionary loaded from a repository.
            eventHandler(
                new DataNotificationEventArgs()
                {
                    DataName = "TradeDictionaryElement",
                    RelatedDataName = "TradeDictionary",
                    IdsList = e.IdsList,
                    ChangeType = e.ChangeType,
                    RelatedData = new Dictionary() { Shortcut = e.DictionaryShortcut }
                });
        }

        private void DictionaryElementsRepository_ElementChanged(object sender, ElementChangedEventArgs e)
        {
            if (DataChangedHandlers == null)
                return;

            var de = e as DictionaryElementChangedEventArgs;
            // Plain ElementChangedEventArgs are reported as kind "Dictionary" with DataName
            // "DictionaryElement"; the derived args supply their own kind and element name.
            Dictionary dict = GetDictionary(de?.DictionaryKind ?? "Dictionary", e.DictionaryId);

            var eventHandler = DataChangedHandlers;
            eventHandler(
                new DataNotificationEventArgs()
                {
                    DataName = de?.DictionaryElement ?? "DictionaryElement",
                    RelatedDataName = de?.DictionaryKind ?? "Dictionary",
                    IdsList = e.IdsList,
                    ChangeType = e.ChangeType,
                    RelatedData = dict
                });
        }

        private void DictionaryRepository_DictionaryChanged(object sender, PrilaDex.Common.Metadata.API.Repositories.DictionaryChangedEventArgs e)
        {
            if (DataChangedHandlers == null)
                return;
            var dataName = "Dictionary";
            var de = e as PrilaDex.Common.Metadata.API.Events.DictionaryChangedEventArgs;
            if (de != null)
            {
                dataName = de.DictionaryKind;
            }

            // Evicting each changed id makes the next element change for that dictionary reload it
            // rather than return the cached object.
            foreach (var id in e.IdsList)
                lock (dictsCache)
                {
                    dictsCache.Remove(id.Guid);
                }

            var eventHandler = DataChangedHandlers;
            // Dictionary notifications carry no RelatedDataName or RelatedData, only the ids and
            // the change type.
            eventHandler(
                new DataNotificationEventArgs()
                {
                    DataName = dataName,
                    IdsList = e.IdsList,
                    ChangeType = e.ChangeType
                });
        }

        private Dictionary GetDictionary(string dataName, Identifier id)
        {
            Dictionary dict = null;
            lock (dictsCache)
            {
                // The lookup uses the Guid part of the identifier. Only the kinds "Dictionary" and
                // "MemoryDictionary" are loaded; any other kind yields null.
                if (!dictsCache.TryGetValue(id.Guid, out dict))
                {
                    if (dataName.Equals("Dictionary"))
                        dict = dictionaryRepository.GetDictionaryById(id);
                    else if (dataName.Equals("MemoryDictionary"))
                        dict = memoryDataRepository.GetDictionaryById(id);

                    // A null result is not cached, so a later change for the same id tries the
                    // repository again.
                    if (dict != null)
                        dictsCache.Add(id.Guid, dict);
                }
            }

            return dict;
        }

        /// <summary>
        /// Each access returns a new array of the four data names handled here.
        /// </summary>
        public static IList<string> DataNames => new string[] { "Dictionary", "DictionaryElement", "TradeDictionaryElement", "MemoryDictionaryElement" };
    }
}
