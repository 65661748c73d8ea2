using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.Infrastructure.Services
{
    /// <summary>
    /// The trade dictionaries ("TradeDictionaryElement" data) come from the trade dictionary
    /// repositories the modules register (named, e.g. "HMFTradeDictionaryElementsRepository");
    /// the container gives them all. A dictionary is read from the first repository that services
    /// its shortcut; a shortcut no repository services has no elements.
    /// </summary>
    public class TradeDictionaryElementsService : ITradeDictionaryElementsService
    {
        private readonly IEnumerable<ITradeDictionaryElementsRepository> repositories;

        public TradeDictionaryElementsService(IEnumerable<ITradeDictionaryElementsRepository> repositories)
        {
            this.repositories = repositories ?? Enumerable.Empty<ITradeDictionaryElementsRepository>();
        }

        public IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, Dictionary<string, object> serverFilterParams = null)
        {
            var repository = repositories.FirstOrDefault(r => r.IsDictionaryServiced(dictionaryShortcut));
            if (repository == null)
                return Enumerable.Empty<DictionaryElement>();

            // The repositories read the current user themselves when no user is given.
            return repository.GetElements(dictionaryShortcut, null, serverFilterParams);
        }

        public void RegisterElementChangedHandler(EventHandler<TradeDictionaryElementChangedEventArgs> handler)
        {
            foreach (var repository in repositories)
            {
                repository.ElementChanged += handler;
            }
        }
    }
}
