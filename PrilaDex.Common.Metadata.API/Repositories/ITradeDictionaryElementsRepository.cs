/*
 * Declares lookups of trade dictionary elements keyed by dictionary shortcut: by element id, by an
 * optional id with a filter id, by title, or as a list for a user id with optional server filter
 * parameters.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// A source of trade dictionary elements (dictionaries kept by the trade module).
    /// </summary>
    public interface ITradeDictionaryElementsRepository
    {
        event EventHandler<TradeDictionaryElementChangedEventArgs> ElementChanged;

        DictionaryElement GetElement(string dictionaryShortcut, int elementId);
        DictionaryElement GetElement(string dictionaryShortcut, int? elementId, int filterId);
        DictionaryElement GetElement(string dictionaryShortcut, string elementTitle);
        IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, int? userId, Dictionary<string, object> serverFilterParams = null);
        /// <summary>
        /// Answers whether this repository handles the given dictionary shortcut, so a caller can
        /// pick the repository to ask.
        /// </summary>
        bool IsDictionaryServiced(string dictShortcut);
    }
}
