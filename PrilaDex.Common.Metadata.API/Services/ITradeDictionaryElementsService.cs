using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Trade dictionary elements from whichever registered repository serves the dictionary.
    /// </summary>
    public interface ITradeDictionaryElementsService
    {
        IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, Dictionary<string, object> serverFilterParams = null);
        void RegisterElementChangedHandler(EventHandler<TradeDictionaryElementChangedEventArgs> handler);
    }
}
