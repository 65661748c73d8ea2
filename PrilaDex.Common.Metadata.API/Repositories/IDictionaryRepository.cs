/*
 * Finds dictionaries and their identifiers by id, shortcut or Guid, and raises DictionaryChanged
 * when dictionaries change.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IDictionaryRepository
    {
        event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;

        Dictionary GetDictionaryById(Identifier id);
        Dictionary GetDictionaryByShortcut(string dictionaryShortcut);
        /// <summary>
        /// The lookup by Guid gives a plain int, not an Identifier.
        /// </summary>
        int GetDictionaryIdByGuid(Guid dictionaryGuid);
        Identifier GetDictionaryIdByShortcut(string dictionaryShortcut);
    }
}
