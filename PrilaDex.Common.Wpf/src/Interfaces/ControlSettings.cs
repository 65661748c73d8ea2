using System;

namespace PrilaDex.Common.Wpf.Interfaces
{
    /// <summary>
    /// Ustawienia kontrolki składowane przez <see cref="IControlSettingsService"/> jako dokument XML
    /// (XmlSerializer). Kod tego repozytorium nie czyta jeszcze żadnej z jej wartości.
    /// </summary>
    [Serializable]
    public class ControlSettings
    {
    }
}
