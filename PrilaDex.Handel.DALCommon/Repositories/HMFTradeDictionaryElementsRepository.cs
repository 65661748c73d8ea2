/*
 * Implements ITradeDictionaryElementsRepository explicitly, so its lookups are reachable only
 * through that interface. The three GetElement overloads, GetElements and IsDictionaryServiced all
 * throw NotSupportedException whatever their arguments, so a caller gets an exception rather than
 * an element, a list or a flag. The public ElementChanged event is the one member that can be used
 * without throwing: handlers can be added and removed.
 */
using PrilaDex.Common.Metadata.API.DTO;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Handel.DALCommon.Repositories
{
    public class HMFTradeDictionaryElementsRepository : ITradeDictionaryElementsRepository
    {
        public event EventHandler<TradeDictionaryElementChangedEventArgs> ElementChanged;

        DictionaryElement ITradeDictionaryElementsRepository.GetElement(string dictionaryShortcut, int elementId)
        {
            throw new NotSupportedException();
        }

        DictionaryElement ITradeDictionaryElementsRepository.GetElement(string dictionaryShortcut, string elementTitle)
        {
            throw new NotSupportedException();
        }

        DictionaryElement ITradeDictionaryElementsRepository.GetElement(string dictionaryShortcut, int? elementId, int filterId)
        {
            throw new NotSupportedException();
        }

        IEnumerable<DictionaryElement> ITradeDictionaryElementsRepository.GetElements(string dictionaryShortcut, int? userId, Dictionary<string, object> serverFilterParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This check also throws instead of returning false, so callers cannot use it to test
        /// whether a dictionary shortcut is handled here.
        /// </summary>
        bool ITradeDictionaryElementsRepository.IsDictionaryServiced(string dictShortcut)
        {
            throw new NotSupportedException();
        }
    }
}
