/*
 * Declares a dialog for picking a dictionary element; the chosen element comes back through the
 * out string.
 */
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IDictionaryUIService
    {
        bool? ShowElementDictDialog(int idDict, out string selectedElement, Dictionary<string, Dictionary<string, string>> dictionaryColumnsSettings = null, bool shortcutWithUniqueSymbols = true);
    }
}
