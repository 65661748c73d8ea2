using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// Dictionaries kept in memory (e.g. made from enums), served like the database ones.
    /// </summary>
    public interface IMemoryElementsRepository
    {
        event EventHandler<ElementChangedEventArgs> ElementChanged;
        event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;

        IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, bool readExtendedAttributes = true);
        IEnumerable<DictionaryElement> GetElements(Guid dictionaryGuid, bool readExtendedAttributes = true);
        Dictionary GetDictionaryById(Identifier id);

        /// <summary>
        /// Makes (or refreshes) the dictionary of the given name from the values of the enum.
        /// </summary>
        void CreateOrUpdateEnumDictionary<TEnum>(string dictionaryName) where TEnum : struct;
    }
}
