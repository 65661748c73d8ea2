/*
 * Looks up dictionaries by Guid, shortcut or Identifier, and raises DictionaryChanged. A lookup by
 * Guid returns only the int id. A lookup by shortcut returns an Identifier that carries both id
 * and Guid.
 */
using System;
using PrilaDex.Common.Business.Interfaces.Common;
using PrilaDex.Common.Business.Interfaces.Dictionaries.DTO;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories
{
    public interface IDictionaryRepository
    {
        event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;

        int GetDictionaryIdByGuid(Guid dictionaryGuid);

        Identifier GetDictionaryIdByShortcut(string dictionaryShortcut);

        Dictionary GetDictionaryByShortcut(string dictionaryShortcut);

        Dictionary GetDictionaryById(Identifier id);
    }
}
