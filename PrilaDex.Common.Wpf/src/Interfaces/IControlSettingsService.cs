using System.Windows.Controls;

namespace PrilaDex.Common.Wpf.Interfaces
{
    /// <summary>
    /// Usługa odtwarzania i składowania ustawień kontrolki (po nazwie lub po samej kontrolce).
    /// </summary>
    public interface IControlSettingsService
    {
        ControlSettings RestoreSettings(string name);

        ControlSettings RestoreSettings(Control control);

        void SaveSettings(string name, ControlSettings settings);

        void SaveSettings(Control control, ControlSettings settings);
    }
}
