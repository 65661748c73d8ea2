using System.Collections.Generic;

namespace PrilaDex.Cyvetro.Dictionaries.Interfaces.Services
{
    /// <summary>
    /// The dialog choosing an element of a dictionary.
    /// </summary>
    public interface IDictionaryUIService
    {
        bool? ShowElementDictDialog(int idDict, out string selectedElement, Dictionary<string, Dictionary<string, string>> dictionaryColumnsSettings = null, bool shortcutWithUniqueSymbols = true);
    }
}
