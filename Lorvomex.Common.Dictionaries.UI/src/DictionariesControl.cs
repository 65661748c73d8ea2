using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI
{
    /// <summary>
    /// Okno słowników: lista słowników (z edytorem słownika) i lista elementów wybranego słownika.
    /// </summary>
    [DaltedorADMHelp(HelpKeyWord = "176173")]
    public class DictionariesControl : DaltedorMasterDetailControl2
    {
        public DictionariesControl()
        {
            Label = "Słowniki";
            // Lista słowników wnosi swój edytor (DictionaryDetailControl) jako szczegóły.
            AddControl(new DictionaryMasterControl());
            // Elementy słownika wybranego na liście (DictionaryElementsMasterControl czyta "SelectedItemId" i
            // "CurrentRowData" listy słowników).
            AddDetailControl(new DictionaryElementsMasterControl());
        }
    }
}
