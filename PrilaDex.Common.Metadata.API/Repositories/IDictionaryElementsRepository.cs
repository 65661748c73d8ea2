/*
 * Reads the elements of a dictionary by its id, its shortcut or its Guid, and raises
 * ElementChanged when elements change.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IDictionaryElementsRepository
    {
        event EventHandler<ElementChangedEventArgs> ElementChanged;

        /// <summary>
        /// In each overload, readExtendedAttributes is true unless the caller passes false.
        /// </summary>
        IEnumerable<DictionaryElement> GetElements(int dictionaryId, bool readExtendedAttributes = true);
        IEnumerable<DictionaryElement> GetElements(String dictionaryShortcut, bool readExtendedAttributes = true);
        IEnumerable<DictionaryElement> GetElements(Guid dictionaryGuid, bool readExtendedAttributes = true);
    }
}
