using System.IO;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Behaviors
{
    /// <summary>
    /// LayoutStoreFacade - zachowanie usługowe z załadowaniem/zapamietaniem układu grid
    /// na zasadzi zasobu. 
    /// </summary>
    internal static class LayoutStoreFacade
    {
        private static ILayoutSettingsService layoutSettingsService;

        /// <summary>
        /// Static constructor - poprzez zasób aplikacyjny pobiera layoutservice - omija tworzenie singleton
        /// </summary>
        static LayoutStoreFacade()
        {
            // The service is read once from application resources; if the key is missing or has
            // another type, the field stays null and every call below throws.
            layoutSettingsService = System.Windows.Application.Current.Resources["LayoutSettingsSource"] as ILayoutSettingsService;
        }

        public static void ExecuteCheckBoxStateSave(string layoutKey, CheckBox checkBox)
        {
            using (Stream stream = new MemoryStream())
            {
                // IsChecked.ToString() saves "True" or "False", and an empty string for the
                // indeterminate state.
                layoutSettingsService.SaveSettings(layoutKey, checkBox.IsChecked.ToString());
            }
        }

        public static void ExecuteCheckBoxStateLoad(string layoutKey, CheckBox checkBox)
        {
            string data = null;
            layoutSettingsService.ReadSettings(layoutKey, out data);
            // Case-insensitive compare, so "True" matches; missing or empty data, or a saved
            // indeterminate state, loads as unchecked.
            bool isChecked = (string.Compare(data, "true", true) == 0);
            checkBox.SetValue(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, isChecked);
        }

        public static void ExecuteComboBoxStateSave(string layoutKey, ComboBox comboBox)
        {
            using (Stream stream = new MemoryStream())
            {
                // A null selection is not saved, so the previously stored value is kept.
                if (comboBox.SelectedValue != null)
                {
                    layoutSettingsService.SaveSettings(layoutKey, comboBox.SelectedValue.ToString());
                }
            }
        }

        /// <summary>
        /// Pobranie zapisanej wartosci ustawień
        /// </summary>
        /// <param name="layoutKey">Klucz zapamietanego układu w bazie danych</param>
        /// <param name="comboBox">ComboBox do którego przypisane są wartosci</param>
        public static void ExecuteComboBoxStateLoad(string layoutKey, ComboBox comboBox)
        {
            string data = null;
            layoutSettingsService.ReadSettings(layoutKey, out data);
            // Only integer values are restored; saved values of other types are ignored on load.
            if (int.TryParse(data, out var parseVal))
            {
                comboBox.SelectedValue = parseVal;
                // If no item has the saved value, for example 7 when the list holds only 0 to 5,
                // selection falls back to 0.
                if (comboBox.SelectedItem == null)
                {
                    comboBox.SelectedValue = 0;
                }
            }
        }

        /// <summary>
        /// ExecuteGridLayoutSave - zapamietywanie układu grida w bazie danych pod layoutKey
        /// </summary>
        /// <param name="layoutKey">Klucz definiujący layout grid w bazie danych</param>
        /// <param name="grid">Grid, którego układ jest zapisywany</param>
        public static void ExecuteGridLayoutSave(string layoutKey, GridControl grid)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                grid.SaveLayoutToStream(stream);
                // The key is passed as both arguments of SaveLayoutSettings.
                layoutSettingsService.SaveLayoutSettings(layoutKey, layoutKey, stream);
            }
        }
        /// <summary>
        /// Pobranie zapisanej wartosci układu grida przez sam grid
        /// </summary>
        /// <param name="layoutKey">Klucz zapamietanego układu w bazie danych</param>
        /// <param name="grid">Grid do którego przypisane są wartosci</param>
        public static void ExecuteGridLayoutLoad(string layoutKey, GridControl grid)
        {
            MemoryStream data = null;
            layoutSettingsService.ReadLayoutSettings(layoutKey, layoutKey, out data);
            if (data != null)
            {
                // The stream is closed only after a successful restore; if RestoreLayoutFromStream
                // throws, it stays open.
                grid.RestoreLayoutFromStream(data);
                data.Close();
            }
        }
    }
}
