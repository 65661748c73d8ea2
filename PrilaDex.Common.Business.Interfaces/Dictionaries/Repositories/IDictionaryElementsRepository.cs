using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.Dictionaries.DTO;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories
{
    /// <summary>
    /// The elements of a dictionary given by its id, shortcut or Guid.
    /// </summary>
    public interface IDictionaryElementsRepository
    {
        event EventHandler<ElementChangedEventArgs> ElementChanged;

        IEnumerable<DictionaryElement> GetElements(int dictionaryId, bool readExtendedAttributes = true);

        IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, bool readExtendedAttributes = true);

        IEnumerable<DictionaryElement> GetElements(Guid dictionaryGuid, bool readExtendedAttributes = true);
    }
}
