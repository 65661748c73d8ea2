using PrilaDex.Common.Interfaces.Attributes.UserSettings;
using PrilaDex.Common.Interfaces.UserSettings;

namespace PrilaDex.Common.Interfaces.UserSettingsDefinitions.Sections
{
    /// <summary>
    /// Definition of user settings section for CardIndices
    /// </summary>
    public class CardIndices : Section
    {
        /// <summary>
        /// Show search row in index window
        /// </summary>
        [Setting("Pokazuj wiersz filtrowania po kolumnach", 8)]
        public Setting<bool> ShowFilterPerColumn { get; set; } = Default(false);

        /// <summary>
        /// Value of RememberWindowSize property in index window
        /// </summary>
        [Setting("Zapamiętywanie rozmiaru okna", 11)]
        public Setting<bool> RememberWindowSize { get; set; } = Default(false);
    }
}
